/*
 * Drives the locally controlled player character on the client: it extends ComAIPlayer with input
 * handling, targeting, skill casting, auto battle and path seeking, and keeps HUD and user data in
 * step with zone events. Control runs through a small state machine of nested GState subclasses,
 * where ChangeActorState asks the current state's OnBlock whether to yield, calls Leave on it and
 * then Enter on the new one, and Update forwards each frame's delta to the current state. A skill
 * press goes from LaunchSkill to PreLaunchSkillState, where the skill rocker aims it, then to
 * LaunchSkillState, which may hand off to MoveAttackState to walk into range; finishing states
 * switch to IdleState. Seeking goes through PreSeekState into SeekState, which owns the shared
 * mMoveAgent and reports the end of the move through EndCallback. Zone events registered in
 * RegistEvents update the target, skill replacements, HP/MP mirrors and UI, and Dispose undoes the
 * HUD subscriptions made in the constructor.
 */
using System;
using System.Collections.Generic;
using CommonAI.Zone;
using UnityEngine;
using CommonAI.ZoneClient;

using CommonAI.ZoneClient.Agent;

using CommonAI.Zone.Helper;
using XmdsCommon.ZoneClient;

using CommonLang;
using CommonLang.Vector;

using Debuger = CommonLang.Debuger;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

using XmdsCommon;
using XmdsCommon.Message;
using XmdsCommon.ZoneClient.XmdsClientVirtual;
using XmdsCommon.Plugin;
using XmdsBattleClient;
using EditorPlayerType = XmdsCommon.EditorData.XmdsConstConfig.SpecialState;
using static CommonAI.RTS.Manhattan.AstarManhattan;
using XmdsCommon.EditorData;

using Assets.Scripts.Game.Battle;

public class ComAIActor : ComAIPlayer
{
    /// <summary>
    /// Raised from OnCombatStateChange after the start or end animation is played, with true on
    /// entering combat and false on leaving; Dispose clears all subscribers.
    /// </summary>
    public delegate void OnCombatStateChangeEvent(bool isEnter);
    public event OnCombatStateChangeEvent OnCombatStateChangeCB;

    public bool IsInShadow { get; set; }

    /// <summary>
    /// Receives the new position each time the vehicle reports a Move atom event; while it is null,
    /// OnAtomEvent does nothing at all, not even move the skill target selector.
    /// </summary>
    public delegate void OnPositonChangeHandle(Vector3 pos);
    public OnPositonChangeHandle OnPositonChange { get; set; }
    /// <summary>
    /// Tracks the scene area the unit stands in: built in the constructor from the unit's zone
    /// layer, fed X/Y on every Update, and disposed and nulled in Dispose.
    /// </summary>
    private SceneAreaHelper mSceneAreaHelper;
    /// <summary>
    /// Runs automatic item use from the user's auto settings; ticked with the frame delta in
    /// Update.
    /// </summary>
    private AutoUseItemHelper mAutoUseItemHelper;
    /// <summary>
    /// Path-following agent for the current seek. Only SeekState creates, replaces, stops and
    /// disposes it; it is null outside a seek, and GetSeekPath reads its waypoints through
    /// MoveAgent.
    /// </summary>
    private ActorMoveAgent mMoveAgent;
    public ActorMoveAgent MoveAgent { get { return mMoveAgent; } }

    /// <summary>
    /// Current control state. It is replaced only through ChangeActorState, so the outgoing state
    /// gets Leave before the new one gets Enter.
    /// </summary>
    private GState mCurState;
    public GState CurActorState { get { return mCurState; } }
    /// <summary>
    /// 自动寻路完成回调
    /// </summary>
    private MoveAgent.EndAction mAgentEndAction;
    /// <summary>
    /// Guard flag stored by SetUnitGuard; IdleState.OnEnter checks it so that going idle while
    /// guarding drops straight back into AutoBattleState.
    /// </summary>
    private bool mAutoBattle;

    /// <summary>
    /// Prefix of the targets string sent with SendUnitGuard; SetUnitGuard appends ":" and the
    /// caller's targets to it when targets are given.
    /// </summary>
    public static string AutoBattleMode = "map";
    /// <summary>
    /// Distance beyond which a seek turns on RidingMount. It is read once, when the class is first
    /// used, from the global config through LuaScriptMgr; the value comes back as a double and is
    /// truncated to int, so 25.9 becomes 25.
    /// </summary>
    private static int mAutoRide = (int)(double)LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.GetGlobalConfig", new object[] { "Path.AutoRide.Distance" })[0];

    /// <summary>
    /// Order matters here: the selector object and SkillTouchHandler exist before the rocker events
    /// are hooked, so no rocker input reaches the forwarders without them, and the stuck-check
    /// timer is created last. Every subscription made here to the vehicle, the buff callbacks, the
    /// skill rocker and the finger controller has a matching removal in Dispose(true).
    /// </summary>
    public ComAIActor(ZoneUnit unit)
        : base(unit)
    {
        (unit as ZoneActor).IsSkillAutoFocusTarget = true;
        Vehicle.OnAtomEvent += OnAtomEvent;
        //actual unit change to ComAIActor, we should reset self buff countdown ui in case buff countdown was interruptted due by transformation skill which consumes unit into wait remove queue
        HudManagerU.Instance.BuffUIMgr.ResetSelfBuff();
        // Buff start and stop events of this unit drive the self-buff icons on the HUD.
        OnLaunchBuffCallback += HudManagerU.Instance.BuffUIMgr.ChangeSelfBuff;
        OnStopBuffCallback += HudManagerU.Instance.BuffUIMgr.RemoveSelfBuff;

        IsInShadow = false;

        InitSceneAreaHelper();
        InitAutoUseItemHelper();
        // The selector is a separate scene object, not a child of the unit; OnAtomEvent moves it
        // to the unit's position and Dispose destroys it.
        var prefab = Resources.Load("Prefabs/SkillTargetSelect") as GameObject;
        var obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        obj.name = "SkillTargetSelect";
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        // The prefab's asset is not in the source: a blank one gets the component here.
        mSkillTargetSelect = obj.GetComponent<SkillTargetSelect>() ?? obj.AddComponent<SkillTargetSelect>();
        // Kept hidden until PreLaunchSkillState enters with a skill whose launch guide is shown.
        mSkillTargetSelect.SetActive(false);
        mSkillTouchHandler = new SkillTouchHandler(this);

        // The rocker reports to these two private forwarders for the actor's whole life; they pass
        // the values on to whatever callbacks the active PreLaunchSkillState has installed.
        HudManagerU.Instance.SkillBar.skillRocker.OnRockerStop += OnRockerStop;
        HudManagerU.Instance.SkillBar.skillRocker.OnRockerMove += OnRockerMove;
        GameGlobal.Instance.FGCtrl.AddFingerHandler(HudManagerU.Instance.SkillBar.skillRocker, 36);

        // Stuck-check timer: UpdateActorTouchMap runs its test once each time this interval of
        // TouchMapCheckWaitTimeMS (1000 ms) reports true.
        mActorTouchMapCheck=new TimeInterval<int>(TouchMapCheckWaitTimeMS);
    }

    /// <summary>
    /// Ground indicator for aimed skills; public so the skill states can reset it, move it and read
    /// its direction and circle position.
    /// </summary>
    public SkillTargetSelect mSkillTargetSelect;
    public SkillTouchHandler mSkillTouchHandler;

    /// <summary>
    /// Arguments are the rocker's x/y offset and px/py, the point the aiming code tests against the
    /// cancel button area.
    /// </summary>
    public delegate void OnRockerAction(float x, float y, float px, float py);
    public OnRockerAction OnRockerStopCallBack;
    public OnRockerAction OnRockerMoveCallBack;

    /// <summary>
    /// Forwards a rocker release to the callback set by PreLaunchSkillState.OnEnter; when no skill
    /// is being aimed the callback is null and the release is ignored.
    /// </summary>
    private void OnRockerStop(float x, float y, float px, float py)
    {
        if (OnRockerStopCallBack != null)
        {
            OnRockerStopCallBack(x, y, px, py);
        }
    }

    private void OnRockerMove(float x, float y, float px, float py)
    {
        if (OnRockerMoveCallBack != null)
        {
            OnRockerMoveCallBack(x, y, px, py);
        }
    }

    /// <summary>
    /// Userdata, when present, is read as an object[] of three boxed floats x, y, z; otherwise the
    /// GameObject's transform position is reported. Example: userdata {1f, 0f, 2f} reports (1, 0,
    /// 2) to OnPositonChange, while the selector still goes to the object's own transform position.
    /// </summary>
    private void OnAtomEvent(RenderUnit.AtomType type, GameObject obj, object userdata = null)
    {
        if (type == RenderUnit.AtomType.Move)
        {
            if (OnPositonChange != null)
            {
                Vector3 pos;
                if (userdata != null)
                {
                    object[] posParams = userdata as object[];
                    pos = new Vector3((float)posParams[0], (float)posParams[1], (float)posParams[2]);
                }
                else
                {
                    pos = obj.transform.position;
                }

                mSkillTargetSelect.transform.position = obj.transform.position;
                OnPositonChange(pos);
            }
        }
    }

    /// <summary>
    /// Chooses the loading path: a non-empty avatar list in the server data loads the composed
    /// avatar with vehicle and character callbacks, otherwise the single prefab named by
    /// Info.FileName is loaded. A null FileName raises a relogin alert, but loading still goes on.
    /// </summary>
    public override void Load()
    {
        if (ZUnit.Info.FileName == null)
        {
            GameAlertManager.Instance.ShowAlertDialog(AlertType.RELOGIN, "对象外观未配置： " + ZUnit.Name);
        }

        List<XmdsAvatarInfo> avts = null;
        XmdsUnitData usrv = (ZUnit.Info.Properties as XmdsUnitProperties).ServerData;
        avts = usrv.AvatarList;
        if (avts != null && avts.Count > 0)
        {
            //如果角色有avatar列表信息，则以此进行资源加载
            RUnit.LoadUnit(avts, VehicleLoadBack, CharactorLoadBack);
        }
        else
        {
            string prefabName = GameUtil.ConvertAssetName(ZUnit.Info.FileName);
            RUnit.LoadUnit(ZUnit.Info.FileName, prefabName, CharactorLoadBack);
        }
    }

