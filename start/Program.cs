// The start: the host part that the engine would do. It points the engine stand-in's paths at this
// repository, creates the boot object that the first scene held, and runs the frame loop until the
// Lua entry script asks to quit or the frame count given on the command line is reached.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static string RepoRoot()
    {
        for (string dir = AppContext.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
            if (File.Exists(Path.Combine(dir, "Game.sln")))
                return dir;
        return Directory.GetCurrentDirectory();
    }

    /// <summary>Points the engine paths at the repository: ProjectSetting finds GameEditors/ from dataPath.</summary>
    public static void SetPaths(string root, string persistent)
    {
        Application.dataPath = Path.Combine(root, "start", "Client", "Assets");
        Application.streamingAssetsPath = Path.Combine(root, "GameEditors", "StreamingAssets");
        Application.persistentDataPath = persistent;
        Application.temporaryCachePath = Path.Combine(persistent, "cache");
        Directory.CreateDirectory(Application.temporaryCachePath);
    }

    /// <summary>The first scene: the boot object with its components.</summary>
    public static GameObject Boot(string entryFile)
    {
        Client.EntryFile = entryFile == null ? null : Path.GetFullPath(entryFile);
        var boot = new GameObject("GameGlobal");
        boot.AddComponent<Client>();
        return boot;
    }

    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project start -- <entry.lua> [frames]");
            return 2;
        }
        string root = RepoRoot();
        SetPaths(root, Path.Combine(root, ".run", "persistent"));
        int frames = args.Length > 1 ? int.Parse(args[1]) : 100;
        Boot(args[0]);
        for (int i = 0; i < frames && !EngineLoop.QuitRequested; i++)
            EngineLoop.Tick();
        return 0;
    }
}
