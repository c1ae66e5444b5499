using System;
using System.Collections.Generic;
using Pomelo.DotNetClient;
using pomelo.connector;
using pomelo.gate;
using XmdsBattleClientBot.XmdsBot;

/// <summary>
/// The sign-in steps: the sign-in pages (login, activation), then entering a game server through
/// its gate, the role list, creating and deleting roles and binding the chosen player. Failures
/// show the server's message as a floating tip.
/// </summary>
public class LoginData
{
    public delegate void OnEntryServer(EntryResponse msg);
    public delegate void OnQueryEntry(QueryEntryResponse msg);

    // Bumped by every entry and by CancelEntryServer, so replies of a dropped entry are ignored.
    private int mEntryTicket = 0;

    private static XmdsNetClient NetClient
    {
        get
        {
            XmdsNetManage.Instance.InitNetWork();
            return XmdsNetManage.Instance.NetClient;
        }
    }

    private static void ShowError(PomeloException ex)
    {
        UnityEngine.Debug.LogError(ex.Route + ": " + ex.Message);
        GameAlertManager.Instance.ShowFloatingTips(ex.Message);
    }

    public void GetLoginData(string account, string password, int loginType, Action<HttpRequest.ResponseData> cb)
    {
        Dictionary<string, string> args = new Dictionary<string, string>();
        args["account"] = account ?? "";
        args["password"] = password ?? "";
        args["logintype"] = loginType.ToString();
        HttpRequest.Request("login", args, cb);
    }

    public void GetActivationData(string activationCode, string account, int appid, int channel, int loginType, int logicOS, int logicVer, Action<HttpRequest.ResponseData> cb)
    {
        Dictionary<string, string> args = new Dictionary<string, string>();
        args["code"] = activationCode ?? "";
        args["account"] = account ?? "";
        args["appid"] = appid.ToString();
        args["channel"] = channel.ToString();
        args["logintype"] = loginType.ToString();
        args["os"] = logicOS.ToString();
        args["version"] = logicVer.ToString();
        HttpRequest.Request("activation", args, cb);
    }

    /// <summary>
    /// Asks the gate of the server for the game connection, then enters the account there. cb gets
    /// the role list, or null on failure; queueCb gets the place in the queue when there is one.
    /// </summary>
    public void GetEntryServerData(string account, string sign, ulong timestamp, int logicId, string serverIp, int serverPort,
        string uuid, int os, string region, string channel, string logicVersion, OnEntryServer cb, OnQueryEntry queueCb)
    {
        XmdsNetClient client = NetClient;
        int ticket = ++mEntryTicket;
        client.Disconnect();
        client.GateSocket.Connect(serverIp, serverPort, (bool ok) =>
        {
            if (ticket != mEntryTicket) return;
            if (!ok)
            {
                ShowError(new PomeloException(500, "connect", "cannot reach " + serverIp + ":" + serverPort));
                if (cb != null) cb(null);
                return;
            }
            client.GateSocket.gateHandler.queryEntryRequest(account, sign, timestamp, logicId, (PomeloException ex, QueryEntryResponse q) =>
            {
                if (ticket != mEntryTicket) return;
                client.GateSocket.Disconnect();
                if (ex != null)
                {
                    ShowError(ex);
                    if (cb != null) cb(null);
                    return;
                }
                if (q.s2c_pos > 0 && queueCb != null)
                {
                    queueCb(q);
                }
                client.GameSocket.Connect(q.s2c_host, q.s2c_port, (bool ok2) =>
                {
                    if (ticket != mEntryTicket) return;
                    client.GameSocket.entryHandler.entryRequest(account, sign, timestamp, logicId, uuid, os, region, channel, logicVersion, (PomeloException ex2, EntryResponse msg) =>
                    {
                        if (ticket != mEntryTicket) return;
                        if (ex2 != null)
                        {
                            ShowError(ex2);
                            msg = null;
                        }
                        if (cb != null) cb(msg);
                    });
                });
            });
        });
    }

    public void CancelEntryServer()
    {
        mEntryTicket++;
        NetClient.Disconnect();
    }

    public void GetCreateRoleData(int pro, int sex, string name, Action<CreatePlayerResponse> cb)
    {
        NetClient.GameSocket.entryHandler.createPlayerRequest(pro, sex, name, (ex, msg) =>
        {
            if (ex != null) { ShowError(ex); return; }
            if (cb != null) cb(msg);
        });
    }

    public void GetDeleteRoleData(string playerId, Action<DeletePlayerResponse> cb)
    {
        NetClient.GameSocket.entryHandler.deletePlayerRequest(playerId, (ex, msg) =>
        {
            if (ex != null) { ShowError(ex); return; }
            if (cb != null) cb(msg);
        });
    }

    /// <summary>
    /// Enters the game with the player; cb gets the whole player record.
    /// </summary>
    public void GetBindPlayerData(string playerId, Action<BindPlayerResponse> cb)
    {
        // The stores listen before the server starts pushing the player's data, and know whose
        // it is (the team push comes before the player record is read).
        DataMgr.Instance.InitNetWork();
        DataMgr.Instance.UserData.RoleID = playerId;
        NetClient.GameSocket.entryHandler.bindPlayerRequest(playerId, (ex, msg) =>
        {
            if (ex != null) { ShowError(ex); return; }
            NetClient.DataRoot = msg.s2c_player;
            if (cb != null) cb(msg);
        });
    }
}
