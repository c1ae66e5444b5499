/*
 * Builds an NPC's data from its "NpcList" database row, with level and name optionally taken from
 * a live unit instead. It also keeps its own list of quests attached to it through the quest
 * observer interface. GetQuests merges that list with the live unit's quests.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NPCData:IObserver<QuestData > {
    /// <summary>
    /// Level and Name come only from the database row, and ObjID stays 0.
    /// </summary>
    public NPCData(int templeateId) {
        this.TempalteID = templeateId;
        mLocalData = GameUtil.GetDBData("NpcList",templeateId);
        Level = GetIntParam("Level");
        Name = GetStringParam("Name");
    }

    /// <summary>
    /// The level is always the given value, but a null or empty name falls back to the database
    /// Name.
    /// </summary>
    public NPCData(int templeateId, uint objid, int lv, string name) {
        this.TempalteID = templeateId;
        this.ObjID = objid;
        this.Level = lv;
        mLocalData = GameUtil.GetDBData ("NpcList", templeateId);
        if (!string.IsNullOrEmpty(name)){
            this.Name = name;
        } else {
            this.Name = GetStringParam("Name");
        }

    }

    public int TempalteID {
        get;
        private set;
    }

    public UInt32 ObjID {
        get;
        private set;
    }

    public int Level {
        get;
        private set;
    }
    
    public string Name{
        get;
        private set;
    }

    public void AddQuest(QuestData q){
        q.AttachObserver (this);
    }
        
    public void RemoveQuest(QuestData subject){
        subject.DetachObserver(this);
    }

    /// <summary>
    /// The result depends only on the quest's state: true for DONE or NONE, false otherwise.
    /// </summary>
    public bool Notify (long status, QuestData subject)
    {
        QuestData.QuestStatus s = (QuestData.QuestStatus)subject.State;
        if (s == QuestData.QuestStatus.DONE || s == QuestData.QuestStatus.NONE){
            return true;
        }
        return false;
    }

    public void BeforeDetach (QuestData subject)
    {
        mCustomQuests.Remove(subject);
    }

    public void BeforeAttach (QuestData subject)
    {
        // The list is created on the first attach, so it stays null for an NPC that never had a
        // quest attached.
        if (mCustomQuests == null){
            mCustomQuests = new List<QuestData>();
        }
        mCustomQuests.Add (subject);
    }

    List<QuestData> mCustomQuests;

    public List<QuestData> GetQuests (){
        // A nonzero template returns a new list: the live unit's quests, then the custom ones. It
        // is null when no unit with ObjID exists. Template 0 returns the stored list itself, which
        // may be null and which callers then share.
        if (TempalteID != 0){
            ComAIUnit unit = BattleClientBase.GetUnitById (this.ObjID) as ComAIUnit;
            if (unit == null){
                return null;
            }
            List<QuestData> result = new List<QuestData>(unit.Quests());
            if (mCustomQuests != null){
                foreach (var item in mCustomQuests) {
                    result.Add (item);
                }
            }
            return result;
        } else {
            return mCustomQuests;
        }
    }



    public Dictionary<string, object> mLocalData;

    /// <summary>
    /// Returns -1 when there is no database row, and 0 when the key is missing or its text does not
    /// parse. For example "12" gives 12 and "abc" gives 0.
    /// </summary>
    public int GetIntParam(string name){
        if (mLocalData == null){
            return -1;
        }
        object o;
        int value = 0;
        if (mLocalData.TryGetValue (name, out o)){
            int.TryParse (o.ToString(), out value);
        }
        return value;
    }

    /// <summary>
    /// Returns null for a missing row or key, and otherwise the value's text.
    /// </summary>
    public string GetStringParam(string name){
        if (mLocalData == null){
            return null;
        }
        object o;
        if (mLocalData.TryGetValue (name, out o)){
            return o.ToString();
        }
        return null;
    }
}
