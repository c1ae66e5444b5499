/*
 * Gives a zone unit its client-side look. The constructor hooks HP and MP changes and syncs once.
 * Update then runs the current animation state, counts down bubbles and ends combat after a quiet
 * spell. SyncState maps the unit's position, direction and action status onto the vehicle and a
 * GBattleState, while OnEvent switches state directly on death, rebirth and skills, refreshes
 * buffs and shows hits. ChangeState leaves the old state before entering the new one, and Dispose
 * unhooks the handlers and releases bubbles, the info bar, the state and the target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using CommonLang;

/// <summary>
/// Base of the battle units bound to a ZoneUnit. Each frame it follows the unit's position,
/// direction and action status with its render objects and a small state machine of animations.
/// It shows hits (effect, damage number, hurt), keeps the combat flag, the target, the info bar,
/// bubbles and the random speech of its table row.
/// </summary>
public abstract class ComAIUnit : ComAICell
{
    /// <summary>
    /// Coarse kind of a state: each GBattleState reports one as CellType, and SyncState compares it
    /// with the kind wanted by the zone status.
    /// </summary>
    public enum CellState
    {
        Idle,
        Move,
        Skill,
        Hurt,
        Pick,
        Dead,
    }

    /// <summary>
    /// WaitSpeek reads the "WaitSpeak" columns; the others use their own names, giving "IdleSpeak"
    /// and "FightSpeak".
    /// </summary>
    public enum SoundRandomType
    {
        Idle,
        Fight,
        WaitSpeek,
    }

    public delegate void ValueChangeHandler(int oldValue, int newValue, int maxValue);

    /// <summary>A unit leaves combat this long after its last hit or skill.</summary>
    public const int CombatKeepTimeMS = 5000;

    /// <summary>
    /// Raised from the zone unit's HP callback with the old, new and maximum HP, after the info bar
    /// has been updated.
    /// </summary>
    public event ValueChangeHandler OnHPChange;
    public event ValueChangeHandler OnMPChange;
    /// <summary>
    /// SyncBuffState raises this for every buff the unit has at that moment, not only new ones, so
    /// a listener sees the same buff repeatedly.
    /// </summary>
    public event Action<ZoneUnit.BuffState> OnLaunchBuffCallback;
    /// <summary>
    /// Raised only for buffs that were reported at the previous SyncBuffState and are gone now.
    /// </summary>
    public event Action<ZoneUnit.BuffState> OnStopBuffCallback;

    protected BattleInfoBarU mInfoBar;
    /// <summary>
    /// Table row read by PlayRandomSound; while it or its local data is null, no sound plays.
    /// </summary>
    protected GameUtil.StringObjectDict mExcelData;
    protected UnitShadow ShadowEffect;

    /// <summary>
    /// Keyed by body part name, holding the bubble and its remaining seconds; UpdateBubbles counts
    /// these down.
    /// </summary>
    private readonly Dictionary<string, KeyValuePair<BubbleChatU, float>> mBubbles = new Dictionary<string, KeyValuePair<BubbleChatU, float>>();
    /// <summary>
    /// Buffs reported by the previous SyncBuffState, used to find the ones that have stopped.
    /// </summary>
    private readonly List<ZoneUnit.BuffState> mShownBuffs = new List<ZoneUnit.BuffState>();
    /// <summary>
    /// Milliseconds left before the combat flag drops; SetCombat resets it to CombatKeepTimeMS.
    /// </summary>
    private int mCombatTimeMS;
    /// <summary>
    /// A NaN x means no position yet: it never compares equal, so the first sync places the
    /// vehicle, and it is not counted as movement.
    /// </summary>
    private Vector3 mLastPos = new Vector3(float.NaN, 0, 0);
    /// <summary>
    /// NaN never equals a direction, so the first sync always sets the rotation.
    /// </summary>
    private float mLastDirection = float.NaN;

    /// <summary>
    /// Both handlers hooked here are unhooked in Dispose; SyncState runs now and again once a model
    /// has loaded.
    /// </summary>
    public ComAIUnit(ZoneUnit unit) : base(unit, unit.Name)
    {
        Target = new UnitTarget();
        RUnit.RootObject.name = unit.Name + "_" + unit.ObjectID;
        Vehicle.RootObject.name = "Unit_" + unit.ObjectID;
        unit.OnHPChanged += ZUnit_OnHPChanged;
        unit.OnMPChanged += ZUnit_OnMPChanged;
        RegistEvents();
        SyncState();
    }

    public ZoneUnit ZUnit
    {
        get { return ZObj as ZoneUnit; }
    }

    public UnitTarget Target { get; private set; }

    public GBattleState CurrentState { get; private set; }

    /// <summary>
    /// Reports Idle until a state has been entered.
    /// </summary>
    public CellState State
    {
        get { return CurrentState != null ? CurrentState.CellType : CellState.Idle; }
    }

    public bool IsDead
    {
        // True as soon as either the zone unit is dead or the dead state is running.
        get { return ZUnit.IsDead || State == CellState.Dead; }
    }

    public bool CombatState { get; private set; }

    /// <summary>While set (a drama borrows the unit), the unit does not follow its zone unit.</summary>
    public bool DontSyncState { get; set; }

    private readonly HashSet<QuestData> mQuests = new HashSet<QuestData>();

    /// <summary>Quests this unit gives, takes in or talks about (done ones are dropped).</summary>
    public HashSet<QuestData> Quests()
    {
        // Pruned on every read, so callers never see DONE quests; the live set is returned, not a
        // copy.
        mQuests.RemoveWhere(q => q.State == QuestData.QuestStatus.DONE);
        return mQuests;
    }

    public void AddQuest(QuestData q)
    {
        mQuests.Add(q);
    }

    /// <summary>The quest to mark: one to hand in first, then one to take, then one running.</summary>
    private QuestData MarkQuest
    {
        get
        {
            // Keeps the first quest with the highest rank. Because the test is a strict >, a tie
            // keeps whichever came first in HashSet order.
            QuestData best = null;
            foreach (QuestData q in Quests())
            {
                if (best == null || Rank(q.State) > Rank(best.State))
                {
                    best = q;
                }
            }
            return best;
        }
    }

    private static int Rank(QuestData.QuestStatus s)
    {
        // CAN_FINISH ranks 3, NEW 2, IN_PROGRESS 1 and anything else 0; for example, NEW and
        // CAN_FINISH quests together mark the CAN_FINISH one.
        return s == QuestData.QuestStatus.CAN_FINISH ? 3 : s == QuestData.QuestStatus.NEW ? 2 : s == QuestData.QuestStatus.IN_PROGRESS ? 1 : 0;
    }

    public QuestData.QuestType QuestType
    {
        // INVALID when no unfinished quest remains.
        get { QuestData q = MarkQuest; return q != null ? q.Type : QuestData.QuestType.INVALID; }
    }

    public QuestData.QuestStatus QuestState
    {
        get { QuestData q = MarkQuest; return q != null ? q.State : QuestData.QuestStatus.NONE; }
    }

    public Vector3 GetU3DPos()
    {
        return GetU3DAdjustPos(ZUnit.X, ZUnit.Y);
    }

    public virtual string GetName()
    {
        return ZUnit.Name;
    }

    public virtual int GetLv()
    {
        return ZUnit.Level;
    }

    /// <summary>Loads the model named by the unit template.</summary>
    public override void Load()
    {
        if (IsHideUnit || string.IsNullOrEmpty(ZUnit.Info.FileName))
        {
            DefaultLoadUnit();
            return;
        }
        RUnit.LoadUnit(ZUnit.Info.FileName, GameUtil.ConvertAssetName(ZUnit.Info.FileName), CharactorLoadBack, null, true, true, true);
    }

    /// <summary>A hidden or unconfigured unit gets an empty stand-in model.</summary>
    public void DefaultLoadUnit()
    {
        // Passes an empty object to the same callback a real load uses, so the load-complete steps
        // still run.
        CharactorLoadBack(new GameObject("default_unit"), null, true);
    }

    public void LoadUnit()
    {
        // The flag is set before Load so that Load takes the real-model branch.
        IsHideUnit = false;
        Load();
    }

    public void UnLoadUnit()
    {
        IsHideUnit = true;
        DefaultLoadUnit();
    }

    public static void AddMatMgr(GameObject o)
    {
        // Adds at most one MaterialManager to the object.
        if (o != null && o.GetComponent<MaterialManager>() == null)
        {
            o.AddComponent<MaterialManager>();
        }
    }

    protected override void OnLoadOK(GameObject o)
    {
        base.OnLoadOK(o);
        // The info bar is made only once and sits half a unit above the body height; the last
        // argument marks the player actor.
        if (mInfoBar == null)
        {
            Transform root = Vehicle.RootObject.transform;
            mInfoBar = BattleInfoBarManager.AddInfoBar(root, root, new Vector3(0, ZUnit.Info.BodyHeight + 0.5f, 0), this is ComAIActor);
        }
        InitShadow();
        UpdateBaseInfo();
        // Resets the cached position so the next sync places the new model even if the unit has
        // not moved.
        mLastPos = new Vector3(float.NaN, 0, 0);
        SyncState();
    }

    protected virtual void InitShadow()
    {
        // An existing shadow is reused without Init; only a newly added one is set up with size,
        // type and force.
        ShadowEffect = Vehicle.RootObject.GetComponent<UnitShadow>();
        if (ShadowEffect == null)
        {
            ShadowEffect = Vehicle.RootObject.AddComponent<UnitShadow>();
            Shadow.UnitType type = this is ComAIActor ? Shadow.UnitType.Unit_Actor : Shadow.UnitType.Unit_NPC;
            ShadowEffect.Init(Vehicle.RootObject, ZUnit.Info.BodySize, type, ZUnit.Force);
        }
    }

    public virtual void UpdateBaseInfo()
    {
        if (mInfoBar != null)
        {
            // The HP bar shows only while the unit is in combat.
            mInfoBar.ShowHpCtrl = CombatState;
            mInfoBar.SetHPInfoByForce(ZUnit.Force, this is ComAIActor);
            mInfoBar.SetHP(ZUnit.HP, ZUnit.MaxHP);
            mInfoBar.SetName(GetName(), 0);
            mInfoBar.SetLv(GetLv());
        }
    }

    public void SetInfoBarVisible(bool visible)
    {
        if (mInfoBar != null)
        {
            mInfoBar.SetActive(visible);
        }
    }

    public void SetRenderActive(GameObject o, bool active)
    {
        if (o == null)
        {
            return;
        }
        // Passing true includes inactive children, so their renderers are switched as well.
        foreach (Renderer r in o.GetComponentsInChildren<Renderer>(true))
        {
            r.enabled = active;
        }
    }

    #region events

    /// <summary>
    /// Called from the constructor, so an override runs before the subclass's own constructor body.
    /// </summary>
    protected virtual void RegistEvents()
    {
    }

    protected override void OnEvent(ObjectEvent e)
    {
        if (e is UnitHitEvent)
        {
            OnHit(e as UnitHitEvent);
        }
        else if (e is UnitDeadEvent)
        {
            // Death enters the dead state at once, without waiting for a sync; OnDead follows for
            // subclasses.
            ChangeState(new GBattleState_DEAD());
            OnDead();
        }
        else if (e is UnitRebirthEvent)
        {
            ChangeState(new GBattleState_IDLE());
        }
        else if (e is UnitLaunchBuffEvent || e is UnitStopBuffEvent)
        {
            SyncBuffState();
        }
        else if (e is UnitLaunchSkillEvent)
        {
            SetCombat();
            // The skill template is null when the parent or its templates are missing;
            // GBattleState_SKILL then falls back to FIDLE.
            SkillTemplate skill = ZUnit.Parent != null && ZUnit.Parent.Templates != null
                ? ZUnit.Parent.Templates.Templates.getSkill((e as UnitLaunchSkillEvent).SkillID) : null;
            ChangeState(new GBattleState_SKILL(skill));
        }
        else if (e is UnitEffectEvent)
        {
            PlayEffect((e as UnitEffectEvent).effect);
        }
    }

    /// <summary>Shows the hit: its effect at the chest, the damage number, and the combat flag.</summary>
    public virtual void OnHit(UnitHitEvent me)
    {
        SetCombat();
        // The hit effect needs a loaded character to attach to.
        if (me.effect != null && RUnit.PeekCharactor() != null)
        {
            PlayEffect(me.effect, true, true);
        }
        // A zero hp change shows no number.
        if (me.hp != 0 && GameUtil.IsGameObjectExists(Vehicle.RootObject))
        {
            BattleNumberManagerU numbers = BattleNumberManagerU.getInstance();
            if (numbers != null)
            {
                numbers.ShowHintNum(Vehicle.RootObject.transform, me.hp, false, false, this is ComAIActor);
            }
        }
    }

    protected virtual void OnDead()
    {
    }

    protected virtual void OnCombatStateChange(bool flag)
    {
        UpdateBaseInfo();
    }

    private void SetCombat()
    {
        // Every hit or skill restarts the 5000 ms countdown, but OnCombatStateChange fires only
        // when the flag turns on.
        mCombatTimeMS = CombatKeepTimeMS;
        if (!CombatState)
        {
            CombatState = true;
            OnCombatStateChange(true);
        }
    }

    void ZUnit_OnHPChanged(ZoneUnit unit, int oldValue, int newValue)
    {
        if (mInfoBar != null)
        {
            mInfoBar.SetHP(newValue, unit.MaxHP);
        }
        if (OnHPChange != null)
        {
            OnHPChange(oldValue, newValue, unit.MaxHP);
        }
    }

    void ZUnit_OnMPChanged(ZoneUnit unit, int oldValue, int newValue)
    {
        if (OnMPChange != null)
        {
            OnMPChange(oldValue, newValue, unit.MaxMP);
        }
    }

    /// <summary>Reports buffs that came or went since the last call and reapplies their looks.</summary>
    public void SyncBuffState()
    {
        // Example: if A and B were shown before and B and C are current, launch fires for B and C,
        // stop fires for A, and B and C become the shown list.
        List<ZoneUnit.BuffState> list = new List<ZoneUnit.BuffState>();
        ZUnit.GetBuffStatus(list);
        foreach (ZoneUnit.BuffState bs in list)
        {
            if (OnLaunchBuffCallback != null)
            {
                OnLaunchBuffCallback(bs);
            }
        }
        foreach (ZoneUnit.BuffState bs in mShownBuffs)
        {
            if (!list.Contains(bs) && OnStopBuffCallback != null)
            {
                OnStopBuffCallback(bs);
            }
        }
        mShownBuffs.Clear();
        mShownBuffs.AddRange(list);
        // Buff looks are reapplied only when a character model is present.
        GameObject o = RUnit.PeekCharactor();
        if (o != null)
        {
            BuffState.processMatMgr(o, this);
        }
    }

    #endregion

    #region effects, bubbles, sounds

    public int PlayCustomEffect(LaunchEffect effect)
    {
        return PlayEffect(effect, true, true);
    }

    public void ClearEf()
    {
        ClearEffect();
    }

    /// <summary>
    /// keepTime is in seconds. The bubble also hides itself after BubbleChatU.LIFE_TIME, so
    /// whichever runs out first ends it.
    /// </summary>
    public void AddBubbleChat(string text, float keepTime, string partName = "head_buff", Vector3 offset = default(Vector3))
    {
        // Replaces any bubble already on the same part.
        StopBubbleChat(partName);
        GameObject part = RUnit.GetTargetPart(partName);
        Transform target = part != null ? part.transform : Vehicle.RootObject.transform;
        // Without the named part, the bubble hangs from the root, raised by the body height.
        if (part == null)
        {
            offset += new Vector3(0, ZUnit.Info.BodyHeight, 0);
        }
        BubbleChatU bubble = BubbleChatU.Add(text, target, offset);
        mBubbles[partName] = new KeyValuePair<BubbleChatU, float>(bubble, keepTime);
    }

    public void StopBubbleChat(string partName)
    {
        KeyValuePair<BubbleChatU, float> kv;
        if (mBubbles.TryGetValue(partName, out kv))
        {
            mBubbles.Remove(partName);
            // The bubble's object may already be destroyed, so it is checked before it is hidden.
            if (kv.Key != null)
            {
                kv.Key.gameObject.SetActive(false);
            }
        }
    }

    private void UpdateBubbles(int delta)
    {
        // Iterates over a copy of the keys because stopping or updating a bubble changes the
        // dictionary.
        foreach (string part in new List<string>(mBubbles.Keys))
        {
            KeyValuePair<BubbleChatU, float> kv = mBubbles[part];
            // Example: keepTime 2 and delta 500 ms leave 1.5 seconds; after four such frames it
            // reaches 0 and the bubble stops.
            float left = kv.Value - delta / 1000f;
            if (left <= 0)
            {
                StopBubbleChat(part);
            }
            else
            {
                mBubbles[part] = new KeyValuePair<BubbleChatU, float>(kv.Key, left);
            }
        }
    }

    public void PlayRandomSound(SoundRandomType type)
    {
        int next;
        PlayRandomSound(type, out next);
    }

    /// <summary>
    /// Plays one of the comma separated sounds in the row's "{type}Speak" column. nextTime gets the
    /// "{type}SpeakTime" column in seconds, -1 when the row has none.
    /// </summary>
    public void PlayRandomSound(SoundRandomType type, out int nextTime)
    {
        nextTime = -1;
        if (mExcelData == null || mExcelData.mLocalData == null)
        {
            return;
        }
        // Example: Fight reads "FightSpeak" for the sounds and "FightSpeakTime" for nextTime.
        string key = (type == SoundRandomType.WaitSpeek ? "Wait" : type.ToString()) + "Speak";
        string sounds = mExcelData.GetStringParam(key);
        nextTime = mExcelData.GetIntParam(key + "Time", -1);
        if (!string.IsNullOrEmpty(sounds))
        {
            string[] names = sounds.Split(',');
            // The integer Random.Range excludes its upper bound, so each listed name is equally
            // likely.
            XmdsSoundManager.GetXmdsInstance().PlaySound(names[UnityEngine.Random.Range(0, names.Length)], false, false);
        }
    }

    #endregion

    #region state

    public void ChangeState(GBattleState s)
    {
        // Leaves the old state before entering the new one; passing null leaves the unit with no
        // state.
        if (CurrentState != null)
        {
            CurrentState.Leave();
        }
        CurrentState = s;
        if (s != null)
        {
            s.Enter(this);
        }
    }

    /// <summary>Follows the zone unit: position, direction, and a state matching its status.</summary>
    protected override void SyncState()
    {
        ZoneUnit u = ZUnit;
        // While a drama holds the unit or the vehicle has no root, nothing is synced.
        if (u == null || DontSyncState || Vehicle.RootObject == null)
        {
            return;
        }
        Vector3 pos = GetU3DPos();
        // Counts as movement only when a previous position exists and the new one differs.
        bool moved = pos != mLastPos && !float.IsNaN(mLastPos.x);
        if (pos != mLastPos)
        {
            mLastPos = pos;
            Vehicle.SetPosition(pos, false);
        }
        if (u.Direction != mLastDirection)
        {
            mLastDirection = u.Direction;
            // Direction is in radians around Y; for example, 0 rad becomes a 90-degree yaw.
            Vehicle.SetDirection(Quaternion.Euler(0, u.Direction * Mathf.Rad2Deg + 90f, 0), false);
        }
        CellState want = StatusToState(u.CurrentState);
        // A zone status of Idle with a changed position still plays the move state.
        if (want == CellState.Idle && moved)
        {
            want = CellState.Move;
        }
        // A state that is not done holds on, even if the status differs. For example, a hurt state
        // ignores Move until its clip time passes, then switches.
        if (CurrentState == null || (CurrentState.IsDone && want != CurrentState.CellType))
        {
            ChangeState(NewState(want));
        }
        else if (CurrentState.CellType != want && CurrentState.FollowsStatus)
        {
            ChangeState(NewState(want));
        }
    }

    private static CellState StatusToState(UnitActionStatus s)
    {
        switch (s)
        {
            case UnitActionStatus.Move: return CellState.Move;
            case UnitActionStatus.Dead: return CellState.Dead;
            case UnitActionStatus.Skill: return CellState.Skill;
            case UnitActionStatus.Pick: return CellState.Pick;
            case UnitActionStatus.Hit: return CellState.Hurt;
            default: return CellState.Idle;
        }
    }

    private GBattleState NewState(CellState s)
    {
        switch (s)
        {
            case CellState.Move: return new GBattleState_MOVE();
            case CellState.Dead: return new GBattleState_DEAD();
            // Uses the skill data of the unit's current skill action, or null if it has none.
            case CellState.Skill: return new GBattleState_SKILL(ZUnit.CurrentSkillAction != null ? ZUnit.CurrentSkillAction.SkillData : null);
            case CellState.Pick: return new GBattleState_StandPick();
            case CellState.Hurt: return new GBattleState_HURT(false);
            default: return new GBattleState_IDLE();
        }
    }

    public override void Update(int delta)
    {
        // The current state advances before bubbles and the combat countdown.
        base.Update(delta);
        if (CurrentState != null)
        {
            CurrentState.Update(delta);
        }
        UpdateBubbles(delta);
        if (CombatState)
        {
            mCombatTimeMS -= delta;
            if (mCombatTimeMS <= 0)
            {
                // Combat ends once the countdown reaches zero; the info bar then hides the HP bar.
                CombatState = false;
                OnCombatStateChange(false);
            }
        }
    }

    public override void HideSelf(bool var)
    {
        base.HideSelf(var);
        // The info bar is hidden together with the unit.
        SetInfoBarVisible(!var);
    }

    /// <summary>
    /// A state plays animations on the unit. FollowsStatus states give way as soon as the zone
    /// status changes; the others (hurt, local actions) first play out (IsDone).
    /// </summary>
    public abstract class GBattleState
    {
        /// <summary>
        /// Set by Enter; it is null until then.
        /// </summary>
        protected ComAIUnit Unit { get; private set; }
        /// <summary>
        /// Milliseconds since Enter, added up in Update; the IsDone checks of subclasses read it.
        /// </summary>
        protected int PassTimeMS { get; private set; }

        public abstract CellState CellType { get; }

        /// <summary>
        /// True lets SyncState swap the state the moment the wanted kind differs.
        /// </summary>
        public virtual bool FollowsStatus
        {
            get { return true; }
        }

        /// <summary>
        /// The default is done at once, so a differing wanted state replaces it.
        /// </summary>
        public virtual bool IsDone
        {
            get { return true; }
        }

        internal void Enter(ComAIUnit unit)
        {
            Unit = unit;
            // Entering resets the elapsed time, so a reused state times out afresh.
            PassTimeMS = 0;
            OnEnter();
        }

        internal void Leave()
        {
            OnLeave();
        }

        internal void Update(int delta)
        {
            PassTimeMS += delta;
            OnUpdate(delta);
        }

        /// <summary>Starts the state again, e.g. on a newly loaded model.</summary>
        public void ReEnter()
        {
            // Does nothing until the state has been entered once.
            if (Unit != null)
            {
                OnEnter();
            }
        }

        protected abstract void OnEnter();

        protected virtual void OnLeave()
        {
        }

        protected virtual void OnUpdate(int delta)
        {
        }

        protected void Play(AnimationAction.Action action, bool loop)
        {
            Unit.RUnit.AnimationAction.PlayAnimationAction(action, loop ? WrapMode.Loop : WrapMode.Once);
        }

        /// <summary>Milliseconds of the action's clip, at least minMS.</summary>
        protected int ActionTimeMS(AnimationAction.Action action, int minMS)
        {
            UnitAnimationAction a = Unit.RUnit.AnimationAction;
            // Returns the larger of minMS and the clip's GetFrameCount value; for example, minMS
            // 300 and a count of 20 give 300.
            return Math.Max(minMS, a.GetFrameCount(a.GetAnimationName(action)));
        }
    }

    public class GBattleState_IDLE : GBattleState
    {
        public override CellState CellType { get { return CellState.Idle; } }

        protected override void OnEnter()
        {
            // In combat the fight idle plays, otherwise the normal idle.
            Play(Unit.CombatState ? AnimationAction.Action.FIDLE : AnimationAction.Action.NIDLE, true);
        }
    }

    public class GBattleState_MOVE : GBattleState
    {
        public override CellState CellType { get { return CellState.Move; } }

        protected override void OnEnter()
        {
            Play(Unit.CombatState ? AnimationAction.Action.FMOVE : AnimationAction.Action.NMOVE, true);
        }
    }

    public class GBattleState_DEAD : GBattleState
    {
        public override CellState CellType { get { return CellState.Dead; } }

        public override bool FollowsStatus { get { return false; } }

        /// <summary>
        /// Holds the dead pose until the zone unit is alive again.
        /// </summary>
        public override bool IsDone { get { return !Unit.ZUnit.IsDead; } }

        protected override void OnEnter()
        {
            Play(AnimationAction.Action.DEAD, false);
        }
    }

    public class GBattleState_HURT : GBattleState
    {
        private readonly bool mLoop;
        private int mTimeMS;

        public GBattleState_HURT(bool loop)
        {
            mLoop = loop;
        }

        public override CellState CellType { get { return CellState.Hurt; } }

        public override bool FollowsStatus { get { return false; } }

        /// <summary>
        /// A looping hurt is never done; a one-shot hurt is done after its clip time.
        /// </summary>
        public override bool IsDone { get { return !mLoop && PassTimeMS >= mTimeMS; } }

        protected override void OnEnter()
        {
            // Lasts at least 300 ms even when the clip is shorter.
            mTimeMS = ActionTimeMS(AnimationAction.Action.FHURT, 300);
            Play(AnimationAction.Action.FHURT, mLoop);
        }
    }

    public class GBattleState_SKILL : GBattleState
    {
        private readonly SkillTemplate mSkill;

        public GBattleState_SKILL(SkillTemplate skill)
        {
            mSkill = skill;
        }

        public override CellState CellType { get { return CellState.Skill; } }

        public override bool FollowsStatus { get { return false; } }

        /// <summary>
        /// The unit is kept in the skill pose for 500 ms, whatever the clip length.
        /// </summary>
        public override bool IsDone { get { return PassTimeMS >= 500; } }

        protected override void OnEnter()
        {
            // Plays the first action named in the skill's queue, or FIDLE once if it has none.
            if (mSkill != null && mSkill.ActionQueue.Count > 0 && !string.IsNullOrEmpty(mSkill.ActionQueue[0].ActionName))
            {
                Unit.RUnit.AnimationAction.PlayAnimation(mSkill.ActionQueue[0].ActionName, WrapMode.Once);
            }
            else
            {
                Play(AnimationAction.Action.FIDLE, false);
            }
        }
    }

    /// <summary>A client-side action (talking, leisure...) played once, then back to the status.</summary>
    public class GBattleState_Local : GBattleState
    {
        public enum SubState
        {
            Interactive,
            Leisure,
            Special1,
            Special2,
        }

        private readonly SubState mSub;
        private int mTimeMS;

        public GBattleState_Local(SubState sub)
        {
            mSub = sub;
        }

        public override CellState CellType { get { return CellState.Idle; } }

        public override bool FollowsStatus { get { return false; } }

        /// <summary>
        /// Ends after the clip time, at least 1000 ms, or as soon as the zone status leaves Idle.
        /// If the status is still Idle when it ends, SyncState keeps it because its CellType
        /// already matches.
        /// </summary>
        public override bool IsDone { get { return PassTimeMS >= mTimeMS || Unit.ZUnit.CurrentState != UnitActionStatus.Idle; } }

        private AnimationAction.Action Action
        {
            get
            {
                switch (mSub)
                {
                    case SubState.Leisure: return AnimationAction.Action.LEISURE;
                    case SubState.Special1: return AnimationAction.Action.SPECIAL1;
                    case SubState.Special2: return AnimationAction.Action.SPECIAL2;
                    default: return AnimationAction.Action.INTERACTIVE;
                }
            }
        }

        protected override void OnEnter()
        {
            mTimeMS = ActionTimeMS(Action, 1000);
            Play(Action, false);
        }
    }

    public class GBattleState_StandPick : GBattleState
    {
        public override CellState CellType { get { return CellState.Pick; } }

        protected override void OnEnter()
        {
            Play(AnimationAction.Action.STANDPICK, true);
        }
    }

    public class GBattleState_PickFish : GBattleState_StandPick
    {
        protected override void OnEnter()
        {
            // Same Pick state kind, with the squatting pick animation instead of the standing one.
            Play(AnimationAction.Action.SQUATPICK1, true);
        }
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Unhooks the handlers the constructor added, so the zone unit no longer calls into
            // this object.
            ZUnit.OnHPChanged -= ZUnit_OnHPChanged;
            ZUnit.OnMPChanged -= ZUnit_OnMPChanged;
            // Copies the keys because StopBubbleChat removes entries.
            foreach (string part in new List<string>(mBubbles.Keys))
            {
                StopBubbleChat(part);
            }
            if (mInfoBar != null)
            {
                mInfoBar.Remove();
                mInfoBar = null;
            }
            if (CurrentState != null)
            {
                // The state gets its Leave before it is dropped, as in ChangeState.
                CurrentState.Leave();
                CurrentState = null;
            }
            Target.Destroy();
            // Clears the subscribers so that this object no longer references its listeners.
            OnHPChange = null;
            OnMPChange = null;
            OnLaunchBuffCallback = null;
            OnStopBuffCallback = null;
        }
        base.Dispose(disposing);
    }
}
