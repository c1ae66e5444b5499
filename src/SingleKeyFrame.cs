/*
 * Plays a queue of actions one at a time, each holding timed key frames. Each update passes
 * elapsed seconds to PopKeyFrames, which returns the head action's frames that are now due; an
 * action leaves the queue once its time passes TotalMS and no frames remain.
 */
using System.Collections.Generic;
using CommonAI.Zone;

public class SingleKeyFrame
{
	private List<ActionKeyFrame> mActionKeyFrames = new List<ActionKeyFrame>();
	public int mTotalMS = 0;
	public SingleKeyFrame()
	{

	}

	public void AddActionKeyFrame(ActionKeyFrame kf)
	{
		mActionKeyFrames.Add(kf);
	}

	/// <summary>
	/// 获得当前时间的关键帧, delta单位秒
	/// </summary>
	/// <returns>The key frames.</returns>
	/// <param name="delta">Delta.</param>
	public List<BaseKeyFrame> PopKeyFrames(float delta)
	{
		List<BaseKeyFrame> keyFrames = null;
		if (mActionKeyFrames.Count > 0)
		{
			// When the head action is complete, it is removed and this call returns null, so the
			// next action starts counting only on the following call.
			ActionKeyFrame currentKeyFrame = mActionKeyFrames[0];

			//移除该动作已执行关键帧
			if (currentKeyFrame.IsComplete)
				mActionKeyFrames.RemoveAt(0);
			else
				keyFrames = currentKeyFrame.PopKeyFrames(delta);
		}
		return keyFrames;
	}

	public class ActionKeyFrame
	{
		public int TotalMS = 0;
		public List<BaseKeyFrame> mKeyFrams = new List<BaseKeyFrame>();
		public int mPassTime = 0;//执行总时间 毫秒

		public ActionKeyFrame(int totalMs = 0)
		{
			TotalMS = totalMs;
		}
		public void AddKeyFrame(BaseKeyFrame frame)
		{
			mKeyFrams.Add(frame);
		}
		public bool IsComplete
		{
			get
			{
				return mPassTime > TotalMS && mKeyFrams.Count == 0;
			}
		}
		public List<BaseKeyFrame> PopKeyFrames(float delta)
		{
			// Converts seconds to milliseconds and drops the fraction: a delta of 0.0167 adds 16
			// ms.
			delta *= 1000;
			mPassTime = (mPassTime + (int)delta);
			List<BaseKeyFrame> keyframes = new List<BaseKeyFrame>();
			while (mKeyFrams.Count > 0)
			{
				int idx = 0;
				BaseKeyFrame bkf = mKeyFrams[idx];
				if (bkf.FrameMS <= mPassTime)
				{
					mKeyFrams.RemoveAt(idx);
					keyframes.Add(bkf);
				}
				else
				{
					return keyframes;
				}
			}
			return keyframes;
		}
	}
}
