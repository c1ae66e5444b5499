/*
 * Binds an ItemPack, through a FilterInfo, to a set of HZItemShow cells kept in AllItemShow by
 * slot index. Assigning Filter points its NofityCB at Notify, so pack changes arrive there. Notify
 * then refills, locks, unlocks or clears the matching cells and passes the change on to actions
 * registered per status flag. Cells are created on demand by GetItemShowAt or CreateItemshow and
 * parked under the shared CacheParent while detached. SetItemShowParent attaches them to layout
 * nodes and runs the keyed init handles. Single or multi select mode copies chosen items into
 * mSelectPack, whose filters let a second container display the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommonUI.Data;
using CommonUnity3D.UGUI;
using UnityEngine;
using pomelo.item;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HZItemsContainer
{
    /// <summary>
    /// Shared signature for click, toggle, init and notify callbacks; it receives this container
    /// and the affected cell, which is null for ALLSHOWITEM and MAXSIZE notifications.
    /// </summary>
    public delegate void CallBackDelegate(HZItemsContainer me, HZItemShow item);
    /// <summary>
    /// Set by OpenSelectMode and cleared by CloseSelectMode; while select mode is on, it runs after
    /// OnItemClik on each click.
    /// </summary>
    private CallBackDelegate mItemToggleHandle;
    /// <summary>
    /// Static parking transform shared by all containers, to which detached cells are reparented;
    /// it is created once and kept across scene loads.
    /// </summary>
    public static Transform CacheParent;
    /// <summary>
    /// Maps slot index to cell; SortedList enumerates in ascending index order, which
    /// FillExistItemDatas and AllEmptyItemAsLockItem rely on to map positions to data.
    /// </summary>
    public SortedList<int, HZItemShow> AllItemShow { get; private set; }
	private ItemPack.FilterInfo mFilter;
    private ItemPack mPack;
    private bool _lockempty;
    /// <summary>
    /// 0 means no select mode, 1 single selection, 2 multi selection.
    /// </summary>
    private int mSelectMode;
    /// <summary>
    /// Remembered so FillExistItemDatas can reapply the same default after the data is refilled.
    /// </summary>
    private bool mDefaultSelect;
	
    /// <summary>
    /// Keyed by status flags; InvokeNotifyAction fires each entry whose key shares a bit with the
    /// notified status, and Dictionary.Add allows one action per exact key.
    /// </summary>
    private Dictionary<ItemPack.NotiFyStatus, CallBackDelegate> mNotifyActions = new Dictionary<ItemPack.NotiFyStatus, CallBackDelegate>();
    /// <summary>
    /// Callbacks run whenever a cell attached to a parent is shown or refilled; keys listed in
    /// mInvaildInitHandles are skipped.
    /// </summary>
    private Dictionary<string, CallBackDelegate> mItemShowInitHandles = new Dictionary<string, CallBackDelegate>();
    private List<string> mInvaildInitHandles = new List<string>();
    
    /// <summary>
    /// Raised on every cell click; in select mode it fires before the toggle handler.
    /// </summary>
    public CallBackDelegate OnItemClik { get; set; }

    /// <summary>
    /// Throws ArgumentException on a duplicate key. The new callback also runs at once for every
    /// cell already attached to a parent, even if its key was disabled earlier.
    /// </summary>
    public void AddItemShowInitHandle(string key, CallBackDelegate cb)
    {
        this.mItemShowInitHandles.Add(key, cb);

        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            if (pair.Value.Parent != null)
            {
                cb(this, pair.Value);
            }
        }
    }

    /// <summary>
    /// Returns true only when the key is in the disabled list, regardless of whether a handle is
    /// registered under it.
    /// </summary>
    public bool ContainInitHanle(string key)
    {
        return this.mInvaildInitHandles.Contains(key);
    }

    /// <summary>
    /// The key's disabled state in mInvaildInitHandles is left as it is.
    /// </summary>
    public void RemoveItemShowInit(string key)
    {
        this.mItemShowInitHandles.Remove(key);
    }

    /// <summary>
    /// Disabling adds the key to mInvaildInitHandles at most once and enabling removes it; keys
    /// with no registered handle are accepted, so a key can be disabled before its handle is added.
    /// </summary>
    public void EnableItemShowInit(string key, bool enable)
    {
        int index = this.mInvaildInitHandles.IndexOf(key);
        bool exist = false;
        if (index >= 0)
        {
            exist = true;
        }
        if (enable)
        {
            if (exist)
            {
                this.mInvaildInitHandles.Remove(key);
            }
        }
        else
        {
            if (!exist)
            {
                this.mInvaildInitHandles.Add(key);
            }
        }
    }
    
    private void InvokeItemShowInit(HZItemShow it)
    {
        foreach (KeyValuePair<string, HZItemsContainer.CallBackDelegate> pair in this.mItemShowInitHandles)
        {
            if (this.mInvaildInitHandles.IndexOf(pair.Key) < 0)
            {
                pair.Value(this, it);
            }
        }
    }
    
    /// <summary>
    /// -1 until the first MAXSIZE notification; afterwards it holds the previous Filter.LimitSize
    /// so Notify can unlock only the newly opened slots.
    /// </summary>
    private int _lastMaxsize = -1;
    /// <summary>
    /// Holds selected items keyed by their ItemData.Index; partial selections store a copy with a
    /// reduced Num.
    /// </summary>
    private ItemPack mSelectPack = new ItemPack();

    public HZItemsContainer()
    {
        // Default display flags: animation and strengthen level on, the rest off.
        this.IsShowLockUnlock = false;
        this.DontUpdate = false;
        this.IsShowAnim = true;
        this.IsShowEquipBag = false;
        this.IsShowNew = false;
        this.IsShowStrengthenLv = true;
        
        this.AllItemShow = new SortedList<int, HZItemShow>();
        // Uses UnityEngine.Object's bool conversion, so a destroyed cache object is also
        // recreated.
        if (!HZItemsContainer.CacheParent)
        {
            GameObject go = new GameObject("ItemShow_Cache");
            HZItemsContainer.CacheParent = go.transform;
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
    }

    //是否为UI服务端初始化做的暂时处理
    public bool DontUpdate { get; set; }

    /// <summary>
    /// Setting moves the current filter from the old pack to the new one; assigning null while no
    /// pack is set does nothing.
    /// </summary>
    public ItemPack ItemPack
    {
        get { return this.mPack; }
        set
        {
            if (value == null && this.mPack == null)
            {
                return;
            }
            if (this.mFilter != null && this.mPack != null)
            {
                this.mPack.RemoveFilter(this.mFilter);
            }
            this.mPack = value;
            if (this.mPack != null)
            {
                this.mPack.AddFilter(this.mFilter);
            }
        }
    }

    public ItemPack.FilterInfo Filter
    {
        get { return this.mFilter; }
        // A different previous filter is detached from the pack first. A non-null filter gets
        // Notify as its callback and is registered with the pack if one is set; null just clears
        // the field.
        set
        {
            if (this.mFilter != value && this.mFilter != null && this.mPack != null)
            {
                this.mPack.RemoveFilter(this.mFilter);
            }
            this.mFilter = value;
            if (value == null)
            {
                return;
            }
            this.mFilter.NofityCB = new ItemPack.NotifyHandle(this.Notify);
            if (this.mPack != null)
            {
                this.mPack.AddFilter(this.mFilter);
            }
        }
    }
    /// <summary>
    /// Read in SetItemData: IsShowLockUnlock drives IsShowBackground and IsShowEquipBag passes
    /// straight through. IsShowNew enables the new-flag node at creation and gates IsNew, and
    /// IsShowStrengthenLv false forces StrengthenLv to 0.
    /// </summary>
    public bool IsShowLockUnlock { get; set; }
    public bool IsShowAnim { get; set; }
    public bool IsShowEquipBag { get; set; }
    public bool IsShowNew { get; set; }
    public bool IsShowStrengthenLv { get; set; }

    /// <summary>
    /// Setting reapplies the lock state to empty slots at once; later refills also read _lockempty.
    /// </summary>
    public bool LockEmptyItem
    {
        get { return this._lockempty; }
        set 
        {
            this._lockempty = value;
            this.AllEmptyItemAsLockItem(this._lockempty);
        }
    }

    /// <summary>
    /// Number of entries the filter currently shows, or 0 without a filter.
    /// </summary>
    public int ShowCount
    {
        get
        {
            if (this.Filter != null)
            {
                return this.Filter.ShowData.Count;
            }
            return 0;
        }
    }

    public Vector2 CellSize { get; set; }  //item 大小

    /// <summary>
    /// Walks the cells that hold data. Those already in mSelectPack are marked selected without
    /// being added again; others get their full Num selected when defaultSelect is set, or are
    /// deselected. In single mode with defaultSelect, each SetSelectItem clears earlier selections,
    /// so only the last cell reaching it stays selected.
    /// </summary>
    private void InitSelectMode(bool defaultSelect)
    {
        this.mDefaultSelect = defaultSelect;
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            HZItemShow show = pair.Value;
            if (show.LastItemData != null)
            {
                ItemData data = this.mSelectPack.GetItemAt(show.LastItemData.Index);
                if (data != null)
                {
                    this.ToggleSelectTo(pair.Value, true);
                    continue;
                }
                int num = this.mDefaultSelect ? pair.Value.Num : 0;
                this.SetSelectItem(pair.Value, num);
            }
        }
    }

    /// <summary>
    /// A null callback does nothing; cells are visited in ascending index order.
    /// </summary>
    public void ForEachAllItemShow(CallBackDelegate cb)
    {
        if (cb == null)
        {
            return;
        }
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            cb(this, pair.Value);
        }
    }

    /// <summary>
    /// Resets mSelectPack's data and filters before applying the default selection. The given
    /// container gets a fresh filter on mSelectPack in place of its own, so it shows the selection;
    /// that filter is attached after the initial selection is made.
    /// </summary>
    public void OpenSelectMode(bool multi, bool defaultSelect, HZItemsContainer selectContainer, CallBackDelegate cb)
    {
        this.mSelectMode = multi ? 2 : 1;
        this.mItemToggleHandle = cb;
        this.mSelectPack.ClearData();
        this.mSelectPack.RemoveAllFilter();
        this.InitSelectMode(defaultSelect);
        if (selectContainer != null)
        {
            selectContainer.Filter = new ItemPack.FilterInfo();
            this.mSelectPack.AddFilter(selectContainer.Filter);
        }
    }

    /// <summary>
    /// Does nothing when select mode is off; otherwise it drops the toggle handler, clears the
    /// selection and detaches mSelectPack's filters.
    /// </summary>
    public void CloseSelectMode()
    {
        if (this.mSelectMode > 0)
        {
            this.mSelectMode = 0;
            this.mItemToggleHandle = null;
            this.ClearAllSelect();
            this.mSelectPack.RemoveAllFilter();
        }
    }

    /// <summary>
    /// Unmarks the cells matched to selected data, then every cell, and finally empties
    /// mSelectPack.
    /// </summary>
    public void ClearAllSelect()
    {
        foreach (KeyValuePair<int, ItemData> pair in this.mSelectPack.AllData)
        {
            HZItemShow show = this.FindItemShow(pair.Value);
            if (show != null)
            {
                this.ToggleSelectTo(show, false);
            }
        }
        foreach (KeyValuePair<int, HZItemShow> pair2 in this.AllItemShow)
        {
            this.ToggleSelectTo(pair2.Value, false);
        }
        this.mSelectPack.ClearData();
    }

    /// <summary>
    /// Detaches the select pack's filters, disposes every cell, unregisters the filter from the
    /// pack, and drops the pack, the init handles and the click handler.
    /// </summary>
    public void Dispose()
    {
        this.mNotifyActions.Clear();
        this.mSelectPack.RemoveAllFilter();
        this.ClearAllItemShow();
        if (this.mPack != null && this.mFilter != null)
        {
            this.mPack.RemoveFilter(this.mFilter);
        }
        this.mFilter = null;
        this.mPack = null;
        this.mItemShowInitHandles.Clear();
        this.OnItemClik = null;
    }

    private void ToggleSelectTo(HZItemShow item, bool isSelect)
    {
        item.IsSelected = isSelect;
    }

    public ItemPack SelectPack
    {
        get { return mSelectPack; }
    }

    public bool InSelectMode
    {
        get
        {
            return this.mSelectMode > 0;
        }
    }

    /// <summary>
    /// Null actions are ignored; registering a second action under the same status key throws
    /// ArgumentException.
    /// </summary>
    public void RegisterNotifyAction(ItemPack.NotiFyStatus status, CallBackDelegate act)
    {
        if (act != null)
        {
            this.mNotifyActions.Add(status, act);
        }
    }

    public void UnregisterNotifyAction(ItemPack.NotiFyStatus status)
    {
        this.mNotifyActions.Remove(status);
    }

    public void ClearNotifyAction()
    {
        this.mNotifyActions.Clear();
    }

    /// <summary>
    /// Returns the existing cell, or creates and fills one only when the filter has data at that
    /// index; returns null if there is no filter or no data there.
    /// </summary>
    public HZItemShow GetItemShowAt(int index)
    {
        HZItemShow item = null;
        if (!this.AllItemShow.TryGetValue(index, out item) && this.Filter != null)
        {
            ItemData data = this.Filter.GetItemDataAt(index);
            if (data != null)
            {
                item = this.CreateItemshow(index, true);
            }
        }
        return item;
    }

    /// <summary>
    /// Returns the first match by item Id in ascending index order; a null or empty id returns
    /// null.
    /// </summary>
    public HZItemShow FindItemShow(string id)
    {
        if (string.IsNullOrEmpty(id))
        {
            return null;
        }
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            if (pair.Value.LastItemData != null && pair.Value.LastItemData.Id == id)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches by reference, not by Id, so a copied ItemData is not found.
    /// </summary>
    public HZItemShow FindItemShow(ItemData item)
    {
        if (item == null)
        {
            return null;
        }
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            if (pair.Value.LastItemData == item)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the lowest-index cell that currently holds data, or null.
    /// </summary>
    public HZItemShow FindFirstDataItemShow()
    {
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            if (pair.Value.LastItemData != null)
            {
                return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// IndexOfValue gives the cell's position in the sorted list, and Keys maps that position back
    /// to the slot index. With keys {0, 3, 7}, the cell at key 7 sits at position 2 and 7 is
    /// returned; a missing cell gives -1.
    /// </summary>
    public int GetIndex(HZItemShow item)
    {
        int index = this.AllItemShow.IndexOfValue(item);
        if (index >= 0)
        {
            return this.AllItemShow.Keys[index];
        }
        return -1;
    }

    /// <summary>
    /// A num above 0 selects; in single mode all other selections are cleared first. If num is
    /// below the item's Num, a copy with Num = num is stored, otherwise the ItemData itself: with
    /// Num 10, num 3 stores a copy of 3 and num 12 stores the original of 10. A num of 0 or less
    /// deselects and removes the entry. Cells without data only toggle their mark.
    /// </summary>
    public void SetSelectItem(HZItemShow itemshow, int num)
    {
        if (num > 0)
        {
            if (this.mSelectMode == 1)
            {
                this.ClearAllSelect();
            }
            this.ToggleSelectTo(itemshow, true);
            if (itemshow.LastItemData != null)
            {
                ItemData data = null;
                if (num < itemshow.LastItemData.Num)
                {
                    data = itemshow.LastItemData.Copy();
                    data.Num = num;
                }
                else
                {
                    data = itemshow.LastItemData;
                }
                this.mSelectPack.UpdateItem(itemshow.LastItemData.Index, data);
            }
        }
        else
        {
            this.ToggleSelectTo(itemshow, false);
            if (itemshow.LastItemData != null)
            {
                this.mSelectPack.UpdateItem(itemshow.LastItemData.Index, null);
            }
        }
    }

    /// <summary>
    /// With select mode on and a toggle handler set, OnItemClik fires first and then the handler;
    /// otherwise only OnItemClik fires.
    /// </summary>
    private void InvokeItemTouch(HZItemShow itemshow)
    {
        if (this.mSelectMode > 0 && this.mItemToggleHandle != null)
        {
            if (this.OnItemClik != null)
            {
                //点击响应
                this.OnItemClik(this, itemshow);
            }
            this.mItemToggleHandle(this, itemshow);
        }
        else if (this.OnItemClik != null)
        {
            this.OnItemClik(this, itemshow);
        }
    }

    private void OnItemTouchClick(DisplayNode sender, PointerEventData e)
    {
        // A sender that is not an HZItemShow reaches InvokeItemTouch as null.
        this.InvokeItemTouch(sender as HZItemShow);
    }

    /// <summary>
    /// Counts the enumeration position in index order, not the key. With ShowData.Count 5 and
    /// LimitSize 20, positions 5 to 19 get LOCK or UNLOCK and positions 20 and above keep their
    /// status. Without a filter nothing changes.
    /// </summary>
    private void AllEmptyItemAsLockItem(bool aslock)
    {
        if (this.Filter == null)
        {
            return;
        }
        int index = 0;
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            if (index >= this.Filter.ShowData.Count && index < this.Filter.LimitSize)
            {
                if (aslock)
                {
                    pair.Value.Status = HZItemShow.ItemStatus.LOCK;
                }
                else
                {
                    pair.Value.Status = HZItemShow.ItemStatus.UNLOCK;
                }
            }
            index++;
        }
    }
    
    /// <summary>
    /// Only cells attached to a parent are handled; an empty cell hides every other child of its
    /// parent before the init handles run.
    /// </summary>
    void OnShowChange(HZItemShow it)
    {
        if (it.Parent != null)
        {
            if (it.LastItemData == null)
            {
                it.Parent.ForEachChilds<DisplayNode>(sender => { if (sender != it) {sender.Visible = false;} }, false);
            }
            this.InvokeItemShowInit(it);
        }
    }

    /// <summary>
    /// Creates a new cell for the index and attaches it centered in node; SortedList.Add throws if
    /// the index already has a cell.
    /// </summary>
    public void AddNode(DisplayNode node, int index)
    {
        HZItemShow item = this.CreateItemshow(index, true);
        node.AddChild(item);
        UIUtils.AdjustAnchor(ImageAnchor.center, node, item, Vector2.zero);
    }

    /// <summary>
    /// Null is ignored; the cell is detached and its transform parked under CacheParent rather than
    /// left without a parent.
    /// </summary>
    private void RemoveItemShowFromParent(HZItemShow it)
    {
        if (it != null)
        {
            it.RemoveFromParent(false);
            it.Transform.SetParent(HZItemsContainer.CacheParent, false);
        }
    }

    /// <summary>
    /// Parks every HZItemShow child of node first, walking backwards because removal changes the
    /// child list; other children fail the as-cast and are skipped. An index with no data still
    /// gets an empty cell, which is inserted as the first child and centered: a 100x100 node with
    /// an 80x80 cell gives position (10, 10).
    /// </summary>
    public void SetItemShowParent(DisplayNode node, int index)
    {
        List<DisplayNode> list = node.GetAllChild() as List<DisplayNode>;
        for (int i = list.Count - 1; i >= 0; i--)
        {
            this.RemoveItemShowFromParent(list[i] as HZItemShow);
        }
        HZItemShow show = this.GetItemShowAt(index);
        if (show == null)
        {
            show = this.CreateItemshow(index, true);
        }
        show.RemoveFromParent(false);
        node.AddChildAt(show, 0);
        show.Position2D = new Vector2((node.Size2D.x - show.Size2D.x) * 0.5f, (node.Size2D.y - show.Size2D.y) * 0.5f);
        if (show.LastItemData != null)
        {
            // Only slots with data are renamed, so empty slots keep their previous name.
            node.Name = "Parent_" + index;
        }
        this.OnShowChange(show);
    }

    /// <summary>
    /// With LimitSize 20 and ShowData.Count 5, index 21 and above is locked, indexes 6 to 20 are
    /// locked only when _lockempty is set, and 0 to 5 are unlocked. Without a filter the cell is
    /// left unchanged.
    /// </summary>
    private void FillItemShow(int index, HZItemShow item)
    {
        if (this.Filter != null)
        {
            ItemData data = this.Filter.GetItemDataAt(index);
            if (index > this.Filter.LimitSize || (index > this.Filter.ShowData.Count && index <= this.Filter.LimitSize && 
                _lockempty))
            {
                item.Status = HZItemShow.ItemStatus.LOCK;
            }
            else
            {
                item.Status = HZItemShow.ItemStatus.UNLOCK;
            }
            this.SetItemData(item, data);
        }
    }

    public HZItemShow CreateItemshow(int index)
    {
        return this.CreateItemshow(index, true);
    }

    /// <summary>
    /// An unset CellSize becomes HZItemShow.DefaultSize and stays set for later cells. The cell is
    /// registered under index, so a duplicate index throws, and it is parked under CacheParent
    /// before any data is filled.
    /// </summary>
    private HZItemShow CreateItemshow(int index, bool fillData)
    {
        if (this.CellSize.Equals(Vector2.zero))
        {
            this.CellSize = HZItemShow.DefaultSize;
        }
        HZItemShow itemshow = new HZItemShow(this.CellSize.x, this.CellSize.y);
        itemshow.EnableTouch = true;
        itemshow.PointerClick += OnItemTouchClick;
        this.AllItemShow.Add(index, itemshow);
        this.RemoveItemShowFromParent(itemshow);
        if (this.IsShowNew)
        {
            HZItemShow.NodeConfig newobj = itemshow.GetNodeConfig(HZItemShow.CompType.new_flag);
            if (newobj != null)
            {
                newobj.InvalidDisplay = false;
            }
        }
        if (fillData)
        {
            this.FillItemShow(index, itemshow);
        }
        return itemshow;
    }
    
    /// <summary>
    /// Unsubscribes the click handler before disposing each cell, then empties the map.
    /// </summary>
    public void ClearAllItemShow()
    {
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            pair.Value.PointerClick -= this.OnItemTouchClick;
            pair.Value.Dispose();
        }
        this.AllItemShow.Clear();
    }

    /// <summary>
    /// Refills existing cells by position: the n-th cell in index order gets ShowData[n] or null,
    /// and no cells are created; Filter must be set. Selected items whose Id is still shown are
    /// kept and re-keyed by their current Index, and all others drop out of mSelectPack. With
    /// LimitSize 20 and ShowData.Count 5, positions 20 and above lock, and 5 to 19 lock only when
    /// _lockempty is set.
    /// </summary>
    private void FillExistItemDatas()
    {
        int index = 0;
        
        List<ItemData> exist = new List<ItemData>();
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            ItemData data = null;
            if (index < this.Filter.ShowData.Count)
            {
                data = this.Filter.ShowData[index];
                if (data != null && this.mSelectPack.FindItem(data.Id) != null)
                {
                    exist.Add(data);
                }
            }
            if (index >= this.Filter.LimitSize || (index >= this.Filter.ShowData.Count && index < this.Filter.LimitSize && 
                this._lockempty))
            {
                pair.Value.Status = HZItemShow.ItemStatus.LOCK;
            }
            else
            {
                pair.Value.Status = HZItemShow.ItemStatus.UNLOCK;
            }
            this.SetItemData(pair.Value, data);
            index++;
        }
        this.mSelectPack.ClearData();
        for (int i = 0; i < exist.Count; i++)
        {
            ItemData dt = exist[i];
            this.mSelectPack.UpdateItem(dt.Index, dt);
        }
        // Reapplies the remembered default selection after the refill.
        if (this.mSelectMode > 0)
        {
            this.InitSelectMode(this.mDefaultSelect);
        }
    }

    /// <summary>
    /// Both ends are inclusive and compared against keys. When the limit shrinks the range is
    /// empty, for example 31 to 20, so nothing changes.
    /// </summary>
    private void UnlockItem(int startindex, int endindex)
    {
        foreach (KeyValuePair<int, HZItemShow> pair in this.AllItemShow)
        {
            if (pair.Key >= startindex && pair.Key <= endindex)
            {
                pair.Value.Status = HZItemShow.ItemStatus.UNLOCK;
            }
        }
    }

    /// <summary>
    /// An action registered under a key combining the ADDITEM and RMITEM bits fires for either
    /// status.
    /// </summary>
    private void InvokeNotifyAction(ItemPack.NotiFyStatus status, HZItemShow item)
    {
        foreach (KeyValuePair<ItemPack.NotiFyStatus, CallBackDelegate> pair in this.mNotifyActions)
        {
            if ((pair.Key & status) > 0L) //如果这个pair是监听这条消息状态则告诉他
            {
                pair.Value(this, item);
            }
        }
    }

    /// <summary>
    /// Extern children and custom attributes are wiped on every call. The selection mark survives
    /// only when the same item Id stays in the cell; any other change clears it.
    /// </summary>
    private void SetItemData(HZItemShow show, ItemData it)
    {
        show.ClearExternChildren();
        show.ClearCustomAttribute();
        show.IsShowBackground = this.IsShowLockUnlock;
        show.IsShowEquipBag = this.IsShowEquipBag;
        bool selected = false;
        if (show.LastItemData != null && it != null && it.Id == show.LastItemData.Id)
        {
            selected = show.IsSelected;
        }
        show.SetItemData(it);
        this.OnShowChange(show);
        //需要放到 SetItemData下面 因为沾过需要用enlevel来设计角标
        if (!this.IsShowStrengthenLv)
        {
            show.StrengthenLv = 0;
        }
        show.IsSelected = selected;
        // This can only turn a new item's flag off; IsNew is never raised here.
        if (it != null && show.IsNew)
        {
            show.IsNew = this.IsShowNew;
        }
    }

    /// <summary>
    /// ALLSHOWITEM refreshes every cell and takes precedence over the single-item flags. Those are
    /// checked in the order UPDATEITEM, ADDITEM, RMITEM, and only the first match is applied.
    /// DontUpdate blocks them but not ALLSHOWITEM or MAXSIZE, and MAXSIZE is tested separately so
    /// it can accompany any of them. Actions receive the single handled flag, not the incoming
    /// mask.
    /// </summary>
    public void Notify(ItemPack pack, ItemPack.NotiFyStatus type, int index)
    {
        HZItemShow item = null;
        if ((type & ItemPack.NotiFyStatus.ALLSHOWITEM) > 0)
        {
            this.FillExistItemDatas();
            this.InvokeNotifyAction(global::ItemPack.NotiFyStatus.ALLSHOWITEM, null);
        }
        else if (!this.DontUpdate && (type & ItemPack.NotiFyStatus.UPDATEITEM) > 0) //如果你需要更改一件道具
        {
            item = this.GetItemShowAt(index);
            if (item == null)
            {
                item = this.CreateItemshow(index, true);
            }
            else
            {
                this.FillItemShow(index, item);
            }
            this.InvokeNotifyAction(global::ItemPack.NotiFyStatus.UPDATEITEM, item);
        }
        else if (!this.DontUpdate && (type & ItemPack.NotiFyStatus.ADDITEM) > 0) //如果你需要增加一件道具
        {
            item = this.GetItemShowAt(index);
            if (item == null)
            {
                item = this.CreateItemshow(index, true);
            }
            else
            {
                this.FillItemShow(index, item);
            }
            this.InvokeNotifyAction(global::ItemPack.NotiFyStatus.ADDITEM, item);
        }
        else if (!this.DontUpdate && (type & ItemPack.NotiFyStatus.RMITEM) > 0) //如果你需要清除一件道具
        {
            item = this.GetItemShowAt(index);
            if (item == null)
            {
                item = this.CreateItemshow(index, true);
            }
            // The selection entry is dropped and the actions run before the cell is emptied, so
            // handlers still see the removed item in LastItemData.
            if (item.LastItemData != null)
            {
                this.mSelectPack.UpdateItem(item.LastItemData.Index, null);
            }
            this.InvokeNotifyAction(global::ItemPack.NotiFyStatus.RMITEM, item);
            this.SetItemData(item, null);
        }
        if ((type & ItemPack.NotiFyStatus.MAXSIZE) > 0)
        {
            // The first MAXSIZE only records the limit; raising it later from 20 to 30 unlocks
            // keys 21 to 30.
            if (this._lastMaxsize != -1 && this._lastMaxsize != this.Filter.LimitSize)
            {
                this.UnlockItem(this._lastMaxsize + 1, this.Filter.LimitSize);
            }
            this._lastMaxsize = this.Filter.LimitSize;
            this.InvokeNotifyAction(global::ItemPack.NotiFyStatus.MAXSIZE, null);
        }
    }

}
