/*
 * Loads the team and quest layout into a full-screen holder node, anchors it to the left of the
 * HUD and gives its two canvases to TeamHud and QuestHud. The constructor subscribes to two menu
 * events and attaches to UserData. Those events switch the panel's visibility off and back on.
 * Clear with reLogin removes exactly those three registrations, so any new subscription added in
 * the constructor needs a matching removal there.
 */
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;

/// <summary>
/// The team and quest panel of the HUD (layout with the canvases cvs_team and cvs_quest). It hides
/// while the function entry menu is open and follows the player's data.
/// </summary>
public class TeamQuestHud : DisplayNode, IObserver<UserData>
{
    private const string FILE_PATH = "xml/hud/teamquest.gui.xml";

    public HZRoot Root { get; private set; }
    public TeamHud Team { get; private set; }
    public QuestHud Quest { get; private set; }

    public TeamQuestHud() : base("TeamQuestHud")
    {
        Enable = false;
        EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(this);
        Root = XmdsUISystem.CreateFromFile(FILE_PATH) as HZRoot;
        // If the layout fails to load, Team and Quest stay null, which is why Clear checks them
        // before use.
        if (Root != null)
        {
            AddChild(Root);
            HudManagerU.Instance.InitAnchorWithNode(Root, HudManagerU.HUD_LEFT);
            HudManagerU.Instance.AddHudUI(Root, "TeamQuestHud");
            Team = new TeamHud(Root.FindChildByEditName<HZCanvas>("cvs_team", true));
            Quest = new QuestHud(Root.FindChildByEditName<HZCanvas>("cvs_quest", true));
        }
        EventManager.Subscribe("Event.Menu.OpenFuncEntryMenu", OnOpenFuncEntryMenu);
        EventManager.Subscribe("Event.Menu.CloseFuncEntryMenuCb", OnCloseFuncEntryMenu);
        DataMgr.Instance.UserData.AttachObserver(this);
    }

    public void OnOpenFuncEntryMenu(EventManager.ResponseData res)
    {
        Visible = false;
    }

    public void OnCloseFuncEntryMenu(EventManager.ResponseData res)
    {
        Visible = true;
    }

    /// <summary>
    /// Takes no action for any status and returns false.
    /// </summary>
    public bool Notify(long status, UserData subject)
    {
        return false;
    }

    public void BeforeDetach(UserData subject)
    {
    }

    public void BeforeAttach(UserData subject)
    {
    }

    public void Clear(bool reLogin)
    {
        if (Team != null) Team.Clear(reLogin);
        if (Quest != null) Quest.Clear(reLogin);
        // The child panels are cleared on every call, but the event and observer registrations are
        // removed only on re-login, so after a plain clear the panel keeps reacting to the menu
        // events.
        if (reLogin)
        {
            EventManager.Unsubscribe("Event.Menu.OpenFuncEntryMenu", OnOpenFuncEntryMenu);
            EventManager.Unsubscribe("Event.Menu.CloseFuncEntryMenuCb", OnCloseFuncEntryMenu);
            DataMgr.Instance.UserData.DetachObserver(this);
        }
    }
}
