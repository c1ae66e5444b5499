/*
 * Automatically uses HP and MP items for a unit. At most once every WAIT_TIME milliseconds, it
 * compares current HP and MP percentages to the configured thresholds and asks the server to use
 * the first matching bag item. For each resource, one flag blocks new requests while a request is
 * in flight, and another blocks them during the item's cooldown, which a TimeExpire fed from
 * Update counts down. Cooldown lengths come from the item's WillCoolDownTime minus the synced
 * server time. When the bag has no such item, the master unit fires an empty-item event and other
 * units may fire an auto-buy event.
 */
using System;
using System.Collections.Generic;
using CommonLang;
using Pomelo.DotNetClient;
using pomelo.area;

namespace Assets.Scripts.Game.Battle
{
    public class AutoUseItemHelper
    {
        /// <summary>
        /// Milliseconds between threshold checks.
        /// </summary>
        public const int WAIT_TIME = 2000;

        ComAIUnit mOwner = null;
        bool mDispose = false;
        AutoSettingData mAutoSettingData = null;
        bool mIsMaster = false;
        TimeExpire<int> mHPTimeExpire = null;
        bool InHPCD = false;//是否在补血的CD时间内
        bool SendHPRequest = false;//是否已经发送补血请求，还没收到回应
        TimeExpire<int> mMPTimeExpire = null;
        bool InMPCD = false;//是否在补蓝的CD时间内
        bool SendMPRequest = false;//是否已经发送补蓝请求，还没收到回应

        /// <summary>
        /// Accumulated milliseconds toward the next check.
        /// </summary>
        int mCurWaitTime = 0;

        /// <summary>
        /// Reused payload for auto-buy events; it is cleared and refilled on each fire, so
        /// listeners receive the same dictionary instance.
        /// </summary>
        private Dictionary<string, object> defaultParam = new Dictionary<string, object>();
        public AutoUseItemHelper(ComAIUnit unit, AutoSettingData autoSettingData, bool isMaster = false)
        {
            mOwner = unit;
            mAutoSettingData = autoSettingData;
            mIsMaster = isMaster;
            InitHPMPSetting();
        }

        /// <summary>
        /// Cooldown timers advance on every call, even when the agent may not be used, so they stay
        /// accurate while checks are paused.
        /// </summary>
        public void Update(int intervalMS)
        {
            if (mDispose) return;

            if (DataMgr.Instance.UserData.CanUseAgent())
            {
                HPMPRebornUpdate(intervalMS);
            }
            UpdateTimeExpire(intervalMS);
        }

        /// <summary>
        /// After this, Update returns at once; the owner and settings are released.
        /// </summary>
        public void Dispose()
        {
            mDispose = true;
            mAutoSettingData = null;
            mOwner = null;
            mHPTimeExpire = null;
            mMPTimeExpire = null;
        }

        /// <summary>
        /// Starts cooldowns that are already running when the helper is created. Example:
        /// WillCoolDownTime 1,000,500 against server time 1,000,000 starts a 500 ms timer. With no
        /// item in the bag, GetItemCDTime returns 0, the difference is negative and no timer
        /// starts.
        /// </summary>
        private void InitHPMPSetting()
        {
            if (null != mAutoSettingData)
            {
                long curTimeMS = GetCurTimeMS();
                long cdTimeMS = 0;
                long CDMS = 0;
                if (mAutoSettingData.hpPercent > 0 && !string.IsNullOrEmpty(mAutoSettingData.hpItemCode))
                {
                    cdTimeMS = GetItemCDTime(mAutoSettingData.hpItemCode);
                    CDMS = cdTimeMS - curTimeMS;
                    if (CDMS <= 0)
                    {
                        InHPCD = false;
                    }
                    else
                    {
                        SetHPTimeExpire((int)CDMS);
                    }
                }
                if (mAutoSettingData.mpPercent > 0 && !string.IsNullOrEmpty(mAutoSettingData.mpItemCode))
                {
                    cdTimeMS = GetItemCDTime(mAutoSettingData.mpItemCode);
                    CDMS = cdTimeMS - curTimeMS;
                    if (CDMS <= 0)
                    {
                        InMPCD = false;
                    }
                    else
                    {
                        SetMPTimeExpire((int)CDMS);
                    }
                }
            }
        }

