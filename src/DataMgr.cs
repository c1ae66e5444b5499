/// <summary>
/// Holds the client's data stores: the account, the sign-in steps and the player data the server
/// sends. InitNetWork hooks the stores to the server's pushes.
/// </summary>
public class DataMgr
{
    private static DataMgr mInstance;
    public static DataMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new DataMgr();
            }
            return mInstance;
        }
    }

    public AccountData AccountData { get; private set; }
    public LoginData LoginData { get; private set; }
    public UserData UserData { get; private set; }
    public QuestManager QuestManager { get; private set; }
    public RegionManager RegionManager { get; private set; }
    public NPCManager NPCManager { get; private set; }
    public FlagPushData FlagPushData { get; private set; }
    public TeamData TeamData { get; private set; }
    public MessageData MessageData { get; private set; }
    public AutoSettingData AutoSettingData { get; private set; }
    public AutoSettingData PetAutoSettingData { get; set; }

    public DataMgr()
    {
        AccountData = new AccountData();
        LoginData = new LoginData();
        UserData = new UserData();
        QuestManager = new QuestManager();
        RegionManager = new RegionManager();
        NPCManager = new NPCManager();
        FlagPushData = new FlagPushData();
        TeamData = new TeamData();
        MessageData = new MessageData();
        AutoSettingData = new AutoSettingData();
        PetAutoSettingData = new AutoSettingData();
        TeamData.AttachObserver(MessageData);
    }

    private object mHookedSocket;

    /// <summary>
    /// Hooks every store to the pushes of the game socket; call it once the net client exists
    /// and before the player is bound. A second call on the same socket does nothing.
    /// </summary>
    public void InitNetWork()
    {
        if (XmdsNetManage.Instance.NetClient != null)
        {
            if (mHookedSocket == XmdsNetManage.Instance.NetClient.GameSocket)
                return;
            mHookedSocket = XmdsNetManage.Instance.NetClient.GameSocket;
        }
        UserData.InitNetWork();
        QuestManager.InitNetWork();
        FlagPushData.InitNetWork();
        TeamData.InitNetWork();
        MessageData.InitNetWork();
    }

    public void Update(float deltaTime)
    {
        TeamData.Update(deltaTime);
        MessageData.Update(deltaTime);
    }

    /// <summary>
    /// reLogin drops what belonged to the player that was bound.
    /// </summary>
    public void Clear(bool reLogin)
    {
        UserData.Clear(reLogin);
        QuestManager.Clear(reLogin);
        NPCManager.Clear(reLogin);
        FlagPushData.Clear(reLogin);
        TeamData.Clear(reLogin);
        MessageData.Clear(reLogin);
        TeamData.AttachObserver(MessageData);
    }
}
