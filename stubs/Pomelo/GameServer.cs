// Stand-in for the game server behind the Pomelo client: runs in process, reached by the sockets
// without any network address (its sign-in pages by HTTP through LoginListener), and answers from the
// data file the run names (accounts, roles, servers). Changes (new or deleted roles, bag moves) stay in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using pomelo.area;
using pomelo.connector;
using pomelo.gate;
using pomelo.item;
using pomelo.player;
using XmdsBattleClient.Client;

namespace Pomelo.DotNetClient
{
    public class ServerData
    {
        public List<ServerRecord> servers = new List<ServerRecord>();
        public Dictionary<string, AccountRecord> accounts = new Dictionary<string, AccountRecord>();
    }

    public class ServerRecord
    {
        public int zoneId, serverId, logicId, state, port, queue, averageTime;
        public string name, host;
        public bool recommend;
    }

    public class AccountRecord
    {
        public string password = "";
        public bool needsActivation;
        public List<RoleRecord> roles = new List<RoleRecord>();
    }

    public class ItemRecord
    {
        public int index, type, subType, quality, count, max = 1, enLevel, star;
        public string id, code, name, icon, cdTime;
    }

    public class NpcRecord
    {
        public uint id;
        public int templateId;
    }

    public class RoleRecord
    {
        public string id, name, juewei, fightingPetId;
        public float? x, y;
        public int logicId, pro, sex, areaId, level = 1, hp = 100, mp = 100, fightPower, vip, pkModel, bagSize = 40, bagMax = 100, storeSize = 20, storeMax = 100;
        public long exp, needExp = 100, gold, diamond, ticket;
        public List<ItemRecord> bag = new List<ItemRecord>();
        public List<ItemRecord> store = new List<ItemRecord>();
        public List<ItemRecord> equips = new List<ItemRecord>();
        public List<pomelo.SkillKeyStruct> skillKeys = new List<pomelo.SkillKeyStruct>();
        public List<pomelo.task.Task> quests = new List<pomelo.task.Task>();
        public List<TeamMember> team = new List<TeamMember>();
        public List<NpcRecord> npcs = new List<NpcRecord>();
        public List<MessageEventPush> messages = new List<MessageEventPush>();
        public List<FlagStruct> flags = new List<FlagStruct>();
        public List<PetInfo> pets = new List<PetInfo>();
        public Dictionary<string, string> config = new Dictionary<string, string>();
        public Dictionary<string, string> loadWays = new Dictionary<string, string>();
    }

    /// <summary>One connection of a client socket to the server.</summary>
    public class ServerSession
    {
        public PomeloSocket Socket;
        public ServerRecord Server;
        public string Account;
        public RoleRecord Role;
        /// <summary>The zone of the scene the role is in (BattleServer.cs); the socket steps it.</summary>
        public CommonAI.Zone.Instance.InstanceZone Zone;
    }

    public partial class GameServer
    {
        public const int BAG_TYPE = 1, STORE_TYPE = 2, RECYCLE_TYPE = 3;
        static GameServer sInstance;
        static string sDataFile;

        /// <summary>The data file of the run: set by the start or a test; else $GAME_SERVER_DATA; else the sample.</summary>
        public static string DataFile
        {
            get
            {
                return sDataFile ?? Environment.GetEnvironmentVariable("GAME_SERVER_DATA")
                    ?? Path.GetFullPath(Path.Combine(UnityEngine.Application.dataPath, "../../../GameEditors/Server/server.json"));
            }
            set { sDataFile = value; sInstance = null; }
        }

        public static GameServer Instance { get { return sInstance ?? (sInstance = new GameServer(DataFile)); } }

        /// <summary>Drops the running server; the next use loads the data file again.</summary>
        public static void Reset() { sInstance = null; }

        public ServerData Data { get; private set; }
        readonly Dictionary<string, string> mSigns = new Dictionary<string, string>();
        readonly List<ServerSession> mSessions = new List<ServerSession>();
        int mNextId;

