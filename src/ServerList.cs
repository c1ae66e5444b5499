/*
 * Converts the login reply's server records into ServerInfo entries. Each entry is joined with the
 * account's role count through LogicId, and recommended ids are resolved to the entries just
 * built. Every lookup goes by ServerId. The last server used is read back from PlayerPrefs, and
 * only for the same account.
 */
using System.Collections.Generic;
using UnityEngine;
using XmdsBattleClient.Client;

/// <summary>
/// The server list the sign-in returned, with the recommended servers and the role counts of the
/// account on each server.
/// </summary>
public class ServerList
{
    private List<ServerInfo> mServers = new List<ServerInfo>();
    private List<ServerInfo> mRecommend = new List<ServerInfo>();

    public List<ServerInfo> Servers { get { return mServers; } }

    public ServerList(List<LoginMessage.Server> srvlist, List<int> recomSrv, List<LoginMessage.RoleCount> rolebasic)
    {
        if (srvlist != null)
        {
            foreach (LoginMessage.Server s in srvlist)
            {
                ServerInfo info = new ServerInfo();
                info.ZoneId = s.ZoneId;
                info.ServerId = s.ServerId;
                info.LogicId = s.LogicId;
                info.ServerName = s.Name;
                info.ServerIp = s.Host;
                info.ServerPort = s.Port;
                // The cast does no range check, so a state outside ServerStateCode is kept as its
                // raw number.
                info.ServerState = (ServerStateCode)s.State;
                if (rolebasic != null)
                {
                    // Counts are matched by LogicId, so servers that share a logic id show the
                    // same count. A server with no record gets 0. When rolebasic is null,
                    // RoleCount keeps its default of 0.
                    LoginMessage.RoleCount rc = rolebasic.Find(r => r.LogicId == s.LogicId);
                    info.RoleCount = rc == null ? 0 : rc.Count;
                }
                mServers.Add(info);
            }
        }
        if (recomSrv != null)
        {
            foreach (int id in recomSrv)
            {
                // Recommended ids are ServerIds. Unknown ids are dropped, while order and
                // duplicates from recomSrv are kept.
                ServerInfo info = GetServerById(id);
                if (info != null) mRecommend.Add(info);
            }
        }
    }

    public ServerInfo GetServerById(int serverId)
    {
        // If two entries share a ServerId, the first one wins.
        return mServers.Find(s => s.ServerId == serverId);
    }

    /// <summary>
    /// The server this account entered last on this device (kept by LoginController), or null.
    /// </summary>
    public ServerInfo GetLastLoginServer()
    {
        string account = DataMgr.Instance.AccountData.Account;
        // The saved server counts only when the saved account equals the current one. When no id
        // is saved, -1 is used, which matches no server unless one has ServerId -1.
        if (string.IsNullOrEmpty(account) || PlayerPrefs.GetString("lastLoginAccount") != account)
        {
            return null;
        }
        return GetServerById(PlayerPrefs.GetInt("lastLoginServerId", -1));
    }

    public ServerInfo GetRecomServerByIndex(int index)
    {
        if (index < 0 || index >= mRecommend.Count)
        {
            return null;
        }
        return mRecommend[index];
    }

    public void Destroy()
    {
        mServers.Clear();
        mRecommend.Clear();
    }
}
