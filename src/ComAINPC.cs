/*
 * Drives the client-side look and behavior of an NPC unit. The constructor reads the unit's
 * NpcList row by its monster ID, including a WaitSpeakRange for proximity speech. Load uses the
 * server avatar list when there is one, else the unit's single model file. Once loaded, the NPC is
 * attached to the quest manager. Update plays a wait-speech sound once each time the local actor
 * comes within range.
 */
using System.Collections.Generic;
using CommonAI.ZoneClient;
using UnityEngine;
using XmdsCommon.ZoneClient.XmdsClientVirtual;
using CommonAI.Zone;
using XmdsCommon.Plugin;

public class ComAINPC : ComAIUnit
{
    /// <summary>
    /// Latch so the wait speech plays once per entry into range; it is cleared when the actor
    /// leaves.
    /// </summary>
    private bool mPlayed = false;
    /// <summary>
    /// Stays -1 when the row has no WaitSpeakRange; only values above 0 enable the proximity sound.
    /// </summary>
    private int mRandomSoundRange = -1;

    public ComAINPC(ZoneUnit unit)
        : base(unit)
    {
        XmdsClientVirtual_Monster virtualMonster = GetVirtual();
        mExcelData = new GameUtil.StringObjectDict(GameUtil.GetDBData("NpcList", virtualMonster.GetID()));
        mRandomSoundRange = mExcelData.GetIntParam("WaitSpeakRange", -1);
    }

    public override void Load()
    {
        List<XmdsAvatarInfo> avatarInfoList = null;

        avatarInfoList = (ZUnit.Info.Properties as XmdsUnitProperties).ServerData.AvatarList;

        // A non-empty avatar list means a composed avatar with vehicle and character callbacks.
        // Otherwise Info.FileName is loaded directly.
        if (avatarInfoList != null && avatarInfoList.Count > 0)
        {
            RUnit.LoadUnit(avatarInfoList, VehicleLoadBack, CharactorLoadBack, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk(), true);
        }
        else
        {
            // A missing model file only raises an alert; loading is still attempted.
            if (ZUnit.Info.FileName == null)
            {
                GameAlertManager.Instance.ShowAlertDialog(GameAlertManager.AlertDialogType.ADT_OK, "对象外观未配置： " + ZUnit.Name, string.Empty, null, null);
            }

            string resAssetName = GameUtil.ConvertAssetName(ZUnit.Info.FileName);
            RUnit.LoadUnit(ZUnit.Info.FileName, resAssetName, CharactorLoadBack, null, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk(), true);
        }
    }

    protected override void OnLoadOK(GameObject o)
    {
        base.OnLoadOK(o);
        // Registration with the quest manager waits until the model has loaded.
        DataMgr.Instance.QuestManager.AttachAIUnit(this);
    }

    public override void UpdateBaseInfo()
    {
        if (mInfoBar != null)
        {
            XmdsClientVirtual_Monster virtualMonster = GetVirtual();
            mInfoBar.ShowHpCtrl = CombatState;
            mInfoBar.SetHPInfoByForce(ZUnit.Force, false);
            mInfoBar.SetHP(ZUnit.HP, ZUnit.MaxHP);
            mInfoBar.SetName(GetTitleAndName(), 0);
            mInfoBar.SetLv(virtualMonster.GetLv());
        }
    }

    protected XmdsClientVirtual_Monster GetVirtual()
    {
        return ZUnit.Virtual as XmdsClientVirtual_Monster;
    }

    public override string GetName()
    {
        return GetVirtual().GetName();
    }

    public override int GetLv()
    {
        return GetVirtual().GetLv();
    }

    public override void OnHit(CommonAI.Zone.UnitHitEvent me)
    {
        base.OnHit(me);
        // Switches to the hurt state only if the NPC survived the hit and is idle, so other states
        // are not interrupted.
        if (me.hp > 0 && CurrentState is GBattleState_IDLE)
        {
            ChangeState(new GBattleState_HURT(false));
        }
    }

    public override void Update(int delta)
    {
        base.Update(delta);
        if (mRandomSoundRange > 0 )
        {
            ComAIActor cai = BattleClientBase.GetActor();
            float distance = CommonLang.CMath.getDistance(ZUnit.X, ZUnit.Y, cai.ZUnit.X, cai.ZUnit.Y);
            // Example with range 300: at distance 250 the sound plays once and stays silent while
            // within 300. Moving out to 320 resets the latch, and coming back plays it again.
            if (distance < mRandomSoundRange)
            {
                if (!mPlayed)
                {
                    PlayRandomSound(SoundRandomType.WaitSpeek);
                    mPlayed = true;
                }
            }
            else
            {
                mPlayed = false;
            }
        }
    }


    /// <summary>
    /// Example: with title "Smith" the text is "Smith" + newline + name. With a null title, only
    /// the name is returned.
    /// </summary>
    private string GetTitleAndName(string infix = "\n")
    {
        string title = GetVirtual().GetTitle();
        string Name = GetVirtual().GetName();
        if (title == null)
        {
            return Name;
        }
        return string.Format("{0}{1}{2}", title, infix, Name);
    }
}
