using System.Collections.Generic;
using CommonAI.ZoneClient;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;

/// <summary>
/// The buff icons of the HUD: one list for the player, one for the selected target, kept in step
/// with the units' buff callbacks. Each list shows as a row of icons (static/buff/ID.png) on the HUD.
/// </summary>
public class BuffUIManager : MonoBehaviour
{
    public const float IconSize = 32;

    public readonly List<ZoneUnit.BuffState> SelfBuffs = new List<ZoneUnit.BuffState>();
    public readonly List<ZoneUnit.BuffState> TargetBuffs = new List<ZoneUnit.BuffState>();

    public HZCanvas SelfRow { get; private set; }
    public HZCanvas TargetRow { get; private set; }

    void Awake()
    {
        SelfRow = AddRow("cvs_selfbuff", 10, 110);
        TargetRow = AddRow("cvs_targetbuff", 760, 110);
    }

    private static HZCanvas AddRow(string name, float x, float y)
    {
        HZCanvas row = new HZCanvas();
        row.Name = name;
        row.Bounds2D = new Rect(x, y, IconSize * 10, IconSize);
        HudManagerU.Instance.AddChild(row);
        return row;
    }

    /// <summary>Rebuilds the row: one icon per buff, in the order of the list.</summary>
    private static void Show(HZCanvas row, List<ZoneUnit.BuffState> list)
    {
        row.RemoveAllChildren(true);
        for (int i = 0; i < list.Count; i++)
        {
            HZImageBox icon = new HZImageBox();
            icon.Name = "ib_buff" + list[i].Data.ID;
            icon.Bounds2D = new Rect(i * IconSize, 0, IconSize, IconSize);
            icon.Layout = XmdsUISystem.CreateLayoutFromFile("static/buff/" + list[i].Data.ID + ".png", CommonUI.Data.UILayoutStyle.IMAGE_STYLE_EDGE, 8);
            row.AddChild(icon);
        }
    }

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
        Show(SelfRow, SelfBuffs);
    }

    public void RemoveSelfBuff(ZoneUnit.BuffState buff)
    {
        SelfBuffs.Remove(buff);
        Show(SelfRow, SelfBuffs);
    }

    public void ResetSelfBuff()
    {
        SelfBuffs.Clear();
        Show(SelfRow, SelfBuffs);
    }

    public void ChangeTargetBuff(ZoneUnit.BuffState buff)
    {
        Change(TargetBuffs, buff);
        Show(TargetRow, TargetBuffs);
    }

    public void RemoveTargetBuff(ZoneUnit.BuffState buff)
    {
        TargetBuffs.Remove(buff);
        Show(TargetRow, TargetBuffs);
    }

    public void ResetTargetBuff()
    {
        TargetBuffs.Clear();
        Show(TargetRow, TargetBuffs);
    }
}