        /// <summary>
        /// Skips all work without settings, for a dead owner, or when the scene's agent flag is not
        /// 1.
        /// </summary>
        private void HPMPRebornUpdate(int intervalMS)
        {
            if (null == mAutoSettingData || mOwner.IsDead || DataMgr.Instance.UserData.SceneUseAgent != 1) return;

            mCurWaitTime += intervalMS;
            if (mCurWaitTime < WAIT_TIME) return;

            // Subtracting keeps the remainder: ticks of 1500 and 1500 reach 3000, trigger one
            // check and leave 1000. Only one check runs per call, however large the interval.
            mCurWaitTime -= WAIT_TIME;

            if (mAutoSettingData.hpPercent > 0 && !string.IsNullOrEmpty(mAutoSettingData.hpItemCode))
            {
                if (!InHPCD && !SendHPRequest)
                {
                    // MaxHP is clamped to at least 1 so the division never divides by zero. HP 300
                    // of 1000 gives 30, which triggers the item only when hpPercent is above 30.
                    float maxHp = System.Math.Max(1, mOwner.ZUnit.MaxHP);
                    float curHp = mOwner.ZUnit.HP / maxHp;
                    curHp = curHp * 100;
                    if (mAutoSettingData.hpPercent > curHp)
                    {
                        List<ItemData> items = DataMgr.Instance.UserData.RoleBag.GetItemsByTemplateID(mAutoSettingData.hpItemCode);
                        if (null != items && items.Count > 0)
                        {
                            // Set before sending, so later checks do not send a second request
                            // before the response arrives.
                            SendHPRequest = true;
                            XmdsNetManage.Instance.NetClient.GameSocket.bagHandler.useItemRequest(items[0].Index, 1,
                                delegate(PomeloException error, UseItemResponse msg)
                                {
                                    // Cleared on any response; on error no cooldown starts, so the
                                    // next check can retry.
                                    SendHPRequest = false;
                                    if (null == error)
                                    {
                                        // The cooldown is read from items[0] when the response
                                        // arrives, not when the request was sent; an end time
                                        // already past yields 0.
                                        long cdTimeMS = System.Convert.ToInt64(items[0].WillCoolDownTime);
                                        long curTimeMS = GetCurTimeMS();
                                        int CDMS = curTimeMS >= cdTimeMS ? 0 : (int)(cdTimeMS - curTimeMS);
                                        SetHPTimeExpire(CDMS);
                                    }
                                }, null
                                );
                        }
                        else
                        {
                            // The master unit fires an empty-item event. Other units auto-buy only
                            // when autoBuyHpItem is set and the bag's item count is below
                            // LimitSize.
                            if (mIsMaster)
                            {
                                EventManager.Fire("Event.EatEmptyHp", new object[] { EventManager.defaultParam });
                            }
                            else if (mAutoSettingData.autoBuyHpItem && DataMgr.Instance.UserData.RoleBag.LimitSize > DataMgr.Instance.UserData.RoleBag.AllData.Count)
                            {
                                defaultParam.Clear();
                                defaultParam.Add("Code", mAutoSettingData.hpItemCode);
                                EventManager.Fire("Event.AutoBuyItem", new object[]{defaultParam});
                            }
                        }
                    }
                }
            }

            // Same flow as HP, with the MP settings, flags and events.
            if (mAutoSettingData.mpPercent > 0 && !string.IsNullOrEmpty(mAutoSettingData.mpItemCode))
            {
                if (!InMPCD && !SendMPRequest)
                {
                    float maxMp = System.Math.Max(1, mOwner.ZUnit.MaxMP);
                    float curMp = mOwner.ZUnit.MP / maxMp;
                    curMp = curMp * 100;
                    if (mAutoSettingData.mpPercent > curMp)
                    {
                        List<ItemData> items = DataMgr.Instance.UserData.RoleBag.GetItemsByTemplateID(mAutoSettingData.mpItemCode);
                        if (null != items && items.Count > 0)
                        {
                            SendMPRequest = true;
                            XmdsNetManage.Instance.NetClient.GameSocket.bagHandler.useItemRequest(items[0].Index, 1,
                                delegate(PomeloException error, UseItemResponse msg)
                                {
                                    SendMPRequest = false;
                                    if (null == error)
                                    {
                                        long cdTimeMS = System.Convert.ToInt64(items[0].WillCoolDownTime);
                                        long curTimeMS = GetCurTimeMS();
                                        int CDMS = curTimeMS >= cdTimeMS ? 0 : (int)(cdTimeMS - curTimeMS);
                                        SetMPTimeExpire(CDMS);
                                    }
                                }, null
                                );
                        }
                        else
                        {
                            if (mIsMaster)
                            {
                                EventManager.Fire("Event.EatEmptyMp", new object[] { EventManager.defaultParam });
                            }
                            else if (mAutoSettingData.autoBuyMpItem && DataMgr.Instance.UserData.RoleBag.LimitSize > DataMgr.Instance.UserData.RoleBag.AllData.Count)
                            {
                                defaultParam.Clear();
                                defaultParam.Add("Code", mAutoSettingData.mpItemCode);
                                EventManager.Fire("Event.AutoBuyItem", new object[]{defaultParam});
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reuses the existing timer through Reset and marks the resource as cooling down.
        /// </summary>
        private void SetHPTimeExpire(int time)
        {
            if (null == mHPTimeExpire)
            {
                mHPTimeExpire = new TimeExpire<int>(time);
            }
            else
            {
                mHPTimeExpire.Reset(time);
            }
            InHPCD = true;
        }

        private void SetMPTimeExpire(int time)
        {
            if (null == mMPTimeExpire)
            {
                mMPTimeExpire = new TimeExpire<int>(time);
            }
            else
            {
                mMPTimeExpire.Reset(time);
            }
            InMPCD = true;
        }

        /// <summary>
        /// A timer whose Update returns true ends its cooldown flag.
        /// </summary>
        private void UpdateTimeExpire(int delta)
        {
            if (InHPCD && null != mHPTimeExpire && mHPTimeExpire.Update(delta))
            {
                InHPCD = false;
            }
            if (InMPCD && null != mMPTimeExpire && mMPTimeExpire.Update(delta))
            {
                InMPCD = false;
            }
        }

        /// <summary>
        /// Cooldown end of the first bag item with this template id, or 0 when there is none.
        /// </summary>
        private long GetItemCDTime(string itemcode)
        {
            long cdTimeMS = 0;
            List<ItemData> items = DataMgr.Instance.UserData.RoleBag.GetItemsByTemplateID(itemcode);
            if (null != items && items.Count > 0)
            {
                cdTimeMS = System.Convert.ToInt64(items[0].WillCoolDownTime);
            }
            return cdTimeMS;
        }

        /// <summary>
        /// Server unix time from the sync service, subtracted directly from WillCoolDownTime, so
        /// both must be on the same scale.
        /// </summary>
        private long GetCurTimeMS()
        {
            long curTimeMS = 0;
            curTimeMS = GameSceneMgr.Instance.ServerTimeSync.GetServerUnixTime();
            return curTimeMS;
        }
    }
}
