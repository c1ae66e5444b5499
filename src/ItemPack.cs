/*
 * Keeps a pack's slots and its filtered views in step through a single mutation entry, UpdateItem.
 * UpdateItem dispatches to AddItemData, UpdateItemData or RemoveItemData, which keep mAllData
 * (grid index to stack), mTemplateAllData (template to stacks) and each filter's ShowData aligned,
 * then notify handlers with 1-based positions. After that, the change goes to tracked packs.
 * InitData replaces the contents without per-item notifications, and TrimShowData then rebuilds
 * each filter. A filter lays out ShowData in one of three ways: by grid position with null gaps,
 * sequentially, or merged into one summed entry per template.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using pomelo.item;

/// <summary>
/// Container of item slots keyed by grid index. Filtered views (FilterInfo) are kept in step on
/// every change, and changes are mirrored as copies to attached packs. Every instance registers
/// itself in sAllItemPack under a generated ID, weakly, so a dropped pack is still freed and its
/// finalizer gives the ID back.
/// </summary>
public class ItemPack 
{
    /// <summary>
    /// This is the capacity reported by LimitSize. InitData, Resize and the copy constructor set
    /// it, and the LimitSize getter raises it to the item count when more items are held.
    /// </summary>
    private int _maxsize;      
    private int mId;
    /// <summary>
    /// Keys stay sorted, which lets GenID find the lowest free ID with one forward scan.
    /// </summary>
    public static SortedList<int, WeakReference> sAllItemPack = new SortedList<int, WeakReference>();

    /// <summary>
    /// Each of these packs receives a copy of every change made through UpdateItem. InitData does
    /// not reach them.
    /// </summary>
    private List<ItemPack>                         mPackTrack = new List<ItemPack>();        
    private List<FilterInfo>                       mAllFilterInfo = new List<FilterInfo>();
    private SortedList<int, ItemData>              mAllData = new SortedList<int, ItemData>();
    /// <summary>
    /// Holds the same ItemData instances as mAllData, grouped by TemplateId. A key is dropped as
    /// soon as its list becomes empty.
    /// </summary>
    private Dictionary<string, List<ItemData>>     mTemplateAllData = new Dictionary<string, List<ItemData>>();
    /// <summary>
    /// Free-form string attributes, kept apart from the item data.
    /// </summary>
    private Dictionary<string, string>             mKeyToAttrMap = new Dictionary<string, string>();

    public ItemPack()
    {
        Init();
    }

    /// <summary>
    /// Deep-copies each stack through AddItemData so the template index is rebuilt. Filters and
    /// tracked packs are not copied, so no notifications fire. Reading pack.LimitSize may raise the
    /// source pack's stored capacity.
    /// </summary>
    public ItemPack(ItemPack pack)
    {
        Init();
        _maxsize = pack.LimitSize;
        foreach(var item in pack.AllData)
        {
            var itemData = item.Value.Copy();
            AddItemData(item.Key, itemData);
        }
    }

    /// <summary>
    /// Returns the lowest non-negative ID not in use: because keys are sorted, the first position
    /// whose key differs from its index marks a gap. For example, keys {0,1,3} give 2 and keys
    /// {0,1,2} give 3. It is called only inside the lock in Init.
    /// </summary>
    private static int GenID()
    {
        var allKeys = sAllItemPack.Keys;
        for(int i=0; i<allKeys.Count; ++i)
        {
            if(allKeys[i] != i) 
                return i;
        }
        return allKeys.Count;
    } 

    public SortedList<int, ItemData> AllData { get { return mAllData; } }    
    /// <summary>
    /// Never reports fewer slots than items held. The raised value is written back, so a later
    /// Resize to that same value changes nothing.
    /// </summary>
    public int LimitSize
    {
        get
        {
            if (_maxsize < mAllData.Count)
                _maxsize = mAllData.Count;

            return _maxsize;
        }
    }

    /// <summary>
    /// Because LimitSize is at least the item count, this is never negative, and IsFull holds
    /// exactly when it is zero.
    /// </summary>
    public int EmptyGrid  { get { return LimitSize - mAllData.Count; } }       
    public bool IsFull          { get { return EmptyGrid <= 0; } }

    public int MaxLimitSize { get; set; }
    public int ID           { get { return mId; } }    
    public int PackType     { get; set; }           
    public int UnitDimond   { get; set; }

    /// <summary>
    /// Pads ShowData with null placeholders until count reaches targetIndex, so a positional filter
    /// keeps item N at position N-1. count is advanced for the caller. For example, count 2 and
    /// targetIndex 5 add three nulls and leave count at 5. Nothing happens for sequential or merged
    /// filters.
    /// </summary>
    void FillEmptyData(FilterInfo info, int targetIndex, ref int count)
    {
        while(count < targetIndex && !info.IsSequence && !info.MergerSameTemplateID)
        {
            info.ShowData.Add(null);
            ++count;
        }
    }   

    ~ItemPack()
    {
        // The finalizer thread: the lock keeps it from changing the list while Init adds to it.
        lock (sAllItemPack)
        {
            sAllItemPack.Remove(ID);
        }
    }

    /// <summary>
    /// The ID is chosen and registered under one lock, so two packs cannot take the same lowest
    /// free ID.
    /// </summary>
    void Init()
    {
        lock (sAllItemPack)
        {
            mId = GenID();
            sAllItemPack.Add(mId, new WeakReference(this));
        }
    }

    //属性和key的存储
    public void SetCustomAttribute(string key, string value)
    {
        // Overwrites any value already stored for the key.
        mKeyToAttrMap[key] = value;
    }

    public void RemoveCustomAttribute(string key)
    {
        mKeyToAttrMap.Remove(key);
    }

    public bool ContainCustomAttribute(string key)
    {
        return mKeyToAttrMap.ContainsKey(key);
    }

    /// <summary>
    /// Returns null when the key is absent.
    /// </summary>
    public string GetCustomAttribute(string key)
    {
        string outv;
        mKeyToAttrMap.TryGetValue(key, out outv);
        return outv;
    }

    public void ClearCustomAttribute()
    {
        mKeyToAttrMap.Clear();
    }

    //private method
    ItemData CreateTemplateFilterItem(string templateId, FilterInfo info)
    {
        List<ItemData> list = null;
        mTemplateAllData.TryGetValue(templateId, out list);
        ItemData itemX = null;

        foreach(ItemData item in list)
        {
            if (!info.Match(item))
                continue;

            if(itemX == null)
            {
                itemX = item.Copy();
            }else
                itemX.Num += item.Num;
        }

        return itemX;
    }

    /// <summary>
    /// While stacks of the template still pass the filter, its merged entry is recomputed. Otherwise
    /// the merged entry is removed like a plain one.
    /// </summary>
    void RefreshMergedTemplate(FilterInfo filter, string templateId)
    {
        ItemData exItem = filter.FindTemplateItem(templateId);
        if (exItem == null)
            return;
        // The key check guards CreateTemplateFilterItem: once a template's last stack is removed
        // it has no entry, so itemX is null and the merged entry is removed.
        ItemData itemX = mTemplateAllData.ContainsKey(templateId) ? CreateTemplateFilterItem(templateId, filter) : null;
        int pos = filter.ShowData.IndexOf(exItem);
        if (itemX != null)
        {
            exItem.UpdateData(itemX);
            if (pos >= 0)
                filter.Notify(this, NotiFyStatus.UPDATEITEM, pos);
        }
        else if (pos >= 0)
        {
            // The position is looked up again after the callback because the handler may have
            // changed ShowData. The slot is nulled, not removed, so later entries keep their
            // positions.
            filter.Notify(this, NotiFyStatus.RMITEM, pos);
            pos = filter.ShowData.IndexOf(exItem);
            if (pos >= 0)
                filter.ShowData[pos] = null;
        }
    }

    /// <summary>
    /// Registers a new stack in both indexes, then places it in each matching filter. The index
    /// must not already be in mAllData, because SortedList.Add throws on a duplicate key;
    /// UpdateItem only calls this when the slot is empty.
    /// </summary>
    void AddItemData(int index, ItemData item)
    {
        mAllData.Add(index, item);
        List<ItemData> list;
        mTemplateAllData.TryGetValue(item.TemplateId, out list);
        if (list == null)
        {
            list = new List<ItemData>();
            mTemplateAllData.Add(item.TemplateId, list);
        }

        list.Add(item);
        ItemData srcItem = item;
        for (int i = 0; i < mAllFilterInfo.Count; ++i)
        {
            // item is reset on each pass because a merged filter swaps in its own summed entry,
            // and that entry applies only to that filter.
            item = srcItem;
            FilterInfo info = mAllFilterInfo[i];
            if (!info.Match(item))
                continue;
            bool isNew = true;
            if (info.MergerSameTemplateID)
            {
                ItemData exItem = info.FindTemplateItem(item.TemplateId);

                if (exItem == null)
                {
                    // The new merged entry is a fresh copy that sums every matching stack of the
                    // template, including the one just added.
                    ItemData itemX = CreateTemplateFilterItem(item.TemplateId, info);

                    if (itemX != null)
                    {
                        item = itemX;
                        isNew = true;
                    }
                    else
                        continue;               
                }
                else
                {                
                    // The existing merged entry is refreshed in place, so the same object stays in
                    // ShowData and only UPDATEITEM is sent.
                    ItemData itemX = CreateTemplateFilterItem(item.TemplateId, info);
                    if (itemX != null)
                    {
                        exItem.UpdateData(itemX);                    
                        item = exItem;
                    }
                    else
                        continue;
                    isNew = false;
                }
            }

            if (isNew)
            {
                // A positional filter uses the stack's 1-based Index as its slot. Merged filters
                // always take the sequential branch, because MergerSameTemplateID requires
                // IsSequence.
                int pos = item.Index - 1;
                if (info.IsSequence)
                {
                    // FindIndexAs scans from the end, so this fills the last null slot, or appends
                    // when there is none.
                    pos = info.FindIndexAs(it => { return it == null; });
                    if (pos < 0)
                    {
                        pos = info.ShowData.Count;
                        info.ShowData.Add(item);
                    }
                    else
                        info.ShowData[pos] = item;
                }
                else
                {
                    // An Index within the current length overwrites slot Index-1. A larger Index
                    // pads with nulls first: Count 2 and Index 5 give nulls at positions 2 and 3
                    // and the item at 4, so pos becomes 4.
                    if (item.Index <= info.ShowData.Count)
                        info.ShowData[pos] = item;
                    else
                    {
                        int count = info.ShowData.Count;
                        FillEmptyData(info, pos, ref count);
                        info.ShowData.Add(item);
                        pos = count;
                    }
                }
                // Notify adds 1, so handlers receive 1-based positions.
                info.Notify(this, NotiFyStatus.ADDITEM, pos);
            }
            else
            {
                int newPos = info.ShowData.IndexOf(item);
                info.Notify(this, NotiFyStatus.UPDATEITEM, newPos);
            }
        }
    }

    /// <summary>
    /// Removes the stack from both indexes, then clears it from the filters. If the template has no
    /// entry, it returns before touching any filter.
    /// </summary>
    void RemoveItemData(int index, ItemData item)
    {
        if (item == null)
            return;

        mAllData.Remove(index);

        List<ItemData> list;
        if (!mTemplateAllData.TryGetValue(item.TemplateId, out list))
            return;
        
        list.Remove(item);
        if(list.Count == 0)
            mTemplateAllData.Remove(item.TemplateId);

        // Filters are walked from the end, so removing the current filter during its callback does
        // not skip the next one.
        for (int i = mAllFilterInfo.Count - 1; i >= 0; i--)
        {
            FilterInfo info = mAllFilterInfo[i];
            if (!info.MergerSameTemplateID)
            {
                var pos = info.ShowData.IndexOf(item);
                if (pos >= 0)
                {
                    // During this callback, ItemCount already excludes the stack even though it is
                    // still in ShowData.
                    info.Notify(this, NotiFyStatus.RMITEM, pos);
                    pos = info.ShowData.IndexOf(item);
                    if (pos >= 0)
                        info.ShowData[pos] = null;
                }
            }else
            {
                RefreshMergedTemplate(info, item.TemplateId);
            }
        }    
    }

    /// <summary>
    /// Overwrites src in place with up's data, so mAllData keeps the same instance. When the
    /// template changes, src moves from the old template list to the new one before the filters are
    /// refreshed. src's template must have a list, which holds for stacks added by AddItemData or
    /// InitData.
    /// </summary>
    void UpdateItemData(ItemData src, ItemData up)
    {
        string oldTemplateId = src.TemplateId;
        if(src.TemplateId != up.TemplateId)
        {
            List<ItemData> list;
            mTemplateAllData.TryGetValue(src.TemplateId, out list);
            list.Remove(src);
            if (list.Count == 0)
                mTemplateAllData.Remove(src.TemplateId);

            src.UpdateData(up);
            List<ItemData> list2;
            mTemplateAllData.TryGetValue(up.TemplateId, out list2);
            if (list2 == null)
            {
                list2 = new List<ItemData>();
                mTemplateAllData.Add(up.TemplateId, list2);
            }
            list2.Add(src);
        }else
            src.UpdateData(up);


        for (int i = mAllFilterInfo.Count - 1; i >= 0; --i)
        {
            var filter = mAllFilterInfo[i];
            // On a template change, the old template's merged entry is recomputed first, so it
            // drops the moved stack or disappears.
            if (filter.MergerSameTemplateID && oldTemplateId != up.TemplateId)
                RefreshMergedTemplate(filter, oldTemplateId);
            // Membership is decided from the new data. A stack that now matches but was not shown
            // is added as new, and one that no longer matches is removed.
            if (filter.Match(up))
            {
                ItemData newItem = null;
                if(filter.MergerSameTemplateID)
                {
                    ItemData exItem = filter.FindTemplateItem(up.TemplateId);
                    if(exItem != null)
                    {
                        // The merged entry is recomputed and updated in place, so it keeps its
                        // slot.
                        exItem.UpdateData(CreateTemplateFilterItem(up.TemplateId, filter));
                        var pos = filter.ShowData.IndexOf(exItem);
                        filter.Notify(this, NotiFyStatus.UPDATEITEM, pos);
                    }else
                        newItem = CreateTemplateFilterItem(up.TemplateId, filter);
                }else
                {                    
                    int pos = filter.ShowData.IndexOf(src);
                    if(pos >= 0)
                        filter.Notify(this, NotiFyStatus.UPDATEITEM, pos);
                    else
                        newItem = src;
                }

                if (newItem != null)
                {
                    // Placement follows the same rules as AddItemData: the last null slot for
                    // sequential filters, and Index-1 with null padding for positional ones.
                    int pos = newItem.Index - 1;
                    if (filter.IsSequence)
                    {
                        pos = filter.FindIndexAs(it => { return it == null; });
                        if (pos < 0)
                        {
                            pos = filter.ShowData.Count;
                            filter.ShowData.Add(newItem);
                        }
                        else
                            filter.ShowData[pos] = newItem;
                    }
                    else
                    {
                        if (newItem.Index <= filter.ShowData.Count)
                            filter.ShowData[pos] = newItem;
                        else
                        {
                            int count = filter.ShowData.Count;
                            FillEmptyData(filter, pos, ref count);
                            filter.ShowData.Add(newItem);
                            pos = count;
                        }
                    }
                    filter.Notify(this, NotiFyStatus.ADDITEM, pos);
                }              
            }else
            {
                if(!filter.MergerSameTemplateID)
                {
                    int pos = filter.ShowData.IndexOf(src);
                    if(pos >= 0)
                    {
                        filter.Notify(this, NotiFyStatus.RMITEM, pos);
                        pos = filter.ShowData.IndexOf(src);
                        if (pos >= 0)
                            filter.ShowData[pos] = null;
                    }
                }else
                {
                    // src already carries the new template here, so that template's merged sum is
                    // recomputed without this stack, or its entry is dropped.
                    RefreshMergedTemplate(filter, src.TemplateId);
                }
            }
        }
    }

    /// <summary>
    /// Applies only the first criterion that is configured, in the order SecondType, CheckHandle,
    /// Type. FilterInfo.Match instead requires all of them. Type passes on any shared bit: filter 6
    /// accepts an item of type 2.
    /// </summary>
    bool CheckValidType(FilterInfo filter, ItemData item)
    {
        if(filter.SecondType != 0)        
            return item.SecondType == filter.SecondType;        
        else if(filter.CheckHandle != null)
            return filter.CheckHandle(item);
        else if(filter.Type != 0)            
            return (item.Type & filter.Type) > 0;

        return true;
    }

    /// <summary>
    /// Each tracked pack gets its own copy, so packs never share ItemData instances. A null item
    /// arrives as a removal, and tracked packs forward the change to their own tracked packs
    /// through UpdateItem.
    /// </summary>
    void NotifyTrackPack(int index, ItemData item)
    {
        foreach(var pack in mPackTrack)
        {
            ItemData newItem = null;
            if (item != null)
                newItem = item.Copy();

            pack.UpdateItem(index, newItem);
        }
    }

    public delegate bool CheckValidItem(ItemData item);
    /// <summary>
    /// Adds when the slot is empty, updates in place when both exist, and removes when item is
    /// null. A null sent to an empty slot changes nothing here but is still forwarded to tracked
    /// packs.
    /// </summary>
    public void UpdateItem(int index, ItemData item)
    {
        var itemX = GetItemAt(index);
        if (itemX == null && item != null)
            AddItemData(index, item);
        else if (item != null)
            UpdateItemData(itemX, item);
        else if (itemX != null)
            RemoveItemData(index, itemX);

        NotifyTrackPack(index, item);
    }

    /// <summary>
    /// A null network item clears the slot.
    /// </summary>
    public void UpdateItemWithNet(int index, Item item)
    {
        ItemData itemX = null;
        if (item != null)
            itemX = new ItemData(index, item);
        UpdateItem(index, itemX);
    }

    /// <summary>
    /// A null or empty Lua table also counts as a removal.
    /// </summary>
    public void UpdateItemWithNet(int index, LuaTable item)
    {
        ItemData itemX = null;
        if (item != null && item.Count != 0)
            itemX = new ItemData(index, item);
        UpdateItem(index, itemX);
    }

    /// <summary>
    /// Scans in ascending grid index and returns the first stack with that Id, or null.
    /// </summary>
    public ItemData FindItem(string id)
    {
        foreach (var item in mAllData)
        {
            if (item.Value.Id == id)
                return item.Value;
        }
        return null;
    }

    public ItemData FindItemDataAs(Predicate<ItemData> select)
    {
        foreach (var item in mAllData)
        {
            if (select(item.Value))
                return item.Value;
        }
        return null;
    }    

    public void AttachPack(ItemPack pack)
    {
        mPackTrack.Add(pack);
    }

    public void DetachPack(ItemPack pack)
    {
        mPackTrack.Remove(pack);
    }

    /// <summary>
    /// Applies only slots that are missing here or that hold a different, unequal stack, passing
    /// copies. Slots absent from the source pack are left as they are, so this merges rather than
    /// replaces.
    /// </summary>
    public void UpdateFromPack(ItemPack pack)
    {
        foreach(var item in pack.AllData)
        {
            ItemData exItem = GetItemAt(item.Key);
            if(exItem == null || item.Value != exItem && !exItem.Equal(item.Value))            
                UpdateItem(item.Key, item.Value.Copy());            
        }
    }

    /// <summary>
    /// Returns a copy of the first stack with Num summed over all stacks of the template, with no
    /// filter applied. It returns null for an unknown template.
    /// </summary>
    public ItemData GetTemplateItem(string templateId)
    {
        List<ItemData> list = null;
        mTemplateAllData.TryGetValue(templateId, out list);
        if(list != null)
        {
            ItemData item = null;
            foreach(var itemX in list)
            {   
                if(item == null)
                {
                    item = itemX.Copy();
                }else
                    item.Num += itemX.Num;
            }
            return item;
        }
        return null;
    }

    /// <summary>
    /// Returns the total Num over the template's stacks, or 0 for an unknown template.
    /// </summary>
    public int GetTemplateItemCount(string templateId)
    {
        List<ItemData> list = null;
        mTemplateAllData.TryGetValue(templateId, out list);

        int num = 0;
        if(list != null)
        {
            for(int i=list.Count-1; i>=0; i--)            
                num += list[i].Num;                         
        }

        return num;
    }

    public ItemData GetItemAt(int index)
    {
        ItemData outv;
        if(mAllData.TryGetValue(index, out outv))
            return outv;
        return null;
    }
    
    public bool IsExist(ItemData it)
    {
        return mAllData.Values.IndexOf(it) >= 0;
    }

    /// <summary>
    /// Returns a new list, so callers can change it without affecting the index, though the stacks
    /// in it are the stored instances.
    /// </summary>
    public List<ItemData> GetItemsByTemplateID(string templateId)
    {
        List<ItemData> list = null;
        mTemplateAllData.TryGetValue(templateId, out list);
        if(list != null)        
            return new List<ItemData>(list);
        return null;
    }

    /// <summary>
    /// Fields other than Num come from the copy of list[0].
    /// </summary>
    public ItemData MergerListTemplateItem(List<ItemData> list)
    {
        if (list != null && list.Count > 0)
        {
            ItemData itemX = list[0].Copy();
            for (int i = 1; i < list.Count; ++i)
            {
                itemX.Num += list[i].Num;
            }
            return itemX;
        }

        return null;
    }

    public ItemData MergerTemplateItem(string templateId)
    {
        List<ItemData> list = null;
        mTemplateAllData.TryGetValue(templateId, out list);

        return MergerListTemplateItem(list);     
    }   

    /// <summary>
    /// Replaces all data without per-item notifications and without informing tracked packs. Every
    /// filter is then rebuilt and receives MAXSIZE and ALLSHOWITEM. A gridIndex repeated in the
    /// input makes SortedList.Add throw.
    /// </summary>
    public void InitData(LuaTable items, int maxsize)
    {
        _maxsize = maxsize;
        mAllData.Clear();
        mTemplateAllData.Clear();
        var array = GameUtil.LuaTableToArray(items);
        if(array != null && array.Length > 0)
        {
            foreach(var data in array)
            {
                var dict = GameUtil.LuaTableToDictionary((LuaTable)data);    
                int gridIndex = GameUtil.ObjectDict2ValueByKey<int>(dict, "gridIndex");
                LuaTable item = GameUtil.ObjectDict2ValueByKey<LuaTable>(dict, "item");
                var itemData = new ItemData(gridIndex, item);

                mAllData.Add(gridIndex, itemData);
                List<ItemData> list = null;
                if(!mTemplateAllData.TryGetValue(itemData.TemplateId, out list))
                {
                    list = new List<ItemData>();
                    mTemplateAllData.Add(itemData.TemplateId, list);
                }
                list.Add(itemData);
            }
        }
        for(int i=0; i<mAllFilterInfo.Count; ++i)
            TrimShowData(mAllFilterInfo[i]);
    }

    /// <summary>
    /// Unlike the Lua overload, this rebuilds filters only when items is non-null. With null, the
    /// data is cleared but the filters keep their previous ShowData.
    /// </summary>
    public void InitData(List<Grid> items, int maxsize)
    {
        _maxsize = maxsize;
        mAllData.Clear();
        mTemplateAllData.Clear();
        if (items != null)
        {
            foreach (var data in items)
            {
                var itemData = new ItemData(data.gridIndex, data.item);
                mAllData.Add(data.gridIndex, itemData);
                List<ItemData> list = null;
                if (!mTemplateAllData.TryGetValue(itemData.TemplateId, out list))
                {
                    list = new List<ItemData>();
                    mTemplateAllData.Add(itemData.TemplateId, list);
                }
                list.Add(itemData);
            }

            for (int i = 0; i < mAllFilterInfo.Count; ++i)            
                TrimShowData(mAllFilterInfo[i]);           
        }
    }

    /// <summary>
    /// Acts only when the size changes. It then pushes LimitSize to every filter and sends MAXSIZE
    /// without rebuilding ShowData, so a size below the item count is reported as the item count.
    /// </summary>
    public void Resize(int size)
    {
        if(size != _maxsize)
        {
            _maxsize = size;

            for (int i = 0; i < mAllFilterInfo.Count; ++i)
            {
                var filter = mAllFilterInfo[i];
                filter.LimitSize = LimitSize;
                filter.Notify(this, NotiFyStatus.MAXSIZE, 0);
            }
        }
    }

    /// <summary>
    /// Rebuilds ShowData from scratch. Positional filters walk mAllData by ascending key, and
    /// lastIndex counts the 1-based positions filled so far. Matching keys 2 and 5 give [null,
    /// item2, null, null, item5]. Sequential filters get the matching stacks packed in key order.
    /// </summary>
    public void TrimShowData(FilterInfo filter)
    {
        if (filter == null) return;
        
        filter.ShowData.Clear();        
        filter.LimitSize = LimitSize;
        if (!filter.MergerSameTemplateID)
        {
            var lastIndex = 1;
            foreach (var data in mAllData)
            {
                var item = data.Value;
                if (filter.Match(item))
                {
                    FillEmptyData(filter, data.Key, ref lastIndex);
                    lastIndex++;
                    filter.ShowData.Add(item);
                }
            }
        }
        else
        {
            // Merged filters get one summed copy per template, in dictionary enumeration order.
            // Each copy's Index is set to its 1-based position, which leaves the stored stacks
            // unchanged.
            foreach (var data in mTemplateAllData)
            {
                var item = CreateTemplateFilterItem(data.Key, filter);
                if (item != null)
                {
                    filter.ShowData.Add(item);
                    item.Index = filter.ShowData.Count;
                }
            }
        }
        filter.NotifyAll(this);
    }

    /// <summary>
    /// A filter that is already registered is only rebuilt, so it is never added twice.
    /// </summary>
    public void AddFilter(FilterInfo filter)
    {
        if(filter != null)
        {
            if(!IsContainFilter(filter))
            {
                mAllFilterInfo.Add(filter);
                TrimShowData(filter);
            }else
                TrimShowData(filter);
        }
    }

    public bool IsContainFilter(FilterInfo info)
    {      
        return mAllFilterInfo.IndexOf(info) >= 0;
    }

    /// <summary>
    /// No notification is sent, and ShowData is left as it is.
    /// </summary>
    public void RemoveFilter(FilterInfo info)
    {
        if(info != null)
            mAllFilterInfo.Remove(info);
    }

    /// <summary>
    /// Removes every filter whose callback compares equal to handle. Walking backwards keeps
    /// RemoveAt from skipping entries.
    /// </summary>
    public void RemoveFilterByHandle(NotifyHandle handle)
    {
        for (int i = mAllFilterInfo.Count - 1; i >= 0; --i)
        {
            if(mAllFilterInfo[i].NofityCB == handle)
            {
                mAllFilterInfo.RemoveAt(i);
            }
        }
    }

    public void RemoveAllFilter()
    {
        mAllFilterInfo.Clear();
    }
    
    /// <summary>
    /// Clears slots from the highest key down through UpdateItem, so filters get RMITEM for each
    /// stack and tracked packs are cleared too. Going backwards keeps Keys[i] valid as entries
    /// disappear.
    /// </summary>
    public void ClearData()
    {
        for (int i = mAllData.Keys.Count - 1; i >= 0; --i)
            UpdateItem(mAllData.Keys[i], null);       
    }


    /// <summary>
    /// The values are distinct bits, but every Notify call in this class passes a single value.
    /// </summary>
    public enum NotiFyStatus : long
    {
        UPDATEITEM      = 1,
        ADDITEM         = 1 << 1,
        RMITEM          = 1 << 2,
        ALLSHOWITEM     = 1 << 3,
        MAXSIZE         = 1 << 4,
    }

    /// <summary>
    /// index is the 0-based ShowData position plus one. For MAXSIZE and ALLSHOWITEM it is always 1.
    /// </summary>
    public delegate void NotifyHandle(ItemPack pack, NotiFyStatus status, int index);
    /// <summary>
    /// A filtered view of a pack, made of match criteria, a layout mode and a callback. The pack it
    /// is added to rewrites ShowData.
    /// </summary>
    public class FilterInfo
    {
        private bool mMergerSameTemplateId;
        private bool mInRmNotify;

        public FilterInfo()
        {
            MergerSameTemplateID = false;
            Type = 0;
            SecondType = 0;
            // New filters are sequential by default.
            IsSequence = true;
            ShowData = new List<ItemData>();
        }

        public int                         Type               { get; set; }
        public int                         SecondType         { get; set; }
        public ItemPack.CheckValidItem     CheckHandle        { get; set; }
        public Comparison<ItemData>        CompareHandle      { get; set; }
        /// <summary>
        /// Merging only takes effect on sequential filters. On a positional filter the stored value
        /// reads as false until IsSequence is set.
        /// </summary>
        public bool                        MergerSameTemplateID {
                                                                    get { return mMergerSameTemplateId && IsSequence; }
                                                                    set { mMergerSameTemplateId = value; } 
                                                                }       
        public bool                        IsSequence         { get; set; }
        public object                      UserData           { get; set; }
        public List<ItemData>              ShowData           { get; set; }
        public ItemPack.NotifyHandle       NofityCB           { get; set; }
        public int                         LimitSize          { get; set; }
        /// <summary>
        /// Counts non-null entries. While an RMITEM callback runs, the entry being removed is still
        /// in ShowData, so one is subtracted.
        /// </summary>
        public int                         ItemCount
        {
            get
            {
                int i = 0;
                for (int j = ShowData.Count - 1; j >= 0; --j)
                {
                    if (ShowData[j] != null)
                        i++;
                }
                if (mInRmNotify)
                    --i;
                return i;
            }
        }

        /// <summary>
        /// Every configured criterion must hold. Type passes on any shared bit: Type 5 accepts an
        /// item of type 4 but not one of type 2.
        /// </summary>
        public bool Match(ItemData item)
        {
            if (item == null)
                return false;

            if (Type != 0 && (Type & item.Type) <= 0)
                return false;

            if (SecondType != 0 && SecondType != item.SecondType)
                return false;

            if (CheckHandle != null && !CheckHandle(item))
                return false;

            return true;
        }

        /// <summary>
        /// Returns a 1-based position, or -1 when the item is absent.
        /// </summary>
        public int GetIndex(ItemData it)
        {
            int index = ShowData.IndexOf(it);
            if(index >= 0)
                return index + 1;

            return -1;
        }

        /// <summary>
        /// Resets the criteria, sorting and callback but keeps IsSequence, UserData and LimitSize.
        /// </summary>
        public void Clear()
        {
            CheckHandle        = null;
            Type               = 0;
            SecondType         = 0;
            ShowData.Clear();
            MergerSameTemplateID = false;
            NofityCB           = null;
            CompareHandle = null;
        }

        /// <summary>
        /// The clone starts with empty ShowData and without CompareHandle, UserData or LimitSize.
        /// IsSequence is assigned before MergerSameTemplateID, which receives the effective value.
        /// </summary>
        public FilterInfo Clone()
        {
            return new FilterInfo()
            {
                Type = Type,
                SecondType = SecondType,
                CheckHandle = CheckHandle,
                IsSequence = IsSequence,
                MergerSameTemplateID = MergerSameTemplateID,
                NofityCB = NofityCB,
            };
        }

        /// <summary>
        /// Searches from the end and skips null placeholders. In a merged filter, each template has
        /// at most the one entry that AddItemData and TrimShowData create.
        /// </summary>
        public ItemData FindTemplateItem(string templateId)
        {
            for(int i=ShowData.Count-1; i>=0; --i)
            {
                var item = ShowData[i];
                if(item != null && item.TemplateId == templateId)
                    return item;
            }

            return null;
        }

        public ItemData FindItemDataAs(Predicate<ItemData> select)
        {
            for (int i = ShowData.Count - 1; i>=0; --i)
            {
                var item = ShowData[i];
                if (select(item))
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Scans from the end, so with a null test it returns the last empty slot.
        /// </summary>
        public int FindIndexAs(Predicate<ItemData> select)
        {
            for (int i = ShowData.Count-1; i >= 0; --i)
            {
                var item = ShowData[i];
                if (select(item))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Takes a 1-based index and returns null when it is out of range.
        /// </summary>
        public ItemData GetItemDataAt(int index)
        {
            if (index > 0 && index <= ShowData.Count)            
                return ShowData[index-1];

            return null;
        }

        public void Notify(ItemPack pack, NotiFyStatus status, int index)
        {
            if (NofityCB != null)
            {
                if (status == ItemPack.NotiFyStatus.RMITEM)
                    mInRmNotify = true;
                NofityCB(pack, status, index + 1);
            }
            // Reset after every call, so the RMITEM flag only lasts for the duration of the
            // handler.
            mInRmNotify = false;
        }
        /// <summary>
        /// CompareHandle is applied only here, so incremental adds and removals do not keep
        /// ShowData sorted. MAXSIZE is sent before ALLSHOWITEM, so handlers see the capacity first.
        /// </summary>
        public void NotifyAll(ItemPack pack)
        {
            if(CompareHandle != null)
                ShowData.Sort(CompareHandle);

            Notify(pack, NotiFyStatus.MAXSIZE, 0);
            Notify(pack, NotiFyStatus.ALLSHOWITEM, 0);
        }
    }
}
