using System.Collections.Generic;
using LuaInterface;
using pomelo.task;

/// <summary>
/// The player's quests, filled from the player record and the server's task pushes. Observers get
/// the template id of the quest that changed as status. A quest that reaches DONE is told, then
/// dropped.
/// </summary>
public class QuestManager : ISubject<QuestManager>
{
    private List<QuestData> mQuests = new List<QuestData>();
    private ObserverSet<QuestManager> mObservers = new ObserverSet<QuestManager>();

    /// <summary>
    /// True while NotifyAll is telling the observers about every quest.
    /// </summary>
    public bool InNotifyAll { get; private set; }

    public void InitNetWork()
    {
        if (XmdsNetManage.Instance.IsNet)
        {
            XmdsNetManage.Instance.NetClient.GameSocket.onTaskUpdatePush(msg => ReadTasks(msg.s2c_tasks, true));
        }
    }

    /// <summary>
    /// Creates or updates a quest for each task. With notify, the quest's and the manager's
    /// observers are told of each one.
    /// </summary>
    public void ReadTasks(List<Task> tasks, bool notify)
    {
        if (tasks == null)
            return;
        foreach (Task t in tasks)
        {
            QuestData q = GetQuest(t.templateId);
            if (q == null)
            {
                q = new QuestData(t.templateId);
                mQuests.Add(q);
            }
            q.UpdateTask(t.progress, t.state, t.leftTime, notify);
            if (notify)
                Notify(t.templateId);
            if (q.State == QuestData.QuestStatus.DONE)
                RemoveQuest(q);
        }
    }

    /// <summary>
    /// Sets one quest as if the server had pushed it.
    /// </summary>
    public void UpdateQuestMock(int templateId, int progress, int state, int leftTime)
    {
        ReadTasks(new List<Task> { new Task { templateId = templateId, progress = progress, state = state, leftTime = leftTime } }, true);
    }

    private void RemoveQuest(QuestData q)
    {
        mQuests.Remove(q);
        q.DetachAllObserver();
    }

    /// <summary>
    /// Gives the quest up on the server; once it agrees, the quest is dropped and observers told.
    /// </summary>
    public void DiscardRequest(int templateId)
    {
        XmdsNetManage.Instance.NetClient.GameSocket.taskHandler.discardTaskRequest(templateId, (ex, msg) =>
        {
            QuestData q = GetQuest(templateId);
            if (ex == null && q != null)
            {
                RemoveQuest(q);
                Notify(templateId);
            }
        }, new XmdsNetManage.PackExtData(true, true));
    }

    public QuestData GetQuest(int templateId)
    {
        return mQuests.Find(q => q.TemplateID == templateId);
    }

    public List<QuestData> GetAllQuest()
    {
        return new List<QuestData>(mQuests);
    }

    public QuestData GetTrunkQuest()
    {
        return mQuests.Find(q => q.Type == QuestData.QuestType.TRUNK);
    }

    /// <summary>
    /// Quests taken and not yet handed in.
    /// </summary>
    public List<QuestData> GetAcceptedList()
    {
        return mQuests.FindAll(q => q.State == QuestData.QuestStatus.IN_PROGRESS || q.State == QuestData.QuestStatus.CAN_FINISH);
    }

    public List<QuestData> GetInteractiveNpcQuest(int npcTemplateId)
    {
        return mQuests.FindAll(q => q.IsInterActiveNpc(npcTemplateId));
    }

    public QuestData GetCurrentRefineSoulQuest()
    {
        return mQuests.Find(q => q.SubType == QuestData.EventType.RefineSoul && q.State == QuestData.QuestStatus.IN_PROGRESS);
    }

    /// <summary>
    /// The first quest in progress of the event type whose TargetID is targetId.
    /// </summary>
    public QuestData GetQuestByTypeAndTargetId(int type, int targetId)
    {
        return mQuests.Find(q => (int)q.SubType == type && q.State == QuestData.QuestStatus.IN_PROGRESS && q.GetIntParam("TargetID") == targetId);
    }

    /// <summary>
    /// True when a quest in progress wants the item of this template.
    /// </summary>
    public bool CheckQuestItem(int itemTemplateId)
    {
        return GetQuestByTypeAndTargetId((int)QuestData.EventType.InterActiveItem, itemTemplateId) != null;
    }

    /// <summary>
    /// What the NPC offers, as a QuestStatus: CAN_FINISH before NEW before IN_PROGRESS; NONE when
    /// no quest concerns it.
    /// </summary>
    public int GetNpcBehavior(string npcTemplateId)
    {
        int npc;
        int.TryParse(npcTemplateId, out npc);
        if (mQuests.Exists(q => q.State == QuestData.QuestStatus.CAN_FINISH && q.SubmitNpcId == npc))
            return (int)QuestData.QuestStatus.CAN_FINISH;
        if (mQuests.Exists(q => q.State == QuestData.QuestStatus.NEW && q.AcceptNpcId == npc))
            return (int)QuestData.QuestStatus.NEW;
        if (mQuests.Exists(q => q.IsInterActiveNpc(npc)))
            return (int)QuestData.QuestStatus.IN_PROGRESS;
        return (int)QuestData.QuestStatus.NONE;
    }

    private bool ConcernsNpc(QuestData q, int npc)
    {
        return (q.State == QuestData.QuestStatus.NEW && q.AcceptNpcId == npc)
            || (q.State == QuestData.QuestStatus.CAN_FINISH && q.SubmitNpcId == npc)
            || q.IsInterActiveNpc(npc);
    }

    /// <summary>
    /// Lets a quest item on the ground watch the quests that want it.
    /// </summary>
    public void AttachAIItem(ComAIItem item)
    {
        int templateId = item.ZItem.Info.TemplateID;
        foreach (QuestData q in GetAllQuest())
        {
            if (q.SubType == QuestData.EventType.InterActiveItem && q.GetIntParam("TargetID") == templateId)
                item.AddQuest(q);
        }
    }

    /// <summary>
    /// Lets an NPC watch the quests it gives, takes in or talks about.
    /// </summary>
    public void AttachAIUnit(ComAIUnit unit)
    {
        int templateId = unit.ZUnit.Info.TemplateID;
        foreach (QuestData q in GetAllQuest())
        {
            if (ConcernsNpc(q, templateId))
                unit.AddQuest(q);
        }
    }

    public void CleanTempQuestSeek()
    {
        foreach (QuestData q in mQuests)
            q.TempSeekInfo = null;
    }

    public void AttachObserver(IObserver<QuestManager> ob)
    {
        mObservers.Attach(ob, this);
    }

    public void DetachObserver(IObserver<QuestManager> ob)
    {
        mObservers.Detach(ob, this);
    }

    public void DetachAllObserver()
    {
        mObservers.DetachAll(this);
    }

    public void AttachLuaObserver(int key, LuaTable t)
    {
        mObservers.AttachLua(key, t);
    }

    public void DetachLuaObserver(int key)
    {
        mObservers.DetachLua(key);
    }

    /// <summary>
    /// status is the template id of the quest that changed. Observers returning true are detached.
    /// </summary>
    public void Notify(long status)
    {
        mObservers.Notify(status, this);
    }

    public void NotifyAll()
    {
        InNotifyAll = true;
        try
        {
            foreach (QuestData q in GetAllQuest())
                Notify(q.TemplateID);
        }
        finally
        {
            InNotifyAll = false;
        }
    }

    public void Clear(bool reLogin)
    {
        if (reLogin)
        {
            foreach (QuestData q in mQuests)
                q.DetachAllObserver();
            mQuests.Clear();
            mObservers.Clear();
        }
    }
}
