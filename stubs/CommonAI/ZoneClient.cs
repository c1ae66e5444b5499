// Stand-in for the CommonAI battle engine: the client zone layer and its objects (CommonAI.ZoneClient). The layer keeps the objects, steps the move agents and skill actions each Update and raises the events.
using System;
using System.Collections.Generic;
using CommonAI.Zone;
using CommonAI.Zone.Helper;
using CommonAI.Zone.ZoneEditor;
using CommonAI.RTS.Manhattan;
using CommonAI.ZoneClient.Agent;
using CommonAI.ZoneClient;

namespace CommonAI.ZoneClient
{
    public interface ILayerClient { void SendAction(CommonAI.Zone.Action act); }
    public class ZoneEditorArea { public float X, Y; public int CurrentMapNodeValue; }
    public class ZoneEditorDecoration { public string Name; public bool Enable = true; public DecorationData Data; }
    public class LockActorEvent : ZoneEvent { public object GameServerProp; public SyncUnitInfo UnitData; }
    public class SyncFlagsEvent : ZoneEvent { public Dictionary<string, bool> ChangedFlags = new Dictionary<string, bool>(); }

    public class ZoneLayer : IDisposable
    {
        public delegate void LayerInitHandler(ZoneLayer layer);
        public delegate void ObjectHandler(ZoneLayer layer, ZoneObject obj);
        public delegate void DecorationChangedHandler(ZoneLayer layer, ZoneEditorDecoration ed);
        public delegate void MessageHandler(ZoneLayer layer, CommonLang.Protocol.IMessage msg);
        public event MessageHandler MessageReceived;
        public event LayerInitHandler LayerInit;
        public event ObjectHandler ObjectEnter, ObjectLeave;
        public event DecorationChangedHandler DecorationChanged;
        readonly Dictionary<uint, ZoneObject> mObjects = new Dictionary<uint, ZoneObject>();
        readonly Dictionary<string, object> mEnvVars = new Dictionary<string, object>();
        readonly Dictionary<string, ZoneEditorDecoration> mFlags = new Dictionary<string, ZoneEditorDecoration>();
        readonly List<CommonAI.Zone.Event> mPending = new List<CommonAI.Zone.Event>();
        public ZoneLayer(EditorTemplates templates, ILayerClient client) { Templates = templates; Client = client; }
        public EditorTemplates Templates { get; private set; }
        public ILayerClient Client { get; private set; }
        public SceneData Data { get; protected set; }
        protected ZoneInfo TerrainSrc { get; set; }
        protected bool IsShareTerrain { get; set; } = true;
        protected bool IsIgnoreTerrainTouch { get; set; }
        public ZoneManhattanMap TerrainData { get; private set; }
        public AstarManhattan PathFinder { get; private set; }
        public ManhattanMapAreaGenerator AreaGenerator { get; private set; }
        public bool IsLoaded { get; private set; }
        public ZoneActor Actor { get; private set; }
        /// <summary>Set by a battle against a server: the actor's steps go there as UnitMoveAction and its position comes back as SyncPosEvent.</summary>
        public bool MoveByServer { get; set; }
        public int CurrentTimeMS { get; private set; }
        public ICollection<ZoneObject> Objects => mObjects.Values;
        public ZoneObject GetObject(uint id) { return mObjects.TryGetValue(id, out var o) ? o : null; }
        public ZoneUnit GetUnit(uint id) { return GetObject(id) as ZoneUnit; }
        public ZoneUnit GetPlayerUnit(string uuid) { foreach (var o in mObjects.Values) if (o is ZoneUnit u && u.PlayerUUID == uuid) return u; return null; }
        public ZoneItem GetNearPickableItem(ZoneActor actor) { ZoneItem best = null; float bd = float.MaxValue; foreach (var o in mObjects.Values) if (o is ZoneItem it && actor != null) { float d = actor.DistanceTo(it); if (d <= actor.PickRange && d < bd) { bd = d; best = it; } } return best; }
        public object GetEnvironmentVar(string key) { return mEnvVars.TryGetValue(key, out var v) ? v : null; }
        public T GetFlag<T>(string name) where T : ZoneEditorDecoration { return mFlags.TryGetValue(name, out var f) ? f as T : null; }
        public ZoneEditorArea GetArea(float x, float y) { return AreaGenerator?.GetArea(x, y); }
        public void SendAction(CommonAI.Zone.Action act) { Client?.SendAction(act); }
        public bool TouchMap(ZoneObject obj) { return PathFinder != null && PathFinder.TouchMapBlock(obj.X, obj.Y); }
        protected virtual void InitTerrain(ClientEnterScene msg, out ZoneManhattanMap terrain_data, out AstarManhattan path_finder, out ManhattanMapAreaGenerator area_gen)
        {
            terrain_data = new ZoneManhattanMap(TerrainSrc, Templates?.TerrainDefinition); path_finder = new AstarManhattan(terrain_data); area_gen = new ManhattanMapAreaGenerator(terrain_data.Data);
        }
        public void ProcessEvent(CommonAI.Zone.Event e)
        {
            if (e is ClientEnterScene ces) { InitLayer(ces); return; }
            if (!IsLoaded) { mPending.Add(e); return; }
            switch (e)
            {
                case LockActorEvent lae: LockActor(lae); break;
                case AddUnitEvent aue: if (GetObject(aue.Sync.ObjectID) == null) AddObject(new ZoneUnit(this, aue.Sync, aue.Sync.UnitInfo ?? Templates?.Templates.getUnit(aue.Sync.TemplateID))); break;
                case AddItemEvent aie: if (GetObject(aie.Sync.ObjectID) == null) AddObject(new ZoneItem(this, aie.Sync, aie.Info)); break;
                case AddSpellEvent ase: AddObject(new ZoneSpell(this, ase)); break;
                case RemoveObjectEvent roe: RemoveObject(roe.ObjectID); break;
                case SyncPosEvent spe: GetObject(spe.ObjectID)?.SetPos(spe.X, spe.Y, spe.Direction); break;
                case SyncEnvironmentVarEvent sev: mEnvVars[sev.Key] = sev.Value; break;
                case SyncFlagsEvent sfe: foreach (var kv in sfe.ChangedFlags) { if (!mFlags.TryGetValue(kv.Key, out var d)) mFlags[kv.Key] = d = new ZoneEditorDecoration { Name = kv.Key }; d.Enable = kv.Value; DecorationChanged?.Invoke(this, d); } break;
                case ObjectEvent oe: GetObject(oe.ObjectID)?.DoEvent(oe); break;
            }
            MessageReceived?.Invoke(this, e);
        }
        void LockActor(LockActorEvent lae)
        {
            var old = GetObject(lae.UnitData.ObjectID); if (old is ZoneActor) return; if (old != null) RemoveObject(old.ObjectID);
            var info = (lae.UnitData.UnitInfo ?? Templates?.Templates.getUnit(lae.UnitData.TemplateID))?.Clone() as UnitInfo; if (info != null && lae.GameServerProp != null) info.Properties = lae.GameServerProp;
            Actor = new ZoneActor(this, lae.UnitData, info); AddObject(Actor);
            if (info != null && Templates != null) Actor.SetSkills(0, info.SkillIDs.ConvertAll(Templates.Templates.getSkill).FindAll(s => s != null).ToArray());
        }
        void InitLayer(ClientEnterScene msg)
        {
            Data = msg.Scene ?? Templates?.LoadScene(msg.SceneID); TerrainSrc = Data?.Terrain?.ZoneData ?? Data?.ZoneData ?? new ZoneInfo();
            if (Data != null) foreach (var d in Data.Decorations) mFlags[d.Name ?? ""] = new ZoneEditorDecoration { Name = d.Name, Enable = d.Enable, Data = d };
            InitTerrain(msg, out var td, out var pf, out var ag); TerrainData = td; PathFinder = pf; AreaGenerator = ag; IsLoaded = true;
            LayerInit?.Invoke(this);
            var pending = mPending.ToArray(); mPending.Clear(); foreach (var e in pending) ProcessEvent(e);
        }
        public void AddObject(ZoneObject obj) { mObjects[obj.ObjectID] = obj; ObjectEnter?.Invoke(this, obj); }
        public void RemoveObject(uint id) { if (mObjects.TryGetValue(id, out var o)) { mObjects.Remove(id); if (o == Actor) Actor = null; ObjectLeave?.Invoke(this, o); o.Dispose(); } }
        public void Update(int intervalMS) { CurrentTimeMS += intervalMS; foreach (var o in new List<ZoneObject>(mObjects.Values)) o.Update(intervalMS); }
        public void Dispose() { foreach (var id in new List<uint>(mObjects.Keys)) RemoveObject(id); Actor = null; }
    }

