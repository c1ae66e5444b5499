// Stand-in for the platform SDK (plain stand-in: no store, no account service). Nobody signs in and every payment answers unpaid,
// unless a test sets SDKWrapper.Instance.sdkInterface.LoginAnswer / PayAnswer. Answers reach the caller at once, through the
// SDKWrapper delegates and SDKCallBack (which hands pay and logout results to the Lua functions GlobalHooks.OnPayResult / GlobalHooks.OnLogout).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SDK
{
    public class LoginResult
    {
        public string sdkUserID;
        public string sdkUsername;
        public string token;
        public override string ToString() => SimpleJson.SimpleJson.SerializeObject(new Dictionary<string, object> { { "sdkUserID", sdkUserID }, { "sdkUsername", sdkUsername }, { "token", token } });
    }

    /// The answers of the stand-in platform. Only a test's own code sets them.
    public class SDKInterface
    {
        public LoginResult LoginAnswer;
        public bool PayAnswer;
        public string Refusal = "platform SDK not available";
        public readonly List<string> Calls = new List<string>();
    }

    public class UserExtraData
    {
    }

    public class PayParams
    {
        public string productId;
        public string productName;
        public string productFullName;
        public string sdkUserID;
        public int price;
        public int buyNum;
        public int coinNum;
        public string serverId;
        public string serverName;
        public string roleId;
        public string roleName;
        public int roleLevel;
        public string vip;
        public string extension;

        public SimpleJson.JsonObject GetData()
        {
            return new SimpleJson.JsonObject
            {
                { "productId", productId }, { "productName", productName }, { "productFullName", productFullName },
                { "sdkUserID", sdkUserID }, { "price", price }, { "buyNum", buyNum }, { "coinNum", coinNum },
                { "serverId", serverId }, { "serverName", serverName }, { "roleId", roleId }, { "roleName", roleName },
                { "roleLevel", roleLevel }, { "vip", vip }, { "extension", extension },
            };
        }
        public string toJsonString() => SimpleJson.SimpleJson.SerializeObject(GetData());
    }

    public class SDKWrapper
    {
        public delegate void DelegateFail(string msg);
        public delegate void DelegateInitSuccess();
        public delegate void DelegateLoginSuccess(LoginResult result);

        static SDKWrapper s_instance;
        public static SDKWrapper Instance => s_instance ??= new SDKWrapper();

        public DelegateFail onInitFailed;
        public DelegateInitSuccess onInitSuccess;
        public DelegateLoginSuccess onLoginSuccess;
        public DelegateFail onLoginFailed;
        public SDKInterface sdkInterface = new SDKInterface();
        public string checkAppUpdateResult;
        public string channelUsername;
        public string sdkChannelId = "0";
        public int AppId => 0;
        public int Channel => 0;
        public string MacAddr => "00:00:00:00:00:00";
        public bool IsUseSDKExit => false;
        public string SDKUserID { get; set; }
        public int LoginType { get; set; }
        public bool Inited { get; private set; }
        public bool SessionOpened { get; private set; }
        public string LastURL { get; private set; }
        public PayParams LastPay { get; private set; }
        bool m_voiceLocal = true, m_voiceRemote = true;

        SDKInterface Answers => sdkInterface ??= new SDKInterface();
        void Note(string call) => Answers.Calls.Add(call);

        public bool IsNeedOrderID() => false;
        public void load() => Note("load");
        public void init()
        {
            Note("init");
            Inited = true;
            onInitSuccess?.Invoke();
        }
        public void Login() => LoginCustom(null);
        public void LoginCustom(string customData)
        {
            Note("Login");
            var a = Answers.LoginAnswer;
            if (!Inited || a == null)
            {
                onLoginFailed?.Invoke(Inited ? Answers.Refusal : "not initialised");
                return;
            }
            SDKUserID = a.sdkUserID;
            channelUsername = a.sdkUsername;
            onLoginSuccess?.Invoke(a);
        }
        public void SwitchAccount() { Logout(); Login(); }
        public bool HasAccountCenter() => false;
        public void ShowAccountCenter() => Note("ShowAccountCenter");
        public void SubmitExtraData(UserExtraData data) => Note("SubmitExtraData");
        public bool supportShare(string platform) => false;
        public void shareTo(string platform, string content) => Note("shareTo");
        public void share(string content) => Note("share");
        public void Logout()
        {
            Note("Logout");
            if (SDKUserID == null) return;
            SDKUserID = null;
            SDKCallBack.Deliver("GlobalHooks.OnLogout");
        }
        public void Pay(PayParams data)
        {
            Note("Pay");
            LastPay = data;
            bool paid = data != null && SDKUserID != null && Answers.PayAnswer;
            SDKCallBack.Deliver("GlobalHooks.OnPayResult", paid, paid ? data.toJsonString() : Answers.Refusal);
        }
        public void Exit() => Note("Exit");
        public void SessionOpen() => SessionOpened = true;
        public void SessionClose() => SessionOpened = false;
        public void CompleteTransaction(string orderId) => Note("CompleteTransaction");
        public void startPush(string alias) => Note("startPush");
        public int getChannel() => Channel;
        public string getChannelName() => "local";
        public void OpenURL(string url) { LastURL = url; Note("OpenURL"); }
        public void NativeLog(string msg) => Debug.Log(msg);
        public void Reboot() => Note("Reboot");
        public void SetDebugMode(bool debug, int level) { }
        public bool HasPluginVoice() => false;
        public void JoinVoiceChannel(string channel, string uid, string token) => Note("JoinVoiceChannel");
        public void LeaveVoiceChannel() => Note("LeaveVoiceChannel");
        public bool IsEnableVoiceLocalAudio() => m_voiceLocal;
        public bool IsEnableVoiceRemoteAudio() => m_voiceRemote;
        public void SetEnableVoiceLocalAudio(bool b) => m_voiceLocal = b;
        public void SetEnableVoiceRemoteAudio(bool b) => m_voiceRemote = b;
    }

    /// Receiver of the platform's answers; the stand-in delivers pay and logout results to Lua functions of that name when the script defines them.
    public class SDKCallBack : MonoBehaviour
    {
        public static event Action<string, object[]> OnAnswer;

        internal static void Deliver(string luaFunc, params object[] args)
        {
            OnAnswer?.Invoke(luaFunc, args);
            var mgr = LuaScriptMgr.Instance;
            if (mgr != null && mgr.IsFuncExists(luaFunc)) mgr.CallLuaFunction(luaFunc, args);
        }
    }
}