    /// <summary>
    /// Only a load finishing while the battle client is not yet marked loaded reports ActorLoadOk
    /// and asks user data to check for a pending seek; later loads skip both.
    /// </summary>
    protected override void OnLoadOK(GameObject o)
    {
        base.OnLoadOK(o);
        if (GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk() == false)
        {
            GameSceneMgr.Instance.BattleRun.BattleClient.ActorLoadOk();
            DataMgr.Instance.UserData.CheckSeek();
        }
    }
    public override void OnHit(UnitHitEvent me)
    {
        base.OnHit(me);
    }
    /// <summary>
    /// Death stops any active seek by firing the stop-seek event.
    /// </summary>
    protected override void OnDead()
    {
        EventManager.Fire("Event.ActorStopSeek", EventManager.defaultParam);
    }

    /// <summary>
    /// Entering combat turns on the HP bar if it was hidden; leaving never hides it. The animation
    /// is placed at a quarter of the UI root height, e.g. 180 for a root 720 high.
    /// </summary>
    protected override void OnCombatStateChange(bool flag)
    {
        if (mInfoBar != null && flag && mInfoBar.ShowHpCtrl == false)
        {
            mInfoBar.ShowHpCtrl = flag;
        }
        if (flag)
        {
            GameAlertManager.Instance.CpjAnime.PlayCpjAnime(null, "dynamic/effects/battle_startend/battle_startend.xml", "battle_start", 0, ((XmdsUISystem.Instance.RootRect.height) / 4),1);
        }
        else
        {
            GameAlertManager.Instance.CpjAnime.PlayCpjAnime(null, "dynamic/effects/battle_startend/battle_startend.xml", "battle_end", 0, ((XmdsUISystem.Instance.RootRect.height) / 4),1);
        }
        if (OnCombatStateChangeCB != null)
        {
            OnCombatStateChangeCB(flag);
        }
    }
    /// <summary>
    /// The disposing branch undoes the constructor's subscriptions, ends the current state through
    /// Leave, destroys the selector object and drops the seek callback. The combat callbacks,
    /// stuck-check timer and both helpers are released on either path, and the base class runs
    /// last.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            Vehicle.OnAtomEvent -= OnAtomEvent;
            if (CurActorState != null)
            {
                CurActorState.Leave();
            }

            OnLaunchBuffCallback -= HudManagerU.Instance.BuffUIMgr.ChangeSelfBuff;
            OnStopBuffCallback -= HudManagerU.Instance.BuffUIMgr.RemoveSelfBuff;

            mSkillTouchHandler.Destroy();
            mAgentEndAction = null;

            HudManagerU.Instance.SkillBar.skillRocker.OnRockerStop -= OnRockerStop;
            HudManagerU.Instance.SkillBar.skillRocker.OnRockerMove -= OnRockerMove;
            GameObject.Destroy(mSkillTargetSelect.gameObject);

