// Stand-in for the game protocol messages (pomelo.* namespaces) that the Pomelo client carries:
// plain value holders; the player record is a protobuf contract because the client stores it encoded.
using System.Collections.Generic;
using Pomelo.DotNetClient;
using ProtoBuf;

namespace pomelo
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class SkillKeyStruct
    {
        public int keyPos;
        public int baseSkillId;
        public int advancedSkillId;
        public string icon;
        public int flag;
        public int unlockLevel;
        public string name;
    }

    public class PropertyStruct
    {
        public enum PropType { IntType = 0, LongType = 1, StringType = 2 }
        public string key;
        public int type;
        public string value;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class KeyValueStruct
    {
        public string key;
        public string value;
    }
}

namespace pomelo.item
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Item
    {
        public string id;
        public string code;
        public string name;
        public string icon;
        public int itemType;
        public int itemSecondType;
        public int qColor;
        public int groupCount;
        public int maxGroupCount;
        public int enLevel;
        public int star;
        public string cdTime;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Grid
    {
        public int gridIndex;
        public Item item;
    }

    public class EquipmentSimplePush
    {
        public const string ROUTE = "area.equipPush.equipmentSimplePush";
        public List<Grid> s2c_data;
    }
}

namespace pomelo.bag
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Bag
    {
        public int type;
        public int bagGridCount;
        public int bagTotalCount;
        public int gridPrice;
        public List<item.Grid> bagGrids = new List<item.Grid>();
    }

    public class BagItemUpdatePush
    {
        public const string ROUTE = "area.bagPush.bagItemUpdatePush";
        public int s2c_type;
        public List<item.Grid> s2c_data;
    }
}

namespace pomelo.task
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Task
    {
        public int templateId;
        public int kind;
        public int state;
        public int progress;
        public int leftTime;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Tasks
    {
        public List<Task> taskList = new List<Task>();
    }
}

namespace pomelo.player
{
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Store
    {
        public bag.Bag bag;
        public bag.Bag wareHouse;
        public bag.Bag recycle;
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Equipments
    {
        public List<item.Grid> equips = new List<item.Grid>();
    }

    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class CountItem
    {
        public string code;
        public int count;
    }

    /// <summary>What the role list shows of a role.</summary>
    public class PlayerBasic
    {
        public string id;
        public string name;
        public int pro;
        public int sex;
        public int level;
        public int areaId;
    }

    /// <summary>The whole record of the bound player.</summary>
    [ProtoContract(ImplicitFields = ImplicitFields.AllPublic)]
    public class Player
    {
        public string id;
        public string uid;
        public string name;
        public int pro;
        public int sex;
        public int areaId;
        public int mapId;
        public int zoneId;
        public string instanceId;
        public int level;
        public int upLevel;
        public int reqLevel;
        public long exp;
        public long needExp;
        public int sp;
        public long gold;
        public long diamond;
        public long ticket;
        public long consumePoint;
        public long pawnGold;
        public long guildpoint;
        public long treasurePoint;
        public int vip;
        public int hp;
        public int mp;
        public int fightPower;
        public int prestige;
        public string juewei;
        public int energy;
        public int pkModel;
        public int pkValue;
        public int petPkModel;
        public int friendly;
        public string fightingPetId;
        public Store store;
        public Equipments equipments;
        public List<SkillKeyStruct> skillKeys = new List<SkillKeyStruct>();
        public List<CountItem> countItems = new List<CountItem>();
        public List<KeyValueStruct> clientConfig = new List<KeyValueStruct>();
        public task.Tasks tasks;
    }

    public class PlayerDynamicPush
    {
        public const string ROUTE = "area.playerPush.playerDynamicPush";
        public List<PropertyStruct> s2c_data = new List<PropertyStruct>();
    }

    public class SkillKeyUpdatePush
    {
        public const string ROUTE = "area.playerPush.skillKeyUpdatePush";
        public List<SkillKeyStruct> s2c_data;
    }

    public class ClientConfigPush
    {
        public const string ROUTE = "area.playerPush.clientConfigPush";
        public string s2c_key;
        public string s2c_value;
    }
}

namespace pomelo.gate
{
    public class QueryEntryResponse : Response
    {
        public string s2c_host;
        public int s2c_port;
        public int s2c_pos;
        public int s2c_averageTime;
    }
}

namespace pomelo.connector
{
    public class EntryResponse : Response
    {
        public List<player.PlayerBasic> s2c_players;
    }

    public class CreatePlayerResponse : Response
    {
        public player.PlayerBasic s2c_player;
    }

    public class DeletePlayerResponse : Response
    {
        public string s2c_playerId;
    }

    public class BindPlayerResponse : Response
    {
        public player.Player s2c_player;
        public int s2c_sceneType;
        public int s2c_sceneUseAgent;
        public int s2c_rideMount;
        public int s2c_changePkType;
    }
}

namespace pomelo.area
{
    public class TeamMember
    {
        public string id;
        public int pro;
        public string name;
        public int level;
        public int isLeader;
        public int status;
        public int areaId;
    }

    public class LeaveTeamResponse : Response { }
    public class HandleMessageResponse : Response { }
    public class QueryLoadWayResponse : Response { public string s2c_pointId; }
    public class SetCustomConfigResponse : Response { }
    public class PickItemResponse : Response { }
    public class ChangePkModelResponse : Response { public int s2c_model; }
    public class TransByAreaIdResponse : Response { }
    public class OpenBagGridResponse : Response { public int s2c_bagGridCount; }
    public class PackUpBagResponse : Response { public List<item.Grid> s2c_bagGrids; }
    public class UseItemResponse : Response { }
    public class EquipResponse : Response { }
    public class UnEquipResponse : Response { }

    public class NpcInfo
    {
        public uint id;
        public int templateId;
    }

    public class QueryAreaDataResponse : Response { public List<NpcInfo> s2c_npcs; }

    public class PetInfo
    {
        public string id;
        public int templateId;
        public int level;
        public int hp;
        public int MaxHP;
    }

    public class GetPetInfoResponse : Response { public PetInfo s2c_pet; }
}

namespace XmdsPacketHandler
{
    /// <summary>Encodes protocol records with protobuf.</summary>
    public class ProtobufSerializer
    {
        public void Serialize(System.IO.Stream dest, object value)
        {
            Serializer.NonGeneric.Serialize(dest, value);
        }
    }
}
