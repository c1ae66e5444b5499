/*
 * Drives the on-screen portrait panels for the player's own hero and for the currently selected
 * target, both built from one GUI layout file. Two UnitInfo instances share that layout root: a
 * Left one bound to the hero controls and a Right one bound to the target controls, each finding
 * its widgets by edit name. The hero side is filled from DataMgr user data at construction and
 * then kept current through the observer Notify overloads and the EventManager subscriptions made
 * in Init. The target side is driven only through the public api methods called from outside, such
 * as ChangeTarget, SetTargetHP and RemoveTarget. The flags mIsTargetRemove and mIsHeroInfoShow
 * together decide when the target frame may be visible, and Clear(true) undoes the subscriptions
 * and observer attachments before a relogin.
 */
using UnityEngine;
using CommonUnity3D.UGUIEditor.UI;
using System;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIAction;
using XmdsCommon.Message;
using System.Collections.Generic;

/// <summary>
/// Implements three observer interfaces so the user, team and flag subjects can call back into the
/// matching Notify overload once InitHeroInfo attaches this instance to them.
/// </summary>
public class HeroInfoHudU : DisplayNode, IObserver<FlagPushData>, IObserverExt<TeamData>, IObserver<UserData>
{
    // DisplayNode.UserData is a string; this makes UserData.NotiFyStatus below name the data class.
    private static global::UserData UserData { get { return DataMgr.Instance.UserData; } }
    /// <summary>
    /// Root of the loaded heroinfo layout; both UnitInfo instances search it by edit name, and
    /// callers reach it through Root.
    /// </summary>
    HZRoot mRoot;
    UnitInfo mHeroInfo;
    UnitInfo mTargetInfo;

    /// <summary>
    /// Mirrors whether the function entry menu is open; only the open and close event handlers
    /// change it, and OnHeroTouch reads it to choose which event to fire.
    /// </summary>
    bool mIsEntryMenuOpen;
    /// <summary>
    /// True while the hero panel is hidden, because ShowHeroInfo stores the negation of its
    /// argument; ChangeTarget shows the target frame only when this is false.
    /// </summary>
    bool mIsHeroInfoShow;
    /// <summary>
    /// Starts true so no target frame appears before the first ChangeTarget; ChangeTarget clears it
    /// and RemoveTarget sets it again.
    /// </summary>
    bool mIsTargetRemove = true;

    public delegate void OnTargetTouchEvent();

    public HeroInfoHudU() : base(string.Empty)
    {
        Init();
    }

    /// <summary>
    /// Raised when the target portrait or the target menu button is touched; Clear sets it to null
    /// so handlers added before a clear stop firing.
    /// </summary>
    public event OnTargetTouchEvent OnTargetTouch;
    public HZRoot Root { get { return mRoot; } }

    /// <summary>
    /// The order matters: the layout is loaded and registered first, and the UnitInfo instances are
    /// built only afterwards because they search mRoot for their controls.
    /// </summary>
    void Init()
    {
        XmdsUISystem.SetNodeFullScreenSize(this);
        Enable = false;
        EnableChildren = true;
        // The as cast yields null when the loaded node is not an HZRoot, in which case nothing is
        // added as a child.
        mRoot = XmdsUISystem.CreateFromFile("xml/hud/heroinfo.gui.xml") as HZRoot;
        if (null != mRoot)
        {
            AddChild(mRoot);
        }
        HudManagerU.Instance.InitAnchorWithNode(mRoot, 3);
        HudManagerU.Instance.AddHudUI(mRoot, "HeroInfoHud");
        // The hero side is built before the target side, and it attaches the observers at its end,
        // so any Notify callback finds mHeroInfo already created.
        InitCompmont();
        EventManager.Subscribe("Event.Menu.CloseFuncEntryMenuCb", OnCloseFuncEntryMenu);
        EventManager.Subscribe("Event.Menu.OpenFuncEntryMenu", OnOpenFuncEntryMenu);
        EventManager.Subscribe("Event.Menu.ClosePKSelectMenu", OnClosePKSelectMenu);
        EventManager.Subscribe("Event.ShowPetInfoGuage", ShowPetGauge);
        EventManager.Subscribe("Event.HeroFlagShow", ShowHeroFlag);
        EventManager.Subscribe("Event.Menu.OnMenuClickFromLua", OnMenuClickFromLua);
    }

    /// <summary>
    /// Closing restores the skill info on the skill bar and opening hides it, keeping
    /// mIsEntryMenuOpen in step with the menu.
    /// </summary>
    public void OnCloseFuncEntryMenu(EventManager.ResponseData res)
    {
        mIsEntryMenuOpen = false;
        SkillBarHud.GetInstance().ShowSkillInfo(true);
    }
    public void OnOpenFuncEntryMenu(EventManager.ResponseData res)
    {
        mIsEntryMenuOpen = true;
        SkillBarHud.GetInstance().ShowSkillInfo(false);
    }

    /// <summary>
    /// A menu click coming from Lua is handled exactly like a touch on the hero, so it toggles the
    /// function entry menu.
    /// </summary>
    public void OnMenuClickFromLua(EventManager.ResponseData res)
    {
        OnHeroTouch();
    }

    /// <summary>
    /// The payload at data[1] carries a closetype string; "1" unchecks the pet-model toggle and any
    /// other value, null included, unchecks the PK toggle, so the toggle pressed in UnitInfo.Init
    /// does not stay checked once its menu closes.
    /// </summary>
    public void OnClosePKSelectMenu(EventManager.ResponseData res)
    {
        Dictionary<object, object> data = (Dictionary<object, object>)res.data[1];
        string closeType = (string)data["closetype"];
        if (closeType != null && closeType == "1")
            mHeroInfo.SetPetModelButton(false);
        else
            mHeroInfo.SetPKButton(false);
    }

