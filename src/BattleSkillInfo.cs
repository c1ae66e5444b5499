using UnityEngine;

/// <summary>
/// One skill button of the skill bar: the skill it casts, its icon, cooldown and ban state.
/// </summary>
public class BattleSkillInfo : MonoBehaviour
{
    public int Id;
    public int KeyPos;
    public string Icon;
    public float CDTimeMS;
    public float CDPercent;
    public float BufCDPercent = 1;
    public bool IsBan;
}
