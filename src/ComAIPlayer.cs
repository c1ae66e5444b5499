/*
 * Drives the client-side look of a player unit. The constructor subscribes the level-up effect to
 * the player virtual. Load hides non-actor players past the shared visible-unit cap and otherwise
 * loads the avatar list or single model file. UpdateBaseInfo fills the info bar, wanted marker,
 * testament bubble and title. Registered zone events refresh parts of this as the server pushes
 * changes. EnableEfx toggles the model's efx_ children and is reapplied once the model finishes
 * loading.
 */
using System;
using System.Collections.Generic;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using UnityEngine;
using XmdsCommon.ZoneClient.XmdsClientVirtual;
using XmdsCommon.Message;

public class ComAIPlayer : ComAIUnit
{
    /// <summary>
    /// Kept so the chosen state can be reapplied to objects created later by a load.
    /// </summary>
    private bool mEnableEfx = true;

    public ComAIPlayer(ZoneUnit unit)
        : base(unit)
    {
        (unit.Virtual as XmdsClientVirtual_Player).OnUnitLvChange += ComAIPlayer_OnUnitLvChange;
    }

    /// <summary>
    /// Plays the player level-up effect at foot_buff; subclasses may replace it.
    /// </summary>
    protected virtual void ComAIPlayer_OnUnitLvChange()
    {
        LaunchEffect AddSkillEffect = new LaunchEffect();
        AddSkillEffect.Name = "/res/effect/50000_state/vfx_50201_level.assetbundles";
        AddSkillEffect.BindBody = true;
        AddSkillEffect.BindPartName = "foot_buff";
        PlayCustomEffect(AddSkillEffect);
    }

    public override void Load()
    {
        // A missing model file only raises an alert; loading continues.
        if (ZUnit.Info.FileName == null)
        {
            GameAlertManager.Instance.ShowAlertDialog(GameAlertManager.AlertDialogType.ADT_OK, "对象外观未配置： " + ZUnit.Name, string.Empty, null, null);
        }

        // The local actor is never hidden or counted. Other players use the same ShowUnitSize
        // counter as pets, and Dispose decrements under the same condition.
        if (!IsHideUnit && this != BattleClientBase.GetActor())
        {
            if (DataMgr.Instance.UserData.ShowUnitNum <= BattleClientBase.ShowUnitSize)
            {
                IsHideUnit = true;
            }
            else
            {
                BattleClientBase.ShowUnitSize ++;
            }
        }

        if (IsHideUnit)
        {
            DefaultLoadUnit();
        }
        else
        {
            List<XmdsCommon.Plugin.XmdsAvatarInfo> avatarInfoList = null;

            avatarInfoList = (ZUnit.Info.Properties as XmdsCommon.Plugin.XmdsUnitProperties).ServerData.AvatarList;

            // A non-empty server avatar list takes precedence over Info.FileName.
            if (avatarInfoList != null && avatarInfoList.Count > 0)
            {
                RUnit.LoadUnit(avatarInfoList, VehicleLoadBack, CharactorLoadBack, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk(), true);
            }
            else
            {
                string resAssetName = GameUtil.ConvertAssetName(ZUnit.Info.FileName);
                RUnit.LoadUnit(ZUnit.Info.FileName, resAssetName, CharactorLoadBack, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk(), true, true);
            }
        }
    }

    public override void UpdateBaseInfo()
    {
        XmdsClientVirtual_Player mClientVirtual = GetVirtual();
        if (mInfoBar != null)
        {
            mInfoBar.ShowHpCtrl = CombatState;
            mInfoBar.SetHPInfoByForce(ZUnit.Force, false);
            mInfoBar.SetHP(ZUnit.HP, ZUnit.MaxHP);
            // For players, the second SetName argument receives the PK level.
            mInfoBar.SetName(mClientVirtual.GetName(), mClientVirtual.GetPKLv());
            mInfoBar.SetGuildName(mClientVirtual.GetGuildName());
            mInfoBar.SetLv(mClientVirtual.GetLv());
            mInfoBar.SetUpLv(mClientVirtual.GetBaseInfo().StateLv);

            // The wanted marker shows only while the special state is Criminal.
            mInfoBar.ShowWanted(mClientVirtual.GetSPState() == XmdsCommon.EditorData.XmdsConstConfig.SpecialState.Criminal);
            SetTestamentBubble(mClientVirtual.GetBaseInfo().Testament);
            RefreshTitle();
        }
    }

