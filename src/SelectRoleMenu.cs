/*
 * Lets the player choose one of the account's roles. Create builds the menu and runs OnInit, which
 * loads the layout, wires the four action buttons and gives each role a button named by its
 * position. Clicking a role button only stores its index, and enter and delete both act on
 * Selected. The menu works on its own copy of the role list: deletions shrink it and GoBack hands
 * it out. Creating a role closes this menu and opens CreateRoleMenu, which forwards its enter and
 * back callbacks to this menu's.
 */
using System.Collections.Generic;
using CommonUnity3D.UGUIEditor.UI;
using pomelo.player;

/// <summary>
/// The roles of the account on the entered server: choose one and enter the game with it, delete
/// one (through DeleteRoleMenu), create a new one or go back to the title.
/// </summary>
public class SelectRoleMenu : MenuBaseU
{
    public delegate void OnEnterScene(string playerId);
    public delegate void OnGoBackEvent(List<PlayerBasic> players);
    public OnEnterScene EnterScene;
    public OnGoBackEvent OnGoBack;

    public List<PlayerBasic> Players { get; private set; }
    /// <summary>
    /// This defaults to 0, so the first role is selected before any click.
    /// </summary>
    public int SelectedIndex { get; private set; }
    private LoginAnimeScene mScene;

    private SelectRoleMenu(LoginAnimeScene scene, List<PlayerBasic> players) : base("MenuBase")
    {
        mScene = scene;
        // The list is copied, so removals in OnRoleDeleted leave the caller's list untouched.
        Players = new List<PlayerBasic>(players);
    }

    public static SelectRoleMenu Create(LoginAnimeScene scene, List<PlayerBasic> players)
    {
        SelectRoleMenu ret = new SelectRoleMenu(scene, players);
        if (ret.OnInit())
        {
            return ret;
        }
        return null;
    }

    public PlayerBasic Selected
    {
        // This is null whenever the index is out of range, for example -1 after every role is
        // gone. EnterGame and DeleteRole then do nothing.
        get { return SelectedIndex >= 0 && SelectedIndex < Players.Count ? Players[SelectedIndex] : null; }
    }

    protected override bool OnInit()
    {
        if (InitWithXml("xml/login/login_selectrole.gui.xml"))
        {
            Bind("btn_entergame", EnterGame);
            Bind("btn_delete", DeleteRole);
            Bind("btn_create", CreateRole);
            Bind("btn_back", GoBack);
            // One button a role, named after its index in the list: btn_role1, btn_role2, ...
            for (int i = 0; i < Players.Count; i++)
            {
                // The index is copied on each pass because all iterations of a for loop share one
                // variable. Without the copy, every lambda would see Players.Count.
                int index = i;
                // Buttons are found by name. A role with no matching button in the layout gets
                // none, and layout buttons beyond the role count keep their own text and get no
                // click handler.
                HZTextButton btn = mRoot.FindChildByEditName("btn_role" + (i + 1), true) as HZTextButton;
                if (btn != null)
                {
                    btn.Text = Players[i].name;
                    btn.TouchClick = (sender) => Select(index);
                }
            }
        }
        return true;
    }

    private void Bind(string name, System.Action action)
    {
        HZTextButton btn = mRoot.FindChildByEditName(name, true) as HZTextButton;
        if (btn != null)
        {
            btn.TouchClick = (sender) => action();
        }
    }

    public void Select(int index)
    {
        SelectedIndex = index;
    }

    public void EnterGame()
    {
        PlayerBasic player = Selected;
        if (player != null && EnterScene != null)
        {
            EnterScene(player.id);
        }
    }

    public void DeleteRole()
    {
        PlayerBasic player = Selected;
        if (player == null)
        {
            return;
        }
        DeleteRoleMenu menu = DeleteRoleMenu.Create(player.id);
        if (menu != null)
        {
            // DeleteRoleMenu reports back through OnRoleDeleted with the id of the removed role.
            menu.RoleDelete = OnRoleDeleted;
            MenuMgrU.Instance.AddMenu(menu, 1);
        }
    }

    /// <summary>
    /// Drops the deleted role; with none left, role creation opens in place of this menu.
    /// </summary>
    public void OnRoleDeleted(string playerId)
    {
        Players.RemoveAll(p => p.id == playerId);
        // Example: with roles [A,B,C] and index 2, deleting C leaves a count of 2, so the index
        // becomes 1 and B is selected. Deleting the last role leaves index -1.
        if (SelectedIndex >= Players.Count)
        {
            SelectedIndex = Players.Count - 1;
        }
        if (Players.Count == 0)
        {
            CreateRole();
        }
    }

    public void CreateRole()
    {
        CreateRoleMenu menu = CreateRoleMenu.Create(mScene);
        menu.EnterScene = playerId => { if (EnterScene != null) EnterScene(playerId); };
        // The back callback passes this menu's Players and ignores the list CreateRoleMenu hands
        // over.
        menu.OnGoBack = players => { if (OnGoBack != null) OnGoBack(Players); };
        Close();
        MenuMgrU.Instance.AddMenu(menu, 1);
    }

    public void GoBack()
    {
        Close();
        if (OnGoBack != null)
        {
            OnGoBack(Players);
        }
    }
}
