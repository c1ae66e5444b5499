/*
 * These tests check that server pushes fill DataMgr's user, quest, bag, team and message data, and
 * that requests change that data only when the server's answer arrives. The Observers chunk logs
 * each Notify into the Lua table told, and Told reads one list back joined by commas, so the order
 * of notifications can be asserted. ServerSetsTeam and ServerPushes make the server side of the
 * session push a message. They then run one frame so the client handles it before the next
 * assertion.
 */
using System.Collections.Generic;
using System.Linq;
using Pomelo.DotNetClient;
using pomelo.area;
using UnityEngine;
using Xunit;

public class PlayerDataTests : System.IDisposable
{
    public void Dispose() => LoginTests.ResetSingletons();

    /// <summary>
    /// Each observer appends one entry per Notify: the user-data status as a string, the quest id,
    /// or the team's MemberCount at that moment.
    /// </summary>
    const string Observers = @"
        told = { user = {}, quest = {}, team = {} }
        local d = DataMgr.Instance
        d.UserData:AttachLuaObserver(7, { Notify = function(s, u) told.user[#told.user + 1] = tostring(s) end })
        d.QuestManager:AttachLuaObserver(7, { Notify = function(id) told.quest[#told.quest + 1] = id end })
        d.TeamData:AttachLuaObserver(7, { Notify = function(s, t) told.team[#told.team + 1] = t.MemberCount end })
        function Told(what) return table.concat(told[what], ',') end
";

    /// <summary>Signs alice in through the login scene and enters the game with Ann.</summary>
    static Client EnterAsAnn(string chunk = "")
    {
        // The observers are run as part of the login chunk, so they are attached before the bind
        // pushes arrive and see them too.
        Client c = LoginTests.OpenLoginScene(Observers + chunk);
        LoginTests.EnterServer();
        LoginTests.Click("btn_entergame");
        c.LuaMgr.DoString("GameGlobal.Instance:InitBattleSystem(false)");
        // Eight frames let the bind pushes land before the test reads any data.
        EngineLoop.Run(8);
        return c;
    }

    /// <summary>The server side of the player's connection pushes the team as it now stands.</summary>
    static void ServerSetsTeam(params string[] others)
    {
        ServerSession s = XmdsNetManage.Instance.NetClient.GameSocket.Session;
        // Every entry except the player's own is removed. The named members are then added with
        // ids "id_" + name, and a copy of the list is pushed as the whole team.
        s.Role.team.RemoveAll(m => m.id != s.Role.id);
        s.Role.team.AddRange(others.Select(n => new TeamMember { id = "id_" + n, name = n, level = 5 }));
        s.Socket.Push(TeamUpdatePush.ROUTE, new TeamUpdatePush { s2c_teamId = "team_" + s.Role.id, s2c_members = new List<TeamMember>(s.Role.team) });
        EngineLoop.Run(1);
    }

    [Fact]
    public void PushesFillThePlayerDataAndLuaReadsFiltersAndFollowsIt()
    {
        // The filter Type is a bit mask of 1 shifted by the item type: 512 = 1 << 9 and 2 = 1 <<
        // 1. Play accepts quest 1002 and then finishes it, so GetQuest returns nil the second
        // time.
        Client c = EnterAsAnn(@"
            function Play()
                local u = DataMgr.Instance.UserData
                level = u:GetAttribute('level')
                gold = u:GetAttribute('gold')
                potions = ItemPack.FilterInfo.New()
                potions.Type = 512 -- item type 9
                u.RoleBag:AddFilter(potions)
                weapons = ItemPack.FilterInfo.New()
                weapons.Type = 2 -- item type 1
                weaponNotes = {}
                weapons.NofityCB = function(pack, status, index) weaponNotes[#weaponNotes + 1] = tostring(status) .. '@' .. index end
                u.RoleBag:AddFilter(weapons)
                u:EquipItem(2)
                local q = DataMgr.Instance.QuestManager
                q:UpdateQuestMock(1002, 0, 0, 0)
                accepted = q:GetQuest(1002).State
                q:UpdateQuestMock(1002, 1, 2, 0)
                finished = q:GetQuest(1002) == nil
                u.RoleBag:UpdateItem(4, nil)
                bagCount = u.RoleBag.AllData.Count
            end");
        // Quest 1001 arrives with the bind pushes. The team exists, but it holds no other members.
        Assert.Equal("1001", Told(c, "quest"));
        UserData user = DataMgr.Instance.UserData;
        Assert.Equal("Ann", user.Name);
        Assert.Single(DataMgr.Instance.QuestManager.GetAllQuest());
        Assert.True(DataMgr.Instance.TeamData.HasTeam);
        Assert.Equal(0, DataMgr.Instance.TeamData.MemberCount);

        c.LuaMgr.DoString("Play()");
        EngineLoop.Run(2);
        Assert.Equal(12.0, c.Global("level"));
        Assert.Equal(500.0, c.Global("gold"));
        // ShowData keeps null entries for slots the filter doesn't show, so these are dropped
        // before comparing template ids.
        Assert.Equal(new[] { "hp_potion", "scroll_1" }, ((ItemPack.FilterInfo)c.Global("potions")).ShowData.Where(i => i != null).Select(i => i.TemplateId));
        Assert.Null(user.RoleBag.GetItemAt(2));
        // EquipItem(2) empties bag slot 2 and puts the sword into equip slot 1.
        Assert.Equal("sword_1", user.RoleEquipBag.GetItemAt(1).TemplateId);
        Assert.Equal(0, ((ItemPack.FilterInfo)c.Global("weapons")).ItemCount);
        Assert.Equal("1001,1002,1002", Told(c, "quest"));
        Assert.Equal((double)QuestData.QuestStatus.IN_PROGRESS, System.Convert.ToDouble(c.Global("accepted")));
        Assert.Equal(true, c.Global("finished"));
        // bagCount was read inside Play, before the frames ran. UpdateItem(4, nil) found nothing
        // at slot 4, so the count was still 4. The equip push that follows takes the sword out,
        // leaving 3.
        Assert.Equal(4.0, c.Global("bagCount")); // nothing at 4 to remove; the sword leaves with the push after
        Assert.Equal(3, user.RoleBag.AllData.Count);
        // The weapons filter is told MAXSIZE and ALLSHOWITEM when it is added, then RMITEM at
        // index 1 when the sword leaves, which leaves it with 0 items.
        Assert.Equal("MAXSIZE@1,ALLSHOWITEM@1,RMITEM@1", (string)c.LuaMgr.DoString("return table.concat(weaponNotes, ',')")[0]);

        ServerSetsTeam("Dan");
        Assert.True(DataMgr.Instance.TeamData.IsTeamMember("id_Dan"));
        ServerSetsTeam();
        Assert.False(DataMgr.Instance.TeamData.IsTeamMember("id_Dan"));
        // Each team push notifies twice, so these six entries come from three pushes.
        Assert.Equal("0,0,1,1,0,0", Told(c, "team")); // each push: a new list, then who joined or left

        // An attribute push, as the battle code asks for a new pk mode.
        XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.ChangePkModelRequest(1, null);
        // The server answers the pk-mode request with an attribute push, so the user observer
        // hears only PKMODEL.
        EngineLoop.Run(1);
        Assert.Equal(1, user.TryToGetIntAttribute(UserData.NotiFyStatus.PKMODEL));
        Assert.Equal("PKMODEL", Told(c, "user"));
    }

    /// <summary>
    /// DoString returns an array of Lua results, and the first one is the joined string.
    /// </summary>
    static string Told(Client c, string what) => (string)c.LuaMgr.DoString("return Told('" + what + "')")[0];

    static void ServerPushes<T>(string route, T msg)
    {
        XmdsNetManage.Instance.NetClient.GameSocket.Session.Socket.Push(route, msg);
        EngineLoop.Run(1);
    }

    [Fact]
    public void TeamAndMessagesFollowTheServerAndRefusalsShowItsText()
    {
        Client c = EnterAsAnn();
        MessageData messages = DataMgr.Instance.MessageData;
        ServerPushes(MessageEventPush.ROUTE, new MessageEventPush { s2c_id = "m1", s2c_type = (int)MessageData.MsgType.TeamInvite, s2c_content = "join us" });
        // The same id m1 arrives twice but is stored once, so the team message count is 2: m1 and
        // m2.
        ServerPushes(MessageEventPush.ROUTE, new MessageEventPush { s2c_id = "m1", s2c_type = (int)MessageData.MsgType.TeamInvite, s2c_content = "join us!" });
        ServerPushes(MessageEventPush.ROUTE, new MessageEventPush { s2c_id = "m2", s2c_type = (int)MessageData.MsgType.TeamApply });
        Assert.Equal(2, messages.GetTeamMesCount());
        ServerSetsTeam("Dan");
        // Once the player is in a team, pending team invites are dropped.
        Assert.Equal(0, messages.GetMessageCount(MessageData.MsgType.TeamInvite)); // moot once in a team
        messages.RequestMessageResult("m2", (int)MessageData.MsgType.TeamApply, MessageData.RESULT_ACCEPT, null);
        EngineLoop.Run(1);
        Assert.Equal(0, messages.GetTeamMesCount());

        // The log is cleared so that only notifications from here on are counted.
        c.LuaMgr.DoString("told.team = {}");
        ServerPushes(TeamMemberUpdatePush.ROUTE, new TeamMemberUpdatePush { s2c_member = new TeamMember { id = "id_Eve", level = 9, isLeader = 1 } });
        // The update for a non-member id is ignored, so the player is still leader.
        Assert.True(DataMgr.Instance.TeamData.IsLeader()); // not a member: ignored
        // Dan's update changes his level to 6 and makes him leader, so the player loses the lead.
        // The one notification carries a member count of 1.
        ServerPushes(TeamMemberUpdatePush.ROUTE, new TeamMemberUpdatePush { s2c_member = new TeamMember { id = "id_Dan", level = 6, isLeader = 1 } });
        Assert.Equal("1", Told(c, "team"));
        Assert.Equal(6, DataMgr.Instance.TeamData.TeamList.Single().level);
        Assert.False(DataMgr.Instance.TeamData.IsLeader());

        // Leaving clears the team on the client and in the server's role record alike.
        c.LuaMgr.DoString("DataMgr.Instance.TeamData:RequestLeaveTeam(nil)");
        EngineLoop.Run(2);
        Assert.False(DataMgr.Instance.TeamData.HasTeam);
        Assert.Empty(XmdsNetManage.Instance.NetClient.GameSocket.Session.Role.team);
        // The second leave fails on the server, and its error text shows as a notice a few frames
        // later.
        c.LuaMgr.DoString("DataMgr.Instance.TeamData:RequestLeaveTeam(nil)");
        EngineLoop.Run(12);
        Assert.Contains("no team", LoginTests.Notices());
    }

    [Fact]
    public void QuestsAndBagChangeOnlyAsTheServerAgrees()
    {
        Client c = EnterAsAnn();
        QuestManager quests = DataMgr.Instance.QuestManager;
        // The server refuses to discard an unknown quest and sends back its text as a notice.
        quests.DiscardRequest(9999);
        EngineLoop.Run(12);
        Assert.Contains("no such quest", LoginTests.Notices());
        // Discarding 1001 removes it on both sides, and the observer hears 1001 a second time.
        quests.DiscardRequest(1001);
        EngineLoop.Run(1);
        Assert.Empty(quests.GetAllQuest());
        Assert.Empty(XmdsNetManage.Instance.NetClient.GameSocket.Session.Role.quests);
        // An update that already has the DONE state doesn't keep quest 1003, though the observer
        // is still told of it.
        quests.UpdateQuestMock(1003, 0, (int)QuestData.QuestStatus.DONE, 0);
        Assert.Null(quests.GetQuest(1003));
        Assert.Equal("1001,1001,1003", Told(c, "quest"));

        ItemPack bag = DataMgr.Instance.UserData.RoleBag;
        var bagHandler = XmdsNetManage.Instance.NetClient.GameSocket.bagHandler;
        bagHandler.useItemRequest(1, 2, null);
        bagHandler.useItemRequest(9, 1, null);
        // The request for slot 9 changes nothing. Using 2 at slot 5 empties that slot, which
        // leaves 3 items.
        bagHandler.useItemRequest(5, 2, null);
        EngineLoop.Run(1);
        Assert.Equal(3, bag.GetItemAt(1).Num);
        Assert.Null(bag.GetItemAt(5));
        Assert.Equal(3, bag.AllData.Count);
        // Opening a grid raises LimitSize to 41. Packing moves the three items into slots 1 to 3.
        DataMgr.Instance.UserData.OpenBagGrid(bag.PackType, 0);
        DataMgr.Instance.UserData.BagPackUp(bag.PackType);
        EngineLoop.Run(1);
        Assert.Equal(41, bag.LimitSize);
        Assert.Equal(new[] { "gem_1", "hp_potion", "sword_1" }, new[] { 1, 2, 3 }.Select(i => bag.GetItemAt(i).TemplateId));
    }
}
