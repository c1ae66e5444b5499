/*
 * Drives the client-side look of a pet unit. Load picks a body scale and either the pet's model
 * bundle or the default unit, depending on the shared visible-unit cap. UpdateBaseInfo refreshes
 * the info bar, the level-up effect and a foot-bound pet effect from the pet's base info. When the
 * pet's master is the local actor (mActorPet), CheckActorPet hooks the unit's HP/MP events and
 * forwards them to UI gauges through a shared args dictionary. On networked play it also creates
 * an auto-use-item helper that Update ticks until death. Dispose undoes the cap counter and the
 * event hooks under the same conditions that set them.
 */
using System.Collections.Generic;
using UnityEngine;
using CommonAI.ZoneClient;
using CommonAI.Zone;
using CommonAI.Zone.Helper;
using XmdsCommon.ZoneClient.XmdsClientVirtual;
using XmdsCommon.Message;
using XmdsCommon.Plugin;

namespace Assets.Scripts.Game.Battle
{
    public class ComAIPet : ComAIUnit
    {
        /// <summary>
        /// Tag attached to every pet effect launched by LoadPetEffect.
        /// </summary>
        public const string PET_EFFECT_TAG = "PetEffect";

        /// <summary>
        /// Id returned by PlayEffect for the current pet effect. It stays -1 until one is played
        /// and is passed to StopEffect before any replacement.
        /// </summary>
        private int PetEffectID = -1;

        /// <summary>
        /// True when the pet's MasterID equals the local actor's ObjectID. It gates the gauge
        /// events, the auto-use helper, exemption from the visible-unit cap and the handler cleanup
        /// in Dispose.
        /// </summary>
        private bool mActorPet = false;

        /// <summary>
        /// Stays null unless InitAutoUseItemHelper ran with networking on and an actor pet, so the
        /// Update and Dispose wrappers null-check it.
        /// </summary>
        private AutoUseItemHelper mAutoUseItemHelper;

        /// <summary>
        /// -1 means no level has been seen yet, so the first level recorded never triggers the
        /// level-up effect.
        /// </summary>
        private int lastLv = -1;

        public int LastLv
        {
            set
            {
                // Example: from -1, setting 5 only stores 5. Setting 6 then plays the effect and
                // stores 6. Setting 6 again does nothing.
                if (lastLv != value && lastLv != -1)
                {
                    OnUnitLvChange();
                }
                lastLv = value;
            }
        }

        /// <summary>
        /// Plays the pet level-up effect bound to the body at the foot_buff point.
        /// </summary>
        private void OnUnitLvChange()
        {
            LaunchEffect AddSkillEffect = new LaunchEffect();
            AddSkillEffect.Name = "/res/effect/50000_state/vfx_pet_level.assetbundles";
            AddSkillEffect.BindBody = true;
            AddSkillEffect.BindPartName = "foot_buff";
            PlayCustomEffect(AddSkillEffect);
        }

        /// <summary>
        /// CheckActorPet must run before InitAutoUseItemHelper, because the helper is only created
        /// when mActorPet is already true. For the actor's pet, CheckActorPet also fires the first
        /// gauge event.
        /// </summary>
        public ComAIPet(ZoneUnit unit)
            : base(unit)
        {
            var mInfo = GetVirtual().GetBaseInfo();
            CheckActorPet(mInfo);
            InitAutoUseItemHelper();
        }

        void InitAutoUseItemHelper()
        {
            if (!XmdsNetManage.Instance.IsNet || !mActorPet)
            {
                return;
            }
            mAutoUseItemHelper = new AutoUseItemHelper(this, DataMgr.Instance.PetAutoSettingData);
            
            // The Lua init hook runs only after the helper exists, and only in networked play for
            // the actor's pet.
            LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.PetAutoUseInit");
        }

        void UpdateAutoUseItemHelper(int intervalMS)
        {
            if (mAutoUseItemHelper != null)
            { mAutoUseItemHelper.Update(intervalMS); }
        }

