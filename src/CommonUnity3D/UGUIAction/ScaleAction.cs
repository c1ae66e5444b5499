using UnityEngine;

namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// Scales the node from its scale at start to (ScaleX, ScaleY) in Duration seconds.
    /// </summary>
    public class ScaleAction : TimedAction
    {
        public const string ACTIONTYPE = "ScaleAction";

        private Vector2 mStart;

        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;

        protected override void Begin(IActionCompment unit)
        {
            mStart = unit.Scale;
        }

        protected override void Apply(IActionCompment unit, float progress)
        {
            unit.Scale = Vector2.LerpUnclamped(mStart, new Vector2(ScaleX, ScaleY), progress);
        }

        public override string GetActionType()
        {
            return ACTIONTYPE;
        }
    }
}