    public class ZoneObject : IDisposable
    {
        public delegate void DoEventHandler(ZoneObject obj, ObjectEvent e);
        public delegate void PositionChangedHandler(ZoneObject obj);
        public event DoEventHandler OnDoEvent;
        public event PositionChangedHandler OnPositionChanged;
        public ZoneObject(ZoneLayer parent, SyncObjectInfo sync) { Parent = parent; SyncInfo = sync ?? new SyncObjectInfo(); ObjectID = SyncInfo.ObjectID; X = SyncInfo.x; Y = SyncInfo.y; Direction = SyncInfo.direction; }
        public ZoneLayer Parent { get; private set; }
        public uint ObjectID { get; private set; }
        public float X { get; private set; }
        public float Y { get; private set; }
        public float Z { get; set; }
        public float Direction { get; private set; }
        public bool IsDesposed { get; private set; }
        public virtual string Name => SyncInfo.Name;
        public SyncObjectInfo SyncInfo { get; private set; }
        public void SetPos(float x, float y) { if (X == x && Y == y) return; X = x; Y = y; OnPositionChanged?.Invoke(this); }
        public void SetPos(float x, float y, float dir) { Direction = dir; SetPos(x, y); }
        public void SetDirection(float dir, bool immediately = false) { Direction = dir; }
        public float DistanceTo(ZoneObject o) { return (float)Math.Sqrt((o.X - X) * (o.X - X) + (o.Y - Y) * (o.Y - Y)); }
        public virtual void DoEvent(ObjectEvent e) { OnDoEvent?.Invoke(this, e); }
        public virtual void Update(int intervalMS) { }
        public virtual void Dispose() { IsDesposed = true; }
    }

