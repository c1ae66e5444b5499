using System.Collections;
using UnityEngine;

/// <summary>
/// Collects the voice the USpeaker beside it records while IsSend is on, saves it as
/// localFileName under FileSave's folder for role_id and uploads it; plays downloaded messages
/// through the same USpeaker.
/// </summary>
public class LocalUSpeakSender : MonoBehaviour, ISpeechDataHandler
{
    public static string localFileName = "0";
    public static string romoteFileName = string.Empty;
    public static string role_id = string.Empty;
    public static GameObject clone;

    /// <summary>
    /// Seconds a download may take before downloadAndSpeak gives up.
    /// </summary>
    public static float DownloadTimeout = 15f;

    public bool IsYeildSend;
    public byte[] yeild_date;
    public float fileTime;
    public USpeaker uspeak;
    public bool makePersistent;

    private bool mIsSend;

    /// <summary>
    /// On: recording starts afresh. Off: recording stops and what was recorded stays in
    /// yeild_date for yeildUpLoad.
    /// </summary>
    public bool IsSend
    {
        get { return mIsSend; }
        set
        {
            if (value == mIsSend)
            {
                return;
            }
            mIsSend = value;
            USpeaker speaker = Speaker;
            if (value)
            {
                yeild_date = null;
                fileTime = 0f;
                IsYeildSend = false;
                if (speaker != null) speaker.StartRecording();
            }
            else if (speaker != null)
            {
                speaker.StopRecording();
            }
        }
    }

    private USpeaker Speaker
    {
        get
        {
            if (uspeak == null)
            {
                uspeak = GetComponent<USpeaker>();
            }
            return uspeak;
        }
    }

    void Awake()
    {
        if (makePersistent)
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    public void USpeakInitializeSettings(int data)
    {
    }

    public void USpeakOnSerializeAudio(byte[] data)
    {
        if (!mIsSend || data == null)
        {
            return;
        }
        int old = yeild_date == null ? 0 : yeild_date.Length;
        byte[] all = new byte[old + data.Length];
        if (old > 0)
        {
            System.Array.Copy(yeild_date, all, old);
        }
        System.Array.Copy(data, 0, all, old, data.Length);
        yeild_date = all;
        fileTime = USpeaker.GetLength(all.Length);
    }

    /// <summary>
    /// Ends the recording, writes it to localFileName and posts it; FileSave.CallBack tells the
    /// result. Nothing is sent when nothing was recorded.
    /// </summary>
    public void yeildUpLoad()
    {
        IsSend = false;
        if (yeild_date == null || yeild_date.Length == 0)
        {
            return;
        }
        IsYeildSend = true;
        FileSave.roid_path = role_id;
        FileSave.WriteFile(yeild_date, localFileName);
        yeild_date = null;
        FileSave.formUpload(localFileName);
    }

    /// <summary>
    /// Plays the message file fname: from the local folder when it is there, else after
    /// downloading it.
    /// </summary>
    public void downloadAndSpeak(string fname)
    {
        FileSave.roid_path = role_id;
        if (FileSave.isFileExist(fname))
        {
            Speak(fname);
            return;
        }
        FileSave.isDownLoadDone = false;
        FileSave.downloadFile(fname, Speaker, role_id);
        StartCoroutine(WaitAndSpeak(fname));
    }

    private IEnumerator WaitAndSpeak(string fname)
    {
        float start = Time.realtimeSinceStartup;
        while (!FileSave.isDownLoadDone)
        {
            if (Time.realtimeSinceStartup - start > DownloadTimeout)
            {
                Debugger.LogWarning("voice download timed out: " + fname);
                yield break;
            }
            yield return null;
        }
        if (FileSave.isFileExist(fname))
        {
            Speak(fname);
        }
    }

    private void Speak(string fname)
    {
        USpeaker speaker = Speaker;
        if (speaker != null)
        {
            speaker.ReceiveAudio(FileSave.ReadFile(fname));
        }
    }

    public void stopSpeaks()
    {
        if (Speaker != null)
        {
            Speaker.StopPlaying();
        }
    }

    public void stopAllSpeaks()
    {
        foreach (USpeaker speaker in USpeaker.USpeakerList)
        {
            speaker.StopPlaying();
        }
    }

    /// <summary>
    /// Seconds of voice in the message file fname, 0 when it is not here.
    /// </summary>
    public float getVoiceTime(string fname)
    {
        FileSave.roid_path = role_id;
        if (!FileSave.isFileExist(fname))
        {
            return 0f;
        }
        return USpeaker.GetLength(FileSave.ReadFile(fname).Length);
    }
}