    /// <summary>
    /// For a non-zero id the text key is "SOS" + ((id % 4) + 1), so id 1 gives SOS2 and id 4 gives
    /// SOS1. The bubble lasts for the Lua config value Revive.SOS.Time, and nothing is shown if
    /// that call returns no values. Id 0 removes the chest_buff bubble.
    /// </summary>
    protected virtual void SetTestamentBubble(byte id)
    {
        if (id > 0)
        {
            object[] ret = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.GetGlobalConfig", new object[] { "Revive.SOS.Time" });
            if (ret.Length > 0)
            {
                string strTestamentText = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.SOS, "SOS" + ((id % 4) + 1));
                AddBubbleChat(strTestamentText, Convert.ToSingle(ret[0]), "chest_buff", new Vector3(0, -20, 0));
            }
        }
        else
        {
            StopBubbleChat("chest_buff");
        }        
    }

    /// <summary>
    /// Safe to call before the info bar exists; it returns without effect.
    /// </summary>
    protected void RefreshTitle()
    {
        if (mInfoBar == null)
        {
            return;
        }
        int titleID = GetVirtual().GetBaseInfo().TitleID;

        mInfoBar.SetTitle(titleID);
    }

    protected override void RegistEvents()
    {
        // Adds handlers for PK level, base info, testament and one-off sounds on top of the base
        // events.
        base.RegistEvents();
        RegistPlayerPKLvChangeEventB2C();
        RegistXmdsUnitBaseInfoEventB2C();
        RegistXmdsUnitBaseInfoTestament();
        RegistPlaySoundEventB2C();
    }

    public XmdsClientVirtual_Player GetVirtual()
    {
        return ZUnit.Virtual as XmdsClientVirtual_Player;
    }

    /// <summary>
    /// Decrements the visible-unit counter only in the case where Load incremented it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (!IsHideUnit && this != BattleClientBase.GetActor() )
        {
            BattleClientBase.ShowUnitSize--;
        }
        base.Dispose(disposing);
    }

    public override string GetName()
    {
        return GetVirtual().GetName();
    }

    public override int GetLv()
    {
        return GetVirtual().GetLv();
    }

    public bool EnableEfx
    {
        get { return mEnableEfx; }
        // The flag is stored even if no character is loaded yet. Otherwise all descendants,
        // inactive included, of the vehicle root (when mounted) or the unit root are scanned, and
        // those named with the efx_ prefix are switched only if their state differs.
        set
        {
            mEnableEfx = value;
            GameObject obj = RUnit.PeekCharactor();
            if (obj != null)
            {
                GameObject rootObject = Vehicle!=null?Vehicle.RootObject:RUnit.RootObject;
                Transform[] trArray = rootObject.transform.GetComponentsInChildren<Transform>(true);
                foreach (Transform t in trArray)
                {
                    if (t.name.StartsWith("efx_") && t.gameObject.activeSelf != value)
                    {
                        t.gameObject.SetActive(value);
                    }
                }
            }
        }
    }
    protected override void OnLoadOK(GameObject o)
    {
        base.OnLoadOK(o);
        // Self-assignment runs the setter so the stored flag is applied to the newly loaded
        // objects.
        EnableEfx = EnableEfx;
    }

    protected virtual void RegistPlayerPKLvChangeEventB2C()
    {
        // A PK level change only rewrites the name, because the PK level is passed as its second
        // argument.
        this.RegistZoneEvent<PlayerPKLvChangeEventB2C>((data) =>
        {
            XmdsClientVirtual_Player mClientVirtual = GetVirtual();
            if (mInfoBar != null)
            {
                mInfoBar.SetName(mClientVirtual.GetName(), mClientVirtual.GetPKLv());
            }
        });
    }

    protected virtual void RegistXmdsUnitBaseInfoEventB2C()
    {
        this.RegistZoneEvent<XmdsUnitBaseInfoEventB2C>((data) =>
        {
            UpdateBaseInfo();
        });
    }

    protected virtual void RegistXmdsUnitBaseInfoTestament()
    {
        // Shows or clears the bubble from the pushed TestamentID without a full base-info refresh.
        this.RegistZoneEvent<TestamentChangeEventB2C>((data) =>
        {
            byte tm = (data as TestamentChangeEventB2C).TestamentID;
            SetTestamentBubble(tm);
        });
    }

    private void RegistPlaySoundEventB2C()
    {
        this.RegistZoneEvent<PlaySoundEventB2CForOne>((data) =>
        {
            var eb2c = data as PlaySoundEventB2CForOne;
            // Plays the sound named in the server event for this player.
            XmdsSoundManager.GetXmdsInstance().PlaySound(eb2c.SoundName, false, false);
        });
    }
}
