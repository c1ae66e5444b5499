using System.Collections.Generic;
using CommonAI.ZoneClient;
using UnityEngine;

/// <summary>
/// The buff icons of the HUD: one list for the player, one for the selected target, kept in step
/// with the units' buff callbacks.
/// </summary>
public class BuffUIManager : MonoBehaviour
{
    public readonly List<ZoneUnit.BuffState> SelfBuffs = new List<ZoneUnit.BuffState>();
    public readonly List<ZoneUnit.BuffState> TargetBuffs = new List<ZoneUnit.BuffState>();

    private static void Change(List<ZoneUnit.BuffState> list, ZoneUnit.BuffState buff)
    {
        if (buff != null && !list.Contains(buff))
        {
            list.Add(buff);
        }
    }

    public void ChangeSelfBuff(ZoneUnit.BuffState buff)
    {
        Change(SelfBuffs, buff);
    }

    public void RemoveSelfBuff(ZoneUnit.BuffState buff)
    {
        SelfBuffs.Remove(buff);
    }

    public void ResetSelfBuff()
    {
        SelfBuffs.Clear();
    }

    public void ChangeTargetBuff(ZoneUnit.BuffState buff)
    {
        Change(TargetBuffs, buff);
    }

    public void RemoveTargetBuff(ZoneUnit.BuffState buff)
    {
        TargetBuffs.Remove(buff);
    }

    public void ResetTargetBuff()
    {
        TargetBuffs.Clear();
    }
}
