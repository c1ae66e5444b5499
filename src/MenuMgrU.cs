/*
 * Coordinates every open menu through one shared instance. Menus go under a main root or a
 * message-box root, and OnSubMenuAdd and OnSubMenuRemove track them in creation order. Those two
 * methods also apply the ShowType bit flags (1 hides the menus beneath, 2 captures a scene
 * background and hides the scene, 4 hides the HUD) and notify per-tag, global and Lua observers.
 * Scene hiding, HUD hiding and the background use counters, so overlapping menus undo one another
 * correctly. A per-tag cache keeps menus for reuse, bounded by UICACHE_MAX tags and evicted by
 * priority level. Menu-list changes are batched and pushed to Lua from the roots' update.
 */
using System;
using System.Collections.Generic;
using CommonLang;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using CommonUnity3D.UGUIEditor;
using CommonUI_Unity3D.Impl;
using CommonAI;
using LuaInterface;
using UnityEngine;

public class MenuMgrU : SubMenuUListener
{
    public delegate void OnMenuAdd(MenuBaseU menu);
    public event OnMenuAdd MenuAddEvent;

    public delegate void OnMenuRemove(MenuBaseU menu);
    public event OnMenuRemove MenuRemoveEvent;

    const int UICACHE_MAX = 30;        //UI Cache 数量上限

    enum MenuState
    {
        Enter,

        Exit
    }

    /// <summary>
    /// mMenuRoot hosts regular menus and mMsgBoxRoot hosts message boxes; both are added to the UI
    /// layer once, in the constructor.
    /// </summary>
    MenuRootU mMenuRoot;
    MenuBaseU mMsgBoxRoot;

    /// <summary>
    /// mChildList holds only menus passed through AddMenu and is what ShowType 1 hiding and
    /// CloseAllMenu act on; mAllMenuList holds every menu reported through OnSubMenuAdd, in
    /// ascending LifeIndex order with the top menu last.
    /// </summary>
    private readonly List<MenuBaseU> mChildList = new List<MenuBaseU>();
    private readonly List<MenuBaseU> mAllMenuList = new List<MenuBaseU>();

    //缓冲列表
    private HashMap<int, List<MenuBaseU>> mCacheMenu = new HashMap<int, List<MenuBaseU>>();
    /// <summary>
    /// mCacheLevel maps a tag to its cache priority, which rises each time a menu of that tag is
    /// offered to the cache; mCacheMenu, above, maps a tag to a stack of cached menus.
    /// </summary>
    private HashMap<int, int> mCacheLevel = new HashMap<int, int>();

    //Observer
    private Dictionary<int, HashSet<MenuObserver>> mMenuObservers = new Dictionary<int, HashSet<MenuObserver>>();
    /// <summary>
    /// Lua observers are stored per tag under an int key so each one can be detached on its own.
    /// </summary>
    private Dictionary<int, Dictionary<int, LuaTable>> mLuaMenuObservers = new Dictionary<int, Dictionary<int, LuaTable>>();
    private HashSet<MenuObserver> mMenuObserversGlobal = new HashSet<MenuObserver>();

    //scene相关
    private int mHideSceneCount;
    /// <summary>
    /// This and the scene counter record how many open menus currently ask for hiding.
    /// </summary>
    private int mHideHudCount;

    /// <summary>
    /// Set on every add or remove and cleared when CheckNotifyMenuList pushes the list, so several
    /// changes between updates cause one Lua call.
    /// </summary>
    private bool mNeedNotifyMenuList = false;

    //菜单列表刷新
    public LuaFunction OnMenuListChange { get; set; }

    public MenuBaseU LastAddMenu { get; private set; }

    private static MenuMgrU mInstance = null;

    public MenuMgrU()
    {
        // Assigning mInstance here lets the Instance getter return this object even though it
        // discards the result of its new expression.
        mInstance = this;

        mMenuRoot = new MenuRootU("MenuRoot");
        XmdsUISystem.Instance.UILayerAddChild(mMenuRoot);

        mMsgBoxRoot = new MenuRootU("MsgBoxRoot");
        XmdsUISystem.Instance.UILayerAddChild(mMsgBoxRoot);
    }

