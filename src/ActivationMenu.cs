/// <summary>
/// Shows an activation-code dialog for one account: the player types or pastes a code, and it is
/// sent through LoginData.GetActivationData along with the app id, channel, login type, OS type and
/// logic version. The reply is parsed as XML. Create builds the menu and runs OnInit, which loads
/// the layout and then wires the buttons, so the handlers exist only on a menu returned by Create.
/// A reply with Status "1" shows a success notice, raises ActivationSuccess and closes the menu.
/// Any other parsed reply shows its Message, if it has one.
/// </summary>
public class ActivationMenu : MenuBaseU
{
	public delegate void OnActivationSuccess ();
	/// <summary>
	/// Raised once on a successful activation, before the menu closes; it may be left unset, and
	/// the invocation checks for null.
	/// </summary>
	public OnActivationSuccess ActivationSuccess;
	string mAccount = null;
	string mUrl = null;
	private CommonUnity3D.UGUIEditor.UI.HZTextInput mCodeInput;
	private ActivationMenu( string account, string url ) : base( "MenuBase" )
	{
		mAccount = account;
		mUrl = url;
	}
	public static ActivationMenu Create( string account, string url)
	{
		ActivationMenu ret = new ActivationMenu(account,url);
		if(null != ret && ret.OnInit () )
		{
			return ret;
		}
		return null;
	}
	protected override bool OnInit ()
	{
		this.InitWithXml("xml/login/activationcode_main.gui.xml");
		InitCompment();
		return true;
	}
	void InitCompment()
	{
		mCodeInput = mRoot.FindChildByEditName("ti_write", true) as CommonUnity3D.UGUIEditor.UI.HZTextInput;

		CommonUnity3D.UGUIEditor.UI.HZTextButton btn_close = mRoot.FindChildByEditName("btn_close",true) as CommonUnity3D.UGUIEditor.UI.HZTextButton;
		if(btn_close != null)
			btn_close.TouchClick = (sender) => {
			Close();
		};
		CommonUnity3D.UGUIEditor.UI.HZTextButton btn_receive = mRoot.FindChildByEditName("btn_receive", true) as CommonUnity3D.UGUIEditor.UI.HZTextButton;
		if(btn_receive != null)
			btn_receive.TouchClick = (sender) => {
			SDK.SDKWrapper.Instance.OpenURL(mUrl);
		};

		CommonUnity3D.UGUIEditor.UI.HZTextButton btn_paste = mRoot.FindChildByEditName("btn_paste", true) as CommonUnity3D.UGUIEditor.UI.HZTextButton;
		if(btn_paste != null)
			btn_paste.TouchClick = (sender) => {
			mCodeInput.Input.Text = PlatformMgr.GetPasteboard();
		};
	
		CommonUnity3D.UGUIEditor.UI.HZTextButton btn_yes = mRoot.FindChildByEditName("btn_yes", true) as CommonUnity3D.UGUIEditor.UI.HZTextButton;
		if(btn_yes != null)
			btn_yes.TouchClick = (sender) => {
			// Only a null or empty code is rejected here; any other text, including whitespace, is
			// sent to the server.
			if (string.IsNullOrEmpty(mCodeInput.Text))
			{
				string notice = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "notactive");
				GameAlertManager.Instance.ShowNotify(notice);
			}
			else
			{
				DoActivation();
			}
		};
	}
	void DoActivation()
	{
		string activationCode = mCodeInput.Text;
		int appid = (int)SDK.SDKWrapper.Instance.AppId;
		int channel = (int)SDK.SDKWrapper.Instance.Channel;
		int logicOS =  PublicConst.OSType;
		int logicVer = PublicConst.LogicVersion;
		int logintype = DataMgr.Instance.AccountData.LoginType; 
		DataMgr.Instance.LoginData.GetActivationData(activationCode, mAccount, appid, channel, logintype, logicOS, logicVer,
 		(HttpRequest.ResponseData result) => {
			// Only a transport result of None is handled; for any other code this callback shows
			// nothing and the menu stays open.
			if(result.Result == HttpRequest.ErrorCode.None)
			{
				XmdsBattleClient.Client.ActivationMessage resp = Pomelo.DotNetClient.HttpMsgUtils.ParseXmlString<XmdsBattleClient.Client.ActivationMessage>(result.Content);
				if (resp != null)
				{
					// Success requires Status to be exactly the string "1"; a reply with another
					// status and no Message leaves the menu open with no notice.
					if(		!string.IsNullOrEmpty(resp.Status) &&
					   		resp.Status.Equals("1"))
					{
						
						string notice = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "activatesuccess");
						GameAlertManager.Instance.ShowNotify(notice);

						if (null != ActivationSuccess)
						{
							ActivationSuccess();
						}

						Close();
					}
					else
					{
						if(!string.IsNullOrEmpty(resp.Message))
						{
							GameAlertManager.Instance.ShowNotify(resp.Message);
						}
					}
				}
			}
		});
	}
}
