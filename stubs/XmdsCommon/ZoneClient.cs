// Stand-in for the XmdsCommon zone client: the client zone layer with its factories, and the client data (virtual) each unit carries.
using CommonAI.Zone;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;
using XmdsCommon.Plugin;
using XmdsCommon.Message;
using XmdsCommon.EditorData;
using XmdsCommon.ZoneClient.XmdsClientVirtual;

namespace XmdsCommon.ZoneClient
{
    public class HZZoneLayer : ZoneLayer
    {
        public HZZoneLayer(EditorTemplates templates, ILayerClient client) : base(templates, client) { ObjectEnter += (l, o) => { if (o is ZoneUnit u && u.Virtual == null) u.Virtual = XmdsClientVirtual.XmdsClientVirtual.Create(u); }; }

        public ZoneUnit GetNearTarget<T>(ZoneActor actor, float range, SkillTemplate.CastTarget expect) where T : XmdsClientVirtual.XmdsClientVirtual
        {
            var self = actor?.Virtual as XmdsClientVirtual.XmdsClientVirtual;
            ZoneUnit best = null; float bd = range;
            foreach (var o in Objects) if (o is ZoneUnit u && u != actor && !u.IsDead && u.Virtual is T && (self == null || self.IsEnemy(u)) && actor.DistanceTo(u) <= bd) { best = u; bd = actor.DistanceTo(u); }
            return best;
        }

        public ZoneEditorArea GetNearSafeAreaPos(float x, float y)
        {
            ZoneEditorArea best = null; float bd = float.MaxValue;
            if (Data != null) foreach (var r in Data.Regions) { var a = GetArea(r.X, r.Y); float d = (r.X - x) * (r.X - x) + (r.Y - y) * (r.Y - y); if (a != null && a.CurrentMapNodeValue == -8355712 && d < bd) { best = a; bd = d; } }
            return best;
        }
    }

    public class XmdsZoneFactory : ZoneFactory
    {
        public override ZoneLayer CreateClientZoneLayer(EditorTemplates templates, ILayerClient listener) { return new HZZoneLayer(templates, listener); }
    }
}

namespace XmdsCommon.ZoneClient.XmdsClientVirtual
{
    public class XmdsClientVirtual
    {
        public XmdsClientVirtual(ZoneUnit owner) { Owner = owner; owner.OnDoEvent += (o, e) => OnEvent(e); }
        protected virtual void OnEvent(ObjectEvent e) { }
        public ZoneUnit Owner { get; private set; }
        public virtual string GetName() { return Owner.Name; }
        public virtual int GetLv() { return Owner.Level; }
        public bool IsEnemy(ZoneUnit u) { return u != null && u != Owner && u.Force != Owner.Force; }
        public bool IsAllies(ZoneUnit u) { return u != null && u.Force == Owner.Force; }

        public static XmdsClientVirtual Create(ZoneUnit u)
        {
            switch (u.Info.UType)
            {
                case UnitInfo.UnitType.Player: case UnitInfo.UnitType.OtherPlayer: case UnitInfo.UnitType.Tester:
                    return u is ZoneActor ? new XmdsClientVirtual_Actor(u) : new XmdsClientVirtual_Player(u);
                case UnitInfo.UnitType.Pet: return new XmdsClientVirtual_Pet(u);
                case UnitInfo.UnitType.Summon: return new XmdsClientVirtual_SummonUnit(u);
                default: return new XmdsClientVirtual_Monster(u);
            }
        }
    }

