/*
 * Stores, reads, renames and deletes voice files in one folder per role, and exchanges them with a
 * voice server over HTTP. Every local path is built as voiceLocalFilePath + "/" + roid_path + "/"
 * + name, so roid_path must be set before any file call. formUpload and SendMsgData both build
 * multipart/form-data bodies from the fields of DealDictionaryMsg and pass the bytes to
 * SendHttpRequest. Its response handler reports through the static CallBack and may rename the
 * local file to the name the server returns. downloadFile fetches a file into the same folder and
 * sets isDownLoadDone once the file is written.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Debuger = CommonLang.Debuger;
using UnityEngine.UI;
using Assets.Scripts.Setting;


public class FileSave
{
    /// <summary>
    /// Root folder; joined with roid_path to form the directory every file method reads or writes.
    /// </summary>
    public static string voiceLocalFilePath = ProjectSetting.StorageFolder + "/StreamingAssets";
    /// <summary>
    /// Used both as the POST target for uploads and as the base for downloads, where "/" plus the
    /// file name is appended.
    /// </summary>
    public static string test_voice_path = "http://203.0.113.10:8080/Voice/upload";
    /// <summary>
    /// Must match the boundary in the Content-Type header of Headers. Each part in a body starts
    /// with "\r\n--" plus this value, and the body ends with the same text followed by "--".
    /// </summary>
    private static string BOUNDARY = "---------------------------123821742118716"; //边界标识
    /// <summary>
    /// Set by formUpload; gives both the filename in the file part and the file opened for upload.
    /// </summary>
    private static string readCallBackFileName = string.Empty;
    private static string readCallBackFileResponse = string.Empty;

    public static string downloadReadCallBackFileName = string.Empty;

    public static Queue<string> downloadFile_buffer = new Queue<string>();
    /// <summary>
    /// Set to true by downloadFile's success handler after the downloaded bytes are on disk.
    /// </summary>
    public static bool isDownLoadDone = false;

    /// <summary>
    /// Subfolder under voiceLocalFilePath. When empty, paths become root + "//" + name.
    /// </summary>
    public static string roid_path = string.Empty;

    /// <summary>
    /// DealDictionaryMsg copies these values into every form, so changing them before a send
    /// changes the fields sent.
    /// </summary>
    public static string channel = "1";
    public static string chatContent = "0";
    public static string acceptRoleId = "1";
    public static string serverData = "0";
    public static string serverId = "2";
    public static string appId = "80";

    private static Dictionary<string, string> headers = null;
    /// <summary>
    /// Built on first access and then shared by every request. It carries the multipart
    /// Content-Type with BOUNDARY, so the header and the bodies agree.
    /// </summary>
    public static Dictionary<string, string> Headers
    {
        get
        {
            if(headers == null)
            {
                headers = new Dictionary<string, string>();
                headers.Add("Content-Type", "multipart/form-data; boundary=" + BOUNDARY);
                headers.Add("Connection", "Keep-Alive");
                headers.Add("User-Agent", "Mozilla/5.0 (Windows; U; Windows NT 6.1; zh-CN; rv:1.9.2.6)");
            }
            return headers;
        }

    }

    /// <summary>
    /// Reads the whole file from the role folder into memory. FileMode.Open throws if the file is
    /// missing, and the int cast assumes a length under 2 GB.
    /// </summary>
    public static byte[] ReadFile(string name)
    {
        FileStream fs = new FileStream(FileSave.voiceLocalFilePath + "/" + FileSave.roid_path + "/" + name, FileMode.Open);
        BinaryReader read = new BinaryReader(fs);
        int fileLength = (int)fs.Length;
        byte[] bytes = read.ReadBytes(fileLength);
        read.Close();
        return bytes;
    }

    /// <summary>
    /// 修改重命名
    /// </summary>
    /// <param name="filename"></param>
    /// <param name="tofilename"></param>
    public static void reNameFile(string filename, string tofilename)
    {
        // Renaming to the same name would be a no-op, so it returns early.
        if (filename.Equals(tofilename))
            return;

        // If the source is missing, it falls back to a file literally named "0" and moves that to
        // tofilename. If neither exists, nothing happens. File.Move throws if tofilename already
        // exists.
        if (!isFileExist(filename))
        {
            if (isFileExist("0"))
            {
                System.IO.File.Move(voiceLocalFilePath + "/" + roid_path + "/" + "0", voiceLocalFilePath + "/" + roid_path + "/" + tofilename);
            }
        }
        else
        {
            System.IO.File.Move(voiceLocalFilePath + "/" + roid_path + "/" + filename, voiceLocalFilePath + "/" + roid_path + "/" + tofilename);
        }
    }

    /// <summary>
    /// 删除文件
    /// </summary>
    /// <param name="filename"></param>
    public static void deleteFile(string filename)
    {
        System.IO.File.Delete(voiceLocalFilePath + "/" + roid_path + "/" + filename);
    }

    /// <summary>
    /// 判断文件是否存在
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool isFileExist(string name)
    {
        return System.IO.File.Exists(voiceLocalFilePath + "/" + roid_path + "/" + name);
    }


    /// <summary>
    /// Creates the role folder if needed. FileMode.Create overwrites any existing file, and the
    /// string is written through StreamWriter's default UTF-8 encoding.
    /// </summary>
    public static void WriteFile(string str, string filename)
    {
        if (!System.IO.Directory.Exists(voiceLocalFilePath + "/" + roid_path))
        {
            System.IO.Directory.CreateDirectory(voiceLocalFilePath + "/" + roid_path);
        }
        FileStream fs = new FileStream(voiceLocalFilePath + "/" + roid_path + "/" + filename, FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        sw.Write(str);
        sw.Close();
    }


    /// <summary>
    /// Writes each sample of each clip as its decimal text, with no separator. Samples 0.5 and
    /// -0.25 become "0.5-0.25", and clips follow one another in list order.
    /// </summary>
    public static void WriteFile(List<AudioClip> list, string filename)
    {
        if (!System.IO.Directory.Exists(voiceLocalFilePath + "/" + roid_path))
        {
            System.IO.Directory.CreateDirectory(voiceLocalFilePath + "/" + roid_path);
        }

        FileStream fs = new FileStream(voiceLocalFilePath + "/" + roid_path + "/" + filename, FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        foreach (AudioClip acp in list)
        {
            float[] samples = new float[acp.samples];//创建AudioClip中的样本数
            acp.GetData(samples, 0);//提取样本数存入samples数组中.
            foreach (float fs2 in samples)
            {
                sw.Write(fs2);
            }
        }

        sw.Close();
    }

    /// <summary>
    /// Writes the bytes unchanged, replacing any existing file of that name.
    /// </summary>
    public static void WriteFile(byte[] list, string filename)
    {
        if (!System.IO.Directory.Exists(voiceLocalFilePath + "/" + roid_path))
        {
            System.IO.Directory.CreateDirectory(voiceLocalFilePath + "/" + roid_path);
        }

        FileStream fs = new FileStream(voiceLocalFilePath + "/" + roid_path + "/" + filename, FileMode.Create);
        BinaryWriter bw = new BinaryWriter(fs);
        bw.Write(list);
        bw.Close();

    }

    /// <summary>
    /// Converts a clip's float samples to 16-bit PCM, two bytes per sample, in BitConverter's
    /// machine byte order. Example: 0.5 * 32767 = 16383.5, which the cast truncates to 16383.
    /// </summary>
    public static byte[] GetClipData(AudioClip clip)
    {
        if (clip == null)
        {
            Debug.Log("GetClipData audio.clip is null");
            return null;
        }

        float[] samples = new float[clip.samples];//创建一个样本数量的数组
                                                  //读取并放置当前的音频剪辑数据到指定数组
        clip.GetData(samples, 0);

        byte[] outData = new byte[samples.Length * 2];
        // Maps 1.0 to short.MaxValue; -1.0 becomes -32767.
        int rescaleFactor = 32767; //to convert float to Int16   

        for (int i = 0; i < samples.Length; i++)
        {
            short temshort = (short)(samples[i] * rescaleFactor);

            byte[] temdata = System.BitConverter.GetBytes(temshort);

            outData[i * 2] = temdata[0];
            outData[i * 2 + 1] = temdata[1];
        }

        if (outData == null || outData.Length <= 0)
        {
            Debug.Log("GetClipData intData is null");
            return null;
        }
        return outData;
    }

    public delegate void UploadDoneCallBack(bool isSend);

    /// <summary>
    /// Must be assigned before formUpload or SendMsgData. The response handlers invoke it directly,
    /// with true only for status "1".
    /// </summary>
    public static UploadDoneCallBack CallBack;

    /// <summary>
    /// POST提交表单
    /// </summary>
    /// <param name="filename"></param>
    public static void formUpload(string filename)
    {
        // Shows a loading indicator with a 15-second timeout that shows the configured timeout
        // text. SendHttpRequest hides it on both success and failure.
        GameAlertManager.Instance.ShowLoading(true, true, 15f, () =>
        {
            string ftips = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "timeout");
            GameAlertManager.Instance.ShowFloatingTips(ftips);
        });

        readCallBackFileName = filename;

        // chatType "0" marks a voice-file upload; SendMsgData sends "1".
        Dictionary<string, string> dic = DealDictionaryMsg("0");

        string sbHeader = string.Empty;
        if (dic != null)
        {
            foreach (string key in dic.Keys)
            {
                string formdata = key;
                string value = string.Empty;
                // Fields with null values get no part at all.
                if (dic[key] == null)
                {
                    continue;
                }
                else
                {
                    value = dic[key];
                    sbHeader += "\r\n--" + BOUNDARY + "\r\n";
                    sbHeader += "Content-Disposition: form-data; name=\"" + formdata + "\"\r\n\r\n";
                    sbHeader += value;
                }
            }
        }

        // The file part comes last. Its header text is UTF-8 encoded, then the raw file bytes
        // follow, then the closing boundary.
        sbHeader += "\r\n--" + BOUNDARY + "\r\n";
        sbHeader += "Content-Disposition: form-data; name=\"userfile\"; filename=\"" + readCallBackFileName + "\"\r\n";
        sbHeader += "Content-Type:application/octet-stream\r\n\r\n";
        MemoryStream memStream = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(memStream);
        bw.Write(Encoding.UTF8.GetBytes(sbHeader));//post头转成UTF8写入流
        FileStream fileStream = new FileStream(voiceLocalFilePath + "/" + roid_path + "/" + readCallBackFileName, FileMode.Open);
        BinaryReader br = new BinaryReader(fileStream);
        int fileLength = (int)br.BaseStream.Length;
        bw.Write(br.ReadBytes(fileLength));
        //将结束边界经过UTF-8处理后写入流
        bw.Write(Encoding.UTF8.GetBytes("\r\n--" + BOUNDARY + "--\r\n"));
        // The body is sent before the streams are closed. This works because MemoryStream.ToArray
        // returns a copy of the buffer.
        SendHttpRequest(memStream.ToArray());

        bw.Flush();
        bw.Close();
        fileStream.Flush();
        fileStream.Close();
    }


    /// <summary>
    /// Posts the same field set as formUpload, but with chatType "1" and no file part. The closing
    /// boundary follows right after the last field.
    /// </summary>
    public static void SendMsgData()
    {
        GameAlertManager.Instance.ShowLoading(true, true, 15f, () =>
        {
            string ftips = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "timeout");
            GameAlertManager.Instance.ShowFloatingTips(ftips);
        });

        Dictionary<string, string> dic = DealDictionaryMsg("1");

        string sbHeader = string.Empty;
        if (dic != null)
        {
            foreach (string key in dic.Keys)
            {
                string formdata = key;
                string value = string.Empty;
                if (dic[key] == null)
                {
                    continue;
                }
                else
                {
                    value = dic[key];
                    sbHeader += "\r\n--" + BOUNDARY + "\r\n";
                    sbHeader += "Content-Disposition: form-data; name=\"" + formdata + "\"\r\n\r\n";
                    sbHeader += value;
                }
            }
        }

        sbHeader += "\r\n--" + BOUNDARY + "--\r\n";
        SendHttpRequest(Encoding.UTF8.GetBytes(sbHeader));
    }

    /// <summary>
    /// Gathers the account, role, server and chat fields shared by both forms. The chatType
    /// argument becomes the "chatType" field.
    /// </summary>
    private static Dictionary<string, string> DealDictionaryMsg(string chatType)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("account", DataMgr.Instance.AccountData.Account);
        dic.Add("appid", FileSave.appId);
        dic.Add("serverId", FileSave.serverId);
        // The zone attribute is expected as "A-B". realServerId = A * 1000000 + B, so "3-25" gives
        // 3000025. int.Parse throws if either part is missing or not numeric.
        string notifyZoneString = (string)DataMgr.Instance.UserData.GetAttribute(UserData.NotiFyStatus.ZONEID);
        string[] zoneStrings = notifyZoneString.Split('-');
        int real = int.Parse(zoneStrings[0]) * 1000000 + int.Parse(zoneStrings[1]);
        dic.Add("realServerId", real +string.Empty);
        dic.Add("myRoleId", ""+DataMgr.Instance.UserData.RoleID);
        dic.Add("acceptRoleId", FileSave.acceptRoleId);
        dic.Add("channel", FileSave.channel);
        dic.Add("chatContent", FileSave.chatContent);
        dic.Add("chatType", chatType);
        dic.Add("serverData", FileSave.serverData);

        return dic;
    }

    /// <summary>
    /// Posts the body to test_voice_path with the shared Headers. The success handler parses the
    /// JSON reply; the failure handler reports false.
    /// </summary>
    public static void SendHttpRequest(byte[] chars)
    {
        AlltollHttpRequest.Request(test_voice_path,null,chars, Headers,
            (result) =>
            {

                var json = (SimpleJson.JsonObject)SimpleJson.SimpleJson.DeserializeObject(result.text);
                object value;
                // Only a string "1" counts as success, because a non-string status turns null
                // under the as cast.
                if(json.TryGetValue("status", out value) && value as string == "1")
                {
                    // CallBack is queued onto the main thread rather than invoked inside the
                    // handler.
                    GameAlertManager.Instance.QueueOnMainThread(() =>
                    {
                        CallBack(true);
                    });
                    object fname;
                    // If the server returns a filename that differs from the stored remote name,
                    // the name is stored. The local recording is then renamed to it, so later
                    // lookups by that name find the file.
                    if (json.TryGetValue("filename", out fname) && !fname.Equals(LocalUSpeakSender.romoteFileName))
                    {
                        LocalUSpeakSender.romoteFileName = fname as string;
                        reNameFile(LocalUSpeakSender.localFileName, LocalUSpeakSender.romoteFileName);
                    }
                }
                else
                {
                    GameAlertManager.Instance.QueueOnMainThread(() =>
                    {
                        CallBack(false);
                    });
                }
                // Hides the loading indicator raised by formUpload or SendMsgData.
                GameAlertManager.Instance.ShowLoading(false, false, 10f, null);
            },
            (result, a, b) =>
            {
                GameAlertManager.Instance.QueueOnMainThread(() =>
                {
                    CallBack(false);
                });
                GameAlertManager.Instance.ShowLoading(false, false, 10f, null);
                // After reporting failure, it calls the third argument the request layer passed to
                // this handler.
                b();
            }
        );
    }

    /// <summary>
    /// Holds the USpeaker passed to the most recent downloadFile call.
    /// </summary>
    static USpeaker uspeaker = null;

    public static void downloadFile(string fname,USpeaker uspeak,string role_id)
    {
        Debuger.Log("downloadFile");
        downloadReadCallBackFileName = fname;
        uspeaker = uspeak;
        // With fname "a.wav", the request URL is test_voice_path + "/a.wav".
        string reqUrl = test_voice_path + "/" + fname;

        AlltollHttpRequest.Request(reqUrl, null, null, null, (result) =>
        {
            // Saves the reply under the same name in the role folder, overwriting any old copy. No
            // failure handler is passed, so on failure isDownLoadDone keeps its previous value.
            WriteFile(result.bytes, fname);
            isDownLoadDone = true;
        },null);

    }

    private static string mGCloudVoiceAppID = "YOUR_GCLOUD_VOICE_APP_ID";
    private static string mGCloudVoiceAppKey = "YOUR_GCLOUD_VOICE_APP_KEY";

    private static gcloud_voice.IGCloudVoice m_voiceengine = null;
    /// <summary>
    /// Created on first access, given the app ID, key and device identifier, and initialised. Later
    /// accesses return the same engine.
    /// </summary>
    public static gcloud_voice.IGCloudVoice Voiceengine
    {
        get
        {
            if (m_voiceengine == null)
            {
                gcloud_voice.GCloudVoiceEngine engine = new gcloud_voice.GCloudVoiceEngine();
                engine.SetAppInfo(mGCloudVoiceAppID, mGCloudVoiceAppKey, SystemInfo.deviceUniqueIdentifier);
                engine.Init();
                m_voiceengine = engine;
            }
            return m_voiceengine;
        }
    }
}
