using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game as the start does, with a Lua entry chunk, in a fresh world and folder.</summary>
public static class Boot
{
    /// <summary>The repository: the folder above this file's.</summary>
    public static string Root => Path.GetDirectoryName(Path.GetDirectoryName(ThisFile()));

    static string ThisFile([System.Runtime.CompilerServices.CallerFilePath] string path = null) => path;

    public static string Persistent;

    /// <summary>The sign-in pages of the server stand-in, on 127.0.0.1, as the start opens them.</summary>
    static readonly Pomelo.DotNetClient.LoginListener Login = new Pomelo.DotNetClient.LoginListener();

    public static void Reset(string persistent = null)
    {
        EngineLoop.Reset();
        EngineLoop.QuitRequested = false;
        // A new process has read nothing of the game's Lua data yet: each test's hooks give their own.
        ((System.Collections.IDictionary)typeof(GameUtil).GetField("DBDataCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
        Persistent = persistent ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Program.SetPaths(Root, Persistent);
        Assets.Scripts.Setting.ProjectSetting.LoginUrl = Login.Url;
    }

    /// <summary>The frames the boot takes until the Lua entry file has run.</summary>
    public const int BootFrames = 64;

    /// <summary>Writes the chunk to an entry file and runs the start's boot, then more frames.</summary>
    public static Client RunLua(string chunk, int frames = 1, string persistent = null)
    {
        Reset(persistent);
        string entry = Path.Combine(Persistent, "entry.lua");
        File.WriteAllText(entry, chunk);
        GameObject boot = Program.Boot(entry);
        EngineLoop.Run(BootFrames + frames);
        return boot.GetComponent<Client>();
    }

    /// <summary>Drops the static singletons (field mInstance) of these types, as a new process would start without them.</summary>
    public static void ForgetInstances(params System.Type[] types)
    {
        foreach (System.Type t in types)
            t.GetField("mInstance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
    }

    public static object Global(this Client client, string name) => client.LuaMgr.DoString("return " + name)[0];
}
