using System;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;

/// <summary>
/// The drama layer's manager: it sits on the drama UI layer that XmdsUISystem builds, opens drama
/// layouts on it, shows captions one after another, the side tool, and fades the back image.
/// </summary>
public class DramaUIManage : MonoBehaviour
{
    public static DramaUIManage Instance { get; private set; }

    public GameObject SideTool;
    public GameObject Caption;
    public uTools.uTweenAlpha TweenAlpha;
    public GuideHighlightMask GuideMask;

    private DisplayNode mLayer;
    private DramaCaptionU mCaptionU;
    private Action mSideToolCB;

    public static void Init(DisplayNode parent)
    {
        Instance = parent.UnityObject.AddComponent<DramaUIManage>();
        Instance.mLayer = parent;
        // The back image lies under the drama's nodes, clear until it fades in.
        GameObject back = new GameObject("DramaBackImg");
        back.transform.SetParent(parent.UnityObject.transform, false);
        back.AddComponent<UnityEngine.UI.Image>().color = new Color(0, 0, 0, 1);
        Instance.TweenAlpha = back.AddComponent<uTools.uTweenAlpha>();
        Instance.TweenAlpha.enabled = false;
        Instance.Caption = new GameObject("DramaCaption");
        Instance.Caption.transform.SetParent(parent.UnityObject.transform, false);
        Instance.mCaptionU = Instance.Caption.AddComponent<DramaCaptionU>();
        Instance.SideTool = new GameObject("DramaSideTool");
        Instance.SideTool.transform.SetParent(parent.UnityObject.transform, false);
        Instance.SideTool.SetActive(false);
    }

    public void ShowSideTool(Action callback)
    {
        mSideToolCB = callback;
        SideTool.SetActive(true);
    }

    public void CloseSideTool()
    {
        SideTool.SetActive(false);
        Action cb = mSideToolCB;
        mSideToolCB = null;
        if (cb != null)
            cb();
    }

    public void FadeOutBackImg(float duration)
    {
        Fade(1, 0, duration);
    }

    public void FadeInBackImg(float duration)
    {
        Fade(0, 1, duration);
    }

    private void Fade(float from, float to, float duration)
    {
        if (TweenAlpha == null)
            return;
        TweenAlpha.from = from;
        TweenAlpha.to = to;
        TweenAlpha.duration = duration;
        TweenAlpha.ResetToBeginning();
        TweenAlpha.enabled = true;
    }

    public void CloseCaption()
    {
        mCaptionU.Clear();
        Caption.SetActive(false);
    }

    public void AddCaption(DramaCaptionU.CaptionInfo info)
    {
        Caption.SetActive(true);
        mCaptionU.Add(info);
    }

    public void RemoveCaption(DramaCaptionU.CaptionInfo info)
    {
        mCaptionU.Remove(info);
    }

    /// <summary>Opens a drama layout on the drama layer; null when the layout can't be loaded.</summary>
    public HZRoot AddDramaUI(string uiName)
    {
        HZRoot root = XmdsUISystem.CreateFromFile(uiName) as HZRoot;
        if (root != null)
            mLayer.AddChild(root);
        return root;
    }

    public void Test1()
    {
    }
}
