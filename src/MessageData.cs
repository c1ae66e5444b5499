using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Messages waiting for the player: mail, invitations and applications (team, friend, trade,
/// ally, legion) and unread chat. Observers get AddMsg or RemoveMsg.
/// </summary>
public class MessageData : ISubject<MessageData>, IObserverExt<TeamData>
{
    public enum MsgType
    {
        MailReceive = 1,
        TeamInvite = 2,
        TeamApply = 3,
        FriendInvite = 4,
        FubenFriendInvite = 5,
        TradeInvite = 6,
        AllyInvite = 7,
        LegionApply = 8,
        TeamChatMsg = 9,
        LegionChatMsg = 10,
        AllyChatMsg = 11,
    }

    public enum NotiFyStatus : long
    {
        AddMsg = 1,
        RemoveMsg = 1 << 1,
        ALL = long.MaxValue,
    }

    /// <summary>
    /// The answers RequestMessageResult sends.
    /// </summary>
    public const int RESULT_REFUSE = 0;
    public const int RESULT_ACCEPT = 1;

    public class Message
    {
        public string Id;
        public MsgType Type;
        public string Content;
    }

    private List<Message> mMessages = new List<Message>();
    private int mSimulationId;
    private ObserverSet<MessageData> mObservers = new ObserverSet<MessageData>();

    public void InitNetWork()
    {
        if (XmdsNetManage.Instance.IsNet)
        {
            XmdsNetManage.Instance.NetClient.GameSocket.onMessageEventPush(msg =>
            {
                AddMessage(new Message { Id = msg.s2c_id, Type = (MsgType)msg.s2c_type, Content = msg.s2c_content });
            });
        }
    }

    private void AddMessage(Message m)
    {
        // A message arriving again replaces the old one.
        mMessages.RemoveAll(x => x.Id == m.Id && x.Type == m.Type);
        mMessages.Add(m);
        Notify((long)NotiFyStatus.AddMsg);
    }

    /// <summary>
    /// Adds a message made on this side, for a preview without the server.
    /// </summary>
    public void AddSimulationMessage(MsgType type)
    {
        mSimulationId++;
        AddMessage(new Message { Id = "sim" + mSimulationId, Type = type, Content = type.ToString() });
    }

    public void RemoveMessage(string id, int type)
    {
        if (mMessages.RemoveAll(x => x.Id == id && (int)x.Type == type) > 0)
            Notify((long)NotiFyStatus.RemoveMsg);
    }

    public void RemoveList(MsgType type)
    {
        if (mMessages.RemoveAll(x => x.Type == type) > 0)
            Notify((long)NotiFyStatus.RemoveMsg);
    }

    public int GetMessageCount(MsgType type)
    {
        int n = 0;
        foreach (var m in mMessages)
        {
            if (m.Type == type)
                n++;
        }
        return n;
    }

    public int GetTeamMesCount()
    {
        return GetMessageCount(MsgType.TeamInvite) + GetMessageCount(MsgType.TeamApply);
    }

    public int GetFriendMesCount()
    {
        return GetMessageCount(MsgType.FriendInvite) + GetMessageCount(MsgType.FubenFriendInvite);
    }

    public int GetMailMesCount()
    {
        return GetMessageCount(MsgType.MailReceive);
    }

    public int GetLegionMesCount()
    {
        return GetMessageCount(MsgType.LegionApply);
    }

    /// <summary>
    /// Asks about the oldest message of the type: OK accepts it, cancel refuses it. Nothing happens
    /// when there is none.
    /// </summary>
    public void ShowSimpleAlert(MsgType type)
    {
        Message m = mMessages.Find(x => x.Type == type);
        if (m == null)
            return;
        GameAlertManager.Instance.ShowAlertDialog(0, m.Content, null, null, null, m,
            p => RequestMessageResult(m.Id, (int)m.Type, RESULT_ACCEPT, null),
            p => RequestMessageResult(m.Id, (int)m.Type, RESULT_REFUSE, null));
    }

    public void ShowTeamAlert()
    {
        ShowSimpleAlert(GetMessageCount(MsgType.TeamInvite) > 0 ? MsgType.TeamInvite : MsgType.TeamApply);
    }

    /// <summary>
    /// Sends the answer; the message is dropped once the server took it, and cb gets the reply.
    /// </summary>
    public void RequestMessageResult(string id, int type, int operate, Action<pomelo.area.HandleMessageResponse> cb)
    {
        XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.handleMessageRequest(id, type, operate, (ex, msg) =>
        {
            if (ex == null)
            {
                RemoveMessage(id, type);
                if (cb != null)
                    cb(msg);
            }
        }, new XmdsNetManage.PackExtData(true, true));
    }

    public void AttachObserver(IObserver<MessageData> ob)
    {
        mObservers.Attach(ob, this);
    }

    public void DetachObserver(IObserver<MessageData> ob)
    {
        mObservers.Detach(ob, this);
    }

    public void AttachLuaObserver(int key, LuaTable t)
    {
        mObservers.AttachLua(key, t);
    }

    public void DetachLuaObserver(int key)
    {
        mObservers.DetachLua(key);
    }

    public void Notify(long status)
    {
        mObservers.Notify(status, this);
    }

    /// <summary>
    /// Told by TeamData (DataMgr attaches it): joining a team makes the waiting team invitations
    /// moot.
    /// </summary>
    public void Notify(long status, TeamData subject, object opt)
    {
        if (status == (long)TeamData.NotiFyStatus.TeamJoinOrLeave && subject.HasTeam)
            RemoveList(MsgType.TeamInvite);
    }

    public void Update(float deltaTime)
    {
    }

    public void Clear(bool reLogin)
    {
        if (reLogin)
        {
            mMessages.Clear();
            mObservers.Clear();
        }
    }
}
