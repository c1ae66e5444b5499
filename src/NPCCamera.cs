using System;
using UnityEngine;

/// <summary>
/// Moves the camera rig it sits on. In battle it follows the point given to Move, directly or
/// eased; an NPC shot takes it to a fixed point until RecoverLastShot brings it back to the
/// followed point. Callbacks run when the camera arrives.
/// </summary>
public class NPCCamera : MonoBehaviour
{
    public float smoothTime = 0.15f;

    private Vector3 mFollowPos;
    private Vector3 mTarget;
    private bool mSmooth;
    private bool mNpcShot;
    private Action mArrived;

    public void Move(Vector3 pos, bool smooth)
    {
        mFollowPos = pos;
        if (!mNpcShot)
        {
            GoTo(pos, smooth, null);
        }
    }

    public void SwitchToNPCShot(Vector3 pos, bool isSmooth, Action cb)
    {
        mNpcShot = true;
        GoTo(pos, isSmooth, cb);
    }

    public void RecoverLastShot(bool isSmooth, Action cb)
    {
        mNpcShot = false;
        GoTo(mFollowPos, isSmooth, cb);
    }

    private void GoTo(Vector3 pos, bool smooth, Action cb)
    {
        mTarget = pos;
        mSmooth = smooth;
        mArrived = cb;
        if (!smooth)
        {
            UpdateCamera();
        }
    }

    /// <summary>Steps the rig toward its goal; an eased move covers a share of the way each frame.</summary>
    public void UpdateCamera()
    {
        Vector3 cur = transform.position;
        if (mSmooth && (mTarget - cur).sqrMagnitude > 0.0001f)
        {
            float t = smoothTime > 0 ? Mathf.Clamp01(Time.deltaTime / smoothTime) : 1;
            transform.position = Vector3.Lerp(cur, mTarget, t);
            return;
        }
        transform.position = mTarget;
        if (mArrived != null)
        {
            Action cb = mArrived;
            mArrived = null;
            cb();
        }
    }
}