    public class ZoneUnit : ZoneObject
    {
        public interface ISkillAction { SkillTemplate SkillData { get; } UnitActionData CurrentAction { get; } float ExpirePercent { get; } int TotalTimeMS { get; } bool IsDone { get; } bool IsCancelableByMove { get; } bool IsCancelableBySkill { get; } }
        public class SkillAction : ISkillAction { public SkillTemplate SkillData { get; set; } public UnitActionData CurrentAction { get; set; } public float ExpirePercent { get; set; } public int TotalTimeMS { get; set; } public bool IsDone { get; set; } public bool IsCancelableByMove { get; set; } = true; public bool IsCancelableBySkill { get; set; } = true; }
        public class SkillState { public SkillTemplate Data; public SkillActiveState ActiveState; public int FullCDTimeMS; public float CDPercent; public bool IsCD => CDPercent > 0; public SkillState(SkillTemplate data) { Data = data; } }
        public class BuffState { public BuffTemplate Data; public float CDPercent; public BuffState(BuffTemplate data) { Data = data; } }
        public delegate void ValueChangedHandler(ZoneUnit unit, int oldValue, int newValue);
        public delegate void SkillChangedHandler(ZoneUnit unit, int baseSkillID, params int[] skills);
        public delegate void SkillActionStartHandler(ZoneUnit unit, ISkillAction action);
        public event ValueChangedHandler OnHPChanged, OnMaxHPChanged, OnMPChanged, OnMaxMPChanged;
        public event SkillChangedHandler OnSkillChanged;
        public event SkillActionStartHandler OnSkillActionStart;
        public delegate void StartPickObjectHandler(ZoneUnit unit, CommonLang.TimeExpire<UnitStartPickObjectEvent> start);
        public delegate void StopPickObjectHandler(ZoneUnit unit, UnitStopPickObjectEvent stop);
        public event StartPickObjectHandler OnStartPickObject;
        public event StopPickObjectHandler OnStopPickObject;
        public CommonLang.TimeExpire<UnitStartPickObjectEvent> PickTime { get; private set; }
        readonly List<AbstractAgent> mAgents = new List<AbstractAgent>();
        protected readonly Dictionary<int, SkillState> mSkills = new Dictionary<int, SkillState>();
        protected readonly Dictionary<int, BuffState> mBuffs = new Dictionary<int, BuffState>();
        int mHP, mMaxHP, mMP, mMaxMP;
        public ZoneUnit(ZoneLayer parent, SyncUnitInfo sync, UnitInfo info) : base(parent, sync ?? new SyncUnitInfo())
        {
            Info = info ?? new UnitInfo(); mMaxHP = mHP = Info.MaxHP; mMaxMP = mMP = Info.MaxMP; CurrentState = SyncInfo.status;
        }
        public new SyncUnitInfo SyncInfo => (SyncUnitInfo)base.SyncInfo;
        public UnitInfo Info { get; private set; }
        public int TemplateID => Info.TemplateID;
        public byte Force => SyncInfo.Force;
        public int Level => SyncInfo.Level;
        public string PlayerUUID => SyncInfo.PlayerUUID;
        public float BodySize => Info.BodySize;
        public float MoveSpeedSEC => Info.MoveSpeedSEC;
        public object Virtual { get; set; }
        public UnitActionStatus CurrentState { get; set; }
        public ISkillAction CurrentSkillAction { get; protected set; }
        public bool IsDead => CurrentState == UnitActionStatus.Dead;
        public int HP { get => mHP; set { int o = mHP; mHP = value; if (o != value) OnHPChanged?.Invoke(this, o, value); } }
        public int MaxHP { get => mMaxHP; set { int o = mMaxHP; mMaxHP = value; if (o != value) OnMaxHPChanged?.Invoke(this, o, value); } }
        public int MP { get => mMP; set { int o = mMP; mMP = value; if (o != value) OnMPChanged?.Invoke(this, o, value); } }
        public int MaxMP { get => mMaxMP; set { int o = mMaxMP; mMaxMP = value; if (o != value) OnMaxMPChanged?.Invoke(this, o, value); } }
        public int SP { get; set; }
        public int MaxSP { get; set; }
        public SkillState GetSkillState(int id) { return mSkills.TryGetValue(id, out var s) ? s : null; }
        public void GetSkillStatus(ICollection<SkillState> list) { foreach (var s in mSkills.Values) list.Add(s); }
        public void SetSkills(int baseSkillID, params SkillTemplate[] skills) { mSkills.Clear(); var ids = new int[skills.Length]; for (int i = 0; i < skills.Length; i++) { mSkills[skills[i].ID] = new SkillState(skills[i]); ids[i] = skills[i].ID; } OnSkillChanged?.Invoke(this, baseSkillID, ids); }
        public BuffState GetBuff(int id) { return mBuffs.TryGetValue(id, out var b) ? b : null; }
        public void GetBuffStatus(ICollection<BuffState> list) { foreach (var b in mBuffs.Values) list.Add(b); }
        int mSkillPassMS;
        public void StartSkillAction(ISkillAction action) { CurrentSkillAction = action; mSkillPassMS = 0; OnSkillActionStart?.Invoke(this, action); }
        public void AddAgent(AbstractAgent agent) { mAgents.Add(agent); agent.Start(this); }
        public void ClearAgents() { foreach (var a in mAgents.ToArray()) a.Stop(); mAgents.Clear(); }
        public void MoveTo(float x, float y, int intervalMS)
        {
            if (Parent != null && Parent.MoveByServer && this == Parent.Actor) { Parent.SendAction(new UnitMoveAction(ObjectID, x, y)); return; }
            float dx = x - X, dy = y - Y, d = (float)Math.Sqrt(dx * dx + dy * dy), step = MoveSpeedSEC * intervalMS / 1000f;
            if (d <= step || d == 0) SetPos(x, y, d == 0 ? Direction : (float)Math.Atan2(dy, dx)); else SetPos(X + dx / d * step, Y + dy / d * step, (float)Math.Atan2(dy, dx));
        }
        public override void DoEvent(ObjectEvent e)
        {
            if (e is UnitStartPickObjectEvent sp) { PickTime = new CommonLang.TimeExpire<UnitStartPickObjectEvent>(sp, sp.TimeMS); OnStartPickObject?.Invoke(this, PickTime); }
            else if (e is UnitStopPickObjectEvent ep) { PickTime = null; OnStopPickObject?.Invoke(this, ep); }
            else if (e is UnitHitEvent hit) HP = Math.Max(0, HP - hit.hp);
            else if (e is UnitDeadEvent) CurrentState = UnitActionStatus.Dead;
            else if (e is UnitLaunchBuffEvent lb) { var t = Parent?.Templates?.Templates.getBuff(lb.BuffID); if (t != null) mBuffs.TryAdd(t.ID, new BuffState(t)); }
            else if (e is UnitStopBuffEvent sb) mBuffs.Remove(sb.BuffID);
            base.DoEvent(e);
        }
        public override void Update(int intervalMS)
        {
            if (CurrentSkillAction is SkillAction sa && !sa.IsDone) { mSkillPassMS += intervalMS; sa.ExpirePercent = sa.TotalTimeMS > 0 ? Math.Min(1f, (float)mSkillPassMS / sa.TotalTimeMS) : 1; if (mSkillPassMS >= sa.TotalTimeMS) { sa.IsDone = true; CurrentSkillAction = null; } }
            PickTime?.Update(intervalMS); foreach (var a in mAgents.ToArray()) { a.Update(intervalMS); if (a.IsEnd) mAgents.Remove(a); } }
    }

