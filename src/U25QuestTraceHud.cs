/*
 * Shows one tracked quest in a HUD panel built from an XML layout, with a title, a prompt text, a
 * go button and a highlight effect. The constructor builds and anchors the panel, wires the click
 * handlers, registers as an observer of the quest manager and scans all quests for the first that
 * qualifies. Later, each Notify call passes a quest id, and TryFillQuest decides whether that
 * quest takes over the panel, refreshes it or hides it. The locked template id is the shared
 * state: clicks seek that quest, and a NONE or DONE state on it hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CommonUnity3D;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using CommonUnity3D.UGUI;
using XmdsCommon;
using System;
using CommonUI.Cell.Game;
public class U25QuestTraceHud : DisplayNode, IObserver<QuestManager>
{
    const string FILE_PATH = "xml/hud/missiontorce_new.gui.xml";
    public HZRoot mRoot;
    HZTextButton mBtn;
    HZLabel mTitle;
    HZTextBox mDes;
    HZImageBox mEffect;
    public U25QuestTraceHud()
        : base(string.Empty)
    {
        Init();
    }

    public HZRoot URoot
    {
        get { return mRoot; }
    }
    /// <summary>
    /// -1 means no quest is locked yet; TryFillQuest writes it and OnClick reads it.
    /// </summary>
    int currentLockedMissionTemplateId = -1;
    void Init()
    {
        XmdsUISystem.SetNodeFullScreenSize(this);
        mRoot = (HZRoot)XmdsUISystem.CreateFromFile(FILE_PATH);
        this.Enable = false;
        this.EnableChildren = true;
        mRoot.Enable = false;
        mRoot.EnableChildren = true;
        if (mRoot != null)
        {
            AddChild(mRoot);
        }
        HudManagerU.Instance.InitAnchorWithNode(mRoot, (UnityEngine.TextAnchor)HudManagerU.RelativeAnchorPosition.Middle_MB);
        // Must run before ResetQuestNode, because TryFillQuest writes to mBtn, mDes and mEffect,
        // which are looked up here.
        InitCompmont();
        DataMgr.Instance.QuestManager.AttachObserver(this);
        ResetQuestNode();
    }
    /// <summary>
    /// Stops at the first quest that TryFillQuest accepts, so the order returned by GetAllQuest
    /// decides which quest is shown at start.
    /// </summary>
    void ResetQuestNode()
    {
        var questmanager = DataMgr.Instance.QuestManager;

        var quests = questmanager.GetAllQuest();
        for (int i = 0; i < quests.Count; i++)
        {
            if (TryFillQuest(quests[i]))
            {
                break;
            }
        }
    }

    void InitCompmont()
    {
        mRoot.Visible = false;
        mBtn = GetUI(mRoot, "btn_go") as HZTextButton;
        mTitle = GetUI(mRoot, "lb_name") as HZLabel;
        mDes = GetUI(mRoot, "tb_words") as HZTextBox;
        mDes.TextComponent.Anchor = CommonUI.Data.TextAnchor.MIDDLE_LEFT;
        mBtn.PointerClick += OnClick;
        mBtn.Text = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "btn_text_progress");
        // The go button and the cvs_main area both route to OnClick, so clicking anywhere on the
        // panel seeks the quest.
        GetUI(mRoot, "cvs_main").PointerClick += OnClick;
        mEffect = GetUI(mRoot, "ib_effect") as HZImageBox;
    }

    static UIComponent GetUI(UIComponent parent, string childname)
    {
        var tr = parent.FindChildByEditName<UIComponent>(childname, true);
        return tr;
    }

    void OnClick(DisplayNode node, PointerEventData e)
    {
        // When GetQuest returns null for the locked id, the click does nothing and the effect
        // stays as it is.
        QuestData quest = DataMgr.Instance.QuestManager.GetQuest(currentLockedMissionTemplateId);
        if (quest == null)
        {
            return;
        }
        quest.Seek();
        if (mEffect.Visible)
        {
            mEffect.Visible = false;
        }
    }

    /// <summary>
    /// Only NEW, CAN_FINISH and ACCEPTED set text; any other state leaves the title and help empty
    /// and keeps the previous button text. NEW uses BeforePrompt, while the other two use Prompt
    /// with %s filled in, so "Kill %s wolves" with Quantity 5 becomes "Kill 5 wolves". An empty
    /// GoTo parameter falls back to configured text.
    /// </summary>
    public void UpdatePrompt(QuestData qd)
    {
        string strTitle = string.Empty;
        string strHelp = string.Empty;
        if (qd.State == QuestData.QuestStatus.NEW)
        {
            strTitle = qd.GetStringParam("BeforePrompt");
            string btntext = qd.GetStringParam("GoToBefore");
            if (string.IsNullOrEmpty((btntext)))
            {
                btntext = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "main_before_accept");
            }
            mBtn.Text = btntext;
        }
        else if (qd.State == QuestData.QuestStatus.CAN_FINISH)
        {
            strTitle = qd.GetStringParam("Prompt");
            strTitle = strTitle.Replace("%s", qd.GetIntParam("Quantity").ToString());
            strHelp = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "complete_state");
            string btntext = qd.GetStringParam("GoToComplete");
            if (string.IsNullOrEmpty((btntext)))
            {
                btntext = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "main_complete");
            }
            mBtn.Text = btntext;
        }
        else if (qd.State == QuestData.QuestStatus.ACCEPTED)
        {
            strTitle = qd.GetStringParam("Prompt");
            strTitle = strTitle.Replace("%s", qd.GetIntParam("Quantity").ToString());
            strHelp = qd.GetFormatProgress();
            uint argbColor = GameUtil.RGBA_To_ARGB(GameUtil.GetQualityColor(0));
            // A null progress string falls back to the configured progress_state text before the
            // color is applied.
            if (strHelp == null)
            {
                strHelp = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "progress_state");
            }
            // The {0:x} format writes the ARGB value as lowercase hex, so 0xFF00FF00 becomes
            // "ff00ff00".
            strHelp = string.Format("<f color='{0:x}'>{1}</f>", argbColor, strHelp);
            string btntext = qd.GetStringParam("GoToAccept");
            if (string.IsNullOrEmpty((btntext)))
            {
                btntext = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "main_accept");
            }
            mBtn.Text = btntext;
        }
        string text = string.Format("<f>{0}{1}</f>", strTitle, strHelp);
        mDes.XmlText = (text);
    }

    private void UpdateTitle(QuestData q)
    {
        mTitle.Text = q.GetStringParam("Name");
    }

    /// <summary>
    /// Returns true when the quest is shown. A quest qualifies if it is in the main category, or if
    /// it is NEW with no accepting NPC (AcceptNpcId 0). A different template id takes over the lock
    /// and sets the title; the same id only refreshes the prompt.
    /// </summary>
    bool TryFillQuest(QuestData q)
    {
        if (q.TemplateID == currentLockedMissionTemplateId)
        {
            // The locked quest in NONE or DONE hides the panel and returns false, but the lock id
            // is kept, so a later NEW or ACCEPTED state on it shows it again without re-running
            // UpdateTitle.
            if (q.State == QuestData.QuestStatus.NONE || q.State == QuestData.QuestStatus.DONE)
            {
                mRoot.Visible = false;
                return false;
            }
        }
        if ((q.Type == QuestData.CATEGORY_MAIN
            || (q.AcceptNpcId == 0 && q.State == QuestData.QuestStatus.NEW))
            )
        {
            if (currentLockedMissionTemplateId != q.TemplateID)
            {
                mRoot.Visible = true;
                currentLockedMissionTemplateId = q.TemplateID;
                UpdateTitle(q);
                UpdatePrompt(q);
            }
            else
            {
                UpdatePrompt(q);
            }
            // The effect marks quests that need action: NEW, CAN_FINISH, or ACCEPTED with no
            // progress. It is started only when it was hidden, so repeated notifications do not
            // restart the animation.
            if ((q.State == QuestData.QuestStatus.ACCEPTED && q.Progress == 0)
                || (q.State == QuestData.QuestStatus.CAN_FINISH)
                || (q.State == QuestData.QuestStatus.NEW))
            {
                if (null != mEffect && !mEffect.Visible)
                {
                    mEffect.Visible = true;
                    mEffect.Layout.SpriteController.PlayAnimate(0, -1, null);
                }
            }
            else
            {
                mEffect.Visible = false;
            }
            return true;
        }

        return false;
    }


    #region IObserver implementation
    public void BeforeDetach(UserData subject)
    {
    }
    public void BeforeAttach(UserData subject)
    {
    }
    /// <summary>
    /// The status value carries the quest id and is cast to int; the result of TryFillQuest is
    /// discarded and false is always returned.
    /// </summary>
    public bool Notify(long status, QuestManager subject)
    {
        int questid = (int)status;
        QuestData q = subject.GetQuest(questid);
        if (q != null)
        {
            TryFillQuest(q);
        }
        return false;
    }
    public void BeforeDetach(QuestManager subject)
    {
    }
    public void BeforeAttach(QuestManager subject)
    {
    }
    #endregion

    /// <summary>
    /// The observer is detached only on re-login; any other Clear call leaves the panel subscribed.
    /// </summary>
    public void Clear(bool reLogin)
    {
        if (reLogin)
        {
            DataMgr.Instance.QuestManager.DetachObserver(this);
        }
    }
}