    public static MenuMgrU Instance
    {
        get
        {
            // Creates the manager lazily on first access.
            if (mInstance == null)
            {
                new MenuMgrU();
            }
            return mInstance;
        }
    }

    public void PrintRefCount()
    {
        //先强制GC再检查，防止打印出来的结果不准确
        GC.Collect();
        LuaScriptMgr.Instance.LuaGC();

        // Logs one line per tracked menu with its class's shared static count, then the number of
        // cached tags.
        foreach (MenuBaseU child in mAllMenuList)
        {
            if (child is LuaMenuU)
            {
                Debugger.Log("[BUG] " + child.ToString() + " LUA RefCount: " + LuaMenuU.s_RefCount.ToString());
            }
            else
            {
                Debugger.Log("[BUG] " + child.ToString() + " RefCount: " + MenuBaseU.s_RefCount.ToString());
            }
        }

        Debugger.Log("[BUG]cache " + mCacheMenu.Count.ToString());
    }

    #region 菜单
    /// <summary>
    /// Message boxes go under their own root and never enter mChildList, so ShowType 1 hiding and
    /// CloseAllMenu leave them alone.
    /// </summary>
    public void AddMsgBox(MenuBaseU menu)
    {
        mMsgBoxRoot.AddSubMenu(menu);
    }

    public void AddMenu(MenuBaseU menu)
    {
        AddMenu(menu, menu.ShowType);
    }

    /// <summary>
    /// showType is written before AddSubMenu so the flags are in place when the menu is added; a
    /// null menu is ignored.
    /// </summary>
    public void AddMenu(MenuBaseU menu, int showType)
    {
        if (menu != null)
        {
            menu.ShowType = showType;
            mMenuRoot.AddSubMenu(menu);
            mChildList.Add(menu);
        }
    }

    /// <summary>
    /// Runs from MenuRootU.OnUpdate and passes every tracked menu, oldest first, as separate
    /// arguments to the Lua callback.
    /// </summary>
    public void CheckNotifyMenuList()
    {
        if (mNeedNotifyMenuList)
        {
            mNeedNotifyMenuList = false;
            //刷新菜单列表
            if (OnMenuListChange != null)
            {
                OnMenuListChange.Call((object[])mAllMenuList.ToArray());
            }
        }
    }
    #endregion

    #region 界面响应
    /// <summary>
    /// LifeIndex is one more than the last tracked menu's, e.g. a last index of 5 gives 6; removals
    /// only delete entries, so indices stay strictly increasing along the list. Flag 2 shows the
    /// background before flag 1 hides the menus beneath, and observers are notified last, once the
    /// menu is already listed.
    /// </summary>
    public void OnSubMenuAdd(MenuBaseU menu)
    {
        if (menu != null)
        {
            if (mAllMenuList.Count > 0)
            {
                menu.LifeIndex = mAllMenuList[mAllMenuList.Count - 1].LifeIndex + 1;
            }
            else
            {
                menu.LifeIndex = 0;
            }

            mAllMenuList.Add(menu);

            if ((menu.ShowType & 2) != 0)
            {
                mMenuRoot.ShowBackground(true);
            }

            if ((menu.ShowType & 1) != 0)
            {
                // Only mChildList menus visible right now are hidden and remembered, so removing
                // this menu later re-shows exactly those and not ones hidden for other reasons.
                List<MenuBaseU> toHide = new List<MenuBaseU>();
                for (int i = mChildList.Count - 1; i >= 0; i--)
                {
                    MenuBaseU child = mChildList[i];
                    if (child.Visible == true)
                    {
                        child.Visible = false;
                        toHide.Add(child);
                    }
                }
                menu.HideBackList = toHide;
            }

            if ((menu.ShowType & 2) != 0)
            {
                this.HideScene(true);
            }

            if ((menu.ShowType & 4) != 0)
            {
                this.HideHud(true);
            }

            mNeedNotifyMenuList = true;

            LastAddMenu = menu;
            if (MenuAddEvent != null)
            {
                MenuAddEvent(menu);
            }

            NotifyMenuObserver(menu,MenuState.Enter);
        }
    }