    public class ZoneActor : ZoneUnit
    {
        public delegate void GuardFocusTargetHandler(ZoneActor actor, ZoneObject target, SkillTemplate.CastTarget expect);
        public event GuardFocusTargetHandler OnGuardFocusTarget;
        float mAxisX, mAxisY;
        public ZoneActor(ZoneLayer parent, SyncUnitInfo sync, UnitInfo info) : base(parent, sync, info) { }
        public bool IsSkillAutoFocusTarget { get; set; }
        public bool IsGuard { get; private set; }
        public uint FocusTargetID { get; private set; }
        public float PickRange { get; set; } = 3;
        public void SendAction(CommonAI.Zone.Action act) { Parent?.SendAction(act); }
        public void SendUnitFaceTo(float dir) { SetDirection(dir); }
        public void SendUnitAxis(float dx, float dy, bool smoothTurn = false) { mAxisX = dx; mAxisY = dy; }
        public void SendUnitStopMove() { mAxisX = mAxisY = 0; ClearAgents(); }
        public void SendUnitGuard(bool guard, string targets = null) { IsGuard = guard; }
        public void SendUnitFocuseTarget(uint id) { FocusTargetID = id; var t = Parent?.GetUnit(id); if (t != null) OnGuardFocusTarget?.Invoke(this, t, SkillTemplate.CastTarget.Enemy); }
        public void SendUnitLaunchSkill(UnitLaunchSkillAction act) { var st = GetSkillState(act.SkillID); var data = st != null ? st.Data : Parent?.Templates?.Templates.getSkill(act.SkillID); StartSkillAction(new SkillAction { SkillData = data, TotalTimeMS = data?.ActionQueueTimeArray != null ? System.Linq.Enumerable.Sum(data.ActionQueueTimeArray) : 0 }); SendAction(act); }
        public void SendUnitPickObject(uint id) { SendAction(new UnitPickObjectAction(ObjectID, id)); }
        public void PreSetPos(float x, float y) { SetPos(x, y); }
        public override void Update(int intervalMS) { if (mAxisX != 0 || mAxisY != 0) MoveTo(X + mAxisX * 100, Y + mAxisY * 100, intervalMS); base.Update(intervalMS); }
    }

