/*
 * Keeps the state of the HUD's pick interaction and skill cast bar in read-only properties that
 * other code can read back. The constructor builds a full-screen node holding a hidden pick button
 * and a hidden gauge. ShowPick sets the button label and shows the button unless the type is None.
 * ShowGauge and SetPercent drive the gauge, while the skill setters only store their values.
 */
using System;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;

/// <summary>
/// The interaction button of the HUD: picking up items (with a progress gauge) and the cast bar of
/// a channelled skill. The pick button shows while there is something to pick, with its label, and
/// a click on it calls OnPickBtnClick.
/// </summary>
public class InteractiveHud : DisplayNode
{
    public Action OnPickBtnClick;

    public BattleInterective.PickType PickType { get; private set; }
    public string PickLabel { get; private set; }
    public string PickText { get; private set; }
    public bool ShowPercent { get; private set; }
    public bool GaugeVisible { get; private set; }
    public float Percent { get; private set; }
    public bool SkillProgressActive { get; private set; }
    public string SkillIcon { get; private set; }
    public string SkillTime { get; private set; }
    public float SkillPercent { get; private set; }
    public string SkillLabel { get; private set; }
    public HZTextButton PickButton { get; private set; }
    public HZGauge PickGauge { get; private set; }

    public InteractiveHud() : base("InteractiveHud")
    {
        Enable = false;
        EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(this);
        PickButton = new HZTextButton();
        PickButton.Name = "btn_pick";
        PickButton.Bounds2D = new Rect(1000, 300, 120, 60);
        PickButton.Visible = false;
        PickButton.TouchClick = sender =>
        {
            // The callback may be unassigned, and a click then does nothing.
            if (OnPickBtnClick != null)
            {
                OnPickBtnClick();
            }
        };
        AddChild(PickButton);
        PickGauge = new HZGauge();
        PickGauge.Name = "gg_pick";
        PickGauge.Bounds2D = new Rect(540, 500, 200, 16);
        PickGauge.Visible = false;
        AddChild(PickGauge);
    }

    public void ShowPick(BattleInterective.PickType type, string label, bool showPercent, string text)
    {
        PickType = type;
        PickLabel = label;
        ShowPercent = showPercent;
        PickText = text;
        PickButton.Text = label;
        // The label is written even when the button stays hidden, so any type other than None
        // shows it.
        PickButton.Visible = type != BattleInterective.PickType.None;
    }

    public void ShowGauge(bool show)
    {
        GaugeVisible = show;
        PickGauge.Visible = show;
    }

    public void SetPercent(float percent)
    {
        Percent = percent;
        // Percent keeps the fraction as given, while the gauge gets it times 100, so 0.25 becomes
        // 25.
        PickGauge.ValuePercent = percent * 100;
    }

    public void SetSkillProgressActive(bool active)
    {
        // Only the flag is stored; no child node here reacts to it.
        SkillProgressActive = active;
    }

    public void SetSkillInfo(string icon, string time, float percent, string label)
    {
        SkillIcon = icon;
        SkillTime = time;
        SkillPercent = percent;
        SkillLabel = label;
    }
}