        void DisposeAutoUseItemHelper()
        {
            if (mAutoUseItemHelper != null)
            {
                mAutoUseItemHelper.Dispose();
            }
        }
        /// <summary>
        /// AvatarModelScale is a percentage: 0 is treated as 300, giving BodyScale 3.0, and 150
        /// would give 1.5. Load also writes that default back into the base info.
        /// </summary>
        public override void Load()
        {
            XmdsClientVirtual_Pet mClientVirtual = GetVirtual();
            if (mClientVirtual == null)
            {
                Debugger.LogError(string.Format("ComAIPet ClientVirtual is Null: {0}", ZUnit.SyncInfo.Name));
                return;
            }

            XmdsCommon.Plugin.PetBaseInfo baseInfo = mClientVirtual.GetBaseInfo();

            if (baseInfo.AvatarModelScale == 0)
            {
                baseInfo.AvatarModelScale = 300;
            }
            
            ZUnit.Info.BodyScale = baseInfo.AvatarModelScale * 1.0f / 100;

            // A missing model name becomes the literal "null", so the bundle path can still be
            // built after the alert is shown.
            if (baseInfo.AvatarModel == null)
            {
                baseInfo.AvatarModel = "null";
                GameAlertManager.Instance.ShowAlertDialog(GameAlertManager.AlertDialogType.ADT_OK, "对象外观未配置： " + baseInfo.name, string.Empty, null, null);
            }

            // Re-evaluates mActorPet from the master ID here without CheckActorPet's null check on
            // the actor.
            if (GetMasterID() == BattleClientBase.GetActor().ZUnit.ObjectID)
            {
                mActorPet = true;
            }
            else
            {
                mActorPet = false;
            }

            // Non-actor pets share BattleClientBase.ShowUnitSize with other units. With
            // ShowUnitNum 10 and 10 already shown, this pet is hidden; with 9 shown, it is shown
            // and the count becomes 10. Dispose decrements under the same condition.
            if (!IsHideUnit && !mActorPet)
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
                // Example: AvatarModel "abc" loads "/res/unit/20000_monster/abc.assetbundles".
                string path = string.Format("{0}{1}.assetbundles", "/res/unit/20000_monster/", baseInfo.AvatarModel);
                string resAssetName = GameUtil.ConvertAssetName(path);
                RUnit.LoadUnit(path, resAssetName, CharactorLoadBack, null, true, true, true);
            }
        }

        /// <summary>
        /// Model name of the pet effect last played. A repeat call with the same model does
        /// nothing.
        /// </summary>
        string mCurPetEffect = null;

        void LoadPetEffect(string model, float size)
        {
            // On a model change, the old effect is stopped first. A new one starts only for a
            // non-empty model with a non-zero size, and mCurPetEffect is updated only then.
            if (mCurPetEffect != model)
            {
                StopEffect(PetEffectID);
                if (!string.IsNullOrEmpty(model) && size != 0)
                {
                    string path = string.Format("{0}{1}.assetbundles", "/res/effect/10000_avatar/pet/", model);
                    LaunchEffect effect = new LaunchEffect();
                    effect.BindBody = true;
                    effect.BindPartName = "foot_buff";
                    // Size is EffectSceneScale / 100 from UpdateBaseInfo, so 120 scales the effect
                    // to 1.2 of body size.
                    effect.ScaleToBodySize = size;
                    effect.Name = path;
                    effect.Tag = PET_EFFECT_TAG;
                    PetEffectID = PlayEffect(effect, true);
                    mCurPetEffect = model;
                }
            }
        }

        /// <summary>
        /// Runs only once the info bar exists. It is also re-run on every
        /// PetBaseInfoChangeEventB2C.
        /// </summary>
        public override void UpdateBaseInfo()
        {
            if (mInfoBar != null)
            {
                XmdsClientVirtual_Pet mClientVirtual = GetVirtual();

                if (mClientVirtual == null)
                {
                    Debugger.LogError(string.Format("ComAIPet ClientVirtual is Null: {0}", ZUnit.SyncInfo.Name));
                    return;
                }

                XmdsCommon.Plugin.PetBaseInfo baseInfo = mClientVirtual.GetBaseInfo();
                mInfoBar.ShowHpCtrl = CombatState;
                mInfoBar.SetHP(ZUnit.HP, ZUnit.MaxHP);
                mInfoBar.SetHPInfoByForce(ZUnit.Force, false);
                mInfoBar.SetName(mClientVirtual.GetName(), (int)baseInfo.QColor);
                mInfoBar.SetLv(baseInfo.level);
                mInfoBar.SetUpLv(mClientVirtual.GetBaseInfo().StateLv);
                // Assigning through the LastLv setter is what plays the level-up effect when the
                // level differs from the last refresh.
                LastLv = baseInfo.level;

                // The bar is green when the pet's force matches the local user's force and red
                // otherwise.
                if (ZUnit.Force == DataMgr.Instance.UserData.Force)
                {
                    mInfoBar.SetHPBarType(BattleInfoBarU.HPBarType.GREEN);
                }
                else
                {
                    mInfoBar.SetHPBarType(BattleInfoBarU.HPBarType.RED);
                }
                // Re-checked on each refresh, so a pet whose master becomes the actor starts
                // sending gauge events.
                CheckActorPet(baseInfo);
                float size = baseInfo.EffectSceneScale * 1.0f / 100;
                LoadPetEffect(baseInfo.EffectModel, size);
            }
        }

        /// <summary>
        /// Returns null when Virtual is not a pet virtual. Load and UpdateBaseInfo check for that;
        /// the getters below do not.
        /// </summary>
        protected XmdsClientVirtual_Pet GetVirtual()
        {
            return ZUnit.Virtual as XmdsClientVirtual_Pet;
        }

        public override string GetName()
        {
            return GetVirtual().GetName();
        }

        public override int GetLv()
        {
            return GetVirtual().GetBaseInfo().level;
        }

        public string GetIconName()
        {
            return GetVirtual().GetBaseInfo().IconName;
        }

        public int GetNameColor()
        {
            return GetVirtual().GetBaseInfo().QColor;
        }