        public GameServer(string file)
        {
            var options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };
            Data = JsonSerializer.Deserialize<ServerData>(File.ReadAllText(file), options);
        }

        public ServerSession Connect(PomeloSocket socket, string host, int port)
        {
            ServerRecord srv = Data.servers.FirstOrDefault(s => s.host == host && s.port == port);
            if (srv == null)
                return null;
            var session = new ServerSession { Socket = socket, Server = srv };
            mSessions.Add(session);
            return session;
        }

        public void Close(ServerSession session) { mSessions.Remove(session); }

        // ---- account service: the replies of the sign-in pages, as XML ----

        /// <summary>Answers a sign-in page ("login", "activation") that LoginListener serves, with the XML the client parses; null for an unknown page.</summary>
        public string HttpRequest(string page, IDictionary<string, string> args)
        {
            string account;
            args.TryGetValue("account", out account);
            AccountRecord acc = null;
            if (account != null) Data.accounts.TryGetValue(account, out acc);
            if (page == "login")
            {
                var msg = new LoginMessage { Username = account };
                string password;
                args.TryGetValue("password", out password);
                if (acc == null || (acc.password ?? "") != (password ?? ""))
                {
                    msg.Status = "0";
                    msg.Message = "unknown account or wrong password";
                    return HttpMsgUtils.ToXmlString(msg);
                }
                msg.Status = acc.needsActivation ? "208" : "1";
                msg.Sign = Guid.NewGuid().ToString("N");
                msg.TimeStamp = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                mSigns[msg.Sign] = account;
                foreach (ServerRecord s in Data.servers)
                {
                    msg.Srvlist.Add(new LoginMessage.Server { ZoneId = s.zoneId, ServerId = s.serverId, LogicId = s.logicId, Name = s.name, Host = s.host, Port = s.port, State = s.state });
                    if (s.recommend) msg.RecomSrv.Add(s.serverId);
                    int n = acc.roles.Count(r => r.logicId == s.logicId);
                    if (n > 0) msg.Rolebasic.Add(new LoginMessage.RoleCount { LogicId = s.logicId, Count = n });
                }
                return HttpMsgUtils.ToXmlString(msg);
            }
            // Activation is an access check: the stand-in knows no code and refuses every one.
            if (page == "activation")
                return HttpMsgUtils.ToXmlString(new ActivationMessage { Status = "0", Message = "activation refused" });
            return null;
        }

        // ---- game service ----

        static T Fail<T>(int code, string msg) where T : Response, new() { return new T { s2c_code = code, s2c_msg = msg }; }

