/*
 * Client view of a monster. The constructor loads the monster's "Monster" database row by the id
 * from its client virtual data. Load builds the model from the server avatar list, or from the
 * single model file when that list is empty. UpdateBaseInfo refreshes the info bar from HP, title,
 * name, level, force and attack type, and InitShadow adds a shadow by body size and monster type.
 * Heir-info events reach OnHeirChangeEventHandle, and Update plays random idle or fight sounds on
 * a timer that combat changes reset.
 */
using UnityEngine;
using CommonAI.Zone;
using CommonAI.ZoneClient;
using XmdsCommon.ZoneClient.XmdsClientVirtual;
using XmdsCommon.Message;
using XmdsCommon.Plugin;
using XmdsCommon;
using CommonAI.Zone.Helper;
using System.Collections.Generic;

public class ComAIMonster : ComAIUnit
{
	public delegate void OnHeirChangeEvent();
	public OnHeirChangeEvent OnHeirChangeEventHandle;
	private float mSoundPassTime;
	private int mNextSoundTime;
	private bool mCombatFlag;

	public ComAIMonster(ZoneUnit unit) : base(unit)
	{
		XmdsClientVirtual_Monster cv = GetVirtual();
		// The database row is looked up by the id from the monster's client virtual data and
		// stored in mExcelData.
		mExcelData = new GameUtil.StringObjectDict(GameUtil.GetDBData("Monster", cv.GetID()));
	}

	public override void Load()
	{
		List<XmdsAvatarInfo> avs = null;
		avs = ((XmdsUnitProperties)ZUnit.Info.Properties).ServerData.AvatarList;
		// The avatar list takes priority; an empty or missing list falls back to the single model
		// file.
		if (avs != null && avs.Count > 0)
		{
			RUnit.LoadUnit(avs, VehicleLoadBack, CharactorLoadBack, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk(), true);
		}
		else
		{
            // A null file name raises an alert, and loading is still attempted afterward.
            if (ZUnit.Info.FileName == null)
            {
                GameAlertManager.Instance.ShowAlertDialog(0, "麻烦美术看看，模型为空 " + ZUnit.Name, string.Empty);
            }
            string filename = GameUtil.ConvertAssetName(ZUnit.Info.FileName, true);
			RUnit.LoadUnit(ZUnit.Info.FileName, filename, CharactorLoadBack, true, GameSceneMgr.Instance.BattleRun.BattleClient.LoadOk(), true, true);
		}
	}

	public override void UpdateBaseInfo()
	{
		if (mInfoBar != null)
		{
			XmdsClientVirtual_Monster cv = GetVirtual();
			if (cv == null)
			{
				Debugger.LogError(string.Format("ComAIMonster ClientVirtual is Null: {0}", ZUnit.SyncInfo.Name));
				return;
			}
	
			// The HP control shows only while the unit is in combat.
			mInfoBar.ShowHpCtrl = CombatState;
			mInfoBar.SetHP(ZUnit.HP, ZUnit.MaxHP);
			mInfoBar.SetHPInfoByForce(ZUnit.Force, false);
			mInfoBar.SetName(GetTitleAndName(), (int)cv.GetMonsterQcolor());
			mInfoBar.SetLv(cv.GetLv());
			// Force 0 gives a yellow bar and the player's own force gives green. Other forces
			// depend on attack type: courteous aggressive is yellow, brave aggressive is red, and
			// any other type leaves the bar as it was.
			if (ZUnit.Force == 0)
			{
				mInfoBar.SetHPBarType(BattleInfoBarU.HPBarType.YELLOW);
			}
			else if (ZUnit.Force == DataMgr.Instance.UserData.Force)
			{
				mInfoBar.SetHPBarType(BattleInfoBarU.HPBarType.GREEN);
			}
			else
			{
				switch (cv.GetMonsterAtkType())
				{
					case XmdsCommon.Message.MonsterVisibleDataB2C.MonsterAttackType.MONSTER_COURTEOUSAGGRESSIVE1:
						mInfoBar.SetHPBarType(BattleInfoBarU.HPBarType.YELLOW);
						break;
					case XmdsCommon.Message.MonsterVisibleDataB2C.MonsterAttackType.MONSTER_BRAVEAGGRESSIVE2:
						mInfoBar.SetHPBarType(BattleInfoBarU.HPBarType.RED);
						break;
				}
			}
		}
	}