        public uint GetMasterID()
        {
            return GetVirtual().GetBaseInfo().MasterID;
        }

        protected override void RegistEvents()
        {
            base.RegistEvents();
            RegistPetBaseInfoChangeEventB2C();
        }

        private void RegistPetBaseInfoChangeEventB2C()
        {
            // Any base-info change pushed for this pet redraws the whole info bar and effect.
            this.RegistZoneEvent<PetBaseInfoChangeEventB2C>((data) =>
            {
                UpdateBaseInfo();
            });
        }

        /// <summary>
        /// Shared payload for the gauge events. It is created only in CheckActorPet, which is also
        /// the only place the HP/MP handlers are subscribed, and each handler clears and refills it
        /// before firing.
        /// </summary>
        Dictionary<string, object> args = null;

        /// <summary>
        /// Sends the new HP with the current max, so a gauge always gets a matching pair.
        /// </summary>
        public void OnHPChanged(ZoneUnit unit, int oldHP, int newHP)
        {
            args.Clear();
            args.Add("PetHP", newHP);
            args.Add("PetMaxHP", ZUnit.MaxHP);
            EventManager.Fire("Event.ShowPetInfoGuage", args);
        }

        public void OnMaxHPChanged(ZoneUnit unit, int oldMaxHP, int newMaxHP)
        {
            args.Clear();
            args.Add("PetHP", ZUnit.HP);
            args.Add("PetMaxHP", newMaxHP);
            EventManager.Fire("Event.ShowPetInfoGuage", args);
        }
        /// <summary>
        /// MP updates go to a separate event from HP, under the PetMP/PetMaxMP keys.
        /// </summary>
        public void OnMPChanged(ZoneUnit unit, int oldMP, int newMP)
        {
            args.Clear();
            args.Add("PetMP", newMP);
            args.Add("PetMaxMP", ZUnit.MaxMP);
            EventManager.Fire("Event.ShowPetMPInfoGuage", args);
        }

        public void OnMaxMPChanged(ZoneUnit unit, int oldMaxMP, int newMaxMP)
        {
            args.Clear();
            args.Add("PetMP", ZUnit.MP);
            args.Add("PetMaxMP", newMaxMP);
            EventManager.Fire("Event.ShowPetMPInfoGuage", args);
        }

        /// <summary>
        /// Only ever sets mActorPet to true. Removing each handler before adding it keeps exactly
        /// one subscription per handler however often this runs. The first event also carries
        /// PetLv.
        /// </summary>
        private void CheckActorPet(XmdsCommon.Plugin.PetBaseInfo info)
        {
            if (BattleClientBase.GetActor() != null&& info.MasterID == BattleClientBase.GetActor().ZUnit.ObjectID)
            {
                mActorPet = true;

                ZUnit.OnHPChanged -= OnHPChanged;
                ZUnit.OnMaxHPChanged -= OnMaxHPChanged;
                ZUnit.OnMPChanged -= OnMPChanged;
                ZUnit.OnMaxMPChanged -= OnMaxMPChanged;

                ZUnit.OnHPChanged += OnHPChanged;
                ZUnit.OnMaxHPChanged += OnMaxHPChanged;
                ZUnit.OnMPChanged += OnMPChanged;
                ZUnit.OnMaxMPChanged += OnMaxMPChanged;

                args = new Dictionary<string, object>();
                args.Add("PetHP", ZUnit.HP);
                args.Add("PetMaxHP", ZUnit.MaxHP);
                args.Add("PetLv", info.level);
                EventManager.Fire("Event.ShowPetInfoGuage", args);
            }
        }

        /// <summary>
        /// ClearEf and the handler removal apply only to the actor's pet, matching where they were
        /// set up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!IsHideUnit && !mActorPet)
            {
                BattleClientBase.ShowUnitSize--;
            }
            if (mActorPet)
            {
                ClearEf();
                ZUnit.OnHPChanged -= OnHPChanged;
                ZUnit.OnMaxHPChanged -= OnMaxHPChanged;
                ZUnit.OnMPChanged -= OnMPChanged;
                ZUnit.OnMaxMPChanged -= OnMaxMPChanged;
            }
            DisposeAutoUseItemHelper();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Latches the first observed Dead state so death handling runs only once.
        /// </summary>
        bool isDead = false;
        public override void Update(int delta)
        {
            // On death the auto-use helper is disposed, and the actor's gauge is forced to 0 HP.
            if (ZUnit.CurrentState == UnitActionStatus.Dead && !isDead)
            {
                isDead = true;
                DisposeAutoUseItemHelper();
                if (mActorPet)
                {
                    args.Clear();
                    args.Add("PetHP", 0);
                    args.Add("PetMaxHP", ZUnit.MaxHP);
                    EventManager.Fire("Event.ShowPetInfoGuage", args);
                }
            }

            // The helper is ticked after the base update with the same delta, which it receives as
            // intervalMS.
            base.Update(delta);
            UpdateAutoUseItemHelper(delta);
        }
    }
}
