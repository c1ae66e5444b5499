/*
 * Holds the local player's client-side state: identity and scene fields, an attribute table keyed
 * by NotiFyStatus bit flags, item packs, the skill-key list, client config and pending pathfinding
 * targets. ReadPlayerInfo fills it from the player record. The push handlers registered in
 * InitNetWork and the battle-prop handler then store changed values, OR the flags that
 * SetAttribute returns into one mask and call Notify once. Notify passes that mask to the C#
 * observers and to each attached Lua table's Notify function. The Seek methods record a target and
 * fire "Event.SeekPoint" when the player is already in the target area; otherwise they ask the
 * server for a route point. Without a network connection the constructor fills random mock values
 * instead.
 */
using System;
using System.Collections.Generic;
using CommonAI;
using CommonAI.ZoneClient;
using CommonLang;
using UnityEngine;
using XmdsCommon;
using XmdsCommon.Message;
using XmdsCommon.Plugin;
using XmdsCommon.ZoneClient.XmdsClientVirtual;
using Pomelo.DotNetClient;
using pomelo.bag;
using pomelo.player;
using pomelo.area;
using pomelo.item;
using ProtoBuf.Meta;
using System.IO;
using pomelo;
using pomelo.request;
using XmdsBattleClient.Battle;
using XmdsPacketHandler;
#region UserData

/// <summary>
/// Acts as the subject for IObserver&lt;UserData&gt; listeners and Lua tables. Each instance keeps
/// its own attributes, observers and packs, while the key-to-flag map is static and shared by all
/// instances.
/// </summary>
public class UserData : ISubject<UserData>
{
    /// <summary>
    /// Serializes the whole player record and its countItems list to bytes in ReadPlayerInfo; those
    /// bytes are stored as Base64 strings under PLAYER and MASTERYS.
    /// </summary>
    private ProtobufSerializer _serializer = new ProtobufSerializer();

    /// <summary>
    /// Each member is a single bit, so several changed attributes can be ORed into one mask for
    /// Notify, and the same value also serves as the key in mAttributes. Members from bit 31 up use
    /// 1L so the shift happens in 64 bits: IGNOREAC is 1L &lt;&lt; 31 = 2147483648, while an int 1
    /// &lt;&lt; 31 would be negative. ALL is long.MaxValue, which sets every bit except the sign
    /// bit.
    /// </summary>
    public enum NotiFyStatus : long  
    {  
        NULL             = 0,
       ID               = 1 << 0,
       USERUD           = 1 << 1,
       NAME             = 1 << 2,
       LEVEL            = 1 << 3,
       EXP              = 1 << 4,
       NEEDEXP          = 1 << 5,
       PRO              = 1 << 6,
       SP               = 1 << 7,
       RANK             = 1 << 8,
       FAME             = 1 << 9,
       HONOR            = 1 << 10,
       GODSHIP          = 1 << 11,
       CONTRIBUTION     = 1 << 12,
       GOLD             = 1 << 13,
       DIAMOND          = 1 << 14,
       VIP              = 1 << 15,
       HP               = 1 << 16,
       MAXHP            = 1 << 17,
       MP               = 1 << 18,
       MAXMP            = 1 << 19,
       MINPHY           = 1 << 20,
       MAXPHY           = 1 << 21,
       MINMAG           = 1 << 22,
       MAXMAG           = 1 << 23,
       RESCRIT          = 1 << 24,
       AC               = 1 << 25,
       RESIST           = 1 << 26,
       IGNORERESIST     = 1 << 27,
       CRIT             = 1 << 28,
       HIT              = 1 << 29,
       DODGE            = 1 << 30,
       IGNOREAC         = 1L << 31,
       FIGHTPOWER       = 1L << 34,	//	战斗力
       ROLEBAG          = 1L << 35,
       EQUIPBAG         = 1L << 36,
       TICKET           = 1L << 37,
       MASTERYS         = 1L << 38,	// 大师
       POWERATK         = 1L << 39,	// 蓄力攻击
	   OFFLINE          = 1L << 40,   // 离线经验
	   FASHIONS         = 1L << 41,   // 时装
	   CARDLIST         = 1L << 42,   // 集符
	   SETDATA          = 1L << 43,   // 一套装备
	   WELFARE          = 1L << 44,   // 活动礼品
	   PLAYER           = 1L << 45,
	   PRESTIGE         = 1L << 46,	/*声望*/
       PRESTIGENAME     = 1L << 47,	/*爵位*/
	   ENERGY           = 1L << 48,   /*体力*/
	   SKILLKEY         = 1L << 49,   /*键位*/
	   UPLEVEL		    = 1L << 50,   /*飞升等级*/
	   NEEDUPLV		    = 1L << 51,   /*需要飞升等级*/
	   PKMODEL		    = 1L << 52,   /*pk模式*/
	   PKVALUE		    = 1L << 53,   /*pk值*/
	   FRIENDLY		    = 1L << 54,   /*友善度*/
	   ZONEID		    = 1L << 57,   /*战区号*/
	   CONSUMEPOINT		= 1L << 58,   /*消费值*/
	   PETAIMODEL       = 1L << 59,   /*宠物挂机开关状态*/
	   PAWNGOLD			= 1L << 60,	/* 质押金币数 */
	   GUILDPOINT		= 1L << 61,	/* 公会积分 */
	   PETID			= 1L << 62,	/* 当前出战宠物id */
	   MAPID			= 1L << 63,	/* 地图id */
	   INSTANCEID		= 1 << 0,	/* 副本instanceId */
	   TREASUREPOINT	= 1 << 1,	/* 个人战宝台积分 */
	   ALL              = long.MaxValue,
    }
    public UserData()
    {
        // Offline, the attribute table gets random values before any server data exists, so UI
        // that reads attributes still has numbers to show.
        if (!(XmdsNetManage.Instance.IsNet))
        {
            InitMocks();
        }

        
        // The map is static, so only the first instance fills it. A second fill would throw
        // ArgumentException, because Dictionary.Add rejects duplicate keys.
        if (mKeyToAttrMap.Count == 0)
        {
            // The keys are the names carried in PlayerDynamicPush entries and are matched
            // case-sensitively, so "MaxHP" and "hp" must keep exactly this spelling to be
            // recognised.
            mKeyToAttrMap.Add("level", NotiFyStatus.LEVEL);
            mKeyToAttrMap.Add("exp", NotiFyStatus.EXP);
            mKeyToAttrMap.Add("needExp",NotiFyStatus.NEEDEXP);
            mKeyToAttrMap.Add("sp", NotiFyStatus.SP);
            mKeyToAttrMap.Add("rank", NotiFyStatus.RANK);
            mKeyToAttrMap.Add("fame", NotiFyStatus.FAME);
            mKeyToAttrMap.Add("honor", NotiFyStatus.HONOR);
            mKeyToAttrMap.Add("godship", NotiFyStatus.GODSHIP);
            mKeyToAttrMap.Add("contribution", NotiFyStatus.CONTRIBUTION);
            mKeyToAttrMap.Add("gold", NotiFyStatus.GOLD);
            mKeyToAttrMap.Add("diamond", NotiFyStatus.DIAMOND);
            mKeyToAttrMap.Add("vip", NotiFyStatus.VIP);
            mKeyToAttrMap.Add("hp", NotiFyStatus.HP);
            mKeyToAttrMap.Add("MaxHP", NotiFyStatus.MAXHP);
            mKeyToAttrMap.Add("mp", NotiFyStatus.MP);
            mKeyToAttrMap.Add("MaxMP", NotiFyStatus.MAXMP);
            mKeyToAttrMap.Add("MinPhy", NotiFyStatus.MINPHY);
            mKeyToAttrMap.Add("MaxPhy", NotiFyStatus.MAXPHY);
            mKeyToAttrMap.Add("MinMag", NotiFyStatus.MINMAG);
            mKeyToAttrMap.Add("MaxMag", NotiFyStatus.MAXMAG);
            mKeyToAttrMap.Add("Crit", NotiFyStatus.CRIT);
            mKeyToAttrMap.Add("ResCrit", NotiFyStatus.RESCRIT);
            mKeyToAttrMap.Add("Hit", NotiFyStatus.HIT);
            mKeyToAttrMap.Add("Dodge", NotiFyStatus.DODGE);
            mKeyToAttrMap.Add("Ac", NotiFyStatus.AC);
            mKeyToAttrMap.Add("Resist", NotiFyStatus.RESIST);
            mKeyToAttrMap.Add("IgnoreAc", NotiFyStatus.IGNOREAC);
            mKeyToAttrMap.Add("IgnoreResist", NotiFyStatus.IGNORERESIST);
            mKeyToAttrMap.Add("fightPower", NotiFyStatus.FIGHTPOWER);
			mKeyToAttrMap.Add("mastery", NotiFyStatus.MASTERYS);
			mKeyToAttrMap.Add("offline", NotiFyStatus.OFFLINE);
			mKeyToAttrMap.Add("PowerAtk", NotiFyStatus.POWERATK);
			mKeyToAttrMap.Add("fashions", NotiFyStatus.FASHIONS);
			mKeyToAttrMap.Add("cardIdList", NotiFyStatus.CARDLIST);
			mKeyToAttrMap.Add("setData", NotiFyStatus.SETDATA);
			mKeyToAttrMap.Add("giftData", NotiFyStatus.WELFARE);
			mKeyToAttrMap.Add("prestige", NotiFyStatus.PRESTIGE);
			mKeyToAttrMap.Add("juewei", NotiFyStatus.PRESTIGENAME);
			mKeyToAttrMap.Add("energy", NotiFyStatus.ENERGY);
			mKeyToAttrMap.Add("upLevel", NotiFyStatus.UPLEVEL);
			mKeyToAttrMap.Add("reqLevel", NotiFyStatus.NEEDUPLV);
			mKeyToAttrMap.Add("pkModel", NotiFyStatus.PKMODEL);
			mKeyToAttrMap.Add("pkValue", NotiFyStatus.PKVALUE);

			mKeyToAttrMap.Add("friendly", NotiFyStatus.FRIENDLY);
			mKeyToAttrMap.Add("ticket", NotiFyStatus.TICKET);

			mKeyToAttrMap.Add("zoneId", NotiFyStatus.ZONEID);
			mKeyToAttrMap.Add("consumePoint", NotiFyStatus.CONSUMEPOINT);
			mKeyToAttrMap.Add("petPkModel", NotiFyStatus.PETAIMODEL);
			mKeyToAttrMap.Add("pawnGold", NotiFyStatus.PAWNGOLD);
			mKeyToAttrMap.Add("guildpoint", NotiFyStatus.GUILDPOINT);
			mKeyToAttrMap.Add("fightingPetId", NotiFyStatus.PETID);
			mKeyToAttrMap.Add("mapId", NotiFyStatus.MAPID);
			// "instanceId" and "treasurePoint" are stored under ID and USERUD, the same flags
			// ReadPlayerInfo uses for these values, so readers must query those flags to get them.
			mKeyToAttrMap.Add("instanceId", NotiFyStatus.ID);
			mKeyToAttrMap.Add("treasurePoint", NotiFyStatus.USERUD);
		}
    }

