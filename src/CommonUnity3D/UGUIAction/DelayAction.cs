namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// Does nothing for Duration seconds; used to call ActionFinishCallBack later.
    /// </summary>
    public class DelayAction : TimedAction
    {
        public const string ACTIONTYPE = "DelayAction";

        /// <summary>
        /// Called on every update while the delay runs.
        /// </summary>
        public ActionFinishHandler UpdateCallBack;

        public float CurrentTime
        {
            get { return mElapsed; }
        }

        public override void onUpdate(IActionCompment unit, float deltaTime)
        {
            base.onUpdate(unit, deltaTime);
            if (UpdateCallBack != null)
            {
                UpdateCallBack(unit);
            }
        }

        public override string GetActionType()
        {
            return ACTIONTYPE;
        }
    }
}
