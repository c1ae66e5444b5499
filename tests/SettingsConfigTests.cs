/*
 * Settings and LocalStore values are checked across separate process runs that share one data
 * directory, because persistence shows only in a second run. Start launches Start.dll with dotnet
 * on a Lua entry file and keeps the printed lines that begin with "@". The config tests read
 * TextConfig from Lua, and one of them reads it from a temporary Resource.Root.
 */
using System;
using System.Diagnostics;
using System.IO;
using CommonLang.IO;
using Xunit;

public class SettingsConfigTests
{
    /// <summary>Runs the start as its own process on the chunk with the saved data in dir; returns the lines Lua printed.</summary>
    static string[] Start(string chunk, string dir)
    {
        Directory.CreateDirectory(dir);
        string entry = Path.Combine(dir, "entry.lua");
        File.WriteAllText(entry, chunk + "\nfunction Update() return false end\n");
        var psi = new ProcessStartInfo("dotnet") { WorkingDirectory = Boot.Root, RedirectStandardOutput = true, RedirectStandardError = true };
        // The arguments, in order: the Start.dll path, the Lua entry file, a frame count of
        // BootFrames + 1, and the data directory.
        foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Start.dll"), entry, (Boot.BootFrames + 1).ToString(), dir })
            psi.ArgumentList.Add(a);
        using Process p = Process.Start(psi);
        // Reading stderr asynchronously while stdout is read to its end keeps either pipe from
        // filling up and stalling the child. If the exit code isn't zero, stderr becomes the
        // assertion message.
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.True(p.ExitCode == 0, err.Result);
        // Only lines starting with "@" are kept, and a trailing \r is trimmed from Windows line
        // ends.
        return Array.ConvertAll(Array.FindAll(output.Split('\n'), l => l.StartsWith("@")), l => l.TrimEnd('\r'));
    }

    /// <summary>
    /// Each call gives a new empty directory, so one run's stored data never reaches another test.
    /// </summary>
    static string NewDir() => Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    [Fact]
    public void SettingAndStoredValuesSurviveASecondRun()
    {
        const string chunk = @"
            GameSetting.AddDiskKey(GameSetting.MUSIC)
            local store = LocalStore.Instance()
            print('@was', GameSetting.GetValue(GameSetting.MUSIC), store:GetStringForKey('nick', 'none'), store:GetIntForKey('level', -1), store:GetFloatForKey('volume', -1))
            GameSetting.SetValue(GameSetting.MUSIC, 0)
            store:SaveStringWithKey('nick', 'Ann')
            store:SaveIntWithKey('level', 7)
            store:SaveFloatWithKey('volume', 0.25)
            print('@now', GameSetting.GetValue(GameSetting.MUSIC), store:GetStringForKey('nick', 'none'), store:GetIntForKey('level', -1), store:GetFloatForKey('volume', -1))";
        string dir = NewDir();
        Assert.Equal(new[] { "@was\t1\tnone\t-1\t-1.0", "@now\t0\tAnn\t7\t0.25" }, Start(chunk, dir));
        // The second run in the same directory starts with the values the first run saved. MUSIC
        // survives because it was made a disk key.
        Assert.Equal(new[] { "@was\t0\tAnn\t7\t0.25", "@now\t0\tAnn\t7\t0.25" }, Start(chunk, dir));
    }