            GameGlobal.Instance.FGCtrl.RemoveFingerHandler(HudManagerU.Instance.SkillBar.skillRocker);
        }
        OnCombatStateChangeCB = null;
        mActorTouchMapCheck = null;
        DisposeSceneAreaHelper();
        DisposeAutoUseItemHelper();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Per-frame order: base unit update, then the current state, scene area tracking, auto item
    /// use and finally the stuck check, each given the same delta in milliseconds.
    /// </summary>
    public override void Update(int delta)
    {
        base.Update(delta);
        UpdateActorState(delta);
        UpdateSceneHelper();
        UpdateAutoUseItemHelper(delta);
        UpdateActorTouchMap(delta);
    }

    /// <summary>
    /// 角色卡住了，判断周围是否可移动点，设置为可移动
    /// </summary>
    private void UpdateActorTouchMap(int delta)
    {
        // Counts consecutive checks in which the zone layer's TouchMap returns true; any false
        // check resets the count. Example with RecordTimeLimit 3: true, true, true over three
        // intervals resets RecordTimes to 0 and moves the unit to the node FindNearMoveableNode
        // returns, while true, false, true never reaches 3. If no node is found the unit stays
        // put.
        if (mActorTouchMapCheck != null && mActorTouchMapCheck.Update(delta))
        {
            if (ZUnit != null && !ZUnit.IsDesposed)
            {
                bool result = ZUnit.Parent.TouchMap(ZUnit);
                if (result)
                {
                    RecordTimes++;
                    if (RecordTimes >= RecordTimeLimit)
                    {
                        RecordTimes = 0;//清零

                        var node = ZUnit.Parent.PathFinder.FindNearMoveableNode(ZUnit.X, ZUnit.Y);

                        if (node != null)
                            (ZUnit as ZoneActor).PreSetPos(node.PosX, node.PosY);
                    }
                }
                else
                    RecordTimes = 0;//清零
            }
        }
    }
    /// <summary>
    /// Refreshes every field of the overhead info bar from the virtual actor data and forces the HP
    /// bar visible. The wanted mark shows only in the Criminal special state.
    /// </summary>
    public override void UpdateBaseInfo()
    {
        XmdsClientVirtual_Actor virtual_info = GetVirtual();
        if (mInfoBar != null)
        {
            mInfoBar.ShowHpCtrl = true;
            mInfoBar.SetHPInfoByForce(ZUnit.Force);
            mInfoBar.SetHP(ZUnit.HP, ZUnit.MaxHP);
            mInfoBar.SetName(virtual_info.GetName(), virtual_info.GetPKLv());
            mInfoBar.SetGuildName(virtual_info.GetGuildName());
            mInfoBar.SetLv(virtual_info.GetLv());
            mInfoBar.SetUpLv(virtual_info.GetBaseInfo().StateLv);
            mInfoBar.ShowWanted(virtual_info.GetSPState() == EditorPlayerType.Criminal);
            RefreshTitle();
        }
    }

    /// <summary>
    /// Mirrors the new level into user data and plays the sound whose name the text config gives
    /// for SOUND_LEVEL_UP.
    /// </summary>
    protected override void ComAIPlayer_OnUnitLvChange()
    {
        base.ComAIPlayer_OnUnitLvChange();
        DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.LEVEL, GetVirtual().GetLv());
        XmdsSoundManager.GetXmdsInstance().PlaySound(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.SOUND, SOUND_LEVEL_UP));
    }


    /// <summary>
    /// Copies HP, MP and their maxima from the server properties into user data, treating -1 as not
    /// sent. Each SetAttribute call passes false and its returned mask is ORed in, so one Notify
    /// covers every changed field; with only HP and MP set, two SetAttribute calls lead to a single
    /// Notify.
    /// </summary>
    public void CloneXmdsUnitProperity(XmdsUnitProperties props)
    {
        long mask = 0;
        if (props.ServerData.Prop.HP != -1)
        {
            mask |= DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.HP, props.ServerData.Prop.HP,false);
        }
        if (props.ServerData.Prop.MaxHP != -1)
        {
            mask |= DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.MAXHP, props.ServerData.Prop.MaxHP,false);
        }
        if (props.ServerData.Prop.MP != -1)
        {
            mask |= DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.MP, props.ServerData.Prop.MP,false);
        }
        if (props.ServerData.Prop.MaxMP != -1)
        {
            mask |= DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.MAXMP, props.ServerData.Prop.MaxMP,false);
        }
        DataMgr.Instance.UserData.Notify(mask);
    }

    /// <summary>
    /// Manual movement ends auto battle, seeking or idling by switching to ManualState, but not
    /// while a skill is aimed in PreLaunchSkillState, so the rocker stays live. With no current
    /// state none is created. The axis is sent in every case, with smooth_turn passed through.
    /// </summary>
    public void SendUnitMove(float dx, float dy, bool smooth_turn = false)
    {
        if(mCurState!= null)
        {
            if(!(mCurState is ManualState)&&!(mCurState is PreLaunchSkillState))
            {
                ChangeActorState(new ManualState(this));
            }
        }
        (ZUnit as ZoneActor).SendUnitAxis(dx, dy, smooth_turn);
    }

    /// <summary>
    /// Counterpart of SendUnitMove: returns to IdleState unless already idle or aiming a skill,
    /// then sends the stop in every case. Entering IdleState goes on to AutoBattleState when
    /// guarding is on.
    /// </summary>
    public void SendUnitStopMove()
    {
        if (mCurState != null)
        {
            if (!(mCurState is IdleState) && !(mCurState is PreLaunchSkillState))
            {
                ChangeActorState(new IdleState(this));
            }
        }
        (ZUnit as ZoneActor).SendUnitStopMove();
    }

    /// <summary>
    /// The as cast yields null when the unit's virtual is not an actor virtual.
    /// </summary>
    public XmdsClientVirtual_Actor GetVirtual()
    {
        return ZUnit.Virtual as XmdsClientVirtual_Actor;
    }

    /// <summary>
    /// Units of Force 0 are never enemies; all others are judged by the virtual actor's IsEnemy.
    /// </summary>
    public bool IsEnemy(ComAIUnit unit)
    {
        if (unit.ZUnit.Force == 0)
        {
            //无阵营的直接是友方
            return false;
        }
        return GetVirtual().IsEnemy(unit.ZUnit);
    }
    public bool IsAutoGuard()
    {
        if (ZUnit != null)
            return (ZUnit as ZoneActor).IsGuard;
        return false;
    }
    /// <summary>
    /// Resolves a new target: a non-zero tId wins, isNext cycles to a nearby enemy within AtkRange
    /// and AtkAngle, and otherwise CheckAndSearchTarget keeps a valid current target or finds the
    /// nearest one. Asking for self is ignored, a zero result leaves the target unchanged, and
    /// isNext is also passed on as the refresh flag.
    /// </summary>
    public void ChangeTarget(uint tId, bool isNext)
    {
        if (tId == ZUnit.ObjectID)
        {
            return;
        }
        uint tarId = 0;
        if (tId != 0)
        {
            tarId = tId;
        }
        else if (isNext)
        {
            tarId = Target.ChangeTargetToNearEnemy(this,AtkRange,AtkAngle,true);

        }
        else
        {
            ZoneUnit t = CheckAndSearchTarget();
            if(t != null)
            {
                tarId = t.ObjectID;
            }
        }

        if (tarId > 0)
        {
            SetTarget(tarId, isNext);
        }
    }

    /// <summary>
    /// In auto battle the server is also told to focus the target, so the guard logic follows the
    /// player's choice; in every other state only the client target changes.
    /// </summary>
    private void SetTarget(uint targetId, bool refresh = false)
    {
        if (mCurState is AutoBattleState)
        {
            (ZUnit as ZoneActor).SendUnitFocuseTarget(targetId);
        }
        Target.SetTarget(targetId, refresh);
    }

    /// <summary>
    /// The current state vetoes through OnBlock; on veto the new state is dropped and false
    /// returned. mCurState is assigned before Enter, so a state that switches again inside its own
    /// Enter is the one that gets Leave: Idle with guarding on sets AutoBattleState from its Enter,
    /// leaving Idle, and the outer call still returns true.
    /// </summary>
    public bool ChangeActorState(GState s)
    {
        bool start = true;
        if (mCurState != null)
        {
            start = mCurState.OnBlock(s);
            if (start)
            {
                mCurState.Leave();
            }
        }
        if (start)
        {
            mCurState = s;
            mCurState.Enter();
        }
        return start;
    }

    public bool SetUnitGuard(bool flag)
    {
        return SetUnitGuard(flag, null);
    }

    /// <summary>
    /// Turning guard on is refused with a tip, returning false, when the virtual actor disallows
    /// it. Otherwise the hang-up animation is started or stopped, the flag stored, any target
    /// dropped on start, and the state switched: on start to AutoBattleState unless already there,
    /// with targets "a,b" sent as "map:a,b"; on stop to IdleState unless a seek is running. The
    /// return value equals flag.
    /// </summary>
    public bool SetUnitGuard(bool flag, string targets)
    {
        bool isAutoGuard = false;
        if (flag && !GetVirtual().AllowAutoGuard())
        {
            GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, TIPS_FIRST_CANNOT_AUTO));
            return false;
        }
        if (flag)
        {
            GameAlertManager.Instance.CpjAnime.PlayCacheCpjAnime(XmdsUISystem.Instance.GetHUDLayer(), "dynamic/effects/hangup/hangup.xml", "hangon", 0, 120f); 
        }
        else
        {
            GameAlertManager.Instance.CpjAnime.StopCpjAnime("dynamic/effects/hangup/hangup.xml_hangon");
        }
        isAutoGuard = flag;
        mAutoBattle = flag;
        if (flag && Target.HasTarget())
        {
            Target.RemoveTarget();
        }
        if (flag == true && !(mCurState is AutoBattleState))
        {
            targets = targets == null ? AutoBattleMode : AutoBattleMode + ":" + targets;
            ChangeActorState(new AutoBattleState(this,targets));
        }
        else if (flag == false && !(mCurState is SeekState))
        {
            ChangeActorState(new IdleState(this));
        }
        return isAutoGuard;
    }
    public bool IsUnitGuard()
    {
        return (ZUnit as ZoneActor).IsGuard;
    }


    /// <summary>
    /// Skill replacement table filled from BuffActiveSkillEventB2C: while a buff is working,
    /// pressing its FreezeSkillID casts the event's ActiveSkillID instead; the entry is removed
    /// when the buff stops.
    /// </summary>
    private Dictionary<int, BuffActiveSkillEventB2C> mSkillBufList = new Dictionary<int, BuffActiveSkillEventB2C>();
    /// <summary>
    /// Returns null when no buff replaces the skill.
    /// </summary>
    public BuffActiveSkillEventB2C GetSkillBufBySkillId(int skillid)
    {
        BuffActiveSkillEventB2C bafinfo = null;
        mSkillBufList.TryGetValue(skillid, out bafinfo);
        return bafinfo;
    }

    //战斗相关
    #region battle relative
    protected override void RegistEvents()
    {
        // Base registrations first, then the actor-only zone handlers below, each a lambda bound
        // to this actor.
        base.RegistEvents();
        RegistShowTipsEventB2C();
        RegistUnitGotInstanceItemEvent();
        RegistUnitDeadEvent();
        RegistUnitRebirthEvent();
        RegistUnitHitEvent();
        RegistPKModeChangeEvent();
        RegistBattlePropsChangeEventB2C();
        RegistPKValueChangeEventB2C();
        RegistNPCCureEventB2C();
        RegistBuffActiveSkillEventB2C();
        RegistChangeQuestSeekB2c();
        RegistMonsterSufferDamageInfoB2C();
    }
    private void RegistChangeQuestSeekB2c()
    {
        // Quest ids arrive as strings; a non-numeric id or an unknown quest is ignored, otherwise
        // the temporary seek info is stored and quest listeners notified for that id.
        this.RegistZoneEvent<ChangeQuestSeekB2C>((data) =>
        {
            ChangeQuestSeekB2C msg = data as ChangeQuestSeekB2C;

            int qid = 0;
            if (int.TryParse(msg.QuestID, out qid))
            {
                QuestData questData = DataMgr.Instance.QuestManager.GetQuest(qid);
                if (questData != null)
                {
                    questData.TempSeekInfo = msg.SeekInfo;
                    DataMgr.Instance.QuestManager.Notify(qid);
                }
            }
        });
    }
    private void RegistShowTipsEventB2C()
    {
        // Msg is a text config key under the PK type, not display text; an empty key shows
        // nothing.
        this.RegistZoneEvent<ShowTipsEventB2C>((data) =>
        {
            ShowTipsEventB2C msg = data as ShowTipsEventB2C;
            if (!string.IsNullOrEmpty(msg.Msg))
            {
                GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, msg.Msg));
            }
        });
    }
    private void RegistUnitGotInstanceItemEvent()
    {
        this.RegistZoneEvent<PlayerGotItemB2C>((data) =>
        {
            PlayerGotItemB2C msg = data as PlayerGotItemB2C;
            // The pick-up effect is placed at offset (-60, -60) with the icon, quality and
            // quantity from the message, and the item sound is played.
            GameUtil.ShowPickItemEffect(new Vector2(-60, -60), msg.IconName, msg.Quality, msg.Qty);
            XmdsSoundManager.GetXmdsInstance().PlaySoundByKey("getitem");
        });
    }

    private void RegistUnitDeadEvent()
    {
        // On the actor's death: grey the camera if it carries a GrayscaleEffect, turn off auto
        // fight in user data, force IdleState so whatever state was running gets Leave, and hide
        // the low-HP overlay.
        this.RegistZoneEvent<UnitDeadEvent>((data) =>
        {
            GrayscaleEffect ge = Camera.main.GetComponent<GrayscaleEffect>();
            if (ge != null)
            {
                ge.enabled = true;
            }

            DataMgr.Instance.UserData.AutoFight = false;
            ChangeActorState(new IdleState(this));
            FullScreenEffect.Instance.HideLowHPEffect();
        });
    }
    private void RegistUnitRebirthEvent()
    {
        // Undoes the death grayscale, announces the rebirth and moves the scene camera to the
        // unit's Unity position.
        this.RegistZoneEvent<UnitRebirthEvent>((data) =>
        {
            GrayscaleEffect ge = Camera.main.GetComponent<GrayscaleEffect>();
            if (ge != null)
            {
                ge.enabled = false;
            }
            EventManager.Fire("Event.ActorRebirth", EventManager.defaultParam);
            GameSceneMgr.Instance.SceneCameraNode.Move(GetU3DPos());
        });
    }
    private void RegistUnitHitEvent()
    {
        // Being hit with no target selected targets the attacker by its sender id; an existing
        // target is kept.
        this.RegistZoneEvent<UnitHitEvent>((data) =>
        {
            //被攻击 
            if (!Target.HasTarget())
            {
                UnitHitEvent msg = (UnitHitEvent)data;
                ChangeTarget(msg.senderId, false);
            }
        });
    }
    private void RegistPKModeChangeEvent()
    {
        // A PK mode change can alter who counts as an enemy, so the current target is set again
        // with refresh, and the new mode is stored in user data as an int.
        this.RegistZoneEvent<PlayerPKModeChangeEventB2C>((data) =>
        {
            if (Target.HasTarget())
            {
                SetTarget(Target.TargetId, true);
            }
            int model = (int)GetVirtual().GetPKInfo().CurPKMode;
            DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.PKMODEL, model);

        });
    }

    private void RegistBattlePropsChangeEventB2C()
    {
        // HP and MP are read from the zone unit rather than the event; their masks go along with
        // the event so user data can notify in one pass.
        this.RegistZoneEvent<PlayerBattlePropChangeEventB2C>((data) =>
        {
            PlayerBattlePropChangeEventB2C battleP = (PlayerBattlePropChangeEventB2C)data;
            long mask = 0;
            mask |= DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.HP, ZUnit.HP, false);
            mask |= DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.MP, ZUnit.MP, false);
            DataMgr.Instance.UserData.OnReceivePlayerBattlePropsChangeEventB2C(battleP, mask);
        });

    }

    private void RegistPKValueChangeEventB2C()
    {
        this.RegistZoneEvent<PlayerPKValueChangeEventB2C>((data) =>
        {
            // Only the PK value is mirrored, read from the virtual actor rather than from the
            // event.
            int pk = GetVirtual().GetPKValue();
            long mask = 0;
            mask |= DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.PKVALUE, pk);
        });
    }

    private void RegistNPCCureEventB2C()
    {
        this.RegistZoneEvent<NPCCureEventB2C>((data) =>
        {
            XmdsSoundManager.GetXmdsInstance().PlaySound(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.SOUND, SOUND_NPC_CURE));
        });
    }
    private void RegistBuffActiveSkillEventB2C()
    {
        // IsWorking adds the replacement for FreezeSkillID and a stopped buff removes it;
        // GetSkillBufBySkillId reads this table on each skill press.
        this.RegistZoneEvent<BuffActiveSkillEventB2C>((data) =>
        {
            BuffActiveSkillEventB2C msg = (BuffActiveSkillEventB2C)data;

            if (msg.IsWorking == true)
            {
                mSkillBufList.Add(msg.FreezeSkillID, msg);
            }
            else
            {
                mSkillBufList.Remove(msg.FreezeSkillID);
            }

        });
    }

    private void RegistMonsterSufferDamageInfoB2C()
    {
        // Flattens the server's per-player damage list into BossDamageInfoInMonster, copying the
        // player's own damage and rank plus each entry's damage, id and player info with enums
        // cast to int, and fires it under the "RankList" key. An empty list still fires, with no
        // entries.
        this.RegistZoneEvent<MonsterSufferDamageInfoB2C>((data) =>
        {
            MonsterSufferDamageInfoB2C msg = (MonsterSufferDamageInfoB2C)data;
            BossDamageInfoInMonster dinfo = new BossDamageInfoInMonster();
            dinfo.InfoList = new List<PlayerDamageInfoInMonster>();
            dinfo.PlayerDamage = msg.PlayerDamage;
            dinfo.PlayerRank = msg.PlayerRank;
            for (int i = 0; i < msg.InfoList.Count; i++)
            {
                PlayerDamageInfoInMonster pmonster = new PlayerDamageInfoInMonster();
                pmonster.Damage = msg.InfoList[i].Damage;
                pmonster.PlayerUUID = msg.InfoList[i].PlayerUUID;
                pmonster.CampID = msg.InfoList[i].PlayerInfo.CampID;
                pmonster.GuildID = msg.InfoList[i].PlayerInfo.GuildID;
                pmonster.GuildName = msg.InfoList[i].PlayerInfo.GuildName;
                pmonster.name = msg.InfoList[i].PlayerInfo.name;
                pmonster.ProType = (int)msg.InfoList[i].PlayerInfo.ProType;
                pmonster.ServerID = msg.InfoList[i].PlayerInfo.ServerID;
                pmonster.SPState = (int)msg.InfoList[i].PlayerInfo.SPState;
                pmonster.StateLv = msg.InfoList[i].PlayerInfo.StateLv;
                pmonster.Testament = msg.InfoList[i].PlayerInfo.Testament;
                pmonster.TitleID = msg.InfoList[i].PlayerInfo.TitleID;
                pmonster.UnitLv = msg.InfoList[i].PlayerInfo.UnitLv;
                pmonster.VIPLv = msg.InfoList[i].PlayerInfo.VIPLv;
                dinfo.InfoList.Add(pmonster);
            }

            Dictionary<string,object> param =new Dictionary<string,object>();
            param.Add("RankList",dinfo);
            EventManager.Fire("Event.BossInfo.RankList", param);
        });
    }
    #endregion
    //场景相关
    #region scene relative
    private void InitSceneAreaHelper()
    {
        // Built from the zone layer the unit belongs to at construction.
        mSceneAreaHelper = new SceneAreaHelper();
        mSceneAreaHelper.Init(ZUnit.Parent);
    }
    private void UpdateSceneHelper()
    {
        if (mSceneAreaHelper != null)
        {
            mSceneAreaHelper.Update(ZUnit.X, ZUnit.Y);
        }
    }
    private void DisposeSceneAreaHelper()
    {
        if (mSceneAreaHelper != null)
        {
            mSceneAreaHelper.Dispose();
            mSceneAreaHelper = null;
        }
    }
    /// <summary>
    /// A position counts as safe only when an editor area exists there and its CurrentMapNodeValue
    /// equals the one value tested; no area means not safe. LaunchSkill and LaunchSkillState use
    /// this to refuse default-target skills.
    /// </summary>
    public bool InSafeArea()
    {
        bool isSafe = false;
        ZoneEditorArea area = ZUnit.Parent.GetArea(ZUnit.X, ZUnit.Y);

        if (area != null)
        {
            if (area.CurrentMapNodeValue == -8355712)
            {
                isSafe = true;
            }
        }
        return isSafe;
    }
    #endregion
    #region skill 
    //播放点击治愈术音效
    public const string SOUND_NPC_CURE = "npcCure";
    public const string SOUND_LEVEL_UP = "levelUp";
    /// <summary>
    /// Period of the stuck check in milliseconds.
    /// </summary>
    private const int TouchMapCheckWaitTimeMS = 1000;
    public const float ViewRange = 5.0f;
    /// <summary>
    /// Radius for every automatic target search and for CheckAndSearchTarget's range test; AtkAngle
    /// 360 covers the full circle when cycling targets.
    /// </summary>
    public const float AtkRange = 12.0f;
    public const float AtkAngle = 360.0f;

    private TimeInterval<int> mActorTouchMapCheck;
    /// <summary>
    /// Text config keys, looked up under the PK type, for the notices shown when a cast or auto
    /// battle is refused.
    /// </summary>
    private const string SKILL_NEED_ENEMY = "skillNoTarget";
    private const string SKILL_NEED_ALLIANCE = "skillNeedAlliance";
    private const string IN_SAFE_AREA = "canNotAttack";
    private const string BE_BUSY = "beBusy";
    private const string SKILL_MP_NOT_ENOUG = "mpNotEnough";
    private const string SKILL_NEED_TARGET = "needTarget";
    private const string TIPS_FIRST_CANNOT_AUTO = "first_cannot_auto";

    private void UpdateAutoUseItemHelper(int intervalMS)
    {
        if (mAutoUseItemHelper != null)
        {
            mAutoUseItemHelper.Update(intervalMS);
        }
    }

    private void InitAutoUseItemHelper()
    {
        mAutoUseItemHelper = new AutoUseItemHelper(this, DataMgr.Instance.AutoSettingData,true);
    }
    private void DisposeAutoUseItemHelper()
    {
        if (mAutoUseItemHelper != null)
        {
            mAutoUseItemHelper.Dispose();
        }
    }


    /// <summary>
    /// Consecutive positive stuck checks; reset to 0 on a negative check or after a relocation.
    /// </summary>
    private int RecordTimes = 0;

    /// <summary>
    /// Positive checks needed before relocating; at one check per 1000 ms that is about three
    /// seconds stuck.
    /// </summary>
    private int RecordTimeLimit = 3;

    /// <summary>
    /// Validates a skill-bar press and starts aiming it. Refusals come in this order: stunned (busy
    /// notice), unknown skill, the running-action rules, cooldown, a default-target skill inside a
    /// safe area, and MP at or below 0 for a non-passive skill. The replacement table is read
    /// first, so every check applies to the substituted skill. A target id is then chosen by target
    /// type and expected target, 0 meaning none, and the cast goes on in PreLaunchSkillState.
    /// </summary>
    public void LaunchSkill(int skillID, int skillIndex)
    {
        if (ZUnit.CurrentState == UnitActionStatus.Stunned)
        {
            GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, BE_BUSY));
            return;
        }

        BuffActiveSkillEventB2C bafinfo = GetSkillBufBySkillId(skillID);
        if (bafinfo != null)
        {
            skillID = bafinfo.ActiveSkillID;
        }
        ZoneUnit.SkillState ss = ZUnit.GetSkillState(skillID);
        //unknown skill
        if (ss == null)
        {
            return;
        }
        ZoneUnit.ISkillAction runningAction = null;
        runningAction = ZUnit.CurrentSkillAction;
        if (runningAction != null)
        {
            //当前技能不可打断的情况下，不允许释放其他技能
            if (runningAction.SkillData.IsManuallyCancelable == true && skillID != runningAction.SkillData.ID)
                return;
            //重复施法
            if (skillID == runningAction.SkillData.ID && runningAction.SkillData.IsManuallyCancelable == false)
            {
                return;
            }
        }
        //技能CD中
        bool checkCD = ss.IsCD;
        //副状态施放主技能，副技能正在CD中，不按CD判断
        if (checkCD == true && ss.Data.IsManuallyCancelable == true)
        {
            if (runningAction != null && runningAction.SkillData.ID == ss.Data.ID)
            {
                checkCD = false;
            }
        }
        // Example: a cancelable skill still cooling down whose own action is running gets through
        // here; any other skill in cooldown stops silently, with no notice.
        if (checkCD == true)
        {
            return;
        }
        if (ss.Data.ExpectTarget == SkillTemplate.CastTarget.Default && InSafeArea())
        {
            GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, IN_SAFE_AREA));
            return;
        }
        XmdsSkillProperties props = ss.Data.Properties as XmdsSkillProperties;
        // Only MP at or below 0 is refused here; the skill's own cost is not compared.
        if (ZUnit.MP <= 0 && props.SkillType != XmdsSkillType.Passive)
        {
            string ntfSkillMPNotEnougth = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, SKILL_MP_NOT_ENOUG);
            GameAlertManager.Instance.ShowNotify2nd(ntfSkillMPNotEnougth);
            return;
        }
        uint targetID = 0;

        ZoneUnit targetTaget = null;
        if (props.TargetType == XmdsSkillProperties.XmdsSkillTargetType.Target)
        {
            if (Target.HasTarget())
            {
                ComAIUnit unit = BattleClientBase.GetUnitById(Target.TargetId) as ComAIUnit;
                //防止SetTarget之后收到HP归0的广播导致RemoveTarget，
                //受到攻击瞬间触发自动卡位，里面调用SetTarget，
                //SetTarget里面判断认为不是死亡从而不会RemoveTarget，导致还是保持对象已经死亡状态
                if (unit != null && unit.IsDead == true && unit is ComAIPlayer)
                {
                    targetID = unit.ZUnit.ObjectID;
                }
                else
                {
                    targetID = 0;
                    Target.RemoveTarget();
                }
            }
        }
        else if (ss.Data.ExpectTarget == SkillTemplate.CastTarget.AlliesTarget)
        {
            if (Target.HasTarget())
            {
                targetID = GetAlliesSkillTarget(Target.TargetId);
            }
            else
            {
                //给自己用
                targetID = ZUnit.ObjectID;
            }
        }
        else if (ss.Data.ExpectTarget == SkillTemplate.CastTarget.Self)
        {
            targetID = ZUnit.ObjectID;
        }
        else if (ss.Data.ExpectTarget == SkillTemplate.CastTarget.Default)
        {
            if (Target.HasTarget())
            {
                ComAICell cell = BattleClientBase.GetUnitById(Target.TargetId);

                if (cell != null)
                {
                    ComAIUnit unit = cell as ComAIUnit;
                    if (!GetVirtual().IsEnemy(unit.ZUnit) || unit.IsDead)
                    {
                        targetTaget = GetNearTarget();
                        targetID = (uint)((targetTaget == null) ? 0 : targetTaget.ObjectID);

                        if (targetID != ZUnit.ObjectID)
                        {
                            Target.SetTarget(targetID, false);
                        }
                    }
                    else
                    {
                        targetID = Target.TargetId;
                    }
                }
            }
            else
            {
                //CheckAndSearchTarget使用完必须返回目标或者不返回目标，或者到里面设置目标。否则设置目标使用SearchTarget获取的非龙鹏的目标
                //从而导致混乱
                targetTaget = CheckAndSearchTarget();
                targetID = (uint)((targetTaget == null) ? 0 : targetTaget.ObjectID);
            }
        }
        else
        {
            // Any other expected target searches the same way as the default case with nothing
            // selected.
            targetTaget = CheckAndSearchTarget();
            targetID = (uint)((targetTaget == null) ? 0 : targetTaget.ObjectID);
        }

        // Every state here accepts this switch, so a press made while seeking, approaching or auto
        // battling ends that state; leaving AutoBattleState sends guard off, while mAutoBattle
        // stays set for the next idle.
        ChangeActorState(new PreLaunchSkillState(this, skillID, ss.Data, skillIndex, targetID));
    }

    //无目标效果技能比如召唤怪物
    private void LaunchSkillNoTarget(int skillID)
    {
        // Sends the cast with target 0 and no position.
        UnitLaunchSkillAction actiondata = new UnitLaunchSkillAction(ZObj.ObjectID, skillID, false, 0, null);
        (ZUnit as ZoneActor).SendUnitLaunchSkill(actiondata);
    }

    //有目标效果技能
    internal void LaunchSkillWithTarget(int skillID, uint targetID)
    {
        // Target id and no position; the target also becomes the client selection unless the
        // caster is casting on itself.
        UnitLaunchSkillAction actiondata = new UnitLaunchSkillAction(ZObj.ObjectID, skillID, false, targetID, null);

        if (targetID != ZUnit.ObjectID)
        {
            Target.SetTarget(targetID, false);
        }
        (ZUnit as ZoneActor).SendUnitLaunchSkill(actiondata);
        Debuger.Log("LaunchSkillWithTarget: " + skillID);
    }

    //地点技能
    internal void LaunchSkillWithTarget(int skillID, CommonLang.Vector.Vector2 pos)
    {
        // Ground cast: target 0 with the given zone position.
        UnitLaunchSkillAction actiondata = new UnitLaunchSkillAction(ZObj.ObjectID, skillID, false, 0, pos);
        (ZUnit as ZoneActor).SendUnitLaunchSkill(actiondata);

        Debuger.Log("LaunchSkillWithTarget: " + skillID);
    }

    //需要目标用来搜索目标，根据需要发射的技能数据获取目标
    private ZoneUnit CheckAndSearchTarget()
    {
        // Keeps the current target only if its client unit exists, is alive and lies within
        // AtkRange; otherwise, or with nothing selected, falls back to GetNearTarget. The
        // selection itself is not changed here.
        ZoneUnit unit = null;
        if (Target.HasTarget())
        {
            ComAIUnit comActor = BattleClientBase.GetUnitById(Target.TargetId) as ComAIUnit;

            if (comActor == null || comActor.IsDead || !IsInRange(comActor.ZUnit, AtkRange))
            {
                unit = GetNearTarget();
            }
            else
            {
                unit = comActor.ZUnit;
            }
        }
        else
        {
            unit = GetNearTarget();
        }
        return unit;
    }

    private ZoneUnit GetNearTarget()
    {
        // Search order depends on PK mode: in Peace monsters are tried before players, in any
        // other mode players come first; both searches use AtkRange and the default cast target.
        // Returns null when neither finds a unit.
        PKInfo.PKMode mode = GetVirtual().GetPKInfo().CurPKMode;
        HZZoneLayer layer = ZUnit.Parent as HZZoneLayer;
        ZoneUnit t = null;
        if (mode == PKInfo.PKMode.Peace)
        {
            t = layer.GetNearTarget<XmdsClientVirtual_Monster>(ZUnit as ZoneActor, AtkRange, SkillTemplate.CastTarget.Default);
            if (t == null)
            {
                t = layer.GetNearTarget<XmdsClientVirtual_Player>(ZUnit as ZoneActor, AtkRange, SkillTemplate.CastTarget.Default);
            }
        }
        else
        {
            t = layer.GetNearTarget<XmdsClientVirtual_Player>(ZUnit as ZoneActor, AtkRange, SkillTemplate.CastTarget.Default);
            if (t == null)
            {
                t = layer.GetNearTarget<XmdsClientVirtual_Monster>(ZUnit as ZoneActor, AtkRange, SkillTemplate.CastTarget.Default);
            }
        }
        return t;
    }

    internal bool IsInRange(ZoneUnit unit, float atkRange)
    {
        // Passes this unit's centre with radius atkRange and the target's centre with its
        // BodyHitSize to CMath.intersectRound, so a target with a larger body counts as in range
        // from farther away.
        return CMath.intersectRound(ZObj.X, ZObj.Y, atkRange, unit.X, unit.Y, unit.Info.BodyHitSize);
    }

    private void UpdateActorState(int d)
    {
        if (mCurState != null)
        {
            mCurState.Update(d);
        }
    }
    /// <summary>
    /// Ally resolution for a cast: 0, a non-ally, or an id with no client unit all resolve to the
    /// caster's own id. Example: an enemy selected gives self; an ally selected gives that ally's
    /// id.
    /// </summary>
    private uint GetAlliesSkillTarget(uint targetID)
    {
        uint t = 0;
        if (targetID == 0)
        {
            t = ZUnit.ObjectID;
        }
        else
        {
            ComAICell aiU = BattleClientBase.GetUnitById(targetID);
            ComAIUnit cU = null;
            if (aiU != null)
            {
                cU = aiU as ComAIUnit;
            }
            if (cU != null && GetVirtual().IsAllies(cU.ZUnit) == true)
            {
                t = targetID;
            }
            else
            {
                t = ZUnit.ObjectID;
            }
        }
        return t;
    }

    /// <summary>
    /// Same rule, also handing back the resolved unit through unit, which is this actor whenever it
    /// falls back to self.
    /// </summary>
    private uint GetAlliesSkillTarget(uint targetID, ref ComAIUnit unit)
    {
        uint t = 0;
        if (targetID == 0)
        {
            t = ZUnit.ObjectID;
            unit = this as ComAIUnit;
        }
        else
        {
            ComAICell aiU = BattleClientBase.GetUnitById(targetID);
            ComAIUnit cU = null;
            if (aiU != null)
            {
                cU = aiU as ComAIUnit;
            }
            if (cU != null && GetVirtual().IsAllies(cU.ZUnit) == true)
            {
                t = cU.ZUnit.ObjectID;
                unit = cU;
            }
            else
            {
                t = ZUnit.ObjectID;
                unit = this as ComAIUnit;
            }
        }
        return t;
    }

    /// <summary>
    /// Hooked to the agent's OnEnd by SeekState.Seek. The stored seek callback receives the agent's
    /// finish flag, target and user data, then the actor goes idle, and that switch makes SeekState
    /// stop and dispose the agent. With no stored callback nothing happens here.
    /// </summary>
    public void EndCallback(AbstractAgent e)
    {
        if (mAgentEndAction != null)
        {
            ActorMoveAgent ama = e as ActorMoveAgent;
            mAgentEndAction(ama.IsFinish, ama.TargetX, ama.TargetY, ama.UserData);
            ChangeActorState(new IdleState(this));
        }
    }

    // ud: which only work when arrive with endCallback.
    // endDis:"min dis limit", can't check min distance when user seek.
    public void StartSeek(float x, float y, float endDis, object ud, MoveAgent.EndAction callback, bool showCPJAnimation)
    {
        // A seek already running is redirected in place with a new agent; otherwise PreSeekState
        // holds the data until the unit's status leaves Free. The callback is stored in both cases
        // and replaces any earlier one, so only the latest caller is told when the move ends.
        if (mCurState is SeekState)
        {
            SeekState ss = mCurState as SeekState;
            ss.Seek(x, y, endDis, ud, showCPJAnimation);
        }
        else
        {
            PreSeekState ss = new PreSeekState(this);
            ss.SetSeekData(x, y, endDis, ud, showCPJAnimation);
            ChangeActorState(ss);
        }
        mAgentEndAction = callback;
    }

    /// <summary>
    /// Acts only on a running SeekState; while PreSeekState is current this call changes nothing.
    /// </summary>
    public void StopSeek()
    {
        if (mCurState is SeekState)
        {
            ChangeActorState(new IdleState(this));
        }
    }


    #endregion
    #region state class
    /// <summary>
    /// Base of the actor's control states. ComAIActor calls the internal Enter, Leave and Update
    /// wrappers, subclasses implement the On* hooks, and OnBlock(newstate) returning false keeps
    /// the current state and rejects newstate.
    /// </summary>
    public abstract class GState
    {
        protected GState() { }
        internal void Enter() { OnEnter(); }
        internal void Leave() { OnLeave(); }
        internal void Update(int delta) { OnUpdate(delta); }
        internal bool Block(GState newstate) { return OnBlock(newstate); }
        public abstract bool OnBlock(GState newstate);
        protected abstract void OnEnter();
        protected abstract void OnLeave();
        protected abstract void OnUpdate(int delta);
    }
    //手动状态可以发送stop move
    internal class ManualState : GState
    {
        private ComAIActor mUnit;
        public ManualState(ComAIActor actor)
        {
            mUnit = actor;
        }
        /// <summary>
        /// Refuses only another ManualState, so repeated move input does not recreate it.
        /// </summary>
        public override bool OnBlock(GState newstate)
        {
            if (newstate is ManualState)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        protected override void OnEnter()
        {
        }
        protected override void OnLeave()
        {
            mUnit = null;
        }
        protected override void OnUpdate(int delta)
        {
        }
    }
    /// <summary>
    /// Resting state; apart from the auto-battle hand-off in OnEnter it does nothing.
    /// </summary>
    public class IdleState : GState
    {
        private ComAIActor mUnit;
        public IdleState(ComAIActor actor)
        {
            mUnit = actor;
        }
        /// <summary>
        /// Only another IdleState is refused, so going idle twice does not run OnEnter again.
        /// </summary>
        public override bool OnBlock(GState newstate)
        {
            if (newstate is IdleState)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// With guarding on, idle immediately hands over to a new AutoBattleState built without a
        /// targets string.
        /// </summary>
        protected override void OnEnter()
        {
            if (mUnit.mAutoBattle)
            {
                mUnit.ChangeActorState(new AutoBattleState(mUnit));
            }//空闲的时候改变状态自动战斗
        }




        protected override void OnLeave()
        {
            mUnit = null;
        }
        protected override void OnUpdate(int delta)
        {
        }
    }

    /// <summary>
    /// Walks toward a target until it is within attackRange, then casts skillID on it and goes
    /// idle.
    /// </summary>
    internal class MoveAttackState : GState
    {
        protected ComAIActor mUnit;
        int skillID;
        uint targetID;
        float attackRange;
        bool finish;
        public MoveAttackState(ComAIActor actor, int skillID, uint targetID, float attackRange)
        {
            mUnit = actor;
            this.skillID = skillID;
            this.targetID = targetID;
            this.attackRange = attackRange;
        }

        private bool IsInSkillRange(ComAIUnit unit)
        {
            return mUnit.IsInRange(unit.ZUnit, attackRange);
        }

        /// <summary>
        /// A second MoveAttackState for the same target is refused and the current approach
        /// continues; any other state, or another target, replaces it.
        /// </summary>
        public override bool OnBlock(GState newstate)
        {
            if (newstate is MoveAttackState)
            {
                MoveAttackState mas = newstate as MoveAttackState;
                if (mas.targetID == targetID)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// The target is selected through SetTarget, so in auto battle the server focus would
        /// follow as well.
        /// </summary>
        protected override void OnEnter()
        {
            mUnit.SetTarget(targetID);
        }

        protected override void OnLeave()
        {
        }

        /// <summary>
        /// Each frame a missing or dead target stops movement; a target in range stops, casts and
        /// finishes; otherwise the axis toward it is sent, e.g. actor at (10, 10) and target at
        /// (13, 14) send (3, 4). Finishing switches to IdleState within the same update.
        /// </summary>
        protected override void OnUpdate(int delta)
        {
            if (finish) return;
            ComAIUnit unit = BattleClientBase.GetUnitById(targetID) as ComAIUnit;
            if (unit == null || unit.IsDead)
            {
                finish = true;
                (mUnit.ZUnit as ZoneActor).SendUnitStopMove();
            }
            else if (IsInSkillRange(unit))
            {
                (mUnit.ZUnit as ZoneActor).SendUnitStopMove();
                mUnit.LaunchSkillWithTarget(skillID, targetID);
                finish = true;
            }
            else
            {
                float dx = unit.ZObj.X - mUnit.ZObj.X;
                float dy = unit.ZObj.Y - mUnit.ZObj.Y;
                (mUnit.ZUnit as ZoneActor).SendUnitAxis(dx, dy);
            }

            if (finish)
            {
                mUnit.ChangeActorState(new IdleState(mUnit));
            }
        }
    }

    /// <summary>
    /// Holds the actor's move agent for a running seek; it accepts every state change and tears the
    /// agent down in OnLeave.
    /// </summary>
    internal class SeekState : GState
    {
        ComAIActor actor;

        public SeekState(ComAIActor actor)
        {
            this.actor = actor;
        }

        /// <summary>
        /// Replaces the agent with a new one toward (tx, ty) and updates the UI. The hang-up
        /// animation is started only if wanted and not already playing, and stopped only if not
        /// wanted and playing.
        /// </summary>
        public void Seek(float tx, float ty, float endDis, object ud, bool showAnimation)
        {
            bool flag = GameAlertManager.Instance.CpjAnime.IsAnimePlaying("dynamic/effects/hangup/hangup.xml_unamed_Sprite");
            if (showAnimation == true && flag == false)
            {
                GameAlertManager.Instance.CpjAnime.PlayCacheCpjAnime(XmdsUISystem.Instance.GetHUDLayer(), "dynamic/effects/hangup/hangup.xml", "unamed_Sprite", 0, 120f);
            }
            else if (showAnimation == false && flag == true)
            {
                GameAlertManager.Instance.CpjAnime.StopCpjAnime("dynamic/effects/hangup/hangup.xml_unamed_Sprite");
            }

            if (actor.mMoveAgent != null)
            {
                //必须先stop，stop中会删除监听器
                actor.mMoveAgent.Stop();
                actor.mMoveAgent.Dispose();
            }
            // An endDis of 0 becomes 0.1, so a zero request still gets a small end distance.
            actor.mMoveAgent = new ActorMoveAgent(tx, ty, endDis == 0 ? 0.1f : endDis, (UnitActionStatus)2, true, ud);

            // The agent's end is routed to EndCallback, which runs the caller's callback and goes
            // idle.
            actor.mMoveAgent.OnEnd += actor.EndCallback;
            (actor.ZUnit as ZoneActor).AddAgent(actor.mMoveAgent);

            //显示路径
            DataMgr.Instance.UserData.Seekpath = GetSeekPath(tx, ty);

            // A blocked or failed path shows a notice and skips the mount check; the agent stays
            // installed until the state is left.
            if (actor.mMoveAgent.Result == FindPathResult.Blocked ||
                actor.mMoveAgent.Result == FindPathResult.Failed)
            {
                String msg = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.MAP, "cannotAutoRun");
                GameAlertManager.Instance.ShowNotify(msg);
                return;
            }
            // Straight-line distance, not path length, decides riding: with a configured distance
            // of 30, a target 40 units away turns RidingMount on; nothing here turns it off.
            float dis = Vector2.Distance(new Vector2(tx, ty), new Vector2(actor.ZObj.X, actor.ZObj.Y));
            if (dis > ComAIActor.mAutoRide)
            {
                DataMgr.Instance.UserData.RidingMount = true;
            }
        }




        /// <summary>
        /// Builds the drawn path: the actor's position first, then each waypoint of the current
        /// agent in order. x and y are not used; null means the agent has no waypoints.
        /// </summary>
        public List<Vector2> GetSeekPath(float x, float y)
        {
            MWayPoint point = actor.MoveAgent.WayPoints;
            if (point == null) return null;

            List<Vector2> path = new List<Vector2>();

            Vector2 vector2;
            vector2 = new Vector2();
            vector2.x = actor.ZObj.X;
            vector2.y = actor.ZObj.Y;
            path.Add(vector2);

            for (; point != null; point = point.Next)
            {
                Vector2 node;
                node = new Vector2();
                node.x = point.PosX;
                node.y = point.PosY;
                path.Add(node);
            }
            return path;
        }

        public override bool OnBlock(GState newstate)
        {
            return true;
        }
        protected override void OnEnter()
        {
        }

        /// <summary>
        /// Stops, disposes and clears the shared agent, stops the seek animation and clears the
        /// shown path. Every SeekState shown is seeked before it becomes current, so the agent is
        /// present here.
        /// </summary>
        protected override void OnLeave()
        {
            actor.mMoveAgent.Stop();
            actor.mMoveAgent.Dispose();
            actor.mMoveAgent = null;
            actor = null;
            GameAlertManager.Instance.CpjAnime.StopCpjAnime("dynamic/effects/hangup/hangup.xml_unamed_Sprite");
            DataMgr.Instance.UserData.Seekpath = null;
        }
        protected override void OnUpdate(int delta)
        {
        }
    }

    /// <summary>
    /// Aiming phase of a cast: shows the ground guide and skill rocker, follows rocker drags and on
    /// release picks a target or point and switches to LaunchSkillState, or to ManualState when
    /// released over the cancel button.
    /// </summary>
    public class PreLaunchSkillState : GState
    {
        bool mFinish;
        ComAIActor mActor;

        public int mSkillID;
        public uint mTargetID;
        public SkillTemplate mSkillTemplate;
        private int mSkillIndex = -1;
        public Vector2 DefaultTarget;

        public PreLaunchSkillState(ComAIActor actor, int SkillID, SkillTemplate zsp, int skillIndex, uint targetID = 0)
        {
            mActor = actor;
            mSkillID = SkillID;
            mSkillTemplate = zsp;
            mSkillIndex = skillIndex;
            mTargetID = targetID;
        }

        private static int count = 0;

        public override bool OnBlock(GState newstate)
        {
            return true;
        }

        /// <summary>
        /// Offsets pos on the ground plane: offset (0.5, 0) with distance 10 gives pos + (5, 0, 0).
        /// </summary>
        private Vector3 SetTargetPosition(Vector3 pos, Vector2 offset, float distance)
        {
            Vector3 point = new Vector3(offset.x, 0, offset.y) * distance;
            var mpos = pos + point;
            return mpos;
        }

        /// <summary>
        /// Release handler. Over the cancel area the cast is dropped by going manual. A release
        /// with x and y both 0 aims from the selector's current facing; any other release projects
        /// the rocker offset into the world as OnRockerMove does and scales it by AttackRange.
        /// </summary>
        private void OnRockerStop(float x, float y, float px,float py)
        {
            if (HudManagerU.Instance.SkillBar.IsInCancelBtnArea(new Vector2(px, py)))
            {
                HudManagerU.Instance.SkillBar.cancelSkillBtn.gameObject.SetActive(false);
                mActor.ChangeActorState(new ManualState(mActor));
            }
            else
            {
                HudManagerU.Instance.SkillBar.cancelSkillBtn.gameObject.SetActive(false);

                ZoneActor actor = mActor.ZUnit as ZoneActor;
                CommonLang.Vector.Vector2 pos1 = new CommonLang.Vector.Vector2();

                XmdsSkillProperties props = (XmdsSkillProperties)mSkillTemplate.Properties;
                // Zero offset starts from the unit's zone position. The two launch modes tested
                // first move AttackRange along the selector's yaw less 90 degrees, converted to
                // radians; PLCLaunch uses the circle indicator's position and StraightLine casts
                // at a target or with none, both returning early; any other mode keeps the unit's
                // own position.
                if (x == 0 && y == 0)
                {
                    Vector3 dir = mActor.mSkillTargetSelect.Direction.eulerAngles;
                    pos1 = new CommonLang.Vector.Vector2(actor.X, actor.Y);
                    if (props.LaunchModeData.Mode == (XmdsSkillLaunchModeData.XmdsSkillLaunchMode)1 ||
                        props.LaunchModeData.Mode == (XmdsSkillLaunchModeData.XmdsSkillLaunchMode)2)
                    {
                        MathVector.movePolar(pos1, (dir.y - 90f) * MathVector.DEGREES2RADIANS, mSkillTemplate.AttackRange);
                    }
                    else
                    {
                        if (props.LaunchModeData.Mode == XmdsSkillLaunchModeData.XmdsSkillLaunchMode.PLCLaunch)
                        {
                            Vector3 circlePos = mActor.mSkillTargetSelect.CircleDamageRange.transform.position;
                            pos1 = GameSceneMgr.Instance.BattleRun.BattleClient.battleManager.GetUnitPosByU3DPos(circlePos);
                            mActor.ChangeActorState(new LaunchSkillState(mActor, mSkillID, pos1));
                            return;
                        }
                        if (props.LaunchModeData.Mode == XmdsSkillLaunchModeData.XmdsSkillLaunchMode.StraightLine)
                        {
                            if (!props.NeedTarget)
                            {
                                mActor.ChangeActorState(new LaunchSkillState(mActor, mSkillID, null));
                            }
                            else
                            {
                                mActor.ChangeActorState(new LaunchSkillState(mActor, mSkillID, mTargetID));
                            }
                            return;
                        }
                    }
                }
                else
                {
                    // Screen-space projection: the unit's screen point plus the rocker offset
                    // times 1000 pixels is turned back into a world point at the unit's height,
                    // giving a world direction that matches the camera's view. That unit direction
                    // is scaled by the offset's length, so a half-pushed rocker of length 0.5 aims
                    // at half of AttackRange.
                    Vector3 pos3D = mActor.GameObject.transform.position;
                    Vector3 pos2D = Camera.main.WorldToScreenPoint(pos3D);
                    //获取屏幕上间距x远的位置的3D坐标
                    var pos3DNew = pos2D + new Vector3(x, y, 0) * 1000;
                    var worldPos = Camera.main.ScreenToWorldPoint(pos3DNew);
                    worldPos.y = pos3D.y;
                    var dir = (worldPos - pos3D).normalized;
                    var realPos = dir * new Vector3(x, 0, y).magnitude;

                    var finalPos = SetTargetPosition(pos3D, new Vector2(realPos.x, realPos.z), mSkillTemplate.AttackRange);
                    finalPos.y = pos3D.y;
                    pos1 = GameSceneMgr.Instance.BattleRun.BattleClient.battleManager.GetUnitPosByU3DPos(finalPos);
                }
                
                // Straight-line skills ignore the computed point: with NeedTarget they cast at the
                // stored target id, otherwise the null goes to the position constructor, leaving
                // neither id nor point, which ends in LaunchSkillNoTarget.
                if (props.LaunchModeData.Mode == XmdsSkillLaunchModeData.XmdsSkillLaunchMode.StraightLine)
                {
                    if (!props.NeedTarget)
                    {
                        mActor.ChangeActorState(new LaunchSkillState(mActor, mSkillID, null));
                    }
                    else
                    {
                        mActor.ChangeActorState(new LaunchSkillState(mActor, mSkillID, mTargetID));
                    }
                    return;
                }
                // Every other mode casts at the zone position converted from the world point.
                mActor.ChangeActorState(new LaunchSkillState(mActor, mSkillID, pos1));
            }
        }

        /// <summary>
        /// Drag handler: a centred rocker is ignored; otherwise the guide is redrawn from the unit
        /// to the same projected point OnRockerStop uses, tinted with the cancel colour while the
        /// finger is over the cancel button.
        /// </summary>
        private void OnRockerMove(float x, float y, float px, float py)
        {
            if (x == 0 && y == 0) return;
            Vector3 pos3D = mActor.GameObject.transform.position;
            Vector3 pos2D = Camera.main.WorldToScreenPoint(pos3D);
            //获取屏幕上间距x远的位置的3D坐标
            var pos3DNew = pos2D + new Vector3(x, y, 0) * 1000;
            var worldPos = Camera.main.ScreenToWorldPoint(pos3DNew);
            worldPos.y = pos3D.y;
            var dir = (worldPos - pos3D).normalized;
            var realPos = dir * new Vector3(x, 0, y).magnitude;

            var finalPos = SetTargetPosition(pos3D, new Vector2(realPos.x, realPos.z), mSkillTemplate.AttackRange);
            finalPos.y = pos3D.y;

            mActor.mSkillTargetSelect.Update(finalPos, pos3D, HudManagerU.Instance.SkillBar.IsInCancelBtnArea(new Vector2(px, py))? mActor.mSkillTargetSelect.CancelColor :mActor.mSkillTargetSelect.NormalColor);
        }

        /// <summary>
        /// Initial aim: with no target the guide faces the unit's direction (radians to degrees
        /// plus 90) at the origin; with a target it faces and sits on the target. For PLCLaunch a
        /// target farther than AttackRange is pulled back along the line, so a target 15 units away
        /// with range 10 puts the guide 10 units toward it.
        /// </summary>
        protected override void OnEnter()
        {
            XmdsSkillProperties props = mSkillTemplate.Properties as XmdsSkillProperties;

            var u3dUnitRotation = Quaternion.Euler(0, mActor.ZUnit.Direction* Mathf.Rad2Deg + 90, 0);
            var u3dTargetPosition = Vector3.zero;
            if (mTargetID != 0)
            {
                ComAICell cell = BattleClientBase.GetUnitById(mTargetID);
                ZoneObject target = cell.ZObj;
                float dir = CommonLang.Vector.MathVector.getDegree(new CommonLang.Vector.Vector2(mActor.ZUnit.X, mActor.ZUnit.Y), new CommonLang.Vector.Vector2(target.X, target.Y));
                u3dUnitRotation = Quaternion.Euler(0, dir * Mathf.Rad2Deg + 90, 0);
                u3dTargetPosition = cell.GameObject.transform.position;
                if (props.LaunchModeData.Mode == XmdsSkillLaunchModeData.XmdsSkillLaunchMode.PLCLaunch)
                {
                    if (Vector2.Distance(new Vector2(u3dTargetPosition.x, u3dTargetPosition.z), new Vector2(mActor.GameObject.transform.position.x, mActor.GameObject.transform.position.z)) > mSkillTemplate.AttackRange)
                    {
                        u3dTargetPosition =  Vector3.MoveTowards(mActor.GameObject.transform.position, u3dTargetPosition, mSkillTemplate.AttackRange);
                    }
                }
            }

            if (props.LaunchModeData.ShowLaunchGuide)
                mActor.mSkillTargetSelect.SetActive(true);
            mActor.mSkillTargetSelect.Reset(mSkillTemplate, u3dUnitRotation, u3dTargetPosition);
            mActor.mSkillTouchHandler.mSceneTouch = true;
            
            // Passive skills get no rocker; others show the rocker for bar slot skillIndex - 1, so
            // index 3 shows rocker 2, and receive its events through the actor's forwarders.
            if (props.SkillType != XmdsSkillType.Passive)
            {
                HudManagerU.Instance.SkillBar.ShowSkillRockerByIndex(mSkillIndex - 1);
                mActor.OnRockerMoveCallBack = OnRockerMove;
                mActor.OnRockerStopCallBack = OnRockerStop;
            }
        }

        /// <summary>
        /// Hides the cancel button and guide; for non-passive skills also hides the rocker and
        /// clears the actor's forwarding callbacks, so later rocker input reaches no state that has
        /// already left.
        /// </summary>
        protected override void OnLeave()
        {
            HudManagerU.Instance.SkillBar.cancelSkillBtn.gameObject.SetActive(false);
            mActor.mSkillTargetSelect.SetActive(false);
            XmdsSkillProperties props = mSkillTemplate.Properties as XmdsSkillProperties;
            if (props.SkillType != XmdsSkillType.Passive)
            {
                HudManagerU.Instance.SkillBar.skillRocker.OnRockerStop -= OnRockerStop;
                HudManagerU.Instance.SkillBar.skillRocker.OnRockerMove -= OnRockerMove;
                HudManagerU.Instance.SkillBar.skillRocker.gameObject.SetActive(false);
                mActor.OnRockerMoveCallBack = null;
                mActor.OnRockerStopCallBack = null;
            }
            mActor = null;
        }
        protected override void OnUpdate(int delta)
        {
            if (mFinish)
            {
                mActor.ChangeActorState(new IdleState(mActor));
            }
        }
    }

    /// <summary>
    /// One-shot cast: OnEnter decides how to send the skill and sets mFinish, and the next Update
    /// switches to IdleState. When OnEnter switches to MoveAttackState instead, this state has
    /// already been left.
    /// </summary>
    internal class LaunchSkillState : GState
    {
        bool mFinish;
        ComAIActor mActor;

        int mSkillID;
        uint mTargetID;
        CommonLang.Vector.Vector2 mPos;

        /// <summary>
        /// Target constructor; mPos stays null.
        /// </summary>
        public LaunchSkillState(ComAIActor actor, int SkillID, uint targetID)
        {
            mActor = actor;
            mSkillID = SkillID;
            mTargetID = targetID;
        }

        /// <summary>
        /// Position constructor; mTargetID stays 0, and a null pos ends in LaunchSkillNoTarget.
        /// </summary>
        public LaunchSkillState(ComAIActor actor, int SkillID, CommonLang.Vector.Vector2 pos)
        {
            mActor = actor;
            mSkillID = SkillID;
            mPos = pos;
        }

        public override bool OnBlock(GState newstate)
        {
            return true;
        }

        /// <summary>
        /// Repeats LaunchSkill's safe-area refusal for default-target skills and finishes without
        /// casting.
        /// </summary>
        protected override void OnEnter()
        {
            ZoneUnit.SkillState ss = mActor.ZUnit.GetSkillState(mSkillID);

            if (mActor.InSafeArea() && ss != null && ss.Data.ExpectTarget == SkillTemplate.CastTarget.Default)
            {
                GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, IN_SAFE_AREA));
                mFinish = true;
                return;
            }

            XmdsSkillProperties sprop = ss.Data.Properties as XmdsSkillProperties;
            bool needTarget = sprop.NeedTarget;
            // Skills that need a target: a given id, ally-resolved for AlliesTarget skills, is
            // cast at directly when in range or approached through MoveAttackState. With no id,
            // AlliesTarget skills cast on self, non-Target types search with CheckAndSearchTarget,
            // and all others show the need-target notice.
            if (needTarget)
            {
                if (mTargetID != 0)
                {
                    ComAIUnit u = null;
                    if (ss.Data.ExpectTarget == SkillTemplate.CastTarget.AlliesTarget)
                    {
                        mTargetID = mActor.GetAlliesSkillTarget(mTargetID, ref u);
                    }
                    ComAICell cell = BattleClientBase.GetUnitById(mTargetID);
                    if (cell != null)
                    {
                        u = cell as ComAIUnit;
                    }

                    // If the id has no client unit nothing is sent and the state still finishes.
                    if (u != null)
                    {

                        if (!mActor.IsInRange(u.ZUnit, ss.Data.AttackRange))
                        {
                            mActor.ChangeActorState(new MoveAttackState(mActor, mSkillID, u.ZUnit.ObjectID, ss.Data.AttackRange));
                        }
                        else
                        {
                            mActor.LaunchSkillWithTarget(mSkillID, mTargetID);
                        }
                    }
                }
                else
                {
                    if (ss.Data.ExpectTarget == SkillTemplate.CastTarget.AlliesTarget)
                    {
                        mTargetID = mActor.GetAlliesSkillTarget(mTargetID);
                        mActor.LaunchSkillWithTarget(mSkillID, mTargetID);
                        mFinish = true;
                        return;
                    }

                    if (sprop.TargetType != XmdsSkillProperties.XmdsSkillTargetType.Target)
                    {
                        ZoneUnit unit = mActor.CheckAndSearchTarget();
                        if (unit != null)
                        {
                            if (mActor.IsInRange(unit, ss.Data.AttackRange))
                            {
                                mActor.LaunchSkillWithTarget(mSkillID, unit.ObjectID);
                            }
                            else
                            {
                                mActor.ChangeActorState(new MoveAttackState(mActor, mSkillID, unit.ObjectID, ss.Data.AttackRange));
                            }
                            return;
                        }

                    }

                    GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, SKILL_NEED_TARGET));
                }
            }
            else
            {
                // No target needed: Self and AlliesTarget skills cast on the caster,
                // NoMovingPassive skills approach an out-of-range target first, and otherwise the
                // id, the ground point or nothing is sent, in that order of preference.
                if (ss.Data.ExpectTarget == SkillTemplate.CastTarget.Self || ss.Data.ExpectTarget == SkillTemplate.CastTarget.AlliesTarget)
                {
                    mTargetID = mActor.ZUnit.ObjectID;
                }
                if (mTargetID != 0)
                {
                    //buff中，假如自动战斗模式下，目标移动到远程攻击无效范围内则自动靠近
                    if (sprop.LaunchCondition == XmdsSkillProperties.SkillLaunchCondition.NoMovingPassive)
                    {
                        ComAIUnit targetUnit = BattleClientBase.GetUnitById(mTargetID) as ComAIUnit;
                        if (targetUnit != null)
                        {
                            if (!mActor.IsInRange(targetUnit.ZUnit, ss.Data.AttackRange))
                            {
                                mActor.ChangeActorState(new MoveAttackState(mActor, mSkillID, targetUnit.ZUnit.ObjectID, ss.Data.AttackRange));
                            }
                            else
                            {
                                mActor.LaunchSkillWithTarget(mSkillID, mTargetID);
                            }
                        }
                    }
                    else
                    {
                        mActor.LaunchSkillWithTarget(mSkillID, mTargetID);
                    }
                }
                else if (mPos != null)
                {
                    mActor.LaunchSkillWithTarget(mSkillID, mPos);
                }
                else
                {
                    mActor.LaunchSkillNoTarget(mSkillID);
                }
            }
            mFinish = true;
        }

        protected override void OnLeave()
        {
            mActor = null;
        }
        protected override void OnUpdate(int delta)
        {
            if (mFinish)
            {
                mActor.ChangeActorState(new IdleState(mActor));
            }
        }
    }
    #endregion

    /// <summary>
    /// Auto-battle control: entering turns server-side guard on, with the targets string if given,
    /// and listens for hits and guard focus changes; leaving removes both listeners and turns guard
    /// off.
    /// </summary>
    internal class AutoBattleState : GState
    {
        protected ComAIActor mUnit;
        bool mAutoBattle;
        string mTargets;//自动施放技能时指定目标
        public AutoBattleState(ComAIActor actor)
        {
            mUnit = actor;
        }
        public AutoBattleState(ComAIActor actor, string targets)
        {
            mUnit = actor;
            mTargets = targets;
        }
        public override bool OnBlock(GState newstate)
        {
            return true;
        }
        protected override void OnEnter()
        {
            RegistUnitHitEvent();
            (mUnit.ZUnit as ZoneActor).OnGuardFocusTarget += AutoBattleState_OnGuardFocusTarget;
            if (string.IsNullOrEmpty(mTargets))
            {
                (mUnit.ZUnit as ZoneActor).SendUnitGuard(true);
            }
            else
            {
                (mUnit.ZUnit as ZoneActor).SendUnitGuard(true, mTargets);
            }

        }
        protected override void OnLeave()
        {
            UnRegistUnitHitEvent();
            (mUnit.ZUnit as ZoneActor).OnGuardFocusTarget -= AutoBattleState_OnGuardFocusTarget;
            (mUnit.ZUnit as ZoneActor).SendUnitGuard(false);
        }

        /// <summary>
        /// Mirrors the server's guard focus into the client target, ignoring a null focus and the
        /// actor itself.
        /// </summary>
        private void AutoBattleState_OnGuardFocusTarget(ZoneActor actor, ZoneObject target, SkillTemplate.CastTarget expect)
        {
            if (mUnit != null && target != null && target.ObjectID != actor.ObjectID)
            {
                mUnit.Target.SetTarget(target.ObjectID, false);
            }
        }

        protected override void OnUpdate(int delta)
        {
        }
        private void RegistUnitHitEvent()
        {
            mUnit.RegistZoneEvent<UnitHitEvent>(OnReciveUnitHitEvent);
        }

        /// <summary>
        /// Flees only from players: asks the layer for the nearest safe area and seeks to it
        /// through PreSeekState with end distance 0 and the animation, after turning auto fight
        /// off. The switch leaves this state, so guard is turned off too.
        /// </summary>
        private void AutoEscape(uint id)
        {
            ComAICell cell = BattleClientBase.GetUnitById(id);
            if (cell != null && cell is ComAIPlayer)
            {
                ZoneEditorArea toArea = (mUnit.ZUnit.Parent as HZZoneLayer).GetNearSafeAreaPos(mUnit.ZUnit.X, mUnit.ZUnit.Y);

                if (toArea != null)
                {
                    PreSeekState seekState = new PreSeekState(mUnit);
                    seekState.SetSeekData(toArea.X, toArea.Y, 0, null, true);
                    DataMgr.Instance.UserData.AutoFight = false;
                    mUnit.ChangeActorState(seekState);
                }

            }
        }

        /// <summary>
        /// Keeps a second PK mode request from going out while one is pending; the reply clears it
        /// whatever its result.
        /// </summary>
        private bool SendChangePKModeRequest = false;
        /// <summary>
        /// Fighting the back.
        /// </summary>
        /// <param name="id">Identifier.</param>
        private void FightBack(uint id)
        {
            // A hit counts as a player attack when the attacker is a player, a pet, or a summon
            // whose master is a player. In Battle PK mode the attacker becomes the target at once;
            // otherwise, when user data allows switching (ChangePkType non-zero), one request to
            // switch to Battle is sent and the attacker is targeted only if it succeeds.
            ComAICell cell = BattleClientBase.GetUnitById(id);
            bool isPlayerATK = false;
            if ((cell != null && cell is ComAIPlayer) || cell is ComAIPet)
            {
                isPlayerATK = true;
            }
            else if (cell is ComAISummonUnit)
            {
                XmdsClientVirtual masterVir = (cell as ComAISummonUnit).GetMasterVirtual();
                if (masterVir != null && masterVir is XmdsClientVirtual_Player)
                {
                    isPlayerATK = true;
                }
            }
            if (isPlayerATK)
            {
                if (mUnit.GetVirtual().GetPKInfo().CurPKMode == PKInfo.PKMode.Battle)
                {
                    mUnit.SetTarget(id);
                }
                else
                {
                    //没有向服务器发送干扰模式时自动发生变成干扰模式
                    if (SendChangePKModeRequest == false && DataMgr.Instance.UserData.ChangePkType != 0)
                    {
                        SendChangePKModeRequest = true;
                        XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.ChangePkModelRequest((int)PKInfo.PKMode.Battle, (error, msg) =>
                        {
                            SendChangePKModeRequest = false;
                            if (error == null)
                            {
                                mUnit.SetTarget(id);
                            }
                        });
                    }
                }
            }
        }

        private void UnRegistUnitHitEvent()
        {
            mUnit.UnRegistZoneEvent<UnitHitEvent>(OnReciveUnitHitEvent);
        }

        /// <summary>
        /// Ons the recive unit hit event.
        /// </summary>
        /// <param name="data">Data.</param>
        private void OnReciveUnitHitEvent(ObjectEvent data)
        {
            // Reacts only while the hit leaves hp above 0 and auto settings exist; fighting back
            // takes precedence, so with both options on the actor never flees.
            UnitHitEvent hitEvent = (UnitHitEvent)data;
            if (hitEvent.hp > 0 && DataMgr.Instance.AutoSettingData != null)
            {
                if (DataMgr.Instance.AutoSettingData.autoFightBack)
                {
                    FightBack(hitEvent.senderId);
                }
                else if (DataMgr.Instance.AutoSettingData.autoFlee)
                {
                    AutoEscape(hitEvent.senderId);
                }
            }
        }
    }


    //start seek
    //player state       sendcmd       note
    //default ---> preseek        stop
    //---------     seek              move           seek to target.
    internal class PreSeekState : GState
    {
        /// <summary>
        /// Seek parameters held until the unit can move; SetSeekData fills them before the state is
        /// entered.
        /// </summary>
        private bool mIsFinish = false;
        private float tx;
        private float ty;
        private float endDis;
        private object ud;
        private bool showAnimation;

        private ComAIActor actor;
        public PreSeekState(ComAIActor actor)
        {
            this.actor = actor;
        }

        public override bool OnBlock(GState newstate)
        {
            return true;
        }

        public void SetSeekData(float tx, float ty, float endDis, object ud,bool showAnimation)
        {
            this.tx = tx;
            this.ty = ty;
            this.endDis = endDis;
            this.ud = ud;
            this.showAnimation = showAnimation;
        }

        protected override void OnEnter()
        {
        }

        protected override void OnLeave()
        {
        }

        /// <summary>
        /// Limits the guard-off action to one send while waiting.
        /// </summary>
        bool mSendStopOrder = false;
        /// <summary>
        /// While the unit's status is Free, only a single PlayerAutoGuardEventC2B with false is
        /// sent; once the status is anything else, a SeekState is created, seeked with the stored
        /// data and switched in. Seeking before the switch means the agent exists when SeekState
        /// becomes current.
        /// </summary>
        protected override void OnUpdate(int delta)
        {
            if (actor != null)
            {
                if (actor.ZUnit.CurrentState != UnitActionStatus.Free)
                {
                    SeekState ss = new SeekState(actor);
                    ss.Seek(tx, ty, endDis, ud, showAnimation);
                    actor.ChangeActorState(ss);
                }
                else if (mSendStopOrder == false)
                {
                    PlayerAutoGuardEventC2B ev = new PlayerAutoGuardEventC2B(actor.ZUnit.ObjectID, false);
                    GameSceneMgr.Instance.BattleRun.BattleClient.SendAction(ev);
                    mSendStopOrder = true;
                }
            }
        }
    }

}
