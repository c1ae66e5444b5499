using System;
using System.Collections.Generic;
using LuaInterface;
using pomelo.area;

/// <summary>
/// The player's team as the server pushes it (the player among the members). TeamList holds the
/// other members, so MemberCount is 0 for a team of one. Observers get TeamUpdate for a new member list,
/// MemberUpdate with the member for a change of one member, and TeamJoinOrLeave when the player
/// joins or leaves a team or a member joins or leaves.
/// </summary>
public class TeamData
{
    public enum NotiFyStatus : long
    {
        TeamUpdate = 0,
        MemberUpdate = 1,
        TeamJoinOrLeave = 2,
        ALL = long.MaxValue,
    }

    /// <summary>
    /// Members besides the player.
    /// </summary>
    public const int MAX_MEMBER = 4;

    private List<TeamMember> mMembers = new List<TeamMember>();
    private string mLeaderId;
    private HashSet<IObserverExt<TeamData>> mObservers = new HashSet<IObserverExt<TeamData>>();
    private Dictionary<int, LuaTable> mLuaObservers = new Dictionary<int, LuaTable>();

    public string TeamId { get; private set; }
    public bool HasTeam { get { return !string.IsNullOrEmpty(TeamId); } }
    public int MemberCount { get { return TeamList.Count; } }
    public bool IsTeamFull { get { return MemberCount >= MAX_MEMBER; } }
    public List<TeamMember> TeamList
    {
        get
        {
            string myId = DataMgr.Instance.UserData.RoleID;
            return mMembers.FindAll(m => m.id != myId);
        }
    }

    public void InitNetWork()
    {
        if (XmdsNetManage.Instance.IsNet)
        {
            XmdsNetManage.Instance.NetClient.GameSocket.onTeamUpdatePush(msg => SetTeam(msg.s2c_teamId, msg.s2c_members));
            XmdsNetManage.Instance.NetClient.GameSocket.onTeamMemberUpdatePush(msg => UpdateMember(msg.s2c_member));
        }
    }

    /// <summary>
    /// Takes a whole team (the player included, or null/empty id for no team).
    /// </summary>
    public void SetTeam(string teamId, List<TeamMember> members)
    {
        bool wasInTeam = HasTeam;
        var oldIds = new HashSet<string>(mMembers.ConvertAll(m => m.id));

        TeamId = teamId;
        mLeaderId = null;
        mMembers.Clear();
        if (HasTeam && members != null)
        {
            foreach (var m in members)
            {
                if (m.isLeader == 1)
                    mLeaderId = m.id;
                mMembers.Add(m);
            }
        }

        var newIds = new HashSet<string>(mMembers.ConvertAll(m => m.id));
        Notify((long)NotiFyStatus.TeamUpdate, null);
        if (wasInTeam != HasTeam || !oldIds.SetEquals(newIds))
            Notify((long)NotiFyStatus.TeamJoinOrLeave, null);
    }

    /// <summary>
    /// Replaces the record of one member; a member not in the team is ignored.
    /// </summary>
    public void UpdateMember(TeamMember member)
    {
        if (member == null)
            return;
        int i = mMembers.FindIndex(m => m.id == member.id);
        if (i < 0)
            return;
        if (member.isLeader == 1)
            mLeaderId = member.id;
        mMembers[i] = member;
        Notify((long)NotiFyStatus.MemberUpdate, member);
    }

    /// <summary>
    /// Once the server lets the player go, the team is dropped here too; cb gets the reply.
    /// </summary>
    public void RequestLeaveTeam(Action<LeaveTeamResponse> cb)
    {
        XmdsNetManage.Instance.NetClient.GameSocket.teamHandler.leaveTeamRequest((ex, msg) =>
        {
            if (ex == null)
            {
                SetTeam(null, null);
                if (cb != null)
                    cb(msg);
            }
        }, new XmdsNetManage.PackExtData(true, true));
    }

    public bool IsLeader()
    {
        return HasTeam && mLeaderId != null && mLeaderId == DataMgr.Instance.UserData.RoleID;
    }

    public bool IsTeamMember(string id)
    {
        return TeamList.Exists(m => m.id == id);
    }

    public void AttachObserver(IObserverExt<TeamData> ob)
    {
        mObservers.Add(ob);
    }

    public void DetachObserver(IObserverExt<TeamData> ob)
    {
        mObservers.Remove(ob);
    }

    public void AttachLuaObserver(int key, LuaTable t)
    {
        mLuaObservers[key] = t;
    }

    public void DetachLuaObserver(int key)
    {
        mLuaObservers.Remove(key);
    }

    /// <summary>
    /// C# observers get (status, this, opt); Lua tables get Notify(status, this, opt).
    /// </summary>
    public void Notify(long status, object opt)
    {
        foreach (var ob in new List<IObserverExt<TeamData>>(mObservers))
            ob.Notify(status, this, opt);
        foreach (var t in new List<LuaTable>(mLuaObservers.Values))
        {
            LuaFunction func = t.RawGetFunc("Notify");
            if (func == null)
                continue;
            func.Call(status, this, opt);
            func.Dispose();
        }
    }

    public void Update(float deltaTime)
    {
    }

    public void Clear(bool reLogin)
    {
        if (reLogin)
        {
            TeamId = null;
            mLeaderId = null;
            mMembers.Clear();
            mObservers.Clear();
            mLuaObservers.Clear();
        }
    }
}
