/*
 * Builds the server list screen from its gui layout, labels one button per server and sends a
 * click through ChooseServer, which closes the menu and then raises EnterServer. The constructor
 * is private, so menus come from Create, which returns null only when OnInit reports failure.
 */
using CommonUnity3D.UGUIEditor.UI;

/// <summary>
/// The full server list; choosing a server closes the list and hands the server to EnterServer.
/// </summary>
public class ServerListMenu : MenuBaseU
{
    public delegate void OnEnterServer(ServerInfo server);
    public OnEnterServer EnterServer;

    public ServerList List { get; private set; }

    private ServerListMenu(ServerList list) : base("MenuBase")
    {
        List = list;
    }

    public static ServerListMenu Create(ServerList list)
    {
        ServerListMenu ret = new ServerListMenu(list);
        if (ret.OnInit())
        {
            return ret;
        }
        return null;
    }

    protected override bool OnInit()
    {
        if (InitWithXml("xml/login/login_serverlist.gui.xml"))
        {
            HZTextButton btnClose = mRoot.FindChildByEditName("btn_close", true) as HZTextButton;
            if (btnClose != null)
            {
                btnClose.TouchClick = (sender) => Close();
            }
            // One button a server, named after its index in the list: btn_server1, btn_server2, ...
            for (int i = 0; List != null && i < List.Servers.Count; i++)
            {
                ServerInfo server = List.Servers[i];
                HZTextButton btn = mRoot.FindChildByEditName("btn_server" + (i + 1), true) as HZTextButton;
                if (btn != null)
                {
                    btn.Text = server.ServerName;
                    // server is declared inside the loop body, so each lambda captures its own
                    // entry rather than the last one in the list.
                    btn.TouchClick = (sender) => ChooseServer(server);
                }
            }
        }
        // True comes back even when the layout fails to load, so Create still returns the menu
        // then.
        return true;
    }

    public void ChooseServer(ServerInfo server)
    {
        Close();
        if (EnterServer != null)
        {
            EnterServer(server);
        }
    }
}
