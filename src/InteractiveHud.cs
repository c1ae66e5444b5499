using System;
using CommonUnity3D.UGUI;

/// <summary>
/// The interaction button of the HUD: picking up items (with a progress gauge) and the cast bar of
/// a channelled skill.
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

    public InteractiveHud() : base("InteractiveHud")
    {
        Enable = false;
        EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(this);
    }

    public void ShowPick(BattleInterective.PickType type, string label, bool showPercent, string text)
    {
        PickType = type;
        PickLabel = label;
        ShowPercent = showPercent;
        PickText = text;
    }

    public void ShowGauge(bool show)
    {
        GaugeVisible = show;
    }

    public void SetPercent(float percent)
    {
        Percent = percent;
    }

    public void SetSkillProgressActive(bool active)
    {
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
