/*
 * Builds a sign-in menu from its layout file and wires the login button to Login with the text of
 * the two input fields. Login sends the account, the password and the stored login type through
 * DataMgr's login data. Its callback parses the reply's XML content into a LoginMessage and then
 * either notifies the player or hands the message on. Close is called before LoginSuccess is
 * raised.
 */
using CommonUnity3D.UGUIEditor.UI;
using XmdsBattleClient.Client;

/// <summary>
/// Sign-in with account and password. A reply with status "1" (or "208", activation needed) is a
/// success and goes to LoginSuccess; otherwise the reply's message is shown and the menu stays.
/// </summary>
public class LoginOfficial : MenuBaseU
{
    public delegate void OnLoginSuccess(LoginMessage msg);
    public OnLoginSuccess LoginSuccess;

    private HZTextInput mAccountInput;
    private HZTextInput mPasswordInput;

    private LoginOfficial() : base("MenuBase")
    {
    }

    public static LoginOfficial Create()
    {
        LoginOfficial ret = new LoginOfficial();
        // OnInit here returns true on every path, so Create yields a menu even when the layout
        // file failed to load.
        if (ret.OnInit())
        {
            return ret;
        }
        return null;
    }

    protected override bool OnInit()
    {
        // Without its layout the menu still signs in through Login.
        if (InitWithXml("xml/login/login_official.gui.xml"))
        {
            mAccountInput = mRoot.FindChildByEditName("ti_account", true) as HZTextInput;
            mPasswordInput = mRoot.FindChildByEditName("ti_password", true) as HZTextInput;
            HZTextButton btnLogin = mRoot.FindChildByEditName("btn_login", true) as HZTextButton;
            if (btnLogin != null)
            {
                btnLogin.TouchClick = (sender) =>
                {
                    // A missing input field passes null, which Login treats like an empty account.
                    Login(mAccountInput == null ? null : mAccountInput.Text, mPasswordInput == null ? null : mPasswordInput.Text);
                };
            }
        }
        return true;
    }

    public void Login(string account, string password)
    {
        // Only the account is checked here; an empty or null password is sent as it is.
        if (string.IsNullOrEmpty(account))
        {
            GameAlertManager.Instance.ShowNotify(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "accountEmpty"));
            return;
        }
        DataMgr.Instance.LoginData.GetLoginData(account, password, DataMgr.Instance.AccountData.LoginType, (HttpRequest.ResponseData result) =>
        {
            LoginMessage msg = null;
            // A transport error leaves msg null and shows the same notice as a body that does not
            // parse.
            if (result.Result == HttpRequest.ErrorCode.None)
            {
                msg = Pomelo.DotNetClient.HttpMsgUtils.ParseXmlString<LoginMessage>(result.Content);
            }
            if (msg == null)
            {
                GameAlertManager.Instance.ShowNotify(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "loginFailed"));
            }
            else if (msg.Status == "1" || msg.Status == "208")
            {
                // Close runs first, so a handler that opens the next menu does not find this one
                // still on screen.
                Close();
                if (LoginSuccess != null)
                {
                    LoginSuccess(msg);
                }
            }
            else
            {
                GameAlertManager.Instance.ShowNotify(msg.Message);
            }
        });
    }
}
