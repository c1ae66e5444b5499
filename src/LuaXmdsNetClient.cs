using XmdsBattleClientBot.XmdsBot;

/// <summary>
/// The network client that Lua scripts use once a scene runs over the network; GameGlobal steps it
/// every frame so that replies to script requests arrive on the main loop.
/// </summary>
public static class LuaXmdsNetClient
{
    public static XmdsNetClient NetClient { get; private set; }

    public static void initXmdsNetClient(XmdsNetClient client)
    {
        NetClient = client;
    }

    public static void Update()
    {
        if (NetClient != null && NetClient != XmdsNetManage.Instance.NetClient)
        {
            NetClient.Update();
        }
    }
}