        public Response Handle(ServerSession s, string route, object[] a)
        {
            switch (route)
            {
                case pomelo.request.GateHandler.QueryEntry:
                    if (!mSigns.ContainsKey((string)a[1]) || mSigns[(string)a[1]] != (string)a[0])
                        return Fail<QueryEntryResponse>(501, "sign rejected");
                    return new QueryEntryResponse { s2c_host = s.Server.host, s2c_port = s.Server.port, s2c_pos = s.Server.queue, s2c_averageTime = s.Server.averageTime };
                case pomelo.request.EntryHandler.Entry:
                    {
                        string uid = (string)a[0], sign = (string)a[1];
                        string owner;
                        if (!mSigns.TryGetValue(sign ?? "", out owner) || owner != uid)
                            return Fail<EntryResponse>(501, "sign rejected");
                        if (s.Server.logicId != (int)a[3])
                            return Fail<EntryResponse>(502, "wrong server");
                        s.Account = uid;
                        return new EntryResponse { s2c_players = RolesOf(s).Select(ToBasic).ToList() };
                    }
            }
            if (s.Account == null)
                return Fail<Response>(500, "not entered");
            AccountRecord acc = Data.accounts[s.Account];
            switch (route)
            {
                case pomelo.request.EntryHandler.CreatePlayer:
                    {
                        string name = ((string)a[2] ?? "").Trim();
                        if (name.Length == 0)
                            return Fail<CreatePlayerResponse>(503, "empty name");
                        if (Data.accounts.Values.Any(x => x.roles.Any(r => r.name == name)))
                            return Fail<CreatePlayerResponse>(504, "name taken");
                        var role = new RoleRecord { id = s.Account + "_" + (++mNextId) + "_" + name, logicId = s.Server.logicId, pro = (int)a[0], sex = (int)a[1], name = name };
                        acc.roles.Add(role);
                        return new CreatePlayerResponse { s2c_player = ToBasic(role) };
                    }
                case pomelo.request.EntryHandler.DeletePlayer:
                    {
                        RoleRecord role = RolesOf(s).FirstOrDefault(r => r.id == (string)a[0]);
                        if (role == null)
                            return Fail<DeletePlayerResponse>(505, "no such role");
                        acc.roles.Remove(role);
                        return new DeletePlayerResponse { s2c_playerId = role.id };
                    }
                case pomelo.request.EntryHandler.BindPlayer:
                    {
                        RoleRecord role = RolesOf(s).FirstOrDefault(r => r.id == (string)a[0]);
                        if (role == null)
                            return Fail<BindPlayerResponse>(505, "no such role");
                        s.Role = role;
                        if (role.team.Count > 0)
                            s.Socket.Push(TeamUpdatePush.ROUTE, ToTeamPush(role));
                        if (role.quests.Count > 0)
                            s.Socket.Push(pomelo.task.TaskUpdatePush.ROUTE, new pomelo.task.TaskUpdatePush { s2c_tasks = new List<pomelo.task.Task>(role.quests) });
                        foreach (MessageEventPush m in role.messages)
                            s.Socket.Push(MessageEventPush.ROUTE, m);
                        if (role.flags.Count > 0)
                            s.Socket.Push(FlagPush.ROUTE, new FlagPush { s2c_data = new List<FlagStruct>(role.flags) });
                        return new BindPlayerResponse { s2c_player = ToPlayer(s.Account, role) };
                    }
            }
            RoleRecord me = s.Role;
            if (me == null)
                return Fail<Response>(500, "no player bound");
            switch (route)
            {
                case pomelo.request.BattleHandler.EnterScene:
                    return EnterScene(s, me);
                case pomelo.request.BattleHandler.SendAction:
                    if (s.Zone == null)
                        return Fail<Response>(515, "not in a scene");
                    if (s.Zone.GetUnit(ActingUnit((CommonAI.Zone.Action)a[0]))?.PlayerUUID != me.id)
                        return Fail<Response>(516, "not your unit");
                    s.Zone.DoAction((CommonAI.Zone.Action)a[0]);
                    return new Response();
                case "area.playerHandler.setCustomConfigRequest":
                    {
                        string key = (string)a[0], value = (string)a[1];
                        if (string.IsNullOrEmpty(value)) me.config.Remove(key); else me.config[key] = value;
                        s.Socket.Push(ClientConfigPush.ROUTE, new ClientConfigPush { s2c_key = key, s2c_value = value });
                        return new SetCustomConfigResponse();
                    }
                case "area.playerHandler.changePkModelRequest":
                    me.pkModel = (int)a[0];
                    var dyn = new PlayerDynamicPush();
                    dyn.s2c_data.Add(new pomelo.PropertyStruct { key = "pkModel", type = (int)pomelo.PropertyStruct.PropType.LongType, value = me.pkModel.ToString() });
                    s.Socket.Push(PlayerDynamicPush.ROUTE, dyn);
                    return new ChangePkModelResponse { s2c_model = me.pkModel };
                case "area.playerHandler.transByAreaIdRequest":
                    me.areaId = (int)a[0];
                    return new TransByAreaIdResponse();
                case "area.playerHandler.queryLoadWayRequest":
                    {
                        string point;
                        if (!me.loadWays.TryGetValue(a[0] + ":" + a[1], out point))
                            return Fail<QueryLoadWayResponse>(506, "no way");
                        return new QueryLoadWayResponse { s2c_pointId = point };
                    }
                case "area.playerHandler.pickItemRequest":
                    return Fail<PickItemResponse>(507, "nothing to pick");
                case "area.bagHandler.openBagGridRequest":
                    {
                        bool store = (int)a[0] == STORE_TYPE;
                        int size = store ? me.storeSize : me.bagSize, max = store ? me.storeMax : me.bagMax;
                        int want = Math.Max(size + 1, (int)a[1]);
                        if (want > max)
                            return Fail<OpenBagGridResponse>(508, "bag full");
                        if (store) me.storeSize = want; else me.bagSize = want;
                        return new OpenBagGridResponse { s2c_bagGridCount = want };
                    }
                case "area.bagHandler.packUpBagRequest":
                    {
                        List<ItemRecord> list = (int)a[0] == STORE_TYPE ? me.store : me.bag;
                        list.Sort((x, y) => string.CompareOrdinal(x.code, y.code));
                        for (int i = 0; i < list.Count; i++) list[i].index = i + 1;
                        return new PackUpBagResponse { s2c_bagGrids = list.Select(ToGrid).ToList() };
                    }
                case "area.bagHandler.useItemRequest":
                    {
                        ItemRecord it = me.bag.FirstOrDefault(x => x.index == (int)a[0]);
                        int num = (int)a[1];
                        if (it == null || it.count < num)
                            return Fail<UseItemResponse>(509, "no such item");
                        it.count -= num;
                        if (it.count == 0) me.bag.Remove(it);
                        var grid = it.count == 0 ? new Grid { gridIndex = it.index } : ToGrid(it);
                        s.Socket.Push(pomelo.bag.BagItemUpdatePush.ROUTE, new pomelo.bag.BagItemUpdatePush { s2c_type = BAG_TYPE, s2c_data = new List<Grid> { grid } });
                        return new UseItemResponse();
                    }
                case "area.equipHandler.equipRequest":
                case "area.equipHandler.unEquipRequest":
                    {
                        bool on = route == "area.equipHandler.equipRequest";
                        List<ItemRecord> from = on ? me.bag : me.equips, to = on ? me.equips : me.bag;
                        ItemRecord it = from.FirstOrDefault(x => x.index == (int)a[0]);
                        if (it == null)
                            return Fail<EquipResponse>(509, "no such item");
                        from.Remove(it);
                        int oldIndex = it.index;
                        it.index = on ? Math.Max(it.subType, 1) : Enumerable.Range(1, me.bagSize).FirstOrDefault(i => !me.bag.Any(x => x.index == i));
                        if (it.index == 0)
                        {
                            it.index = oldIndex; from.Add(it);
                            return Fail<EquipResponse>(508, "bag full");
                        }
                        ItemRecord swapped = to.FirstOrDefault(x => x.index == it.index);
                        to.Remove(swapped);
                        to.Add(it);
                        var bagGrids = new List<Grid>();
                        var equipGrids = new List<Grid>();
                        (on ? bagGrids : equipGrids).Add(new Grid { gridIndex = oldIndex });
                        (on ? equipGrids : bagGrids).Add(ToGrid(it));
                        if (swapped != null) { swapped.index = oldIndex; from.Add(swapped); (on ? bagGrids : equipGrids)[0] = ToGrid(swapped); }
                        s.Socket.Push(pomelo.bag.BagItemUpdatePush.ROUTE, new pomelo.bag.BagItemUpdatePush { s2c_type = BAG_TYPE, s2c_data = bagGrids });
                        s.Socket.Push(EquipmentSimplePush.ROUTE, new EquipmentSimplePush { s2c_data = equipGrids });
                        return on ? new EquipResponse() : new UnEquipResponse();
                    }
                case "area.taskHandler.discardTaskRequest":
                    if (me.quests.RemoveAll(q => q.templateId == (int)a[0]) == 0)
                        return Fail<pomelo.task.DiscardTaskResponse>(511, "no such quest");
                    return new pomelo.task.DiscardTaskResponse();
                case "area.teamHandler.leaveTeamRequest":
                    if (me.team.Count == 0)
                        return Fail<LeaveTeamResponse>(512, "no team");
                    me.team.Clear();
                    s.Socket.Push(TeamUpdatePush.ROUTE, ToTeamPush(me));
                    return new LeaveTeamResponse();
                case "area.playerHandler.handleMessageRequest":
                    return new HandleMessageResponse();
                case "area.resourceHandler.queryAreaDataRequest":
                    return new QueryAreaDataResponse { s2c_npcs = me.npcs.Select(n => new NpcInfo { id = n.id, templateId = n.templateId }).ToList() };
                case "area.petHandler.getPetInfoRequest":
                    {
                        PetInfo pet = me.pets.FirstOrDefault(p => p.id == (string)a[0]);
                        return pet == null ? Fail<GetPetInfoResponse>(510, "no such pet") : new GetPetInfoResponse { s2c_pet = pet };
                    }
            }
            return Fail<Response>(404, "unknown route " + route);
        }

