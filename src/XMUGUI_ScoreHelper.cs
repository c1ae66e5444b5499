/*
 * Animates an HZLabel from a start value to a target value in one of three modes: an integer
 * count, an h:m:s time, or a "cur/total" fraction. SetScore parses the strings and shows the start
 * value. It then sizes the per-call step through SetDelta and arms the animation. The caller must
 * then call Update repeatedly, normally once per frame. Update returns false while the animation
 * runs and true once it is idle or the label is disposed. The finish callback runs on the update
 * that reaches the target.
 */
using UnityEngine;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;

public class XMUGUI_ScoreHelper
{
    /// <summary>
    /// One unit: the smallest step per update, and one second of real time in clock mode.
    /// </summary>
    private const int T=1;
    private const byte DIRECTION_UP= 1;
    private const byte DIRECTION_DOWN=2;
    /// <summary>
    /// Set by SetDelta when the completion time is zero; time then advances one second per real
    /// second instead of by frame steps.
    /// </summary>
    private bool TimeNormalDisplay = false;
    /// <summary>
    /// Real time accumulated toward the next one-second tick; the remainder carries over, so deltas
    /// of 0.6 and 0.6 tick once and leave 0.2.
    /// </summary>
    private float DtClock = 0F;
    private byte direction;
    private int Category;

    public const int Category_eTime= 1;
    public const int Category_ePercentage=2;
    public const int Category_eNumber=3;
    private bool mBegin;
    private HZLabel mLabel;
    private System.Action mCallback;
    private System.Action mPsCallbcak;
    private bool finalCallbackHappen = false;

    private int targetScore;
    private int currentScore;
    private double currentTime;
    private double targetTime;
    private int h;
    private string sh;
    private int m;
    private string sm;
    private int s;
    private string ss;
    /// <summary>
    /// Fraction mode: cur counts from 0 up to tar, and total is only shown as the denominator.
    /// </summary>
    private int cur;
    private int tar;
    private int total;

    /// <summary>
    /// complete is the intended duration in seconds, assuming about fps updates per second.
    /// </summary>
    public XMUGUI_ScoreHelper(int Category, float complete = 1.0F)
    {
        this.Category = Category;
        this.CompleteTime = complete;
    }

    private float CompleteTime = 1F;
    public void SetScore(HZLabel label, string source, string target, System.Action cb)
    {
        // Unparsable strings leave the score at 0 because TryParse fails quietly.
        if (Category == Category_eNumber)
        {
             int.TryParse(source, out currentScore);
             int.TryParse(target, out targetScore);

             label.Text = source;
            if (currentScore == targetScore)
            {
                if (cb != null)
                    cb();

                return;
            }
            // Number mode cannot run in real time, so a non-positive duration falls back to one
            // second.
            if (CompleteTime <= 0)
                CompleteTime = 1F;

            SetDelta(CompleteTime);
        }
        else if (Category == Category_eTime)
        {
            this.h = this.m = this.s = 0;
            sh = sm = ss = string.Empty;
            double.TryParse(source, out this.currentTime);
            double.TryParse(target, out this.targetTime);

            if (currentTime == targetTime)
            {
                label.Text = "0";
                if (cb != null)
                    cb();
                return;
            }
            // Picks counting up or down; the per-update methods chosen later depend on this flag.
            if (currentTime < targetTime) //图片显示: 3:24:12 - 0:24:12
                add_true_minus_false = true;
            else
                add_true_minus_false = false;
            // Splits seconds into parts, e.g. 8652 gives h=2, m=24, s=12 and shows "02:24:12".
            h = (int)(currentTime) / 3600;
            m = (int)((currentTime - h * 3600)) / 60;
            s = (int)(currentTime - h * 3600 - m * 60);
            sh = a_compare_b(h, 60);
            sm = a_compare_b(m, 60);
            ss = a_compare_b(s, 60);

            // A countdown that starts under an hour is shown as m:s.
            if (!add_true_minus_false && h == 0)
                TimeDisplayStyle = 2;

            // A zero duration is allowed here; SetDelta treats it as real-time clock mode.
            if (CompleteTime < 0)
                CompleteTime = 0F;

            SetDelta(CompleteTime);

            switch (TimeDisplayStyle)
            {
                case 1:
                case 2:
                    label.Text = string.Format("{0}:{1}", sm, ss);
                    break;
                case 3:
                default:
                    label.Text = string.Format("{0}:{1}:{2}", sh, sm, ss);
                    break;
            }
        }
        else if (Category == Category_ePercentage)
        {
            string[] str = target.Split('/');
            if (str.Length != 2 || str[0] == string.Empty || str[1] == string.Empty)
            {
                label.Text = "0/0";
                if (cb != null)
                    cb();
                return;
            }
            // The start always comes from 0 here; the source argument is not used in this mode.
            // int.Parse throws on non-numeric parts.
            this.cur = 0;  this.tar = (int.Parse(str[0]));  this.total = (int.Parse(str[1]));

            // Finishes at once when total is 0, when the target exceeds the total, or when the
            // target is 0.
            if (total == 0 || tar > total || cur == tar)
            {
                label.Text = string.Format("{0}/{1}", cur, total);
                if (cb != null)
                    cb();
                return;
            }
            if (CompleteTime <= 0)
                CompleteTime = 1F;
            SetDelta(CompleteTime);
            label.Text = string.Format("{0}/{1}", cur, total);        
        }

        // Reached only when an animation is armed; the early returns above leave no label for
        // Update to drive.
        this.mLabel = label;
        this.mCallback = cb;
        this.mBegin = true;
    }

