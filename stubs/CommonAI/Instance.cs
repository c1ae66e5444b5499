// Stand-in for the CommonAI battle engine: the local zone instance of an offline battle (CommonAI.Zone.Instance) and the battle clients (CommonAIClient.Client). The zone keeps its units and hands its events to the battle on Update; a hit puts its buff on the unit for the buff's time; a unit whose HP reaches 0 dies and leaves.
using System;
using System.Collections.Generic;
using CommonAI.Zone;
using CommonAI.Zone.ZoneEditor;
using CommonAI.Zone.Instance;
using CommonAI.ZoneClient;

namespace CommonAI.Zone.Instance
{
    public class ZoneRegion { public RegionData Data; public ZoneRegion(RegionData d) { Data = d; } }
    public class InstanceUnit
    {
        public InstanceUnit(uint id, UnitInfo info, string name, byte force, int level, float x, float y, float dir) { ID = id; Info = info; Name = name; Force = force; Level = level; X = x; Y = y; Direction = dir; HP = info.MaxHP; }
        public int HP { get; set; }
        public uint ID { get; private set; }
        public UnitInfo Info { get; private set; }
        public string Name { get; private set; }
        public byte Force { get; private set; }
        public int Level { get; private set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Direction { get; set; }
        public string PlayerUUID { get; set; }
        public SyncUnitInfo GenSyncUnitInfo(bool force = false) { return new SyncUnitInfo { UnitInfo = Info, ObjectID = ID, TemplateID = Info.TemplateID, Name = Name, Force = Force, Level = Level, x = X, y = Y, direction = Direction, PlayerUUID = PlayerUUID }; }
    }
    public partial class InstanceZone
    {
        public delegate void EventHandler(CommonAI.Zone.Event e);
        public event EventHandler OnEvent;
        readonly Dictionary<uint, InstanceUnit> mUnits = new Dictionary<uint, InstanceUnit>();
        readonly Dictionary<uint, SyncObjectInfo> mItems = new Dictionary<uint, SyncObjectInfo>();
        readonly List<CommonAI.Zone.Event> mQueue = new List<CommonAI.Zone.Event>();
        readonly List<KeyValuePair<int, CommonAI.Zone.Event>> mExpire = new List<KeyValuePair<int, CommonAI.Zone.Event>>();
        uint mNextID = 1;
        public InstanceZone(EditorTemplates templates, SceneData data)
        {
            Templates = templates; Data = data ?? new SceneData(); mQueue.Add(new ClientEnterScene(Data.Name, Data.ID) { Scene = Data });
            foreach (var u in Data.Units) { var info = Templates?.Templates.getUnit(u.UnitTemplateID); if (info != null) AddUnit(info, u.Name, u.Force, u.Level, u.X, u.Y, u.Direction, null); }
            foreach (var it in Data.Items) { var info = Templates?.Templates.getItem(it.ItemTemplateID); if (info != null) AddItem(info, it.Name, it.X, it.Y); }
        }
        public EditorTemplates Templates { get; private set; }
        public SceneData Data { get; private set; }
        public int PassTimeMS { get; private set; }
        public InstanceUnit GetUnit(uint id) { return mUnits.TryGetValue(id, out var u) ? u : null; }
        public ZoneRegion GetEditStartRegion(byte force) { foreach (var r in Data.GetStartRegionsList()) if (r.GetAbilityOf<PlayerStartAbilityData>().START_Force == force) return new ZoneRegion(r); return null; }
        public InstanceUnit AddUnit(UnitInfo info, string name, byte force, int level, float x, float y, float direction, object ud)
        {
            var u = new InstanceUnit(mNextID++, info, name, force, level, x, y, direction); mUnits[u.ID] = u; QueueEvent(new AddUnitEvent(u.GenSyncUnitInfo())); return u;
        }
        public uint AddItem(ItemTemplate info, string name, float x, float y) { var s = new SyncObjectInfo { ObjectID = mNextID++, TemplateID = info.TemplateID, Name = name, x = x, y = y }; mItems[s.ObjectID] = s; QueueEvent(new AddItemEvent(s, info)); return s.ObjectID; }
        public void RemoveObject(uint id) { if (mUnits.Remove(id) | mItems.Remove(id)) QueueEvent(new RemoveObjectEvent(id)); }
        public void QueueEvent(CommonAI.Zone.Event e) { mQueue.Add(e); }
        public void LaunchSkill(UnitLaunchSkillAction act)
        {
            QueueEvent(new UnitLaunchSkillEvent(act.ObjectID, act.SkillID, act.TargetObjID)); var skill = Templates?.Templates.getSkill(act.SkillID); var from = GetUnit(act.ObjectID); var to = GetUnit(act.TargetObjID);
            if (skill == null || to == null) return;
            foreach (var ad in skill.ActionQueue) foreach (var kf in ad.KeyFrames) if (kf.Attack != null)
            {
                var sp = kf.Attack.Spell != null ? Templates.Templates.getSpell(kf.Attack.Spell.SpellID) : null;
                if (sp != null) { uint sid = mNextID++; QueueEvent(new AddSpellEvent { ObjectID = sid, SenderID = act.ObjectID, TargetID = to.ID, Info = sp, X = from?.X ?? to.X, Y = from?.Y ?? to.Y }); mExpire.Add(new KeyValuePair<int, CommonAI.Zone.Event>(PassTimeMS + Math.Max(1, sp.LifeTimeMS), new RemoveObjectEvent(sid))); }
                QueueEvent(new UnitHitEvent(to.ID) { senderId = act.ObjectID, hp = kf.Attack.Attack, effect = kf.Attack.Effect, attack = kf.Attack });
                var buff = kf.Attack.Buff != null ? Templates.Templates.getBuff(kf.Attack.Buff.BuffID) : null;
                if (buff != null) { QueueEvent(new UnitLaunchBuffEvent(to.ID, buff.ID)); mExpire.RemoveAll(kv => kv.Value is UnitStopBuffEvent sb && sb.ObjectID == to.ID && sb.BuffID == buff.ID); mExpire.Add(new KeyValuePair<int, CommonAI.Zone.Event>(PassTimeMS + buff.LifeTimeMS, new UnitStopBuffEvent(to.ID, buff.ID))); }
                to.HP -= kf.Attack.Attack;
                if (to.HP <= 0) { QueueEvent(new UnitDeadEvent { ObjectID = to.ID }); RemoveObject(to.ID); return; }
            }
        }
        public void Update(int intervalMS)
        {
            PassTimeMS += intervalMS; StepMoves(intervalMS); foreach (var kv in mExpire.ToArray()) if (kv.Key <= PassTimeMS) { mExpire.Remove(kv); QueueEvent(kv.Value); }
            var q = mQueue.ToArray(); mQueue.Clear(); foreach (var e in q) OnEvent?.Invoke(e);
        }
    }
}
namespace CommonAIClient.Client
{
    public abstract class AbstractBattle : ILayerClient, IDisposable
    {
        protected AbstractBattle(EditorTemplates templates) { Templates = templates; Layer = (TemplateManager.Factory ?? new DefaultZoneFactory()).CreateClientZoneLayer(templates, this); }
        class DefaultZoneFactory : ZoneFactory { }
        public EditorTemplates Templates { get; private set; }
        public ZoneLayer Layer { get; private set; }
        public ZoneActor Actor => Layer?.Actor;
        public int CurrentPing { get; protected set; }
        public int UpdateIntervalMS { get; private set; }
        public abstract void SendAction(CommonAI.Zone.Action action);
        public virtual void BeginUpdate(int intervalMS) { UpdateIntervalMS = intervalMS; }
        public virtual void Update() { Layer?.Update(UpdateIntervalMS); }
        public virtual void Dispose() { Layer?.Dispose(); Layer = null; }
    }
    public class BattleLocal : AbstractBattle
    {
        public BattleLocal(EditorTemplates templates, SceneData data) : base(templates) { Zone = new InstanceZone(templates, data); Zone.OnEvent += onEventHandler; }
        public InstanceZone Zone { get; private set; }
        public void onEventHandler(CommonAI.Zone.Event e) { Layer?.ProcessEvent(e); }
        public override void SendAction(CommonAI.Zone.Action action) { Zone.DoAction(action); }
        public override void Dispose() { if (Zone != null) Zone.OnEvent -= onEventHandler; base.Dispose(); }
    }
}
