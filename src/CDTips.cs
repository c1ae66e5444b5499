/*
 * Loads a full-screen tip from a GUI file onto the alert layer and shows a formatted countdown in
 * its text box. The caller must drive Update every frame. Each Update subtracts the elapsed time,
 * and the tip hides itself when the countdown reaches zero.
 */
using CommonUnity3D.UGUIEditor.UI;
using CommonLang;

    public class CDTips
    {
        private HZRoot mRoot;
        private HZTextBox mTips;

        private string mFormat;
        private float mCD;

        public CDTips()
        {
            Init();
        }

        public void ShowTips(string format, int cd)
        {
            mFormat = format;
            // The whole-second cd is stored as a float so Update can subtract fractional frame
            // times from it.
            mCD = cd;
            mRoot.Visible = true;
            UpdateTips();
        }

        public void HideTips()
        {
            mCD = 0f;
            mRoot.Visible = false;
        }

        public void Update(float deltaTime)
        {
            // Once hidden, either by HideTips or by expiry, the countdown stops until ShowTips is
            // called again.
            if (!mRoot.Visible)
            {
                return;
            }

            mCD -= deltaTime;
            // Hiding here, before UpdateTips, keeps a zero or negative value from being written
            // into the text.
            if (mCD <= 0f)
            {
                mRoot.Visible = false;
                return;
            }

            UpdateTips();

        }

        private void UpdateTips()
        {
            // The value is truncated, not rounded, so with 2.7 seconds left the text shows 2.
            mTips.XmlText = string.Format(mFormat, (int)mCD);
        }

        private void Init()
        {
            mRoot = (HZRoot)XmdsUISystem.CreateFromFile("xml/tips/tips_fubentuichu.gui.xml");
            // Disabling the root lets the full-screen node ignore input.
            mRoot.Enable = false;
            XmdsUISystem.SetNodeFullScreenSize(mRoot);
            XmdsUISystem.Instance.UIAlertLayerAddChild(mRoot);

            mTips = mRoot.FindChildByEditName<HZTextBox>("tb_tips", true);
            mTips.TextComponent.Anchor = CommonUI.Data.TextAnchor.MiddleCenter;
            
            mRoot.Visible = false;
        }
    }