    /// <summary>
    /// Cap on the number of units shown. Int32.MaxValue means no cap, and any negative assignment
    /// is turned into that value. The field starts at 0.
    /// </summary>
    private int showUnitNum;

    /// <summary>
    /// Filled lazily from text config by ShowUnitScene. It is null until first read.
    /// </summary>
    private List<int> showUnitScene;

    public uint ObjectId { get; set; }
    public string RoleID { get; set; }					//角色ID
    public string UserId { get; set; }					//账号ID
    public string Name { get; set; }					//角色姓名
    public int Pro { get; set; }						//本体职业
    public int Force { get; set; }						//本体种族

    public int SceneId { get; set; }					//场景ID
    public int SceneType { get; set; }					//场景	类型
    /// <summary>
    /// The value under MAPID is converted to int, so a boxed int or long both work.
    /// Returns 0 when MAPID was never set.
    /// </summary>
    public int MapID { get{
            object result = GetAttribute(NotiFyStatus.MAPID);
            if (result == null)
                return 0;
            return Convert.ToInt32(result);
        }}
    public string SceneName { get; set; }				// 场景名字		
    public int SceneUseAgent { get; set; }				//是否允许挂机
    public int SceneCanRide { get; set; }				//是否允许骑乘坐骑

    public int ChangePkType { get; set; }				//是否允许PK模式切换

    /// <summary>
    /// Only the exact value 1 passed to ReadPlayerInfo allows auto play; 0 or any other number
    /// refuses it.
    /// </summary>
    public bool CanUseAgent()
    {
        return SceneUseAgent == 1;
    }
    public int PetHP   { get; set; }

    public string Avt { get; set; }						//角色本体

    public List<XmdsAvatarInfo> AvatarList
    {
        get {
            // The actor is looked up on every read, so the list reflects whichever actor is
            // current.
            ComAIActor actor = BattleClientBase.GetActor();
            if (actor != null)
            {
                List<XmdsAvatarInfo> avatarInfoList = ((XmdsUnitProperties)actor.ZUnit.Info.Properties).ServerData.AvatarList;
                // A new list is returned, so callers can add or remove entries without touching
                // the actor's server data. The XmdsAvatarInfo objects inside are shared with it.
                return new List<XmdsAvatarInfo>(avatarInfoList);        // 生成副本  把副本交出去
            }
            return null;
        }
        set
        {

        }
    }
        
    public ItemPack RoleBag { get; private set; }		//角色背包
    public ItemPack StoreBag { get; private set; }		//仓库
    public ItemPack RoleEquipBag { get; private set; }	//装备栏
    public ItemPack SaleItemBag { get; private set; }	//出售物品栏
    public ItemPack TalismanBag { get; private set; }	//赐福
    /// <summary>
    /// Re-read from BattleClientBase on every access, so it is null while no actor exists. Members
    /// below that dereference it without a check need an actor to be present.
    /// </summary>
    public ComAIActor Actor { get{ return BattleClientBase.GetActor();} }	

    public void PlayCrossServerRequest()
    {
        // Needs a live actor, because its zone object id goes into the cross-server request sent
        // through the battle client.
        PlayerEnterCrossServerRequestC2B req = new PlayerEnterCrossServerRequestC2B(Actor.ZUnit.ObjectID);
        GameSceneMgr.Instance.BattleRun.BattleClient.SendAction(req);
    }

