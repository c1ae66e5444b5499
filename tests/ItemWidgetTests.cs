/*
 * These tests drive an item grid (HZItemsContainer) bound to an ItemPack and read back what each
 * slot's HZItemShow displays: count, quality, lock state, selection and the quads drawn for labels
 * and stars. The first test builds everything from a Lua chunk around DataMgr's shared role bag.
 * The others build packs and containers in C# through G, Pack and Shown after running only the
 * hooks. The last test checks that ItemPack's static registry sAllItemPack lets go of a pack
 * nobody references.
 */
using System.Collections.Generic;
using System.Linq;
using pomelo.item;
using CommonUnity3D.UGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ItemWidgetTests
{
    // The game's Lua hooks the quality frames read (GameUtil.InitItemQuality).
    const string Hooks = @"
        GlobalHooks = { DB = { GetGlobalConfig = function(k) return 0 end, GetFullTable = function() return {} end, Find = function() return {} end }, Init = function() end, InitNetWork = function() end }
    ";

    // Fills DataMgr's role bag through the ItemPack wrap (InitData with grid tables) and shows it in six cells.
    const string Entry = Hooks + @"
        bag = DataMgr.Instance.UserData.RoleBag
        bag:InitData({
            { gridIndex = 1, item = { id = 'a1', code = 'potion', icon = 'i1', itemType = 1, groupCount = 5, qColor = 2 } },
            { gridIndex = 2, item = { id = 'a2', code = 'sword', icon = 'i2', itemType = 2, groupCount = 1, qColor = 4 } },
            { gridIndex = 3, item = { id = 'a3', code = 'elixir', icon = 'i3', itemType = 1, groupCount = 12, qColor = 1 } },
        }, 5)
        container = HZItemsContainer.New()
        container.CellSize = { x = 80, y = 80 }
        container.IsShowLockUnlock = true
        container.Filter = ItemPack.FilterInfo.New()
        container.ItemPack = bag
        for i = 1, 6 do
            local cell = CommonUnity3D.UGUI.DisplayNode.New('cell' .. i)
            cell.Size2D = { x = 100, y = 100 }
            cell.Position2D = { x = 100 * i, y = 0 }
            XmdsUISystem.Instance:UILayerAddChild(cell)
            container:SetItemShowParent(cell, i)
        end
        container:OpenSelectMode(false, false, nil, function(me, show) me:SetSelectItem(show, 2) end)
        container:GetItemShowAt(2).Star = 3
        function FilterPotions()
            container.Filter.Type = 2
            bag:TrimShowData(container.Filter)
        end
    ";

    static HZItemShow Show(HZItemsContainer c, int i) => c.GetItemShowAt(i);

    /// <summary>
    /// Finds the BatchQuadsSprite under the show and returns the quad at the index stored in the
    /// label_num node config, so the count label is read as a quad's text and visibility.
    /// </summary>
    static BatchQuadsGraphics.BatchImageQuad NumQuad(HZItemShow show) =>
        show.FindChildByName<BatchQuadsSprite>("BatchQuadsSprite", true).GetQuad(show.GetNodeConfig(HZItemShow.CompType.label_num).QuadIndex);

    /// <summary>
    /// Calls the binding's OnPointerClick directly with an event tied to no EventSystem, so no
    /// raycast or screen position is involved.
    /// </summary>
    static void Click(HZItemShow show) => show.UnityObject.GetComponent<DisplayNodeBinding>().OnPointerClick(new PointerEventData(null));

    [Fact]
    public void LuaFillsContainerFromBagShowsSlotsSelectsAndFilters()
    {
        // Clears the sound manager's private static instance by reflection and turns sound on, so
        // the click sound asserted later is played through a freshly built manager.
        typeof(XmdsSoundManager).GetField("mXmdsInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        GameSetting.SetValue(GameSetting.SOUND, 1);
        Client c = Boot.RunLua(Entry);
        var container = (HZItemsContainer)c.Global("container");
        // Counts and qualities follow each grid's groupCount and qColor: 5/2, 1/4 and 12/1 for
        // grids 1 to 3.
        Assert.Equal(new[] { 5, 1, 12 }, Enumerable.Range(1, 3).Select(i => Show(container, i).Num));
        Assert.Equal(new[] { 2, 4, 1 }, Enumerable.Range(1, 3).Select(i => Show(container, i).Quality));
        Assert.All(new[] { 1, 2 }, i => Assert.NotNull(((CommonUnity3D.UGUIEditor.UIComponent)Show(container, i).GetNodeConfig(HZItemShow.CompType.background).Node).Layout.ImageSrc));
        Assert.Equal("5", NumQuad(Show(container, 1)).text);
        var stars = Show(container, 2).FindChildByName<BatchQuadsSprite>("BatchQuadsSprite", true);
        // With Star set to 3 in Lua, the three star quads sit 21 apart: 28.5, then 49.5, then
        // 70.5.
        Assert.Equal(new[] { 28.5f, 49.5f, 70.5f }, new[] { HZItemShow.CompType.star0, HZItemShow.CompType.star1, HZItemShow.CompType.star2 }
            .Select(t => stars.GetQuad(Show(container, 2).GetNodeConfig(t).QuadIndex).offset.x));
        Assert.True(NumQuad(Show(container, 1)).visible);
        // The show's direct parent is a node named Parent_ plus the slot index, not the cell given
        // to SetItemShowParent.
        Assert.Equal("Parent_1", Show(container, 1).Parent.Name);
        // InitData got a bag size of 5, so empty slot 4 is still unlocked, while slot 6 lies past
        // the size and is locked.
        Assert.Null(Show(container, 4).LastItemData);
        Assert.Equal(HZItemShow.ItemStatus.UNLOCK, Show(container, 4).Status);
        Assert.Equal(HZItemShow.ItemStatus.LOCK, Show(container, 6).Status);

        AudioSource fx = SoundUtility.GetInstance().Get2DAudioSource("sound_Source");
        // Frames run until the 2D source has recorded a one-shot, which is how the test knows the
        // real input path reached the slot.
        PointerInputTests.ClickAt(350, 670, () => fx.PlayedOneShots.Count > 0); // a mouse click on the third slot
        Assert.Equal("click", fx.PlayedOneShots.Single().clip.name); // the item slot's click sound
        Assert.True(Show(container, 3).IsSelected);
        // The select callback asks for 2 of the stack, so the select pack holds 2 while the slot's
        // own data still shows all 12.
        Assert.Equal(2, container.SelectPack.GetItemAt(3).Num);
        Assert.Equal(12, Show(container, 3).LastItemData.Num);

        c.LuaMgr.DoString("FilterPotions()");
        // After the trim only a1 and a3 remain, packed into slots 1 and 2, so the selection
        // follows the elixir to slot 2 and the emptied slot 3 reports quality -1.
        Assert.Equal(2, container.ShowCount);
        Assert.Equal(new[] { "a1", "a3", null }, Enumerable.Range(1, 3).Select(i => Show(container, i).LastItemData?.Id));
        Assert.True(Show(container, 2).IsSelected);
        Assert.Equal(12, container.SelectPack.GetItemAt(3).Num);
        Assert.Equal(-1, Show(container, 3).Quality);
        container.Dispose();        // the shared bag keeps no filter of this test
    }

    /// <summary>
    /// Builds a grid whose icon equals its code and whose quality is always 1; item type defaults
    /// to 1.
    /// </summary>
    static Grid G(int grid, string id, string code, int count, int type = 1) =>
        new Grid { gridIndex = grid, item = new Item { id = id, code = code, icon = code, itemType = type, groupCount = count, qColor = 1 } };

    /// <summary>
    /// The size passed to InitData is the bag's capacity; slots past it count as locked.
    /// </summary>
    static ItemPack Pack(int size, params Grid[] grids)
    {
        var pack = new ItemPack();
        pack.InitData(new List<Grid>(grids), size);
        return pack;
    }

    /// <summary>
    /// Builds a container with lock display on and one show per cell, using slot indexes starting
    /// at 1 while the returned list starts at 0. Each cell gets a child named frame whose
    /// visibility the tests check.
    /// </summary>
    static (HZItemsContainer, List<DisplayNode>) Shown(ItemPack pack, int cells, ItemPack.FilterInfo filter = null)
    {
        var container = new HZItemsContainer { Filter = filter ?? new ItemPack.FilterInfo(), ItemPack = pack, IsShowLockUnlock = true };
        var nodes = new List<DisplayNode>();
        for (int i = 1; i <= cells; i++)
        {
            var cell = new DisplayNode("cell" + i) { Size2D = new Vector2(100, 100) };
            cell.AddChild(new DisplayNode("frame"));
            container.SetItemShowParent(cell, i);
            nodes.Add(cell);
        }
        return (container, nodes);
    }

    /// <summary>
    /// Renders lock states as a string, for example "----LL" when slots 5 and 6 are locked.
    /// </summary>
    static string Locks(HZItemsContainer c, int n) =>
        string.Concat(Enumerable.Range(1, n).Select(i => c.GetItemShowAt(i).Status == HZItemShow.ItemStatus.LOCK ? "L" : "-"));

    [Fact]
    public void SlotsPastTheBagSizeAreLockedAndEmptySlotsShowEmpty()
    {
        Boot.RunLua(Hooks);
        ItemPack pack = Pack(4, G(1, "a", "potion", 5), G(2, "b", "sword", 1));
        var (container, cells) = Shown(pack, 6);
        Assert.Equal("----LL", Locks(container, 6));
        // cells[1] is slot 2, which holds the sword, so its frame shows; cells[2] is empty slot 3,
        // whose frame is hidden.
        Assert.True(cells[1].FindChildByName<DisplayNode>("frame", false).Visible);
        Assert.False(cells[2].FindChildByName<DisplayNode>("frame", false).Visible);
        Assert.False(NumQuad(container.GetItemShowAt(2)).visible);     // a count of 1 shows no label
        container.LockEmptyItem = true;
        // LockEmptyItem also locks the empty slots 3 and 4 inside the bag size.
        Assert.Equal("--LLLL", Locks(container, 6));
        pack.Resize(6);                                                  // a bigger bag unlocks the new slots
        // Only slots 5 and 6, which the resize brought inside the size, unlock; the empty slots 3
        // and 4 stay locked while LockEmptyItem is on.
        Assert.Equal("--LL--", Locks(container, 6));
    }

    [Fact]
    public void SelectModePicksWholeOrPartStacksAndForgetsRemovedItems()
    {
        Boot.RunLua(Hooks);
        ItemPack pack = Pack(6, G(1, "a", "potion", 5), G(2, "b", "sword", 1), G(3, "c", "elixir", 8));
        var (container, _) = Shown(pack, 4);
        var clicks = new List<string>();
        container.OnItemClik = (me, it) => clicks.Add("click");
        // Each pick asks for 3 of the stack; the order of clicks shows that OnItemClik runs before
        // the select callback.
        container.OpenSelectMode(false, false, null, (me, it) => { clicks.Add("toggle"); me.SetSelectItem(it, 3); });
        Click(container.GetItemShowAt(1));
        Click(container.GetItemShowAt(3));
        Assert.Equal(new[] { "click", "toggle", "click", "toggle" }, clicks);
        Assert.False(container.GetItemShowAt(1).IsSelected);            // single mode keeps only the last pick
        Assert.True(container.GetItemShowAt(3).IsSelected);
        Assert.Equal(3, container.SelectPack.GetItemAt(3).Num);
        // Picking part of a stack leaves the bag's own count at 8.
        Assert.Equal(8, pack.GetItemAt(3).Num);

        var picked = new HZItemsContainer();
        // With multi and whole picks, every item is selected and the select pack holds the very
        // same ItemData objects as the bag.
        container.OpenSelectMode(true, true, picked, null);               // multi, all picked whole
        Assert.All(Enumerable.Range(1, 3), i => Assert.True(container.GetItemShowAt(i).IsSelected));
        Assert.Same(pack.GetItemAt(1), container.SelectPack.GetItemAt(1));
        Assert.Equal(3, picked.ShowCount);
        // A count of 0 removes that grid's pick from the select pack.
        container.SetSelectItem(container.GetItemShowAt(2), 0);
        Assert.Null(container.SelectPack.GetItemAt(2));

        pack.UpdateItem(3, null);                                        // the bag loses an item: its pick goes too
        Assert.Null(container.SelectPack.GetItemAt(3));
        Assert.Null(container.GetItemShowAt(3).LastItemData);
        // Closing select mode clears both the slot highlights and the select pack.
        container.CloseSelectMode();
        Assert.False(container.InSelectMode);
        Assert.False(container.GetItemShowAt(1).IsSelected);
        Assert.Empty(container.SelectPack.AllData);
    }

    [Fact]
    public void ContainerFollowsItsPackAndFilter()
    {
        Boot.RunLua(Hooks);
        ItemPack pack = Pack(6, G(1, "a", "potion", 5), G(2, "b", "sword", 1, 2), G(4, "c", "potion", 3));
        var (container, _) = Shown(pack, 4, new ItemPack.FilterInfo { MergerSameTemplateID = true });
        // Potions at grids 1 and 4 merge into slot 1 as 5 + 3 = 8, and the sword follows in slot
        // 2.
        Assert.Equal(new[] { 8, 1 }, new[] { 1, 2 }.Select(i => container.GetItemShowAt(i).Num));   // same code merged

        container.Filter = new ItemPack.FilterInfo { IsSequence = false };
        // With IsSequence off, items keep their grid positions, so slot 3 stays empty and grid 4
        // shows in slot 4.
        Assert.Equal(new[] { "a", "b", null, "c" }, Enumerable.Range(1, 4).Select(i => container.GetItemShowAt(i).LastItemData?.Id));
        pack.UpdateItem(1, new ItemData(1, G(1, "a", "potion", 7).item));
        Assert.Equal(7, container.GetItemShowAt(1).Num);
        container.DontUpdate = true;                                     // item updates skipped, whole refresh not
        pack.UpdateItem(1, new ItemData(1, G(1, "a", "potion", 9).item));
        Assert.Equal(7, container.GetItemShowAt(1).Num);
        container.DontUpdate = false;

        ItemPack other = Pack(6, G(1, "z", "gem", 2));
        container.ItemPack = other;
        Assert.Equal(new[] { "z", null }, new[] { 1, 2 }.Select(i => container.GetItemShowAt(i).LastItemData?.Id));
        pack.UpdateItem(2, null);                                        // the old pack no longer reaches it
        pack.UpdateItem(1, new ItemData(1, G(1, "a", "potion", 4).item));
        // Slot 1 still shows the gem's count of 2, because updates to the old pack no longer reach
        // the container.
        Assert.Equal(2, container.GetItemShowAt(1).Num);
    }

    [Fact]
    public void ACopiedPackKnowsItsTemplatesAndAMovedStackLeavesItsOldMergedEntry()
    {
        Boot.RunLua(Hooks);
        ItemPack copy = new ItemPack(Pack(6, G(1, "a", "potion", 5), G(4, "c", "potion", 3)));
        // The copy keeps per-template totals: 5 + 3 = 8 potions.
        Assert.Equal(8, copy.GetTemplateItemCount("potion"));
        var (container, _) = Shown(copy, 4, new ItemPack.FilterInfo { MergerSameTemplateID = true });
        copy.UpdateItem(4, new ItemData(4, G(4, "c", "gem", 3).item));
        // Turning grid 4 into a gem drops the potion total to 5, and the merged view shows potion
        // 5 in slot 1 and gem 3 in slot 2.
        Assert.Equal(5, copy.GetTemplateItemCount("potion"));
        Assert.Equal(new[] { ("potion", 5), ("gem", 3) }, new[] { 1, 2 }.Select(i => (container.GetItemShowAt(i).LastItemData?.TemplateId, container.GetItemShowAt(i).Num)));
    }

    /// <summary>
    /// NoInlining keeps the pack local to this frame, so once it returns the caller holds only the
    /// weak reference and the ID.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static (System.WeakReference, int) Dropped()
    {
        ItemPack pack = Pack(3, G(1, "a", "potion", 5));
        return (new System.WeakReference(pack), pack.ID);
    }

    [Fact]
    public void ADroppedPackIsFreedAndGivesItsIdBack()
    {
        var (dropped, id) = Dropped();
        // A full collection with finalizers awaited must free the pack; the registry must
        // therefore neither keep it alive nor keep its ID afterwards.
        System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        Assert.False(dropped.IsAlive);
        Assert.False(ItemPack.sAllItemPack.ContainsKey(id));
    }
}
