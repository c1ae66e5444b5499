/*
 * Plays scene-name banners one at a time on the alert layer through a four-step fade cycle.
 * AddSceneTip queues a name, type and colour. Each Update call, driven by the caller, advances a
 * state machine: wait, fade in, hold, fade out. Tip records are recycled through a second queue so
 * repeated tips allocate no new objects.
 */
using System;
using System.Collections.Generic;
using CommonUnity3D.UGUIEditor.UI;
using CommonUnity3D.UGUI;
using UnityEngine;

    public class EnterSceneTips : DisplayNode
    {
        private const string FILE_PATH = "xml/tips/tips_scenechange.gui.xml";
        private HZRoot mRoot;

        /// <summary>
        /// Hold time is in seconds, measured by summing the delta passed to Update.
        /// </summary>
        const int ShowTime = 2;
        float mShowStaticTipsTime = 0;
        /// <summary>
        /// Starts waiting, so the first Update after a tip is queued shows it at once.
        /// </summary>
        private ShowStatus mShowStaticTipsStep = ShowStatus.WaitToShow;

        private class TipInfo
        {
            public TipInfo(string name,string type,uint rgba)
            {
                Name = name;
                Type = type;
                RGBA = rgba;
            }
            public string Name
            { get; set; }
            public string Type
            { get; set; }
            public uint RGBA
            { get; set; }
        }
        /// <summary>
        /// Tips waiting to be shown, in arrival order.
        /// </summary>
        private Queue<TipInfo> mMsgQueue = new Queue<TipInfo>();
        /// <summary>
        /// Pool of used TipInfo objects that CreateTipInfo hands out again.
        /// </summary>
        private Queue<TipInfo> mMsgCacheQueue = new Queue<TipInfo>();

        Rect mDefaultRect;

        public EnterSceneTips() : base(string.Empty)
        {
            Init();
        }

        /// <summary>
        /// When true, a new tip replaces whatever is queued or playing instead of waiting its turn.
        /// </summary>
        public bool Cover
        {
            get; set;
        }
        void Init()
        {
            this.Cover = true;

            this.Name = "AlertUI";
            this.Enable = false;

            XmdsUISystem.SetNodeFullScreenSize(this);
            XmdsUISystem.Instance.UIAlertLayerAddChild(this);

            mRoot = (HZRoot)XmdsUISystem.CreateFromFile(FILE_PATH);
            this.AddChild(mRoot);

            InitCompmont();
        }

        void InitCompmont()
        {
            this.Visible = false;
        }

        public void AddSceneTip(string name, string type, uint rgba)
        {
            TipInfo info = CreateTipInfo(name, type, rgba);

            // Resetting the step to WaitToShow cuts off a tip mid-fade. The next Update dequeues
            // the new tip, and ShowTip sets Alpha back to 0.
            if (this.Cover)
            {
                mShowStaticTipsStep = ShowStatus.WaitToShow;
                mMsgQueue.Clear();
            }

            mMsgQueue.Enqueue(info);
        }

        private void ShowTip(string name,string type,uint rgba)
        {
            this.Visible = true;
            // 设置内容
            MenuBaseU.SetLabelText(mRoot, "lb_scenename", name);
            MenuBaseU.SetLabelText(mRoot, "lb_scenetype", type, rgba);

            // Starting at zero alpha lets TipsFadeIn raise it to full over the next frames.
            this.Alpha = 0f;
            this.mShowStaticTipsStep = ShowStatus.FadeIn;
            // Clears the hold timer so each tip gets its full ShowTime in KeepShow.
            this.mShowStaticTipsTime = 0f;
        }

        public void HideAlert()
        {
            this.Visible = false;
        }

        public void Update(float delatTime)
        {
            switch (mShowStaticTipsStep)
            {
                case ShowStatus.WaitToShow:
                    if (this.mMsgQueue.Count > 0)
                    {
                        TipInfo info = this.mMsgQueue.Dequeue();
                        ShowTip(info.Name, info.Type, info.RGBA);
                        // The labels already hold the strings, so the record can go back to the
                        // pool right away.
                        ReleaseAlertInfo(info);
                    }
                    break;
                case ShowStatus.FadeIn:
                    TipsFadeIn(delatTime);
                    break;
                case ShowStatus.KeepShow:
                    TipsShow(delatTime);
                    break;
                case ShowStatus.FadeOut:
                    TipsFadeOut(delatTime);
                    break;
            }
        }

        void TipsShow(float delatTime)
        {
            mShowStaticTipsTime += delatTime;
            // The timer counts past 2 seconds before the fade-out starts; it is reset only by
            // ShowTip.
            if (mShowStaticTipsTime > ShowTime)
            {
                this.mShowStaticTipsStep = ShowStatus.FadeOut;
            }
        }

        void TipsFadeIn(float delatTime)
        {
            // The step is fixed per call and ignores the delta, so fading in takes 20 Update calls
            // whatever the frame rate.
            this.Alpha += (1f / 20f);
            if (this.Alpha >= 1f)
            {
                this.mShowStaticTipsStep = ShowStatus.KeepShow;
            }
        }

        void TipsFadeOut(float delatTime)
        {
            // Also a fixed step per call: from alpha 1 it takes about 34 calls to reach zero.
            this.Alpha -= 0.03f;
            if (this.Alpha <= 0f)
            {
                HideAlert();
                // Going back to WaitToShow lets the next queued tip start on the following Update.
                this.mShowStaticTipsStep = ShowStatus.WaitToShow;
            }
        }

        /// <summary>
        /// Reuses a pooled record when one exists and overwrites all three fields, so no old values
        /// remain.
        /// </summary>
        TipInfo CreateTipInfo(string name, string type, uint rgba)
        {
            TipInfo info = null;
            if (mMsgCacheQueue.Count > 0)
            {
                info = mMsgCacheQueue.Dequeue();
                info.Name = name;
                info.Type = type;
                info.RGBA = rgba;
            }
            else
            {
                info = new TipInfo(name, type, rgba);
            }

            return info;
        }

        void ReleaseAlertInfo(TipInfo info)
        {
            mMsgCacheQueue.Enqueue(info);
        }

        enum ShowStatus
        {
            WaitToShow,
            FadeIn,
            KeepShow,
            FadeOut,
        }


    }