    public void DamageRankInfoRequest()
    {
        // A request goes out only when the actor is alive, has a target, and that target resolves
        // to a ComAIMonster whose type is 4 or higher. With no target the "no data" event fires. A
        // dead actor that still has a target gets neither. For example, a target of monster type 3
        // produces no request and no event.
        if (Actor.Target.HasTarget() && !Actor.IsDead)
        {
            GetMonsterSufferDamageInfoC2B request = new GetMonsterSufferDamageInfoC2B(Actor.ZUnit.ObjectID, Actor.Target.TargetId);

            ComAIUnit targetUnit = BattleClientBase.GetUnitById(Actor.Target.TargetId) as ComAIUnit;
            if (targetUnit != null)
            {
                ComAIMonster monster = targetUnit as ComAIMonster;
                if (monster == null)
                {
                    return;
                }

                int nType = monster.GetMonsterType();
                if (nType >= 4)
                {
                    GameSceneMgr.Instance.BattleRun.BattleClient.SendAction(request);
                    return;
                }
            }
        }
        else if(!Actor.Target.HasTarget())
        {
            EventManager.Fire("Event.BossInfo.NoData", EventManager.defaultParam);
        }
    }

    public PKInfo.PKLevel GetPKLv()
    {
        // The cast throws InvalidCastException if the actor is not a ComAIPlayer, and
        // NullReferenceException if there is no actor.
        return ((ComAIPlayer)Actor).GetVirtual().GetPKLv();
    }

    public UnityEngine.Vector2 Position
    {
        get
        {
            // Falls back to the origin when no actor exists. Otherwise it uses the zone unit's X
            // and Y coordinates.
            if (Actor != null)
                return new Vector2(Actor.ZUnit.X, Actor.ZUnit.Y);
            return Vector2.zero;
        }
    }

    public float Direction
    {
        get
        {
            // Returns 0 when no actor exists, so callers cannot tell that case apart from a real
            // heading of 0.
            if (Actor != null)
                return Actor.ZUnit.Direction;
            return 0.0f;
        }
    }

    private bool mAutoFight;
    public bool AutoFight
    {
        get
        {
            return mAutoFight;
        }
        set
        {
            SetAutoFight(value, null);
        }
    }

    public void SetAutoFight(bool autoFight, string targets)
    {
        // Nothing happens when the requested state equals the stored one. The stored state becomes
        // whatever OnAutoFightSwitch returns, so a rejected switch leaves it unchanged. The event
        // still fires with the resulting value: requesting true when the switch returns false
        // publishes "False".
        if (mAutoFight != autoFight)
        {
			// 获取本地挂机开关是否有效
			mAutoFight = GameSceneMgr.Instance.BattleRun.BattleClient.OnAutoFightSwitch(autoFight,targets);

            // 推送挂机事件
            var param = new Dictionary<string, string>();
            param.Add("status", mAutoFight.ToString());
            EventManager.Fire("Event.Hud.AutoFight", param);
        }  
    }

    private bool mRidingMount;
    public bool RidingMount
    {
        get
        {
            return mRidingMount;
        }
        set
        {
            // Mounting is refused silently, with no event, in scenes where SceneCanRide is 0.
            // Dismounting is always accepted, and the event fires on every accepted assignment,
            // even when the value does not change.
            if (value && SceneCanRide == 0)
                return;

            mRidingMount = value;

            Dictionary<string, int> param = new Dictionary<string, int>();
            param ["status"] = value ? 1 : 0;
            EventManager.Fire("Event.UI.OnRidingMount", param);
        }
    }

    public bool Guild
    {
        get
        {
            // True only when the player's virtual reports a non-empty guild id. It is false when
            // no actor exists.
            bool bHasGuild = false;
            if (Actor != null)
            {
                string strGuildID = (Actor.GetVirtual() as XmdsClientVirtual_Player).GetGuildID();
                bHasGuild = !string.IsNullOrEmpty(strGuildID);
            }
            return bHasGuild;
        }
    }

    private List<Vector2> mSeekpath;

    public delegate void OnSeekpathChange(List<Vector2> Seekpath);
    /// <summary>
    /// Called with the new list on every assignment to Seekpath, including null and reassigning the
    /// same list.
    /// </summary>
    public OnSeekpathChange seekPathChange;
    public List<Vector2> Seekpath
    {
        get { return mSeekpath; }
        set
        {
            mSeekpath = value;
            if (seekPathChange != null)
            {
                seekPathChange(value);
            }
        }
    }

    public int ShowUnitNum
    {
        get
        {
            // A scene type listed in ShowUnitScene overrides any stored cap. For example, with a
            // stored cap of 10, SceneType 5 and a list of [5,7], the getter returns
            // Int32.MaxValue. The list is not consulted when the cap is already unlimited.
            if (showUnitNum != Int32.MaxValue)
            {
                for (int i = 0; i < ShowUnitScene.Count; i++)
                {
                    if (SceneType == ShowUnitScene[i])
                        return Int32.MaxValue;
                }
            }
            return showUnitNum;
        }
        set
        {
            // Raising the cap reloads all units and lowering it unloads them, and the field is set
            // before either call so the loader sees the new cap. For example, going from 10 to -1
            // stores Int32.MaxValue, which counts as a raise and triggers LoadAllUnit. An equal
            // value does nothing.
            if (value < 0)
            {
                value = Int32.MaxValue;
            }
            if (showUnitNum != value)
            {
                if (showUnitNum < value)
                {
                    showUnitNum = value;
                    BattleClientBase.LoadAllUnit();
                }
                else
                {
                    showUnitNum = value;
                    BattleClientBase.UnLoadAllUnit();
                }
            }
        }
    }

