/*
 * Gives every menu a full-screen node, an optional layout root loaded from a file, and a Childrens
 * list of sub menus kept beside its display children. AddSubMenu and RemoveSubMenu drive the life
 * cycle. Adding reparents the menu, reports it to MenuMgrU, then runs OnLoad and, once its
 * callback fires, OnEnter. Removing first closes the menu's own sub menus, then runs OnExit and
 * detaches it. Close hands a tagged menu to the MenuMgrU cache or destroys it, and Destroy frees
 * the Lua tables once. Static helpers find layout nodes by edit name and set their visibility,
 * input, gray, text, images and one-of-many toggle groups.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using CommonUI.Data;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Base of every menu: a node that loads its layout from the UI editor files, holds sub menus and
/// runs the life cycle OnInit, OnLoad, OnEnter, OnUpdate (each frame while open), OnExit and
/// OnDestory. Opening and closing are reported to MenuMgrU, which keeps the stack and the cache.
/// </summary>
public class MenuBaseU : UIComponent
{
    /// <summary>
    /// Incremented in Init and decremented once in Destroy, so it counts menus built and not yet
    /// destroyed, cached ones included.
    /// </summary>
    public static long s_RefCount = 0;

    /// <summary>
    /// Test used by FindComponentAs; the first node it accepts is returned.
    /// </summary>
    public delegate bool ComponentPredicate(DisplayNode node);

    /// <summary>
    /// A positive Tag is what lets Close offer the menu to the MenuMgrU cache; zero or negative
    /// menus are always destroyed on close.
    /// </summary>
    public int Tag { get; set; }
    public string XML_PATH { get; private set; }
    /// <summary>
    /// Holds only sub menus added through AddSubMenu, not the layout root or other display
    /// children.
    /// </summary>
    public List<MenuBaseU> Childrens { get; } = new List<MenuBaseU>();
    public List<MenuBaseU> HideBackList { get; set; }
    // Bit 1 hides the menus under it, bit 2 hides the scene, bit 4 hides the HUD.
    public int ShowType { get; set; }
    public string ExtParam { get; set; }
    /// <summary>
    /// Stays null until InitWithXml succeeds; the name-based helpers then find nothing and do
    /// nothing.
    /// </summary>
    public UIComponent mRoot;
    public LuaTable LuaTable { get; set; }
    public LuaTable RequireTable { get; set; }
    public int CacheLevel { get; set; }
    public bool IsDestroy { get; private set; }
    /// <summary>
    /// True between OnEnter and OnExit; OnUpdate checks it, so a loading or removed menu gets no
    /// frame updates.
    /// </summary>
    public bool IsRunning { get; protected set; }
    public bool IsUGUI { get { return true; } }
    public int LifeIndex { get; set; } = -1;

    /// <summary>
    /// Set only while the menu is a sub menu of another; Close does nothing for a menu without one.
    /// </summary>
    private MenuBaseU mParentMenu;
    /// <summary>
    /// Set by CloseAndDestroy so Close skips the cache and the menu is destroyed even when it has a
    /// positive Tag.
    /// </summary>
    private bool mDestroying;

    public MenuBaseU(string name) : base(name)
    {
        // Init calls the virtual UITag before a subclass constructor body runs, so an override
        // must return a constant rather than read its own fields.
        Init();
    }

    public MenuBaseU(int uiTag) : base(string.Empty)
    {
        Tag = uiTag;
        // The tag passed here is kept only when UITag returns 0; for example, a subclass whose
        // UITag returns 9 ends with Tag 9 whatever uiTag was.
        Init();
    }

    private void Init()
    {
        s_RefCount++;
        int tag = UITag();
        if (tag != 0)
        {
            Tag = tag;
        }
        Enable = false;
        EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(this);
    }

    protected virtual int UITag()
    {
        return 0;
    }

    protected virtual bool OnInit()
    {
        return true;
    }

    /// <summary>
    /// Loads the layout of xmlPath (relative to the UI res folder) as mRoot.
    /// </summary>
    protected bool InitWithXml(string xmlPath)
    {
        // On failure XML_PATH and mRoot keep their previous values and nothing is added.
        UIComponent root = XmdsUISystem.CreateFromFile(xmlPath);
        if (root == null)
        {
            return false;
        }
        XML_PATH = xmlPath;
        mRoot = root;
        // The root becomes a display child only; it is not a sub menu and is not in Childrens.
        AddChild(root);
        return true;
    }

    protected virtual void OnLoad(Action callback)
    {
        // The default calls back at once, so OnEnter runs before AddSubMenu returns.
        callback();
    }

    protected virtual void OnEnter()
    {
    }

    protected virtual void OnExit()
    {
    }

    // A menu's frame work (actions, OnUpdate) runs only while it is open.
    protected override void OnUpdate(float deltaTime)
    {
        if (IsRunning && !IsDestroy)
        {
            base.OnUpdate(deltaTime);
        }
    }

    protected virtual void OnDestory()
    {
    }

    #region sub menus
    /// <summary>
    /// Depth first in list order: a child's own tag is checked before its descendants, and the
    /// first match wins.
    /// </summary>
    public MenuBaseU FindSubMenu(int tag, bool recursive)
    {
        foreach (MenuBaseU menu in Childrens)
        {
            if (menu.Tag == tag)
            {
                return menu;
            }
            if (recursive)
            {
                MenuBaseU found = menu.FindSubMenu(tag, true);
                if (found != null)
                {
                    return found;
                }
            }
        }
        return null;
    }

    public void AddSubMenu(MenuBaseU menu)
    {
        // Adding a null, destroyed or already present menu is ignored, so a second add does not
        // rerun OnLoad or OnEnter.
        if (menu == null || menu.IsDestroy || Childrens.Contains(menu))
        {
            return;
        }
        if (menu.mParentMenu != null)
        {
            // Moving from another parent goes through RemoveSubMenu, so the old OnExit runs before
            // the new OnEnter.
            menu.mParentMenu.RemoveSubMenu(menu);
        }
        menu.mParentMenu = this;
        menu.Visible = true;
        Childrens.Add(menu);
        AddChild(menu);
        // MenuMgrU is told before OnLoad, while IsRunning is still false.
        MenuMgrU.Instance.OnSubMenuAdd(menu);
        // OnLoad may hold the callback back (a script loading its data), so OnEnter runs when it
        // is called.
        menu.OnLoad(delegate
        {
            // Drops a late callback for a menu removed in the meantime, and a repeat call once the
            // menu is already running.
            if (menu.mParentMenu != null && !menu.IsRunning)
            {
                menu.IsRunning = true;
                menu.OnEnter();
            }
        });
    }

    public void RemoveSubMenu(MenuBaseU menu)
    {
        if (menu == null || !Childrens.Contains(menu))
        {
            return;
        }
        // Grandchildren close first, so exits run from the innermost menu outward.
        menu.RemoveAllSubMenu();
        if (menu.IsRunning)
        {
            menu.IsRunning = false;
            menu.OnExit();
        }
        // MenuMgrU hears of the removal after OnExit has run.
        MenuMgrU.Instance.OnSubMenuRemove(menu);
        Childrens.Remove(menu);
        menu.mParentMenu = null;
        menu.RemoveFromParent(false);
    }

    public void RemoveAllSubMenu()
    {
        // Walks from the end because each Close removes its menu from Childrens; the bound check
        // skips indexes left past the end if one close removed more than one entry.
        for (int i = Childrens.Count - 1; i >= 0; i--)
        {
            if (i < Childrens.Count)
            {
                Childrens[i].Close();
            }
        }
    }
    #endregion

    /// <summary>
    /// Leaves the screen. A tagged menu is offered to the cache of MenuMgrU and destroyed when
    /// the cache refuses it.
    /// </summary>
    public virtual void Close()
    {
        if (mParentMenu != null)
        {
            mParentMenu.RemoveSubMenu(this);
            // Caching needs all three: no pending destroy, a positive Tag and a cache that accepts
            // the menu; a cached menu stays undestroyed with IsRunning false.
            if (!mDestroying && Tag > 0 && MenuMgrU.Instance.AddCacheUI(Tag, this))
            {
                return;
            }
            Destroy();
        }
    }

    public void CloseAndDestroy()
    {
        // The second Destroy covers a menu with no parent, which Close leaves alone; for a menu
        // already destroyed by Close, Destroy's guard makes it a no-op.
        mDestroying = true;
        Close();
        Destroy();
    }

    private void Destroy()
    {
        // The guard keeps s_RefCount and OnDestory to a single run per menu.
        if (IsDestroy)
        {
            return;
        }
        IsDestroy = true;
        s_RefCount--;
        // OnDestory runs before the Lua tables are disposed, so an override can still use them.
        OnDestory();
        if (LuaTable != null)
        {
            LuaTable.Dispose();
            LuaTable = null;
        }
        if (RequireTable != null)
        {
            RequireTable.Dispose();
            RequireTable = null;
        }
        Dispose();
    }

    #region components
    public DisplayNode GetComponent(string name)
    {
        // Without a loaded layout the search starts at the menu itself.
        return GetComponent(mRoot ?? this, name);
    }

    public DisplayNode GetComponent(UIComponent root, string name)
    {
        return root == null ? null : root.FindChildByEditName(name, true);
    }

    public DisplayNode FindComponent(string name)
    {
        return GetComponent(name);
    }

    public static DisplayNode FindChildComponent(UIComponent root, string name)
    {
        return root == null ? null : root.FindChildByEditName(name, true);
    }

    /// <summary>
    /// Pre-order search: each child is tested before its own children; with recursive false only
    /// direct children are tested.
    /// </summary>
    public static DisplayNode FindComponentAs(DisplayNode root, ComponentPredicate select, bool recursive)
    {
        if (root == null || select == null)
        {
            return null;
        }
        for (int i = 0; i < root.NumChildren; i++)
        {
            DisplayNode child = root.GetChildAt(i);
            if (select(child))
            {
                return child;
            }
            if (recursive)
            {
                DisplayNode found = FindComponentAs(child, select, true);
                if (found != null)
                {
                    return found;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null both when no node has the name and when the node found is not of type T.
    /// </summary>
    private static T Find<T>(UIComponent root, string name) where T : UIComponent
    {
        return root == null ? null : root.FindChildByEditName(name, true) as T;
    }

    public static void SetVisibleUENode(UIComponent node, bool visible)
    {
        if (node != null)
        {
            node.Visible = visible;
        }
    }

    public static void SetVisibleUENode(UIComponent root, string name, bool visible)
    {
        SetVisibleUENode(Find<UIComponent>(root, name), visible);
    }

    public void SetVisibleUENode(string name, bool visible)
    {
        SetVisibleUENode(mRoot, name, visible);
    }

    /// <summary>
    /// Turns input on or off; with gray the node is also grayed while disabled.
    /// </summary>
    public static void SetEnableUENode(UIComponent node, bool enable, bool gray)
    {
        if (node != null)
        {
            // Enable and IsInteractive are always set together.
            node.Enable = enable;
            node.IsInteractive = enable;
            if (gray)
            {
                // With gray false the current gray state is left as it is.
                node.IsGray = !enable;
            }
        }
    }

    public static void SetEnableUENode(UIComponent root, string name, bool enable, bool gray)
    {
        SetEnableUENode(Find<UIComponent>(root, name), enable, gray);
    }

    public void SetEnableUENode(string name, bool enable, bool gray = false)
    {
        SetEnableUENode(mRoot, name, enable, gray);
    }

    public static void SetGrayUENode(UIComponent node, bool gray)
    {
        if (node != null)
        {
            node.IsGray = gray;
        }
    }

    public static void SetGrayUENode(UIComponent root, string name, bool gray)
    {
        SetGrayUENode(Find<UIComponent>(root, name), gray);
    }

    public void SetGrayUENode(string name, bool gray)
    {
        SetGrayUENode(mRoot, name, gray);
    }

    /// <summary>
    /// A colour of 0 keeps the label's own colour.
    /// </summary>
    public static void SetLabelText(HZLabel label, string text, uint rgba, uint borderRgba)
    {
        if (label != null)
        {
            label.Text = text;
            if (rgba != 0)
            {
                label.FontColorRGBA = rgba;
            }
        }
    }

    public static void SetLabelText(UIComponent root, string name, string text, uint rgba = 0, uint borderRgba = 0)
    {
        SetLabelText(Find<HZLabel>(root, name), text, rgba, borderRgba);
    }

    public void SetLabelText(string name, string text, uint rgba, uint borderRgba)
    {
        SetLabelText(mRoot, name, text, rgba, borderRgba);
    }

    public static void SetButtonText(HZTextButton button, string text, uint rgba, uint borderRgba)
    {
        if (button != null)
        {
            button.Text = text;
            if (rgba != 0)
            {
                button.FontColorRGBA = rgba;
            }
        }
    }

    public static void SetButtonText(UIComponent root, string name, string text, uint rgba = 0, uint borderRgba = 0)
    {
        SetButtonText(Find<HZTextButton>(root, name), text, rgba, borderRgba);
    }

    public void SetButtonText(string name, string text, uint rgba, uint borderRgba)
    {
        SetButtonText(mRoot, name, text, rgba, borderRgba);
    }

    public static void SetImageBox(UIComponent image, string path, UILayoutStyle style, int clipSize)
    {
        if (image != null)
        {
            // Replaces the node's whole layout with one built from the file.
            image.Layout = XmdsUISystem.CreateLayoutFromFile(path, style, clipSize);
        }
    }

    public static void SetImageBox(UIComponent root, string name, string path, UILayoutStyle style, int clipSize)
    {
        SetImageBox(Find<UIComponent>(root, name), path, style, clipSize);
    }

    public void SetImageBox(string name, string path, UILayoutStyle style, int clipSize)
    {
        SetImageBox(mRoot, name, path, style, clipSize);
    }

    public void SetFullBackground(UILayout layout)
    {
        Layout = layout;
    }

    public static UIComponent AddScrollRect(UIComponent node, bool horizontal, bool vertical)
    {
        if (node != null)
        {
            UnityEngine.UI.ScrollRect scroll = node.UnityObject.AddComponent<UnityEngine.UI.ScrollRect>();
            scroll.horizontal = horizontal;
            scroll.vertical = vertical;
        }
        // The node is returned even when null, so calls can be nested.
        return node;
    }
    #endregion

    #region toggle groups
    // The group each toggle button belongs to, so RefreshMultiToggleButton can clear the others.
    private static readonly ConditionalWeakTable<HZToggleButton, HZToggleButton[]> s_ToggleGroups =
        new ConditionalWeakTable<HZToggleButton, HZToggleButton[]>();

    /// <summary>
    /// Makes the buttons a group where one is checked at a time; a click checks the button and
    /// calls handler with it. The default button starts checked and is handed to handler at once.
    /// </summary>
    public static void InitMultiToggleButton(TouchClickHandle handler, HZToggleButton defaultBtn, params HZToggleButton[] buttons)
    {
        // An empty or null list returns before the default button is handled, so the handler is
        // not called.
        if (buttons == null || buttons.Length == 0)
        {
            return;
        }
        foreach (HZToggleButton btn in buttons)
        {
            if (btn == null)
            {
                continue;
            }
            // Every button of one call maps to the same array; a button initialised again moves to
            // the new group.
            s_ToggleGroups.AddOrUpdate(btn, buttons);
            // All buttons start unchecked, so only the default ends up checked.
            btn.IsChecked = false;
            // Replaces any earlier click handler on the button.
            btn.TouchClick = delegate (UIComponent sender)
            {
                // Checked state is updated before the handler runs, so the handler sees the new
                // selection.
                RefreshMultiToggleButton(btn);
                if (handler != null)
                {
                    handler(btn);
                }
            };
        }
        // The default is refreshed through its own group, if it has one, and otherwise simply
        // checked.
        if (defaultBtn != null)
        {
            RefreshMultiToggleButton(defaultBtn);
            if (handler != null)
            {
                handler(defaultBtn);
            }
        }
    }

    public static void InitMultiToggleButton(DisplayNode parent, string defaultName, TouchClickHandle handler)
    {
        if (parent == null)
        {
            return;
        }
        List<HZToggleButton> buttons = new List<HZToggleButton>();
        HZToggleButton defaultBtn = null;
        // Only direct children are scanned; toggle buttons nested deeper are not grouped.
        for (int i = 0; i < parent.NumChildren; i++)
        {
            HZToggleButton btn = parent.GetChildAt(i) as HZToggleButton;
            if (btn != null)
            {
                buttons.Add(btn);
                // When several buttons share the default name, the last one found is used.
                if (defaultName != null && btn.EditName == defaultName)
                {
                    defaultBtn = btn;
                }
            }
        }
        InitMultiToggleButton(handler, defaultBtn, buttons.ToArray());
    }

    public static void InitMultiToggleButton(TouchClickHandle handler, string defaultName, LuaTable table)
    {
        List<HZToggleButton> buttons = new List<HZToggleButton>();
        HZToggleButton defaultBtn = null;
        if (table != null)
        {
            foreach (object value in table.ToArray())
            {
                // Table values that are not toggle buttons are skipped.
                HZToggleButton btn = value as HZToggleButton;
                if (btn != null)
                {
                    buttons.Add(btn);
                    if (defaultName != null && btn.EditName == defaultName)
                    {
                        defaultBtn = btn;
                    }
                }
            }
        }
        InitMultiToggleButton(handler, defaultBtn, buttons.ToArray());
    }

    public static void RefreshMultiToggleButton(HZToggleButton btn)
    {
        if (btn == null)
        {
            return;
        }
        // For a group [A, B, C], refreshing B sets A false, B true and C false.
        if (s_ToggleGroups.TryGetValue(btn, out HZToggleButton[] group))
        {
            foreach (HZToggleButton other in group)
            {
                if (other != null)
                {
                    other.IsChecked = other == btn;
                }
            }
        }
        else
        {
            // A button in no group is just checked; no other button is cleared.
            btn.IsChecked = true;
        }
    }
    #endregion
}