    /// <summary>
    /// Undoes OnSubMenuAdd: it re-shows the menus this one hid, lowers the scene and HUD counters,
    /// and notifies observers while the menu is still in both lists. LifeIndex is then reset to -1.
    /// Event.HideNGUIDimmer fires only when no tracked menu remains.
    /// </summary>
    public void OnSubMenuRemove(MenuBaseU menu)
    {
        if (menu != null)
        {
            if ((menu.ShowType & 1) != 0 && menu.HideBackList != null)
            {
                for (int i = menu.HideBackList.Count - 1; i >= 0; i--)
                {
                    MenuBaseU child = menu.HideBackList[i];
                    if (child != null)
                    {
                        child.Visible = true;
                    }
                }
            }

            if ((menu.ShowType & 2) != 0)
            {
                this.HideScene(false);
            }

            if ((menu.ShowType & 4) != 0)
            {
                this.HideHud(false);
            }

            NotifyMenuObserver(menu,MenuState.Exit);

            mChildList.Remove(menu);

            mAllMenuList.Remove(menu);

            if ((menu.ShowType & 2) != 0)
            {
                mMenuRoot.ShowBackground(false);
            }

            menu.LifeIndex = -1;
            mNeedNotifyMenuList = true;

            if (MenuRemoveEvent != null)
            {
                MenuRemoveEvent(menu);
            }

            EventManager.Fire("Event.Menu.Close", new Dictionary<string, string>());
            if (mAllMenuList.Count == 0)
            {
                EventManager.Fire("Event.HideNGUIDimmer", new Dictionary<string, string>());
            }
        }
    }
    #endregion

    #region 菜单处理
    public void HideMenu(bool hide)
    {
        mMenuRoot.Visible = !hide;
    }

    public void CloseMenuByTag(int tag)
    {
        MenuBaseU menu = FindMenuByTag(tag);
        if (menu != null)
        {
            menu.Close();
        }
    }
    /// <summary>
    /// Walks from the end so that, if closing removes entries from mAllMenuList, none are skipped;
    /// it closes every menu opened after the one holding LifeIndex index.
    /// </summary>
    public void CloseMenuGtLifeIndex(int index)
    {
        for (int i = mAllMenuList.Count - 1; i >= 0; i--)
        {
            MenuBaseU menu = mAllMenuList[i];
            if (menu.LifeIndex > index)
            {
                menu.Close();
            }
        }
    }

    public void CloseAllMenu()
    {
        // Closes in reverse order of addition, then empties mChildList whatever Close did to it.
        for (int i = mChildList.Count - 1; i >= 0; i--)
        {
            mChildList[i].Close();
        }

        mChildList.Clear();
    }

    public void CloseAllMsgBox()
    {
        for (int i = 0; i < mMsgBoxRoot.NumChildren; i++)
        {
            MenuBaseU menu = mMsgBoxRoot.GetChildAt(i) as MenuBaseU;
            if (menu != null)
            {
                menu.Close();
            }
        }

        // After the closing pass, every remaining child of the message-box root is removed.
        mMsgBoxRoot.RemoveAllChildren(true);
    }

    public MenuBaseU GetTopMenu()
    {
        // Returns the most recently added tracked menu, or null when none is open.
        if (mAllMenuList.Count > 0)
        {
            return mAllMenuList[mAllMenuList.Count - 1];
        }
        return null;
    }

    public MenuBaseU FindMenuByTag(int tag)
    {
        // Searching from the end returns the newest menu with that tag; FindMenusByTag likewise
        // lists its matches newest first.
        for (int i = mAllMenuList.Count - 1; i >= 0; i--)
        {
            if (mAllMenuList[i].Tag == tag)
            {
                return mAllMenuList[i];
            }
        }

        return null;
    }

    public MenuBaseU FindMenuByXml(string name)
    {
        for (int i = mAllMenuList.Count - 1; i >= 0; i--)
        {
            if (mAllMenuList[i].XML_PATH == name)
            {
                return mAllMenuList[i];
            }
        }

        return null;
    }

    public List<MenuBaseU> FindMenusByTag(int tag)
    {
        List<MenuBaseU> ret = new List<MenuBaseU>();

        for (int i = mAllMenuList.Count - 1; i >= 0; i--)
        {
            if (mAllMenuList[i].Tag == tag)
            {
                ret.Add(mAllMenuList[i]);
            }
        }

        return ret;
    }

