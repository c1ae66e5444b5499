using CommonUnity3D.UGUIAction;
using UnityEngine;

namespace uTools
{
    /// <summary>
    /// Base of the tweens: while enabled, after delay seconds, runs a factor from 0 to 1 over duration seconds
    /// (eased by easeType) and writes the tweened value into cachedChild each frame. Once played it disables itself;
    /// enabling it again replays it from the beginning.
    /// </summary>
    public abstract class uTweener : MonoBehaviour
    {
        public enum LoopStyle
        {
            Once,
            Loop,
            PingPong,
        }

        public float delay = 0f;
        public float duration = 1f;
        public LoopStyle loopStyle = LoopStyle.Once;
        public EaseType easeType = EaseType.linear;

        private GameObject mChild;
        private float mFactor;
        private float mDelayLeft;
        private int mDirection = 1;
        private bool mFinished = true;

        /// <summary>
        /// The object whose value is tweened: this component's own object unless another is set.
        /// </summary>
        public GameObject cachedChild
        {
            get { return mChild != null ? mChild : gameObject; }
            set { mChild = value; }
        }

        public static T Begin<T>(GameObject go, float duration, float delay) where T : uTweener
        {
            T comp = go.GetComponent<T>();
            if (comp == null)
            {
                comp = go.AddComponent<T>();
            }
            comp.duration = duration;
            comp.delay = delay;
            comp.mDirection = 1;
            comp.ResetToBeginning();
            comp.enabled = true;
            return comp;
        }

        /// <summary>
        /// Sets the end points of the position and rotation tweens (rotation ones are Euler angles)
        /// and shows the value at the current factor, so a delayed tween waits at from.
        /// </summary>
        public void InitValue(Vector3 from, Vector3 to)
        {
            if (this is uTweenPosition p)
            {
                p.from = from;
                p.to = to;
            }
            else if (this is uTweenRotation r)
            {
                r.from = from;
                r.to = to;
            }
            Sample(mFactor);
        }

        public void ResetToBeginning()
        {
            mFinished = false;
            mFactor = mDirection > 0 ? 0f : 1f;
            mDelayLeft = delay;
            Sample(mFactor);
        }

        public void Play(bool forward = true)
        {
            mDirection = forward ? 1 : -1;
            if (mFinished)
            {
                ResetToBeginning();
            }
            enabled = true;
        }

        public void Replay(PlayDirection dir)
        {
            mDirection = dir == PlayDirection.Reverse ? -1 : dir == PlayDirection.Toggle ? -mDirection : 1;
            ResetToBeginning();
            enabled = true;
        }

        protected virtual void OnEnable()
        {
            if (mFinished)
            {
                ResetToBeginning();
            }
        }

        protected virtual void Update()
        {
            if (mDelayLeft > 0f)
            {
                mDelayLeft -= Time.deltaTime;
                return;
            }
            float step = duration > 0f ? Time.deltaTime / duration : 1f;
            mFactor += step * mDirection;
            bool done = false;
            if (mFactor > 1f || mFactor < 0f)
            {
                switch (loopStyle)
                {
                    case LoopStyle.Loop:
                        mFactor = mFactor > 1f ? mFactor - 1f : mFactor + 1f;
                        break;
                    case LoopStyle.PingPong:
                        mDirection = -mDirection;
                        mFactor = Mathf.Clamp01(mFactor);
                        break;
                    default:
                        mFactor = Mathf.Clamp01(mFactor);
                        done = true;
                        break;
                }
            }
            Sample(mFactor);
            if (done)
            {
                mFinished = true;
                enabled = false;
            }
        }

        public void Sample(float f)
        {
            OnUpdate(EaseManager.EasingFromType(0f, 1f, f, easeType));
        }

        /// <summary>
        /// Writes the value at the eased factor into the position or rotation tween's target.
        /// </summary>
        protected virtual void OnUpdate(float f)
        {
            if (this is uTweenPosition p)
            {
                p.value = Vector3.LerpUnclamped(p.from, p.to, f);
            }
            else if (this is uTweenRotation r)
            {
                r.value = Quaternion.Euler(Vector3.LerpUnclamped(r.from, r.to, f));
            }
        }
    }
}
