/*
 * Bind stores the target that the other members act on. Play records CurrentName and CurrentMode
 * even when the model has no Animation or no clip of that name, and still returns true. IsPlaying
 * then falls back on comparing that stored name. The caller builds a queue with AddPlayAnimation,
 * starts it with PlayAnimationQueue and drives it by calling Update with its own deltaTime.
 * PlayAnimation, PlayAnimationActionNow and ResetAnimationActions drop any queue. The paused flag
 * is shared by Pause, CancelPause and Play.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animation control of a render unit. Action names come from the AnimationAction on the shown
/// model; clips play on its Animation when it has one. The name last asked for is kept either way,
/// and a queue plays each entry for its time in milliseconds.
/// </summary>
public class UnitAnimationAction
{
    public delegate void AnimationCallBack(string name);

    private class QueueItem
    {
        public string Name;
        public int TimeMS;
        public WrapMode Mode;
        public float Speed;
    }

    private GameObject mTarget;
    private readonly List<QueueItem> mQueue = new List<QueueItem>();
    /// <summary>
    /// -1 means no queue is running, and Update then does nothing.
    /// </summary>
    private int mQueueIndex = -1;
    /// <summary>
    /// Milliseconds spent in the current queue entry; any time past the entry's length is carried
    /// into the next one.
    /// </summary>
    private float mQueueTime;
    /// <summary>
    /// Play reads this flag, so a clip started while paused gets speed 0.
    /// </summary>
    private bool mPaused;

    public string CurrentName { get; private set; }
    public WrapMode CurrentMode { get; private set; }

    public void Bind(GameObject target)
    {
        mTarget = target;
        // Adding the component when it is missing means GetAnimationName resolves names through it
        // on a bound target.
        if (target != null && target.GetComponent<AnimationAction>() == null)
        {
            target.AddComponent<AnimationAction>();
        }
    }

    private Animation Anim
    {
        // Searched on every access, children included, and null when nothing is bound.
        get { return mTarget != null ? mTarget.GetComponentInChildren<Animation>() : null; }
    }

    public string GetAnimationName(AnimationAction.Action action)
    {
        AnimationAction names = mTarget != null ? mTarget.GetComponent<AnimationAction>() : null;
        // With no AnimationAction, the enum member's name is used in lower case.
        return names != null ? names.GetAnime(action) : action.ToString().ToLower();
    }

    /// <summary>Length of the clip in milliseconds; 0 when the model has no such clip.</summary>
    public int GetFrameCount(string name)
    {
        Animation anim = Anim;
        if (anim == null || name == null || anim[name] == null)
        {
            return 0;
        }
        // A 1.5 s clip gives 1500; the cast truncates any fraction of a millisecond.
        return (int)(anim[name].length * 1000);
    }

    public bool PlayAnimation(string name, WrapMode mode, float speed = 1f)
    {
        if (string.IsNullOrEmpty(name))
        {
            return false;
        }
        mQueue.Clear();
        mQueueIndex = -1;
        return Play(name, mode, speed, 0f);
    }

    private bool Play(string name, WrapMode mode, float speed, float fade)
    {
        // The name is stored before the clip check, so a name without a clip still counts as
        // current.
        CurrentName = name;
        CurrentMode = mode;
        Animation anim = Anim;
        if (anim != null && anim[name] != null)
        {
            anim[name].wrapMode = mode;
            // CancelPause later sets speed 1, not the speed asked for here.
            anim[name].speed = mPaused ? 0 : speed;
            if (fade > 0)
            {
                anim.CrossFade(name, fade);
            }
            else
            {
                anim.Play(name);
            }
        }
        return true;
    }

    public bool PlayAnimationAction(AnimationAction.Action action, WrapMode mode)
    {
        return PlayAnimation(GetAnimationName(action), mode);
    }

    public bool PlayAnimationActionNow(AnimationAction.Action action, WrapMode mode, float duration, float speed, float fadeLength, AnimationCallBack callback, float startTime)
    {
        mQueue.Clear();
        mQueueIndex = -1;
        bool ok = Play(GetAnimationName(action), mode, speed, fadeLength);
        if (callback != null)
        {
            // The callback runs at once with the resolved name, not when the clip ends.
            callback(CurrentName);
        }
        return ok;
    }

    public void AddPlayAnimation(string name, int timeMS, WrapMode mode, float speed)
    {
        mQueue.Add(new QueueItem { Name = name, TimeMS = timeMS, Mode = mode, Speed = speed });
    }

    public void PlayAnimationQueue()
    {
        if (mQueue.Count == 0)
        {
            return;
        }
        // Update reads mQueue.Count on each call, so entries added after starting still join the
        // queue.
        mQueueIndex = 0;
        mQueueTime = 0;
        QueueItem q = mQueue[0];
        Play(q.Name, q.Mode, q.Speed, 0f);
    }

    public bool IsPlaying(string name)
    {
        Animation anim = Anim;
        if (anim != null && anim[name] != null)
        {
            return anim.IsPlaying(name);
        }
        return CurrentName == name;
    }

    public void ResetAnimationActions()
    {
        mQueue.Clear();
        mQueueIndex = -1;
        // With no current name, SetSpeed does nothing until the next play.
        CurrentName = null;
        Animation anim = Anim;
        if (anim != null)
        {
            anim.Stop();
        }
    }

    public void Pause()
    {
        SetSpeed(0);
        mPaused = true;
    }

    public void CancelPause()
    {
        mPaused = false;
        SetSpeed(1);
    }

    private void SetSpeed(float speed)
    {
        Animation anim = Anim;
        if (anim != null && CurrentName != null && anim[CurrentName] != null)
        {
            anim[CurrentName].speed = speed;
        }
    }

    public void ChangeAlwaysAnimateCullingType()
    {
        // AlwaysAnimate keeps the clip running off screen, while BasedOnRenderers stops it when
        // its renderers are not visible.
        SetCulling(AnimationCullingType.AlwaysAnimate);
    }

    public void ChangeBasedOnRenderersCullingType()
    {
        SetCulling(AnimationCullingType.BasedOnRenderers);
    }

    private void SetCulling(AnimationCullingType type)
    {
        Animation anim = Anim;
        if (anim != null)
        {
            anim.cullingType = type;
        }
    }

    /// <summary>Steps the queue: each entry plays for its time, the last one stays.</summary>
    public void Update(float deltaTime)
    {
        // The last entry is never timed, so it keeps playing; while paused, queue time does not
        // advance.
        if (mPaused || mQueueIndex < 0 || mQueueIndex >= mQueue.Count - 1)
        {
            return;
        }
        mQueueTime += deltaTime * 1000f;
        // At most one step per call. For example, a 200 ms entry at 150 ms plus a 100 ms frame
        // gives 250, so 50 ms is carried over.
        if (mQueueTime >= mQueue[mQueueIndex].TimeMS)
        {
            mQueueTime -= mQueue[mQueueIndex].TimeMS;
            mQueueIndex++;
            QueueItem q = mQueue[mQueueIndex];
            Play(q.Name, q.Mode, q.Speed, 0f);
        }
    }
}
