using System;
using pomelo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skill buttons of the battle HUD: one BattleSkillInfo per key position, cooldowns and bans,
/// the OK button (attack or talk), the skill aiming rocker and its cancel area. The events tell of
/// presses on the buttons.
/// </summary>
public class SkillBarHud : MonoBehaviour
{
    public enum OkBtnType
    {
        Attack,
        Talk,
    }

    /// <summary>
    /// A skill key as the server sends it.
    /// </summary>
    public class SkillData
    {
        public SkillKeyStruct Data;

        public SkillData(SkillKeyStruct data)
        {
            Data = data;
        }

        /// <summary>
        /// True when the last key update unlocked this slot (UserData sets it).
        /// </summary>
        public bool IsUnlock { get; set; }

        public void Reset(SkillKeyStruct data)
        {
            Data = data;
        }
    }

    public delegate void SkillBtnDownHandler(int index);
    public delegate void SkillBtnUpHandler(int index, bool isDragEvent, Vector2 fingerPos);
    public delegate void TargetBtnHandler(bool isNext);
    public delegate void NPCTalkHandler(uint id);

    public event SkillBtnDownHandler OnSkillBtnDown;
    public event SkillBtnUpHandler OnSkillBtnUp;
    public event TargetBtnHandler OnTargetBtnClick;
    public event NPCTalkHandler OnNPCTalk;

    public const int SKILL_COUNT = 9;

    public BattleSkillInfo[] skills;
    public Image cancelSkillBtn;
    public RockerHud skillRocker;
    // The cancel area in screen points.
    public Rect cancelArea = new Rect(0, 0, 120, 120);

    public OkBtnType CurOkType { get; private set; }
    public bool SkillInfoVisible { get; private set; } = true;
    // Which of the two skill pages is shown.
    public int Page { get; private set; }
    public int RockerIndex { get; private set; } = -1;

    private static SkillBarHud mInstance;

    public static SkillBarHud GetInstance()
    {
        return mInstance;
    }

    void Awake()
    {
        mInstance = this;
        skills = new BattleSkillInfo[SKILL_COUNT];
        for (int i = 0; i < SKILL_COUNT; i++)
        {
            GameObject go = new GameObject("skill" + i);
            go.transform.SetParent(transform, false);
            skills[i] = go.AddComponent<BattleSkillInfo>();
            skills[i].Id = -1;
            skills[i].KeyPos = i;
            go.SetActive(false);
        }
        GameObject cancel = new GameObject("cancelSkillBtn");
        cancel.transform.SetParent(transform, false);
        cancelSkillBtn = cancel.AddComponent<Image>();
        cancel.SetActive(false);
        GameObject rocker = new GameObject("skillRocker");
        rocker.transform.SetParent(transform, false);
        skillRocker = rocker.AddComponent<RockerHud>();
        skillRocker.AreaWidth = 1;
        rocker.SetActive(false);
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    public void ShowSkillInfo(bool show)
    {
        SkillInfoVisible = show;
    }

    public void InitSkillOne(SkillData data)
    {
        if (data == null || data.Data == null || data.Data.keyPos < 0 || data.Data.keyPos >= SKILL_COUNT)
        {
            return;
        }
        BattleSkillInfo skill = skills[data.Data.keyPos];
        skill.Id = data.Data.advancedSkillId;
        skill.Icon = data.Data.icon;
        skill.CDPercent = 0;
        skill.BufCDPercent = 1;
        skill.IsBan = false;
        skill.gameObject.SetActive(true);
    }

    public void SwitchSkillBar()
    {
        Page = 1 - Page;
    }

    public void ChangeOkBtn(OkBtnType type)
    {
        CurOkType = type;
    }

    private BattleSkillInfo At(int index)
    {
        return index >= 0 && index < skills.Length ? skills[index] : null;
    }

    /// <summary>
    /// The skill on the button index, -1 when the button has none.
    /// </summary>
    public int GetSkillID(int index)
    {
        BattleSkillInfo skill = At(index);
        return skill != null && skill.gameObject.activeSelf ? skill.Id : -1;
    }

    public int GetSkillIndex(int skillId)
    {
        for (int i = 0; i < skills.Length; i++)
        {
            if (skills[i].gameObject.activeSelf && skills[i].Id == skillId)
            {
                return i;
            }
        }
        return -1;
    }

    public void UpdateCD(int index, float fullCDTimeMS, float percent)
    {
        BattleSkillInfo skill = At(index);
        if (skill != null)
        {
            skill.CDTimeMS = fullCDTimeMS;
            skill.CDPercent = percent;
        }
    }

    public void UpdateBufCD(int index, float percent)
    {
        BattleSkillInfo skill = At(index);
        if (skill != null)
        {
            skill.BufCDPercent = percent;
        }
    }

    public void ShowBan(int skillId, bool ban)
    {
        BattleSkillInfo skill = At(GetSkillIndex(skillId));
        if (skill != null)
        {
            skill.IsBan = ban;
        }
    }

    /// <summary>
    /// Bans (or frees) every skill but skillId.
    /// </summary>
    public void ShowBanExceptSkillID(int skillId, bool ban)
    {
        foreach (BattleSkillInfo skill in skills)
        {
            if (skill.Id != skillId)
            {
                skill.IsBan = ban;
            }
        }
    }

    /// <summary>
    /// Shows the aiming rocker over the button index and the cancel button beside it.
    /// </summary>
    public void ShowSkillRockerByIndex(int index)
    {
        RockerIndex = index;
        skillRocker.gameObject.SetActive(true);
        cancelSkillBtn.gameObject.SetActive(true);
    }

    public bool IsInCancelBtnArea(Vector2 pos)
    {
        return cancelSkillBtn.gameObject.activeSelf && cancelArea.Contains(pos);
    }
}