    public void OpenUIByTag(int uiTag, int cacheLevel = 0)
    {
        OpenUIByTag(uiTag, cacheLevel, string.Empty);
    }
    /// <summary>
    /// Does not create the menu itself: it fires Event.OpenUI.Open with the tag, cache level and
    /// params as strings for a listener to handle.
    /// </summary>
    public void OpenUIByTag(int uiTag, int cacheLevel, string param)
    {
        Dictionary<string, string> dit = new Dictionary<string, string>();
        dit.Add("tag", uiTag.ToString());
        dit.Add("cacheLevel", cacheLevel.ToString());
        dit.Add("params", param);
        EventManager.Fire("Event.OpenUI.Open", dit);
    }

    // only for frame menu in menu
    public MenuBaseU CreateUIByTag(int uiTag, int cacheLevel = 0)
    {
        return CreateUIByTag(uiTag, cacheLevel, string.Empty);
    }
    public MenuBaseU CreateUIByTag(int uiTag, int cacheLevel, string param)
    {
        object[] param2 = new object[] { uiTag, cacheLevel, param };
        // Creation is delegated to the Lua function GlobalHooks.CreateUI, and null is returned
        // unless its first result is a MenuBaseU.
        object[] ret = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.CreateUI", param2);
        if (ret != null && ret.Length > 0 && ret[0] != null && ret[0] is MenuBaseU)
        {
            return ret[0] as MenuBaseU;
        }
        return null;
    }
    #endregion

    #region 缓冲处理
    /// <summary>
    /// Replaces all priorities with the Lua table's entries, converting keys and values through
    /// Int64 so Lua numbers become ints, e.g. key 12.0 with value 3.0 becomes 12 → 3.
    /// </summary>
    public void UICacheInit(LuaTable t)
    {
        mCacheLevel.Clear();
        foreach (object key in t.Keys)
        {
            int _key = (int)Convert.ToInt64(key);
            int val = (int)Convert.ToInt64(t[key]);
            mCacheLevel.Add(_key, val);
        }
    }

    private void RefreshCacheData(int tag)
    {
        // An unknown tag starts at 0 and is raised to 1; a negative priority is left alone, so a
        // tag set negative by UICacheInit never rises.
        if (!mCacheLevel.ContainsKey(tag))
        {
            mCacheLevel.Add(tag, 0);
        }
        if (mCacheLevel[tag] >= 0)
        {
            mCacheLevel[tag] = ++mCacheLevel[tag];
        }
    }

    public void CreateCacheUI(int uiTag)
    {
        // Skips creation once UICACHE_MAX tags are cached, and AddCacheUI may still reject the
        // menu.
        if (mCacheMenu.Count < UICACHE_MAX)
        {
            MenuBaseU menu = CreateUIByTag(uiTag);
            AddCacheUI(uiTag, menu);
        }
    }

    /// <summary>
    /// A menu with CacheLevel 0 takes its tag's priority, which RefreshCacheData has just raised,
    /// and a negative result means the menu is not cached. UICACHE_MAX limits distinct tags in
    /// mCacheMenu, not menus; once it is reached, even a tag already cached must win the eviction
    /// check. That check finds the tag with the lowest priority and evicts it only if the new tag's
    /// priority is higher, e.g. lowest 2 against new 3 evicts, while 2 against 2 returns false.
    /// </summary>
    public bool AddCacheUI(int uiTag, MenuBaseU menu)
    {
        if (menu == null)
        {
            return false;
        }

        RefreshCacheData(uiTag);

        if(menu.CacheLevel == 0)
        {
            menu.CacheLevel = mCacheLevel[uiTag];
        }
        if (menu.CacheLevel < 0)
        {
            return false;
        }

        if (mCacheMenu.Count < UICACHE_MAX)
        {
            if (!mCacheMenu.ContainsKey(uiTag))
            {
                mCacheMenu.Add(uiTag, new List<MenuBaseU>());
            }
            mCacheMenu[uiTag].Add(menu);
            return true;
        }

        // 检查可以替换的Menu
        int lessCacheLevel = int.MaxValue;
        // Tags missing from mCacheLevel count as priority 0 in this search.
        int cacheUIOther = 0;
        foreach (int uiTagOther in mCacheMenu.Keys)
        {
            int cacheLevel = mCacheLevel.ContainsKey(uiTagOther) ? mCacheLevel[uiTagOther] : 0;
            if (cacheLevel < lessCacheLevel)
            {
                lessCacheLevel = cacheLevel;
                cacheUIOther = uiTagOther;
            }
        }

        // 比最不重要的UI 优先级高
        if (mCacheLevel[uiTag] > lessCacheLevel)
        {
            // Eviction closes and destroys that tag's menus at or below its priority and drops the
            // whole tag entry.
            RemoveCacheUIByTag(cacheUIOther, lessCacheLevel);
            if (!mCacheMenu.ContainsKey(uiTag))
            {
                mCacheMenu.Add(uiTag, new List<MenuBaseU>());
            }
            mCacheMenu[uiTag].Add(menu);
            return true;
        }
        return false;
    }

