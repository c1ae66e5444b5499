/*
 * A lazily built singleton that owns one instance of each tip widget, each made on its first show.
 * It also holds a list of free-floating FloatingHelper nodes and a locked queue of actions posted
 * from other threads. The show methods turn text into notice markup through ToMarkup and hand it
 * to the matching widget or helper. Update drains the queue, advances each widget that exists,
 * ages and disposes floating nodes, and counts down the waiting screen. CloseAllAlertUI hides what
 * is on screen; Clear also drops queued actions and clears the CPJ animations.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;
using CommonLang.Xml;
using CommonUI.Display.Text;
using CommonUI.Gemo;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;
using WaitingUI = CommonUI.WaitingUI;

/// <summary>
/// Everything shown on the alert layer: message boxes (AlertDialog), floating notices, the horn
/// marquee, scene banners, the countdown notice, the waiting screen and CPJ animations. Update
/// (called each frame by GameGlobal) moves them on and runs the actions queued for the main thread.
/// </summary>
public class GameAlertManager
{
    public static class AlertDialogType
    {
        public const int ADT_OK = 0;
    }

    public static class BtnType
    {
        public const int ONE = 0;
    }

    /// <summary>
    /// Positions used when callers of the second notice line or the minor notices give none.
    /// </summary>
    private static readonly Vector2 NOTIFY2_POS = new Vector2(-400, 320);
    private static readonly Vector2 MINOR_POS = new Vector2(-400, 400);
    /// <summary>
    /// Pixels each free-floating node rises before it stands still.
    /// </summary>
    private const int FLOATING_DISTANCE = 65;

    private static GameAlertManager mInstance;

    public static GameAlertManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameAlertManager();
            }
            return mInstance;
        }
    }

    public bool IsWaiting { get; private set; }
    public AlertDialog AlertDialog { get; } = new AlertDialog();
    public CpjAnimeHelper CpjAnime { get; } = new CpjAnimeHelper();

    private FloatingTips mNotify;
    private FloatingTips mNotify2nd;
    private FloatingTips mMinor;
    private HornMessageTips mHorn;
    private EnterSceneTips mSceneTips;
    private CDTips mCDTips;
    private readonly List<FloatingTipsU.FloatingHelper> mFloatingNodes = new List<FloatingTipsU.FloatingHelper>();
    private readonly Queue<Action> mMainThreadQueue = new Queue<Action>();

    private DisplayNode mWaiting;
    private float mWaitTime;
    private WaitingUI.TimesUpEvent mWaitTimesUp;

    // The tips are made on first use, once the UI layers exist.
    private FloatingTips Notify { get { return mNotify ?? (mNotify = new FloatingTips()); } }
    private FloatingTips Notify2nd { get { return mNotify2nd ?? (mNotify2nd = new FloatingTips()); } }
    private FloatingTips Minor { get { return mMinor ?? (mMinor = new FloatingTips()); } }
    private HornMessageTips Horn { get { return mHorn ?? (mHorn = new HornMessageTips()); } }
    private EnterSceneTips SceneTips { get { return mSceneTips ?? (mSceneTips = new EnterSceneTips()); } }
    private CDTips CDTips { get { return mCDTips ?? (mCDTips = new CDTips()); } }

    private static DisplayNode AlertLayer
    {
        get { return XmdsUISystem.Instance.GetUIAlertLayer(); }
    }

    public HZRoot FindByXmlName(string name)
    {
        return XmdsUISystem.FindChildByName(AlertLayer, name, true) as HZRoot;
    }

    /// <summary>
    /// Plain text as notice markup: escaped, and coloured when rgba (RRGGBBAA) is not 0.
    /// </summary>
    private static string ToMarkup(string text, uint rgba, bool isXml)
    {
        // Text marked isXml is taken as markup already and is not escaped. Plain text has its
        // markup characters escaped, and null becomes empty.
        string body = isXml ? text : SecurityElement.Escape(text ?? string.Empty);
        if (rgba == 0)
        {
            return body;
        }
        // Rotates RRGGBBAA into AARRGGBB. For 0x00FF00FF, shifting left by 24 keeps FF as the top
        // byte and shifting right by 8 gives 0x0000FF00, so the colour is written as ff00ff00.
        uint argb = (rgba << 24) | (rgba >> 8);
        return string.Format("<f color='{0:x8}'>{1}</f>", argb, body);
    }

    #region horn and marquee
    /// <summary>
    /// Name and message go to the horn unescaped, unlike ShowGoRoundTips, which escapes both.
    /// </summary>
    public void ShowHornTip(string name, string msg)
    {
        Horn.ShowFloatingTips(name, msg);
    }

    public void ShowHornTipAtt(AttributedString name, AttributedString msg)
    {
        Horn.ShowFloatingTips(name, msg);
    }

    public void ShowGoRoundTips(string msg)
    {
        ShowGoRoundTips(msg, string.Empty);
    }

    public void ShowGoRoundTips(string msg, string name)
    {
        // Both parts are escaped, so plain text with < or & shows as written; ShowGoRoundTipsXml
        // passes its message on as markup.
        Horn.ShowFloatingTips(SecurityElement.Escape(name ?? string.Empty), SecurityElement.Escape(msg ?? string.Empty));
    }

    public void ShowGoRoundTipsXml(string name, string xmlMsg)
    {
        Horn.ShowFloatingTips(name, xmlMsg);
    }
    #endregion

    #region notices
    public void ShowNotify(string msg, uint rgba = 0, Vector2 pos = default, bool isXml = false)
    {
        // A null or empty message shows nothing. pos defaults to Vector2.zero and is passed on
        // unchanged.
        if (!string.IsNullOrEmpty(msg))
        {
            Notify.ShowFloatingTips(ToMarkup(msg, rgba, isXml), pos);
        }
    }

    public void ShowNotify2nd(string msg)
    {
        ShowNotify2nd(msg, 0, NOTIFY2_POS);
    }

    public void ShowNotify2nd(string msg, uint rgba, Vector2 pos)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            // A zero pos counts as no position, so passing (0, 0) places the notice at
            // NOTIFY2_POS.
            Notify2nd.ShowFloatingTips(ToMarkup(msg, rgba, false), pos == Vector2.zero ? NOTIFY2_POS : pos);
        }
    }

    public void ShowFloatingTipsMinor(string msg)
    {
        ShowFloatingTipsMinor(msg, MINOR_POS);
    }

    public void ShowFloatingTipsMinor(string msg, Vector2 pos)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            Minor.ShowFloatingTips(ToMarkup(msg, 0, false), pos);
        }
    }

    public void ShowFloatingTips(string msg)
    {
        ShowNotify(msg);
    }

    public void ShowFloatingTips(string msg, uint rgba)
    {
        ShowNotify(msg, rgba);
    }

    public void ShowFloatingTips(string msg, uint rgba, int fontSize)
    {
        if (!string.IsNullOrEmpty(msg))
        {
            // The size tag wraps the coloured markup, so both the colour and the size apply.
            Notify.ShowFloatingTips(string.Format("<f size='{0}'>{1}</f>", fontSize, ToMarkup(msg, rgba, false)), Vector2.zero);
        }
    }

    public void ShowFloatingTips(AttributedString text, float lifeTime)
    {
        ShowFloatingTips(CreateTextNode(text), lifeTime, null, null);
    }

    /// <summary>
    /// Floats node in parent (the alert layer when null) from pos for lifeTime seconds.
    /// </summary>
    public void ShowFloatingTips(DisplayNode node, float lifeTime, DisplayNode parent, Point2D pos)
    {
        // This also catches the null that CreateTextNode returns for a null text.
        if (node == null)
        {
            return;
        }
        // With no pos, the node starts at (-400, 240) on the chosen parent.
        Vector2 at = pos == null ? new Vector2(-400, 240) : new Vector2(pos.x, pos.y);
        // The helper adds the node to the parent hidden; Update shows and moves it from the next
        // frame on.
        mFloatingNodes.Add(new FloatingTipsU.FloatingHelper(node, FLOATING_DISTANCE, parent ?? AlertLayer, at, lifeTime));
    }

    public void ShowFloatingTips(string msg, uint rgba, float lifeTime, DisplayNode parent, Point2D pos, int fontSize)
    {
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        string xml = string.Format("<f size='{0}'>{1}</f>", fontSize, ToMarkup(msg, rgba, false));
        ShowFloatingTips(CreateTextNode(UIFactory.Instance.DecodeAttributedString(XmlUtil.FromString(xml))), lifeTime, parent, pos);
    }

    /// <summary>
    /// "t123" tells of a rise of the fighting power by 123, "j123" of a drop.
    /// </summary>
    public void ShowFloatingPowerInfo(string info)
    {
        // At least two characters are needed: a sign letter and a value.
        if (string.IsNullOrEmpty(info) || info.Length < 2)
        {
            return;
        }
        // Any first letter other than 't' counts as a drop: "j45" shows -45 in red (0xFF0000FF)
        // and "t123" shows +123 in green.
        bool up = info[0] == 't';
        ShowNotify((up ? "+" : "-") + info.Substring(1), up ? 0x00FF00FFu : 0xFF0000FFu);
    }

    public void ShowFloatingItem(string icon, int quality, string name, int num, float lifeTime)
    {
        // The quality colour is already ARGB and goes in as it is; the name is escaped, and the
        // count follows the colour tag.
        string xml = string.Format("<f color='{0:x}'>{1}</f> x{2}", GameUtil.GetQualityColorARGB(quality), SecurityElement.Escape(name ?? string.Empty), num);
        ShowFloatingTips(CreateTextNode(UIFactory.Instance.DecodeAttributedString(XmlUtil.FromString("<f>" + xml + "</f>"))), lifeTime, null, null);
    }

    public void ShowFloatingTipsImage(string image, string msg)
    {
        ShowNotify(msg);
    }

    private DisplayNode CreateTextNode(AttributedString text)
    {
        if (text == null)
        {
            return null;
        }
        // A single-line rich text, as wide as the alert layer and 30 pixels high.
        HZRichTextPan content = new HZRichTextPan();
        content.RichTextLayer.SetEnableMultiline(false);
        content.RichTextLayer.SetWidth(AlertLayer.Width);
        content.Height = 30;
        content.RichTextLayer.SetString(text);
        return content;
    }

    public void ClearAllFloatingTips()
    {
        // Only widgets that already exist are cleared; none is created here.
        if (mNotify != null) mNotify.ClearAllFloatingTips();
        if (mNotify2nd != null) mNotify2nd.ClearAllFloatingTips();
        if (mMinor != null) mMinor.ClearAllFloatingTips();
        // Free-floating nodes are removed from their parents and the list is emptied.
        foreach (FloatingTipsU.FloatingHelper helper in mFloatingNodes)
        {
            helper.Dispose();
        }
        mFloatingNodes.Clear();
    }
    #endregion

    #region banners and countdown
    public void ShowSceneTip(string name, string type, uint rgba)
    {
        SceneTips.AddSceneTip(name, type, rgba);
    }

    public void ShowCDTips(string format, int cd)
    {
        CDTips.ShowTips(format, cd);
    }

    public void HideCDTips()
    {
        if (mCDTips != null)
        {
            mCDTips.HideTips();
        }
    }
    #endregion

    #region dialogs
    public string ShowAlertDialog(int type, string content, string okText = null, object param = null, AlertDialog.AlertAction ok = null)
    {
        // Each overload forwards to AlertDialog and returns its result unchanged.
        return AlertDialog.ShowAlertDialog(type, content, okText, param, ok);
    }

    public string ShowAlertDialog(int type, string content, string okText, string title, object param, AlertDialog.AlertAction ok)
    {
        return AlertDialog.ShowAlertDialog(type, content, okText, title, param, ok);
    }

    public string ShowAlertDialog(int type, string content, string okText, string title, object param, AlertDialog.AlertAction ok, AlertDialog.AlertAction cancel)
    {
        return AlertDialog.ShowAlertDialog(type, content, okText, title, param, ok, cancel);
    }

    public string ShowAlertDialog(int type, string content, string okText, string cancelText, string title, object param, AlertDialog.AlertAction ok, AlertDialog.AlertAction cancel)
    {
        return AlertDialog.ShowAlertDialog(type, content, okText, cancelText, title, param, ok, cancel);
    }
    #endregion

    #region waiting screen
    /// <summary>
    /// Shows or hides the waiting screen; with block it takes all input. After timeout seconds it
    /// hides itself and calls onTimesUp.
    /// </summary>
    public void ShowLoading(bool show, bool block, float timeout, WaitingUI.TimesUpEvent onTimesUp)
    {
        // IsWaiting follows the last call, and Update counts the timeout down only while it is
        // true.
        IsWaiting = show;
        if (show)
        {
            // The node is made the first time it is needed and reused afterwards; hiding only
            // makes it invisible.
            if (mWaiting == null)
            {
                mWaiting = new DisplayNode("WaitingUI");
                XmdsUISystem.SetNodeFullScreenSize(mWaiting);
                XmdsUISystem.Instance.UIAlertLayerAddChild(mWaiting);
            }
            // Enable, set from block, decides whether the full-screen node takes input.
            mWaiting.Enable = block;
            mWaiting.Visible = true;
            // A timeout of zero or less hides the screen on the next Update.
            mWaitTime = timeout;
            mWaitTimesUp = onTimesUp;
        }
        else
        {
            if (mWaiting != null)
            {
                mWaiting.Visible = false;
            }
            // Hiding drops the pending timeout callback, so it never fires after a hide through
            // this method.
            mWaitTimesUp = null;
        }
    }
    #endregion

    public void QueueOnMainThread(Action action)
    {
        if (action == null)
        {
            return;
        }
        // The lock lets other threads enqueue while Update drains the queue.
        lock (mMainThreadQueue)
        {
            mMainThreadQueue.Enqueue(action);
        }
    }

    public void Update(float deltaTime)
    {
        while (true)
        {
            Action action;
            // Only the dequeue is locked and the action runs outside the lock, so an action may
            // queue more, and those run in this same loop.
            lock (mMainThreadQueue)
            {
                if (mMainThreadQueue.Count == 0)
                {
                    break;
                }
                action = mMainThreadQueue.Dequeue();
            }
            action();
        }

        if (mNotify != null) mNotify.Update(deltaTime);
        if (mNotify2nd != null) mNotify2nd.Update(deltaTime);
        if (mMinor != null) mMinor.Update(deltaTime);
        if (mHorn != null) mHorn.Update(deltaTime);
        if (mSceneTips != null) mSceneTips.Update(deltaTime);
        if (mCDTips != null) mCDTips.Update(deltaTime);

        // The loop runs backwards so RemoveAt doesn't shift entries not yet visited. A paused node
        // neither moves nor ages, since its age only grows in its own Update.
        for (int i = mFloatingNodes.Count - 1; i >= 0; i--)
        {
            FloatingTipsU.FloatingHelper helper = mFloatingNodes[i];
            if (helper.IsFinsish())
            {
                helper.Dispose();
                mFloatingNodes.RemoveAt(i);
            }
            else if (!helper.IsPause())
            {
                helper.Update();
            }
        }

        if (IsWaiting)
        {
            mWaitTime -= deltaTime;
            if (mWaitTime <= 0)
            {
                // The callback is saved before ShowLoading clears it and is called after the
                // screen is hidden, so it may show the waiting screen again.
                WaitingUI.TimesUpEvent timesUp = mWaitTimesUp;
                ShowLoading(false, false, 0, null);
                if (timesUp != null)
                {
                    timesUp();
                }
            }
        }
    }

    public void CloseAllAlertUI()
    {
        AlertDialog.Clear();
        ClearAllFloatingTips();
        HideCDTips();
        if (mSceneTips != null)
        {
            mSceneTips.HideAlert();
        }
        // The waiting screen is hidden last, without its timeout callback being called.
        ShowLoading(false, false, 0, null);
    }

    public void Clear(bool reLogin)
    {
        CloseAllAlertUI();
        CpjAnime.Clear(reLogin);
        lock (mMainThreadQueue)
        {
            // Actions still queued are dropped, not run.
            mMainThreadQueue.Clear();
        }
    }
}