    public class XmdsClientVirtual_Player : XmdsClientVirtual
    {
        PlayerVisibleDataB2C mBaseInfo;
        public event System.Action OnUnitLvChange;
        public XmdsClientVirtual_Player(ZoneUnit owner) : base(owner) { mBaseInfo = owner.SyncInfo.ExtData as PlayerVisibleDataB2C ?? new PlayerVisibleDataB2C { name = owner.Name, UnitLv = owner.Level }; }
        public PlayerVisibleDataB2C GetBaseInfo() { return mBaseInfo; }
        public void SetBaseInfo(PlayerVisibleDataB2C info) { int lv = mBaseInfo.UnitLv; mBaseInfo = info; if (info.UnitLv != lv && OnUnitLvChange != null) OnUnitLvChange(); }
        public override string GetName() { return mBaseInfo.name ?? Owner.Name; }
        public override int GetLv() { return mBaseInfo.UnitLv; }
        public PKInfo GetPKInfo() { return mBaseInfo.UnitPKInfo; }
        public PKInfo.PKLevel GetPKLv() { return mBaseInfo.UnitPKInfo.CurPKLevel; }
        public int GetPKValue() { return mBaseInfo.UnitPKInfo.CurPKValue; }
        public string GetGuildID() { return mBaseInfo.GuildID; }
        public string GetGuildName() { return mBaseInfo.GuildName; }
        public XmdsConstConfig.SpecialState GetSPState() { return mBaseInfo.SPState; }
        protected override void OnEvent(ObjectEvent e)
        {
            switch (e)
            {
                case XmdsUnitBaseInfoEventB2C b: if (b.BaseInfo != null) SetBaseInfo(b.BaseInfo); break;
                case PlayerPKLvChangeEventB2C l: mBaseInfo.UnitPKInfo.CurPKLevel = l.Level; break;
                case PlayerPKModeChangeEventB2C m: mBaseInfo.UnitPKInfo.CurPKMode = m.Mode; break;
                case PlayerPKValueChangeEventB2C v: mBaseInfo.UnitPKInfo.CurPKValue = v.Value; break;
                case TestamentChangeEventB2C t: mBaseInfo.Testament = t.TestamentID; break;
            }
        }
    }

    public class XmdsClientVirtual_Actor : XmdsClientVirtual_Player
    {
        public XmdsClientVirtual_Actor(ZoneUnit owner) : base(owner) { }
        public bool AllowAutoGuard() { return true; }
    }

    public class XmdsClientVirtual_Monster : XmdsClientVirtual
    {
        readonly MonsterVisibleDataB2C mData;
        protected override void OnEvent(ObjectEvent e) { if (e is MonsterHeirInfoChangeEventB2C h) mData.Heir = h.Heir; }
        public XmdsClientVirtual_Monster(ZoneUnit owner) : base(owner) { mData = owner.SyncInfo.ExtData as MonsterVisibleDataB2C ?? new MonsterVisibleDataB2C { MonsterID = owner.TemplateID, Level = owner.Level }; }
        public int GetID() { return mData.MonsterID; }
        public override string GetName() { return mData.Name ?? Owner.Name; }
        public override int GetLv() { return mData.Level; }
        public string GetTitle() { return mData.Title; }
        public int GetMonsterQcolor() { return mData.Qcolor; }
        public MonsterVisibleDataB2C.MonsterType GetMonsterType() { return mData.Type; }
        public MonsterVisibleDataB2C.MonsterAttackType GetMonsterAtkType() { return mData.AttackType; }
        public MonsterVisibleDataB2C.HeirInfo GetHeirInfo() { return mData.Heir; }
    }

    public class XmdsClientVirtual_Pet : XmdsClientVirtual
    {
        PetBaseInfo mBaseInfo;
        protected override void OnEvent(ObjectEvent e) { if (e is PetBaseInfoChangeEventB2C p && p.BaseInfo != null) mBaseInfo = p.BaseInfo; }
        public override string GetName() { return mBaseInfo.name ?? Owner.Name; }
        public override int GetLv() { return mBaseInfo.level; }
        public XmdsClientVirtual_Pet(ZoneUnit owner) : base(owner) { mBaseInfo = owner.SyncInfo.ExtData as PetBaseInfo ?? new PetBaseInfo { name = owner.Name, level = owner.Level }; }
        public PetBaseInfo GetBaseInfo() { return mBaseInfo; }
    }

    public class XmdsClientVirtual_SummonUnit : XmdsClientVirtual
    {
        public XmdsClientVirtual_SummonUnit(ZoneUnit owner) : base(owner) { }
        public XmdsClientVirtual GetMasterVirtual() { var m = Owner.Parent?.GetPlayerUnit(Owner.PlayerUUID); return m?.Virtual as XmdsClientVirtual; }
    }
}