    public MenuBaseU GetCacheUIByXml(string name)
    {
        // Only the top of each tag's stack is checked. A matching entry is popped even if
        // destroyed, in which case the scan moves on to other tags, and an emptied list keeps its
        // tag key here.
        foreach (KeyValuePair<int, List<MenuBaseU>> keyvalue in mCacheMenu)
        {
            List<MenuBaseU> uiList = keyvalue.Value;
            if (uiList.Count > 0)
            {
                MenuBaseU menu = uiList[uiList.Count - 1];
                if (menu.XML_PATH == name)
                {
                    uiList.RemoveAt(uiList.Count - 1);
                    if (!menu.IsDestroy)
                    {
                        return menu;
                    }
                }
            }
        }
        return null;
    }

    /*
     * @name GetCacheUIByTag uiTag 对应的UI
     * @param uiTag 要获得的UI的tag
     * 按先进后出的方式获取
     */
    public MenuBaseU GetCacheUIByTag(int uiTag)
    {
        // Pops the most recently cached menu and removes the tag key once its stack is empty; a
        // destroyed menu is discarded and null is returned.
        if (mCacheMenu.ContainsKey(uiTag) && mCacheMenu[uiTag] != null)
        {
            List<MenuBaseU> list = mCacheMenu[uiTag];
            if (list.Count > 0)
            {
                var uiMenu = list[list.Count - 1];
                list.RemoveAt(list.Count - 1);
                if (list.Count == 0)
                {
                    mCacheMenu.RemoveByKey(uiTag);
                }
                if (!uiMenu.IsDestroy)
                {
                    return uiMenu;
                }
            }
        }

        return null;
    }
    /*
     * @name RemoveCacheUIByTag uiTag 对应的UI
     * @param uiTag 要删除的UI的tag
     */
    public void RemoveCacheUIByTag(int uiTag, int cacheLevel)
    {
        // Entries above cacheLevel are not destroyed, but they are still dropped from the cache
        // together with the tag key.
        if (mCacheMenu.ContainsKey(uiTag) && mCacheMenu[uiTag] != null)
        {
            List<MenuBaseU> list = mCacheMenu[uiTag];
            //倒序遍历
            for (int i = list.Count - 1; i >= 0; i--)
            {
                var uiMenu = list[i];
                if (uiMenu.CacheLevel <= cacheLevel)
                {
                    uiMenu.CloseAndDestroy();
                }
            }
            list.Clear();
            mCacheMenu.RemoveByKey(uiTag);
        }
    }

