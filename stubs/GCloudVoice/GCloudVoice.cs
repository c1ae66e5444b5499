// Stand-in for the GCloud voice service (plain stand-in: no network, no audio; rooms, mic and recordings are kept as state and reported through the handlers on Poll).
using System;
using System.Collections.Generic;
using System.IO;

namespace gcloud_voice
{
    public enum GCloudVoiceMode { RealTime = 0, Messages, Translation }
    public enum GCloudVoiceRole { ANCHOR = 1, AUDIENCE }
    public enum GCloudVoiceErr
    {
        GCLOUD_VOICE_SUCC = 0, GCLOUD_VOICE_PARAM_NULL = 0x1001, GCLOUD_VOICE_NEED_SETAPPINFO, GCLOUD_VOICE_INIT_ERR,
        GCLOUD_VOICE_RECORDING_ERR, GCLOUD_VOICE_POLL_BUFF_ERR, GCLOUD_VOICE_MODE_STATE_ERR, GCLOUD_VOICE_PARAM_INVALID,
        GCLOUD_VOICE_OPENFILE_ERR, GCLOUD_VOICE_NEED_INIT, GCLOUD_VOICE_ENGINE_ERR, GCLOUD_VOICE_POLL_MSG_PARSE_ERR,
        GCLOUD_VOICE_POLL_MSG_NO, GCLOUD_VOICE_REALTIME_STATE_ERR = 0x2001, GCLOUD_VOICE_JOIN_ERR, GCLOUD_VOICE_QUIT_ROOMNAME_ERR,
        GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR, GCLOUD_VOICE_AUTHKEY_ERR = 0x3001, GCLOUD_VOICE_PATH_ACCESS_ERR,
        GCLOUD_VOICE_PERMISSION_MIC_ERR, GCLOUD_VOICE_NEED_AUTHKEY, GCLOUD_VOICE_UPLOAD_ERR, GCLOUD_VOICE_HTTP_BUSY,
        GCLOUD_VOICE_DOWNLOAD_ERR, GCLOUD_VOICE_SPEAKER_ERR, GCLOUD_VOICE_TVE_PLAYSOUND_ERR,
        GCLOUD_VOICE_INTERNAL_TVE_ERR = 0x5001, GCLOUD_VOICE_INTERNAL_VISIT_ERR, GCLOUD_VOICE_INTERNAL_USED,
    }

