/*
 * Maps NPC object ids to template ids. The map is filled by the server's area-data reply, which
 * replaces everything, by direct adds, and by generated ids for NPCs added from string parameters.
 * GetNPC builds a new NPCData on each call, reading level and name from the live unit when there
 * is one.
 */
using System.Collections.Generic;

public class NPCManager
{

    public NPCManager ()
	{
	}

    // key npcid value npc template
    private Dictionary<uint, int> npcs = new Dictionary<uint, int>();


    public bool IsExist(uint id){
        return npcs.ContainsKey(id);
    }

    /// <summary>
    /// An unknown id returns 0, which cannot be told apart from a stored template of 0.
    /// </summary>
    public int GetNPCTemplateID (uint id){
        int value = 0;
        npcs.TryGetValue (id, out value);
        return value;
    }


    public NPCData GetNPC(uint id){
        int value = 0;
        if (npcs.TryGetValue (id, out value)){
            int lv = 0;
            string name = null;
            // Without a live unit, level is 0 and name is null, so NPCData uses the database name.
            ComAIUnit p = BattleClientBase.GetUnitById (id) as ComAIUnit;
            if (p != null) {
                lv = p.GetLv ();
                name = p.GetName ();
            }
            return new NPCData (value, id, lv, name);
        }
        return null;
    }

    /// <summary>
    /// Generated ids start at 0 and count down, wrapping through uint: 0, then 4294967295, then
    /// 4294967294.
    /// </summary>
    private uint fake_id_count = 0;

    public void AddNPC (string[] param)
    {
         int templateId=0;
         // param[1] holds the template id, and text that does not parse stores template 0.
         int.TryParse(param[1],out templateId);

         npcs[fake_id_count] = templateId;
         fake_id_count--;
    }


    public void AddNPC(uint objid, int templateid,float x,float y) {
         npcs[objid] = templateid;
    }

    public void RemoveNPC(uint objid) {
        npcs.Remove(objid);
    }


    public NPCData GetNPCByTemplateID(int id)
    {
        // Returns the first match in dictionary order. With no match, it builds an NPCData from
        // the template alone, with ObjID 0.
        foreach(KeyValuePair<uint,int> kp in npcs) {
            if (kp.Value == id){
                return GetNPC(kp.Key);
            }
        }
        return new NPCData (id);
    }


    public void RequestAreaData(){
        // The reply is handled by OnQueryAreaRequest.
        XmdsNetManage.Instance.NetClient.GameSocket.resourceHandler.queryAreaDataRequest (OnQueryAreaRequest, null);
    }



    public void Clear (bool reLogin)
    {
    }


    public void CheckNpcData(uint objid,int templateId)
    {
        // Without a network client, the mapping is not recorded.
        if (XmdsNetManage.Instance.NetClient == null)
            return;


        npcs [objid] = templateId;
    }

    private void OnQueryAreaRequest(Pomelo.DotNetClient.PomeloException ex,pomelo.area.QueryAreaDataResponse msg)
    {
        if (ex == null) {
            // On success the whole map is replaced, dropping generated ids and earlier adds. On
            // error it is left untouched.
            npcs.Clear ();
            if (msg.s2c_npcs != null) {
                foreach (var item in msg.s2c_npcs) {
                    npcs [item.id] = item.templateId;
                }
            }
        } else {
            Debugger.LogError("OnQueryAreaRequest error:" + ex.ToString());
        }
    }
}
