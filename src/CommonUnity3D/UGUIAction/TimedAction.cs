/*
 * onStart zeroes the elapsed time and the end flag, then calls Begin so a subclass records its
 * starting value. Each onUpdate adds deltaTime, eases the raw fraction with mEaseType and passes
 * it to Apply, and the action ends once the fraction reaches 1.
 */
namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// An action that runs for Duration seconds, handing the eased progress (0..1) to Apply each frame.
    /// </summary>
    public abstract class TimedAction : ActionBase
    {
        protected float mDuration;
        protected float mElapsed;

        public float Duration
        {
            get { return mDuration; }
            set { mDuration = value; }
        }

        public override void onStart(IActionCompment unit)
        {
            mElapsed = 0;
            mIsEnd = false;
            Begin(unit);
        }

        public override void onUpdate(IActionCompment unit, float deltaTime)
        {
            mElapsed += deltaTime;
            // Duration 2 with updates of 0.5 gives t 0.25, 0.5, 0.75 and 1; a Duration of 0 or
            // less makes the first update the final one.
            float t = mDuration > 0 ? System.Math.Min(1f, mElapsed / mDuration) : 1f;
            Apply(unit, EaseManager.EasingFromType(0, 1, t, mEaseType));
            if (t >= 1f)
            {
                mIsEnd = true;
            }
        }

        protected virtual void Begin(IActionCompment unit)
        {
        }

        protected virtual void Apply(IActionCompment unit, float progress)
        {
        }
    }
}
