// Stand-in for the XmdsCommon battle messages: the events the zone sends to the client and the actions the client sends back.
using System.Collections.Generic;
using CommonLang.IO;
using CommonAI.Zone;
using XmdsCommon.Plugin;
using XmdsCommon.EditorData;

namespace XmdsCommon.Message
{
    public class PlayerVisibleDataB2C
    {
        public string name;
        public byte ProType;
        public int UnitLv, StateLv, TitleID, VIPLv, CampID, ServerID;
        public byte Testament;
        public string GuildID, GuildName;
        public XmdsConstConfig.SpecialState SPState;
        public PKInfo UnitPKInfo = new PKInfo();
    }

    public class MonsterVisibleDataB2C
    {
        public enum MonsterType : byte { Normal = 0, Elite = 1, Boss = 2 }
        public enum MonsterAttackType : byte { MONSTER_PASSIVE0 = 0, MONSTER_COURTEOUSAGGRESSIVE1 = 1, MONSTER_BRAVEAGGRESSIVE2 = 2 }
        public class HeirInfo { public string Name; public byte ProType; }
        public int MonsterID, Level, Qcolor;
        public string Title, Name;
        public MonsterType Type;
        public MonsterAttackType AttackType;
        public HeirInfo Heir;
    }

    public enum PlayerBattlePropsAttribute : uint
    {
        EAttributeType_MaxHP = 1 << 0, EAttributeType_MaxMP = 1 << 1, EAttributeType_MaxPhy = 1 << 2, EAttributeType_MinPhy = 1 << 3,
        EAttributeType_MaxMag = 1 << 4, EAttributeType_MinMag = 1 << 5, EAttributeType_Hit = 1 << 6, EAttributeType_Dodge = 1 << 7,
        EAttributeType_Crit = 1 << 8, EAttributeType_Rescrit = 1 << 9, EAttributeType_Ac = 1 << 10, EAttributeType_Resist = 1 << 11,
        EAttributeType_IgnoreAc = 1 << 12, EAttributeType_IgnoreResist = 1 << 13,
    }

    public class DropItem
    {
        public string ObjID, Name, FileName, IconName;
        public int Qty, TTL, Quality, TemplateID, FreezeTime, ProtectTime;
        public List<string> PlayerUUID = new List<string>();
        public byte Mode;
        public float OriginX, OriginY;
        public object Clone() { var d = (DropItem)MemberwiseClone(); d.PlayerUUID = new List<string>(PlayerUUID); return d; }
        public void WriteExternal(IOutputStream o) { }
        public void ReadExternal(IInputStream i) { }
    }

    public class UnderAttackNotifyB2C : ObjectEvent { public PlayerVisibleDataB2C AttackerInfo = new PlayerVisibleDataB2C(); }
    public class PlayerBattlePropChangeEventB2C : ObjectEvent { public uint Mask; public int MaxHP, MaxMP, MaxPhy, MinPhy, MaxMag, MinMag, Hit, Dodge, Crit, Rescrit, Ac, Resist, IgnoreAc, IgnoreResist; }
    public class PlaySoundEventB2CForAll : ZoneEvent { public string SoundName; }
    public class PlaySoundEventB2CForOne : ObjectEvent { public string SoundName; }
    public class ScriptAddUnitEventsB2C : ZoneEvent { public uint ObjectID; public int TemplateID; public float X, Y; }
    public class ScriptRemoveUnitEventsB2C : ZoneEvent { public uint ObjectID; }
    public class BuffActiveSkillEventB2C : ObjectEvent { public bool IsWorking; public int FreezeSkillID, ActiveSkillID, BuffID; }
    public class ChangeQuestSeekB2C : ObjectEvent { public string QuestID, SeekInfo; }
    public class ShowTipsEventB2C : ObjectEvent { public string Msg; }
    public class PlayerGotItemB2C : ObjectEvent { public string IconName; public int Quality, Qty; }
    public class PlayerPKModeChangeEventB2C : ObjectEvent { public PKInfo.PKMode Mode; }
    public class PlayerPKValueChangeEventB2C : ObjectEvent { public int Value; }
    public class PlayerPKLvChangeEventB2C : ObjectEvent { public PKInfo.PKLevel Level; }
    public class NPCCureEventB2C : ObjectEvent { }
    public class MonsterHeirInfoChangeEventB2C : ObjectEvent { public MonsterVisibleDataB2C.HeirInfo Heir; }
    public class XmdsUnitBaseInfoEventB2C : ObjectEvent { public PlayerVisibleDataB2C BaseInfo; }
    public class PetBaseInfoChangeEventB2C : ObjectEvent { public PetBaseInfo BaseInfo; }
    public class TestamentChangeEventB2C : ObjectEvent { public byte TestamentID; }
    public class DynamicUnitEffectB2C : ObjectEvent { public string Name, BindPartName, SoundName, CameraAnimation; public bool BindBody; public float ScaleToBodySize; public int EarthQuakeMS, EffectTimeMS; public float EarthQuakeXYZ; }
    public class MonsterSufferDamageInfoB2C : ObjectEvent
    {
        public class PlayerDamageInfo { public int Damage; public string PlayerUUID; public PlayerVisibleDataB2C PlayerInfo = new PlayerVisibleDataB2C(); }
        public int PlayerDamage, PlayerRank;
        public List<PlayerDamageInfo> InfoList = new List<PlayerDamageInfo>();
    }

    public class PlayerDramaEndAction : CommonAI.Zone.Action { public uint ObjectID; public string DramaID; public PlayerDramaEndAction(uint id, string dramaId) { ObjectID = id; DramaID = dramaId; } }
    public class PlayerPutRefineSoulItemAction : CommonAI.Zone.Action { public uint ObjectID; public PlayerPutRefineSoulItemAction(uint id) { ObjectID = id; } }
    public class PlayerAutoGuardEventC2B : CommonAI.Zone.Action { public uint ObjectID; public bool IsGuard; public PlayerAutoGuardEventC2B(uint id, bool guard) { ObjectID = id; IsGuard = guard; } }
    public class PlayerEnterCrossServerRequestC2B : CommonAI.Zone.Action { public uint ObjectID; public PlayerEnterCrossServerRequestC2B(uint id) { ObjectID = id; } }
    public class GetMonsterSufferDamageInfoC2B : CommonAI.Zone.Action { public uint ObjectID; public uint MonsterID; public GetMonsterSufferDamageInfoC2B(uint id, uint monster) { ObjectID = id; MonsterID = monster; } }
    public class PlayerTestamentChangeEventAction : CommonAI.Zone.Action { public uint ObjectID; public byte TestamentID; public PlayerTestamentChangeEventAction(uint id, byte t) { ObjectID = id; TestamentID = t; } }
}