    /*
     * @name ClearAllCacheUI 清理正在缓存的UI
     * 关闭缓存等级不高于 cacheLevel 的UI，并清空各缓存列表
     */
    public void ClearAllCacheUI(int cacheLevel)
    {
        // Unlike RemoveCacheUIByTag, the tag keys stay in mCacheMenu with empty lists, so they
        // still count toward UICACHE_MAX in AddCacheUI.
        foreach (KeyValuePair<int, List<MenuBaseU>> keyValue in mCacheMenu)
        {
            int uiTag = keyValue.Key;
            if (mCacheMenu.ContainsKey(uiTag) && mCacheMenu[uiTag] != null)
            {
                List<MenuBaseU> list = mCacheMenu[uiTag];
                //倒序遍历
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    var uiMenu = list[i];
                    if (uiMenu.CacheLevel <= cacheLevel)
                    {
                        uiMenu.CloseAndDestroy();
                    }
                }
                list.Clear();
            }
        }
    }
	#endregion

    #region 场景
    //场景处理
    public void HideScene(bool isHide)
    {
        // The counter lets overlapping menus share the request: two flag-2 menus give 2, closing
        // one leaves 1 and the scene stays hidden. Clamping at 0 keeps an extra release from going
        // negative.
        mHideSceneCount = isHide ? mHideSceneCount + 1 : mHideSceneCount - 1;
        mHideSceneCount = Math.Max(0, mHideSceneCount);

        GameSceneMgr.Instance.HideScene(mHideSceneCount > 0);
    }

    //场景Hud处理
    public void HideHud(bool isHide)
    {
        // Same counting as HideScene, applied to the HUD.
        mHideHudCount = isHide ? mHideHudCount + 1 : mHideHudCount - 1;
        mHideHudCount = Math.Max(0, mHideHudCount);

        HudManagerU.Instance.HideAllHud(mHideHudCount > 0);
    }
    #endregion

    public void Clear(bool reLogin)
    {
        // Closes menus and message boxes and drops per-tag and Lua observers but keeps global
        // ones. Cached menus are destroyed only on relogin, where int.MaxValue makes every level
        // qualify. The events are then cleared and the Lua list callback disposed.
        CloseAllMenu();
        CloseAllMsgBox();

        ClearMenuObserver();

        if (reLogin == true)
        {
            ClearAllCacheUI(int.MaxValue);
        }

        MenuAddEvent = null;
        MenuRemoveEvent = null;
        if (OnMenuListChange != null)
        {
            OnMenuListChange.Dispose();
            OnMenuListChange = null;
        }
    }

    #region attr

    /// <summary>
    /// Full-screen root container for one menu layer; each root's update calls CheckNotifyMenuList,
    /// which runs the Lua callback once per batch of pending changes.
    /// </summary>
    private class MenuRootU : MenuBaseU
    {
        private Texture2D mT2d;
        /// <summary>
        /// mShowBgRef counts the flag-2 menus currently open.
        /// </summary>
        private int mShowBgRef;

        public MenuRootU(String name = null)
            : base(name)
        {
            IsRunning = true;
            Enable = false;
            EnableChildren = true;
            XmdsUISystem.SetNodeFullScreenSize(this);
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            Instance.CheckNotifyMenuList();
        }

        protected override int UITag()
        {
            return (int)GUITAG.menuroot;
        }

        /// <summary>
        /// The first request captures the scene camera at half screen size into a texture shown as
        /// this root's layout, and later requests only raise the count. When the count returns to
        /// 0, the texture is destroyed and the layout cleared. If the camera is missing, the count
        /// still rises and no background is made.
        /// </summary>
        public void ShowBackground(bool show)
        {
            if (show)
            {
                mShowBgRef++;
                if (mT2d == null)
                {
                    if (GameSceneMgr.Instance.SceneCamera != null)
                    {
                        mT2d = GameUtil.CaptureCamera(GameSceneMgr.Instance.SceneCamera,
                            new Rect(0, 0, Screen.width / 2, Screen.height / 2),
                            -4097);
                        UnityImage img = new UnityImage(mT2d, "SceneBg");
                        UILayout layout = UILayout.CreateUILayoutImage((CommonUI.Data.UILayoutStyle)9, img, 8);
                        Layout = layout;
                        Graphics.IsShowUILayout = false;
                    }
                }
            }
            else
            {
                mShowBgRef--;
                if (mShowBgRef == 0)
                {
                    if (mT2d != null)
                    {
                        UnityEngine.Object.Destroy(mT2d);
                        mT2d = null;
                    }
                    Layout = null;
                }
            }
        }
    }
    #endregion

    #region Observer
    public void AttachObserver(int uiTag, MenuObserver ob)
    {
        // Observers are held in a HashSet, so attaching the same observer twice for a tag keeps
        // one entry.
        if (!mMenuObservers.ContainsKey(uiTag))
        {
            mMenuObservers.Add(uiTag, new HashSet<MenuObserver>());
        }
        var observers = mMenuObservers[uiTag];
        observers.Add(ob);
    }

    public void AttachObserver(MenuObserver ob)
    {
        // Global observers hear about every tag and survive ClearMenuObserver.
        mMenuObserversGlobal.Add(ob);
    }

    public void DetachObserver(int uiTag, MenuObserver ob)
    {
        if (mMenuObservers.ContainsKey(uiTag))
        {
            var observers = mMenuObservers[uiTag];
            if (observers != null)
            {
                observers.Remove(ob);
            }
        }
    }

    public void DetachObserver(MenuObserver ob)
    {
        mMenuObserversGlobal.Remove(ob);
    }

    public MenuObserver FindGlobalObserverAs(Predicate<MenuObserver> select)
    {
        // Returns the first global observer the predicate accepts; HashSet order is not defined,
        // so with several matches any of them may come back.
        foreach (MenuObserver obs in mMenuObserversGlobal)
        {
            if (select(obs))
            {
                return obs;
            }
        }
        return null;
    }

    public void AttachLuaObserver(int uiTag, int key, LuaTable t)
    {
        if (!mLuaMenuObservers.ContainsKey(uiTag))
        {
            mLuaMenuObservers.Add(uiTag, new Dictionary<int, LuaTable>());
        }

        Dictionary<int,LuaTable> observers = mLuaMenuObservers[uiTag];
        // A key already used for the tag is logged and the new table ignored, leaving the existing
        // one in place.
        if (observers.ContainsKey(key))
        {
            Debugger.LogError("MenuMgr.AttachLuaObserver: can not attach a exist key! uiTag=" + uiTag + ", key=" + key);
            return;
        }

        observers.Add(key, t);
    }

    public void DetachLuaObserver(int uiTag, int key)
    {
        if (mLuaMenuObservers.ContainsKey(uiTag))
        {
            Dictionary<int,LuaTable> observers = mLuaMenuObservers[uiTag];
            if (observers != null)
            {
                observers.Remove(key);
            }
        }
    }

    /// <summary>
    /// Notification order is per-tag C# observers, then global ones, then Lua tables. Each Lua
    /// table's OnMenuEnter or OnMenuExit is fetched raw, called with the tag and disposed, and
    /// tables without that function are skipped.
    /// </summary>
    void NotifyMenuObserver(MenuBaseU menu, MenuState state)
    {
        int uiTag = menu.Tag;
        if (mMenuObservers.ContainsKey(uiTag))
        {
            var observers = mMenuObservers[uiTag];
            if (observers != null && observers.Count > 0)
            {
                foreach (MenuObserver ob in observers)
                {
                    switch (state)
                    {
                        case MenuState.Enter:
                            ob.OnMenuEnter(uiTag);
                            break;
                        case MenuState.Exit:
                            ob.OnMenuExit(uiTag);
                            break;
                    }
                }
            }
        }

        //global
        foreach (MenuObserver ob in mMenuObserversGlobal)
        {
            switch (state)
            {
                case MenuState.Enter:
                    ob.OnMenuEnter(uiTag);
                    break;
                case MenuState.Exit:
                    ob.OnMenuExit(uiTag);
                    break;
            }
        }


        //for lua
        if (mLuaMenuObservers.ContainsKey(uiTag))
        {
            Dictionary<int, LuaTable> observers = mLuaMenuObservers[uiTag];
            if (observers != null && observers.Count > 0)
            {
                foreach (KeyValuePair<int, LuaTable> item in observers)
                {
                    string funcName = string.Empty;

                    switch (state)
                    {
                        case MenuState.Enter:
                            funcName = "OnMenuEnter";
                            break;
                        case MenuState.Exit:
                            funcName = "OnMenuExit";
                            break;
                    }

                    LuaFunction func = item.Value.RawGetFunc(funcName);
                    if (func != null)
                    {
                        func.Call(uiTag);
                        func.Dispose();
                    }
                }
            }
        }
    }

    private void ClearMenuObserver()
    {
        // Global observers are not cleared here.
        mMenuObservers.Clear();
        mLuaMenuObservers.Clear();
    }
    #endregion
}
