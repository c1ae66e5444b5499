/*
 * A SingleCell for a unit character, either loaded from a unit template or borrowed from a live
 * ComAIUnit. Loading scales the model by BodyScale, plays the spawn effect and finds a head node
 * that anchors chat bubbles. The info bar is created lazily, then hidden or removed later.
 * PlaySkill plays a skill's action animations and returns the key frames used to time them.
 */
using UnityEngine;
using System.Collections.Generic;
using XmdsCommon.Plugin;
using Object = UnityEngine.Object;
using CommonAI.Zone;
using XmdsBattleClient.Battle;
using System;


public class SingleUnit : SingleCell
{
    private CommonAI.Zone.UnitInfo mUnitInfo;
    private BattleInfoBarU mInfoBar;
    private GameObject mHead;
    private ComAIUnit mFromBattleUnit;
    public SingleUnit() : base ()
    {
    }

    public CommonAI.Zone.UnitInfo UnitInfo
    {
        get
        {
            return mUnitInfo;
        }
    }

    /// <summary>
    /// Reuses the battle unit's render unit and vehicle instead of loading, so IsLoadOk is set
    /// here. DontSyncState stays true until Dispose sets it back.
    /// </summary>
    public void FromComAiUnit(ComAIUnit src)
    {
        this.Pos = new Vector2(src.ZUnit.X, src.ZUnit.Y);
        this.mUnitInfo = src.ZUnit.Info;
        this.Direction = src.ZUnit.Direction;
        this.Name = src.Name;
        this.IsLoadOk = true;
        this.mUnit = new AssetCellUnit(src.RUnit, src.Vehicle);
        src.DontSyncState = true;
        mFromBattleUnit = src;
    }
    protected override void LoadOkCallBack(GameObject obj)
    {
        base.LoadOkCallBack(obj);
        mUnit.RUnit.SetCharactorLocalScale(new Vector3(mUnitInfo.BodyScale, mUnitInfo.BodyScale, mUnitInfo.BodyScale));
        if (mUnitInfo.SpawnEffect != null)
        {
            this.mUnit.PlayEffect(mUnitInfo.SpawnEffect, true, true);
        }
        Transform[] childrens = obj.GetComponentsInChildren<Transform>();
        foreach (Transform child in childrens)
        {
            // The match trims and ignores case, so " Head_Name " is found. AddInfoBar does its own
            // exact search for "Head_name".
            if (child.name.Trim().ToLower() == "head_name")
            {
                mHead = child.gameObject;
                break; 
            }
        }
    }

