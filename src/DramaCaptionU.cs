/*
 * Shows a queue of captions one at a time. Only the first caption in the list is current, and each
 * frame it is started, advanced by the frame time and copied into the name and content texts made
 * in Awake, then removed once it asks to be cleaned. A CaptionInfo reveals its queued text parts
 * one letter at a time and waits after each part. After the last part it waits WaitSec more, then
 * completes and calls EndCB.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The drama caption: a speaker's name and icon with text that appears letter by letter.
/// </summary>
public class DramaCaptionU : MonoBehaviour
{
    public class CaptionInfo
    {
        private class Part
        {
            public string Text;
            public float CharSec;
            public bool NewLine;
            public float WaitSec;
        }

        private Queue<Part> mParts = new Queue<Part>();
        private Part mCurrent;
        private int mShown;
        private float mTime;
        private StringBuilder mText = new StringBuilder();

        public string Name { get; set; }
        public string IconPath { get; set; }
        /// <summary>Seconds the whole caption stays after its last letter.</summary>
        public float WaitSec { get; set; }
        /// <summary>The text shown so far.</summary>
        public string AppendText { get { return mText.ToString(); } set { mText = new StringBuilder(value ?? ""); } }
        public Action EndCB { get; set; }
        public bool MoveEffect { get; set; }
        public bool NeedClean { get; private set; }
        public bool IsCompleted { get; private set; }
        public bool IsStart { get; set; }

        /// <summary>Queues a text shown one letter each charSec seconds, then waits waitSec.</summary>
        public void AddText(string text, float charSec, bool newLine, float waitSec)
        {
            mParts.Enqueue(new Part { Text = text ?? "", CharSec = charSec, NewLine = newLine, WaitSec = waitSec });
            IsCompleted = false;
        }

        public void Update(float delta)
        {
            // Time counts only after IsStart is set, which the component does only for the current
            // caption, so captions waiting in the list do not advance.
            if (!IsStart || IsCompleted)
                return;
            mTime += delta;
            // Loops so that one long frame can reveal several letters: with CharSec 0.1 and 0.35
            // seconds built up, three letters show and 0.05 carries over.
            while (!IsCompleted)
            {
                if (mCurrent == null)
                {
                    if (mParts.Count == 0)
                    {
                        // WaitSec is counted from when the last part's own wait ended, since each
                        // wait is taken out of mTime.
                        if (mTime < WaitSec)
                            return;
                        IsCompleted = true;
                        NeedClean = true;
                        if (EndCB != null)
                            EndCB();
                        return;
                    }
                    mCurrent = mParts.Dequeue();
                    mShown = 0;
                    // The line break is added only when text already exists, so the first part
                    // does not start with an empty line.
                    if (mCurrent.NewLine && mText.Length > 0)
                        mText.Append('\n');
                }
                if (mShown < mCurrent.Text.Length)
                {
                    // A CharSec of 0 or less shows the whole part in one update, as no time is
                    // taken out per letter.
                    if (mCurrent.CharSec > 0 && mTime < mCurrent.CharSec)
                        return;
                    mTime -= Math.Max(0, mCurrent.CharSec);
                    mText.Append(mCurrent.Text[mShown++]);
                    continue;
                }
                if (mTime < mCurrent.WaitSec)
                    return;
                mTime -= mCurrent.WaitSec;
                mCurrent = null;
            }
        }
    }

    private List<CaptionInfo> mCaptions = new List<CaptionInfo>();

    /// <summary>The speaker's name and the text shown so far of the current caption.</summary>
    public UnityEngine.UI.Text NameText, ContentText;

    void Awake()
    {
        NameText = new GameObject("Name").AddComponent<UnityEngine.UI.Text>();
        NameText.transform.SetParent(transform, false);
        ContentText = new GameObject("Content").AddComponent<UnityEngine.UI.Text>();
        ContentText.transform.SetParent(transform, false);
    }

    public CaptionInfo Current { get { return mCaptions.Count > 0 ? mCaptions[0] : null; } }

    public void Add(CaptionInfo info)
    {
        mCaptions.Add(info);
    }

    public void Remove(CaptionInfo info)
    {
        mCaptions.Remove(info);
    }

    public void Clear()
    {
        mCaptions.Clear();
    }

    void Update()
    {
        CaptionInfo info = Current;
        if (info == null)
            return;
        info.IsStart = true;
        info.Update(Time.deltaTime);
        NameText.text = info.Name;
        ContentText.text = info.AppendText;
        // Once the last caption is removed, the texts keep their final values, because Update then
        // returns before writing anything.
        if (info.NeedClean)
            mCaptions.Remove(info);
    }
}