        IEnumerable<RoleRecord> RolesOf(ServerSession s)
        {
            return Data.accounts[s.Account].roles.Where(r => r.logicId == s.Server.logicId);
        }

        /// <summary>The role's team as pushed to it: the leader's id names the team; no members, no team.</summary>
        static TeamUpdatePush ToTeamPush(RoleRecord r)
        {
            TeamMember leader = r.team.FirstOrDefault(m => m.isLeader == 1) ?? r.team.FirstOrDefault();
            return new TeamUpdatePush { s2c_teamId = leader == null ? null : "team_" + leader.id, s2c_members = new List<TeamMember>(r.team) };
        }

        static PlayerBasic ToBasic(RoleRecord r)
        {
            return new PlayerBasic { id = r.id, name = r.name, pro = r.pro, sex = r.sex, level = r.level, areaId = r.areaId };
        }

        static Grid ToGrid(ItemRecord it)
        {
            return new Grid
            {
                gridIndex = it.index,
                item = new Item { id = it.id ?? it.code + "_" + it.index, code = it.code, name = it.name, icon = it.icon, itemType = it.type, itemSecondType = it.subType, qColor = it.quality, groupCount = it.count, maxGroupCount = it.max, enLevel = it.enLevel, star = it.star, cdTime = it.cdTime }
            };
        }