    public List<int> ShowUnitScene
    {
        get
        {
            if (showUnitScene == null)
            {
                // The "ShowPlayerNoSet" entry is parsed once as a comma-separated list of
                // integers. Any entry that is not an integer makes int.Parse throw FormatException
                // on the first read.
                string[] strScene = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG,"ShowPlayerNoSet").Split(',');
                showUnitScene = new List<int>();
                for (int i = 0; i < strScene.Length;i++)
                {
                    showUnitScene.Add(int.Parse(strScene[i]));
                }
            }
            return showUnitScene;
        }
    }


    public void InitNetWork()
    {
        // Push handlers are registered only when online. Offline, attributes change only through
        // explicit calls.
        if (XmdsNetManage.Instance.IsNet)
        {
            XmdsNetManage.Instance.NetClient.GameSocket.onPlayerDynamicPush (notify_OnPlayerDynamicPushReceived);
            XmdsNetManage.Instance.NetClient.GameSocket.onBagItemUpdatePush (notify_BagItemMessageReceived);
            XmdsNetManage.Instance.NetClient.GameSocket.onEquipmentSimplePush(notify_EquipItemMessageReceived);
            XmdsNetManage.Instance.NetClient.GameSocket.onSkillKeyUpdatePush (notify_SkillUpdateMessageReceived);
			XmdsNetManage.Instance.NetClient.GameSocket.onClientConfigPush (notify_ClientConfigMessageReceived);
        }
    }

    public void Clear(bool reLogin)
    {
        // Only a re-login resets state. It clears attributes, both observer collections, bag
        // filters and client config. The item packs, skill list and pending seek targets stay as
        // they are, and passing false does nothing.
        if (reLogin)
        {
            mAttributes.Clear();
            mObservers.Clear();
            mLuaObservers.Clear();
            if (RoleBag != null) RoleBag.RemoveAllFilter();
            if (RoleEquipBag != null) RoleEquipBag.RemoveAllFilter();
            if (StoreBag != null) StoreBag.RemoveAllFilter();
            if (mClientConfig != null)mClientConfig.Clear();
        }
    }
    // mock数据
    void InitMocks()
    {
        // UnityEngine.Random.Range with int arguments excludes its maximum, so Range(100, 255)
        // yields 100 to 254.
        Name = "啊哈哈";
        Avt = "/res/unit/11101_sword.assetbundles";
        RoleID = "1";
        UserId = "aaaaa";
        SetAttribute(NotiFyStatus.LEVEL, UnityEngine.Random.Range(100, 255), false);
        SetAttribute(NotiFyStatus.EXP, UnityEngine.Random.Range(100, 255), false);
        SetAttribute(NotiFyStatus.NEEDEXP, 1, false);
        SetAttribute(NotiFyStatus.SP, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.RANK, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.FAME, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.HONOR, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.GODSHIP, UnityEngine.Random.Range(100, 999), false);

        SetAttribute(NotiFyStatus.CONTRIBUTION, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.GOLD, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.DIAMOND, UnityEngine.Random.Range(100, 999), false);

        SetAttribute(NotiFyStatus.HP, 1, false);
        SetAttribute(NotiFyStatus.MAXHP, UnityEngine.Random.Range(1000, 9999), false);
        SetAttribute(NotiFyStatus.MP, 1, false);
        SetAttribute(NotiFyStatus.MAXMP, UnityEngine.Random.Range(1000, 9999), false);
        SetAttribute(NotiFyStatus.MINPHY, 1, false);
        SetAttribute(NotiFyStatus.MAXPHY, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.MINMAG, 1, false);
        SetAttribute(NotiFyStatus.MAXMAG, UnityEngine.Random.Range(100, 999), false);

        SetAttribute(NotiFyStatus.AC, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.IGNOREAC, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.RESIST, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.IGNORERESIST, UnityEngine.Random.Range(100, 999), false);

        SetAttribute(NotiFyStatus.CRIT, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.HIT, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.DODGE, UnityEngine.Random.Range(100, 999), false);
        SetAttribute(NotiFyStatus.FIGHTPOWER, UnityEngine.Random.Range(100, 999), false);

		SetAttribute(NotiFyStatus.PRESTIGE, UnityEngine.Random.Range(100, 999), false);
		SetAttribute(NotiFyStatus.PRESTIGENAME, UnityEngine.Random.Range(100, 999).ToString(), false);
		SetAttribute(NotiFyStatus.ENERGY, UnityEngine.Random.Range(100, 255), false);
		// Stores a reference to the mSkills list itself, not a copy, so later in-place changes to
		// the list are visible through this attribute.
		SetAttribute (NotiFyStatus.SKILLKEY, mSkills, false);
		
		SetAttribute(NotiFyStatus.PETAIMODEL, 0,false);
		SetAttribute(NotiFyStatus.PETID, 0,false);
		SetAttribute(NotiFyStatus.MAPID, 0,false);
		SetAttribute(NotiFyStatus.ID, 0,false);
		SetAttribute(NotiFyStatus.USERUD, 0,false);

        // The bag starts with no grids, and its size is Range(roleGridNum, 100) once the
        // arithmetic cancels. For example, roleGridNum 40 gives a size between 40 and 99.
        int roleGridNum = UnityEngine.Random.Range(15, 100);
        List<Grid> roleGrids = new List<Grid>();
        if (RoleBag == null)
            RoleBag = new ItemPack();  
        RoleBag.InitData(roleGrids, UnityEngine.Random.Range(100 - (100 - roleGridNum), 100));
    }  

    public void MockItem(int type, int index)
    {
        ItemData item = RoleBag.GetItemAt(index);
        if (type == 0)
        {
           
        }
        else if (type == 1)
        {
            RoleBag.UpdateItem(index, null);
        }
    }

    public string GetPro()
    {
        // The profession name and icon come from PublicConst, looked up by the Pro number.
        return PublicConst.GetProName (Pro);
    }

    public string GetProAvatarImage()
    {
        // Returns the profession number as text, so Pro 3 gives "3".
        return Pro.ToString();
    }

    public string GetProIcon()
    {
        return PublicConst.GetProIcon (Pro);
    }

    /* 一个subjct，N多个不同的属性 */
    private Dictionary<long, object> mAttributes = new Dictionary<long, object>();
    /// <summary>
    /// Maps server push keys to attribute flags. Being static, it is shared and filled once by the
    /// first constructor.
    /// </summary>
    private static Dictionary<string, NotiFyStatus> mKeyToAttrMap = new Dictionary<string, NotiFyStatus>();
    /// <summary>
    /// Per-key client settings, loaded from the player record and updated by pushes and by
    /// SetClientConfig.
    /// </summary>
    private Dictionary<string, string> mClientConfig = new Dictionary<string, string>();
    /// <summary>
    /// Returns null for a flag that was never set, which lets callers tell an absent value from
    /// zero. Stored values may be boxed ints, longs, strings or lists, so callers convert them.
    /// </summary>
    public object GetAttribute(NotiFyStatus s)
    {
        if (mAttributes.ContainsKey((long)s))
        {
            return mAttributes[(long)s];
        }
        return null;
    }

    //状态转换为key
    public string StatusToKey(NotiFyStatus s)
    {
        // Scans every map entry and returns the first key whose flag matches. Flags without a key,
        // such as PLAYER and SKILLKEY, return null.
        foreach (KeyValuePair<string, NotiFyStatus> kv in mKeyToAttrMap)
        {
            if (kv.Value == s)
                return kv.Key;
        }
        return null;
    }

    public NotiFyStatus Key2Status(string key)
    {
        NotiFyStatus s = NotiFyStatus.NULL;
        // TryGetValue writes the default value 0, which is NULL, for an unknown key, so NULL means
        // "not mapped".
        mKeyToAttrMap.TryGetValue(key, out s);
        return s;
    }

    public object GetAttribute(string key)
    {
        NotiFyStatus s;
        if (mKeyToAttrMap.TryGetValue(key, out s))
        {
            // Resolves the key through the shared map first, so an unmapped key returns null even
            // when a value exists under some flag.
            return GetAttribute(s);
        }
        return null;
    }

    public int TryToGetIntAttribute(NotiFyStatus s, int defaultValue = 0)
    {
        // Returns defaultValue when the flag is unset. Convert.ToInt32 accepts boxed ints, longs
        // and numeric strings. It throws OverflowException for values outside the int range and
        // FormatException for non-numeric strings.
        int v = defaultValue;
        object obj = GetAttribute(s);
        if (obj != null)
        {
            v = Convert.ToInt32(obj);
        }
        return v;
    }

    public long TryToGetLongAttribute(NotiFyStatus s, int defaultValue = 0)
    {
        // The int default is widened to long. Conversion otherwise follows TryToGetIntAttribute,
        // but with the full long range.
        long v = defaultValue;
        object obj = GetAttribute(s);
        if (obj != null)
        {
            v = Convert.ToInt64(obj);
        }
        return v;
    }

    public long SetAttribute(NotiFyStatus s, object val, bool notify = false)
    {
        // Overwrites any earlier value. The flag is returned so batch updaters can OR it into one
        // mask. With notify set to true, observers are told at once about this single flag.
        long key = (long)s;
        mAttributes[key] = val;
        if (notify)
        {
            Notify(key);
        }
        return (long)s;
    }

    public bool ContainsKey(NotiFyStatus status, NotiFyStatus key)
    {
        // A bitwise test that is true when the two masks share any bit. For example, status
        // GOLD|EXP (8192|16) with key GOLD gives 8192 & 8192, which is non-zero, so the result is
        // true.
        long l1 = (long)status;
        long l2 = (long)key;
        if ((l1 & l2) != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A pending seek to map coordinates in an area, kept until the player reaches that area.
    /// </summary>
    private class TargetPos
    {
        public float targetx;
        public float targety;
        public int areaId;
        public TargetPos(float targetx, float targety, int areaId)
        {
            this.targetx = targetx;
            this.targety = targety;
            this.areaId = areaId;
        }
    }

    /* 路径定位 */
    private int wayAreaId;
    /// <summary>
    /// Pending point seek: wayAreaId &gt; 0 means a point seek is outstanding. The type, id and
    /// param fields decide which extras go into the SeekPoint event, and wayTargetPos non-null
    /// means a coordinate seek is outstanding.
    /// </summary>
    private string wayPointId;
    private int wayTagetType;
    private string wayTargetID;
    private Dictionary<string, string> wayTargetParam;
    private TargetPos wayTargetPos;

    public void CheckSeek()
    {
        // Re-runs whichever pending seeks are recorded. If the point seek resolves in the current
        // scene, its StopSeek also clears wayTargetPos, so the coordinate seek is then skipped.
        if (wayAreaId > 0)
        {
            Seek(wayAreaId, wayPointId);
        }
        if (wayTargetPos != null)
        {
            Seek(wayTargetPos.areaId, wayTargetPos.targetx, wayTargetPos.targety);
        }
    }

    public void StartSeek(int areaId, int pointid, int type, string id)
    {
        // The numeric point id is turned into a string and handled by the string overload.
        StartSeek(areaId, pointid.ToString(), type, id);
    }

    public void StartSeek(int areaId, string pointid, int type, string id)
    {
        // Records the target and seeks immediately. Extra parameters from an earlier call are
        // cleared.
        wayAreaId = areaId;
        wayPointId = pointid;
        wayTagetType = type;
        wayTargetID = id;
        wayTargetParam = null;
        Seek(areaId, pointid);
    }

    public void StartSeek(int areaId, string pointid, int type, string id, Dictionary<string, string> param)
    {
        wayAreaId = areaId;
        wayPointId = pointid;
        wayTagetType = type;
        wayTargetID = id;
        // Like the overload above, except that param entries are merged into the SeekPoint event.
        wayTargetParam = param;
        Seek(areaId, pointid);
    }

    public void StartSeekAfterChangeScene(int areaId, int pointid, int type, string id)
    {
        // Records a target without seeking. CheckSeek runs it later.
        StartSeekAfterChangeScene(areaId, pointid.ToString(), type, id);
    }

    public void StartSeekAfterChangeScene(int areaId, string pointid, int type, string id, Dictionary<string, string> param)
    {
        // Only records the target. Unlike the coordinate overload, it does not clear an
        // outstanding coordinate seek, so CheckSeek may run both.
        wayAreaId = areaId;
        wayPointId = pointid;
        wayTagetType = type;
        wayTargetID = id;
        wayTargetParam = param;
    }
     
    public void StartSeekAfterChangeScene(int areaId, string pointid, int type, string id)
    {
        // Same as the overload above, but with no extra event parameters.
        wayAreaId = areaId;
        wayPointId = pointid;
        wayTagetType = type;
        wayTargetID = id;
        wayTargetParam = null;
    }

    public void StartSeekAfterChangeScene(int _areaId, float x, float y)
    {
        // Clears any outstanding point seek first, so after a later CheckSeek only the coordinate
        // target remains.
        StopSeek();
        wayTargetPos = new TargetPos(x, y, _areaId);
    }

    public void StopSeek()
    {
        // Resets only the two "pending" markers. Type, id and param stay until the next StartSeek
        // overwrites them.
        wayAreaId = 0;
        wayTargetPos = null;
    }

    public void Seek(int areaId, int pointid)
    {
        // The numeric point id is turned into a string and handled by the string overload.
        Seek(areaId, pointid.ToString());
    }

    public void Seek(int areaId, string pointid)
    {
        // In the target area, the pending seek is cleared and "Event.SeekPoint" is fired. Target
        // type 1 adds the NPC's object id and template id, type 3 adds the monster list, and any
        // type above 0 adds "type". In another area, the server is asked for a route point and the
        // pending seek is kept, so CheckSeek can continue it later.
        if (areaId == SceneId)
        {
            StopSeek();
            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("point", pointid);
            if (wayTagetType == 1)
            {
                int templateid = 0;
                // TryParse leaves 0 when the id is not numeric. If no NPC is found, the error is
                // logged and no event fires, although StopSeek has already cleared the pending
                // seek.
                int.TryParse(wayTargetID, out templateid);
                NPCData npc = DataMgr.Instance.NPCManager.GetNPCByTemplateID(templateid);
                if (npc == null)
                {
                    Debugger.LogError("[error]NPC数据不存在： " + wayTargetID);
                    return;
                }
                UInt32 objid = npc.ObjID;
                param.Add("id", objid.ToString());
                param.Add("tid", templateid.ToString());
            }
            else if (wayTagetType == 3)
            {
                param.Add("monsters", wayTargetID);
            }
            if (wayTagetType > 0)
                param.Add("type", wayTagetType.ToString());
            if (wayTargetParam != null)
            {
                foreach(var v in wayTargetParam)
                {
                    // Dictionary.Add throws ArgumentException if an extra parameter repeats a key
                    // already added here: "point", "id", "tid", "monsters" or "type".
                    param.Add(v.Key, v.Value);
                }
            }
            EventManager.Fire("Event.SeekPoint", param);
        }
        else
        {
            // Fires the event only on success, using the point the server returns. On error
            // nothing is fired and the pending seek stays recorded.
            XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.queryLoadWayRequest(areaId, pointid, (ex, msg) =>
            {
                        if (ex == null)
                        {
                            Dictionary<string, string> param = new Dictionary<string, string>();
                            param.Add("point", msg.s2c_pointId);
                            EventManager.Fire("Event.SeekPoint", param);
                        }
            });
        }
    }

    public bool IsSeekState()
    {
        // True only while the current actor is in its seek state. It is false when no actor
        // exists.
        if (Actor != null && Actor.CurActorState is ComAIActor.SeekState)
        {
            return true;
        }
        return false;
    }

    public void ShowDeadLastWords()
    {
        ComAIActor actor = (ComAIActor)BattleClientBase.GetActor();
        if (actor != null)
        {
        }
    }

    public void Seek(int _areaId, float x, float y)
    {
        // An outstanding coordinate target is kept in preference to the new one. A fresh target is
        // recorded only when none is pending.
        if (wayTargetPos == null)
        {
            wayTargetPos = new TargetPos(x, y, _areaId);
        }
        if (_areaId == SceneId)
        {
            StopSeek();
            // In the target area, the pending target is cleared and the battle client walks
            // directly to x, y.
            GameSceneMgr.Instance.BattleRun.BattleClient.StartSeek(x, y, 0, null);
        }
        else
        {
            // In another area, the route query uses point id "1" for the destination area. When
            // the player arrives, CheckSeek calls this method again with the stored coordinates.
            XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.queryLoadWayRequest(_areaId, "1", (ex, msg) =>
            {
                        if (ex == null)
                        {
                            Dictionary<string, string> param = new Dictionary<string, string>();
                            param.Add("point", msg.s2c_pointId);
                            EventManager.Fire("Event.SeekPoint", param);
                        }
            });
        }
    }

    public void OnReceivePlayerBattlePropsChangeEventB2C(PlayerBattlePropChangeEventB2C evt, long status = 0)
    {
        // Each set bit in the event mask selects one field to store, and the matching flags are
        // ORed into status. The caller may pass in extra bits to include in the same notification.
        // For example, a mask with MaxHP and Crit set gives 131072 | 268435456 = 268566528. A mask
        // of 0 returns without notifying, even if status is non-zero.
        uint mask = evt.Mask;
        if (mask == 0)
            return;
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_MaxHP)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.MAXHP, evt.MaxHP);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_MaxMP)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.MAXMP, evt.MaxMP);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_MaxPhy)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.MAXPHY, evt.MaxPhy);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_MinPhy)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.MINPHY, evt.MinPhy);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_MaxMag)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.MAXMAG, evt.MaxMag);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_MinMag)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.MINMAG, evt.MinMag);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_Hit)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.HIT, evt.Hit);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_Dodge)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.DODGE, evt.Dodge);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_Crit)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.CRIT, evt.Crit);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_Rescrit)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.RESCRIT, evt.Rescrit);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_Ac)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.AC, evt.Ac);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_Resist)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.RESIST, evt.Resist);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_IgnoreAc)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.IGNOREAC, evt.IgnoreAc);
        }
        if ((mask & (uint)(PlayerBattlePropsAttribute.EAttributeType_IgnoreResist)) > 0)
        {
            status |= SetAttribute(NotiFyStatus.IGNORERESIST, evt.IgnoreResist);
        }
        Notify(status);
    }

    /// <summary>
    /// Converts each pushed entry, stores it, and notifies once with every stored flag ORed
    /// together. Notify still runs with 0 when no entry is stored.
    /// </summary>
    void notify_OnPlayerDynamicPushReceived (PlayerDynamicPush msg)
    {
        int mapCount = msg.s2c_data.Count;
        long status = 0;
        for (int i = 0; i < mapCount; i++)
        {
            PropertyStruct map = msg.s2c_data[i];
			object val;
            // Long-typed entries are parsed into a boxed long, with 0 if parsing fails. All other
            // entries stay as strings.
            if (map.type == (int)PropertyStruct.PropType.LongType)
            {
				long intVal = 0L;
				long.TryParse(map.value, out intVal);
				val = intVal;
            }
            else
            {
				val = map.value;
            }
			// A gold increase shows a floating tip with the difference. For example, a stored
			// value of 500 and a pushed value of 750 show 250. A decrease shows nothing.
			if (map.key == "gold")
			{
				long vvv = (long)val;
				long gold = (long)GetAttribute(NotiFyStatus.GOLD);
				vvv -= gold;
				if (vvv > 0)
				{
					string uiStr = string.Format(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.CHAT, "gain_gold"), vvv);
					GameAlertManager.Instance.ShowFloatingTipsMinor(uiStr);
				}
			}
			else if (map.key == "fightPower")
			{
				// A power change shows "t" plus the gain or "j" plus the loss, so going from 1200
				// to 1150 shows "j50". An equal value shows nothing.
				int newPower = Convert.ToInt32 (val);
				int oldPower = Convert.ToInt32 (GetAttribute(NotiFyStatus.FIGHTPOWER));
				if (newPower > oldPower)
				{
					GameAlertManager.Instance.ShowFloatingPowerInfo("t" + (newPower - oldPower).ToString());
				}
				else if (newPower < oldPower)
				{
					GameAlertManager.Instance.ShowFloatingPowerInfo("j" + (oldPower - newPower).ToString());
				}
			}
            // Unknown keys are logged and skipped, so they never reach the attribute table or the
            // mask.
            if (!mKeyToAttrMap.ContainsKey(map.key))
            {
                Debugger.LogError("undefined : " + map.key);
                continue;
            }
			status |= SetAttribute(mKeyToAttrMap[map.key],val);
        }
        Notify(status);
    }

    /// <summary>
    /// Picks the role bag, store or sale pack whose PackType matches the pushed type. Pushes for
    /// any other type, including equipment, are ignored, and each grid is then updated in place.
    /// </summary>
    void notify_BagItemMessageReceived (BagItemUpdatePush msg)
    {
        if (msg.s2c_data != null)
        {
            ItemPack pack = null;
            if (RoleBag != null && msg.s2c_type == RoleBag.PackType)
            {
                pack  = RoleBag;
            }
            else if (StoreBag != null && msg.s2c_type == StoreBag.PackType)
            {
                pack = StoreBag;
            }
            else if (SaleItemBag != null && msg.s2c_type == SaleItemBag.PackType)
            {
                pack = SaleItemBag;
            }
            if (pack != null)
            {
                foreach (Grid map in msg.s2c_data)
                {
                    pack.UpdateItemWithNet(map.gridIndex, map.item);
                }
            }
        }
    }

    void notify_EquipItemMessageReceived (EquipmentSimplePush msg)
    {
        if (msg.s2c_data != null)
        {
            foreach(Grid map in msg.s2c_data)
            {
                // RoleEquipBag is created in ReadPlayerInfo, so equipment pushes need that method
                // to have run first.
                RoleEquipBag.UpdateItemWithNet(map.gridIndex,map.item);
            }
        }
    }

	void notify_SkillUpdateMessageReceived (SkillKeyUpdatePush msg)
	{
		// Updates only key positions already in mSkills; positions beyond the list are ignored. A
		// slot is marked newly unlocked only when its flag goes from 0 to 1, which is why the old
		// flag is read before Reset. SKILLKEY is then notified even if no slot changed.
		if (msg.s2c_data != null) {
			var data = msg.s2c_data;
			for (int i = 0; i < data.Count; i++) {
				int idx = data[i].keyPos;
				if (idx < mSkills.Count) {
					bool unlocked = mSkills[idx].Data.flag == 0 && data[i].flag == 1;
					mSkills[idx].Reset (data [i]);
					mSkills [idx].IsUnlock = unlocked;
				}
			}
			long status = SetAttribute (NotiFyStatus.SKILLKEY, mSkills,true);
		}
	}

	void notify_ClientConfigMessageReceived(ClientConfigPush msg)
	{
		// Stored locally with toServer set to false, so a value the server sent is not sent back
		// to it.
		SetClientConfig (msg.s2c_key, msg.s2c_value, false);
	}

    public ItemPack GetItemPackByType(int type)
    {
        // Requires the role, store and sale packs to exist. Equipment packs cannot be resolved
        // here, and any unmatched type returns null.
        if (type == RoleBag.PackType)
        {
            return RoleBag;
        }
        else if (type == StoreBag.PackType)
        {
            return StoreBag;
        }
        else if (type == SaleItemBag.PackType)
        {
            return SaleItemBag;
        }
        return null;
    }

    public void ReadPlayerInfo(pomelo.player.Player playerInfo, int sceneType, int sceneUseAgent, int rideMount, int changePkType)
    {
        // Scene flags and identity are set first, and the packs are created only if missing.
        // References held elsewhere therefore survive a re-read, with InitData replacing their
        // contents.
        SceneType = sceneType;
        SceneUseAgent = sceneUseAgent;
        SceneCanRide = rideMount;
        ChangePkType = changePkType;
        RoleID = playerInfo.id;
        UserId = playerInfo.uid;
        Name = playerInfo.name;
        Pro = playerInfo.pro;
        SceneId = playerInfo.areaId;
        if (RoleBag == null)
        {
            RoleBag = new ItemPack();
        }
        if (StoreBag == null)
        {
            StoreBag = new ItemPack();
        }
        if (SaleItemBag == null)
        {
            SaleItemBag = new ItemPack();
        }
        if (RoleEquipBag == null)
        {
            RoleEquipBag = new ItemPack();
        }
        // 物品
        if (playerInfo.store != null)
        {
            if (playerInfo.store.bag != null)
            {
                RoleBag.InitData(playerInfo.store.bag.bagGrids, playerInfo.store.bag.bagGridCount);
                RoleBag.MaxLimitSize = playerInfo.store.bag.bagTotalCount;
                RoleBag.PackType = playerInfo.store.bag.type;
                RoleBag.UnitDimond = playerInfo.store.bag.gridPrice;
            }
            if (playerInfo.store.wareHouse != null)
            {
                StoreBag.InitData(playerInfo.store.wareHouse.bagGrids, playerInfo.store.wareHouse.bagGridCount);
                StoreBag.MaxLimitSize = playerInfo.store.wareHouse.bagTotalCount;
                StoreBag.PackType = playerInfo.store.wareHouse.type;
                StoreBag.UnitDimond = playerInfo.store.wareHouse.gridPrice;
            }
            if (playerInfo.store.recycle != null)
            {
                SaleItemBag.InitData (playerInfo.store.recycle.bagGrids, playerInfo.store.recycle.bagGridCount);
                SaleItemBag.MaxLimitSize = playerInfo.store.recycle.bagTotalCount;
                SaleItemBag.PackType = playerInfo.store.recycle.type;
                SaleItemBag.UnitDimond = playerInfo.store.recycle.gridPrice;
            }
        }
        if (playerInfo.equipments != null)
        {
            // The equipment pack is always built with 12 slots, whatever the size of the equips
            // list.
            RoleEquipBag.InitData(playerInfo.equipments.equips, 12);
        }
		// The skill list is rebuilt from the record. Missing positions are padded with entries
		// built from the current struct, and each entry's Data is replaced when its own position
		// arrives. For example, positions arriving as 2 then 0 first add entries 0, 1 and 2 from
		// struct 2, then set entry 0's Data. Entry 1 keeps struct 2's data.
		if (playerInfo.skillKeys != null) {
			mSkills.Clear ();
			for (int i = 0; i < playerInfo.skillKeys.Count; i++) {
				SkillKeyStruct skillStruct = playerInfo.skillKeys [i];
				int idx = skillStruct.keyPos;
				if (idx >= mSkills.Count) {
					for (int j = mSkills.Count; j <= idx; j++) {
						mSkills.Add (new SkillBarHud.SkillData (skillStruct));
					}
				}
				mSkills [idx].Data = skillStruct;
			}
		}

        // The full record is kept as a Base64 string under PLAYER. All attributes here are stored
        // without notifying, so observers see them only after a later Notify.
        MemoryStream stream = new MemoryStream();
        _serializer.Serialize(stream, playerInfo);
        string b64 = Convert.ToBase64String(stream.ToArray());
        SetAttribute(NotiFyStatus.PLAYER, b64, false);
        SetAttribute(NotiFyStatus.LEVEL, playerInfo.level, false);
        SetAttribute(NotiFyStatus.EXP, playerInfo.exp, false);
        SetAttribute(NotiFyStatus.NEEDEXP, playerInfo.needExp, false);
        SetAttribute(NotiFyStatus.SP, playerInfo.sp, false);
        SetAttribute(NotiFyStatus.GOLD, playerInfo.gold, false);
        SetAttribute(NotiFyStatus.DIAMOND, playerInfo.diamond, false);
        SetAttribute(NotiFyStatus.VIP, playerInfo.vip, false);
		SetAttribute(NotiFyStatus.HP, playerInfo.hp, false);
		SetAttribute(NotiFyStatus.MP, playerInfo.mp, false);
		SetAttribute(NotiFyStatus.FIGHTPOWER, playerInfo.fightPower, false);
		SetAttribute(NotiFyStatus.PRESTIGE, playerInfo.prestige, false);
		SetAttribute(NotiFyStatus.PRESTIGENAME, playerInfo.juewei, false);
		SetAttribute(NotiFyStatus.ENERGY, playerInfo.energy, false);
		SetAttribute(NotiFyStatus.SKILLKEY, mSkills, false);
		SetAttribute(NotiFyStatus.UPLEVEL, playerInfo.upLevel, false);
		SetAttribute(NotiFyStatus.NEEDUPLV, playerInfo.reqLevel, false);
		SetAttribute(NotiFyStatus.PKMODEL, playerInfo.pkModel, false);
		SetAttribute(NotiFyStatus.PKVALUE, playerInfo.pkValue, false);
		SetAttribute(NotiFyStatus.FRIENDLY, playerInfo.friendly, false);
		SetAttribute(NotiFyStatus.TICKET, playerInfo.ticket, false);
		SetAttribute (NotiFyStatus.ZONEID, playerInfo.zoneId, false);
		SetAttribute (NotiFyStatus.CONSUMEPOINT, playerInfo.consumePoint, false);
		SetAttribute (NotiFyStatus.PAWNGOLD, playerInfo.pawnGold, false);
		SetAttribute (NotiFyStatus.PETAIMODEL, playerInfo.petPkModel, false);
		SetAttribute (NotiFyStatus.GUILDPOINT, playerInfo.guildpoint, false);
		SetAttribute (NotiFyStatus.PETID, playerInfo.fightingPetId, false);
		SetAttribute (NotiFyStatus.MAPID, playerInfo.mapId, false);
		SetAttribute (NotiFyStatus.ID, playerInfo.instanceId, false);
		SetAttribute (NotiFyStatus.USERUD, playerInfo.treasurePoint, false);
		// The countItems list is encoded the same way and stored under MASTERYS.
		MemoryStream masteryStream = new MemoryStream ();
		_serializer.Serialize (masteryStream, playerInfo.countItems);
		string masterysStr = Convert.ToBase64String (masteryStream.ToArray ());
		SetAttribute(NotiFyStatus.MASTERYS, masterysStr, false);
		// Client config is replaced only when the record carries one. Dictionary.Add throws
		// ArgumentException if the record repeats a key.
		if (playerInfo.clientConfig != null)
		{
			mClientConfig.Clear ();
			foreach (var map in playerInfo.clientConfig)
			{
				mClientConfig.Add (map.key, map.value);
			}
		}
    }
		
	public string GetClientConfig(string key)
	{
		string val;
		// Returns null for a key that has never been set.
		mClientConfig.TryGetValue (key, out val);
		return val;
	}

	public void SetClientConfig(string key, string value, bool toServer = true)
	{
		// A null or empty value removes the key, and counts as a change only if the key existed.
		// Any non-empty value counts as a change, even if it equals the stored value. Only a
		// change with toServer set is sent, and a removal sends the empty value. Server errors are
		// only logged, and the local change stays in place.
		bool changed = false;
		if (string.IsNullOrEmpty(value)){
			if (mClientConfig.ContainsKey (key))
			{
				changed = true;
				mClientConfig.Remove (key);
			}
		}else{
			mClientConfig[key] = value;
			changed = true;
		}
		if (toServer && changed)
		{
			XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.setCustomConfigRequest (key, value, (ex, msg) => {
				if (ex != null)
				{
					Debugger.LogError (ex.Message);
				}
			}, new XmdsNetManage.PackExtData (false,false));
		}
	}

	/// <summary>
	/// Stores the PK mode and notifies observers about that single flag.
	/// </summary>
	public void SetModelData(int model)
	{
        long status = 0;
        status |= SetAttribute(NotiFyStatus.PKMODEL, model, false);
        Notify(status);
    }

    public void SetActorTestament()
    {
        ZoneActor actor = BattleClientBase.GetActor().ZUnit as ZoneActor;
        // The random byte ranges from 1 to 99, because the int overload of Range excludes its
        // maximum.
        PlayerTestamentChangeEventAction action = new PlayerTestamentChangeEventAction(actor.ObjectID, (byte)UnityEngine.Random.Range(1, 100));
        actor.SendAction(action);
    }

    public delegate void OnDropItemPicked(string objID);

    /// <summary>
    /// Sends the pick-up for the current scene instance. func runs only on success and receives the
    /// same object id.
    /// </summary>
    public void pickUpDropItem(string objID, OnDropItemPicked func)
    {
        XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.pickItemRequest(GameSceneMgr.Instance.SceneInstanceId, objID, (ex, msg) =>
        {
            if (ex == null)
            {
                func(objID);
            }
        }, new XmdsNetManage.PackExtData(false, true));
    }

    /* 消息EventManager */
    private HashSet<IObserver<UserData>> mObservers = new HashSet<IObserver<UserData>>();
    /// <summary>
    /// C# observers live in a HashSet, so attaching the same observer twice still yields one
    /// notification. Lua tables are keyed by int, and re-attaching a key replaces its table.
    /// </summary>
    private Dictionary<int,LuaInterface.LuaTable> mLuaObservers = new Dictionary<int, LuaInterface.LuaTable> ();
    public void AttachObserver(IObserver<UserData> ob)
    {
        mObservers.Add(ob);
    }

    public void DetachObserver(IObserver<UserData> ob)
    {
        mObservers.Remove(ob);
    }

    public void AttachLuaObserver(int  key, LuaInterface.LuaTable t)
    {
        mLuaObservers [key] = t;
    }

    public void DetachLuaObserver(int key)
    {
        mLuaObservers.Remove (key);
    }

    /// <summary>
    /// The default mask, Int64.MaxValue, sets every bit except the sign bit. C# observers run
    /// first. Then each Lua table's "Notify" field is fetched fresh, called with (status as
    /// NotiFyStatus, this, the table) and disposed. Attaching or detaching an observer during this
    /// loop throws InvalidOperationException from the collection enumerator.
    /// </summary>
    public void Notify(long status = Int64.MaxValue)
    {
        foreach (var ob in mObservers)
        {
            ob.Notify(status, this);
        }
        foreach (var entry in mLuaObservers)
        {
            LuaInterface.LuaFunction notify = (LuaInterface.LuaFunction)entry.Value.RawGetFunc ("Notify");
            notify.Call ((NotiFyStatus)status, this, entry.Value);
            notify.Dispose();
        }
    }

    // 物品相关

    public void OpenBagGrid(int packType, int index)
    {
        // On success, only the role bag or the store bag is resized, to the grid count the server
        // returns. Other pack types are ignored.
        XmdsNetManage.Instance.NetClient.GameSocket.bagHandler.openBagGridRequest(packType, index, (error, msg) =>
        {
            if (error == null)
            {
                if (packType == RoleBag.PackType)
                {
                    RoleBag.Resize(msg.s2c_bagGridCount);
                }
                else if (packType == StoreBag.PackType)
                {
                    StoreBag.Resize(msg.s2c_bagGridCount);
                }
            }
        });
    }

    public void BagPackUp(int packType)
    {
        // On success, the sorted grids reload the matching pack while keeping its current
        // LimitSize.
        XmdsNetManage.Instance.NetClient.GameSocket.bagHandler.packUpBagRequest(packType, (error, msg) =>
         {
             if (error == null)
             {
                 if (packType == RoleBag.PackType)
                 {
                     RoleBag.InitData(msg.s2c_bagGrids, RoleBag.LimitSize);
                 }
                 else if (packType == StoreBag.PackType)
                 {
                     StoreBag.InitData(msg.s2c_bagGrids, StoreBag.LimitSize);
                 }
             }
         });
    }

    public void DiscardBagItem(int index, int num)
    {
        // Indexes of 0 or below are ignored. Offline, the slot is emptied through MockItem.
        if (index <= 0)
            return;
        if (!XmdsNetManage.Instance.IsNet)
        {
            MockItem(1, index);
        }
    }

    public void EquipItem(int index)
    {
        // Offline this does nothing. Online, the callback ignores the result, so local packs
        // change only through the push handlers.
        if (!XmdsNetManage.Instance.IsNet)
        {
            return;
        }
        ItemData item = RoleBag.GetItemAt(index);
        XmdsNetManage.Instance.NetClient.GameSocket.equipHandler.equipRequest(index, (error, msg) =>
        {

        });
    }

    public void UnEquipItem(int index)
    {
        ItemData item = RoleBag.GetItemAt(index);
        // There is no offline check here, unlike EquipItem, so this needs a live network client.
        XmdsNetManage.Instance.NetClient.GameSocket.equipHandler.unEquipRequest(index, (error, msg) =>
        {
        });
    }

    /// <summary>
    /// The same list instance is stored as the SKILLKEY attribute, so observers reading it see
    /// later in-place changes.
    /// </summary>
    List<SkillBarHud.SkillData> mSkills = new List<SkillBarHud.SkillData>();

    readonly int[] itemtype = { 
		30,
		30,
		30,
		30,
		30,
		30,
		30,
		30,
		30,
		30,
		30
	};
}

#endregion
