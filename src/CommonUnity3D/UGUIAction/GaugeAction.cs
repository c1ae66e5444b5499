/*
 * Animates a UEGauge from its current fill to TargetMinValue, winding through Cycles full turns of
 * the 0 to TargetMaxValue range. onStart converts the gauge percent into a start value and the
 * total distance, onUpdate eases time over Duration, wraps the running value into range and writes
 * it, and IsEnd reports completion. RefreshData resets the range and recomputes the distance while
 * the action runs.
 */
using System;
using CommonUnity3D.UGUIEditor.UI;

namespace CommonUnity3D.UGUIAction
{
    public class GaugeAction : ActionBase
    {
        public const string ACTIONTYPE = "GaugeAction";

        private double mTargetMinValue;
        private double mTargetMaxValue;

        private int mCycles;//单进度条旋转次数

        private double mStartMinValue;
        private float mTotalTime;
        private float mCurrentTime;

        double mAddValue;

        /// <summary>
        /// Set on the first update past Duration; time is clamped for that frame so the fully eased
        /// value shows, and the action ends on the next update.
        /// </summary>
        bool mGetEnd = false;

        public GaugeAction()
            : base()
        {
        }


        public double TargetMinValue
        {
            get { return mTargetMinValue; }
            set { mTargetMinValue = value; }
        }

        public double TargetMaxValue
        {
            get { return mTargetMaxValue; }
            set { mTargetMaxValue = value; }
        }

        public float Duration
        {
            get { return mTotalTime; }
            set { mTotalTime = value; }
        }

        public int Cycles
        {
       

            get { return mCycles; }
            set { mCycles = value; }
        }

        public void RefreshData(IActionCompment unit)
        {
            UEGauge mEventUnit = unit as UEGauge;
            if (mEventUnit != null)
            {
                if (!mIsEnd)
                {
                    mEventUnit.SetGaugeMinMax(0, mTargetMaxValue);
                    mAddValue = mTargetMaxValue * mCycles + mTargetMinValue - mStartMinValue;
                }
            }
        }


        public override void onUpdate(IActionCompment unit, float deltaTime)
        {
            UEGauge mEventUnit = unit as UEGauge;
            // A unit that isn't a gauge, or a maximum that isn't positive, ends the action at
            // once.
            if (mEventUnit != null && mTargetMaxValue > 0)//最大值大于0
            {
                if (deltaTime == 0f)
                {
                    return;
                }

                mCurrentTime += deltaTime;

                if (mCurrentTime > mTotalTime && !mGetEnd)
                {
                    mCurrentTime = mTotalTime;//纠错
                    mGetEnd = true;//让秒表跑一小段
                }

                float time = Math.Min(mTotalTime, mCurrentTime) / mTotalTime;
                float acceleration = 0;

                    acceleration = EaseManager.EasingFromType(0, 1f, time, mEaseType);

                // Example: max 100, gauge at 40%, Cycles 2, TargetMinValue 30 gives start 40 and
                // distance 190, so the final 230 wraps down twice to 30.
                double mTargetAddValue = mStartMinValue + mAddValue * acceleration;
                // A value equal to the maximum is kept; only values above it wrap.
                while (mTargetAddValue > mTargetMaxValue)
                {
                    mTargetAddValue = mTargetAddValue - mTargetMaxValue;
                }
                while (mTargetAddValue < 0)
                {
                    mTargetAddValue = mTargetAddValue + mTargetMaxValue;
                }
                mEventUnit.Value = mTargetAddValue;
                if (mCurrentTime > mTotalTime)
                {
                    // The last value is set exactly, which drops any easing or wrapping error.
                    mEventUnit.Value = mTargetMinValue;
                    mIsEnd = true;
                }
            }
            else
            {
                mIsEnd = true;
            }
        }

        public override void onStart(IActionCompment unit)
        {
            UEGauge mEventUnit = unit as UEGauge;
            if (mEventUnit != null)
            {
                mStartMinValue = mTargetMaxValue * mEventUnit.ValuePercent / 100;
                mEventUnit.SetGaugeMinMax(0, mTargetMaxValue);
                mEventUnit.Value = mStartMinValue;
                mAddValue = mTargetMaxValue * mCycles + mTargetMinValue - mStartMinValue;
            }
        }


        public override bool IsEnd()
        {
            return this.mIsEnd;
        }

        public override string GetActionType()
        {
            return ACTIONTYPE;
        }
       
    }
}
