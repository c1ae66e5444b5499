/*
 * Covers two things. BattleClientNet drives a battle that comes from a network client: it takes
 * that client's battle client, hooks the same five layer events as the base handlers expect, asks
 * for NPC area data once the layer is ready, and advances the network battle before the base
 * update on every tick. BattleInterective drives the actor's pick button and skill progress HUD.
 * Its Update picks the nearest pickable item and turns it into a pick type and button text, shows
 * the pick gauge while a pick runs, and tracks channel or charging progress and skill bar ban
 * marks. A click on the pick button lands in PickItem, which acts on the pick type chosen by the
 * last CheckItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XmdsBattleClient.Battle;
using CommonAI.ZoneClient;
using CommonAI.Zone;
using Pomelo.DotNetClient;

public class BattleClientNet : BattleClientBase
{
    public BattleClientNet(BattleLoader battleLoader, XmdsBattleClientBot.XmdsBot.XmdsNetClient netclient)
        : base(battleLoader)
    {
        NetClient = netclient;
        // The battle client belongs to the network client; this object only reads it and hooks its
        // layer.
        client = netclient.BattleClient;

        netclient.BattleClient.Layer.LayerInit += this.OnLayerInit;
        netclient.BattleClient.Layer.ObjectEnter += this.OnObjectEnter;
        netclient.BattleClient.Layer.ObjectLeave += this.OnObjectLeave;
        netclient.BattleClient.Layer.MessageReceived += Layer_MessageReceived;
        netclient.BattleClient.Layer.DecorationChanged += Layer_DecorationChanged;
    }

    protected override void OnLayerInit(ZoneLayer layer)
    {
        base.OnLayerInit(layer);

        // Runs after the base handler, so the area data request goes out only once the layer has
        // been set up.
        DataMgr.Instance.NPCManager.RequestAreaData();
    }

    protected override void UpdateClient(int delta)
    {
        // The network battle is advanced with the delta before the base update runs for this tick.
        NetClient.UpdateBattleClient(delta);
        base.UpdateClient(delta);
    }

    /// <summary>
    /// Only the handlers are unhooked; the client is not disposed here and stays reachable through
    /// NetClient.
    /// </summary>
    public override void Destroy()
    {
        client.Layer.LayerInit -= this.OnLayerInit;
        client.Layer.ObjectEnter -= this.OnObjectEnter;
        client.Layer.ObjectLeave -= this.OnObjectLeave;
        client.Layer.MessageReceived -= Layer_MessageReceived;
        client.Layer.DecorationChanged -= Layer_DecorationChanged;
        base.Destroy();
    }

}
/// <summary>
/// Tracks one actor on one layer. Its constructor subscribes to the actor's skill starts and takes
/// over the HUD pick button, so Destroy must be called to release both.
/// </summary>
public class BattleInterective
{
    // Skill bar slots of the battle keys: the attack button is slot 0.
    public enum InteractType { Attack = 0, SubSkill1, SubSkill2, SubSkill3, SubSkill4 }

    ZoneLayer mLayer;
    ComAIActor mActor;
    public ZoneLayer Layer { get { return mLayer; } set { mLayer = value; } }

    /// <summary>
    /// Set when a pick starts and cleared when it stops or on Destroy; while it is set, UpdatePick
    /// keeps the gauge visible.
    /// </summary>
    CommonLang.TimeExpire<CommonAI.Zone.UnitStartPickObjectEvent> mPickTime;

    /// <summary>
    /// The skill action whose progress is shown; it is dropped once it reports IsDone.
    /// </summary>
    ZoneUnit.ISkillAction mActorCurAction;

    /// <summary>
    /// Last ban states sent to the skill bar, so ShowBan is only called when a state changes.
    /// </summary>
    private bool mLastShowBan;
    private bool mLastSkillsShowBan;

    public BattleInterective(ZoneLayer layer, ComAIActor actor)
    {
        mLayer = layer;
        mActor = actor;

        mActor.ZUnit.OnSkillActionStart += this.ZUnit_OnSkillActionStart;

        HudManagerU.Instance.Interactive.OnPickBtnClick = this.PickItem;

        // If the Lua call returns nothing, mFishCode stays null, and a fishing pick then skips the
        // fishing rod check in PickItem.
        object[] rets = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.GetGlobalConfig", "Quest.FishGear.Code");
        if (rets != null && rets.Length > 0)
        {
            mFishCode = rets[0].ToString();
        }

    }

    /// <summary>
    /// Gives the previous action one last progress update before it is replaced; if it has
    /// finished, this clears its ban marks and hides the progress bar.
    /// </summary>
    void ZUnit_OnSkillActionStart(ZoneUnit unit, ZoneUnit.ISkillAction action)
    {
        if (mActorCurAction != null)
        {
            UpdateSkillProgress();
        }
        mActorCurAction = action;
    }

    public void Destroy()
    {
        // Lifts any ban on the whole skill bar that a manually cancelable skill may have left.
        HudManagerU.Instance.SkillBar.ShowBanExceptSkillID(0, false);
        if (mActor != null)
        {
            mActor.ZUnit.OnSkillActionStart -= this.ZUnit_OnSkillActionStart;
        }
        // With the layer and actor cleared, Update does nothing from here on.
        mLayer = null;
        mActor = null;
        mPickTime = null;
        HudManagerU.Instance.Interactive.OnPickBtnClick = null;
        mActorCurAction = null;
    }

    public void Update()
    {
        // Order per frame: choose the pick type, refresh the pick gauge, then the skill progress.
        if (mLayer != null && mActor != null)
        {
            CheckItem();
            UpdatePick();
            UpdateSkillProgress();
        }
    }

    /// <summary>
    /// Pick types pushed by key; the last entry is the default when no item is near. Example: after
    /// adding (a, Fish) and (b, Normal), adding (a, Fish) again gives [(b, Normal), (a, Fish)], so
    /// the default is Fish.
    /// </summary>
    List<KeyValuePair<string, PickType>> mSavedPickType = new List<KeyValuePair<string, PickType>>();
    PickType mCurrentPickType = PickType.Normal;

    public enum PickType
    {
        None,
        Normal,
        Fish,
        PutRefineSoul,
        GetRefineSoul,
    }

    public void AddPickType(string key, PickType t)
    {
        // Removing the same pair first keeps each key and type pair in the list once and moves it
        // to the end.
        RemovePickType(key, t);
        mSavedPickType.Add(new KeyValuePair<string, PickType>(key, t));
    }

    public void RemovePickType(string key, PickType t)
    {
        // Walks backwards so that RemoveAt does not shift entries that have not been checked yet.
        // Only entries matching both the key and the type are removed.
        for (int i = mSavedPickType.Count - 1; i >= 0; --i)
        {
            if (mSavedPickType[i].Key == key)
            {
                if (mSavedPickType[i].Value == t)
                {
                    mSavedPickType.RemoveAt(i);
                }
            }
        }
    }

    public void OnStartPickObject(CommonAI.ZoneClient.ZoneUnit unit, CommonLang.TimeExpire<CommonAI.Zone.UnitStartPickObjectEvent> start)
    {

        // The pick effect plays only if the item is known to the client; the timer below is stored
        // either way.
        ComAIItem item = BattleClientBase.GetUnitById(start.Tag.PickObjectID) as ComAIItem;
        if (item != null)
        {
            XmdsCommon.Plugin.XmdsItemProperties property = item.ZItem.Info.Properties as XmdsCommon.Plugin.XmdsItemProperties;
            if (property.PickEffect != null)
            {
                item.PlayEffect(property.PickEffect, true, true);
            }
        }

        mPickTime = start;

    }

    public void OnStopPickObject(CommonAI.ZoneClient.ZoneUnit unit, CommonAI.Zone.UnitStopPickObjectEvent stop)
    {
        mPickTime = null;
        HudManagerU.Instance.Interactive.ShowGauge(false);
        HudManagerU.Instance.Interactive.SetPercent(0f);
    }

    string mFishCode;

    void CheckItem()
    {
        // While the actor is picking or fishing, the HUD is left as it is and the pick type does
        // not change.
        if (mActor.CurrentState is ComAIUnit.GBattleState_StandPick || mActor.CurrentState is ComAIUnit.GBattleState_PickFish)
        {
            return;
        }

        PickType defaultPickType;

        QuestData curRefineSoulQuest = DataMgr.Instance.QuestManager.GetCurrentRefineSoulQuest();
        // The refine soul default applies only when the current quest has state 0, has no
        // TempSeekInfo, and the actor is outside the safe area; otherwise the saved stack decides.
        if (curRefineSoulQuest != null && !BattleClientBase.GetActor().InSafeArea() && curRefineSoulQuest.State==0 &&  string.IsNullOrEmpty(curRefineSoulQuest.TempSeekInfo))
        {
            defaultPickType = PickType.PutRefineSoul;
        }
        else
        {
            defaultPickType = mSavedPickType.Count > 0 ? mSavedPickType[mSavedPickType.Count - 1].Value : PickType.None;
        }

        PickType type = PickType.None;
        string label = null;
        string text = null;
        bool showPercent=true;

        if (mActor != null && mActor.ZUnit != null)
        {
            ZoneItem item = mLayer.GetNearPickableItem(mActor.ZUnit as ZoneActor);

            if (item != null)
            {
                XmdsCommon.Plugin.XmdsItemProperties property = item.Info.Properties as XmdsCommon.Plugin.XmdsItemProperties;

                // Reads as (task item and a type 3 quest targets its template) or not a task item,
                // so task items count only while such a quest exists.
                if (property.IsTaskItem && DataMgr.Instance.QuestManager.GetQuestByTypeAndTargetId(3, item.Info.TemplateID) != null || !property.IsTaskItem)
                {
                    if (property.PickState == XmdsCommon.Plugin.XmdsItemProperties.XmdsItemPickState.PickFish)
                    {
                        type = PickType.Fish;
                    }
                    else if (property.ItemType == XmdsCommon.Plugin.XmdsItemProperties.XmdsItemType.PutRefineSoul)
                    {
                        // Hidden refine soul cells offer nothing. When the quest already has
                        // TempSeekInfo, the item shows as a normal pick with the open text;
                        // otherwise it is a GetRefineSoul pick.
                        ComAICell cell = BattleClientBase.GetUnitById(item.ObjectID);
                        if (!cell.IsHide)
                        {
                            if (curRefineSoulQuest != null && curRefineSoulQuest.State==0 && !string.IsNullOrEmpty(curRefineSoulQuest.TempSeekInfo))
                            {
                                text = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "btn_openSoulItem");
                                type = PickType.Normal;
                            }
                            else
                            {
                                type = PickType.GetRefineSoul;
                            }
                        }
                    }
                    else
                    {
                        type = PickType.Normal;
                    }

                    if (type != PickType.None)
                    {
                        label = property.PickActionName;

                        // Text set by the refine soul branch is kept; otherwise the item's own
                        // button name is used, then the shared "pick" text.
                        if (string.IsNullOrEmpty(text))
                        {
                            if (!string.IsNullOrEmpty(property.PickButtonName))
                            {
                                text = property.PickButtonName;
                            }
                            else
                            {
                                text = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "pick");
                            }
                        }

                        showPercent = property.ShowPickPercentText;
                    }
                }
            }
        }

        // With no usable item near, the default type is offered instead.
        if (type == PickType.None)
        {
            if (defaultPickType == PickType.PutRefineSoul)
            {
                ZoneUnit actorUnit = BattleClientBase.GetActor().ZUnit;
                CommonLang.Vector.Vector2 tmpVector2 = new CommonLang.Vector.Vector2(actorUnit.X, actorUnit.Y);
                // Projects a point 3 units ahead along the actor's facing and turns it into a path
                // finder block.
                CommonLang.Vector.MathVector.movePolar(tmpVector2, actorUnit.Direction, 3);
                ZoneLayer layer = GameSceneMgr.Instance.BattleRun.BattleClient.GetZoneLayer();
                int posBlockX = 0;
                int posBlockY = 0;

                layer.PathFinder.PosToBlock(tmpVector2.X, tmpVector2.Y, out posBlockX, out posBlockY);

                // The PutRefineSoul default is offered only when TouchMapBlock reports false for
                // that block; otherwise the type stays None.
                if (!layer.PathFinder.TouchMapBlock(posBlockX, posBlockY))
                {
                    if (curRefineSoulQuest != null && curRefineSoulQuest.State==0 && string.IsNullOrEmpty(curRefineSoulQuest.TempSeekInfo))
                    {
                        type = defaultPickType;
                    }
                    else
                    {
                        mSavedPickType.RemoveAt(mSavedPickType.Count - 1);
                    }
                }
            }
            else
            {
                type = defaultPickType;
            }
        }

        HudManagerU.Instance.Interactive.ShowPick(type, label, showPercent,text);

        // Remembered so that PickItem acts on what the button last showed.
        mCurrentPickType = type;
    }

    void PickNearItem()
    {
        ZoneActor actor = mActor.ZUnit as ZoneActor;
        // The nearest item is looked up again at click time, so it may differ from the one
        // CheckItem saw.
        ZoneItem item = mLayer.GetNearPickableItem(actor);

        if (item != null)
        {
            XmdsCommon.Plugin.XmdsItemProperties properties = item.Info.Properties as XmdsCommon.Plugin.XmdsItemProperties;
            if (properties.ItemType == XmdsCommon.Plugin.XmdsItemProperties.XmdsItemType.Drop)
            {
                XmdsCommon.Message.DropItem dropItemInfo = item.SyncInfo.ExtData as XmdsCommon.Message.DropItem;
                // Drop items with Mode 1 are refused once the bag's item count has reached its
                // LimitSize.
                if (dropItemInfo.Mode == 1 && DataMgr.Instance.UserData.RoleBag.LimitSize <= DataMgr.Instance.UserData.RoleBag.AllData.Count)
                {
                    GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.ITEM, "fullBag"));
                    return;
                }
            }
            else
            {
                // Turns the actor toward non-drop items before picking. Example: an item 3 units
                // ahead on both X and Y gives atan2(3, 3) ≈ 0.785 radians.
                float dir = (float)Math.Atan2(item.Y - actor.Y, item.X - actor.X);
                actor.SendUnitFaceTo(dir);

            }
            actor.SendUnitPickObject(item.ObjectID);
        }
        else
        {
            GameAlertManager.Instance.ShowNotify2nd(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.ITEM, "GetItemError"));
        }
    }

    public void PickItem()
    {
        if (mActor.CurrentState is ComAIUnit.GBattleState_StandPick || mActor.CurrentState is ComAIUnit.GBattleState_PickFish)
        {
            return;
        }

        if (mCurrentPickType == PickType.PutRefineSoul)
        {
            // Putting a refine soul needs no item; the action carries only the actor's object id.
            XmdsCommon.Message.PlayerPutRefineSoulItemAction msg = new XmdsCommon.Message.PlayerPutRefineSoulItemAction(mActor.ZUnit.ObjectID);
            GameSceneMgr.Instance.BattleRun.BattleClient.SendAction(msg);
        }
        else if (mCurrentPickType == PickType.Fish && !string.IsNullOrEmpty(mFishCode))
        {
            // Fishing needs a bag item with the fishing gear template; without one, only a notice
            // is shown.
            if (DataMgr.Instance.UserData.RoleBag.GetItemsByTemplateID(mFishCode) != null)
            {
                PickNearItem();
            }
            else
            {
                GameAlertManager.Instance.ShowNotify(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.ITEM, "noFishingRod"));
            }
        }
        else
        {
            PickNearItem();
        }
    }

    void UpdatePick()
    {
        // The gauge is hidden only by OnStopPickObject, not here.
        if (mPickTime != null)
        {
            HudManagerU.Instance.Interactive.ShowGauge(true);
            HudManagerU.Instance.Interactive.SetPercent(mPickTime.Percent);
        }
    }

    void UpdateSkillProgress()
    {
        if (mActorCurAction != null)
        {
            XmdsCommon.Plugin.XmdsSkillProperties properties = mActorCurAction.SkillData.Properties as XmdsCommon.Plugin.XmdsSkillProperties;
            float totalTime;

            string skillLabel = null;
            int skillIdx = -1;

            switch (properties.LaunchType)
            {
                case XmdsCommon.Plugin.XmdsSkillProperties.XmdsSkillLaunchType.Channel:

                    skillLabel = (mActorCurAction.SkillData.Properties as XmdsCommon.Plugin.XmdsSkillProperties).DisplayName;
                    HudManagerU.Instance.Interactive.SetSkillProgressActive(true);
                    // Example: with TotalTimeMS 3000 and ExpirePercent 0.4, the text shows "1.2"
                    // and the bar shows 0.4.
                    totalTime = (float)Math.Round(mActorCurAction.ExpirePercent * mActorCurAction.TotalTimeMS / 1000f, 1);
                    HudManagerU.Instance.Interactive.SetSkillInfo(mActorCurAction.SkillData.IconName, totalTime.ToString("#0.0"),
                       mActorCurAction.ExpirePercent, skillLabel);

                    break;
                case XmdsCommon.Plugin.XmdsSkillProperties.XmdsSkillLaunchType.Charging:
                    skillLabel = (mActorCurAction.SkillData.Properties as XmdsCommon.Plugin.XmdsSkillProperties).DisplayName;
                    HudManagerU.Instance.Interactive.SetSkillProgressActive(true);
                    // Charging uses the opposite share: with the same 3000 and 0.4, the text shows
                    // "1.8" and the bar shows 0.6, while the skill slot gets 0.4.
                    totalTime = (float)Math.Round((1 - mActorCurAction.ExpirePercent) * mActorCurAction.TotalTimeMS / 1000f, 1);
                    HudManagerU.Instance.Interactive.SetSkillInfo(mActorCurAction.SkillData.IconName, totalTime.ToString("#0.0"),
                        1-mActorCurAction.ExpirePercent, skillLabel);

                    skillIdx = HudManagerU.Instance.SkillBar.GetSkillIndex(mActorCurAction.SkillData.ID);
                    if (skillIdx > -1)
                    {
                        HudManagerU.Instance.SkillBar.UpdateBufCD(skillIdx, mActorCurAction.ExpirePercent);
                    }

                    bool showBan = false;
                    if (mActorCurAction.CurrentAction != null)
                    {
                        bool canCancelByMove = false;
                        bool canCancelBySkill = false;
                        canCancelByMove = mActorCurAction.IsCancelableByMove;
                        canCancelBySkill = mActorCurAction.IsCancelableBySkill;
                        // The skill is marked banned only while neither a move nor another skill
                        // can cancel it.
                        showBan = !canCancelByMove && !canCancelBySkill;

                        if (showBan != mLastShowBan)
                        {
                            mLastShowBan = showBan;
                            HudManagerU.Instance.SkillBar.ShowBan(mActorCurAction.SkillData.ID, showBan);
                        }

                        // A manually cancelable skill bans every other skill once per action;
                        // mLastSkillsShowBan stops it from being repeated each frame.
                        if (mActorCurAction.SkillData.IsManuallyCancelable && !mLastSkillsShowBan)
                        {
                            mLastSkillsShowBan = true;
                            HudManagerU.Instance.SkillBar.ShowBanExceptSkillID(mActorCurAction.SkillData.ID, true);
                        }
                    }
                    break;
                default:
                    HudManagerU.Instance.Interactive.SetSkillProgressActive(false);
                    break;
            }

            // Once finished, the ban marks are cleared, both flags reset and the action dropped,
            // so the next action starts from a clean HUD.
            if (mActorCurAction.IsDone)
            {
                if (mActorCurAction.SkillData.IsManuallyCancelable)
                {
                    HudManagerU.Instance.SkillBar.ShowBan(mActorCurAction.SkillData.ID, false);
                    HudManagerU.Instance.SkillBar.ShowBanExceptSkillID(mActorCurAction.SkillData.ID, false);
                }
                else if (mLastShowBan)
                {
                    HudManagerU.Instance.SkillBar.ShowBan(mActorCurAction.SkillData.ID, false);
                }
                mActorCurAction = null;
                mLastShowBan = false;
                mLastSkillsShowBan = false;
                HudManagerU.Instance.Interactive.SetSkillProgressActive(false);
            }
        }
    }
}
