// Stand-in for the XmdsCommon plugin data: the properties that unit, item, skill, spell, buff and scene templates carry.
using System;
using System.Collections.Generic;
using CommonLang.IO;

namespace XmdsCommon.Plugin
{
    public class XmdsAvatarInfo
    {
        public enum XmdsAvatar : int
        {
            None = 0, R_Hand_Weapon = 1, R_Hand_Buff = 2, L_Hand_Weapon = 3, L_Hand_Buff = 4, Head_Equipment = 5, Head_Buff = 6,
            Chest_Equipment = 7, Chest_Buff = 8, Rear_Equipment = 9, Rear_Buff = 10, Foot_Equipment = 11, Foot_Buff = 12,
            Tail_Equipment = 13, Tail_Buff = 14, Avatar_Body = 15, Ride_Equipment = 16,
            CS_AVT_PL = Avatar_Body, CS_AVT_RWPT = R_Hand_Weapon, CS_AVT_LWPT = L_Hand_Weapon, CS_AVT_WING = Rear_Equipment, CS_AVT_MOUNT = Ride_Equipment,
            WEAPON = R_Hand_Weapon, Weapon = R_Hand_Weapon, MainHand = R_Hand_Weapon, Shoulder = Chest_Equipment, Bracelet = Foot_Equipment,
            Helmet = Head_Equipment, Wing = Rear_Equipment, Horse = Ride_Equipment,
        }
        public XmdsAvatar PartTag;
        public string FileName;
        public byte EffectType;
        public void WriteExternal(IOutputStream output) { }
        public void ReadExternal(IInputStream input) { }
    }

    public class PKInfo
    {
        public enum PKMode : byte { Peace = 0, Battle = 1 }
        public enum PKLevel : byte { White = 0, Yellow = 1, Red = 2, DarkRed = 3 }
        public PKMode CurPKMode;
        public PKLevel CurPKLevel;
        public int CurPKValue;
    }

    public class XmdsUnitProp
    {
        public int HP = -1, MaxHP = -1, MP = -1, MaxMP = -1;
    }

    public class XmdsUnitData
    {
        public List<XmdsAvatarInfo> AvatarList = new List<XmdsAvatarInfo>();
        public PKInfo UnitPKInfo = new PKInfo();
        public XmdsUnitProp Prop = new XmdsUnitProp();
    }

    public class XmdsUnitProperties : ICloneable
    {
        public enum StatusType : byte { NORMAL = 0, ELITE = 1, BOSS = 2 }
        public XmdsUnitData ServerData = new XmdsUnitData();
        public bool FaceToInteractiveUnit;
        public string HeadIcon;
        public StatusType GameStatusType;
        public object Clone() { return MemberwiseClone(); }
    }

    public class PetBaseInfo
    {
        public string name;
        public int level;
        public int StateLv;
        public string IconName;
        public int QColor;
        public uint MasterID;
        public string AvatarModel;
        public int AvatarModelScale;
        public string EffectModel;
        public int EffectSceneScale = 100;
    }

    public class XmdsItemProperties
    {
        public enum XmdsItemType : byte { Drop = 0, PutRefineSoul = 1, ITEMTYPE_MATERIAL = 2 }
        public enum XmdsItemPickState : byte { None = 0, PickFish = 1 }
        public XmdsItemType ItemType;
        public XmdsItemPickState PickState;
        public bool IsTaskItem;
        public string PickActionName;
        public string PickButtonName;
        public CommonAI.Zone.LaunchEffect PickEffect;
        public bool ShowPickPercentText = true;
    }

    public enum XmdsSkillType : byte { Normal = 0, Active = 1, Passive = 2 }

    public class XmdsSkillLaunchModeData
    {
        public enum XmdsSkillLaunchMode : byte { None = 0, PLCLaunch = 1, StraightLine = 2 }
        public XmdsSkillLaunchMode Mode;
        public bool ShowLaunchGuide;
    }

    public class XmdsSkillProperties
    {
        public enum XmdsSkillLaunchType : byte { Normal = 0, Achieve = 1, Channel = 2, Charging = 3 }
        public enum XmdsSkillTargetType : byte { None = 0, Target = 1 }
        public enum SkillLaunchCondition : byte { None = 0, NoMovingPassive = 1 }
        public XmdsSkillLaunchType LaunchType;
        public XmdsSkillTargetType TargetType;
        public SkillLaunchCondition LaunchCondition;
        public XmdsSkillType SkillType;
        public XmdsSkillLaunchModeData LaunchModeData = new XmdsSkillLaunchModeData();
        public string DisplayName;
        public bool NeedTarget;
    }

    public class XmdsSpellProperties
    {
        public bool IsRefineSoul;
        public float FileBodyScale_X = 1, FileBodyScale_Y = 1, FileBodyScale_Z = 1;
    }

    public class XmdsBuffProperties
    {
        public enum XmdsBuffAbility : byte { None = 0, NotSeen = 1 }
        public class XmdsBuffAbilityNode { public XmdsBuffAbility ability; }
        public List<XmdsBuffAbilityNode> BuffAbilityList = new List<XmdsBuffAbilityNode>();
    }

    public class XmdsSceneProperties
    {
        public string SceneSmallMapName;
    }
}
