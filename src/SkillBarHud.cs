using System;
using CommonUnity3D.UGUIEditor.UI;
using pomelo;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The skill buttons of the battle HUD (layout xml/hud/skillbar.gui.xml): one button per key
/// position (btn_skill0 is the OK button, attack or talk) carrying its BattleSkillInfo and showing
/// its icon, cooldown and ban, the target button, the skill aiming rocker and its cancel area. The
/// events tell of presses on the buttons.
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
    private const string FILE_PATH = "xml/hud/skillbar.gui.xml";

    public HZRoot Root { get; private set; }
    private HZTextButton[] mButtons;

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
        Root = XmdsUISystem.CreateFromFile(FILE_PATH) as HZRoot;
        HudManagerU.Instance.AddChild(Root);
        HudManagerU.Instance.InitAnchorWithNode(Root, HudManagerU.HUD_RIGHT | HudManagerU.HUD_BOTTOM);
        HudManagerU.Instance.AddHudUI(Root, "SkillBarHud");
        skills = new BattleSkillInfo[SKILL_COUNT];
        mButtons = new HZTextButton[SKILL_COUNT];
        for (int i = 0; i < SKILL_COUNT; i++)
        {
            int index = i;
            mButtons[i] = Root.FindChildByEditName<HZTextButton>("btn_skill" + i, true);
            mButtons[i].event_PointerDown = (sender, e) => OnSkillPress(index);
            mButtons[i].event_PointerUp = (sender, e) => OnSkillRelease(index, e);
            skills[i] = mButtons[i].UnityObject.AddComponent<BattleSkillInfo>();
            skills[i].Id = -1;
            skills[i].KeyPos = i;
            mButtons[i].Visible = false;
        }
        Root.FindChildByEditName<HZTextButton>("btn_target", true).TouchClick = sender =>
        {
            if (OnTargetBtnClick != null)
            {
                OnTargetBtnClick(true);
            }
        };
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

    private void OnSkillPress(int index)
    {
        if (index == 0 && CurOkType == OkBtnType.Talk)
        {
            if (OnNPCTalk != null)
            {
                OnNPCTalk(0);
            }
        }
        else if (OnSkillBtnDown != null)
        {
            OnSkillBtnDown(index);
        }
    }

    /// <summary>Releases skill button index as a pointer leaving it at its centre does (a skill key let go).</summary>
    public void ReleaseSkillBtn(int index)
    {
        OnSkillRelease(index, null);
    }

    private void OnSkillRelease(int index, PointerEventData e)
    {
        if ((index == 0 && CurOkType == OkBtnType.Talk) || OnSkillBtnUp == null)
        {
            return;
        }
        // Without a pointer (a press from a script) the release is at the button's centre.
        Vector2 pos = e != null ? e.position : mButtons[index].LocalToGlobal(new Vector2(mButtons[index].Width / 2, mButtons[index].Height / 2));
        if (e == null)
        {
            pos.y = Screen.height - pos.y;
        }
        OnSkillBtnUp(index, false, pos);
    }

    private static void SetPercent(HZTextButton button, string gauge, float percent)
    {
        button.FindChildByEditName<HZGauge>(gauge, true).ValuePercent = percent * 100;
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
        HZTextButton button = mButtons[data.Data.keyPos];
        button.FindChildByEditName<HZImageBox>("ib_icon", true).Layout = XmdsUISystem.CreateLayoutFromFile("static/skill/" + data.Data.icon + ".png", CommonUI.Data.UILayoutStyle.IMAGE_STYLE_EDGE, 8);
        SetPercent(button, "gg_cd", 0);
        SetPercent(button, "gg_bufcd", 1);
        button.Disable = false;
    }

    public void SwitchSkillBar()
    {
        Page = 1 - Page;
    }

    public void ChangeOkBtn(OkBtnType type)
    {
        CurOkType = type;
        mButtons[0].FindChildByEditName("lb_attack", true).Visible = type == OkBtnType.Attack;
        mButtons[0].FindChildByEditName("lb_talk", true).Visible = type == OkBtnType.Talk;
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
            SetPercent(mButtons[index], "gg_cd", percent);
        }
    }

    public void UpdateBufCD(int index, float percent)
    {
        BattleSkillInfo skill = At(index);
        if (skill != null)
        {
            skill.BufCDPercent = percent;
            SetPercent(mButtons[index], "gg_bufcd", percent);
        }
    }

    public void ShowBan(int skillId, bool ban)
    {
        BattleSkillInfo skill = At(GetSkillIndex(skillId));
        if (skill != null)
        {
            skill.IsBan = ban;
            mButtons[skill.KeyPos].Disable = ban;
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
                mButtons[skill.KeyPos].Disable = ban;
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
