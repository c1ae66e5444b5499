namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// Fades the node from its alpha at start to TargetAlpha in Duration seconds.
    /// </summary>
    public class FadeAction : TimedAction
    {
        public const string ACTIONTYPE = "FadeAction";

        private float mStart;

        public float TargetAlpha { get; set; }

        protected override void Begin(IActionCompment unit)
        {
            mStart = unit.Alpha;
        }

        protected override void Apply(IActionCompment unit, float progress)
        {
            unit.Alpha = mStart + (TargetAlpha - mStart) * progress;
        }

        public override string GetActionType()
        {
            return ACTIONTYPE;
        }
    }
}