    /// <summary>
    /// Base disposal runs first. The info bar is then removed, not just hidden as in RemoveInfoBar,
    /// and a borrowed battle unit gets state sync back.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        if (mInfoBar != null)
        {
            mInfoBar.Remove();
            mInfoBar = null;
        }
        if (mFromBattleUnit != null)
        {
            mFromBattleUnit.DontSyncState = false;
            mFromBattleUnit = null;
        }
    }
    public override string LoadByTemplate(int templateId, List<XmdsAvatarInfo> AvatarList)
    {
        this.mUnitInfo = XmdsBattleManager.Templates.getUnit(templateId);
        if (mUnitInfo == null)
        {
            return null;
        }
        Load(mUnitInfo.FileName, AvatarList);
        return mUnitInfo.FileName;
    }

    public override void ChangeName(string name)
    {
        base.ChangeName(name);
        if (mInfoBar != null)
        {
            mInfoBar.SetName(name);
        }
    }

    public override float PlaySpawnEffect()
    {
        if (mUnitInfo.SpawnEffect != null)
        {
            mUnit.PlayEffect(mUnitInfo.SpawnEffect, true, true);
        }
        // Returns the spawn time in seconds: a SpawnTimeMS of 1500 gives 1.5. With no SpawnEffect,
        // only the time is returned.
        return (float)mUnitInfo.SpawnTimeMS / 1000f;
    }

    /// <summary>
    /// Returns null for an unknown skill. For a single-action skill with actIndex not -1 and below
    /// the queue length, it plays only that action once, timed by its ActionQueueTimeArray entry.
    /// Otherwise it queues every action, looping cyclic ones, and sums their times: entries of 300
    /// and 500 give mTotalMS 800.
    /// </summary>
    public SingleKeyFrame PlaySkill(int skillId, int actIndex)
    {
        CommonAI.Zone.SkillTemplate st = XmdsBattleManager.Templates.getSkill(skillId);
        if (st == null)
        {
            return null;
        }
        SingleKeyFrame keyframe = new SingleKeyFrame();
        if (st.IsSingleAction && actIndex != -1 && st.ActionQueue.Count > actIndex)
        {
            CommonAI.Zone.UnitActionData uad = st.ActionQueue[actIndex];            
            WrapMode mode = WrapMode.Once;
            SingleKeyFrame.ActionKeyFrame actionKeyFrame = new SingleKeyFrame.ActionKeyFrame(st.ActionQueueTimeArray[actIndex]);
            foreach (CommonAI.Zone.UnitActionData.KeyFrame kf in uad.KeyFrames)
            {
                actionKeyFrame.AddKeyFrame(kf);
            }
            keyframe.AddActionKeyFrame(actionKeyFrame);
            keyframe.mTotalMS += st.ActionQueueTimeArray[actIndex];
            this.mUnit.RUnit.AnimationAction.PlayAnimation(uad.ActionName, mode, 1f);
            
        }
        else
        {
            foreach (CommonAI.Zone.UnitActionData uad in st.ActionQueue)
            {
                // IndexOf returns the first matching entry, so an action object listed twice takes
                // the first entry's time both times.
                int i = st.ActionQueue.IndexOf(uad);
                WrapMode mode = WrapMode.Once;
                if (uad.IsCycAction)
                {
                    mode = WrapMode.Loop;
                }
                int time = st.ActionQueueTimeArray[i];
                this.mUnit.RUnit.AnimationAction.AddPlayAnimation(uad.ActionName, time, mode, 1f);
                SingleKeyFrame.ActionKeyFrame actionKeyFrame = new SingleKeyFrame.ActionKeyFrame(time);
                keyframe.AddActionKeyFrame(actionKeyFrame);
                foreach (CommonAI.Zone.UnitActionData.KeyFrame kf in uad.KeyFrames)
                {
                    actionKeyFrame.AddKeyFrame(kf);
                }
                keyframe.mTotalMS += time;
            }
            this.mUnit.RUnit.AnimationAction.PlayAnimationQueue();
        }
        return keyframe;
    }

    public override void Update(float delta)
    {
        base.Update(delta);
    }

    /// <summary>
    /// Only hides the bar; it is kept for the next AddInfoBar and removed in Dispose.
    /// </summary>
    public void RemoveInfoBar()
    {
        if (this.mInfoBar != null)
        {
            this.mInfoBar.SetActive(false);
        }
    }

    public void AddInfoBar(int force)
    {
        // The bar is created once, anchored 0.3 above a child named exactly "Head_name" or
        // BodyHeight + 0.5 above the character root. Every call then shows it and refreshes its
        // name and force as a MONSTER bar.
        if (this.mInfoBar == null)
        {
            GameObject obj = this.mUnit.RUnit.PeekCharactor();
            GameObject head = null;
            Transform[] childrens = obj.GetComponentsInChildren<Transform>();
            foreach (Transform child in childrens)
            {
                if (child.name == "Head_name")
                {
                    head = child.gameObject;
                    break;
                }
            }

            if(head)
            {
                this.mInfoBar = BattleInfoBarManager.AddInfoBar(head.transform, head.transform, new Vector3(0, 0.3f, 0), true);
            }
            else
            {
                this.mInfoBar = BattleInfoBarManager.AddInfoBar(obj.transform, obj.transform, new Vector3(0, this.mUnitInfo.BodyHeight + 0.5f, 0), true);
            }
        }
        if (this.mInfoBar != null)
        {
            this.mInfoBar.SetActive(true);
            this.mInfoBar.SetName(this.Name);
            this.mInfoBar.SetForce((byte)force, CommonAI.Zone.UnitInfo.UnitType.MONSTER);
        }
    }

    /// <summary>
    /// Anchors the bubble to the head node found at load, adding 1 on z. Without a head node it
    /// uses the character root and adds BodyHeight + 0.5 on z.
    /// </summary>
    public void AddBubbleMessage(string msg, Vector3 offset)
    {
        if (mHead)
        {
            BubbleChatU.Add(msg, this.mHead.transform, offset + new Vector3(0, 0, 1));
        }
        else
        {
            GameObject obj = this.mUnit.RUnit.PeekCharactor();
            BubbleChatU.Add(msg, obj.transform, offset + new Vector3(0, 0, this.mUnitInfo.BodyHeight + 0.5f));
        }
    }
}
