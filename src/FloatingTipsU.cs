using System;
using CommonUnity3D.UGUI;
using UnityEngine;

/// <summary>
/// Floating notices: a text node that rises from where it is shown, stays, then fades out.
/// </summary>
public static class FloatingTipsU
{
    public class FloatingHelper
    {
        // Seconds of the fade at the end of the notice's life.
        private const float FADE_TIME = 1f;
        // Speed lost per frame while rising.
        private const float SPEED_DROP = 0.5f;

        public float StartSpeed { get; set; } = 4;
        public float MinSpeed { get; set; } = 2;

        private DisplayNode mContent;
        private DisplayNode mParent;
        private float mDistance;
        private float mLifeTime;
        private float mMoved;
        private float mAge;
        private int mFrames;

        /// <summary>
        /// content is placed at pos in parent, hidden until its first Update; it rises distance
        /// pixels and is finished lifeTime seconds after it started.
        /// </summary>
        public FloatingHelper(DisplayNode content, int distance, DisplayNode parent, Vector2 pos, float lifeTime)
        {
            mContent = content;
            mParent = parent;
            mDistance = distance;
            mLifeTime = lifeTime;
            content.Position2D = pos;
            content.Visible = false;
            parent.AddChild(content);
        }

        /// <summary>
        /// Frames until the next notice may start: the time this one needs to rise its distance at
        /// its start speed.
        /// </summary>
        public int GetWaitFrame()
        {
            return (int)Math.Ceiling(mDistance / Math.Max(1f, StartSpeed));
        }

        public bool IsFinsish()
        {
            return mContent == null || mAge >= mLifeTime;
        }

        // Notices stand still while their layer is hidden.
        public bool IsPause()
        {
            return mParent != null && !mParent.Visible;
        }

        public void Update()
        {
            if (mContent == null)
            {
                return;
            }
            mContent.Visible = true;
            if (mMoved < mDistance)
            {
                float speed = Math.Max(MinSpeed, StartSpeed - SPEED_DROP * mFrames);
                speed = Math.Min(speed, mDistance - mMoved);
                mMoved += speed;
                Vector2 pos = mContent.Position2D;
                mContent.Position2D = new Vector2(pos.x, pos.y - speed);
            }
            mFrames++;
            mAge += Time.deltaTime;
            mContent.Alpha = Mathf.Clamp01((mLifeTime - mAge) / FADE_TIME);
        }

        public void Dispose()
        {
            if (mContent != null)
            {
                mContent.RemoveFromParent(true);
                mContent = null;
            }
        }
    }
}
