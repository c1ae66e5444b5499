/*
 * Drives asset loading from Lua through GameUtil.LoadObject and checks how loaded objects go back
 * to a cache when unloaded and come back from it. It also checks how the pool drops the least
 * recently unloaded object together with its bundle, and how named 3D models are placed on icon
 * stages. It covers what a loader reports for a missing asset or bundle, the free-space queries of
 * GameUpdateDriver, and the LRUCache that keeps several copies under one key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonUnity3D.UGUIEditor.UI;
using CommonUnity3D.XMUnity.LoadUtil;
using UnityEngine;
using Xunit;

public class AssetTests
{
    /// <summary>
    /// Lua tables are 1-based, so this returns the table's first three entries, each cast to
    /// GameObject; a nil entry comes back as null.
    /// </summary>
    static GameObject[] Objects(Client c, string table) =>
        Array.ConvertAll(c.LuaMgr.DoString($"return {table}[1], {table}[2], {table}[3]"), o => (GameObject)o);

    [Fact]
    public void ScriptLoadsAssetsThatComeBackFromTheCacheUntilThePoolDropsThem()
    {
        // Empties the asset cache first, so the identity checks below compare only objects this
        // test loaded.
        AssetBundleLoader.CleanCache();
        // With true as the last argument the callbacks come in later frames, so the 4 frames after
        // boot give all three loads time to finish; each callback appends to loaded, and the
        // assertion below expects request order.
        Client c = Boot.RunLua(@"
            loaded = {}
            for _, url in ipairs({ '/res/spell/fireball.assetbundles', '/res/effect/hit.assetbundles', '/res/item/herb.assetbundles' }) do
                GameUtil.LoadObject(url, GameUtil.ConvertAssetName(url, false), function(o, ud, ok) loaded[#loaded + 1] = o end, false, true)
            end", 4);
        GameObject[] first = Objects(c, "loaded");
        // The effect object carries its full asset path as its name, while the other two carry the
        // short name.
        Assert.Equal(new[] { "fireball", "Assets/Workshop/Effect/hit.prefab", "herb" }, Array.ConvertAll(first, o => o.GetComponent<AssetObject>().name));
        // Unload only deactivates the object and hands it back to the cache; it stays non-null, as
        // the later checks rely on.
        foreach (GameObject o in first)
            o.GetComponent<AssetObject>().Unload();
        Assert.All(first, o => Assert.False(o.activeInHierarchy));

        c.LuaMgr.DoString(@"
            again = {}
            GameUtil.LoadObject('/res/spell/fireball.assetbundles', 'fireball', function(o) again[1] = o end, false, true)");
        // Asking again for the same bundle and asset returns the very object cached above and
        // makes it active again.
        Assert.Same(first[0], Objects(c, "again")[0]);
        Assert.True(first[0].activeInHierarchy);
        // Unloading fireball again makes it the most recently returned entry: the cache order is
        // now hit, herb, fireball.
        first[0].GetComponent<AssetObject>().Unload();

        XMUnityAssetBundleManager bundles = XMUnityAssetBundleManager.GetInstance();
        try
        {
            // Shrinking the pool to 2 with three cached objects must drop one, and the oldest is
            // hit (returned before herb, and before fireball's second return).
            AssetBundleLoader.ResizePool(20, 2);
            EngineLoop.Run(1);
            // The dropped object is destroyed, and Unity's overloaded == makes a destroyed object
            // equal null, which is why == is used here and not Assert.Null.
            Assert.True(first[1] == null);
            // Dropping the last cached object of a bundle unloads that bundle too; the bundles of
            // the two kept objects stay loaded.
            Assert.False(bundles.IsLoaded("/res/effect/hit.assetbundles"));
            Assert.True(first[0] != null && first[2] != null);
            Assert.True(bundles.IsLoaded("/res/spell/fireball.assetbundles") && bundles.IsLoaded("/res/item/herb.assetbundles"));
        }
        finally
        {
            // Restores the default pool size and empties the cache even if an assertion failed, so
            // the next test starts from the usual state.
            AssetBundleLoader.ResizePool(20, GameGlobal.AssetCacheSize);
            AssetBundleLoader.CleanCache();
        }

        var driver = new GameUpdateDriver();
        // The persistent test folder must report at least 1 free unit, and no more than its total
        // space.
        Assert.InRange(driver.GetAvaliableSpace(Boot.Persistent), 1, driver.GetTotalSpace(Boot.Persistent));
    }

    [Fact]
    public void ScriptShowsNamedModelsOnIconStages()
    {
        Client c = Boot.RunLua("");
        // Tag 15 is the body slot and tag 1 the right-hand weapon slot in the avatar numbering;
        // the last call reuses the body table with a new file and adds a weapon from an item
        // bundle.
        c.LuaMgr.DoString(@"
            local node = CommonUnity3D.UGUI.DisplayNode.New('m')
            node.Size2D = { x = 100, y = 100 }
            image, key = GameUtil.Add3DModel(node, '/res/unit/30000_npc/npc_1001.assetbundles', nil, nil, 0)
            IconGenerator.instance:GetTexture(nil, 'k1', '/res/unit/20000_monster/monster_2001.assetbundles', true)
            local body = { tag = 15, fileName = '/res/unit/10000_avatar/warrior.assetbundles', effectType = 0 }
            image, bodyKey = GameUtil.Add3DModelLua(node, nil, { body }, nil, 0)                    -- no weapon
            body.fileName = '/res/unit/10000_avatar/mage.assetbundles'
            image, brokenPartKey = GameUtil.Add3DModelLua(node, nil, { body, { tag = 1, fileName = '/res/item/potions.assetbundles', effectType = 0 } }, nil, 0)");
        // Model loads finish over frames, so 6 frames pass before the stages are checked.
        EngineLoop.Run(6);
        // Each key, from Add3DModel, GetTexture or Add3DModelLua, maps to a stage object named
        // after the asset path of its main model.
        Assert.Equal(new[] { "Assets/Workshop/Unit/30000_npc/npc_1001.prefab", "Assets/Workshop/Unit/20000_monster/monster_2001.prefab",
                "Assets/Workshop/Unit/10000_avatar/warrior.prefab", "Assets/Workshop/Unit/10000_avatar/mage.prefab" },   // a part that fails to load is left off
            new[] { (string)c.Global("key"), "k1", (string)c.Global("bodyKey"), (string)c.Global("brokenPartKey") }.Select(k => IconGenerator.instance.GetGameObject(k).name));
    }

    [Fact]
    public void MissingAssetsGoToTheLoadersErrorPath()
    {
        // With false as the last argument, red is loaded and called back at once; green asks for
        // an asset missing from an existing bundle; nothing names a bundle that does not exist.
        Client c = Boot.RunLua(@"
            results = {}
            local function note(tag) return function(o, ud, ok) results[#results + 1] = tag .. ':' .. tostring(ok) .. ':' .. tostring(o ~= nil) end end
            GameUtil.LoadObject('/res/item/potions.assetbundles', 'potion_red', note('red'), false, false)
            redAtOnce = results[1]
            GameUtil.LoadObject('/res/item/potions.assetbundles', 'potion_green', note('green'), false, true)
            GameUtil.LoadObject('/res/item/nothing.assetbundles', 'nothing', note('nothing'), false, true)", 4);
        Assert.Equal("red:true:true", c.Global("redAtOnce")); // loaded without waiting: called back before LoadObject returned
        // Only two callbacks ran: green reports ok false with no object, and the missing bundle
        // gave no callback at all within these frames.
        Assert.Equal("red:true:true green:false:false", c.Global("table.concat(results, ' ')"));
        // The newest child of the alert layer is the dialog raised for the failed load; its text
        // names the asset.
        var alert = (AlertDialogUIBase)XmdsUISystem.Instance.GetUIAlertLayer().AllChildren.Last();
        Assert.Equal("资源读取失败： potion_green", alert.mRoot.FindChildByEditName<HZTextBox>("tb_content").Text);

        var driver = new GameUpdateDriver();
        // An empty or null path gives 0 for both free and total space rather than throwing.
        Assert.Equal(0, driver.GetAvaliableSpace(""));
        Assert.Equal(0, driver.GetTotalSpace(null));
    }

    [Fact]
    public void CacheHandsOutTheNewestCopyAndDropsTheLeastRecentlyUsed()
    {
        var removed = new List<string>();
        // Capacity 3; removed records every value the cache evicts or clears.
        var cache = new LRUCache<string, string>(3, removed.Add);
        cache.Add("a", "a1");
        cache.Add("b", "b1");
        // A second Add under the same key keeps both copies instead of replacing the first.
        cache.Add("a", "a2");
        // Get hands out the newest copy and takes it out of the cache, without calling the removal
        // callback; a1 is still held, so the key is still present.
        Assert.Equal("a2", cache.Get("a"));
        Assert.True(cache.ContainsKey("a"));
        Assert.Equal("a1", cache.Get("a"));
        Assert.False(cache.ContainsKey("a"));
        Assert.Null(cache.Get("a"));

        // After the Gets only b1 is left; c and d fill the cache to 3, and e makes 4, so the least
        // recently used b1 is evicted.
        cache.Add("c", "c1");
        cache.Add("d", "d1");
        cache.Add("e", "e1");
        Assert.Equal(new[] { "b1" }, removed);
        // Shrinking to 1 evicts oldest first, c1 and then d1, which leaves only e.
        cache.Resize(1);
        Assert.Equal(new[] { "b1", "c1", "d1" }, removed);
        // Print maps each key to the number of copies held under it.
        Assert.Equal(new Dictionary<string, int> { { "e", 1 } }, cache.Print());
        // Clear passes every remaining value, here e1, to the removal callback.
        cache.Clear();
        Assert.Equal(new[] { "b1", "c1", "d1", "e1" }, removed);
        Assert.Equal(0, cache.CacheCount);
    }
}
