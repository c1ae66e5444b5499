/*
 * Drives the client side of a battle scene. Zone objects arriving from the layer become renderable
 * cells, and touch, stick, keyboard and HUD input turns into movement, targeting, skills and NPC
 * talk. Zone events are passed on to the HUD, effects, sound and Lua hooks. The local actor, the
 * other cells, the hide mask and the deferred hidden IDs are static, so static helpers such as
 * GetUnitById and SetUnitHideType share the instance's state. AddObject and RemoveObject keep
 * allUnits in step with the layer, Update runs once per frame in a fixed order, and Destroy
 * unsubscribes the handlers and disposes the cells.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CommonLang;
using CommonAI.Zone;
using CommonAI.Zone.Helper;
using CommonAI.ZoneClient;
using XmdsCommon;
using XmdsCommon.Plugin;
using XmdsCommon.Message;
using CommonLang.Protocol;
using XmdsCommon.ZoneClient.XmdsClientVirtual;
using pomelo;
using Assets.Scripts.Game.Battle;

/// <summary>
/// Subclasses hook into the zone layer through the protected virtual OnLayerInit, OnObjectEnter,
/// OnObjectLeave, Layer_MessageReceived and OnLayerOver, and most methods here read the protected
/// client field for the actor and layer.
/// </summary>
public class BattleClientBase
{
    /// <summary>
    /// Radius in zone units for talk and nearby-target checks: nearest-NPC searches, the monster
    /// search on attack release, TryNpcTalk's centre distance and CheckNpc's edge distance after
    /// body sizes are subtracted.
    /// </summary>
    const float TalkRange = 3;

    const float PickRecoveryItem = 3;

    /// <summary>
    /// The local player's cell: null until AddObject sees a ZoneActor, and null again after
    /// Destroy. It is kept apart from allUnits, and GetUnitById checks it first.
    /// </summary>
    static ComAIActor _actor = null;
    /// <summary>
    /// One effect player shared by all instances, used for the map touch marker and AddEffectEvent;
    /// Destroy clears its effects.
    /// </summary>
    static ComAIEffectPlayer EffectPlayer = new ComAIEffectPlayer();
    /// <summary>
    /// Every non-actor cell keyed by zone object ID: units, spells and drop items. Objects whose
    /// type is hidden stay out of it until the hide mask lets them in.
    /// </summary>
    static HashMap<uint, ComAICell> allUnits = new HashMap<uint, ComAICell>();

    protected CommonAIClient.Client.AbstractBattle client;
    protected BattleLoader battleLoader;
    protected DecorationMgr mDecoMgr;

    protected bool isPause = false;

    /// <summary>
    /// Marker effect reused for every map touch; its Name is filled in on the first touch and kept
    /// afterwards.
    /// </summary>
    CommonAI.Zone.LaunchEffect movePointEffect = new CommonAI.Zone.LaunchEffect();

    /// <summary>
    /// Set by OnLayerInit and cleared by OnLayerOver; GetZoneLayer, GetEnvironmentVar,
    /// GetPlayerUnitByUUID and the hide re-add path read it.
    /// </summary>
    CommonAI.ZoneClient.ZoneLayer mZoneLayer;

    /// <summary>
    /// Mirror of the actor's current target, set by the OnAddTarget handler and cleared by
    /// OnRemoveTarget; UpdateTargetSkill only draws the target cast bar while both hold.
    /// </summary>
    bool isCheckedTarget = false;
    ComAIUnit unitTarget = null;

    /// <summary>
    /// Created in ActorLoadOk once the actor exists; pickup events, the F key and the per-frame
    /// interaction update go through it.
    /// </summary>
    BattleInterective mBattleInterective;
    public float CameraHeight = 9.5f;
    BattleCamera mBattleCamera;
    SceneTouchHandler mSceneTouch;

    ATKMODESTATE mAtkModeState;
    ACTIONMODE ActorMode { get; set; }

    public XmdsBattleClientBot.XmdsBot.XmdsNetClient NetClient { get; protected set; }

    protected bool mActorLoadFinish = false;

    bool mSkillIconDitry = false;

    /// <summary>
    /// NaviLine component on GameGlobal; OnLayerInit reuses an existing one or adds it, rebinds its
    /// layer, and Destroy tears it down.
    /// </summary>
    public NaviLine navi;

    public BattleManager battleManager { get; private set; }

    public DecorationMgr DecoMgr
    {
        get
        {
            return mDecoMgr;
        }
    }

    public bool ShowGuard { get; set; }
    public bool ShowBodySize { get; set; }
    public bool ShowAttack { get; set; }

    public BattleInterective Interective
    {
        get
        {
            return mBattleInterective;
        }
    }

    /// <summary>
    /// Milliseconds since the last server time sync, carried over between frames and shared by all
    /// instances.
    /// </summary>
    static int syncTimeCount = 0;

    /// <summary>
    /// Builds the BattleManager from the scene data and initialises the region manager and mini
    /// map. It also subscribes the touch, target-frame and named EventManager handlers, and points
    /// ComAICell's static height and position handles at this BattleManager, so cells created later
    /// place themselves with it.
    /// </summary>
    public BattleClientBase(BattleLoader battleLoader)
    {
        this.battleLoader = battleLoader;

        battleManager = new BattleManager(battleLoader.mSceneData);

        DataMgr.Instance.RegionManager.Init(battleLoader.mSceneData);
        HudManagerU.Instance.SmallMap.InitSmallMap(battleLoader.mSceneData, DataMgr.Instance.RegionManager);

        DataMgr.Instance.UserData.SceneName = battleLoader.mSceneData.Name;

        HudManagerU.Instance.HeroInfo.OnTargetTouch += OnTargetUITouch;

        mSceneTouch = new SceneTouchHandler();
        mSceneTouch.OnUnitSelected += OnUnitSelected;
        mSceneTouch.OnMapTouch += OnMapTouch;
        mSceneTouch.OnPinchMoveEvent += OnPinchMove;
        mSceneTouch.OnPinchEndEvent += OnPinchEnd;

        // The static handles are replaced on each construction, so cells use whichever
        // BattleManager was built last.
        ComAICell.AHGOHandle = new ComAICell.AdjustHeightGameObj(battleManager.AdjustHeight);
        ComAICell.AHVHandle = new ComAICell.AdjustHeightVector(battleManager.AdjustHeight);
        ComAICell.PositonHandle = new ComAICell.ZonePt2UnityPt(battleManager.GetU3DPosByUnitCell);

        EventManager.Subscribe("Event.ShowNGUIDimmer", OnShowNGUIDimmer);
        EventManager.Subscribe("Event.HideNGUIDimmer", OnHideNGUIDimmer);
        EventManager.Subscribe("Event.SeekPoint", OnRecvSeekPoint);
        EventManager.Subscribe("Event.TryNpcTalk", TryNpcTalk);
        EventManager.Subscribe("Event.ActorStopSeek", OnActorStopSeek);

        EventManager.Subscribe("Event.BossInfo.RankRequest", OnActerBossInfoRequest);
    }

    /// <summary>
    /// Lightweight constructor that only stores the net client; none of the scene, HUD or event
    /// wiring of the other constructor runs, so battleManager and battleLoader stay null.
    /// </summary>
    public BattleClientBase(XmdsBattleClientBot.XmdsBot.XmdsNetClient netclient)
    {
        NetClient = netclient;
    }

    ~BattleClientBase()
    {
        Debugger.Log("----------- ~BattleClientBase ------------");
    }

    /// <summary>
    /// Handles Event.SeekPoint, where res.data[1] holds string parameters whose 'point' value names
    /// a target. Points are searched first, then regions, then decorations, and the first name
    /// match wins; an unknown name does nothing. Only points read the extra keys, while regions and
    /// decorations seek with no payload and no animation.
    /// </summary>
    void OnRecvSeekPoint(EventManager.ResponseData res)
    {
        string action = (string)res.data[0];
        Dictionary<string, string> param = (Dictionary<string, string>)res.data[1];

        string name = param["point"].ToString();
        List<CommonAI.Zone.ZoneEditor.PointData> list = battleLoader.mSceneData.Points;
        foreach (CommonAI.Zone.ZoneEditor.PointData data in list)
        {
            if (data.Name == name)
            {
                // The animation flag passed to StartSeek is true unless a 'hide_cpj' key is
                // present, whatever its value.
                bool isHideCpjAnimation = !param.ContainsKey("hide_cpj");

                if (param.ContainsKey("type"))
                {
                    // A 'type' key attaches MoveData for EndActorPosition: 1 talks to an NPC on
                    // arrival and 3 starts auto-fight. int.Parse and uint.Parse throw on
                    // non-numeric text, and a missing 'id' or 'tid' throws KeyNotFoundException.
                    int nType = int.Parse(param["type"].ToString());

                    MoveData d = new MoveData();
                    d.Type = nType;
                    float endDis = 0;
                    if (nType == 1)
                    {
                        uint id = uint.Parse(param["id"].ToString());
                        int tmpId = int.Parse(param["tid"].ToString());
                        string shopCode;
                        if (param.TryGetValue("shop_code", out shopCode))
                        {
                            Dictionary<string, string> pa = new Dictionary<string, string>();
                            pa.Add("shop_code", shopCode);
                            d.param = pa;
                        }
                        d.ObjId = id;
                        d.TmpId = tmpId;
                        // Type 1 ends the seek 2 units short of the point, so the actor halts next
                        // to the NPC instead of on its spot.
                        endDis = 2;
                    }
                    else if (nType == 3)
                    {
                        string monsters;
                        if (param.TryGetValue("monsters", out monsters))
                        {
                            Dictionary<string, string> d1 = new Dictionary<string, string>();
                            d1.Add("monsters", monsters);
                            d.param = d1;
                        }
                    }
                    // The last argument false keeps UserData's own seek running instead of
                    // stopping it first.
                    StartSeek(data.X, data.Y, endDis, d, isHideCpjAnimation,false);
                }
                else
                {
                    StartSeek(data.X, data.Y, 0, null, isHideCpjAnimation, false);
                }
                return;
            }
        }

        List<CommonAI.Zone.ZoneEditor.RegionData> regions = battleLoader.mSceneData.Regions;
        foreach (CommonAI.Zone.ZoneEditor.RegionData data in regions)
        {
            if (data.Name == name)
            {
                StartSeek(data.X, data.Y, 0, null, false, false);
                return;
            }
        }

        List<CommonAI.Zone.ZoneEditor.DecorationData> decos = battleLoader.mSceneData.Decorations;
        foreach (CommonAI.Zone.ZoneEditor.DecorationData data in decos)
        {
            if (data.Name == name)
            {
                StartSeek(data.X, data.Y, 0, null, false, false);
                return;
            }
        }
    }
    /// <summary>
    /// Dimmer requests are ignored until ActorLoadOk has fetched the scene camera.
    /// </summary>
    void OnShowNGUIDimmer(EventManager.ResponseData res)
    {
        if (mBattleCamera)
        {
            mBattleCamera.ShowDimmer();
        }
    }
    void OnHideNGUIDimmer(EventManager.ResponseData res)
    {
        if (mBattleCamera)
        {
            mBattleCamera.HideDimmer(true);
        }
    }

    /// <summary>
    /// Called when a zone layer is ready. An interactive helper that was built before any layer
    /// gets this one. The NaviLine is found or added once and rebound to each new layer, a fresh
    /// DecorationMgr is built, and IDs deferred under the previous hide mask are dropped.
    /// </summary>
    protected virtual void OnLayerInit(CommonAI.ZoneClient.ZoneLayer layer)
    {
        mZoneLayer = layer;

        if (mBattleInterective != null && mBattleInterective.Layer == null)
        {
            mBattleInterective.Layer = layer;
        }

        if (navi == null)
        {
            NaviLine nl = GameGlobal.Instance.GetComponent<NaviLine>();
            if (nl == null)
            {
                nl = GameGlobal.Instance.gameObject.AddComponent<NaviLine>();
            }
            navi = nl;
        }
        navi.layer = layer;

        mDecoMgr = new DecorationMgr(battleLoader.mSceneData);

        ClearUnloadHideList();
    }

    protected virtual void OnObjectEnter(CommonAI.ZoneClient.ZoneLayer layer, CommonAI.ZoneClient.ZoneObject obj)
    {
        AddObject(obj);
    }

    protected virtual void OnObjectLeave(CommonAI.ZoneClient.ZoneLayer layer, CommonAI.ZoneClient.ZoneObject obj)
    {
        RemoveObject(obj);
    }

    /// <summary>
    /// Only zone Event messages are acted on; any other message is ignored here.
    /// </summary>
    protected virtual void Layer_MessageReceived(CommonAI.ZoneClient.ZoneLayer layer, IMessage msg)
    {
        if (msg is CommonAI.Zone.Event)
        {
            DoEvent(msg as CommonAI.Zone.Event);
        }
    }

    protected void Layer_DecorationChanged(CommonAI.ZoneClient.ZoneLayer layer, CommonAI.ZoneClient.ZoneEditorDecoration ed)
    {
        DoDecorationChanged(ed);
    }

    /// <summary>
    /// 拾取开始
    /// </summary>
    /// <param name="unit">发起拾取的单元</param>
    /// <param name="start">可能的拾取action</param>
    void OnStartPickObject(CommonAI.ZoneClient.ZoneUnit unit, TimeExpire<UnitStartPickObjectEvent> start) {
        // Pickup notifications come from the actor's ZoneActor events and are dropped until
        // ActorLoadOk creates the interactive helper.
        if (mBattleInterective != null)
        {
            mBattleInterective.OnStartPickObject(unit, start);
        }
    }

    /// <summary>
    /// 拾取被中断
    /// </summary>
    /// <param name="unit"></param>
    /// <param name="stop"></param>
    void OnStopPickObject(CommonAI.ZoneClient.ZoneUnit unit, UnitStopPickObjectEvent stop) {
        if (mBattleInterective != null)
        {
            mBattleInterective.OnStopPickObject(unit, stop);
        }
    }

    /// <summary>
    /// 技能改变
    /// </summary>
    /// <param name="unit">发生技能改变的unit(上个回合循环的结果)</param>
    /// <param name="baseSkillID">不再起效的普通攻击技能</param>
    /// <param name="skills">新加入的主动行为技能群列表</param>
    void OnSkillChanged(CommonAI.ZoneClient.ZoneUnit unit, int baseSkillID, params int[] skills)
    {
        // Offline play rebuilds the skill bar from the actor's live skill list. Each skill takes
        // the bar slot equal to its list index, with flag 1, and the list is stored as the
        // SKILLKEY attribute.
        if (!XmdsNetManage.Instance.IsNet)
        {
            List<SkillBarHud.SkillData> lstSkillData = new List<SkillBarHud.SkillData>();

            // The pooled list is disposed at the end of the using block, so only the SkillData
            // objects built from it are kept.
            using (var list = ListObjectPool<ZoneUnit.SkillState>.AllocAutoRelease())
            {
                //暂存技能列表
                client.Actor.GetSkillStatus(list);
                ZoneUnit.SkillState st = null;
                pomelo.SkillKeyStruct tmpSkillData = null;
                for (int i = 0; i < list.Count; ++i)
                {
                    st = list[i];
                    tmpSkillData = new SkillKeyStruct();
                    tmpSkillData.advancedSkillId = st.Data.ID;
                    tmpSkillData.keyPos = i;
                    tmpSkillData.icon = st.Data.IconName;
                    tmpSkillData.flag = (int)1;

                    SkillBarHud.SkillData tmpSD = new SkillBarHud.SkillData(tmpSkillData);
                    lstSkillData.Add(tmpSD);
                    HudManagerU.Instance.SkillBar.InitSkillOne(tmpSD);
                }
                DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.SKILLKEY, lstSkillData, false);
            }
        }
        else
        {
            // The net battle's bar holds the skill keys the server gave the role (UserData's SKILLKEY).
            List<SkillBarHud.SkillData> keys = DataMgr.Instance.UserData.GetAttribute(UserData.NotiFyStatus.SKILLKEY) as List<SkillBarHud.SkillData>;
            // Until the server has sent skill keys the attribute is null and the bar is left as it
            // is.
            if (keys != null)
            {
                keys.ForEach(HudManagerU.Instance.SkillBar.InitSkillOne);
            }
        }
    }

    void OnSkillKeyUp(int index, Boolean isDragEvent, Vector2 fingerPos)
    {
        // Runs when the attack button is released without a drag. With no target, a monster within
        // TalkRange is looked for first, and if one is found nothing more happens here. Only when
        // there is none does the nearest NPC get targeted and talked to.
        if (index == (int)BattleInterective.InteractType.Attack && !isDragEvent)
        {
            if (!_actor.Target.HasTarget())
            {
                uint npcId = _actor.Target.SearchTarget(_actor, BattleClientBase.TalkRange, CommonAI.Zone.UnitInfo.UnitType.Monster, false);
                if (npcId == 0)
                {
                    npcId = SearchNPC(BattleClientBase.TalkRange);
                    if (npcId != 0)
                    {
                        ChangeTarget(npcId, false);
                        NpcTalk(npcId);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pressing any skill button or mapped key launches the skill in that slot at once.
    /// </summary>
    void OnSkillKeyDown(int index)
    {
        DoSkillWithIndex(index, true);
    }

    private void OnActorStopSeek(EventManager.ResponseData res)
    {
        StopSeek();
    }

    private void OnActerBossInfoRequest(EventManager.ResponseData res)
    {
        DataMgr.Instance.UserData.DamageRankInfoRequest();
    }

    /// <summary>
    /// Keeps the camera following the actor, without the immediate flag ActorLoadOk uses for the
    /// first placement.
    /// </summary>
    void OnActorPostionChange(Vector3 pos)
    {
        if (mBattleCamera)
        {
            mBattleCamera.Move(pos, false);
        }
    }

    /// <summary>
    /// Keyboard input from FGCtrl. The drama hooks and the console script run even while a menu is
    /// open; the skill, target and pickup keys below are ignored whenever a menu is on top.
    /// </summary>
    void OnKeyboardEvent(KeyCode key)
    {
        if (key == KeyCode.F12) {
            String funcName = "GlobalHooks.Drama.Start";
            if (LuaScriptMgr.Instance.IsFuncExists(funcName)) {
                LuaScriptMgr.Instance.CallLuaFunction(funcName);
            }
        }

        // F1 to F11 pass the key name, such as 'F3', as the hook argument, while F12 above calls
        // the same hook with no argument.
        if (key >= KeyCode.F1 && key <= KeyCode.F11)
        {
            String funcName = "GlobalHooks.Drama.Start";
            if (LuaScriptMgr.Instance.IsFuncExists(funcName))
            {
                LuaScriptMgr.Instance.CallLuaFunction(funcName, key.ToString());
            }
        }

        // Escape held while R is pressed reloads a Lua module: clearing its package.loaded entry
        // makes require load it again before Run is called.
        if (Input.GetKey(KeyCode.Escape) && Input.GetKeyDown(KeyCode.R))
        {
            LuaScriptMgr.Instance.DoString(@"
                package.loaded['design.test.ConsoleRun'] = nil
                require('design.test.ConsoleRun').Run()
");
        }

        if (MenuMgrU.Instance.GetTopMenu() != null)
        {
            return;
        }

        // J K L N M launch the attack and four sub-skill slots, Space swaps the skill bar, Tab
        // cycles targets and F picks up items.
        switch (key)
        {
            case KeyCode.J:
                OnSkillKeyDown((int)BattleInterective.InteractType.Attack);
                break;
            case KeyCode.K:
                OnSkillKeyDown((int)BattleInterective.InteractType.SubSkill1);
                break;
            case KeyCode.L:
                OnSkillKeyDown((int)BattleInterective.InteractType.SubSkill2);
                break;
            case KeyCode.N:
                OnSkillKeyDown((int)BattleInterective.InteractType.SubSkill3);
                break;
            case KeyCode.M:
                OnSkillKeyDown((int)BattleInterective.InteractType.SubSkill4);
                break;
            case KeyCode.Space:
                HudManagerU.Instance.SkillBar.SwitchSkillBar();
                break;
            case KeyCode.Tab:
                ChangeTarget(true);
                break;
            case KeyCode.F:
                if (mBattleInterective != null)
                {
                    mBattleInterective.PickItem();
                }
                break;
            default:
                break;
        }
    }

    // The skill keys J K L N M in the order of BattleInterective.InteractType.
    static readonly KeyCode[] SkillKeys = { KeyCode.J, KeyCode.K, KeyCode.L, KeyCode.N, KeyCode.M };

    /// <summary>A skill key let go releases its skill button, as a finger leaving the button does.</summary>
    void OnKeyboardUpEvent(KeyCode key)
    {
        // IndexOf gives -1 for any other key; a found index is the same slot OnKeyboardEvent
        // launched for that key, so press and release reach the same button.
        int index = Array.IndexOf(SkillKeys, key);
        if (index >= 0 && MenuMgrU.Instance.GetTopMenu() == null)
        {
            HudManagerU.Instance.SkillBar.ReleaseSkillBtn(index);
        }
    }

    /// <summary>
    /// Scene tap on a unit: any ComAIUnit, the actor included, becomes the target, and talkable
    /// NPCs also start the walk-and-talk sequence. Taps on cells that are not ComAIUnit are
    /// ignored.
    /// </summary>
    void OnUnitSelected(uint id)
    {
        ComAIUnit u = GetUnitById(id) as ComAIUnit;

        if (u != null)
        {
            // get the target
            ChangeTarget(id, false);

            // check the unit can talk
            if (UnitCanTalk(id))
            {
                NpcTalk(id);
            }
        }
    }

    /// <summary>
    /// A ground tap plays the marker effect at the touched world point, converts it to zone
    /// coordinates and seeks there without the arrival animation, stopping any UserData seek first.
    /// </summary>
    void OnMapTouch(Vector3 pos)
    {
        if (string.IsNullOrEmpty(movePointEffect.Name))
        {
            movePointEffect.Name = "/res/effect/move_point.assetbundles";
        }
        EffectPlayer.PlayEffect(movePointEffect, null, pos, 0, false, true, false);

        CommonLang.Vector.Vector2 v = battleManager.GetUnitPosByU3DPos(pos);
        StartSeek(v.x, v.y, 0, null, false, true);
    }

    void OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (mBattleCamera != null)
        {
            mBattleCamera.OnPinchMove(fingerPos1, fingerPos2, delta);
        }
    }

    void OnPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        if (mBattleCamera != null)
        {
            mBattleCamera.OnPinchEnd(fingerPos1, fingerPos2);
        }
    }

    /// <summary>
    /// Tapping the target frame opens the interaction menu, but only for other players. The menu
    /// type is cfg_target for anyone outside the team; for team members IsLeader() chooses
    /// cfg_team_leader or cfg_team. The dictionary travels as the single element of the event
    /// argument array.
    /// </summary>
    void OnTargetUITouch()
    {
        if (_actor != null && _actor.Target.HasTarget())
        {
            ComAIUnit u = GetUnitById(_actor.Target.TargetId) as ComAIUnit;


            if (u != null)
            {
                CommonAI.Zone.UnitInfo.UnitType t = u.ZUnit.Info.UType;
                if (t == CommonAI.Zone.UnitInfo.UnitType.OtherPlayer)
                {
                    string uuid = u.ZUnit.PlayerUUID;

                    string name = u.GetName();
                    string lv = u.GetLv().ToString();
                    string type = "cfg_target";
                    int pro = (int)(u as ComAIPlayer).GetVirtual().GetBaseInfo().ProType;

                    // 如果是队友
                    if (DataMgr.Instance.TeamData.IsTeamMember(uuid))
                    {
                        // 队长
                        if (DataMgr.Instance.TeamData.IsLeader())
                        {
                            type = "cfg_team_leader";
                        }
                        else
                        {
                            type = "cfg_team";
                        }
                    }

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("id", uuid);
                    dic.Add("name", name);
                    dic.Add("level", lv);
                    dic.Add("type", type);
                    dic.Add("pro", pro.ToString());

                    EventManager.Fire("Hud.Team.Event.ShowInteractive", new object[] { dic });
                }
            }
        }
    }

    private void ChangeTarget(bool isNext)
    {
        ChangeTarget(0, isNext);
    }

    /// <summary>
    /// Movement from the on-screen stick or move keys. Nothing is sent while the actor is locked. A
    /// non-zero direction is turned from screen space into zone space and sent as a move, and any
    /// seek in progress, including UserData's, is cancelled.
    /// </summary>
    private void DoAxis(float dx, float dy, float px, float py)
    {
        if (client != null)
        {
            if ((_actor.ZObj as ZoneUnit).CurrentState == UnitActionStatus.LockedState)
            {
                return;
            }

            if (dx != 0 || dy != 0)
            {
                GetYaoGanPos(ref dx, ref dy);
            }

            if (_actor != null)
            {
                _actor.SendUnitMove(dx, dy);
                StopSeek();
            }

            ActorMode = ACTIONMODE.NORMALMODE;
        }
    }

    /// <summary>
    /// Stick or key release: sends a stop for the actor and forgets UserData's seek path.
    /// </summary>
    private void StopMove(float dx = 0, float dy = 0, float px = 0, float py = 0)
    {
        if (_actor != null)
        {
            _actor.SendUnitStopMove();
        }
        DataMgr.Instance.UserData.Seekpath = null;
    }

    /// <summary>
    /// Completion callback handed to _actor.StartSeek. It always resets the mode and stops the
    /// actor, but the MoveData payload is only acted on when the seek completed. Type 1 opens NPC
    /// talk, 2 does nothing and 3 turns on auto-fight with the optional monster list.
    /// </summary>
    void EndActorPosition(bool complete, float x, float y, object ud)
    {
        ActorMode = ACTIONMODE.NORMALMODE;
        this.StopMove();

        if (complete && ud != null && ud is MoveData)
        {
            MoveData d = ud as MoveData;
            switch (d.Type)
            {
                case 1:
                    // A zero ObjId means only the template is known, so the instance of that
                    // template nearest the actor at arrival is used; if there is none, ShowNpcTalk
                    // gets 0 and logs an error.
                    if (d.ObjId == 0)
                    {
                        ComAIUnit na = FindNearUnitByTempleateID(d.TmpId,
                            new UnityEngine.Vector2(_actor.ZObj.X, _actor.ZObj.Y));
                        if (na != null)
                        {
                            d.ObjId = na.ZUnit.ObjectID;
                        }
                    }
                    ShowNpcTalk(d.ObjId, d.param as Dictionary<string, string>);
                    break;

                case 2:
                    break;

                case 3:
                    // A missing param or missing 'monsters' key leaves monsters null, and it is
                    // passed on unchanged to SetAutoFight.
                    Dictionary<string, string> d1 = d.param as Dictionary<string, string>;
                    string monsters = null;
                    if (d1 != null)
                    {
                        d1.TryGetValue("monsters", out monsters);
                    }
                    (DataMgr.Instance.UserData as UserData).SetAutoFight(true,monsters);
                    (DataMgr.Instance.UserData as UserData).AutoFight = true;
                    break;
                
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Handles Event.TryNpcTalk. param['id'] is unboxed straight to UInt32, so the sender must box
    /// a uint; any other numeric type throws InvalidCastException. The talk only starts when the
    /// centre distance is within TalkRange, with no body size deducted, unlike CheckNpc.
    /// </summary>
    void TryNpcTalk(EventManager.ResponseData res)
    {
        string action = (string)res.data[0];
        Dictionary<string, object> param = (Dictionary<string, object>)res.data[1];

        UInt32 id = (UInt32)param["id"];

        // get the position
        ZoneUnit u = client.Layer.GetUnit(id);
        if (u == null)
        {
            return;
        }

        Vector2 locationPos = new Vector2(_actor.ZObj.X, _actor.ZObj.Y);
        Vector2 targetPos = new Vector2(u.X, u.Y);
        float dis = Vector2.Distance(locationPos, targetPos);
        if (dis <= TalkRange)
        {
            // do talk
            NpcTalk(id);
        }
    }

    /// <summary>
    /// Walk-and-talk entry, which does nothing before the client, actor and layer exist. With id 0
    /// the NPC is chosen: a current NPC target wins, another kind of target widens the search to
    /// 100 units, and no target searches within TalkRange. The actor then seeks to 2 units short of
    /// the NPC, turns toward it and retargets it. An ID that resolves to no unit does nothing.
    /// </summary>
    private void NpcTalk(uint id)
    {
        if (client == null || client.Actor == null || client.Layer == null)
        {
            return;
        }

        // the npc is not set;
        if (id == 0)
        {
            if (_actor.Target.HasTarget())
            {
                // get the current target;
                ZoneUnit u = client.Layer.GetUnit(_actor.Target.TargetId);
                if (u != null && ((u.Info.UType == CommonAI.Zone.UnitInfo.UnitType.Npc) ||
                                  (u.Info.UType == CommonAI.Zone.UnitInfo.UnitType.BodyProtectNpc)))
                {
                    id = _actor.Target.TargetId;
                }
                else
                {
                    id = SearchNPC(100);
                }
            }
            else // search for the nearest NPC
            {
                id = SearchNPC(TalkRange);
            }
        }

        ZoneUnit targetUnit = client.Layer.GetUnit(id);
        if (targetUnit != null)
        {
            MoveData md = new MoveData();
            md.Type = 1;
            md.ObjId = id;
            StartSeek(targetUnit.X, targetUnit.Y, 2, md, true);

            // Atan2 of the zone-space delta gives the facing angle in radians; a target straight
            // along +Y gives π/2.
            float direction = (float)Mathf.Atan2(targetUnit.Y - client.Actor.Y, targetUnit.X - client.Actor.X);
            client.Actor.SendUnitFaceTo(direction);

            ChangeTarget(id, false);

        }
    }

    /// <summary>
    /// Leaving combat hides the attacker panel that the UnderAttackNotifyB2C handler registered in
    /// ActorLoadOk fills.
    /// </summary>
    void OnActorCombatStateChange(bool isEnter)
    {
        if (!isEnter)
        {
            HudManagerU.Instance.HeroInfo.HideAttackerInfo();
        }
    }

    /// <summary>
    /// Called every frame from UpdateLayer to switch the OK button between Talk and Attack. With a
    /// target, the edge distance is used: centre distance minus both body sizes. For example,
    /// centres 5 apart with body sizes 0.5 and 1 give 3.5, beyond TalkRange 3, so a Talk target is
    /// dropped. With no target, only the safe area looks for a nearby NPC.
    /// </summary>
    public void CheckNpc(CommonAI.ZoneClient.ZoneLayer layer)
    {
        if (_actor != null)
        {
            // has target
            if (_actor.Target.HasTarget())
            {
                ComAIUnit targetUnit = GetUnitById(_actor.Target.TargetId) as ComAIUnit;
                if (targetUnit != null)
                {
                    if (HudManagerU.Instance.SkillBar.CurOkType == SkillBarHud.OkBtnType.Talk)
                    {
                        Vector2 actorPos = new Vector2(_actor.ZObj.X, _actor.ZObj.Y);
                        Vector2 targetPos = new Vector2(targetUnit.ZObj.X, targetUnit.ZObj.Y);
                        float distance = Vector2.Distance(actorPos, targetPos) - _actor.ZUnit.Info.BodySize - targetUnit.ZUnit.Info.BodySize;
                        
                        if (distance > TalkRange)
                        {
                            _actor.Target.RemoveTarget();
                            HudManagerU.Instance.SkillBar.ChangeOkBtn(SkillBarHud.OkBtnType.Attack);
                        }
                    }
                    else if (UnitCanTalk(targetUnit.ZObj.ObjectID))
                    {
                        Vector2 actorPos = new Vector2(_actor.ZObj.X, _actor.ZObj.Y);
                        Vector2 targetPos = new Vector2(targetUnit.ZObj.X, targetUnit.ZObj.Y);
                        float distance = Vector2.Distance(actorPos, targetPos) - _actor.ZUnit.Info.BodySize - targetUnit.ZUnit.Info.BodySize;
                        
                        if (distance <= TalkRange)
                        {
                            HudManagerU.Instance.SkillBar.ChangeOkBtn(SkillBarHud.OkBtnType.Talk);
                        }
                    }
                }
                else
                {
                    // The target ID no longer maps to a cell, so the button falls back to Attack.
                    if (HudManagerU.Instance.SkillBar.CurOkType != SkillBarHud.OkBtnType.Attack)
                    {
                        HudManagerU.Instance.SkillBar.ChangeOkBtn(SkillBarHud.OkBtnType.Attack);
                    }
                }
            }
            else if (_actor.InSafeArea())
            {
                uint nearestNPC = SearchNPC(TalkRange);
                if (nearestNPC != 0 && UnitCanTalk(nearestNPC))
                {
                    if (HudManagerU.Instance.SkillBar.CurOkType != SkillBarHud.OkBtnType.Talk)
                    {
                        HudManagerU.Instance.SkillBar.ChangeOkBtn(SkillBarHud.OkBtnType.Talk);
                    }
                }
                else
                {
                    if (HudManagerU.Instance.SkillBar.CurOkType == SkillBarHud.OkBtnType.Talk)
                    {
                        HudManagerU.Instance.SkillBar.ChangeOkBtn(SkillBarHud.OkBtnType.Attack);
                    }
                }
            }
            else
            {
                if (HudManagerU.Instance.SkillBar.CurOkType != SkillBarHud.OkBtnType.Attack)
                {
                    HudManagerU.Instance.SkillBar.ChangeOkBtn(SkillBarHud.OkBtnType.Attack);
                }
            }
        }
    }

    /// <summary>
    /// Returns the ID of a nearby NPC, or 0 when there is none. Plain NPCs with the final argument
    /// true are tried first, then protected NPCs with false, plain NPCs with false and protected
    /// NPCs with true; the first non-zero ID wins.
    /// </summary>
    uint SearchNPC(float range)
    {
        uint ret = 0;
        
        if (_actor != null && _actor.ZUnit != null)
        {
            ret = _actor.Target.SearchTarget(_actor, range, CommonAI.Zone.UnitInfo.UnitType.Npc, true);
            
            if (ret == 0)
            {
                ret = _actor.Target.SearchTarget(_actor, range, CommonAI.Zone.UnitInfo.UnitType.BodyProtectNpc, false);
            }
            
            if (ret == 0)
            {
                ret = _actor.Target.SearchTarget(_actor, range, CommonAI.Zone.UnitInfo.UnitType.Npc, false);
            }
            
            if (ret == 0)
            {
                ret = _actor.Target.SearchTarget(_actor, range, CommonAI.Zone.UnitInfo.UnitType.BodyProtectNpc, true);
            }
        }

        return ret;
    }

    /// <summary>
    /// Talkable means an Npc or BodyProtectNpc type on the actor's force or on force 0; IDs with no
    /// cell return false.
    /// </summary>
    bool UnitCanTalk(uint uId)
    {
        ComAIUnit targetUnit = GetUnitById(uId) as ComAIUnit;
        if (targetUnit != null)
        {
            CommonAI.Zone.UnitInfo.UnitType t = targetUnit.ZUnit.Info.UType;
            int force = targetUnit.ZUnit.Force;
            if (t == CommonAI.Zone.UnitInfo.UnitType.Npc || t == CommonAI.Zone.UnitInfo.UnitType.BodyProtectNpc)
            {
                if (force == _actor.ZUnit.Force || force == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Opens NPC talk for objID. A known cell is turned toward the actor when its properties ask
    /// for it and put into the local interactive state. Event.ShowNpcTalk gets param with 'id'
    /// added, so the caller's dictionary is modified and must not already hold 'id', because
    /// Dictionary.Add throws on duplicates.
    /// </summary>
    public void ShowNpcTalk(uint objID,Dictionary<string,string> param)
    {
        ComAIUnit targetUnit = GetUnitById(objID) as ComAIUnit;
        if (targetUnit != null)
        {

            XmdsUnitProperties xup = targetUnit.ZUnit.Info.Properties as XmdsUnitProperties;
            if (xup.FaceToInteractiveUnit)
            {
                // The subtraction here runs from the NPC to the actor, so the NPC faces the
                // player, the opposite direction of the angle in NpcTalk.
                float direction = (float)Mathf.Atan2(client.Actor.Y - targetUnit.ZUnit.Y, client.Actor.X - targetUnit.ZUnit.X);
                targetUnit.ZUnit.SetDirection(direction, true);
            }

            targetUnit.ChangeState(new ComAIUnit.GBattleState_Local(ComAIUnit.GBattleState_Local.SubState.Interactive));
        }

        if (objID != 0)
        {
            if (param == null)
            {
                param = new Dictionary<string, string>();
            }
            param.Add("id", objID.ToString());
            EventManager.Fire("Event.ShowNpcTalk", new object[] { param });
        }
        else
        {
            Debugger.LogError("[error]配置的 NPC模版对应的实例不存在 ");
        }
    }

    /// <summary>
    /// Per-frame layer step: the talk-button check runs first, then the interactive helper's
    /// update.
    /// </summary>
    public void UpdateLayer(CommonAI.ZoneClient.ZoneLayer layer)
    {
        CheckNpc(layer);

        if (mBattleInterective != null)
        {
            mBattleInterective.Update();
        }
    }

    /// <summary>
    /// Draws the target's cast bar and shield. A cast shows progress 1 - ExpirePercent, so
    /// ExpirePercent 0.25 gives 0.75. Casts of the Achieve launch type, and casts by units with no
    /// HP left, hide the bar. The shield bar position follows whether SP is positive, and its
    /// progress is set only then.
    /// </summary>
    public void UpdateTargetSkill()
    {
        if (isCheckedTarget && unitTarget != null)
        {
            CommonAI.ZoneClient.ZoneUnit u = unitTarget.ZUnit;
            if (u != null)
            {
                ZoneUnit.ISkillAction isa = u.CurrentSkillAction;
                if (isa != null)
                {
                    XmdsSkillProperties prop = isa.SkillData.Properties as XmdsSkillProperties;
                    string name = null;

                    if (prop.LaunchType != XmdsSkillProperties.XmdsSkillLaunchType.Achieve && u.HP > 0)
                    {
                        name = ((isa.SkillData.Properties as XmdsSkillProperties)).DisplayName;
                        HudManagerU.Instance.HeroInfo.SetTargetSkillVisible(true);
                        HudManagerU.Instance.HeroInfo.SetTargetSkillProgress(1.0f - isa.ExpirePercent, name);
                    }
                    else
                    {
                        HudManagerU.Instance.HeroInfo.SetTargetSkillVisible(false);
                    }
                }
                else
                {
                    HudManagerU.Instance.HeroInfo.SetTargetShieldVisible(false);
                }

                HudManagerU.Instance.HeroInfo.SetSkillShieldPos(u.SP > 0);
                if (u.SP > 0)
                {
                    HudManagerU.Instance.HeroInfo.SetTargetShieldProgress(u.SP, u.MaxSP);
                }
            }
        }
        else
        {
            HudManagerU.Instance.HeroInfo.SetTargetSkillVisible(false);
            HudManagerU.Instance.HeroInfo.SetTargetShieldVisible(false);
        }
    }

    /// <summary>
    /// Frame tick with delta in milliseconds. Steps run in this order: time sync and ping, the
    /// actor before the other cells, decorations, the layer checks, asset bundle loading in seconds
    /// (33 ms becomes 0.033) and the target HUD. An exception is logged and skips the remaining
    /// steps of that frame only.
    /// </summary>
    public virtual void Update(int delta)
    {
        try
        {
            UpdateSyncServerTime(delta);
            UpdateClient(delta);
            UpdateActor(delta);
            UpdateUnits(delta);
            if (mDecoMgr != null)
            {
                mDecoMgr.Update(delta);
            }
            UpdateLayer(client.Layer);
            AssetBundleLoader.Update(delta / 1000f);
            UpdateTargetSkill();
        }
        catch (Exception e)
        {
            Debugger.LogException(e);
        }
    }

    /// <summary>
    /// Bit mask of UnitHideType flags now applied. Only SetUnitHideType writes it, after the cells
    /// have been compared against its old value.
    /// </summary>
    public static int HideType { get; private set; }

    /// <summary>
    /// True when any bit of t is set in hType, so a composite flag such as AllPlayer matches if
    /// either of its parts is set.
    /// </summary>
    public static bool CheckHideType(int hType, UnitHideType t)
    {
        return 0 != (hType & (int)t);
    }
    public static bool HasHideType(UnitHideType t)
    {
        return 0 != (HideType & (int)t);
    }

    /// <summary>
    /// IDs of objects AddObject skipped because their type was hidden. SetUnitHideType retries them
    /// and drops any the layer no longer returns.
    /// </summary>
    static HashSet<uint> mUnloadedHideList = new HashSet<uint>();
    static void AddToUnloadHideList(uint id)
    {
        mUnloadedHideList.Add(id);
    }
    static void ClearUnloadHideList()
    {
        mUnloadedHideList.Clear();
    }

    /// <summary>
    /// Adds bits to the mask; HideType 0x2 with 0x8 gives 0xA.
    /// </summary>
    public static void AppendUnitHideType(int hType)
    {
        int nHideType = (int)(hType | HideType);
        SetUnitHideType(nHideType);
    }
    /// <summary>
    /// Clears bits only when at least one of them is set, so removing flags that are already clear
    /// does not walk the cells; 0xA minus 0x8 gives 0x2.
    /// </summary>
    public static void CutUnitHideType(int hType)
    {
        if ((HideType & hType) != 0)
        {
            int nHideType = (int)(HideType & ~hType);
            SetUnitHideType(nHideType);
        }
    }
    /// <summary>
    /// Replaces the mask with every bit of int.MaxValue except those in hType, so hType names what
    /// stays visible; hType 0x3 gives 0x7FFFFFFC, hiding all but Actor and OtherPlayer.
    /// </summary>
    public static void SetUnitHideTypeXOR(int hType)
    {
        // 全部取反
        int nHideType = int.MaxValue ^ hType;
        SetUnitHideType(nHideType);
    }

    /// <summary>
    /// Maps a unit type to its effect flag; types with no effect flag, such as Build, give None.
    /// </summary>
    public static UnitHideType UnitType2EffectHideType(CommonAI.Zone.UnitInfo.UnitType t)
    {
        UnitHideType type = UnitHideType.None;
        switch (t)
        {
            case CommonAI.Zone.UnitInfo.UnitType.OtherPlayer:
                type = UnitHideType.OtherPlayerEffect;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Npc:
                type = UnitHideType.NpcEffect;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Monster:
                type = UnitHideType.MonsterEffect;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Pet:
                type = UnitHideType.PetEffect;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Summon:
                type = UnitHideType.SummonEffect;
                break;
        }
        return type;
    }
    /// <summary>
    /// Same mapping for body flags. AddObject uses it to decide whether a new unit is deferred, so
    /// a type that maps to None is never deferred.
    /// </summary>
    public static UnitHideType UnitType2HideType(CommonAI.Zone.UnitInfo.UnitType t)
    {
        UnitHideType type = UnitHideType.None;
        switch (t)
        {
            case CommonAI.Zone.UnitInfo.UnitType.OtherPlayer:
                type = UnitHideType.OtherPlayer;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Npc:
                type = UnitHideType.Npc;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Monster:
                type = UnitHideType.Monster;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Pet:
                type = UnitHideType.Pet;
                break;
            case CommonAI.Zone.UnitInfo.UnitType.Summon:
                type = UnitHideType.Summon;
                break;
        }
        return type;
    }
    /// <summary>
    /// Applies hType to one cell. Each cell type picks its body flag and, where it has one, its
    /// effect flag; spells and drop items have no effect flag. With force false, only flags whose
    /// bit differs from HideType are reapplied. Actor and player cells also set EnableEfx from the
    /// ActorEfx bit.
    /// </summary>
    static void CheckAndResetHideUnit(int hType, ComAICell u, bool force = false) 
    {
        UnitHideType objHide = UnitHideType.None;
        UnitHideType effHide = UnitHideType.None;

        if (u is ComAIActor)
        {
            objHide = UnitHideType.Actor;
            effHide = UnitHideType.ActorEffect;

            // 更改透明属性
            if (force || CheckHideTypeHasChange(hType, UnitHideType.ActorEfx))
            {
                (u as ComAIActor).EnableEfx = !CheckHideType(hType, UnitHideType.ActorEfx);
            }
        }
        else if (u is ComAIPlayer)
        {
            objHide = UnitHideType.OtherPlayer;
            effHide = UnitHideType.OtherPlayerEffect;

            if (force || CheckHideTypeHasChange(hType, UnitHideType.ActorEfx))
            {
                (u as ComAIPlayer).EnableEfx = !CheckHideType(hType, UnitHideType.ActorEfx);
            }
        }
        else if (u is ComAINPC)
        {
            objHide = UnitHideType.Npc;
            effHide = UnitHideType.NpcEffect;
        }
        else if (u is ComAIMonster)
        {
            objHide = UnitHideType.Monster;
            effHide = UnitHideType.MonsterEffect;
        }
        else if (u is Assets.Scripts.Game.Battle.ComAIPet)
        {
            objHide = UnitHideType.Pet;
            effHide = UnitHideType.PetEffect;
        }
        else if (u is ComAISpell)
        {
            objHide = UnitHideType.Spell;
        }
        else if (u is ComAISummonUnit)
        {
            objHide = UnitHideType.Summon;
            effHide = UnitHideType.SummonEffect;
        }
        else if (u is ComAIItem)
        {
            objHide = UnitHideType.DropItem;
        }

        // HideSelf takes true to hide, and EnableEffectPlayer takes the inverse of the effect bit;
        // both read the new mask.
        if (objHide != UnitHideType.None)
        {
            if (force || CheckHideTypeHasChange(hType, objHide))
            {
                u.HideSelf(CheckHideType(hType, objHide));
            }
        }
        if (effHide != UnitHideType.None)
        {
            if (force || CheckHideTypeHasChange(hType, effHide))
            {
                u.EnableEffectPlayer = !CheckHideType(hType, effHide);
            }
        }
    }

    /// <summary>
    /// Compares one flag's bit in the new mask with the applied HideType; for Monster, a new 0x8
    /// against an old 0x0 is a change. The result only means something before HideType is
    /// overwritten.
    /// </summary>
    public static bool CheckHideTypeHasChange(int hType, UnitHideType cType)
    {
        return ((hType & (int)cType) != (HideType & (int)cType));
    }

    /// <summary>
    /// Applies a new mask. The actor and every cell are compared against the old HideType, which
    /// must still hold the previous value, and only then is HideType replaced. Deferred objects are
    /// then passed back through AddObject of the running battle client, and those still hidden
    /// under the new mask go straight back into the cleared set.
    /// </summary>
    public static void SetUnitHideType(int hType)
    {
        if (_actor != null)
        {
            CheckAndResetHideUnit(hType, _actor);
        }

        foreach (KeyValuePair<uint, ComAICell> kv in allUnits)
        {
            CheckAndResetHideUnit(hType, kv.Value);
        }

        HideType = hType;

        if (mUnloadedHideList.Count > 0)
        {
            BattleClientBase bcb = GameSceneMgr.Instance.BattleRun.BattleClient;

            // The IDs are copied out and the set is cleared before re-adding, because AddObject
            // can add to this same set, and changing a HashSet while it is being enumerated
            // throws.
            List<ZoneObject> toAdd = new List<ZoneObject>();

            foreach (uint v in mUnloadedHideList)
            {
                ZoneObject u = bcb.GetZoneLayer().GetObject(v);
                if (u != null)
                {
                    toAdd.Add(u);
                }
            }

            mUnloadedHideList.Clear();
            foreach (ZoneObject u in toAdd)
            {
                bcb.AddObject(u);
            }
            toAdd.Clear();
        }
    }

    /// <summary>
    /// Latest ping copied from the client each frame by UpdateClient.
    /// </summary>
    public static int CurPingValue = 0;

    public static int GetCurPingValue()
    {
        return CurPingValue;
    }

    /// <summary>
    /// Count of visible players, pets and summons belonging to others, recorded by LoadAllUnit and
    /// UnLoadAllUnit.
    /// </summary>
    public static int ShowUnitSize = 0;
    /// <summary>
    /// Counts visible player, pet and summon cells other than the actor. Pets whose master is the
    /// actor and summons whose master virtual is the actor's are skipped, so only other parties'
    /// units are counted.
    /// </summary>
    public static int GetShowUnitSize()
    {
        int count = 0;

        ComAIActor actor = GetActor();
        foreach (KeyValuePair<uint, ComAICell> kv in allUnits)
        {
            ComAIUnit u = kv.Value as ComAIUnit;
            if (u != null && !u.IsHideUnit)
            {
                Assets.Scripts.Game.Battle.ComAIPet pet = u as Assets.Scripts.Game.Battle.ComAIPet;
                ComAIPlayer player = u as ComAIPlayer;
                ComAISummonUnit summon = u as ComAISummonUnit;

                if (player != null || pet != null || summon != null)
                {
                    if (u != actor)
                    {
                        if (pet != null && actor != null && pet.GetMasterID() == GetActor().ZUnit.ObjectID)
                        {
                            // 自己宠物
                        }
                        else
                        {
                            if (summon != null && summon.GetMasterVirtual() is XmdsClientVirtual_Actor)
                            {
                            }
                            else
                            {
                                count++;
                            }
                        }
                    }
                }
            }
        }

        return count;
    }

    /// <summary>
    /// Records the visible count first, then unloads every ComAIUnit cell; other cells stay loaded.
    /// </summary>
    public static void UnLoadAllUnit()
    {
        ShowUnitSize = GetShowUnitSize();

        foreach (KeyValuePair<uint, ComAICell> kv in allUnits)
        {
            if(kv.Value is ComAIUnit)
            {
                ComAIUnit t = kv.Value as ComAIUnit;
                t.UnLoadUnit();
            }
        }
    }

    /// <summary>
    /// Same as UnLoadAllUnit in reverse: the count is taken before any unit is loaded again.
    /// </summary>
    public static void LoadAllUnit()
    {
        ShowUnitSize = GetShowUnitSize();

        foreach (KeyValuePair<uint, ComAICell> kv in allUnits)
        {
            if(kv.Value is ComAIUnit)
            {
                ComAIUnit t = kv.Value as ComAIUnit;
                t.LoadUnit();
            }
        }
    }

    /// <summary>
    /// Resolves a zone object ID to the actor first, then to allUnits, else null; deferred hidden
    /// objects resolve to null as well.
    /// </summary>
    public static ComAICell GetUnitById(uint objId) {
        if (_actor != null && _actor.ZObj.ObjectID == objId)
        {
            return _actor;
        }

        if (allUnits != null && allUnits.ContainsKey(objId))
        {
            return allUnits[objId];
        }

        return null;

    }

    public static HashMap<uint, ComAICell> GetAllUnits()
    {
        return allUnits;
    }

    public static ComAIEffectPlayer GetEffectPlayer()
    {
        return EffectPlayer;
    }

    public static ComAIActor GetActor() {
        return _actor;
    }

    /// <summary>
    /// Returns the unit with the template nearest to pos, or null. The comparer orders by distance
    /// to pos; List.Sort is unstable, so of two equally distant units either may come first.
    /// </summary>
    public static ComAIUnit FindNearUnitByTempleateID(int templateId,Vector2 pos)
    {
        List<ComAIUnit> us = FindUnitsByTempleateID(templateId);

        if (us.Count == 0)
        {
            return null;
        }
        if (us.Count > 1)
        {
            Comparison<ComAIUnit> comp = (u1,u2) =>
                {
                    Vector2 v21 = new Vector2(u1.ZUnit.X, u1.ZUnit.Y);
                    Vector2 v22 = new Vector2(u2.ZUnit.X, u2.ZUnit.Y);
                    float disa = Vector2.Distance(v21, pos);
                    float disb = Vector2.Distance(v22, pos);
                    if (disa < disb)
                    {
                        return -1;
                    }
                    else if (disa == disb)
                    {
                        return 0;
                    }
                    else if (disa > disb)
                    {
                        return 1;
                    }
                    return 0;
                };
            us.Sort(comp);
        }
        return us[0];
    }

    /// <summary>
    /// Collects unit cells of the template from allUnits and appends the actor when its template
    /// matches, which needs _actor to be set.
    /// </summary>
    public static List<ComAIUnit> FindUnitsByTempleateID(int templateId)
    {
        List<ComAIUnit> l = new List<ComAIUnit>();

        foreach (KeyValuePair<uint, ComAICell> kv in allUnits)
        {
            if (kv.Value is ComAIUnit)
            {
                ComAIUnit cu = kv.Value as ComAIUnit;
                if (cu.ZUnit.Info.TemplateID == templateId)
                {
                    l.Add(cu);
                }
            }
        }

        if (_actor.ZUnit.Info.TemplateID == templateId)
        {
            l.Add(_actor);
        }

        return l;
    }

    public static List<ComAIItem> FindItemsByTemplateID(int templateId)
    {
        List<ComAIItem> l = new List<ComAIItem>();

        foreach (KeyValuePair<uint, ComAICell> kv in allUnits)
        {
            if (kv.Value is ComAIItem)
            {
                ComAIItem cu = kv.Value as ComAIItem;
                if (cu.ZItem.Info.TemplateID == templateId)
                {
                    l.Add(cu);
                }
            }
        }
        return l;
    }

    /// <summary>
    /// Returns the first cell of type T accepted by select, in the HashMap's enumeration order, or
    /// null; the actor is never considered because it is not in allUnits.
    /// </summary>
    public static T FindCellAs<T>(Predicate<T> select) where T : ComAICell
    {
        foreach (KeyValuePair<uint, ComAICell> kv in allUnits)
        {
            T item = kv.Value as T;

            if (item != null && select(item))
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Adds delta and syncs the server clock, in online play only, once more than 10000 ms have
    /// built up. Subtracting instead of zeroing keeps the overshoot: 9990 + 33 = 10023 triggers a
    /// sync and leaves 23.
    /// </summary>
    protected void UpdateSyncServerTime(int delta)
    {
        syncTimeCount += delta;
        if(syncTimeCount > 1000 * 10)
        {
            if (XmdsNetManage.Instance.IsNet)
            {
                GameSceneMgr.Instance.ServerTimeSync.Sync();
            }
            syncTimeCount -= 1000 * 10;
        }
    }
    /// <summary>
    /// Before a client exists this does nothing, so CurPingValue keeps its last value.
    /// </summary>
    protected virtual void UpdateClient(int delta)
    {
        if (client == null)
        {
            return;
        }

        CurPingValue = client.CurrentPing;
    }

    /// <summary>
    /// Skill cooldowns are refreshed before the actor's own update, and the debug overlays are
    /// drawn after it.
    /// </summary>
    void UpdateActor(int delta)
    {
        if (_actor == null)
        {
            return;
        }

        UpdateSkillsCD();

        _actor.Update(delta);
        UpdateDebug();
    }

    /// <summary>
    /// For each active skill button, reads the actor's state for that skill. The main cooldown is
    /// drawn only when ShowSkillCD allows it. The buff cooldown is drawn for every button that has
    /// a skill state, using the linked buff's CDPercent, or 1 when the skill has no linked buff or
    /// the actor does not carry it now.
    /// </summary>
    void UpdateSkillsCD() {
        BattleSkillInfo[] skills = HudManagerU.Instance.SkillBar.skills;
        if (skills != null) {
            BattleSkillInfo skill = null;
            ZoneUnit.SkillState skillState = null;
            for (int i = 0; i < skills.Length; ++i) {
                skill = skills[i];
                if (skill.gameObject.activeSelf) {
                    skillState = client.Actor.GetSkillState(skill.Id);
                    if (skillState != null)
                    {
                        if (ShowSkillCD(skillState) == true)
                        {
                            HudManagerU.Instance.SkillBar.UpdateCD(i, skillState.FullCDTimeMS, skillState.CDPercent);
                        }

                        int nId = HudManagerU.Instance.SkillBar.GetSkillID(i);
                        BuffActiveSkillEventB2C nBAS = _actor.GetSkillBufBySkillId(nId);

                        float nBufCDPercent = 1;
                        if (nBAS != null)
                        {
                            ZoneUnit.BuffState bufState = client.Actor.GetBuff(nBAS.BuffID);
                            if (bufState != null)
                            {
                                nBufCDPercent = bufState.CDPercent;
                            }

                            HudManagerU.Instance.SkillBar.UpdateBufCD(i, nBufCDPercent);
                        }
                        else 
                        {
                            HudManagerU.Instance.SkillBar.UpdateBufCD(i, nBufCDPercent);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws the actor's debug overlays chosen by the public ShowAttack, ShowBodySize and ShowGuard
    /// flags.
    /// </summary>
    void UpdateDebug()
    {
        if (ShowAttack)
        {
            _actor.UpdateDebugAttack();
        }
        if (ShowBodySize)
        {
            _actor.UpdateDebugBody();
        }
        if (ShowGuard)
        {
            _actor.UpdateDebugGuard();
        }
    }

    /// <summary>
    /// Same overlays as UpdateDebug, for any other cell.
    /// </summary>
    void ShowDebugInfo(ComAICell cell)
    {
        if (ShowAttack)
        {
            cell.UpdateDebugAttack();
        }
        if (ShowBodySize)
        {
            cell.UpdateDebugBody();
        }
        if (ShowGuard)
        {
            cell.UpdateDebugGuard();
        }
    }

    /// <summary>
    /// Updates each non-actor cell and its debug overlays. Nothing runs until the actor exists, so
    /// cells that arrive before it are not updated.
    /// </summary>
    void UpdateUnits(int delta) {
        if (_actor == null)
        {
            return;
        }

        foreach (ComAICell u in allUnits.Values)
        {
            u.Update(delta);
            ShowDebugInfo(u);
        }
    }

    void DoEvent(CommonAI.Zone.Event e)
    {
        OnEventHandler(e);
    }

    /// <summary>
    /// Reads an environment variable from the current layer, which is set only between OnLayerInit
    /// and OnLayerOver.
    /// </summary>
    public object GetEnvironmentVar(string key)
    {
        object value = mZoneLayer.GetEnvironmentVar(key);
        return value;
    }

    /// <summary>
    /// Tells the server a drama has ended; with no client or an empty ID nothing is sent.
    /// </summary>
    public void SendDramaEnd(string dramaId)
    {
        if (client != null)
        {
            if (!String.IsNullOrEmpty(dramaId))
            {
                XmdsCommon.Message.PlayerDramaEndAction drama = new XmdsCommon.Message.PlayerDramaEndAction(client.Actor.ObjectID, dramaId);
                client.SendAction(drama);
            }
        }
    }

    /// <summary>
    /// Turns a stick direction in screen space into zone space. The actor's world position goes to
    /// the screen, is pushed by (x, y) times 1000 pixels, and goes back to the world at the same
    /// depth. Both points then become zone coordinates and their difference is the direction. If
    /// the larger component is above 1, both are divided by it: (4, -2) becomes (1, -0.5), while
    /// smaller vectors stay as they are.
    /// </summary>
    public void GetYaoGanPos(ref float x, ref float y)
    {
        if (battleManager != null && Camera.main)
        {
            Vector3 v = _actor.GameObject.transform.position;
            Vector3 toScreenPoint = Camera.main.WorldToScreenPoint(v);
            Vector3 scrPoint = toScreenPoint + new Vector3(x, y, 0) * 1000;

            Vector3 v3 = Camera.main.ScreenToWorldPoint(scrPoint);

            CommonLang.Vector.Vector2 v20 = battleManager.GetUnitPosByU3DPos(v);
            CommonLang.Vector.Vector2 v21 = battleManager.GetUnitPosByU3DPos(v3);

            x = v21.x - v20.x;
            y = v21.y - v20.y;

            // normalize
            float a = Mathf.Max(Mathf.Abs(x), Mathf.Abs(y));
            if (a > 1)
            {
                x = x / a;
                y = y / a;
            }
        }
    }

    public virtual bool LoadOk() {
        return mActorLoadFinish;
    }

    /// <summary>
    /// Starts the actor's path seek to a zone point, stopping endDis short, and hands ud back to
    /// EndActorPosition when it ends. With cleanUserdataSeek, UserData's seek is stopped first;
    /// OnRecvSeekPoint passes false to keep it.
    /// </summary>
    public void StartSeek(float x, float y, float endDis, object ud, bool showCPJAnimation = false, bool cleanUserdataSeek = true)
    {
        if (_actor != null)
        {
            if (cleanUserdataSeek)
            {
                DataMgr.Instance.UserData.StopSeek();
            }
            _actor.StartSeek(x, y, endDis, ud, EndActorPosition, showCPJAnimation);
        }
    }

    /// <summary>
    /// UserData's seek is stopped even when there is no actor yet.
    /// </summary>
    public void StopSeek()
    {
        if (_actor != null)
        {
            _actor.StopSeek();
        }
        DataMgr.Instance.UserData.StopSeek();
    }

    /// <summary>
    /// Sets the flag LoadOk returns; the private ActorLoadOk(GameObject) that AddObject calls does
    /// not set it.
    /// </summary>
    public void ActorLoadOk()
    {
        mActorLoadFinish = true;
    }

    public CommonAI.ZoneClient.ZoneUnit GetPlayerUnitByUUID(string uuid)
    {
        if (mZoneLayer != null)
        {
            return mZoneLayer.GetPlayerUnit(uuid);
        }
        return null;
    }

    public ZoneLayer GetZoneLayer() {
        return mZoneLayer;
    }

    public void SetFxEnable(bool b) {
        if (battleLoader != null) {
            battleLoader.SetFxEnable(b);
        }
    }

    /// <summary>
    /// Tab and the target button arrive as ChangeTarget(0, true), while taps and talk pass a
    /// concrete ID with false; nothing happens before the actor exists.
    /// </summary>
    public void ChangeTarget(uint tId, bool isNext) {
        if (_actor != null) {
            _actor.ChangeTarget(tId, isNext);
        }
    }

    /// <summary>
    /// Returns the actor's result, or false when there is no actor.
    /// </summary>
    public bool OnAutoFightSwitch(bool isAutoFight) {
        if (_actor != null) {
            return _actor.SetUnitGuard(isAutoFight);
        }
        return false;
    }


    public bool OnAutoFightSwitch(bool isAutoFight, string targets)
    {
        if (_actor != null)
        {
            return _actor.SetUnitGuard(isAutoFight, targets);
        }
        return false;
    }

    public void SendAction(CommonAI.Zone.Action action) {
        client.SendAction(action);
    }

    /// <summary>
    /// Looks up the skill in bar slot index and launches it; -1 from the bar means the slot is
    /// empty and is only logged. The ID is returned, -1 included.
    /// </summary>
    int DoSkillWithIndex(int index, bool byUser)
    {
        int skillID = -1;
        skillID = HudManagerU.Instance.SkillBar.GetSkillID(index);
        if (skillID != -1)
        {
            _actor.LaunchSkill(skillID, index);
        }
        else
        {
            Debugger.Log("dooSkillWithIndex Error, index : " + index.ToString());
        }
        return skillID;
    }

    /// <summary>
    /// Turns a zone object into a cell. The actor becomes _actor and feeds user data, the mini map
    /// and ActorLoadOk. Units get a cell class by type, and spells and items get their own cells.
    /// Objects whose type is hidden are deferred by ID instead of built. Each built cell finally
    /// gets the current mask with force, because CheckHideTypeHasChange would find no change for a
    /// new cell.
    /// </summary>
    private void AddObject(CommonAI.ZoneClient.ZoneObject obj)
    {
        ComAICell cell = null;

        if (obj is CommonAI.ZoneClient.ZoneActor)
        {
            // A new ZoneActor replaces _actor outright and is never stored in allUnits.
            _actor = new ComAIActor(obj as CommonAI.ZoneClient.ZoneUnit);
            DataMgr.Instance.UserData.AutoFight = _actor.IsUnitGuard();
            _actor.OnPositonChange = OnActorPostionChange;

            (obj as CommonAI.ZoneClient.ZoneActor).OnStartPickObject += OnStartPickObject;
            (obj as CommonAI.ZoneClient.ZoneActor).OnStopPickObject += OnStopPickObject;
            (obj as CommonAI.ZoneClient.ZoneActor).OnSkillChanged += OnSkillChanged;

            _actor.Load();

            DataMgr.Instance.UserData.ObjectId = obj.ObjectID;
            DataMgr.Instance.UserData.Force = _actor.ZUnit.Force;
            DataMgr.Instance.UserData.Avt = _actor.ZUnit.Info.FileName;
            XmdsUnitProperties prop = _actor.ZUnit.Info.Properties as XmdsUnitProperties;
            DataMgr.Instance.UserData.AvatarList = prop.ServerData.AvatarList;
            DataMgr.Instance.UserData.SetModelData((int)prop.ServerData.UnitPKInfo.CurPKMode); 

            HudManagerU.Instance.SmallMap.AddUnit(_actor);

            ActorLoadOk(_actor.GameObject);

            cell = _actor;

        }
        else if (obj is CommonAI.ZoneClient.ZoneUnit)
        {
            CommonAI.ZoneClient.ZoneUnit u = obj as CommonAI.ZoneClient.ZoneUnit;
            // check the unit need to load	
            ComAIUnit unt = null;

            // get the hide type
            if (HasHideType(UnitType2HideType(u.Info.UType)))
            {
                // The ID is kept so that SetUnitHideType can build the cell once this flag is
                // cleared.
                AddToUnloadHideList(obj.ObjectID);
                return;
            }

            // 根据 UnitType定义
            switch (u.Info.UType)
            {
                case CommonAI.Zone.UnitInfo.UnitType.Build:	// 建筑
                    unt = new ComAIBuilding(u);
                    HudManagerU.Instance.SmallMap.AddUnit(unt);
                    break;
                case CommonAI.Zone.UnitInfo.UnitType.Npc:	// NPC
                case CommonAI.Zone.UnitInfo.UnitType.BodyProtectNpc:
                    unt = new ComAINPC(u);
                    HudManagerU.Instance.SmallMap.AddUnit(unt);
                    DataMgr.Instance.NPCManager.CheckNpcData(u.ObjectID,u.Info.TemplateID);
                    break;
                case CommonAI.Zone.UnitInfo.UnitType.Monster:	// 怪物
                    unt = new ComAIMonster(u);
                    HudManagerU.Instance.SmallMap.AddUnit(unt);
                    break;
                case CommonAI.Zone.UnitInfo.UnitType.Summon:	// 召唤兽
                    unt = new ComAISummonUnit(u);
                    HudManagerU.Instance.SmallMap.AddUnit(unt);
                    break;
                case CommonAI.Zone.UnitInfo.UnitType.OtherPlayer:	// 玩家
                    unt = new ComAIPlayer(u);
                    HudManagerU.Instance.SmallMap.AddUnit(unt);
                    break;
                // Pets are the only unit type not added to the mini map.
                case CommonAI.Zone.UnitInfo.UnitType.Pet:	// 宠物
                    unt = new Assets.Scripts.Game.Battle.ComAIPet(u);
                    break;
                // Other unit types are logged and produce no cell, so they never reach allUnits.
                default:
                    Debugger.LogError( "BattleClientBase.AddObject:Unhandle Object Type：" + u.Info.UType+" ID: "+ u.TemplateID);
                    break;
            }

            if (unt != null)
            {
                allUnits[obj.ObjectID] = unt;
                unt.Load();

                cell = unt;
            }
        }
        else if (obj is CommonAI.ZoneClient.ZoneSpell)
        {
            if (HasHideType(UnitHideType.Spell))
            {
                AddToUnloadHideList(obj.ObjectID);
                return;
            }

            CommonAI.ZoneClient.ZoneSpell spe = obj as CommonAI.ZoneClient.ZoneSpell;
            ComAICell relate = null;
            ComAICell relate2 = null;

            if (spe.Sender != null)
            {
                relate = GetUnitById(spe.Sender.ObjectID);
            }
            if (spe.Target != null)
            {
                relate2 = GetUnitById(spe.Target.ObjectID);
            }

            // Refine-soul spells are only shown while some visible refine-soul item exists.
            // Otherwise the spell is dropped outright, not deferred, so a later mask change does
            // not bring it back.
            XmdsSpellProperties xsp = spe.Info.Properties as XmdsSpellProperties;
            if (xsp.IsRefineSoul)
            {
                ComAIItem hi = FindCellAs<ComAIItem>(delegate (ComAIItem item)
                  {
                      return !item.IsHide && item.IsRefineSoulItem;
                  });
                if (hi == null)
                {
                    return;
                }
            }

            ComAISpell bsp = new ComAISpell(spe, relate, relate2);
            bsp.Load();
            allUnits[obj.ObjectID] = bsp;

            cell = bsp;
        }
        else if ( obj is CommonAI.ZoneClient.ZoneItem) 
        {
            if (HasHideType(UnitHideType.DropItem))
            {
                AddToUnloadHideList(obj.ObjectID);
                return;
            }

            ComAIItem item = new ComAIItem(obj as CommonAI.ZoneClient.ZoneItem);
            item.Load();
            allUnits[obj.ObjectID] = item;
        
            cell = item;
        }

        if (cell != null)
        {
            CheckAndResetHideUnit(HideType, cell, true);
        }
    }

    /// <summary>
    /// Removes a non-actor cell. A dead unit first destroys its target, then waits the larger of
    /// its death animation's frame count and DeadTimeMS, scaled by 0.001 for RemoveUnit: 800 and
    /// 1500 give 1.5. Other cells are removed at once. IDs not in allUnits, such as the actor or
    /// deferred hidden objects, are ignored.
    /// </summary>
    private void RemoveObject(CommonAI.ZoneClient.ZoneObject obj) {
        ComAICell u = null;
        if (allUnits.TryGetValue(obj.ObjectID, out u))
        {
            // remove the unit
            ComAIUnit cu = u as ComAIUnit;
            if (cu != null && cu.State == ComAIUnit.CellState.Dead)
            {
                if (cu.Target != null)
                {
                    cu.Target.Destroy();
                }

                int ms = u.RUnit.AnimationAction.GetFrameCount(
                        u.RUnit.AnimationAction.GetAnimationName(AnimationAction.Action.DEAD));
                if (ms < cu.ZUnit.Info.DeadTimeMS)
                {
                    ms = cu.ZUnit.Info.DeadTimeMS;
                }

                u.RemoveUnit(ms * 0.001f);
            }
            else {
                u.RemoveUnit(0);
            }

            allUnits.Remove(obj.ObjectID);

            HudManagerU.Instance.SmallMap.RemoveUnit(obj.ObjectID);
            u = null;
        }
    }



    /// <summary>
    /// Wires everything that needs the actor: camera placement, HP, MP and combat HUD bindings, the
    /// attacker notice, the target add and remove handlers, stick, skill bar and keyboard input,
    /// and the interactive helper. It then starts the first-move guide hook.
    /// </summary>
    void ActorLoadOk(GameObject obj)
    {
        mBattleCamera = GameSceneMgr.Instance.SceneCameraNode;
        mBattleCamera.Reset();
        mBattleCamera.Move(_actor.GetU3DPos(), true);

        _actor.OnHPChange += HudManagerU.Instance.HeroInfo.SetUserHP;
        _actor.OnMPChange += HudManagerU.Instance.HeroInfo.SetUserMP;
        _actor.OnCombatStateChangeCB += OnActorCombatStateChange;
        _actor.RegistZoneEvent<XmdsCommon.Message.UnderAttackNotifyB2C>(delegate (ObjectEvent data)
        {
            XmdsCommon.Message.UnderAttackNotifyB2C aData = data as XmdsCommon.Message.UnderAttackNotifyB2C;
            HudManagerU.Instance.HeroInfo.ShowAttackerInfo((int)aData.AttackerInfo.ProType, aData.AttackerInfo.name, aData.AttackerInfo.UnitLv);
        }
        );
        // On a new target, records it for UpdateTargetSkill and fills the target frame by kind.
        // Players get their profession, monsters their frame type, name colour and heir info, pets
        // their icon, and other non-NPC types plain data; NPCs get no frame data. It then
        // subscribes the HP, MP and buff callbacks and replays the target's current buffs into the
        // cleared panel.
        _actor.Target.OnAddTarget += delegate (ComAIUnit unit)
        {

            XmdsUnitProperties prop = unit.ZUnit.Info.Properties as XmdsUnitProperties;
            isCheckedTarget = true;
            unitTarget = unit;

            HudManagerU.Instance.HeroInfo.ChangeTargetFrame(0);

            if (unit.ZUnit.Info.UType == CommonAI.Zone.UnitInfo.UnitType.OtherPlayer)
            {
                int pro = (int)(unit as ComAIPlayer).GetVirtual().GetBaseInfo().ProType;
                HudManagerU.Instance.HeroInfo.ChangeTarget(pro, string.Empty, unit.GetName(), -1, unit.GetLv(), unit.ZUnit.HP, unit.ZUnit.MaxHP, unit.ZUnit.MP, unit.ZUnit.MaxMP,null);
            }
            else if (unit is ComAIMonster)
            {
                ComAIMonster monst = unit as ComAIMonster;

                int monsterType = monst.GetMonsterType();
                HudManagerU.Instance.HeroInfo.ChangeTargetFrame(monsterType);

                // 处理怪物名称的颜色
                int nameColor = -1;
                if(monst != null)
                {
                    nameColor = monst.GetNameColor();
                }

                // 侦听血脉更换时刷新显示
                monst.OnHeirChangeEventHandle = () =>
                {
                    HudManagerU.Instance.HeroInfo.ChangeTargetHeir(monst.GetHeirInfo());
                };
                HudManagerU.Instance.HeroInfo.ChangeTarget(0, prop.HeadIcon, unit.GetName(), nameColor, unit.GetLv(), unit.ZUnit.HP, unit.ZUnit.MaxHP, unit.ZUnit.MP, unit.ZUnit.MaxMP, monst.GetHeirInfo());
            }
            else if(unit.ZUnit.Info.UType == CommonAI.Zone.UnitInfo.UnitType.Pet)
            {
                Assets.Scripts.Game.Battle.ComAIPet monst = unit as Assets.Scripts.Game.Battle.ComAIPet;

                int color = monst.GetNameColor();

                HudManagerU.Instance.HeroInfo.ChangeTarget(0, monst.GetIconName(), monst.GetName(), color, monst.GetLv(), monst.ZUnit.HP, monst.ZUnit.MaxHP, monst.ZUnit.MP, monst.ZUnit.MaxMP, null);
            }
            else if (unit.ZUnit.Info.UType != CommonAI.Zone.UnitInfo.UnitType.Npc)
            {
                HudManagerU.Instance.HeroInfo.ChangeTarget(0, prop.HeadIcon, unit.GetName(), -1, unit.GetLv(), unit.ZUnit.HP, unit.ZUnit.MaxHP, unit.ZUnit.MP, unit.ZUnit.MaxMP,null);
            }

            unit.OnHPChange += HudManagerU.Instance.HeroInfo.SetTargetHP;
            unit.OnMPChange += HudManagerU.Instance.HeroInfo.SetTargetMP;
            unit.OnLaunchBuffCallback += HudManagerU.Instance.BuffUIMgr.ChangeTargetBuff;
            unit.OnStopBuffCallback += HudManagerU.Instance.BuffUIMgr.RemoveTargetBuff;

            HudManagerU.Instance.BuffUIMgr.ResetTargetBuff();

            using (var ls = ListObjectPool<ZoneUnit.BuffState>.AllocAutoRelease())
            {
                unit.ZUnit.GetBuffStatus(ls);

                foreach (ZoneUnit.BuffState st in ls)
                {
                    HudManagerU.Instance.BuffUIMgr.ChangeTargetBuff(st);
                }
            }
        };
        // Mirrors OnAddTarget: drops the monster heir handler, clears the tracked target, resets
        // the frame and OK button, and unsubscribes the same callbacks, so a unit targeted again
        // later is not subscribed twice.
        _actor.Target.OnRemoveTarget += delegate (ComAIUnit unit)
        {
            if (unit is ComAIMonster)
            {
                ComAIMonster monst = unit as ComAIMonster;
                monst.OnHeirChangeEventHandle = null;
            }

            isCheckedTarget = false;
            unitTarget = null;

            HudManagerU.Instance.HeroInfo.RemoveTarget();
            HudManagerU.Instance.SkillBar.ChangeOkBtn(SkillBarHud.OkBtnType.Attack);

            unit.OnHPChange -= HudManagerU.Instance.HeroInfo.SetTargetHP;
            unit.OnMPChange -= HudManagerU.Instance.HeroInfo.SetTargetMP;
            unit.OnLaunchBuffCallback -= HudManagerU.Instance.BuffUIMgr.ChangeTargetBuff;
            unit.OnStopBuffCallback -= HudManagerU.Instance.BuffUIMgr.RemoveTargetBuff;

            HudManagerU.Instance.BuffUIMgr.ResetTargetBuff();
        };

        // The Rocker is registered for finger and pinch input with the value 30; Destroy removes
        // both registrations.
        GameGlobal.Instance.FGCtrl.AddFingerHandler(HudManagerU.Instance.Rocker, 30);
        GameGlobal.Instance.FGCtrl.AddPinchHandler(HudManagerU.Instance.Rocker, 30);

        HudManagerU.Instance.Rocker.OnRockerMove += DoAxis;
        HudManagerU.Instance.Rocker.OnRockerStop += StopMove;

        HudManagerU.Instance.SkillBar.OnSkillBtnDown += OnSkillKeyDown;
        HudManagerU.Instance.SkillBar.OnSkillBtnUp += OnSkillKeyUp;
        HudManagerU.Instance.SkillBar.OnTargetBtnClick += ChangeTarget;
        HudManagerU.Instance.SkillBar.OnNPCTalk += NpcTalk;

        GameGlobal.Instance.FGCtrl.OnMoveKeyDown += DoAxis;
        GameGlobal.Instance.FGCtrl.OnMoveKeyUp += StopMove;
        GameGlobal.Instance.FGCtrl.OnKeyDown += OnKeyboardEvent;
        GameGlobal.Instance.FGCtrl.OnKeyUp += OnKeyboardUpEvent;

        mBattleInterective = new BattleInterective(mZoneLayer, _actor);

        // The guide hook runs with 'guide_move' only while the guide_closed client config is empty
        // and the Lua function exists.
        String funcName = "GlobalHooks.Drama.Start";
        string guideClosed = DataMgr.Instance.UserData.GetClientConfig("guide_closed");
        if (string.IsNullOrEmpty(guideClosed) && LuaScriptMgr.Instance.IsFuncExists(funcName))
        {
            LuaScriptMgr.Instance.CallLuaFunction(funcName, "guide_move");
        }
    }

    /// <summary>
    /// Decoration changes always reach the region manager, and reach DecorationMgr once it exists.
    /// </summary>
    void DoDecorationChanged(CommonAI.ZoneClient.ZoneEditorDecoration ed) {
        DataMgr.Instance.RegionManager.OnDecorationChanged(ed);
        if (mDecoMgr != null){
            mDecoMgr.OnStateChange(ed);
        }
    }

    /// <summary>
    /// Dispatches zone events. Sync and pong events return at once. Chat and script command
    /// messages of the form 'Name|a,b' call the Lua function GlobalHooks.Name with the string
    /// arguments 'a' and 'b'. Text with no bar or more than one bar is ignored, as is a name with
    /// no such function.
    /// </summary>
    void OnEventHandler(CommonAI.Zone.Event e)
    {
        if (e is CommonAI.Zone.SyncPosEvent || e is CommonAI.Zone.Pong) {
            return;
        }

        if (e is CommonAI.Zone.ChatEvent) {
            CommonAI.Zone.ChatEvent chatEvt = e as CommonAI.Zone.ChatEvent;

            string[] strs = chatEvt.Message.Split('|');
            if (strs.Length == 2) {
                System.Object[] args = strs[1].Split(',');
                string funcName = "GlobalHooks." + strs[0];
                if (LuaScriptMgr.Instance.IsFuncExists(funcName)) {
                    LuaScriptMgr.Instance.CallLuaFunction(funcName, args);
                }
            }
        }
        else if (e is CommonAI.Zone.ClientEvent)
        {
        }
        else if (e is CommonAI.Zone.ZoneEvent) {

            if (e is CommonAI.Zone.BubbleTalkEvent)
            {
                CommonAI.Zone.BubbleTalkEvent btte = e as CommonAI.Zone.BubbleTalkEvent;

                if (btte.TalkInfos != null)
                {
                    foreach (CommonAI.Zone.BubbleTalkEvent.TalkInfo info in btte.TalkInfos)
                    {
                        if (info.TalkDelayTimeMS > 0)
                        {
                            // Delayed bubbles run as a coroutine on GameGlobal, and the talker is
                            // looked up when the delay ends, so a unit that left meanwhile is
                            // skipped; 1500 ms becomes a 1.5 s wait.
                            GameGlobal.Instance.StartCoroutine(WaitForSeconds(info.TalkDelayTimeMS / 1000f, () =>
                            {
                                ComAIUnit talker = GetUnitById(info.TalkUnit) as ComAIUnit;
                                if (talker != null)
                                {
                                    talker.AddBubbleChat(info.TalkContent, info.TalkKeepTimeMS / 1000f);
                                }
                            }));
                        }
                        else
                        {
                            ComAIUnit talker = GetUnitById(info.TalkUnit) as ComAIUnit;
                            if (talker != null)
                            {
                                talker.AddBubbleChat(info.TalkContent, info.TalkKeepTimeMS / 1000f);
                            }
                        }
                    }
                }
            }
            else if (e is CommonAI.Zone.AddEffectEvent)
            {
                if (battleManager != null)
                {
                    CommonAI.Zone.AddEffectEvent ve = e as CommonAI.Zone.AddEffectEvent;
                    // Effect positions arrive in zone coordinates and are converted and
                    // height-adjusted before the effect plays.
                    Vector3 vpos = battleManager.GetU3DPosByUnitCell(ve.x, ve.y);
                    vpos = battleManager.AdjustHeight(vpos);
                    EffectPlayer.PlayEffect(ve.effect, null, vpos, 0, false, true, false);
                }
            }
            else if (e is CommonAI.Zone.SyncEnvironmentVarEvent)
            {
                // Environment variable syncs are passed to listeners as a dictionary with 'key'
                // and 'value'.
                CommonAI.Zone.SyncEnvironmentVarEvent env = e as CommonAI.Zone.SyncEnvironmentVarEvent;
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("key", env.Key);
                param.Add("value", env.Value);
                EventManager.Fire("Event.EnvironmentVarChange", new object[] { param });
            }
            else if (e is CommonAI.Zone.DoScriptEvent) {
            } else if (e is CommonAI.Zone.ScriptCommandEvent) {
                CommonAI.Zone.ScriptCommandEvent scp = e as CommonAI.Zone.ScriptCommandEvent;
                string[] strs = scp.message.Split('|');
                if (strs.Length == 2) {
                    System.Object[] args = strs[1].Split(',');
                    string funcName = "GlobalHooks." + strs[0];
                    if (LuaScriptMgr.Instance.IsFuncExists(funcName)) {
                        LuaScriptMgr.Instance.CallLuaFunction(funcName, args);
                    }
                }
            } else if (e is CommonAI.ZoneClient.LockActorEvent) {
                CommonAI.ZoneClient.LockActorEvent lockEvt = e as CommonAI.ZoneClient.LockActorEvent;
                OnLockActorEvent(lockEvt);
            }
            else if (e is XmdsCommon.Message.ScriptAddUnitEventsB2C)
            {
                XmdsCommon.Message.ScriptAddUnitEventsB2C add = e as XmdsCommon.Message.ScriptAddUnitEventsB2C;
                OnScriptAddUnitEvent(add);
            }
            else if (e is XmdsCommon.Message.ScriptRemoveUnitEventsB2C)
            {
                XmdsCommon.Message.ScriptRemoveUnitEventsB2C rm = e as XmdsCommon.Message.ScriptRemoveUnitEventsB2C;
                OnScriptRemoveUnitEvents(rm);
            }else if (e is XmdsCommon.Message.PlaySoundEventB2CForAll) {
                XmdsCommon.Message.PlaySoundEventB2CForAll se = e as XmdsCommon.Message.PlaySoundEventB2CForAll;
                XmdsSoundManager.GetXmdsInstance().PlaySound(se.SoundName, false, false);
            }
            else if (e is CommonAI.ZoneClient.SyncFlagsEvent && mDecoMgr != null)
            {
                // A flags sync reloads the decorations, once DecorationMgr exists.
                mDecoMgr.LoadDecos();
            }
        }
    }

    /// <summary>
    /// Coroutine that waits the given seconds in scaled game time, then runs the callback if one
    /// was given.
    /// </summary>
    IEnumerator WaitForSeconds(float time, System.Action callback)
    {
        yield return new UnityEngine.WaitForSeconds(time);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// On a lock event, disables any GrayscaleEffect on the main camera and plays the scene's BGM.
    /// </summary>
    protected void OnLockActorEvent(CommonAI.ZoneClient.LockActorEvent evt) {
        GrayscaleEffect gray = Camera.main.GetComponent<GrayscaleEffect>() as GrayscaleEffect;
        if (gray != null) {
            gray.enabled = false;
        }
        XmdsSoundManager.GetXmdsInstance().PlayBGM(battleLoader.mSceneData.BGM);
    }
    protected void OnScriptAddUnitEvent(XmdsCommon.Message.ScriptAddUnitEventsB2C evt)
    {
        DataMgr.Instance.NPCManager.AddNPC(evt.ObjectID, evt.TemplateID, evt.X, evt.Y);
    }
    protected void OnScriptRemoveUnitEvents(XmdsCommon.Message.ScriptRemoveUnitEventsB2C evt)
    {
        DataMgr.Instance.NPCManager.RemoveNPC(evt.ObjectID);
    }

    /// <summary>
    /// Detaches the layer from the navigator and drops mZoneLayer; Destroy calls this first.
    /// </summary>
    protected virtual void OnLayerOver() {
        if (navi)
        {
            navi.layer = null;
        }
        mZoneLayer = null;
    }

    /// <summary>
    /// Payload carried through a seek to EndActorPosition. Type 1 talks to ObjId, or to the nearest
    /// unit of TmpId when ObjId is 0; 2 does nothing; 3 starts auto-fight. param holds optional
    /// string extras such as shop_code or monsters.
    /// </summary>
    class MoveData
    {
        public int Type = 0;
        public uint ObjId = 0;
        public int TmpId = 0;
        public object param;
    }

    /// <summary>
    /// Decides whether the main cooldown is drawn. It is hidden while the skill is casting, in use
    /// or stopping either, while a manually cancellable skill is the actor's current action, and
    /// for skills whose cooldown runs with the action.
    /// </summary>
    bool ShowSkillCD(ZoneUnit.SkillState state)
    {
        bool isShow = true;

        // 梯云纵  增益魔法  唤魔术使用以后是不显示CD时间的
        if (state.ActiveState == SkillActiveState.Casting || state.ActiveState == SkillActiveState.Using
            || state.ActiveState == SkillActiveState.CastingStop || state.ActiveState == SkillActiveState.UsingStop)
        {
            isShow = false;
        }

        // 可被手动调用取消施法或者存续效果的效果，在执行时不显示CD 例如：技能（魔女怒气） 
        if (state.Data.IsManuallyCancelable == true)
        {
            ZoneUnit.ISkillAction nS = client.Actor.CurrentSkillAction;
            if (nS != null)
            {
                if (nS.SkillData.ID == state.Data.ID)
                {
                    // 当前正在执行的技能就是本技能 不显示CD
                    isShow = false;
                }
            }
        }

        // 状态是保持的 
        if (state.Data.IsCoolDownWithAction == true)
        {
            isShow = false;
        }

        return isShow;
    }

    private enum ATKMODESTATE
    {
        IDLE = 0,
        MOVE = 1,
        ATTACK = 2
    }

    private enum ACTIONMODE
    {
        NORMALMODE = 0,
        ATTACKMODE = 1,
        SEEKMODE = 2
    }

    /// <summary>
    /// Flags combined into HideType: single bits each name one kind of body or effect, and the
    /// composites below are their unions.
    /// </summary>
    public enum UnitHideType : int
    {
        None = 0,
        Actor = 0x1,
        OtherPlayer = 0x2,
        Npc = 0x4,
        Monster = 0x8,
        Pet = 0x10,
        Summon = 0x10000,

        Spell = 0x20,
        DropItem = 0x20000,

        ActorEffect = 0x40,
        OtherPlayerEffect = 0x80,
        MonsterEffect = 0x100,
        NpcEffect = 0x200,
        PetEffect = 0x400,
        SummonEffect = 0x40000,
        SceneEffect = 0x800,

        ActorInfoBar = 0x1000,

        NonActor_InfoBar = 0x2000,

        ActorText = 0x4000,
        NonActor_Text = 0x8000,
        /// <summary>
        /// AllPlayer is Actor | OtherPlayer, 0x1 | 0x2.
        /// </summary>
        AllPlayer = 0x3,
        ActorEfx = 0x80000,
        OtherPlayerEfx = 0x100000,
        AllPlayerEfx = 0x180000,
        /// <summary>
        /// NonPlayer_Unit is Npc, Monster, Pet, Spell, Summon and DropItem: 0x3C + 0x30000 =
        /// 0x3003C. AllUnit adds AllPlayer for 0x3003F.
        /// </summary>
        NonPlayer_Unit = 0x3003C,
        AllUnit = 0x3003F,
        /// <summary>
        /// NonActor_UnitEffect sums the other units' effects: 0x80 + 0x100 + 0x200 + 0x400 +
        /// 0x40000 = 0x40780. AllUnitEffect adds ActorEffect 0x40, and AllEffect also adds
        /// SceneEffect 0x800.
        /// </summary>
        NonActor_UnitEffect = 0x40780,
        AllUnitEffect = 0x407C0,
        AllEffect = 0x40FC0,
        /// <summary>
        /// All is int.MaxValue, every bit except the sign bit.
        /// </summary>
        All = 0x7FFFFFFF,
    }


    /// <summary>
    /// Tears the battle down. It detaches the layer, hides the dimmer, unsubscribes the named
    /// events and clears the camera. It then unhooks and disposes the actor, disposes and clears
    /// every cell and effect, and releases decorations, regions, touch, the interactive helper and
    /// the navigator. Last, it removes the stick, skill bar, target frame and keyboard handlers.
    /// HideType keeps its value, and the deferred ID set is only cleared at the next OnLayerInit.
    /// </summary>
    public virtual void Destroy() {

        OnLayerOver();
        OnHideNGUIDimmer(new EventManager.ResponseData());

        EventManager.Unsubscribe("Event.ShowNGUIDimmer", OnShowNGUIDimmer);
        EventManager.Unsubscribe("Event.HideNGUIDimmer", OnHideNGUIDimmer);
        EventManager.Unsubscribe("Event.SeekPoint", OnRecvSeekPoint);
        EventManager.Unsubscribe("Event.TryNpcTalk", TryNpcTalk);
        EventManager.Unsubscribe("Event.ActorStopSeek", OnActorStopSeek);
        EventManager.Unsubscribe("Event.BossInfo.RankRequest", OnActerBossInfoRequest);

        if (mBattleCamera)
        {
            mBattleCamera.Clear();
        }

        if (_actor != null) {

            _actor.ZUnit.OnStartPickObject -= OnStartPickObject;
            _actor.ZUnit.OnStopPickObject -= OnStopPickObject;
            _actor.ZUnit.OnSkillChanged -= OnSkillChanged;

            _actor.OnPositonChange = null;
            _actor.OnHPChange -= HudManagerU.Instance.HeroInfo.SetUserHP;
            _actor.OnMPChange -= HudManagerU.Instance.HeroInfo.SetUserMP;
            _actor.OnCombatStateChangeCB -= OnActorCombatStateChange;
            _actor.UnRegisterAllEvents();
            _actor.Dispose();
            _actor = null;
        }
        
        // Each cell is disposed before the map is cleared, so no cell is left undisposed once
        // allUnits is empty.
        if (allUnits != null) {
            foreach (ComAICell u in allUnits.Values) {
                u.Dispose();
            }
            allUnits.Clear();
        }
        EffectPlayer.ClearEffect();

        if (mDecoMgr != null) {
            mDecoMgr.Clear();
        }

        DataMgr.Instance.RegionManager.Dispose();

        if (mSceneTouch != null) {
            mSceneTouch.OnUnitSelected -= OnUnitSelected;
            mSceneTouch.OnMapTouch -= OnMapTouch;
            mSceneTouch.OnPinchMoveEvent -= OnPinchMove;
            mSceneTouch.OnPinchEndEvent -= OnPinchEnd;
            mSceneTouch.Destroy();
            mSceneTouch = null;
        }

        if (mBattleInterective != null) {
            mBattleInterective.Destroy();
            mBattleInterective = null;
        }

        battleLoader = null;
        unitTarget = null;

        if (navi) {
            navi.Destory();
            navi = null;
        }

        GameGlobal.Instance.FGCtrl.RemoveFingerHandler(HudManagerU.Instance.Rocker);
        GameGlobal.Instance.FGCtrl.RemovePinchHandler(HudManagerU.Instance.Rocker);

        HudManagerU.Instance.Rocker.OnRockerMove -= DoAxis;
        HudManagerU.Instance.Rocker.OnRockerStop -= StopMove;

        //技能处理//
        HudManagerU.Instance.SkillBar.OnSkillBtnDown -= OnSkillKeyDown;
        HudManagerU.Instance.SkillBar.OnSkillBtnUp -= OnSkillKeyUp;
        HudManagerU.Instance.SkillBar.OnTargetBtnClick -= ChangeTarget;
        HudManagerU.Instance.SkillBar.OnNPCTalk -= NpcTalk;

        HudManagerU.Instance.HeroInfo.OnTargetTouch -= OnTargetUITouch;

        GameGlobal.Instance.FGCtrl.OnMoveKeyDown -= DoAxis;
        GameGlobal.Instance.FGCtrl.OnMoveKeyUp -= StopMove;
        GameGlobal.Instance.FGCtrl.OnKeyDown -= OnKeyboardEvent;
        GameGlobal.Instance.FGCtrl.OnKeyUp -= OnKeyboardUpEvent;
    }
}