    public class ZoneItem : ZoneObject
    {
        public ZoneItem(ZoneLayer parent, SyncObjectInfo sync, ItemTemplate info) : base(parent, sync) { Info = info ?? new ItemTemplate(); }
        public ItemTemplate Info { get; private set; }
    }

    public class ZoneSpell : ZoneObject
    {
        public ZoneSpell(ZoneLayer parent, AddSpellEvent e) : base(parent, new SyncObjectInfo { ObjectID = e.ObjectID, x = e.X, y = e.Y, direction = e.Direction }) { Info = e.Info ?? new SpellTemplate(); Sender = parent.GetUnit(e.SenderID); Target = parent.GetUnit(e.TargetID); }
        public SpellTemplate Info { get; private set; }
        public override string Name => Info.Name;
        public ZoneUnit Sender { get; private set; }
        public ZoneUnit Target { get; private set; }
        public float LaunchHeight { get; set; }
        public float Distance => Target != null ? DistanceTo(Target) : 0;
        public CommonLang.Vector.Vector2 TargetPos { get; set; }
    }
}
namespace CommonAI.ZoneClient.Agent
{
    public abstract class AbstractAgent : IDisposable
    {
        public delegate void EndHandler(AbstractAgent agent);
        public event EndHandler OnEnd;
        public ZoneUnit Owner { get; private set; }
        public bool IsEnd { get; private set; }
        public virtual void Start(ZoneUnit owner) { Owner = owner; }
        public abstract void Update(int intervalMS);
        /// Stopped from outside: the agent ends and its listeners are dropped without being called.
        public void Stop() { if (IsEnd) return; IsEnd = true; OnEnd = null; }
        /// The agent ran out by itself: the listeners are told once.
        protected void Finish() { if (IsEnd) return; IsEnd = true; OnEnd?.Invoke(this); OnEnd = null; }
        public virtual void Dispose() { OnEnd = null; }
    }
    public class MoveAgent : AbstractAgent
    {
        public delegate void EndAction(bool isFinish, float x, float y, object userData);
        public MoveAgent(float tx, float ty, float endDistance, object ud = null) { TargetX = tx; TargetY = ty; EndDistance = endDistance; UserData = ud; }
        public float TargetX { get; private set; }
        public float TargetY { get; private set; }
        public float EndDistance { get; private set; }
        public object UserData { get; private set; }
        public bool IsFinish { get; private set; }
        bool mFailed;
        public CommonAI.RTS.Manhattan.AstarManhattan.FindPathResult Result { get; private set; }
        public CommonAI.RTS.Manhattan.AstarManhattan.MWayPoint WayPoints { get; private set; }
        public override void Start(ZoneUnit owner)
        {
            base.Start(owner); var pf = owner.Parent?.PathFinder;
            if (pf != null) { Result = pf.findPath(owner.X, owner.Y, TargetX, TargetY, out var wp); WayPoints = wp; } else { Result = CommonAI.RTS.Manhattan.AstarManhattan.FindPathResult.Destination; WayPoints = new CommonAI.RTS.Manhattan.AstarManhattan.MWayPoint(TargetX, TargetY); }
            mFailed = Result != CommonAI.RTS.Manhattan.AstarManhattan.FindPathResult.Destination;
        }
        public override void Update(int intervalMS)
        {
            if (IsEnd || Owner == null) return;
            if (mFailed) { Finish(); return; }
            var wp = WayPoints; if (wp == null) { IsFinish = true; Finish(); return; }
            bool last = wp.Next == null; Owner.MoveTo(wp.PosX, wp.PosY, intervalMS);
            float dx = wp.PosX - Owner.X, dy = wp.PosY - Owner.Y, d = (float)Math.Sqrt(dx * dx + dy * dy);
            float tx = TargetX - Owner.X, ty = TargetY - Owner.Y;
            if ((float)Math.Sqrt(tx * tx + ty * ty) <= EndDistance) { IsFinish = true; Finish(); } else if (d <= 0.001f) { if (last) { IsFinish = true; Finish(); } else WayPoints = wp.Next; }
        }
    }
    public class ActorMoveAgent : MoveAgent
    {
        public ActorMoveAgent(float tx, float ty, float endDistance, UnitActionStatus status, bool autoFight, object ud) : base(tx, ty, endDistance, ud) { Status = status; AutoFight = autoFight; }
        public UnitActionStatus Status { get; private set; }
        public bool AutoFight { get; private set; }
    }
}
namespace CommonAI.Zone.Helper
{
    public class SceneAreaHelper : IDisposable
    {
        public ZoneLayer Layer { get; private set; }
        public ZoneEditorArea CurrentArea { get; private set; }
        public void Init(ZoneLayer layer) { Layer = layer; }
        public void Update(float x, float y) { CurrentArea = Layer?.GetArea(x, y); }
        public void Dispose() { Layer = null; CurrentArea = null; }
    }
    public class ZoneManhattanMap : IManhattanMap
    {
        public ZoneManhattanMap(ZoneInfo data, TerrainDefinitionMap define) { Data = data ?? new ZoneInfo(); Define = define; }
        public ZoneInfo Data { get; private set; }
        public TerrainDefinitionMap Define { get; private set; }
        public int XCount => Data.XCount;
        public int YCount => Data.YCount;
        public float CellW => Data.GridCellW;
        public float CellH => Data.GridCellH;
        public bool TestBlock(int bx, int by) { var m = Data.TerrainMatrix; return m != null && (bx < 0 || by < 0 || bx >= m.GetLength(0) || by >= m.GetLength(1) || m[bx, by] != 0); }
    }
}
