namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// Base of the node actions: keeps the ease and the end flag, and calls ActionFinishCallBack when the node
    /// stops a finished action.
    /// </summary>
    public class ActionBase : IAction
    {
        public delegate void ActionFinishHandler(IActionCompment sender);

        public ActionFinishHandler ActionFinishCallBack;

        protected EaseType mEaseType = EaseType.linear;
        protected bool mIsEnd = false;

        public EaseType ActionEaseType
        {
            get { return mEaseType; }
            set { mEaseType = value; }
        }

        public virtual void onStart(IActionCompment unit)
        {
        }

        public virtual void onUpdate(IActionCompment unit, float deltaTime)
        {
            mIsEnd = true;
        }

        /// <summary>
        /// finished is true when the action ran to its end, false when it was removed before.
        /// </summary>
        public virtual void onStop(IActionCompment unit, bool finished)
        {
            if (finished && ActionFinishCallBack != null)
            {
                ActionFinishCallBack(unit);
            }
        }

        public virtual bool IsEnd()
        {
            return mIsEnd;
        }

        public virtual string GetActionType()
        {
            return "ActionBase";
        }
    }
}
