/*
 * Boots the game with a Lua entry chunk and checks the boot steps, the per-frame Update hook and
 * its quit signal. It also checks how repeated memory warnings in battle clear caches. Each test
 * starts through Boot, which resets the engine loop and the quit flag and uses a fresh persistent
 * folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void StartRunsTheBootStepsThenTheEntryFileAndUpdatesEachFrame()
    {
        // The chunk sets a global Update that counts calls; 40 frames run after the boot frames.
        Client client = Boot.RunLua(@"
            entryRan = true
            frames = 0
            function Update(dt) frames = frames + 1 end
        ", 40);
        GameUpdater updater = Object.FindObjectOfType<GameUpdater>();
        GameLoadScene scene = Object.FindObjectOfType<GameLoadScene>();
        // A finished boot leaves the updater at 100 and the load scene showing 100%.
        Assert.Equal(100, updater.Process);
        Assert.Equal("100%", scene.DownloadPercent.text);
        // The tip shown must be one of the lines of tips.txt.
        Assert.Contains(scene.TipText.text, File.ReadAllLines(Path.Combine(Boot.Root, "GameEditors", "StreamingAssets", "tips.txt")));
        Assert.NotNull(GameGlobal.Instance.GetComponent<SoundUtility>());
        Assert.NotNull(GameGlobal.Instance.GetComponent<QualityManager>());
        Assert.NotNull(XmdsUISystem.Instance.UERoot);
        Assert.Equal(true, client.Global("entryRan"));
        // Lua numbers come back as double; each of the 40 extra frames calls Update, so at least
        // 40 calls are counted.
        Assert.True((double)client.Global("frames") >= 40);
    }

    [Fact]
    public void UpdateReturningFalseEndsTheRun()
    {
        // Update returning false sets QuitRequested; Reset cleared it first, so only this run can
        // have set it.
        Client client = Boot.RunLua("function Update() return false end", 1);
        Assert.True(EngineLoop.QuitRequested);
    }
}

public class MemoryWarningTests
{
    [Fact]
    public void SecondMemoryWarningInBattleClearsTheCaches()
    {
        Client client = BattleTests.EnterTown(@"
            clears = 0
            GlobalHooks.ClearCache = function() clears = clears + 1 end
        ");
        // An entry put in the number cache shows whether a warning cleared that cache.
        BattleNumberManagerU.ObjectCache.Add("number", new GameObject("number").transform);
        // The first memory warning calls the Lua ClearCache hook but leaves the number cache
        // alone.
        GameGlobal.Instance.gameObject.SendMessage("UnloadResource", "memory warning");
        Assert.Equal(1.0, client.Global("clears"));
        Assert.True(BattleNumberManagerU.ObjectCache.ContainsKey("number"));
        EngineLoop.Run(90);
        // A second warning, 90 frames later, calls the hook again and also drops the number cache
        // entry.
        GameGlobal.Instance.gameObject.SendMessage("UnloadResource", "memory warning");
        Assert.Equal(2.0, client.Global("clears"));
        Assert.False(BattleNumberManagerU.ObjectCache.ContainsKey("number"));
    }
}
