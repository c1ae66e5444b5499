/*
 * Wraps one quest template row loaded from the "Tasks" table together with the live status,
 * progress and time left reported for it. Template fields are read on demand through GetIntParam
 * and GetStringParam. UpdateTask compares incoming values with the stored ones, builds a bitmask
 * of the changed fields, and passes it through Notify to C# observers and then to Lua tables. Seek
 * is the auto-navigation entry point: it first replays TempSeekInfo, otherwise picks the scene,
 * point and NPC that fit the current State. It then hands them to the private Seek, which chooses
 * between the quest-detail panel, a goto event, a teleport prompt or SeekPath.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class QuestData : ISubject<QuestData>
{
    /// <summary>
    /// Values are cast from the template's Kind column, so a number with no member here still casts
    /// without error and keeps its raw value.
    /// </summary>
    public enum QuestType
    {
        TRUNK = 0,      //主线
        BRANCH = 1,     //支线
        DAILY = 2,      //日常
        RUNNING = 3,    //跑环
        REWARD = 4,     //悬赏
        PVP = 5,        //竞技场
        AREA = 6,       //活动
        FESTIVAL = 7,	//节日任务
        INVALID = int.MaxValue
    }

    /// <summary>
    /// Cast from the template's Type column; the numbering has gaps, so unlisted column values
    /// survive as raw numbers.
    /// </summary>
    public enum EventType
    {
        INVALID = -1,
        KillMonster = 1,
        InterActiveNpc = 2,
        InterActiveItem = 3,
        KillCollect = 4,
        Convoy = 5,
        Guard = 6,
        Area = 7,
        KillPlayer = 8,
        GotBagItem = 19,
        Challenge = 25,     /// 挑战      修炼 内容
        ConqueringtheDemons = 26,
        Steal = 27,
        RefineSoul = 28,    /// 炼魂
        CatchPet = 29,      /// 捕捉 宠物
        Treasure = 30,      /// 寻宝
        LevelUp = 32,
    }

    /// <summary>
    /// Bit flags that UpdateTask ORs together; ALL sets every non-sign bit, so any flag test
    /// against it succeeds, and it equals Notify's default argument.
    /// </summary>
    public enum NotiFyStatus : long
    {
        progress = 1 << 1,
        state = 1 << 2,
        leftTime = 1 << 3,
        ALL = Int64.MaxValue
    }

    /// <summary>
    /// UpdateTask casts the server's integer straight into this type; the constructor starts a
    /// quest at NONE.
    /// </summary>
    public enum QuestStatus : long
    {
        NOT_OPEN = -3,
        NONE = -2,
        NEW = -1,
        IN_PROGRESS = 0,
        CAN_FINISH = 1,
        DONE = 2,
        // Other names the HUDs use for a quest taken and not yet finished.
        ACCEPTED = IN_PROGRESS,
        NOT_FINISHED = IN_PROGRESS
    }

    /// <summary>
    /// The main-line category, as the quest trace names it.
    /// </summary>
    public const QuestType CATEGORY_MAIN = QuestType.TRUNK;

    public QuestType Type { get; private set; }
    public EventType SubType { get; private set; }
    /// <summary>
    /// Changes only inside UpdateTask.
    /// </summary>
    public QuestStatus State { get; private set; }
    /// <summary>
    /// Copied from State at the start of every UpdateTask, so after an update that leaves the state
    /// unchanged it equals State.
    /// </summary>
    public QuestStatus PreState { get; private set; }
    public int Progress { get; private set; }
    public int LeftTime { get; private set; }
    public int TemplateID { get; private set; }
    // 寻路失败迁移场景后的寻路参数
    public string TempSeekInfo { get; set; }
    /// <summary>
    /// Like the other template-backed properties, yields -1 when no template row was found, and 0
    /// when the column is missing or not an integer.
    /// </summary>
    public int SubmitNpcId
    {
        get
        {
            return GetIntParam("CompleteNpc");
        }
    }
    public int AcceptNpcId
    {
        get
        {
            return GetIntParam("GiveNpc");
        }
    }
    public string TargetId
    {
        get
        {
            return GetStringParam("TargetID");
        }
    }
    public string Name
    {
        get
        {
            return GetStringParam("Name");
        }
    }

    /// <summary>
    /// Only quests still in progress count; SeekPath uses this to choose fight pathing (pathType
    /// 3).
    /// </summary>
    public bool IsFightQuest
    {
        get
        {
            if (State != QuestStatus.IN_PROGRESS)
            {
                return false;
            }
            return SubType == EventType.KillMonster
                || SubType == EventType.KillCollect
                || SubType == EventType.RefineSoul
                || SubType == EventType.ConqueringtheDemons;
        }
    }
    
    /// <summary>
    /// Template row for TemplateID; null when the lookup found nothing, which every getter checks
    /// first.
    /// </summary>
    public Dictionary<string, object> mLocalData = null;

    /// <summary>
    /// Type and SubType are read once here. With no row, GetIntParam gives -1, so SubType becomes
    /// EventType.INVALID and Type the raw value -1.
    /// </summary>
    public QuestData(int templeateId)
    {
        this.TemplateID = templeateId;

        this.mLocalData = GameUtil.GetDBData("Tasks", templeateId);

        this.Type = (QuestType)GetIntParam("Kind");
        this.SubType = (EventType)GetIntParam("Type");

        this.State = QuestStatus.NONE;
        this.PreState = QuestStatus.NONE;
    }

    /// <summary>
    /// Example: stored state 0 and progress 3, incoming state 1, progress 5, same leftTime gives
    /// Status = 4 | 2 = 6. Observers are notified even when Status stays 0, as long as notify is
    /// true.
    /// </summary>
    public void UpdateTask(int progress, int state, int leftTime, bool notify = true)
    {
        long Status = 0;

        PreState = State;

        if ((int)State != state)
        {
            Status = Status | (int)NotiFyStatus.state;
            State = (QuestStatus)state;
            // A state change drops the saved seek target, so Seek does not replay a position meant
            // for the previous step.
            TempSeekInfo = null;
        }

        if (Progress != progress)
        {
            Status = Status | (int)NotiFyStatus.progress;
            Progress = progress;
        }

        if (LeftTime != leftTime)
        {
            Status = Status | (int)NotiFyStatus.leftTime;
            LeftTime = leftTime;
        }

        if (notify)
        {
            Notify(Status);
        }
    }

    /// <summary>
    /// "12" gives 12; a missing column, "abc" or "3.5" gives 0, because TryParse writes 0 on
    /// failure. Callers cannot tell a missing column from a stored zero.
    /// </summary>
    public int GetIntParam(string name)
    {
        if (this.mLocalData == null)
        {
            return -1;
        }

        object obj;
        int val = 0;
        if (mLocalData.TryGetValue(name, out obj))
        {
            int.TryParse(obj.ToString(), out val);
        }

        return val;
    }

    /// <summary>
    /// Returns null both when there is no row and when the column is absent.
    /// </summary>
    public string GetStringParam(string name)
    {
        if (this.mLocalData == null)
        {
            return null;
        }

        object obj;
        if (mLocalData.TryGetValue(name, out obj))
        {
            return obj.ToString();
        }

        return null;
    }

    /// <summary>
    /// Coroutine that waits the given seconds, then runs callback if it is non-null. This class is
    /// not a MonoBehaviour, so a component has to start it.
    /// </summary>
    IEnumerator WaitForSeconds(float time, System.Action callback)
    {
        yield return new WaitForSeconds(time);

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// In progress: true outside dungeons when DoScene and DoPoint are both non-zero, otherwise
    /// only if FunID is set. Can finish: true outside dungeons, and inside a dungeon only when
    /// DoScene is the current map. Any other state: true.
    /// </summary>
    public bool IsSeekable()
    {
        bool bSeekEnabled = false;

        // Dungeon_Tower counts as a dungeon for every seek rule in this class.
        bool bInDungeon = DataMgr.Instance.UserData.SceneType == XmdsBattle.BattleScene.Type.Dungeon ||
                          DataMgr.Instance.UserData.SceneType == XmdsBattle.BattleScene.Type.Dungeon_Tower;
        int doScene = GetIntParam("DoScene");
        int doPoint = GetIntParam("DoPoint");

        if (State == QuestStatus.IN_PROGRESS)
        {
            if (!bInDungeon && doScene != 0 && doPoint != 0)
            {
                bSeekEnabled = true;
            }
            else
            {
                string funId = GetStringParam("FunID");
                bSeekEnabled = !string.IsNullOrEmpty(funId);
            }
        }
        else if (State == QuestStatus.CAN_FINISH)
        {
            if (bInDungeon)
            {
                if (doScene == DataMgr.Instance.UserData.MapID)
                {
                    bSeekEnabled = true;
                }
                else
                {
                    bSeekEnabled = false;
                }
            }
            else
            {
                bSeekEnabled = true;
            }
        }
        else
        {
            bSeekEnabled = true;
        }

        return bSeekEnabled;
    }

    /// <summary>
    /// pathType is 1 for walking to an NPC, 3 for walking to a fight target, and 0 for the point
    /// alone. Example: an in-progress GotBagItem quest with NPCchat 5 gives pathType 1, targetId
    /// "5" and shop_code set to TargetID.
    /// </summary>
    void SeekPath(int areaId, int pointId, int npcId,bool afterChangeScene=false)
    {
        int pathType=0;
        // Auto-fight is switched off before any pathing starts.
        DataMgr.Instance.UserData.AutoFight = false;
        string targetId = null;
        Dictionary<string, string> extraData = null;

        int chatNpcId = GetIntParam("NPCchat");
        // The NPC-dialogue case is checked before the fight case, so a fight quest with NPCchat
        // set walks to that NPC instead.
        if (State == QuestStatus.IN_PROGRESS
            && (SubType == EventType.InterActiveNpc || chatNpcId > 0))
        {
            pathType = 1;
            if (SubType == EventType.InterActiveNpc)
            {
                targetId = GetStringParam("TargetID");
            }
            else
            {
                targetId = chatNpcId.ToString();
                // GotBagItem reaches this only when NPCchat is positive, because it is not an
                // InterActiveNpc subtype.
                if (SubType == EventType.GotBagItem)
                {
                    string targetID = GetStringParam("TargetID");
                    extraData = new Dictionary<string, string>();
                    extraData.Add("shop_code", targetID);
                }
            }
        }
        else
        {
            // KillMonster targets TargetID; the other fight subtypes target TargetFromID.
            if (IsFightQuest)
            {
                pathType = 3;
                if (SubType == EventType.KillMonster)
                {
                    targetId = GetStringParam("TargetID");
                }
                else
                {
                    targetId = GetStringParam("TargetFromID");
                }
            }
            else if (npcId > 0)
            {
                pathType = 1;
                targetId = npcId.ToString();
            }
        }

        // The teleport-confirm path passes true and routes through StartSeekAfterChangeScene;
        // every other caller passes false.
        if (afterChangeScene)
        {
            DataMgr.Instance.UserData.StartSeekAfterChangeScene(areaId, pointId.ToString(), pathType, targetId, extraData);
        }
        else
        {
            DataMgr.Instance.UserData.StartSeek(areaId, pointId.ToString(), pathType, targetId, extraData);
        }
    }

    /// <summary>
    /// Builds an "id" parameter and adds "param" for the two special ids: the area id for
    /// PointToDungeon, and TargetID for EquipEnhance. The dictionary is fired as the single
    /// argument of Event.Goto.
    /// </summary>
    void SeekFunID(string funId, int areaId)
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("id", funId);
        if (funId == "PointToDungeon")
        {
            //特殊处理狼神广场
            param.Add("param", areaId.ToString());
        }

        if (funId == "EquipEnhance")
        {
            //强化
            param.Add("param", GetStringParam("TargetID"));
        }

        EventManager.Fire("Event.Goto", new object[] {
            param
        });
    }

    /// <summary>
    /// Opens the detail panel for this quest by firing its template id.
    /// </summary>
    void SeekQuestDetail()
    {
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("id", TemplateID.ToString());
        EventManager.Fire("Event.ShowQuestDetail", new object[] {
            param
        });
    }

    /// <summary>
    /// The map text is split on '|'. Each segment that parses as an integer is replaced by the
    /// map's Name, whatever its number, and every other segment is kept as written. Example: "Go
    /// to|0|?" with Name "Port" gives "Go toPort?&lt;br/&gt;". A cost line is added only when the
    /// map has a CostItem whose item row has a Name.
    /// </summary>
    void SeekTransAlert(int areaId, int pointId, int npcId, Dictionary<string, object> dict)
    {
        string btnOk = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "trans_btn1");
        string btnCancel = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "trans_btn2");
        string msgText = string.Empty;

        string title = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.FRIEND, "delivery");

        string content0 = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.MAP, "shifouchuansong");
        string[] contentParts = content0.Split('|');
        if (contentParts.Length > 0)
        {
            for (int i = 0; i < contentParts.Length; i++)
            {
                string contentPart = contentParts[i];
                int v = 0;
                if (int.TryParse(contentPart, out v))
                {
                    //给出数值索引，认为是从字典找到的字段（服务器动态数据）
                    msgText += GameUtil.ObjectDict2ValueByKey<string>(dict, "Name");
                }
                else
                {
                    msgText += contentPart;
                }
            }

            msgText += "<br/>";
        }

        string cost_item = GameUtil.ObjectDict2ValueByKey<string>(dict, "CostItem");
        if (!string.IsNullOrEmpty(cost_item))
        {
            Dictionary<string, object> itemDict = GameUtil.GetDBData("Items", cost_item);
            string itemName = GameUtil.ObjectDict2ValueByKey<string>(itemDict, "Name");
            if (!string.IsNullOrEmpty(itemName))
            {
                int itemQuality = GameUtil.ObjectDict2ValueByKey<int>(itemDict, "Qcolor");
                int cost_num = GameUtil.ObjectDict2ValueByKey<int>(dict, "CostItemNum");
                // The quality's ARGB value is written as lowercase hex inside the colour tag.
                itemName = string.Format("<f color='{0:x}'>{1}</f>", GameUtil.GetQualityColorARGB(itemQuality), itemName);
                msgText += ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.MAP, "xiaohao");
                msgText += itemName + "*" + cost_num.ToString();
                msgText += ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.MAP, "vipnocost");
            }
        }

        GameAlertManager.Instance.AlertDialog.ShowAlertDialogWithCloseBtn(0, msgText, btnCancel, btnOk, title,
        null,
        (param) =>
        {
            // The seek is registered through StartSeekAfterChangeScene before the transfer-by-area
            // request goes out; the second callback just paths on foot.
            SeekPath(areaId, pointId, npcId, true);

            XmdsNetManage.Instance.NetClient.GameSocket.playerHandler.transByAreaIdRequest(areaId,
            (err, msg) =>
            {
            }, null);
        },
        (param) =>
        {
            SeekPath(areaId, pointId, npcId, false);
        });

    }

    /// <summary>
    /// Order of checks: NEW or CAN_FINISH with no NPC opens details. In progress with a FunID fires
    /// a goto. Zero area and point shows "not_complete". Inside a dungeon, only a can-finish quest
    /// on its DoScene map paths. IsTransfer 1 on another, transfer-allowed map shows the teleport
    /// prompt. Everything else paths.
    /// </summary>
    void Seek(int areaId, int pointId, int npcId)
    {
        if (npcId == 0
            && (State == QuestStatus.NEW ||
            State == QuestStatus.CAN_FINISH))
        {
            SeekQuestDetail();
        }
        else
        {
            string funId = GetStringParam("FunID");
            bool bInDungeon = DataMgr.Instance.UserData.SceneType == XmdsBattle.BattleScene.Type.Dungeon ||
            DataMgr.Instance.UserData.SceneType == XmdsBattle.BattleScene.Type.Dungeon_Tower;
            bool bCurrentMap = (areaId == DataMgr.Instance.UserData.MapID);
            int isTransfer = GetIntParam("IsTransfer");
            bool bTransfer = (isTransfer == 1);

            if (State == QuestStatus.IN_PROGRESS
                && !string.IsNullOrEmpty(funId))
            {
                string taskFunId = GetStringParam("TaskFunID");
                // TaskFunID replaces FunID only when the target area is the current map.
                if (bCurrentMap && !string.IsNullOrEmpty(taskFunId))
                {
                    SeekFunID(taskFunId, areaId);
                }
                else
                {
                    SeekFunID(funId, areaId);
                }
            }
            else
            {
                if (areaId == 0
                    && pointId == 0)
                {
                    string txt = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "not_complete");
                    GameAlertManager.Instance.ShowNotify(txt);
                }
                else if (bInDungeon)
                {
                    if (State == QuestStatus.CAN_FINISH)
                    {
                        //任务可完成，但是场景非正确场景(副本进入才验证场景)
                        int doScene = GetIntParam("DoScene");
                        if (doScene == DataMgr.Instance.UserData.MapID)
                        {
                            SeekPath(areaId, pointId, npcId, false);
                        }
                        else
                        {
                            string txt = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "fb_cannot_auto_run");
                            GameAlertManager.Instance.ShowNotify(txt);
                        }
                    }
                    else
                    {
                        string txt = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "fb_cannot_auto_run");
                        GameAlertManager.Instance.ShowNotify(txt);
                    }
                }
                else if (bTransfer)
                {
                    //先判断目标场景是否可传送
                    Dictionary<string, object> dict = GameUtil.GetDBData("Map", areaId);
                    // A missing map row falls back to plain pathing, with no prompt.
                    if (dict != null)
                    {
                        int transfer = GameUtil.ObjectDict2ValueByKey<int>(dict, "AllowedTransfer");
                        //allowed_trans = 1 可传送的场景
                        if (transfer == 1 && areaId != DataMgr.Instance.UserData.MapID)
                        {
                            SeekTransAlert(areaId, pointId, npcId, dict);
                        }
                        else
                        {
                            SeekPath(areaId, pointId, npcId, false);
                        }
                    }
                    else
                    {
                        SeekPath(areaId, pointId, npcId, false);
                    }
                }
                else
                {
                    SeekPath(areaId, pointId, npcId, false);
                }
            }
        }
    }

    /// <summary>
    /// TempSeekInfo "12.5,30" walks to (12.5, 30) on the current map. A two-part value that fails
    /// to parse falls through to the state-based search. Any other count, such as "Shop", is used
    /// as a function id with area 0. States other than NEW, CAN_FINISH and IN_PROGRESS keep all ids
    /// at 0, which ends at the "not_complete" notice.
    /// </summary>
    public void Seek()
    {
        if (!string.IsNullOrEmpty(TempSeekInfo))
        {
            string[] parts = TempSeekInfo.Split(',');
            if (parts.Length == 2)
            {
                //重考虑位置和功能探索
                float x = 0f;
                float y = 0f;
                if (float.TryParse(parts[0], out x)
                    && float.TryParse(parts[1], out y))
                {
                    DataMgr.Instance.UserData.Seek(DataMgr.Instance.UserData.MapID, x, y);
                    return;
                }
            }
            else
            {
                SeekFunID(parts[0], 0);
                return;
            }
        }

        //默认寻找NPC,TargetID可能不是NPC，需要转换
        int npcId = 0;
        //地图信息
        int areaId = 0;
        int pointId = 0;
        if (State == QuestStatus.NEW)
        {
            npcId = GetIntParam("GiveNpc");

            areaId = GetIntParam("StartScene");
            pointId = GetIntParam("StartPoint");
        }
        else if (State == QuestStatus.CAN_FINISH)
        {
            npcId = GetIntParam("CompleteNpc");

            areaId = GetIntParam("SubmitScene");
            pointId = GetIntParam("SubmitPoint");
        }
        else if (State == QuestStatus.IN_PROGRESS)
        {
            // No NPC is chosen while in progress, so the private Seek never shows the detail panel
            // here.
            areaId = GetIntParam("DoScene");
            pointId = GetIntParam("DoPoint");
        }

        Seek(areaId, pointId, npcId);
    }

    /// <summary>
    /// A RefineSoul quest shows "soul_subprompt" when it can finish, or when it is in progress with
    /// a saved seek target. Otherwise Prompt is used with "%s" replaced by Quantity: "Kill %s
    /// wolves" with Quantity 10 gives "Kill 10 wolves". With no Prompt, it returns "null, id="
    /// followed by the template id.
    /// </summary>
    public String GetTargetString()
    {
        string target = null;
        if (SubType == EventType.RefineSoul)
        {
            if (State == QuestStatus.CAN_FINISH)
            {
                target = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "soul_subprompt");
            }
            else if (State == QuestStatus.IN_PROGRESS
                && !string.IsNullOrEmpty(TempSeekInfo))
            {
                target = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.QUEST, "soul_subprompt");
            }
        }

        if (string.IsNullOrEmpty(target))
        {
            target = GetStringParam("Prompt");
            if (string.IsNullOrEmpty(target))
            {
                target = "null, id=" + TemplateID;
            }
            else
            {
                target = target.Replace("%s", GetIntParam("Quantity").ToString());
            }
        }

        return target;
    }
    /// <summary>
    /// Raw BeforePrompt column, or null when absent.
    /// </summary>
    public String GetBeforePromptString()
    {
        return GetStringParam("BeforePrompt");
    }

    /// <summary>
    /// TargetID is compared as an integer, so a non-numeric TargetID reads as 0 and matches only
    /// template id 0.
    /// </summary>
    public bool IsInterActiveNpc(int npcTemplateId)
    {
        return SubType == EventType.InterActiveNpc &&
        State == QuestStatus.IN_PROGRESS &&
        GetIntParam("TargetID") == npcTemplateId;
    }

    /// <summary>
    /// Progress 3 with Quantity 10 gives "(3/10)". The zero check runs before the RefineSoul rule,
    /// so a RefineSoul quest with both values 0 returns null.
    /// </summary>
    public String GetFormatProgress()
    {
        int quality = GetIntParam("Quantity");
        if (Progress == 0 && quality == 0)
        {
            return null;
        }

        if (SubType == EventType.RefineSoul)
        {
            if (State == QuestStatus.CAN_FINISH)
            {
                return "(1/1)";
            }
            else if (State == QuestStatus.IN_PROGRESS
                && !string.IsNullOrEmpty(TempSeekInfo))
            {
                return "(0/1)";
            }
        }

        string format = "({0}/{1})";
        string progressStr = string.Format(format, Progress, quality);
        return progressStr;
    }
    #region Observer

    /// <summary>
    /// Being a set, attaching the same observer twice stores it once, though BeforeAttach runs both
    /// times.
    /// </summary>
    private HashSet<IObserver<QuestData>> mObservers = new HashSet<IObserver<QuestData>>();

    public void AttachObserver(IObserver<QuestData> ob)
    {
        ob.BeforeAttach(this);
        mObservers.Add(ob);
    }

    /// <summary>
    /// BeforeDetach is called even when the observer was never attached.
    /// </summary>
    public void DetachObserver(IObserver<QuestData> ob)
    {
        ob.BeforeDetach(this);
        mObservers.Remove(ob);
    }

    /// <summary>
    /// Lua observers are dropped without any callback.
    /// </summary>
    public void DetachAllObserver()
    {
        foreach (IObserver<QuestData> obj in mObservers)
        {
            if (obj != null)
            {
                obj.BeforeDetach(this);
            }
        }
        mObservers.Clear();
        mLuaObservers.Clear();
    }

    public void Notify(long status = long.MaxValue)
    {
        // Observers asking to leave are collected first and detached after the loop, because
        // removing from the HashSet while enumerating it would throw.
        List<IObserver<QuestData>> list = new List<IObserver<QuestData>>();
        foreach (IObserver<QuestData> ob in mObservers)
        {
            if (ob != null && ob.Notify(status, this))
            {
                list.Add(ob);
            }
        }

        foreach (IObserver<QuestData> ob in list)
        {
            DetachObserver(ob);
        }

        // Lua tables run after all C# observers. Each one's Notify function is fetched raw, called
        // with the status and this quest, then disposed.
        foreach (KeyValuePair<int, LuaTable> kv in mLuaObservers)
        {
            LuaFunction func = kv.Value.RawGetFunc("Notify");
            func.Call(status, this);
            func.Dispose();
        }
    }

    private Dictionary<int, LuaTable> mLuaObservers = new Dictionary<int, LuaTable>();
    /// <summary>
    /// Dictionary.Add throws if the key is already attached; detaching an unknown key does nothing.
    /// </summary>
    public void AttachLuaObserver(int key, LuaTable t)
    {
        mLuaObservers.Add(key, t);
    }

    public void DetachLuaObserver(int key)
    {
        mLuaObservers.Remove(key);
    }

    #endregion
}