    public void SetScore(HZLabel label, string source, string target, System.Action cb, System.Action psCb)
    {
        SetScore(label, source, target, cb);
        // Per-second callback, used only in real-time clock mode and only while the clock is still
        // running.
        mPsCallbcak = psCb;
    }

	int TimeDelta = T;			//帧变化值
	int TimeDisplayStyle=3;	//时间显示格式
	int PercentageDelta = T;//数字型百分比:比变化数
	int NumberDelta = T;    //数字变化量

    private void NumberUpdate()
    {
        // NumberDelta already carries the sign, and the clamp stops overshoot, e.g. 96 + 4 with a
        // target of 98 becomes 98.
        currentScore += NumberDelta;
        if (direction == DIRECTION_UP && currentScore > targetScore)
            currentScore = targetScore;
        else if (direction == DIRECTION_DOWN && currentScore < targetScore)
            currentScore = targetScore;

        mLabel.Text = currentScore + string.Empty;

        if (currentScore == targetScore)
        {
            finalCallbackHappen = true;
            mBegin = false;
        }
    }

    /// <summary>
    /// Gives a two-digit string for values below b and "--" otherwise, so 5 shows "05" and 75 hours
    /// shows "--".
    /// </summary>
    private string a_compare_b(int a,int b){
        if (a < b)
        {
            if (a < 10)
            {
                return "0" + a.ToString();
            }
            return a.ToString();
        }
        return "--";
    }

    private void TimeUpdate_add()
    {
        // Advances up to TimeDelta seconds in one call, carrying seconds into minutes and hours.
        // It stops the moment the running total equals the target.
        for (int i = 0; i < TimeDelta; i++)
        {
            if (mBegin)
            {
                s++;
                if (s == 60)
                {
                    m++;
                    if (m == 60)
                    {
                        h++;
                        m = 0;
                        sh = a_compare_b(h, 60);

                    }
                    s = 0;
                    sm = a_compare_b(m, 60);
                }
                ss = a_compare_b(s, 60);
                currentTime = h * 3600 + m * 60 + s;
                if (currentTime == targetTime)
                {
                    mBegin = false;
                    finalCallbackHappen = true;
                    break; 
                }
            }
            else
                break;
        }
        mLabel.Text = string.Format("{0}:{1}:{2}", sh, sm, ss);
     }