	protected override void InitShadow()
	{
		// An existing UnitShadow is reused. A new one is added only when virtual data exists, with
		// Elite and Boss getting their own shadow types and all other types using NPC.
		ShadowEffect = Vehicle.RootObject.GetComponent<UnitShadow>();
		if (ShadowEffect == null)
		{
			XmdsClientVirtual_Monster cv = GetVirtual();
			if (cv != null)
			{
				ShadowEffect = Vehicle.RootObject.AddComponent<UnitShadow>();
				Shadow.UnitType ut;
				switch (cv.GetMonsterType())
				{
					case XmdsCommon.Message.MonsterVisibleDataB2C.MonsterType.Elite: ut = Shadow.UnitType.Unit_Elite; break; 
					case XmdsCommon.Message.MonsterVisibleDataB2C.MonsterType.Boss: ut = Shadow.UnitType.Unit_Boss; break;
					default: ut = Shadow.UnitType.Unit_NPC; break;
				}
				ShadowEffect.Init(Vehicle.RootObject, ZUnit.Info.BodySize, ut, ZUnit.Force);
			}
		}
	}

	protected XmdsClientVirtual_Monster GetVirtual()
	{
		XmdsClientVirtual_Monster cv = ZUnit.Virtual as XmdsClientVirtual_Monster;
		return cv;
	}

	protected override void RegistEvents()
	{
		base.RegistEvents();

		RegistHeirInfoChangeEventB2C();
	}

	protected virtual void RegistHeirInfoChangeEventB2C()
	{
		// The handler is checked when the event fires, so it can be set or cleared after
		// registration, as Dispose does.
		RegistZoneEvent<MonsterHeirInfoChangeEventB2C>(d => { if (this.OnHeirChangeEventHandle != null) { this.OnHeirChangeEventHandle.Invoke(); } });
	}

	public override string GetName()
	{
		return GetVirtual().GetName();
	}
	public override int GetLv()
	{
		return GetVirtual().GetLv();
	}

	public int GetNameColor()
	{
		return (int)GetVirtual().GetMonsterQcolor();
	}
	public int GetMonsterType()
	{
		return (int)GetVirtual().GetMonsterType();
	}

	public override void OnHit(UnitHitEvent me)
	{
		base.OnHit(me);

		// A hit switches to the hurt state only if the monster survives and is idle, so other
		// states are not cut short.
		if (me.hp > 0)
		{
			if (CurrentState is GBattleState_IDLE)
			{
				ChangeState(new GBattleState_HURT(false));
			}
		}
	}

	/// <summary>
	/// Without a title only the name is returned; otherwise title, infix and name are joined, for
	/// example "Chief" + "\n" + "Orc".
	/// </summary>
	private string GetTitleAndName(string infix = "\n")
	{
		string title = GetVirtual().GetTitle();
		string name = GetVirtual().GetName();
		if (title == null)
		{
			return name;
		}
		
		return string.Format("{0}{1}{2}", title, infix, name);
	}

	public MonsterVisibleDataB2C.HeirInfo GetHeirInfo()
	{
		var xmdsClientVirtual_Monster = GetVirtual();
		if (xmdsClientVirtual_Monster != null)
		{
			return xmdsClientVirtual_Monster.GetHeirInfo();
		}
		return null;
	}

	protected override void Dispose(bool disposing)
	{
		// Cleared before base disposal so a later heir event finds no handler.
		OnHeirChangeEventHandle = null;

		base.Dispose(disposing);
	}

	protected override void OnCombatStateChange(bool flag)
	{
		base.OnCombatStateChange(flag);

		// Both timers are reset so the first sound of the new mode plays on the next Update, since
		// 0 >= 0 holds.
		mCombatFlag = flag;
		mSoundPassTime = 0;
		mNextSoundTime = 0;
	}

	public override void Update(int delta)
	{
		base.Update(delta);
		if (ZUnit.CurrentState == UnitActionStatus.UnitActionStatus_DIE)
		{
			return;
		}

		// delta is in milliseconds, so 16 adds 0.016 s. PlayRandomSound sets the next wait, and a
		// negative value stops further sounds.
		mSoundPassTime += delta / 1000.0f;
		if (mNextSoundTime >= 0 && mSoundPassTime >= mNextSoundTime)
		{
			mSoundPassTime = 0;
			if (mCombatFlag)
			{
				PlayRandomSound(ComAIUnit.SoundRandomType.Fight, out mNextSoundTime);
			}
			else
			{
			
				PlayRandomSound(ComAIUnit.SoundRandomType.Idle, out mNextSoundTime);
			}
		}
	}
}