    void InitCompmont()
    {
        InitHeroInfo();
        InitTargetInfo();
    }
    void InitHeroInfo()
    {
        // The Left type makes UnitInfo bind to the hero-side controls and also look up the pet,
        // PK, VIP and fight power widgets.
        mHeroInfo = new UnitInfo(UnitInfo.Type.Left, mRoot);
        mHeroInfo.OnFrameTouch = OnHeroFrameTouch;
        mHeroInfo.ChangePro(DataMgr.Instance.UserData.Pro);
        mHeroInfo.SetName(DataMgr.Instance.UserData.Name, DataMgr.Instance.UserData.Pro, -1);
        mHeroInfo.SetLevel(DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.LEVEL));
        mHeroInfo.SetVip(DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.VIP));
        // ignoreEffect is true here so the first value is written straight into the label without
        // the rising fight power animation.
        mHeroInfo.SetFightPower(DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.FIGHTPOWER), true);
        mHeroInfo.SetHP(DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.HP), DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.MAXHP));
        mHeroInfo.SetMP(DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.MP), DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.MAXMP));
        mHeroInfo.ChangeModel(DataMgr.Instance.UserData.TryToGetIntAttribute(UserData.NotiFyStatus.PKMODEL));
        // Uses the same flag id that the FlagPushData Notify overload watches, so the red point
        // starts in the state the later notifications keep updating.
        mHeroInfo.SetVipFlag(DataMgr.Instance.FlagPushData.GetFlagState(1500));
        // A null or empty pet id hides the pet canvas; any other id shows it and requests the pet
        // details, the same rule the PETID branch of the user Notify applies.
        string petId = DataMgr.Instance.UserData.GetAttribute(UserData.NotiFyStatus.PETID) as string;
        if (petId == null || petId == string.Empty)
            mHeroInfo.HidePetInfo();
        else
            mHeroInfo.GetPetInfoFromServer(petId);

        // Attaching comes after the initial values are written, so every later change reaches the
        // hero panel only through the Notify overloads.
        DataMgr.Instance.UserData.AttachObserver(this);
        DataMgr.Instance.TeamData.AttachObserver(this);
        DataMgr.Instance.FlagPushData.AttachObserver(this);
    }

    void InitTargetInfo()
    {
        mTargetInfo = new UnitInfo(UnitInfo.Type.Right, mRoot);
        // Touches on the target portrait or menu button are forwarded to the public OnTargetTouch
        // event.
        mTargetInfo.OnFrameTouch = OnTargtTouch;
        // The target frame stays hidden until ChangeTarget supplies a target.
        mTargetInfo.ShowInfo(false);
    }

    void ShowPetGauge(EventManager.ResponseData res)
    {
        // The payload must hold PetHP and PetMaxHP as boxed ints; PetLv is optional and the pet
        // level label is left unchanged when it is absent.
        Dictionary<string, object> data = (Dictionary<string, object>)res.data[1];
        int petHP = (int)data["PetHP"];
        int petMaxHP = (int)data["PetMaxHP"];

        mHeroInfo.ShowPetGauge(petHP, petMaxHP);
        if (data.ContainsKey("PetLv"))
        {
            int petLv = (int)data["PetLv"];
            mHeroInfo.SetPetLevel(petLv);
        }
    }

    void HidePetInfo(EventManager.ResponseData res)
    {
        mHeroInfo.HidePetInfo();
    }

    /// <summary>
    /// The payload's visible flag shows or hides the lb_bj_head label on the hero panel.
    /// </summary>
    void ShowHeroFlag(EventManager.ResponseData res)
    {
        Dictionary<object, object> data = (Dictionary<object, object>)res.data[1];
        bool visible = (bool)data["visible"];
        HZLabel newicon = mRoot.FindChildByEditName<HZLabel>("lb_bj_head");
        newicon.Visible = visible;
    }
    /// <summary>
    /// The flag is not changed here: OnOpenFuncEntryMenu is subscribed to the same open event name
    /// fired below, while closing waits for the separate CloseFuncEntryMenuCb event before clearing
    /// it.
    /// </summary>
    void OnHeroTouch()
    {
        if (mIsEntryMenuOpen)
        {
            EventManager.Fire("Event.Menu.CloseFuncEntryMenu", new Dictionary<string, string>());
        }
        else
        {
             EventManager.Fire("Event.Menu.OpenFuncEntryMenu", new Dictionary<string, string>());
        }
    }
    /// <summary>
    /// Touching the hero portrait opens the character screen.
    /// </summary>
    void OnHeroFrameTouch()
    {
        EventManager.Fire("Event.Menu.OpenCharacter", new Dictionary<string, string>());
    }

    void OnTargtTouch()
    {
        if (OnTargetTouch != null)
        {
            OnTargetTouch();
        }
    }
    #region FlagNotify
    /// <summary>
    /// The status is compared for equality with 1500 rather than tested as a bit, so every other
    /// flag notification is ignored.
    /// </summary>
    public bool Notify(long status, FlagPushData subject)
    {
        
        if (status == 1500)
        {
            int flagNum = subject.GetFlagState((int)status);
            mHeroInfo.SetVipFlag(flagNum);
        }

        return false;
    }
    public void BeforeDetach(FlagPushData subject) { }
    public void BeforeAttach(FlagPushData subject) { }
    #endregion
    #region UserNotify
    /// <summary>
    /// status is a bit mask and each set bit refreshes only its own control, so one call can update
    /// several; for example LEVEL plus HP runs SetLevel and SetHP and leaves the rest untouched,
    /// and an HP bit also rereads MAXHP.
    /// </summary>
    public bool Notify(long status, UserData subject)
    {
        //职业变化
        if ((status & (long)UserData.NotiFyStatus.PRO) != 0)
        {
            mHeroInfo.ChangePro(subject.Pro);
        }
        //等级变化
        if ((status & (long)UserData.NotiFyStatus.LEVEL) != 0)
        {
            mHeroInfo.SetLevel(subject.TryToGetIntAttribute(UserData.NotiFyStatus.LEVEL));
        }
        //战斗力变化
        if ((status & (long)UserData.NotiFyStatus.FIGHTPOWER) != 0)
        {
            // ignoreEffect is false here, so a rise in fight power plays the animation before the
            // label changes.
            mHeroInfo.SetFightPower(subject.TryToGetIntAttribute(UserData.NotiFyStatus.FIGHTPOWER), false);
        }
        //生命改变
        if ((status & (long)UserData.NotiFyStatus.HP) != 0)
        {
            mHeroInfo.SetHP(subject.TryToGetIntAttribute(UserData.NotiFyStatus.HP), subject.TryToGetIntAttribute(UserData.NotiFyStatus.MAXHP));
        }
        //内力改变
        if ((status & (long)UserData.NotiFyStatus.MP) != 0)
        {
            mHeroInfo.SetMP(subject.TryToGetIntAttribute(UserData.NotiFyStatus.MP), subject.TryToGetIntAttribute(UserData.NotiFyStatus.MAXMP));
        }
        //PK模式改变
        if ((status & (long)UserData.NotiFyStatus.PKMODEL) != 0)
        {
            mHeroInfo.ChangeModel(subject.TryToGetIntAttribute(UserData.NotiFyStatus.PKMODEL));
        }
        //宠物模式改变
        if ((status & (long)UserData.NotiFyStatus.PETAIMODEL) != 0)
        {
            mHeroInfo.ChangePetModel(subject.TryToGetIntAttribute(UserData.NotiFyStatus.PETAIMODEL));
        }
        if ((status & (long)UserData.NotiFyStatus.PETID) != 0)
        {
            string petId = subject.GetAttribute(UserData.NotiFyStatus.PETID) as string;
            if (petId == null || petId == string.Empty)
                mHeroInfo.HidePetInfo();
            else
                mHeroInfo.GetPetInfoFromServer(petId);
        }
        //vip改变
        if ((status & (long)UserData.NotiFyStatus.VIP) != 0)
        {
            mHeroInfo.SetVip(subject.TryToGetIntAttribute(UserData.NotiFyStatus.VIP));
        }
        return false;
    }
    public void BeforeDetach(UserData subject) { }
    public void BeforeAttach(UserData subject) { }
    #endregion

    #region TeamNotify
    /// <summary>
    /// status and opt are ignored; every team notification recomputes whether the team leader icon
    /// is shown from IsLeader.
    /// </summary>
    public void Notify(long status, TeamData subject, object opt)
    {
        MenuBaseU.SetVisibleUENode(mRoot, "ib_teamleader", subject.IsLeader());
    }
    #endregion
    #region api
    /// <summary>
    /// Updates the hero HP gauge, writes the new HP back into user data and then toggles the
    /// full-screen low HP effect.
    /// </summary>
    public void SetUserHP(int oldHP, int newHP, int maxHP)
    {
        mHeroInfo.SetHP(newHP, maxHP);

        DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.HP, newHP, true);


        // The effect shows only for a living hero at or below a tenth of max HP: 90 of 1000 gives
        // 0.09 and shows it, while 150 of 1000 or an HP of 0 hides it.
        if (newHP > 0 && (float)newHP / maxHP <= 0.1)
        {
            FullScreenEffect.Instance.ShowLowHPEffect();
        }
        else
        {
            FullScreenEffect.Instance.HideLowHPEffect();
        }
    }
    public void SetUserMP(int oldMP, int newMP, int maxMP)
    {
        mHeroInfo.SetMP(newMP, maxMP);

        DataMgr.Instance.UserData.SetAttribute(UserData.NotiFyStatus.MP, newMP, true);
    }
    public void SetTargetHP(int oldHP, int newHP, int maxHP)
    {
        mTargetInfo.SetHP(newHP, maxHP);
    }
    public void SetTargetMP(int oldMP, int newMP, int maxMP)
    {
        mTargetInfo.SetMP(newMP, maxMP);
    }
    /// <summary>
    /// 设置目标技能显示
    /// </summary>
    /// <param name="mVisible"></param>
    public void SetTargetSkillVisible(bool mVisible)
    {
        mTargetInfo.SetTargetSkillProgressActive(mVisible);
    }
    /// <summary>
    /// 设置目标技能进度
    /// </summary>
    /// <param name="percent"></param>
    /// <param name="name"></param>
    public void SetTargetSkillProgress(float percent, string name)
    {
        mTargetInfo.SetTargetSkillInfo(percent, name);
    }

    public void SetTargetShieldVisible(bool mVisible)
    {
        mTargetInfo.SetTargetShieldProgressActive(mVisible);
    }

    public void SetTargetShieldProgress(int sp,int maxsp)
    {
        mTargetInfo.SetTargetShieldInfo(sp, maxsp);
    }

    /// <summary>
    /// With a shield the shield bar takes the middle slot and the skill bar the lower one; without
    /// it the shield bar is hidden and the skill bar moves up into the middle slot.
    /// </summary>
    public void SetSkillShieldPos(bool existShield)
    {
        mTargetInfo.SetSkillShieldPos(existShield);
    }


    /// <summary>
    /// A pro of 0 takes the portrait from the head image name, any other value from the profession;
    /// namecolor is passed to SetName, where -1 picks the profession color and other values a
    /// quality color.
    /// </summary>
    public void ChangeTarget(int pro, string head, string name, int namecolor, int level, int curHP, int maxHP, int curMP, int maxMP, MonsterVisibleDataB2C.HeirInfo heir)
    {
        mIsTargetRemove = false;

        if (pro == 0)
        {
            mTargetInfo.ChangeHead(head);
        }
        else
        {
            mTargetInfo.ChangePro(pro);
        }
        mTargetInfo.SetLevel(level);
        mTargetInfo.SetName(name, pro, namecolor);
        mTargetInfo.SetHP(curHP, maxHP);
        mTargetInfo.SetMP(curMP, maxMP);
        //传承器
        if (heir != null)
        {
            mTargetInfo.SetHaterVisible(true);
            // The heir's ProType number, as a string, becomes the image file name for the heir
            // portrait.
            mTargetInfo.SetHater(((int)heir.ProType).ToString(), heir.Name);
        }
        else
        {
            mTargetInfo.SetHaterVisible(false);
        }

        //如果战斗UI没有展开目标任然隐藏
        mTargetInfo.ShowInfo(!mIsHeroInfoShow);

    }

    /// <summary>
    /// Repeats the heir block of ChangeTarget so the heir display can change without resending the
    /// whole target.
    /// </summary>
    public void ChangeTargetHeir(MonsterVisibleDataB2C.HeirInfo heir)
    {
        if (heir != null)
        {
            mTargetInfo.SetHaterVisible(true);
            mTargetInfo.SetHater(((int)heir.ProType).ToString(), heir.Name);
        }
        else
        {
            mTargetInfo.SetHaterVisible(false);
        }
    }

    /// <summary>
    /// The type is mapped to a frame image inside UnitInfo.SetFrame.
    /// </summary>
    public void ChangeTargetFrame(int type)
    {
        mTargetInfo.SetFrame(type);
    }
    /// <summary>
    /// Setting the flag after hiding means a later ShowHeroInfo(true) keeps the target frame hidden
    /// until ChangeTarget runs again.
    /// </summary>
    public void RemoveTarget()
    {
        mTargetInfo.ShowInfo(false);
        mIsTargetRemove = true;
    }
    public void ShowAttackerInfo(int head, string name, int level)
    {
        mHeroInfo.ShowAttackerInfo(head, name, level);
    }
    public void HideAttackerInfo()
    {
        mHeroInfo.HideAttcker();
    }

    /// <summary>
    /// The target, touch handlers and attacker info are always reset; only a relogin also
    /// unsubscribes events and detaches from the data subjects, so this instance stops receiving
    /// those callbacks.
    /// </summary>
    public void Clear(bool reLogin)
    {
        RemoveTarget();
        OnTargetTouch = null;
        if (mHeroInfo != null)
        {
            mHeroInfo.HideAttcker();
        }

        if (reLogin)
        {
            EventManager.Unsubscribe("Event.Menu.ClosePKSelectMenu", OnClosePKSelectMenu);
            EventManager.Unsubscribe("Event.ShowPetInfoGuage", ShowPetGauge);
            EventManager.Unsubscribe("Event.HeroFlagShow", ShowHeroFlag);

            EventManager.Unsubscribe("Event.Menu.OnMenuClickFromLua", OnMenuClickFromLua);

            DataMgr.Instance.UserData.DetachObserver(this);
            DataMgr.Instance.TeamData.DetachObserver(this);
            DataMgr.Instance.FlagPushData.DetachObserver(this);
        }
    }

    /// <summary>
    /// visible true shows the hero panel and brings back the target frame only if a target is still
    /// set; visible false hides both, and the stored flag becomes the opposite of visible.
    /// </summary>
    public void ShowHeroInfo(bool visible)
    {
        mIsHeroInfoShow = !visible;
        mHeroInfo.ShowInfo(visible);
        if (visible)
        {
            mTargetInfo.ShowInfo(!mIsTargetRemove);
        }
        else
        {
            mTargetInfo.ShowInfo(false);
        }
    }
    #endregion
    /// <summary>
    /// One side of the HUD: Type chooses which named controls it binds to, and only the Left side
    /// looks up the pet, PK, pet-model, VIP and fight power widgets, so methods using them return
    /// early or act on the Left side.
    /// </summary>
    private class UnitInfo
    {
        public delegate void OnFrameTouchEvent();
        public OnFrameTouchEvent OnFrameTouch;
        public enum Type
        {
            Left,
            Right,
        }
        Type mType;
        HZRoot mRoot;
        HZCanvas mFrame;
        HZGauge mHP;
        HZGauge mMP;
        HZGauge mMp2;
        HZImageBox mFace;
        HZLabel mName;
        HZLabel mLevel;
        HZImageBox mVipIcon;
        HZImageBox mVipNum;
        HZLabel mFightPower;
        HZImageBox mUPFPefc;
        HZImageBox mMpStrip;
        HZCanvas mHater;

        HZToggleButton mRolePK;
        HZToggleButton mPtmodel;
        HZCanvas mTargetSkillProgressCvs;
        HZCanvas mTargetShieldProgressCvs;
        HZGauge mTargetSillGage;
        HZGauge mTargetShieldGage;

        /// <summary>
        /// 技能攻击存在护盾三个技能框的中间位置
        /// </summary>
        Vector3 mTargetPosMiddle;

        /// <summary>
        /// 技能攻击和护盾三个框的最下边的位置
        /// </summary>
        Vector3 mTargetPosDown;

        HZTextButton mVipButton;
        HZLabel mVipRedPoint;
        HZCanvas mCvs_pet;
        HZImageBox mIb_pet;
        HZLabel mLb_ptv;
        HZGauge mGg_pethp;

        HZCanvas mAttacker;
        HZImageBox mAttackerIcon;
        HZLabel mAttackerName;
        HZLabel mAttackerLevel;

        HZImageBox mIconFrame;
        /// <summary>
        /// Starts at 0; SetFightPower returns early when the new value equals it, so a first value
        /// of 0 leaves the label as laid out.
        /// </summary>
        int mLastFightPower;
        public UnitInfo(Type type, HZRoot root)
        {
            mType = type;
            mRoot = root;
            Init();
        }
        /// <summary>
        /// The gauge value is capped at maxHP but the percentage uses the raw value, so 30 of 120
        /// shows 25.00% and 120 of 100 would show 120.00%.
        /// </summary>
        public void ShowPetGauge(int curHP, int maxHP)
        {
            mGg_pethp.SetGaugeMinMax(0, maxHP);
            mGg_pethp.Value = (curHP < maxHP) ? curHP : maxHP;
            float hpRatio = ((float)curHP / maxHP) * 100;
            mGg_pethp.Text = hpRatio.ToString("F2") + "%";
            // The comparison with the stored PetHP must happen before it is overwritten at the
            // end: a pet at 0 or below fires the dead message with Show true, and a positive HP
            // after a stored value of 0 or below fires it with Show false.
            if (curHP <= 0)
                GameAlertManager.Instance.QueueOnMainThread(() =>
                {
                    Dictionary<string, object> petDead = new Dictionary<string, object>();
                    petDead.Add("Show", true);
                    EventManager.Fire("Event.PetDeadMsg", petDead);
                });
            else if (DataMgr.Instance.UserData.PetHP <= 0)
                GameAlertManager.Instance.QueueOnMainThread(() =>
                {
                    Dictionary<string, object> petDead = new Dictionary<string, object>();
                    petDead.Add("Show", false);
                    EventManager.Fire("Event.PetDeadMsg", petDead);
                });
            // Stored after the checks so the next call can detect the change between dead and
            // alive.
            DataMgr.Instance.UserData.PetHP = curHP;
        }


        public void HidePetInfo()
        {
            mCvs_pet.Visible = false;
        }

        public void SetPetLevel(int level)
        {
            mLb_ptv.Text = "" + level;
        }

        /// <summary>
        /// The pet canvas is shown before the reply arrives; the callback fills it only when ex is
        /// null, so after an error the previous icon, level and gauge stay.
        /// </summary>
        public void GetPetInfoFromServer(string petID)
        {
            mCvs_pet.Visible = true;
            XmdsNetManage.Instance.NetClient.GameSocket.petHandler.getPetInfoRequest(petID, DataMgr.Instance.UserData.RoleID, (ex, msg) =>
            {
                if (ex == null)
                {
                    // The pet template id is looked up in BaseData to get the Icon name, which
                    // becomes the image file under static/hud/target.
                    Dictionary<string, object> petData = GameUtil.GetDBData("BaseData", msg.s2c_pet.templateId);
                    var icon = XmdsUISystem.CreateLayoutFromFile("static/hud/target/" + petData["Icon"] + ".png", CommonUI.Data.UILayoutStyle.IMAGE_STYLE_EDGE, 8);
                    if (null != icon)
                    {
                        mIb_pet.Layout = icon;
                    }
                    mLb_ptv.Text = "" + msg.s2c_pet.level;
                    // The pet AI model is reread from user data so the toggle icon matches the
                    // current setting when the pet details arrive.
                    ChangePetModel(DataMgr.Instance.UserData.TryToGetIntAttribute(global::UserData.NotiFyStatus.PETAIMODEL));
                    ShowPetGauge(msg.s2c_pet.hp, msg.s2c_pet.MaxHP);
                }
            });
        }

        void Init()
        {
            // Each control is found by edit name in the shared root, with Type picking the hero or
            // target name for the same role.
            mFrame = mRoot.FindChildByEditName<HZCanvas>(mType == Type.Left ? "cvs_heroInfo" : "cvs_target");
            mIconFrame = mRoot.FindChildByEditName<HZImageBox>(mType == Type.Right ? "ib_tafr" : string.Empty);
            mHP = mRoot.FindChildByEditName<HZGauge>(mType == Type.Left ? "gg_herohp" : "gg_targethp");
            // The gauge starts on a 0 to 100 range with a value of 1 until SetHP rescales it to
            // the real maximum.
            if (null != mHP)
            {
                mHP.SetGaugeMinMax(0, 100);
                mHP.SetFillMode(UnityEngine.UI.Image.FillMethod.Horizontal, 0, false, true);
                mHP.Value = 1;
            }

            // Both instances read the skill and shield canvases, and their starting positions are
            // captured once as the middle and lower slots used by SetSkillShieldPos.
            mTargetSkillProgressCvs = mRoot.FindChildByEditName<HZCanvas>("cvs_gauge");
            mTargetShieldProgressCvs = mRoot.FindChildByEditName<HZCanvas>("cvs_gauge2");
            mTargetPosMiddle = mTargetShieldProgressCvs.Transform.localPosition;
            mTargetPosDown = mTargetSkillProgressCvs.Transform.localPosition;
            mTargetSillGage = mRoot.FindChildByEditName<HZGauge>("gg_targetmp");
            
            if (null != mTargetSillGage && mType == Type.Right)
            {
                mTargetSillGage.SetGaugeMinMax(0, 100);
                mTargetSillGage.Value = 1;
            }

            mTargetShieldGage = mRoot.FindChildByEditName<HZGauge>("gg_targetmp2");

            if (null != mTargetShieldGage && mType == Type.Right)
            {
                mTargetShieldGage.SetGaugeMinMax(0, 100);
                mTargetShieldGage.Value = 1;
            }


            mMP = mRoot.FindChildByEditName<HZGauge>(mType == Type.Left ? "gg_heromp" : string.Empty);
            if (null != mMP && mType == Type.Left)
            {
                mMP.SetGaugeMinMax(0, 100);
                mMP.Value = 1;
            }
            mFace = mRoot.FindChildByEditName<HZImageBox>(mType == Type.Left ? "ib_heroicon" : "ib_targeticon");
            if (null != mFace)
            {
                mFace.Enable = true;
                mFace.IsInteractive = true;
                mFace.TouchClick = OnTouch;
            }
            mLevel = mRoot.FindChildByEditName<HZLabel>(mType == Type.Left ? "lb_CLv" : "lb_targetCLv");
            mName = mRoot.FindChildByEditName<HZLabel>(mType == Type.Left ? "lb_name" : "lb_targetname");
            // The pet canvas starts hidden; touching it opens the pet main screen.
            if (mType == Type.Left)
            {
                mCvs_pet = mRoot.FindChildByEditName<HZCanvas>("cvs_pet");
                mCvs_pet.Visible = false;
                mCvs_pet.TouchClick = (sender) => {
                    MenuMgrU.Instance.OpenUIByTag(UITAG.Key2Tag("GameUIPetMain"), 0, "1");
                };
                mIb_pet = mRoot.FindChildByEditName<HZImageBox>("ib_pet");
                mLb_ptv = mRoot.FindChildByEditName<HZLabel>("lb_ptv");
                mGg_pethp = mRoot.FindChildByEditName<HZGauge>("gg_pethp");
                mFightPower = mRoot.FindChildByEditName<HZLabel>("lb_zhanli");
                mUPFPefc = mRoot.FindChildByEditName<HZImageBox>("ib_zlts");
                mRolePK = mRoot.FindChildByEditName<HZToggleButton>("tbt_pk");
                // With ChangePkType at 0 a notice is shown and the toggle is unchecked again;
                // otherwise the PK select menu opens with the current PK mode as a string, and
                // OnClosePKSelectMenu unchecks the toggle when that menu closes.
                mRolePK.TouchClick = (serder) =>
                {
                    if (DataMgr.Instance.UserData.ChangePkType == 0)
                    {
                        GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, "canNotChange"));
                        mRolePK.IsChecked = false;
                    }
                    else
                        MenuMgrU.Instance.OpenUIByTag(UITAG.Key2Tag("GameUIPKSelectMenu"), 0, DataMgr.Instance.UserData.TryToGetIntAttribute(global::UserData.NotiFyStatus.PKMODEL).ToString());
                };
                mPtmodel = mRoot.FindChildByEditName<HZToggleButton>("tbt_ptmodel");
                // Follows the same ChangePkType rule as the PK toggle, but opens the pet model
                // select menu without extra arguments.
                mPtmodel.TouchClick = (serder) =>
                {
                    if (DataMgr.Instance.UserData.ChangePkType == 0)
                    {
                        GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, "canNotChange"));
                        mPtmodel.IsChecked = false;
                    }
                    else
                        MenuMgrU.Instance.OpenUIByTag(UITAG.Key2Tag("GameUIPetModelSelectMenu"), 0);
                };
                mVipIcon = mRoot.FindChildByEditName<HZImageBox>("ib_vip");
                mVipNum = mRoot.FindChildByEditName<HZImageBox>("ib_vipnum");
                mVipRedPoint = mRoot.FindChildByEditName<HZLabel>("lb_bj_vippri");
                mVipRedPoint.Visible = false;

            }
            // The separator image is hidden for both sides.
            mMpStrip = mRoot.FindChildByEditName<HZImageBox>(mType == Type.Left ? "ib_herofengge" : "ib_targetfengge");
            if (null != mMpStrip)
            {
                mMpStrip.Visible = false;
            }
            // Only the target side hides the heir canvas and wires the target menu button to the
            // same OnTouch as the portrait.
            if (mType == Type.Right)
            {
                mHater = mRoot.FindChildByEditName<HZCanvas>("cvs_hater");
                if (null != mHater)
                {
                    mHater.Visible = false;
                }
                HZTextButton btn_target_menu = mRoot.FindChildByEditName<HZTextButton>("btn_target_menu");
                if (null != btn_target_menu)
                {
                    btn_target_menu.TouchClick = OnTouch;
                }
            }
            // These lookups run for both types; because InitTargetInfo runs after InitHeroInfo,
            // the target instance makes the last handler assignments to these shared controls.
            mAttacker = mRoot.FindChildByEditName<HZCanvas>("cvs_gongji");
            mAttackerIcon = mRoot.FindChildByEditName<HZImageBox>("ib_head");
            if (null != mAttackerIcon)
            {
                mAttackerIcon.Enable = true;
                mAttackerIcon.IsInteractive = true;
                mAttackerIcon.TouchClick = OnTouch;
            }
            mAttackerName = mRoot.FindChildByEditName<HZLabel>("lb_gjname");
            mAttackerLevel = mRoot.FindChildByEditName<HZLabel>("lb_lv");
            mVipButton = mRoot.FindChildByEditName<HZTextButton>("btn_vippri");
            mVipButton.TouchClick = (serder) => {
                MenuMgrU.Instance.OpenUIByTag(UITAG.Key2Tag("GameUIRechargeVip"), 0, "vip");
            };
        }

        /// <summary>
        /// The value is clamped to 0..maxHP before display: 150 of 100 shows 100 and 100.00%, and
        /// -5 shows 0 and 0.00%; a maxHP of 0 makes the float ratio NaN or infinite.
        /// </summary>
        public void SetHP(int newHP, int maxHP)
        {
            if (null == mHP) return;
            if (newHP > maxHP) newHP = maxHP;
            if (newHP < 0) newHP = 0;
            mHP.SetGaugeMinMax(0, maxHP);
            mHP.Value = newHP;
            float hpRatio = ((float)newHP / maxHP) * 100;
            mHP.Text = hpRatio.ToString("F2") + "%";
        }

        /// <summary>
        /// Clamps like SetHP but logs a warning only when the value exceeds the maximum; negative
        /// values are raised to 0 silently.
        /// </summary>
        public void SetMP(int newMP, int maxMP)
        {
            if (null == mMP) return;
            if (newMP > maxMP)
            {
                newMP = maxMP;
                Debugger.LogWarning("HeroInfoHudU:MP out of range");
            }
            if (newMP < 0) {
                newMP = 0;
            }
            mMP.SetGaugeMinMax(0, maxMP);
            mMP.Value = newMP;
            float mpRatio = ((float)newMP / maxMP) * 100;
            mMP.Text = mpRatio.ToString("F2") + "%";
        }
        /// <summary>
        /// Loads static/hud/target/&lt;name&gt;.png; when no layout is created the old portrait
        /// stays.
        /// </summary>
        public void SetFace(string name)
        {
            if (null == mFace) return;

            var icon = XmdsUISystem.CreateLayoutFromFile("static/hud/target/" + name + ".png", CommonUI.Data.UILayoutStyle.IMAGE_STYLE_EDGE, 8);
            if (null != icon)
            {
                mFace.Layout = icon;
            }
        }

        /// <summary>
        /// The hero side always passes -1 to get the profession color; the target side passes the
        /// color it receives in ChangeTarget.
        /// </summary>
        public void SetName(string name, int pro, int Monstercolor)
        {
            if (null == mName) return;
            mName.Text = name;
            if (Monstercolor == -1)
                mName.FontColor = GameUtil.RGBA2Color(GameUtil.GetProColor(pro));
            else
                mName.FontColor = GameUtil.RGBA2Color(GameUtil.GetQualityColor(Monstercolor));
        }
        public void SetLevel(int lv)
        {
            if (null == mLevel) return;
            mLevel.Text = "" + lv;
        }
        /// <summary>
        /// A level of 0 or below hides both the VIP icon and the number; a positive level selects
        /// the image keyed by that number in the pay atlas.
        /// </summary>
        public void SetVip(int v)
        {
            mVipIcon.Visible =v>0;
            mVipNum.Visible = v > 0;
            if (v > 0)
            {
                string imgStr = "#dynamic/dynamic_new/pay/pay.xml|pay|" + v;
                mVipNum.Layout = XmdsUISystem.CreateLayoutFroXmlKey(imgStr, mVipNum.Layout.Style, 8);
            }
        }
        public void SetVipFlag(int v)
        {
            mVipRedPoint.Visible = v == 0 ? false : true;
        }
        /// <summary>
        /// The label text carries a "z" prefix that is stripped before parsing; for example a label
        /// of z1200 and a new value of 1500 fires the animation event with num 300 and writes z1500
        /// only after the delay.
        /// </summary>
        public void SetFightPower(int fightPower, bool ignoreEffect)
        {
            if (null == mFightPower) return;
            if (fightPower == mLastFightPower) return;
            mLastFightPower = fightPower;
            // The animation plays only when effects are allowed, the value rose compared with the
            // label, the hint image exists and its parent is active in the hierarchy; otherwise
            // the label is written at once.
            if (!ignoreEffect && fightPower > System.Convert.ToInt32(mFightPower.Text.Replace("z", string.Empty))
                && null != mUPFPefc
                && mUPFPefc.Parent.UnityObject.activeInHierarchy)
            {
                Dictionary<string, int> data = new Dictionary<string, int>();
                data.Add("num", (fightPower - System.Convert.ToInt32(mFightPower.Text.Replace("z", string.Empty))));
                EventManager.Fire("Event.ToOpenUIHUDFightAnimo", data);
                // The 2.7 second delay keeps the old number on screen while the rise animation
                // plays, and the callback captures the new value.
                DelayAction hideAction = new DelayAction();
                hideAction.Duration = 2.7f;
                mFightPower.AddAction(hideAction);
                hideAction.ActionFinishCallBack = (sender) =>
                {
                    mFightPower.Text = "z" + fightPower;
                };
            }
            else
            {
                mFightPower.Text = "z" + fightPower;
            }
        }

        /// <summary>
        /// The mode is shifted by one to build the atlas key, so mode 0 loads pk_mode_1 for both
        /// the normal and pressed images.
        /// </summary>
        public void ChangeModel(int model)
        {
            if (null == mRolePK)
                return;
            int nModel = model + 1;
            var iconNormal = XmdsUISystem.CreateLayoutFroXmlKey("#static_n/func/maininterface.xml|maininterface|pk_mode_" + nModel, mRolePK.Layout.Style, (int)mRolePK.Layout.ClipSize);
            var iconDown = XmdsUISystem.CreateLayoutFroXmlKey("#static_n/func/maininterface.xml|maininterface|pk_mode_" + nModel, mRolePK.LayoutDown.Style, (int)mRolePK.LayoutDown.ClipSize);
            mRolePK.SetLayout(iconNormal, iconDown);
        }

        public void SetPKButton(bool ischeck)
        {
            if (null == mRolePK)
                return;
            mRolePK.IsChecked = ischeck;
        }

        /// <summary>
        /// The normal and pressed images use the ptmodel_ and ptmodels_ keys with the model plus
        /// one, so model 2 loads ptmodel_3 and ptmodels_3.
        /// </summary>
        public void ChangePetModel(int model)
        {
            if (null == mPtmodel)
                return;
            int nModel = model + 1;
            var iconNormal = XmdsUISystem.CreateLayoutFroXmlKey("#dynamic/dynamic_new/pet/pet.xml|pet|ptmodel_" + nModel, mRolePK.Layout.Style, (int)mRolePK.Layout.ClipSize);
            var iconDown = XmdsUISystem.CreateLayoutFroXmlKey("#dynamic/dynamic_new/pet/pet.xml|pet|ptmodels_" + nModel, mRolePK.LayoutDown.Style, (int)mRolePK.LayoutDown.ClipSize);
            mPtmodel.SetLayout(iconNormal, iconDown);
        }

        public void SetPetModelButton(bool ischeck)
        {
            if (null == mPtmodel)
                return;
            mPtmodel.IsChecked = ischeck;
        }
        /// <summary>
        /// The .png extension is removed because SetFace appends it, so a.png becomes
        /// static/hud/target/a.png; a null or empty head leaves the portrait unchanged.
        /// </summary>
        public void ChangeHead(string head)
        {
            if (!string.IsNullOrEmpty(head))
            {
                string s = head.Replace(".png", string.Empty);
                SetFace(s);
            }
        }
        /// <summary>
        /// A profession of 0 or below leaves the current portrait as it is.
        /// </summary>
        public void ChangePro(int pro)
        {
            if (pro > 0)
            {
                string s = pro.ToString();

                SetFace(s);
            }
            else
            {

            }
        }

        public void ShowInfo(bool visible)
        {
            if (null == mFrame) return;
            mFrame.Visible = visible;
        }

        public void SetHaterVisible(bool visible)
        {
            mHater.Visible = visible;
        }

        /// <summary>
        /// head is used as the image file name and name fills the heir label; each control is
        /// updated only when found.
        /// </summary>
        public void SetHater(string head, string name)
        {
            UELabel lb_name = mHater.FindChildByEditName<UELabel>("lb_name");
            if (null != lb_name)
            {
                lb_name.Text = name;
            }
            UEImageBox head_icon = mHater.FindChildByEditName<UEImageBox>("ue_head");
            var icon = XmdsUISystem.CreateLayoutFromFile("static/hud/target/" + head + ".png", CommonUI.Data.UILayoutStyle.IMAGE_STYLE_EDGE, 8);

            if (null != icon && null != head_icon)
            {
                head_icon.Layout = icon;
            }
        }

        void OnTouch(DisplayNode sender)
        {
            if (OnFrameTouch != null)
                OnFrameTouch();
        }

        public void SetTargetSkillProgressActive(bool active)
        {
            mTargetSkillProgressCvs.Visible = active;
        }

        public void SetTargetShieldProgressActive(bool active)
        {
            mTargetShieldProgressCvs.Visible = active;
        }

        /// <summary>
        /// The bar is updated only while its canvas is visible, and percent is a fraction: 0.45
        /// sets the 0 to 100 gauge to 45.
        /// </summary>
        public void SetTargetSkillInfo(float percent, string name)
        {
            if (mTargetSkillProgressCvs.Visible)
            {
                mTargetSillGage.Text = name;
                mTargetSillGage.Value = percent * 100;
            }
        }


        public void SetSkillShieldPos(bool existShield)
        {

            SetTargetShieldProgressActive(existShield);
            if (existShield)
            {
                mTargetShieldProgressCvs.Transform.localPosition = mTargetPosMiddle;
                mTargetSkillProgressCvs.Transform.localPosition = mTargetPosDown;
            }
            else {
                mTargetSkillProgressCvs.Transform.localPosition = mTargetPosMiddle;
            }

        }

        /// <summary>
        /// The ratio is rounded to two decimals before scaling, so 333 of 1000 gives 0.33, a gauge
        /// value of 33 and the text 333/1000.
        /// </summary>
        public void SetTargetShieldInfo(int sp , int max)
        {
            if (mTargetShieldProgressCvs.Visible)
            {
                var percent = (float)Math.Round((double)sp / (double)max, 2);
                mTargetShieldGage.Value = percent * 100;
                mTargetShieldGage.Text = sp + "/" + max;
            }
        }

        /// <summary>
        /// Type 0 picks frame 172, 1 picks 171, 2 picks 170, and 3, 4, 5 or any other value picks
        /// 169.
        /// </summary>
        public void SetFrame(int type)
        {
            if (null == mIconFrame) return;
            int framenum = 172;
            switch (type)
            {
                case 0:
                    framenum = 172;
                    break;
                case 1:
                    framenum = 171;
                    break;
                case 2:
                    framenum = 170;
                    break;
                case 3:
                case 4:
                case 5:
                    framenum = 169;
                    break;
                default:
                    framenum = 169;
                    break;
            }
            var xuankuang = XmdsUISystem.CreateLayoutFroXml("#static/static_pic/static001.xml|static001|" + framenum, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_EDGE, 8);

            if (null != xuankuang)
            {
                mIconFrame.Layout = xuankuang;
            }
        }

        /// <summary>
        /// Shows the attacker's portrait, name and level together with the full-screen effect,
        /// which a coroutine on GameGlobal hides again after 10 seconds.
        /// </summary>
        public void ShowAttackerInfo(int head, string name, int level)
        {
            mAttacker.Visible = true;
            var icon = XmdsUISystem.CreateLayoutFromFile("static/hud/target/" + head.ToString() + ".png", CommonUI.Data.UILayoutStyle.IMAGE_STYLE_EDGE, 8);

            if (null != icon && null != mAttackerIcon)
            {
                mAttackerIcon.Layout = icon;
            }
            mAttackerName.Text = name;
            mAttackerLevel.Text = level.ToString();
            FullScreenEffect.Instance.ShowLowHPEffect();
            GameGlobal.Instance.StartCoroutine(GameGlobal.WaitForSeconds(10f, () => {
                FullScreenEffect.Instance.HideLowHPEffect();
            }));
        }

        /// <summary>
        /// Hides the full-screen effect at once, whatever showed it.
        /// </summary>
        public void HideAttcker()
        {
            mAttacker.Visible = false;

            FullScreenEffect.Instance.HideLowHPEffect();
        }

    }
}