        static pomelo.bag.Bag ToBag(int type, List<ItemRecord> items, int size, int max)
        {
            return new pomelo.bag.Bag { type = type, bagGridCount = size, bagTotalCount = max, bagGrids = items.Select(ToGrid).ToList() };
        }

        static Player ToPlayer(string account, RoleRecord r)
        {
            return new Player
            {
                id = r.id, uid = account, name = r.name, pro = r.pro, sex = r.sex, areaId = r.areaId, mapId = r.areaId, level = r.level,
                exp = r.exp, needExp = r.needExp, gold = r.gold, diamond = r.diamond, ticket = r.ticket, vip = r.vip, hp = r.hp, mp = r.mp,
                fightPower = r.fightPower, juewei = r.juewei, pkModel = r.pkModel, fightingPetId = r.fightingPetId,
                store = new Store
                {
                    bag = ToBag(BAG_TYPE, r.bag, r.bagSize, r.bagMax),
                    wareHouse = ToBag(STORE_TYPE, r.store, r.storeSize, r.storeMax),
                    recycle = ToBag(RECYCLE_TYPE, new List<ItemRecord>(), 0, 0),
                },
                equipments = new Equipments { equips = r.equips.Select(ToGrid).ToList() },
                skillKeys = new List<pomelo.SkillKeyStruct>(r.skillKeys),
                clientConfig = r.config.Select(kv => new pomelo.KeyValueStruct { key = kv.Key, value = kv.Value }).ToList(),
                tasks = new pomelo.task.Tasks { taskList = new List<pomelo.task.Task>(r.quests) },
            };
        }
    }
}
