/*
 * Builds the login menu from its XML layout and connects its two buttons to the OpenServerList and
 * EnterGame delegates, which the owner assigns after Create. The current server comes from
 * SetServerList or SetServer and is written into the lb_servername label. Enter reads that server
 * to choose between opening the list and entering the game. FadeIn and FadeOut either set the
 * menu's alpha at once or queue a FadeAction that runs over time.
 */
using CommonUnity3D.UGUIAction;
using CommonUnity3D.UGUIEditor.UI;

/// <summary>
/// The title menu: the chosen server and the button that enters it; the server name opens the
/// full server list.
/// </summary>
public class EnterGameMenu : MenuBaseU
{
    public delegate void OnOpenServerList();
    public delegate void OnEnterGame(ServerInfo server);
    public OnOpenServerList OpenServerList;
    public OnEnterGame EnterGame;

    public ServerInfo CurServer { get; private set; }

    /// <summary>
    /// Private, so a menu can only be made through Create, which runs OnInit before returning it.
    /// </summary>
    private EnterGameMenu() : base("MenuBase")
    {
    }

    public static EnterGameMenu Create(ServerList list)
    {
        EnterGameMenu ret = new EnterGameMenu();
        if (ret.OnInit())
        {
            // A null list leaves CurServer null, so the first Enter opens the server list instead
            // of entering.
            if (list != null) ret.SetServerList(list);
            return ret;
        }
        return null;
    }

    /// <summary>
    /// Returns true whether or not the layout loads. Each button is connected only when the layout
    /// loads and that button is found. The click lambdas read the delegates when clicked, so the
    /// delegates may be set after Create.
    /// </summary>
    protected override bool OnInit()
    {
        if (InitWithXml("xml/login/login_entergame.gui.xml"))
        {
            HZTextButton btnServer = mRoot.FindChildByEditName("btn_server", true) as HZTextButton;
            if (btnServer != null)
            {
                btnServer.TouchClick = (sender) => { if (OpenServerList != null) OpenServerList(); };
            }
            HZTextButton btnEnter = mRoot.FindChildByEditName("btn_entergame", true) as HZTextButton;
            if (btnEnter != null)
            {
                btnEnter.TouchClick = (sender) => Enter();
            }
        }
        return true;
    }

    /// <summary>
    /// Picks the server entered last, else the first recommended one.
    /// </summary>
    public void SetServerList(ServerList list)
    {
        ServerInfo server = list.GetLastLoginServer();
        // With no last server, the first recommended one is used; a null result leaves the label
        // as it was.
        SetServer(server ?? list.GetRecomServerByIndex(0));
    }

    public void SetServer(ServerInfo server)
    {
        CurServer = server;
        if (server != null)
        {
            SetLabelText(mRoot ?? this, "lb_servername", server.ServerName);
        }
    }

    /// <summary>
    /// Without a chosen server the list opens instead.
    /// </summary>
    public void Enter()
    {
        if (CurServer == null)
        {
            if (OpenServerList != null) OpenServerList();
        }
        else if (EnterGame != null)
        {
            EnterGame(CurServer);
        }
    }

    public void FadeOut(float duration)
    {
        Fade(0f, duration);
    }

    public void FadeIn(float duration)
    {
        Fade(1f, duration);
    }

    private void Fade(float alpha, float duration)
    {
        // A zero or negative duration sets the alpha at once and queues no action.
        if (duration <= 0f)
        {
            Alpha = alpha;
            return;
        }
        FadeAction fade = new FadeAction();
        fade.TargetAlpha = alpha;
        fade.Duration = duration;
        AddAction(fade);
    }
}