    [Fact]
    public void SettingsSeedDefaultsAndOnlyDiskKeysAreWrittenBack()
    {
        string[] lines = Start(@"
            QualityManager.Instance.TextureLv = 1
            local store = LocalStore.Instance()
            print('@defaults', GameSetting.GetValue(GameSetting.ALL_MUTE), GameSetting.GetValue(GameSetting.SOUND), GameSetting.GetValue(GameSetting.MAPS))
            GameSetting.SetValue(GameSetting.SOUND, 0)
            GameSetting.AddDiskKey(GameSetting.BLOOD)
            GameSetting.SetValue(GameSetting.BLOOD, 3)
            print('@stored', GameSetting.GetValue(GameSetting.SOUND), store:GetIntForKey(GameSetting.SOUND, -1), store:GetIntForKey(GameSetting.BLOOD, -1))
            GameSetting.AddDiskKey(GameSetting.MUSIC)
            GameSetting.SetValue(GameSetting.MUSIC, 0)
            print('@shared', store:GetIntForKey(LocalStore.BGM, -1))
            store:SaveStringWithKey('nick', 'Ann')
            print('@refused', store:SaveIntWithKey('', 3), store:GetIntForKey('', 9), store:SaveStringWithKey('nick', nil), store:GetStringForKey('nick', 'none'))", NewDir());
        // SOUND reads 0 in memory, but the store still holds 1, since it isn't a disk key. BLOOD
        // is a disk key and is stored as 3. MUSIC is stored under LocalStore.BGM. The empty key
        // and the nil value are refused with false, which leaves the default 9 and the earlier
        // 'Ann'.
        Assert.Equal(new[] { "@defaults\t0\t1\t1", "@stored\t0\t1\t3", "@shared\t0", "@refused\tfalse\t9\tfalse\tAnn" }, lines);
    }

    [Fact]
    public void ScriptLooksUpConfigTextAndNumbersByTypeAndKey()
    {
        Client c = Boot.RunLua(@"
            local cfg = ConfigMgr.Instance.TxtCfg
            text = cfg:GetTextByKey(TextConfig.Type.LOGIN, 'lineUpTitle')
            number = cfg:GetIntByKey(TextConfig.Type.PUBLICCFG, 'accountLength')
            missingText = cfg:GetTextByKey(TextConfig.Type.LOGIN, 'noSuchKey')
            missingNumber = cfg:GetIntByKey(TextConfig.Type.PUBLICCFG, 'noSuchKey')");
        // Lua hands the number back as a double. A missing text key gives nil, and a missing
        // number key gives 0.
        Assert.Equal("Queue", c.Global("text"));
        Assert.Equal(16.0, c.Global("number"));
        Assert.Null(c.Global("missingText"));
        Assert.Equal(0.0, c.Global("missingNumber"));
    }

    [Theory]
    [InlineData("money", 1000, null, null)]
    [InlineData("ratio", 0, null, null)]
    [InlineData("hello", 0, null, null)]
    [InlineData("fullText", 0, "Hello, world", null)]
    [InlineData("greet", 0, "Hi, there", null)]
    [InlineData("plainText", 0, null, null)]
    [InlineData("jsonCfg", 0, null, "{\"a\":1,\"b\":\"x\"}")]
    public void ConfigNumbersFullTextAndJsonFollowTheirOwnRules(string key, int number, string full, string json)
    {
        // Each row gives the key and then the expected results of GetIntByKey, GetFullTextByKey
        // and GetJsonTxtByKey; in these rows only one row has a non-zero number and only two have
        // full text.
        Client c = Boot.RunLua($@"
            local cfg, T = ConfigMgr.Instance.TxtCfg, TextConfig.Type.TEST
            number = cfg:GetIntByKey(T, '{key}')
            full = cfg:GetFullTextByKey(T, '{key}')
            json = cfg:GetJsonTxtByKey(T, '{key}')");
        Assert.Equal((double)number, c.Global("number"));
        Assert.Equal(full, c.Global("full"));
        Assert.Equal(json, c.Global("json"));
    }

    [Fact]
    public void ADuplicateKeyStopsOnlyTheRestOfItsOwnTable()
    {
        string dir = NewDir();
        Directory.CreateDirectory(Path.Combine(dir, "ui_edit", "config"));
        // Here the TEST table has a duplicate key. The first "first" keeps its value 1, and
        // "last", which comes after the duplicate, never loads, while login.csv still loads in
        // full.
        File.WriteAllText(Path.Combine(dir, "ui_edit", "config", "textconfig.csv"), "Key,Value\nfirst,1\nfirst,2\nlast,3\n");
        File.WriteAllText(Path.Combine(dir, "ui_edit", "config", "login.csv"), "Key,Value\nloginFailed,Failed\n");
        Resource.Root = dir;
        try
        {
            var cfg = new TextConfig();
            Assert.Equal("1", cfg.GetTextByKey(TextConfig.Type.TEST, "first"));
            Assert.Null(cfg.GetTextByKey(TextConfig.Type.TEST, "last"));
            Assert.Equal("Failed", cfg.GetTextByKey(TextConfig.Type.LOGIN, "loginFailed"));
        }
        finally
        {
            // The root is reset even on failure, so later tests read the default resources.
            Resource.Root = null;
        }
    }
}
