using UnityEngine;

namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// Moves the node from where it is at start to (TargetX, TargetY) in Duration seconds.
    /// </summary>
    public class MoveAction : TimedAction
    {
        public const string ACTIONTYPE = "MoveAction";

        private Vector2 mStart;

        public float TargetX { get; set; }
        public float TargetY { get; set; }

        protected override void Begin(IActionCompment unit)
        {
            mStart = unit.Position2D;
        }

        protected override void Apply(IActionCompment unit, float progress)
        {
            unit.Position2D = Vector2.LerpUnclamped(mStart, new Vector2(TargetX, TargetY), progress);
        }

        public override string GetActionType()
        {
            return ACTIONTYPE;
        }
    }
}
