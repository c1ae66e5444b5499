/*
 * Shows the player's accepted quests as a vertical list that stays in step with the quest manager.
 * The constructor attaches this hud as an observer of the quest manager and builds the list once.
 * Every later notification rebuilds the whole list: old nodes are removed, then one node per
 * accepted quest is stacked with a gap between nodes. Tapping a node seeks that node's quest.
 */
using System.Collections.Generic;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;

/// <summary>
/// The quest list of the team and quest panel: one QuestDisplayNode per accepted quest, stacked in
/// the container, rebuilt whenever the quest manager changes. A tap on a quest seeks it.
/// </summary>
public class QuestHud : IObserver<QuestManager>
{
    /// <summary>
    /// One quest line: its name and progress, a status mark (shown once it can be handed in) and
    /// a type mark.
    /// </summary>
    public class QuestDisplayNode : HZCanvas
    {
        public const float OFFSET_SPACE = 4;
        public const int TEXT_SIZE = 20;

        public int QuestID { get; private set; }

        private readonly HZImageBox mStatus;
        private readonly HZImageBox mType;
        private readonly HZLabel mText;
        private QuestData.QuestStatus mState = QuestData.QuestStatus.NONE;
        private int mProgress = -1;

        /// <summary>
        /// questID is truncated to int here, and SetQustData later overwrites it with the quest's
        /// template id. The status mark starts hidden.
        /// </summary>
        public QuestDisplayNode(float questID, HZImageBox status, HZImageBox type)
        {
            QuestID = (int)questID;
            mStatus = status;
            mType = type;
            mText = new HZLabel();
            mText.FontSize = TEXT_SIZE;
            AddChild(mText);
            if (mStatus != null)
            {
                AddChild(mStatus);
                mStatus.Visible = false;
            }
            if (mType != null)
            {
                AddChild(mType);
            }
        }

        public void SetEffect(QuestData.QuestStatus state)
        {
            if (mStatus != null)
            {
                // Only CAN_FINISH shows the mark; every other state hides it.
                mStatus.Visible = state == QuestData.QuestStatus.CAN_FINISH;
            }
        }

        /// <summary>
        /// Takes the quest's state and progress; true when either changed.
        /// </summary>
        public bool UpdateStatus(QuestData quest)
        {
            // mState starts at NONE and mProgress at -1, so the first quest passed in counts as
            // changed unless it also has state NONE and progress -1.
            if (quest == null || (quest.State == mState && quest.Progress == mProgress))
            {
                return false;
            }
            SetQustData(quest);
            return true;
        }

        public void SetQustData(QuestData quest)
        {
            QuestID = quest.TemplateID;
            mState = quest.State;
            mProgress = quest.Progress;
            mText.Text = quest.GetStringParam("Name") + " " + quest.GetFormatProgress();
            SetEffect(quest.State);
            ResetSize();
        }

        public void ResetSize()
        {
            mText.Position2D = new Vector2(OFFSET_SPACE, OFFSET_SPACE);
            // With the constants, each node is 20 + 4 * 2 = 28 tall, and its text is inset 4 from
            // the node's top-left corner.
            Height = TEXT_SIZE + OFFSET_SPACE * 2;
        }
    }

    private readonly HZCanvas mContainer;
    private readonly List<QuestDisplayNode> mNodes = new List<QuestDisplayNode>();

    public QuestHud(HZCanvas container)
    {
        mContainer = container;
        DataMgr.Instance.QuestManager.AttachObserver(this);
        Refresh();
    }

    private void Refresh()
    {
        foreach (QuestDisplayNode node in mNodes)
        {
            // Old nodes are cleared before the container check, so a missing container still
            // leaves the list empty.
            node.RemoveFromParent(true);
        }
        mNodes.Clear();
        if (mContainer == null)
        {
            return;
        }
        float y = 0;
        foreach (QuestData quest in DataMgr.Instance.QuestManager.GetAcceptedList())
        {
            QuestDisplayNode node = new QuestDisplayNode(quest.TemplateID, null, null);
            node.SetQustData(quest);
            node.Width = mContainer.Width;
            node.Y = y;
            // Each row advances y by the node height plus the gap, so 28 + 4 puts the nodes at y
            // 0, 32 and 64.
            y += node.Height + QuestDisplayNode.OFFSET_SPACE;
            // Each tap handler captures its own quest.
            QuestData target = quest;
            node.TouchClick = (sender) => target.Seek();
            mContainer.AddChild(node);
            mNodes.Add(node);
        }
    }

    public bool Notify(long status, QuestManager subject)
    {
        // The status is ignored; any change rebuilds every node. Returning false keeps this hud
        // attached, because the quest manager detaches observers that return true.
        Refresh();
        return false;
    }

    public void BeforeAttach(QuestManager subject)
    {
    }

    public void BeforeDetach(QuestManager subject)
    {
    }

    public void Clear(bool reLogin)
    {
        // The hud is detached only on re-login; otherwise it stays attached to the manager.
        if (reLogin)
        {
            DataMgr.Instance.QuestManager.DetachObserver(this);
        }
    }
}
