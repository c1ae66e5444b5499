// The start: the host part that the engine would do. It points the engine stand-in's paths at this
// repository, creates the objects that the first scene held (and the scene "Login" holds when loaded), and
// runs the frame loop, paced to the frame time, until the Lua entry script asks to quit or the frame count
// given on the command line is reached.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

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

    /// <summary>
    /// The first scene: its camera (not the main one: the battle scene builds that), the overlay
    /// effect, the event system with its input module, the UI root with XmdsUISystem, the boot object
    /// with GameGlobal, the loading page with
    /// GameUpdater, the model icon stage and the voice sender. GameUpdater drives
    /// GameGlobal.InitCompment to 100; at step 61 GameGlobal.InitLua adds the Lua Client, which runs
    /// the entry file. Loading the scene "Login" makes its object with LoginController.
    /// </summary>
    public static GameObject Boot(string entryFile)
    {
        Client.EntryFile = entryFile == null ? null : Path.GetFullPath(entryFile);
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        new GameObject("OverlayEffect").AddComponent<OverlayEffect>();
        // The scene's event system: presses reach the UI before the game's own input reads them.
        var events = new GameObject("EventSystem");
        events.AddComponent<UnityEngine.EventSystems.EventSystem>();
        events.AddComponent<UnityEngine.EventSystems.StandaloneInputModule>();

        var ui = new GameObject("UIRoot");
        ui.AddComponent<Canvas>();
        ui.AddComponent<UnityEngine.UI.CanvasScaler>();
        XmdsUISystem uiSystem = ui.AddComponent<XmdsUISystem>();
        uiSystem.mDefaultFont = new Font("Arial") { material = new Material(Shader.Find("UI/Default")) { mainTexture = new Texture2D(256, 256) } };
        uiSystem.mInitText = new TextAsset("0123456789");

        var boot = new GameObject("GameGlobal");
        GameGlobal global = boot.AddComponent<GameGlobal>();

        var loading = new GameObject("GameLoadScene");
        GameLoadScene scene = loading.AddComponent<GameLoadScene>();
        scene.bgGroup = Child(loading, "bgGroup");
        scene.infoNode = Child(loading, "infoNode");
        scene.waveGroup = Child(loading, "waveGroup");
        scene.waveGroup.SetActive(false);
        scene.ProgressObject = Child(loading, "Progress").AddComponent<UnityEngine.UI.Slider>();
        scene.CurVersion = Child(loading, "CurVersion").AddComponent<UnityEngine.UI.Text>();
        scene.DownloadPercent = Child(loading, "DownloadPercent").AddComponent<UnityEngine.UI.Text>();
        scene.ShowText = Child(loading, "ShowText").AddComponent<UnityEngine.UI.Text>();
        scene.TipText = Child(loading, "TipText").AddComponent<UnityEngine.UI.Text>();
        scene.Logo = Child(loading, "Logo").AddComponent<UnityEngine.UI.Image>();
        scene.Bg = Child(scene.bgGroup, "Bg").AddComponent<UnityEngine.UI.Image>();
        scene.effect = Child(scene.waveGroup, "effect").AddComponent<UnityEngine.UI.Image>();
        scene.efAnime = scene.waveGroup.AddComponent<Animation>();
        global.LoadingUI = scene;

        GameUpdater updater = loading.AddComponent<GameUpdater>();
        updater.LoadingUI = scene;

        // What the code reads as IconGenerator.instance and LocalUSpeakSender.clone.
        new GameObject("IconGenerator").AddComponent<IconGenerator>();
        var voiceSender = new GameObject("VoiceSender");
        LocalUSpeakSender sender = voiceSender.AddComponent<LocalUSpeakSender>();
        sender.uspeak = voiceSender.AddComponent<USpeaker>();
        LocalUSpeakSender.clone = voiceSender;
        SceneManager.Contents["Login"] = () => new GameObject("Login").AddComponent<LoginController>();
        return boot;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project start -- <entry.lua> [frames] [persistentDir] [inputFile]");
            return 2;
        }
        string root = RepoRoot();
        SetPaths(root, args.Length > 2 ? Path.GetFullPath(args[2]) : Path.Combine(root, ".run", "persistent"));
        int frames = args.Length > 1 ? int.Parse(args[1]) : 300;
        // Voice messages go to a listener on this machine, never to the address the code names;
        // ProjectSetting has its folders first, as FileSave's defaults are made from them.
        Assets.Scripts.Setting.ProjectSetting.Init();
        using var voice = new VoiceServer.LocalVoiceServer();
        FileSave.test_voice_path = voice.Url;
        // The sign-in pages: the server stand-in's listener on this machine.
        using var login = new Pomelo.DotNetClient.LoginListener();
        Assets.Scripts.Setting.ProjectSetting.LoginUrl = login.Url;
        Boot(args[0]);
        InputFile input = args.Length > 3 ? new InputFile(args[3]) : null; // device input, if given
        // Frames keep time as the engine's do: each tick starts no sooner than its frame time.
        const float frameTime = 1f / 30f;
        var clock = System.Diagnostics.Stopwatch.StartNew();
        for (int i = 0; i < frames && !EngineLoop.QuitRequested; i++)
        {
            int wait = (int)(i * frameTime * 1000 - clock.ElapsedMilliseconds);
            if (wait > 0)
                System.Threading.Thread.Sleep(wait);
            input?.Feed();
            EngineLoop.Tick(frameTime);
        }
        return 0;
    }
}
