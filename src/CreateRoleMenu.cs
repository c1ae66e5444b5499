/*
 * Create builds the menu and runs OnInit, which loads the layout and wires the create, back and
 * profession buttons. A profession button changes Pro but keeps the current Sex. Creating passes
 * the trimmed name with Pro and Sex to LoginData.GetCreateRoleData, and its reply closes the menu
 * and hands the new player's id to EnterScene. Back closes the menu and hands OnGoBack an empty
 * list.
 */
using System.Collections.Generic;
using CommonUnity3D.UGUIEditor.UI;
using pomelo.player;

/// <summary>
/// Role creation: choose a profession and sex, type a name and create; the new role enters the
/// game at once. An empty name is refused before anything is sent.
/// </summary>
public class CreateRoleMenu : MenuBaseU
{
    public delegate void OnEnterScene(string playerId);
    public delegate void OnGoBackEvent(List<PlayerBasic> players);
    public OnEnterScene EnterScene;
    public OnGoBackEvent OnGoBack;

    public int Pro { get; private set; }
    public int Sex { get; private set; }
    private HZTextInput mNameInput;

    private CreateRoleMenu(LoginAnimeScene scene) : base("MenuBase")
    {
        // Profession 1 is the default, so creating before any choice uses it; Sex starts at 0.
        Pro = 1;
    }

    public static CreateRoleMenu Create(LoginAnimeScene scene)
    {
        CreateRoleMenu ret = new CreateRoleMenu(scene);
        if (ret.OnInit())
        {
            return ret;
        }
        return null;
    }

    protected override bool OnInit()
    {
        if (InitWithXml("xml/login/login_createrole.gui.xml"))
        {
            mNameInput = mRoot.FindChildByEditName("ti_name", true) as HZTextInput;
            HZTextButton btnCreate = mRoot.FindChildByEditName("btn_create", true) as HZTextButton;
            if (btnCreate != null)
            {
                // The text is read at click time; a missing input field passes null, which
                // CreateRole refuses.
                btnCreate.TouchClick = (sender) => CreateRole(mNameInput == null ? null : mNameInput.Text);
            }
            HZTextButton btnBack = mRoot.FindChildByEditName("btn_back", true) as HZTextButton;
            if (btnBack != null)
            {
                btnBack.TouchClick = (sender) => GoBack();
            }
            // One button a profession: btn_pro1, btn_pro2, ...
            for (int pro = 1; ; pro++)
            {
                // A copy is made for each iteration because lambdas capture the for variable
                // itself; without p, every button would pass the value pro has after the loop.
                int p = pro;
                HZTextButton btn = mRoot.FindChildByEditName("btn_pro" + pro, true) as HZTextButton;
                if (btn == null) break;
                btn.TouchClick = (sender) => SelectPro(p, Sex);
            }
        }
        return true;
    }

    public void SelectPro(int pro, int sex)
    {
        Pro = pro;
        Sex = sex;
    }

    public void CreateRole(string name)
    {
        // A name of only spaces, such as "   ", is refused like an empty one.
        if (string.IsNullOrEmpty(name) || name.Trim().Length == 0)
        {
            GameAlertManager.Instance.ShowNotify(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.LOGIN, "nameEmpty"));
            return;
        }
        DataMgr.Instance.LoginData.GetCreateRoleData(Pro, Sex, name.Trim(), (pomelo.connector.CreatePlayerResponse msg) =>
        {
            Close();
            if (EnterScene != null)
            {
                EnterScene(msg.s2c_player.id);
            }
        });
    }

    public void GoBack()
    {
        Close();
        if (OnGoBack != null)
        {
            OnGoBack(new List<PlayerBasic>());
        }
    }
}