    private void TimeUpdate_minus()
    {
        // Steps back one second at a time, borrowing 59 from the next unit when a field goes below
        // 0. When the hours reach 0, it switches to m:s display.
        for (int i = 0; i < TimeDelta; i++)
        {
            if (mBegin)
            {
                s--;
                if (s < 0)
                {
                    m--;
                    if (m < 0)
                    {
                        h--;
                        m = 59;
                        sh = a_compare_b(h, 60);
                        if (h == 0)
                            TimeDisplayStyle = 2;
                    }
                    s = 59;
                    sm = a_compare_b(m, 60);
                }
                ss = a_compare_b(s, 60);
                currentTime = h * 3600 + m * 60 + s;
                if (currentTime == targetTime)
                {
                    finalCallbackHappen = true;
                    mBegin = false;
                    break;
                }
            }
            else
                break;         
        }     
        switch (TimeDisplayStyle)
        {
            case 1:
            case 2:
                mLabel.Text = string.Format("{0}:{1}", sm, ss);
                break;
            case 3:
            default:
                mLabel.Text = string.Format("{0}:{1}:{2}", sh, sm, ss);
                break;
        }  
    }

    private void PercentageUpdate()
    {
        cur += PercentageDelta;
        if (cur >= tar)
        {
            cur = tar;
            finalCallbackHappen = true;
            mBegin = false;
        }
        mLabel.Text = string.Format("{0}/{1}", cur, total);
    }

    public bool Update(float deltaTime)
    {
        // A missing or disposed label counts as finished, so the caller can drop this helper.
        if (mLabel != null && !mLabel.IsDispose)
        {
            if (this.mBegin)
            {
                if (Category == Category_eNumber)
                    NumberUpdate();
                else if (Category == Category_eTime)
                {
                    if (TimeNormalDisplay)
                    {
                        DtClock += deltaTime;
                        if (DtClock >= T) 
                        {
                            DtClock = DtClock - T;
                            if(add_true_minus_false)
                                TimeUpdate_add();
                            else
                                 TimeUpdate_minus();

                             if(mBegin && mPsCallbcak != null)
                                 mPsCallbcak();
                        }
                    }
                    else if (add_true_minus_false)
                        TimeUpdate_add();
                    else
                        TimeUpdate_minus();
                }
                else if (Category == Category_ePercentage)
                    PercentageUpdate();

                // finalCallbackHappen together with mBegin being false marks the update that
                // reached the target. The next Update clears the label and callbacks.
                if (finalCallbackHappen && !mBegin && mCallback != null)
                    mCallback();


                return false;
            }
            else
            {
                mLabel = null;
                mCallback = null;
                mPsCallbcak = null;
            }     
        }
        return true;
    }

	/// <summary>
	/// The assumed update rate; steps are sized so the animation takes about fps × complete
	/// updates.
	/// </summary>
	int fps = 30;
    bool add_true_minus_false = true;//true 代表increase

    private void SetDelta(float complete)
    {   
        if (Category == Category_eNumber)
        {
            // Splits the gap evenly over the frames. For 0→100 with a duration of 1, 100/30 = 3.33
            // rounds up to 4 per update. For 100→0 it rounds up to -3, and the Min keeps a step of
            // at least one downward.
            int num = Mathf.CeilToInt(((float)(targetScore - currentScore) / (float)fps / complete));
            if (targetScore > currentScore)
            {
                direction = DIRECTION_UP;
                num = System.Math.Max(num, T);
            }
            else
            {
                direction = DIRECTION_DOWN;
                num = System.Math.Min(num, -T);            
            }
            NumberDelta = num;
        }
        else if (Category == Category_eTime)
        {
            if (complete == 0)
            {
                TimeNormalDisplay = true;
                TimeDelta = T;
            }
            else
            {
                // The step is given in seconds: counting 3600→0 over 1 second advances
                // ceil(3600/30) = 120 seconds per update.
                int x = Mathf.Abs((int)(currentTime - targetTime));
                x = Mathf.CeilToInt(((float)x / (float)fps / complete));
                x = System.Math.Max(x, T);
                TimeDelta = x;
            }
        }
        else if (Category == Category_ePercentage)
        {
            // Going 0→30 over 1 second gives ceil(30/30) = 1 per update; the Max keeps at least
            // one.
            int x = Mathf.Abs(cur - tar);
            x = Mathf.CeilToInt(((float)x / (float)fps / complete));
            x = System.Math.Max(x, T);
            PercentageDelta = x;
        }
    }
}
