/*
 * Queues floating rich-text tips and releases them onto the screen one at a time, spacing releases
 * by a frame count that each tip supplies. ShowFloatingTips builds a rich-text panel for the alert
 * layer, wraps it in a helper and appends it to a wait list. Update runs once per frame: it moves
 * the head of the wait list into the active list when enough frames have passed, advances the
 * active helpers in order and disposes finished ones. ClearAllFloatingTips disposes everything in
 * both lists.
 */
using System;
using System.Xml;
using CommonLang.Xml;
using UnityEngine;
using System.Collections.Generic;
using CommonUI.Display.Text;
using CommonUnity3D;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using Debuger = CommonLang.Debuger;

public class FloatingTips
{
	/// <summary>
	/// Frames to wait before the next release; starting at zero lets the first queued tip go on the
	/// first Update.
	/// </summary>
	private int frameCount = 0;
	private uint mFrame = 0;
    private int HTMLTIPS_HEIGHT = 45;
    private List<FloatingTipsU.FloatingHelper> mFloatingWaitList = new List<FloatingTipsU.FloatingHelper>();
    private List<FloatingTipsU.FloatingHelper> mFloatingList = new List<FloatingTipsU.FloatingHelper>();
    private bool mPause = false;
    public FloatingTips()
    {
    }
    public void Update(float deltaTime)
    {
        if (mFloatingWaitList.Count > 0)
        {
            mFrame += 1;
            // After a tip whose GetWaitFrame returns 10, the next waiting tip is released on the
            // tenth Update after it.
            if (mFrame >= frameCount && mFloatingWaitList.Count > 0)
            {
                mFrame = 0;
                var v = mFloatingWaitList[0];
                mFloatingList.Add(v);
                frameCount = v.GetWaitFrame();
                mFloatingWaitList.RemoveAt(0);
            }
        }
        else if (mFloatingList.Count <= 0)
            frameCount = 0;
        

        int count = mFloatingList.Count;
        if (count > 0)
        {
            FloatingTipsU.FloatingHelper floatingHelper = null;
            List<FloatingTipsU.FloatingHelper> delList = null;
            // The loop runs over the count taken beforehand, and finished helpers are removed only
            // after it so indices stay valid. A paused helper stops later helpers from updating
            // this frame.
            for (int i = 0; i < count; i++)
            {
                floatingHelper = mFloatingList[i];
                if (floatingHelper.IsFinsish())
                {
                    if (delList == null)
                        delList = new List<FloatingTipsU.FloatingHelper>();
                    delList.Add(floatingHelper);
                }
                else
                {
                    floatingHelper.Update();
                    mPause = floatingHelper.IsPause();
                    if (mPause)
                        break;
                }
            }
            if (delList != null)
            {
                foreach (var v in delList)
                {
                    mFloatingList.Remove(v);
                    v.Dispose();
                }
                delList.Clear();
                delList = null;
            }
        }
    }

    public void ShowFloatingTips(string text, Vector2 pos)
    {
        if (String.IsNullOrEmpty(text))
            return;
        // A zero position is replaced by a default one.
        if( pos == Vector2.zero)
            pos = new Vector2(-400, 240);
        var parent = XmdsUISystem.Instance.GetUIAlertLayer();
        var content = new HZRichTextPan();
        content.UnityObject.name = "FloatingTipsU";
        content.RichTextLayer.SetEnableMultiline(false);
        content.RichTextLayer.SetWidth(parent.Width);
        content.Height = 30;

        // The text is wrapped in an f element, so any markup inside it must form well-formed XML
        // within that wrapper.
        XmlDocument element = XmlUtil.FromString("<f>"
+ text + "</f>");
        content.RichTextLayer.SetString(UIFactory.Instance.DecodeAttributedString(element));
        FloatingTipsU.FloatingHelper floatingHelper = new FloatingTipsU.FloatingHelper(content, 65, parent,pos, 5.0f);
        floatingHelper.StartSpeed = 6;
        floatingHelper.MinSpeed = 3;
        if (mFloatingWaitList != null)
        {
            Debuger.Log("PcPlatform.mFloatingWaitList" + mFloatingWaitList.Count);
            mFloatingWaitList.Add(floatingHelper);
            // At most three tips wait; adding a fourth drops and disposes the oldest waiting one.
            if (mFloatingWaitList.Count > 3)
            {
                var v = mFloatingWaitList[0];
                mFloatingWaitList.RemoveAt(0);
                v.Dispose();
            }
        }
    }

    /// <summary>
    /// Both lists are disposed and emptied, so queued and visible tips all disappear.
    /// </summary>
    public void ClearAllFloatingTips()
    {
        if (mFloatingWaitList != null)
        {
            foreach (var v in mFloatingWaitList)
                v.Dispose();
            mFloatingWaitList.Clear();
        }
        if (mFloatingList != null)
        {
            foreach (var v in mFloatingList)
                v.Dispose();
            mFloatingList.Clear();
        }
    }
}
