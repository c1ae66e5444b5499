/*
 * Builds a tabbed container menu from an XML layout whose "cvs_label" canvas holds toggle buttons.
 * Each toggle's UserTag names a child UI, which is created through MenuMgrU and added as a
 * sub-menu, with one child kept at a time. Return buttons close the frame, and Close tears down
 * the current child plus the open menus that match toggle tags. While the frame is entered, it
 * observes flag push data.
 */
using System;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUI;
using CommonUI;
using CommonUI_Unity3D.Impl;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuFrameBaseU : MenuBaseU, IObserver<FlagPushData>
{
    string mXmlPath;
    MenuBaseU mCurMenu;

    int mDefaultOpenUITag;

    int mCurUITag;

    bool mShowAnime;

    public MenuFrameBaseU(int uTag, string xmlPath, int defaultOpenUITag, bool showAnime)
        : base("MenuBase")
    {
        // ShowType 4 makes MenuMgrU hide the HUD while this frame is open, and a negative
        // CacheLevel makes AddCacheUI refuse to cache it.
        Tag = uTag;
        mXmlPath = xmlPath;
        mDefaultOpenUITag = defaultOpenUITag;
        mShowAnime = showAnime;
        ShowType = 4;
        CacheLevel = -1;      //不支持缓冲
    }

    public static MenuFrameBaseU Create(int uTag, string xmlPath)
    {
        return Create(uTag, xmlPath, 0);
    }

    public static MenuFrameBaseU Create(int uTag, string xmlPath, int defaultOpenUITag)
    {
        return Create(uTag, xmlPath, defaultOpenUITag, true);
    }

    /// <summary>
    /// UITag 需要大于0
    /// xmlPath = xml 文件相对于Resources/Windows的路径
    /// </summary>
    public static MenuFrameBaseU Create(int uTag, string xmlPath,
        int defaultOpenUITag, bool showAnime)
    {
        var frame = new MenuFrameBaseU(uTag, xmlPath, defaultOpenUITag, showAnime);
        // The frame is returned only if base initialization, XML loading and component wiring all
        // go through; otherwise callers get null and must check for it.
        if (frame != null && frame.OnInit())
        {
            return frame;
        }

        return null;
    }

    protected bool OnInit()
    {
        // Base init must succeed before the XML is loaded, and the XML must be loaded before
        // InitCompment looks up its named nodes.
        if (base.OnInit() == false)
        {
            return false;
        }

        InitWithXml(mXmlPath);

        InitCompment();

        return true;
    }

    #region callback
    /// <summary>
    /// Wires "bt_return" and "btn_back" to Close when either exists in the layout, then turns the
    /// "cvs_label" toggles into one group whose selection switches the child UI by the chosen
    /// toggle's UserTag.
    /// </summary>
    void InitCompment()
    {
        {
            UIComponent bt_return = mRoot.FindChildByEditName<UIComponent>("bt_return", true);
            if (null != bt_return)
            {
                SetEnableUENode("bt_return", true);
                bt_return.PointerClick += delegate(DisplayNode sender, PointerEventData e)
                {
                    this.Close();
                };
            }
        }
        {
            UIComponent bt_return = mRoot.FindChildByEditName<UIComponent>("btn_back", true);
            if (null != bt_return)
            {
                SetEnableUENode("btn_back", true);
                bt_return.PointerClick += delegate(DisplayNode sender, PointerEventData e)
                {
                    this.Close();
                };
            }
        }
        InitMultiToggleButton(GetComponent("cvs_label"), null, delegate(CommonUnity3D.UGUIEditor.UIComponent sender)
        {
            HZToggleButton bt = sender as HZToggleButton;
            if (bt != null)
            {
                this.SwitchByUITag(bt.UserTag);
            }
        });
    }
    #endregion

    /// <summary>
    /// Scans toggles from last to first for the one whose UserTag matches, refreshes the group's
    /// selected state to it and switches the child; an unmatched tag or a missing canvas does
    /// nothing.
    /// </summary>
    public void SwitchLabelByUITag(int uiTag)
    {
        HZCanvas canvas = GetComponent("cvs_label") as HZCanvas;
        if (canvas != null)
        {
            for (int i = canvas.NumChildren - 1; i >= 0; i--)
            {
                HZToggleButton toggle = canvas.GetChildAt(i) as HZToggleButton;
                if (toggle != null && toggle.UserTag == uiTag)
                {
                    RefreshMultiToggleButton(toggle);
                    this.SwitchByUITag(uiTag);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Switching to the tag already shown does nothing. Otherwise the previous child is closed, the
    /// new one is created with cache level 1, takes this frame's ExtParam once, and is added as a
    /// sub-menu. mCurUITag is updated even when creation returns null, so asking again for the same
    /// tag is then skipped.
    /// </summary>
    private void SwitchByUITag(int uiTag)
    {
        if (mCurUITag != uiTag)
        {
            if (mCurMenu != null)
            {
                mCurMenu.Close();
            }

            mCurMenu = MenuMgrU.Instance.CreateUIByTag(uiTag, 1);

            if (mCurMenu != null)
            {
                //传递OpenUI buju 那边传过来的参数
                //如果OpenUI 传递了参数，在这里就会被赋值到 xml 第二级Node 的 exParam 属性
                //或者代码中有其他调用 OpenUI的地方，没有使用lua的OpenUtil.OpenUI接口,需手动修改exparam属性
                if (!string.IsNullOrEmpty(ExtParam))
                {
                    mCurMenu.ExtParam = ExtParam;
                    ExtParam = null;	//注意必须清空
                }
                AddSubMenu(mCurMenu);
            }

            mCurUITag = uiTag;
        }
    }

    /// <summary>
    /// Resetting mCurUITag to -1 lets a later switch recreate the child for any non-negative tag.
    /// For each toggle's tag, the newest open menu carrying it is also closed through MenuMgrU
    /// before the frame itself closes.
    /// </summary>
    public override void Close()
    {
        if (mCurMenu != null)
        {
            mCurMenu.Close();
            mCurMenu = null;
            mCurUITag = -1;
        }

        HZCanvas canvas = GetComponent("cvs_label") as HZCanvas;
        if (canvas != null)
        {
            for (int i = canvas.NumChildren - 1; i >= 0; i--)
            {
                HZToggleButton toggle = canvas.GetChildAt(i) as HZToggleButton;
                if (toggle != null)
                {
                    MenuMgrU.Instance.CloseMenuByTag(toggle.UserTag);
                }
            }
        }
        base.Close();
    }
    protected override void OnLoad(Action callback)
    {
        // A default tag of 0 means no tab is selected on load; otherwise the matching toggle is
        // selected before base loading continues.
        if (mDefaultOpenUITag != 0)
        {
            SwitchLabelByUITag(mDefaultOpenUITag);
        }
        base.OnLoad(callback);
    }
    protected override void OnEnter()
    {
        // Attaching here and detaching in OnExit limit observation to while the frame is entered;
        // each Notify reruns RefreshCornerInfo.
        DataMgr.Instance.FlagPushData.AttachObserver(this);
        this.RefreshCornerInfo();
    }
    protected override void OnExit()
    {
        DataMgr.Instance.FlagPushData.DetachObserver(this);
    }
    #region right corner
    void RefreshCornerInfo()
    {
        int uiTag = this.Tag;
        
    }
    #endregion
    #region IObserver
    public bool Notify(long status, FlagPushData subject)
    {
        RefreshCornerInfo();
        return false;
    }
    public void BeforeDetach(FlagPushData subject)
    {

    }
    public void BeforeAttach(FlagPushData subject)
    {

    }
    #endregion
}
