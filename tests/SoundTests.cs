/*
 * Drives the sound manager through Lua scripts and direct calls, advances the engine with
 * EngineLoop.Run, and checks the shared 2D sources, looked up by name, for their clip, volume,
 * mute state and one-shots. Each test first calls FreshManager so that the next GetXmdsInstance
 * builds a new manager from the MUSIC and SOUND settings; Boot.RunLua then starts a client. The
 * first test also records a voice file, uploads it to an in-process server and downloads two files
 * at once. The other tests cover tracks asked for while muted, the clip cache and retry after a
 * failed load, and the cap of ten positioned effects.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

public class SoundTests
{
    /// <summary>
    /// The first assertion of the first test shows that DEFAULT_BGM resolves to this path.
    /// </summary>
    const string Bgm1 = "/res/sound/dynamic/bgm/music_zhucheng.assetbundles";
    const string Bgm2 = "/res/sound/dynamic/bgm/music_yewai.assetbundles";
    /// <summary>
    /// A sound that loads, so it can be played again from the cache once it has loaded.
    /// </summary>
    const string Click = "/res/sound/static/click.assetbundles";

    /// The manager is a process-wide singleton: start each test with a new one made from the given settings.
    static void FreshManager(int music, int sound)
    {
        // Setting the private static field to null drops the singleton, so the settings written
        // next are read by the new instance. With 1 and 1 the music and effects play; with 0 and 0
        // both start muted, as the second test checks.
        typeof(XmdsSoundManager).GetField("mXmdsInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GameSetting.SetValue(GameSetting.MUSIC, music);
        GameSetting.SetValue(GameSetting.SOUND, sound);
    }

    /// <summary>
    /// Music plays on "BGM_Source" and flat effects on "sound_Source"; the tests read clips and
    /// one-shots from these two sources.
    /// </summary>
    static AudioSource Source(string name) => SoundUtility.GetInstance().Get2DAudioSource(name);

    [Fact]
    public void ScriptPlaysMusicAndEffectsSetsVolumeAndSendsAVoiceMessage()
    {
        FreshManager(1, 1);
        Boot.Reset(); // the paths first: FileSave's defaults read ProjectSetting's, which are fixed on first use
        // A unique temporary directory keeps each run's recordings apart. Its "r1" subfolder
        // matches the roid_path that the script sets.
        string voiceDir = Path.Combine(Path.GetTempPath(), "voice-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(voiceDir, "r1"));
        using var server = new VoiceServer.LocalVoiceServer();
        // Upload and download both go to the local server's URL.
        FileSave.test_voice_path = server.Url;
        FileSave.voiceLocalFilePath = voiceDir;
        // "0" matches the recording path .../r1/0 written by the script. The remote name starts
        // empty; after the upload it holds the name the server stored, which is read back below.
        LocalUSpeakSender.localFileName = "0";
        LocalUSpeakSender.romoteFileName = string.Empty;
        var errors = new System.Collections.Generic.List<string>();
        // Only error-level messages are kept, so the failed load of the missing sound can be found
        // among them.
        Application.LogCallback onLog = (msg, stack, type) => { if (type == LogType.Error) errors.Add(msg); };
        Application.logMessageReceived += onLog;

        // Update runs once a frame, so the calls keyed by frame run at frames 1, 5, 10 and 15,
        // which gives each load frames to finish. The recording and upload at the end of the
        // script run at once when it loads.
        Client c = Boot.RunLua(@"
            local sm = XmdsSoundManager.GetXmdsInstance()
            local steps = {
                [1] = function() sm:PlayBGM(XmdsSoundManager.DEFAULT_BGM) end,
                [5] = function() firstBgm = sm.CurrentBGMName; sm:PlayBGM('" + Bgm2 + @"') end,
                [10] = function()
                    sm:PlaySound('" + Click + @"')
                    CommonUI.Sound.SoundManager.GetInstance():PlaySound('/res/sound/static/pickup.assetbundles')
                end,
                [15] = function()
                    sm:SetBGMVolume(0.8)
                    bgmMuted = sm:SetBGMMute(true)
                    sm:PlaySound('/res/sound/static/missing.assetbundles')
                    sm:PlaySoundByKey('getitem')
                end,
            }
            local frame = 0
            function Update(dt)
                frame = frame + 1
                if steps[frame] then steps[frame]() end
            end

            local e = FileSave.Voiceengine
            FileSave.roid_path = 'r1'
            e:StartRecording(FileSave.voiceLocalFilePath .. '/r1/0')
            e:StopRecording()
            DataMgr.Instance.UserData:SetAttribute(UserData.NotiFyStatus.ZONEID, '1-2', false)
            FileSave.CallBack = function(ok) uploaded = ok end
            FileSave.formUpload('0')
        ", 20);
        // Polls at most 200 times at 20 ms each, about 4 s, and advances one frame each time,
        // until the upload callback sets "uploaded".
        for (int i = 0; i < 200 && c.Global("uploaded") == null; i++) { Thread.Sleep(20); EngineLoop.Run(1); }
        Application.logMessageReceived -= onLog;

        AudioSource bgm = Source("BGM_Source"), fx = Source("sound_Source");
        Assert.Equal(Bgm1, c.Global("firstBgm"));
        // The second PlayBGM replaced the first track. The clip is named after the bundle file,
        // without its folder or extension.
        Assert.Equal("music_yewai", bgm.clip.name);
        Assert.True(bgm.isPlaying && bgm.loop);
        // The missing file adds no one-shot, so the second "pickup" comes from the 'getitem' key.
        Assert.Equal(new[] { "click", "pickup", "pickup" }, fx.PlayedOneShots.Select(p => p.clip.name));
        // The source gets half the music volume that was set: 0.8 becomes 0.4. The second test
        // shows the same, with 0.6 becoming 0.3.
        Assert.Equal(0.4f, bgm.volume, 5);
        // SetBGMMute returns the new mute state: true here, and false after unmuting in the second
        // test.
        Assert.Equal(true, c.Global("bgmMuted"));
        Assert.True(bgm.mute);
        Assert.Contains(errors, e => e.Contains("loadResError:/res/sound/static/missing.assetbundles"));

        Assert.Equal(true, c.Global("uploaded"));
        // After one successful upload the server holds exactly one file, and its key is the remote
        // name that the upload filled in.
        Assert.Single(server.Files);
        string remote = LocalUSpeakSender.romoteFileName;
        Assert.True(server.Files.ContainsKey(remote));
        // The local recording now sits under the remote name and no longer under "0".
        Assert.True(File.Exists(Path.Combine(voiceDir, "r1", remote)) && !File.Exists(Path.Combine(voiceDir, "r1", "0")));

        server.Files["one"] = new byte[] { 1, 2, 3 };                  // a second download starts before the first is back
        server.Files["two"] = new byte[] { 9 };
        FileSave.downloadFile("one", null, "r1");
        FileSave.downloadFile("two", null, "r1");
        string one = Path.Combine(voiceDir, "r1", "one"), two = Path.Combine(voiceDir, "r1", "two");
        // Waits until both files exist, for at most about 4 s. The extra 100 ms lets the writes
        // finish before the bytes are compared.
        for (int i = 0; i < 200 && !(File.Exists(one) && File.Exists(two)); i++) Thread.Sleep(20);
        Thread.Sleep(100);
        // Each file must hold its own bytes, so the two overlapping downloads must not mix up
        // their targets.
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(one));
        Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(two));
    }

    [Fact]
    public void MusicAskedWhileMutedStartsOnUnmuteAtHalfTheVolume()
    {
        // With zero settings both music and effects start muted.
        FreshManager(0, 0);
        Boot.RunLua("");
        XmdsSoundManager sm = XmdsSoundManager.GetXmdsInstance();
        AudioSource bgm = Source("BGM_Source"), fx = Source("sound_Source");
        Assert.True(sm.GetBGMMute() && sm.GetGetEffectMute());

        // The volume and the track are only recorded while muted: nothing loads, so the clip stays
        // null.
        sm.SetBGMVolume(0.6f);
        sm.PlayBGM(Bgm1);
        EngineLoop.Run(3);
        Assert.Null(bgm.clip);
        // Unmuting loads the pending track within three frames and plays it at 0.3, half of 0.6.
        Assert.False(sm.SetBGMMute(false));
        EngineLoop.Run(3);
        Assert.Equal("music_zhucheng", bgm.clip.name);
        Assert.True(bgm.isPlaying && !bgm.mute);
        Assert.Equal(0.3f, bgm.volume, 5);

        // Muting keeps the track; a switch asked while muted stops it and is loaded on unmute.
        sm.SetBGMMute(true);
        Assert.True(bgm.mute && bgm.isPlaying);
        sm.PlayBGM(Bgm2);
        // Asking for another track while muted stops the current one at once. The new track waits
        // for the unmute.
        Assert.False(bgm.isPlaying);
        sm.SetBGMMute(false);
        EngineLoop.Run(3);
        Assert.Equal("music_yewai", bgm.clip.name);
        Assert.True(bgm.isPlaying);

        sm.PlaySound(Click);
        EngineLoop.Run(3);
        // An effect asked for while muted is dropped, not queued: after unmuting only the later
        // call plays.
        Assert.Empty(fx.PlayedOneShots);
        sm.SetGetEffectMute(false);
        sm.SetEffectVolume(0.5f);
        sm.PlaySound(Click);
        EngineLoop.Run(3);
        Assert.Single(fx.PlayedOneShots);
        // Effects get the volume as set, unlike music, which is halved.
        Assert.Equal(0.5f, fx.volume);
    }

    [Fact]
    public void LoadedSoundsAreCachedAndAFailedLoadIsTriedAgain()
    {
        FreshManager(1, 1);
        Boot.RunLua("");
        XmdsSoundManager sm = XmdsSoundManager.GetXmdsInstance();
        AudioSource fx = Source("sound_Source");
        sm.PlaySound(Click);
        // The first request only starts the load. The clip plays once it has loaded within three
        // frames, and the next request plays at once from the cache.
        Assert.Empty(fx.PlayedOneShots);
        EngineLoop.Run(3);
        Assert.Single(fx.PlayedOneShots);
        sm.PlaySound(Click);
        Assert.Equal(2, fx.PlayedOneShots.Count);
        // This drops the cached effect, so the next request waits for a reload again.
        sm.CleanResourceMap(false, true);
        sm.PlaySound(Click);
        Assert.Equal(2, fx.PlayedOneShots.Count);
        EngineLoop.Run(3);
        Assert.Equal(3, fx.PlayedOneShots.Count);

        // The unique name makes sure that no such bundle is on disk, so the first request fails
        // and plays nothing.
        string name = "late" + Guid.NewGuid().ToString("N");
        string url = "/res/sound/static/" + name + ".assetbundles";
        string file = Path.Combine(Boot.Root, "GameEditors/GameEditor" + url);
        sm.PlaySound(url);
        EngineLoop.Run(3);
        Assert.Equal(3, fx.PlayedOneShots.Count);
        try
        {
            // Once an empty file exists at that path, the same request loads and plays, so the
            // failed load was not remembered. The finally block removes the file.
            File.WriteAllText(file, "");
            sm.PlaySound(url);
            EngineLoop.Run(3);
        }
        finally { File.Delete(file); }
        // Index 3 is the fourth one-shot, the one after the three clicks.
        Assert.Equal(name, fx.PlayedOneShots[3].clip.name);
    }

    [Fact]
    public void PooledEffectsAreCappedAtTenUnlessImportantAndComeBackWhenStopped()
    {
        FreshManager(1, 1);
        Boot.RunLua("");
        XmdsSoundManager sm = XmdsSoundManager.GetXmdsInstance();
        // Loading Click first lets the positioned calls that follow find it loaded and play at
        // once.
        sm.PlaySound(Click);
        EngineLoop.Run(3);
        var keys = Enumerable.Range(0, 10).Select(i => sm.PlaySoundReturnKey(Click, new Vector3(i + 1, 0, 0))).ToList();
        // A positioned effect plays on its own 3D source (spatialBlend 1) placed at the given
        // point. Entry i was placed at x = i + 1, so entry 3 sits at x 4.
        Assert.All(keys, k => Assert.True(k.isLoadOK && k.source.isPlaying && k.source.spatialBlend == 1f));
        Assert.Equal(new Vector3(4, 0, 0), keys[3].source.transform.position);
        // Once ten positioned effects play, an ordinary request returns null. An important one
        // still plays, on a 2D source.
        Assert.Null(sm.PlaySoundReturnKey(Click, Vector3.zero));
        var important = sm.PlaySoundReturnKey(Click, Vector3.zero, true);
        Assert.True(important.isLoadOK && important.source.spatialBlend == 0f);

        // The important one counts too: two must stop before an ordinary effect plays again, on a reused source.
        keys[0].source.Stop();
        EngineLoop.Run(1);
        // One frame lets the stopped source be noticed, but the nine left plus the important one
        // still make ten.
        Assert.Null(sm.PlaySoundReturnKey(Click, Vector3.zero));
        important.source.Stop();
        EngineLoop.Run(1);
        var again = sm.PlaySoundReturnKey(Click, Vector3.zero);
        // The new effect reuses one of the two stopped sources.
        Assert.Contains(again.source, new[] { keys[0].source, important.source });
        Assert.True(again.isLoadOK && again.source.isPlaying);
    }

    [Fact]
    public void PositionedEffectsPlayAgainOnceEarlierClipsHaveEnded()
    {
        FreshManager(1, 1);
        Boot.RunLua("", 60);
        XmdsSoundManager sm = XmdsSoundManager.GetXmdsInstance();
        const string hit = "/res/sound/static/hit.assetbundles";
        sm.PlaySound(hit);
        EngineLoop.Run(3); // loaded
        for (int i = 0; i < 10; i++)
            Assert.NotNull(sm.PlaySoundReturnKey(hit, Vector3.one));
        Assert.Null(sm.PlaySoundReturnKey(hit, Vector3.one)); // ten at most at a time
        // Two frames later the earlier plays count as ended, so a new one is accepted.
        EngineLoop.Run(2);
        Assert.NotNull(sm.PlaySoundReturnKey(hit, Vector3.one));
    }
}
