using UnityEngine;

/// <summary>
/// Plays one animation at a time on the Animation of its object and keeps its own clock, so it
/// knows when a clip that does not loop has ended and can call the caller back.
/// </summary>
public class UnitAnimationActionLayer : MonoBehaviour
{
    public class AnimationInfo
    {
        public delegate void AnimationCallBack(AnimationInfo info);

        public string Name;
        public WrapMode Mode;
        public float Speed = 1f;
        public float FadeLength;
        public float StartTime;
        /// <summary>
        /// Seconds it plays; 0 or less means the clip's length.
        /// </summary>
        public float Duration;
        public AnimationCallBack CallBack;
        public float Elapsed;
        public bool IsDone;
    }

    private AnimationInfo mCurrent;

    private Animation Anim
    {
        get { return GetComponentInChildren<Animation>(); }
    }

    /// <summary>
    /// Starts info; false when the object has no clip of that name.
    /// </summary>
    public bool Play(AnimationInfo info)
    {
        Animation anim = Anim;
        if (anim == null || info == null || anim[info.Name] == null)
        {
            return false;
        }
        AnimationState state = anim[info.Name];
        state.wrapMode = info.Mode;
        state.speed = info.Speed;
        state.time = info.StartTime;
        if (info.FadeLength > 0f)
        {
            anim.CrossFade(info.Name, info.FadeLength);
        }
        else
        {
            anim.Play(info.Name);
        }
        state.time = info.StartTime;
        info.Elapsed = info.StartTime;
        info.IsDone = false;
        mCurrent = info;
        return true;
    }

    void Update()
    {
        AnimationInfo info = mCurrent;
        if (info == null || info.IsDone)
        {
            return;
        }
        info.Elapsed += Time.deltaTime * info.Speed;
        Animation anim = Anim;
        AnimationState state = anim != null ? anim[info.Name] : null;
        if (state == null)
        {
            return;
        }
        state.time = info.Elapsed;
        bool loops = info.Mode == WrapMode.Loop || info.Mode == WrapMode.PingPong;
        float end = info.Duration > 0f ? info.Duration : (loops ? -1f : state.length);
        if (end < 0f || info.Elapsed < end)
        {
            return;
        }
        info.IsDone = true;
        if (info.Mode != WrapMode.ClampForever)
        {
            anim.Stop(info.Name);
        }
        if (info.CallBack != null)
        {
            info.CallBack(info);
        }
    }
}
