// Stand-in for the CommonAI battle engine: zone templates, actions and events (CommonAI.Zone).
using System;
using System.Collections.Generic;
using CommonLang.Protocol;

namespace CommonAI.Zone
{
    public abstract class Event : IMessage { }
    public abstract class Action : IMessage { }
    public abstract class ZoneEvent : Event { }
    public abstract class ObjectEvent : ZoneEvent { public uint ObjectID; protected ObjectEvent() { } protected ObjectEvent(uint id) { ObjectID = id; } }
    public class ClientEvent : Event { }
    public class Pong : Event { }
    public class ClientEnterScene : Event { public string SceneName; public int SceneID; public ZoneEditor.SceneData Scene; public ClientEnterScene() { } public ClientEnterScene(string name, int id) { SceneName = name; SceneID = id; } }
    public class AddUnitEvent : ZoneEvent { public SyncUnitInfo Sync; public AddUnitEvent(SyncUnitInfo s) { Sync = s; } }
    public class AddItemEvent : ZoneEvent { public SyncObjectInfo Sync; public ItemTemplate Info; public AddItemEvent(SyncObjectInfo s, ItemTemplate info) { Sync = s; Info = info; } }
    public class AddSpellEvent : ZoneEvent { public uint ObjectID, SenderID, TargetID; public SpellTemplate Info; public float X, Y, Direction; }
    public class RemoveObjectEvent : ObjectEvent { public RemoveObjectEvent(uint id) : base(id) { } }
    public class SyncPosEvent : ZoneEvent { public uint ObjectID; public float X, Y, Direction; }
    public class UnitHitEvent : ObjectEvent { public uint senderId; public int hp; public LaunchEffect effect; public AttackProp attack; public UnitHitEvent() { } public UnitHitEvent(uint id) : base(id) { } }
    public class UnitEffectEvent : ObjectEvent { public LaunchEffect effect; public UnitEffectEvent() { } }
    public class UnitDeadEvent : ObjectEvent { public UnitDeadEvent() { } }
    public class UnitRebirthEvent : ObjectEvent { public UnitRebirthEvent() { } }
    public class UnitLaunchBuffEvent : ObjectEvent { public int BuffID; public UnitLaunchBuffEvent(uint id, int buff) : base(id) { BuffID = buff; } }
    public class UnitStopBuffEvent : ObjectEvent { public int BuffID; public UnitStopBuffEvent(uint id, int buff) : base(id) { BuffID = buff; } }
    public class UnitLaunchSkillEvent : ObjectEvent { public int SkillID; public uint TargetID; public UnitLaunchSkillEvent(uint id, int skill, uint target) : base(id) { SkillID = skill; TargetID = target; } }
    public class UnitStartPickObjectEvent : ObjectEvent { public uint PickObjectID; public int TimeMS; public UnitStartPickObjectEvent() { } public UnitStartPickObjectEvent(uint id, uint picked, int time) : base(id) { PickObjectID = picked; TimeMS = time; } }
    public class UnitStopPickObjectEvent : ObjectEvent { public uint PickObjectID; public bool Success; public UnitStopPickObjectEvent() { } public UnitStopPickObjectEvent(uint id, uint picked, bool ok) : base(id) { PickObjectID = picked; Success = ok; } }
    public class AddEffectEvent : ZoneEvent { public float x, y; public LaunchEffect effect; }
    public class ChatEvent : ZoneEvent { public string Message; }
    public class BubbleTalkEvent : ZoneEvent { public List<TalkInfo> TalkInfos = new List<TalkInfo>(); public class TalkInfo { public uint TalkUnit; public string TalkContent; public int TalkDelayTimeMS, TalkKeepTimeMS; } }
    public class ScriptCommandEvent : ZoneEvent { public string message; }
    public class SyncEnvironmentVarEvent : ZoneEvent { public string Key; public object Value; }
    public class DoScriptEvent : ZoneEvent { }
    public class UnitLaunchSkillAction : Action
    {
        public uint ObjectID, TargetObjID; public int SkillID; public bool IsAutoLaunch; public CommonLang.Vector.Vector2 SpellTargetPos;
        public UnitLaunchSkillAction(uint id, int skill, bool auto, uint target, CommonLang.Vector.Vector2 pos) { ObjectID = id; SkillID = skill; IsAutoLaunch = auto; TargetObjID = target; SpellTargetPos = pos; }
    }
    public class UnitPickObjectAction : Action { public uint ObjectID, PickID; public UnitPickObjectAction(uint id, uint pick) { ObjectID = id; PickID = pick; } }
    public class LaunchEffect
    {
        public string Name, SoundName, CameraAnimation, BindPartName, Tag; public bool BindBody, IsLoop; public float ScaleToBodySize;
        public int EffectTimeMS, EarthQuakeMS; public float EarthQuakeXYZ;
    }
    public class LaunchSpell { public int SpellID, Count, ChainLevel; public float Angle, StartAngle, LaunchSpellRadius, LaunchSpellHeight; public bool FromUnitBody, LaunchByOrginUnit; public float LaunchPercent; public LaunchSpellType PType; public enum LaunchSpellType { Normal, Random, Count } }
    public class AttackProp
    {
        public string DamageActionName; public LaunchEffect Effect, CrushEffect; public LaunchSpell Spell; public StartMove HitMove; public int Attack, Weight, KnockOutTimeMS, CrushPercent, HitMoveBodyAttackSize;
        public bool MaskDamage, MaskHitFly, MaskKnockDown, MaskMustCritical, MaskMustHit, IsDamageProtect; public AttackProp FlyFallenDownAttack, HitMoveBodyAttack; public LaunchBuff Buff; public int HitMoveMType;
    }
    public class LaunchBuff { public int BuffID; }
    public class StartMove { public float Direction, SpeedSEC, SpeedAcc, SpeedAdd, RotateSpeedSEC, ZSpeedSEC, ZLimit, ArgsFactor; public int KeepTimeMS; }
    public class BaseKeyFrame { public int FrameMS; }
    public class UnitInfo : ICloneable
    {
        public enum UnitType : byte { Tester, Monster, Npc, Player, OtherPlayer, Pet, Summon, Build, BodyProtectNpc, NHERO, HIT_BOX, MONSTER = Monster, GUARD = Monster } // GUARD: the monsters the small map marks
        public int TemplateID, SpawnTimeMS, DeadTimeMS, MaxHP, MaxMP; public string Name, FileName; public UnitType UType; public float BodyHitSize = 0.5f, BodySize = 0.5f, BodyHeight = 2, BodyScale = 1, MoveSpeedSEC = 5;
        public LaunchEffect SpawnEffect; public object Properties; public List<int> SkillIDs = new List<int>();
        public object Clone() { var c = (UnitInfo)MemberwiseClone(); return c; }
    }
    public class SpellTemplate
    {
        public enum Shape { ROUND, RECTANGLE, LINE, CHAIN, BEZIER, TARGET_LINE, FAN }
        public enum MotionType { Immovability, Straight, Binding, MISSILE, Seeking, BOMB, GLEAM, SCATTER, ARCS, AIM_TARGET, AIM_TARGET_TARGET, BIRTH_TARGET, LAUNCHER, SENDER_XY, SENDER_XYANGLE, STRETCH, TARGET_XY }
        public class KeyFrame : BaseKeyFrame { public LaunchEffect Effect; public AttackProp Attack; public LaunchSpell Spell; }
        public int ID, LifeTimeMS, SeekingCooldownMS; public int TemplateID => ID; public string Name, FileName, FileNameSpawn; public float ParabolaHeight, BodySize = 0.5f, FileBodyScale = 1, MSpeedSEC, RotateSpeedSEC, SeekingTurningAngleSEC;
        public Shape BodyShape; public MotionType MType; public bool HitOnExplosion; public KeyFrame HitOnExplosionKeyFrame; public List<KeyFrame> KeyFrames = new List<KeyFrame>(); public object Properties;
    }
    public class SkillTemplate
    {
        public enum CastTarget : byte { Default, Enemy, AlliesTarget, AlliesExcludeSelf, PetMaster, Self, Position }
        public int ID, AttackRange; public string Name, IconName; public CastTarget ExpectTarget; public bool IsSingleAction, IsManuallyCancelable, IsCoolDownWithAction; public List<UnitActionData> ActionQueue = new List<UnitActionData>(); public int[] ActionQueueTimeArray; public object Properties;
    }
    public class UnitActionData { public class KeyFrame : BaseKeyFrame { public AttackProp Attack; } public string ActionName; public bool IsCycAction; public List<KeyFrame> KeyFrames = new List<KeyFrame>(); }
    public class BuffTemplate { public int ID, LifeTimeMS; public string Name; public LaunchEffect BindingEffect; public string LockStateAction; public object Properties; }
    public class ItemTemplate { public int TemplateID; public string Name, FileName; public object Properties; }
    public class TemplateManager
    {
        public static bool IsEditor; public static ZoneFactory Factory; public static MessageFactoryGenerator MessageCodec { get; set; } = new MessageFactoryGenerator();
        public Dictionary<int, UnitInfo> Units = new Dictionary<int, UnitInfo>(); public Dictionary<int, SkillTemplate> Skills = new Dictionary<int, SkillTemplate>();
        public Dictionary<int, SpellTemplate> Spells = new Dictionary<int, SpellTemplate>(); public Dictionary<int, BuffTemplate> Buffs = new Dictionary<int, BuffTemplate>(); public Dictionary<int, ItemTemplate> Items = new Dictionary<int, ItemTemplate>();
        public UnitInfo getUnit(int id) { return Units.TryGetValue(id, out var v) ? v : null; }
        public SkillTemplate getSkill(int id) { return Skills.TryGetValue(id, out var v) ? v : null; }
        public SpellTemplate getSpell(int id) { return Spells.TryGetValue(id, out var v) ? v : null; }
        public BuffTemplate getBuff(int id) { return Buffs.TryGetValue(id, out var v) ? v : null; }
        public ItemTemplate getItem(int id) { return Items.TryGetValue(id, out var v) ? v : null; }
    }
    public enum SkillActiveState : byte { Active, Casting, CastingStop, Using, UsingStop, DeActive }
    public enum UnitActionStatus : byte { Idle, Move, Chaos, Stunned, Hit, Dead, Skill, Pick, LockedState, Free, UnitActionStatus_DIE = Dead }
    public class SyncObjectInfo { public uint ObjectID; public int TemplateID; public string Name; public float x, y, direction; public object ExtData; }
    public class SyncUnitInfo : SyncObjectInfo { public UnitInfo UnitInfo; public byte Force; public int Level; public string PlayerUUID; public UnitActionStatus status; }
    public class ZoneInfo : ICloneable { public int XCount, YCount, GridCellW = 1, GridCellH = 1; public float TotalWidth => XCount * GridCellW; public float TotalHeight => YCount * GridCellH; public int[,] TerrainMatrix; public object Clone() { var c = (ZoneInfo)MemberwiseClone(); c.TerrainMatrix = (int[,])TerrainMatrix?.Clone(); return c; } }
    public class TerrainDefinitionMap { }
    public abstract class ZoneFactory { public virtual CommonAI.ZoneClient.ZoneLayer CreateClientZoneLayer(ZoneEditor.EditorTemplates templates, CommonAI.ZoneClient.ILayerClient listener) { return new CommonAI.ZoneClient.ZoneLayer(templates, listener); } }
}
