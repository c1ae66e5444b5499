/*
 * Full-screen loading screen built from a GUI XML layout: the constructor loads the layout,
 * anchors its top and bottom canvases, starts the gauge at 0%, and stretches and centers a
 * background image. Callers then use Reset to zero the gauge and show a random tip, SetPercent
 * with values from 0 to 1 to report progress, and Close to detach the screen.
 */
using System;
using UnityEngine;
using CommonUnity3D;
using CommonUnity3D.UGUIEditor.UI;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUI;
using CommonUI_Unity3D.Impl;
using CommonUI.Data;

public class LoadingUI : UIComponent
{
    private const string FILE_PATH = "xml/loading/loading.gui.xml";

    HZRoot mRoot;
    HZGauge mGauge;

    public LoadingUI() : base(null)
    {
        Init();
    }

    private void Init()
    {
        Name = "LoadingUI";
        Enable = true;
        IsInteractive = true;
        Layout = new UILayout();
        XmdsUISystem.SetNodeFullScreenSize(this);

        // Must run before InitCompmont, which looks up every child by edit name under mRoot.
        mRoot = (HZRoot)XmdsUISystem.CreateFromFile(FILE_PATH);

        AddChild(mRoot);

        InitCompmont();
    }

    private void InitCompmont()
    {
        HZCanvas topCanvas = mRoot.FindChildByEditName<HZCanvas>("cvs_top");
        HudManagerU.Instance.InitAnchorWithNode(topCanvas, 1);

        HZCanvas bottomCanvas = mRoot.FindChildByEditName<HZCanvas>("cvs_bottom");
        HudManagerU.Instance.InitAnchorWithNode(bottomCanvas, 4);

        mGauge = mRoot.FindChildByEditName<HZGauge>("gauge");
        if (mGauge != null)
        {
            mGauge.SetGaugeMinMax(0, 1);
            mGauge.Value = 0;
            mGauge.Text = "0%";
        }

        HZImageBox imgMask = mRoot.FindChildByEditName<HZImageBox>("img_mask");
        if (imgMask != null)
        {
            Texture2D bgTex = Resources.Load<Texture2D>("ugui/loading_bg");
            UnityImage bgImg = new UnityImage(bgTex, "loadingBg");
            UILayout layout = UILayout.CreateUILayoutImage(UILayoutStyle.IMAGE_STRETCHED, bgImg);

            imgMask.Layout = layout;
            Rect rr = XmdsUISystem.Instance.RootRect;
            // The scale fits a 1280x720 reference: for a root 1920 wide the scale is 1.5, so a
            // 1280 wide image becomes 1920 and x = (1280 - 1920) * 0.5 = -320, which centers it;
            // at a width of 1280 or less the height ratio is used instead.
            float scale = rr.width > 1280f ? rr.width / 1280f : rr.height / 720f;
            float width = imgMask.Width * scale;
            float height = imgMask.Height * scale;
            float x = (1280f - width) * 0.5f;
            float y = (720f - height) * 0.5f;
            imgMask.Position2D = new Vector2(x, y);
            imgMask.Size2D = new Vector2(width, height);
        }

        HZLabel lbVersion = mRoot.FindChildByEditName<HZLabel>("lb_version");
        if (lbVersion != null)
        {
            lbVersion.Text = PublicConst.ClientVersion;
        }
    }

    public void Reset()
    {
        SetPercent(0);
        ShowRandomTips();
    }

    public void SetPercent(float percent)
    {
        // Rounded to two decimals before display, so 0.456 becomes 0.46, and the gauge, whose
        // range is 0 to 1, gets the same value shown in the label.
        percent = (float)Math.Round(percent, 2);
        mGauge.Text = percent * 100 + "%";
        mGauge.Value = percent;
    }
    public float GetPercent()
    {
        return (float)mGauge.Value;
    }

    private void ShowRandomTips()
    {
        HZLabel lbTips = mRoot.FindChildByEditName<HZLabel>("lb_tips");
        if (lbTips != null)
        {
            lbTips.SupportRichtext = true;
            lbTips.Text = GameUpdater.GetRandomTip();
        }
    }

    public void Close()
    {
        RemoveFromParent(false);
    }
}