    public abstract class IGCloudVoice
    {
        public enum GCloudVoiceCompleteCode
        {
            GV_ON_JOINROOM_SUCC = 1, GV_ON_JOINROOM_TIMEOUT, GV_ON_JOINROOM_SVR_ERR, GV_ON_JOINROOM_UNKNOWN, GV_ON_NET_ERR,
            GV_ON_QUITROOM_SUCC, GV_ON_MESSAGE_KEY_APPLIED_SUCC, GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT, GV_ON_MESSAGE_KEY_APPLIED_SVR_ERR,
            GV_ON_MESSAGE_KEY_APPLIED_UNKNOWN, GV_ON_UPLOAD_RECORD_DONE, GV_ON_UPLOAD_RECORD_ERROR, GV_ON_DOWNLOAD_RECORD_DONE,
            GV_ON_DOWNLOAD_RECORD_ERROR, GV_ON_PLAYFILE_DONE,
        }
        public delegate void JoinRoomCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);
        public delegate void QuitRoomCompleteHandler(GCloudVoiceCompleteCode code, string roomName, int memberID);
        public delegate void MemberVoiceHandler(int[] members, int count);
        public delegate void ApplyMessageKeyCompleteHandler(GCloudVoiceCompleteCode code);
        public delegate void UploadReccordFileCompletehandler(GCloudVoiceCompleteCode code, string filePath, string fileID);
        public delegate void DownloadRecordFileCompletehandler(GCloudVoiceCompleteCode code, string filePath, string fileID);
        public delegate void PlayRecordFilCompletehandler(GCloudVoiceCompleteCode code, string filePath);
    }

    public class GCloudVoiceEngine : IGCloudVoice
    {
        public class NoticeMessage
        {
            public byte[] custom;
        }

        public JoinRoomCompleteHandler OnJoinRoomComplete;
        public QuitRoomCompleteHandler OnQuitRoomComplete;
        /// <summary>
        /// This stub never raises OnMemberVoice, so handlers waiting for reports of who is speaking
        /// in a real-time room never run. The GCloud engine delivers those reports through Poll.
        /// </summary>
        public MemberVoiceHandler OnMemberVoice;
        public ApplyMessageKeyCompleteHandler OnApplyMessageKeyComplete;
        public UploadReccordFileCompletehandler OnUploadReccordFileComplete;
        public DownloadRecordFileCompletehandler OnDownloadRecordFileComplete;
        public PlayRecordFilCompletehandler OnPlayRecordFilComplete;

        // Kept state, for the caller and tests to read.
        public string AppID { get; private set; }
        public string OpenID { get; private set; }
        public bool Inited { get; private set; }
        public GCloudVoiceMode Mode { get; private set; }
        public readonly HashSet<string> Rooms = new HashSet<string>();
        public bool MicOpen { get; private set; }
        public bool SpeakerOpen { get; private set; }
        public bool Recording { get; private set; }
        public string RecordingPath { get; private set; }
        public string PlayingPath { get; private set; }
        public int SpeakerVolume { get; private set; } = 100;
        public int MaxMessageLength { get; private set; } = 60000;
        public bool KeyApplied { get; private set; }
        readonly Queue<Action> m_events = new Queue<Action>();
        readonly Dictionary<string, string> m_uploaded = new Dictionary<string, string>();

        int Check(bool needInit = true) => AppID == null ? (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO
            : needInit && !Inited ? (int)GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT : 0;

        public int SetAppInfo(string appID, string appKey, string openID)
        {
            // The stub ignores appKey and checks no key, so GCLOUD_VOICE_AUTHKEY_ERR and
            // GCLOUD_VOICE_NEED_AUTHKEY never come from here. The service itself authenticates the
            // app with this key.
            if (string.IsNullOrEmpty(appID) || string.IsNullOrEmpty(openID)) return (int)GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL;
            AppID = appID; OpenID = openID;
            return 0;
        }
        public int Init() { int e = Check(false); if (e == 0) Inited = true; return e; }
        public int SetMode(GCloudVoiceMode mode) { int e = Check(); if (e == 0) Mode = mode; return e; }
        public NoticeMessage NoticeMessage_ParseFrom(byte[] data, int len)
        {
            if (data == null) return null;
            var m = new NoticeMessage { custom = new byte[Math.Min(len, data.Length)] };
            Array.Copy(data, m.custom, m.custom.Length);
            return m;
        }
        /// Runs the handlers of the events queued since the last Poll, on the caller's thread.
        public int Poll()
        {
            int e = Check();
            if (e != 0) return e;
            while (m_events.Count > 0) m_events.Dequeue()();
            return 0;
        }
        public int Pause() => Check();
        public int Resume() => Check();

        int Join(string roomName, int msTimeout)
        {
            int e = Check();
            if (e != 0) return e;
            if (Mode != GCloudVoiceMode.RealTime) return (int)GCloudVoiceErr.GCLOUD_VOICE_MODE_STATE_ERR;
            if (string.IsNullOrEmpty(roomName)) return (int)GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL;
            Rooms.Add(roomName);
            // The stub passes the number of joined rooms as memberID, not a member ID assigned by
            // the service. It ignores msTimeout, so GV_ON_JOINROOM_TIMEOUT and the other failure
            // codes never reach this handler.
            m_events.Enqueue(() => OnJoinRoomComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_JOINROOM_SUCC, roomName, Rooms.Count));
            return 0;
        }
        public int JoinTeamRoom(string roomName, int msTimeout) => Join(roomName, msTimeout);
        /// <summary>
        /// The stub drops the role, so an AUDIENCE member can still OpenMic here. The service
        /// answers that call with GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR.
        /// </summary>
        public int JoinNationalRoom(string roomName, GCloudVoiceRole role, int msTimeout) => Join(roomName, msTimeout);
        public int QuitRoom(string roomName, int msTimeout)
        {
            int e = Check();
            if (e != 0) return e;
            if (!Rooms.Remove(roomName)) return (int)GCloudVoiceErr.GCLOUD_VOICE_QUIT_ROOMNAME_ERR;
            MicOpen = false;
            m_events.Enqueue(() => OnQuitRoomComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_QUITROOM_SUCC, roomName, 0));
            return 0;
        }
        int InRoom(Action a)
        {
            int e = Check();
            if (e != 0) return e;
            if (Rooms.Count == 0) return (int)GCloudVoiceErr.GCLOUD_VOICE_REALTIME_STATE_ERR;
            a();
            return 0;
        }
        public int OpenMic() => InRoom(() => MicOpen = true);
        public int CloseMic() => InRoom(() => MicOpen = false);
        public int OpenSpeaker() => InRoom(() => SpeakerOpen = true);
        public int CloseSpeaker() => InRoom(() => SpeakerOpen = false);

        public int ApplyMessageKey(int msTimeout)
        {
            int e = Check();
            if (e != 0) return e;
            KeyApplied = true;
            m_events.Enqueue(() => OnApplyMessageKeyComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC));
            return 0;
        }
        public int SetMaxMessageLength(int msTime) { int e = Check(); if (e == 0) MaxMessageLength = msTime; return e; }
        int MessageMode() => Check();
        /// Records into filePath: the stand-in writes an empty voice file there when recording stops.
        public int StartRecording(string filePath)
        {
            int e = MessageMode();
            if (e != 0) return e;
            if (string.IsNullOrEmpty(filePath)) return (int)GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL;
            Recording = true; RecordingPath = filePath;
            return 0;
        }
        public int StopRecording()
        {
            if (!Recording) return (int)GCloudVoiceErr.GCLOUD_VOICE_RECORDING_ERR;
            Recording = false;
            try { File.WriteAllBytes(RecordingPath, new byte[0]); }
            catch (Exception) { return (int)GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR; }
            return 0;
        }
        /// Keeps the file under a new id in this engine; nothing leaves the machine.
        public int UploadRecordedFile(string filePath, int msTimeout)
        {
            int e = MessageMode();
            if (e != 0) return e;
            if (!File.Exists(filePath)) return (int)GCloudVoiceErr.GCLOUD_VOICE_OPENFILE_ERR;
            string id = Guid.NewGuid().ToString("N");
            m_uploaded[id] = filePath;
            m_events.Enqueue(() => OnUploadReccordFileComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE, filePath, id));
            return 0;
        }
        public int DownloadRecordedFile(string fileID, string downloadFilePath, int msTimeout)
        {
            int e = MessageMode();
            if (e != 0) return e;
            bool ok = fileID != null && m_uploaded.TryGetValue(fileID, out string src) && File.Exists(src);
            if (ok) File.Copy(m_uploaded[fileID], downloadFilePath, true);
            var code = ok ? GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE : GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR;
            m_events.Enqueue(() => OnDownloadRecordFileComplete?.Invoke(code, downloadFilePath, fileID));
            return 0;
        }
        public int PlayRecordedFile(string downloadFilePath)
        {
            int e = Check();
            if (e != 0) return e;
            if (!File.Exists(downloadFilePath)) return (int)GCloudVoiceErr.GCLOUD_VOICE_OPENFILE_ERR;
            PlayingPath = downloadFilePath;
            m_events.Enqueue(() => { PlayingPath = null; OnPlayRecordFilComplete?.Invoke(GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE, downloadFilePath); });
            return 0;
        }
        public int StopPlayFile() { PlayingPath = null; return Check(); }
        /// <summary>
        /// The stub always fails with GCLOUD_VOICE_MODE_STATE_ERR, whatever Mode is set, and queues
        /// no completion. The service turns the recorded file into text instead.
        /// </summary>
        public int SpeechToText(string fileID, int msTimeout) => (int)GCloudVoiceErr.GCLOUD_VOICE_MODE_STATE_ERR;
        public int ForbidMemberVoice(int member, bool bEnable) => Check();
        public int EnableLog(bool enable) => 0;
        /// <summary>
        /// The stub always reports level 0, for both the microphone here and the speaker on the
        /// next line. The service reports the current input and output levels.
        /// </summary>
        public int GetMicLevel() => 0;
        public int GetSpeakerLevel() => 0;
        public int SetSpeakerVolume(int vol) { SpeakerVolume = vol; return Check(); }
        public int TestMic() => Check();
        public int GetFileParam(string filepath, int[] bytes, float[] seconds)
        {
            if (!File.Exists(filepath)) return (int)GCloudVoiceErr.GCLOUD_VOICE_OPENFILE_ERR;
            if (bytes != null && bytes.Length > 0) bytes[0] = (int)new FileInfo(filepath).Length;
            // The stub always gives a duration of 0 seconds, even for a file it wrote. The service
            // reports the recording's real length.
            if (seconds != null && seconds.Length > 0) seconds[0] = 0;
            return 0;
        }
        public int invoke(uint nCmd, uint nParam1, uint nParam2, uint[] nOutput) => 0;
    }
}
