/*
 * Draws the floating overlay above one unit: HP slider and bar sprite, a rich-text label with
 * name, guild, upgrade level and level, a title sprite and a wanted marker. Each frame Update
 * projects the followed transform through the game camera into UI space, or parks the bar far off
 * screen when it can't. Setters cache text pieces and call RefresahTextLabel, which rebuilds the
 * label and then re-places the title above it. Remove resets the cached state, moves the object
 * under BattleInfoBarManager.mCacheNode and detaches the zoom listener that ScaleChange serves.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using CommonAI.Zone;
using XmdsCommon.Plugin;

public class BattleInfoBarU : MonoBehaviour
{
    /// <summary>
    /// Zero means no title; RefreshTitleVisible and RefresahTitlePos do nothing visible for it.
    /// </summary>
    private int mTitleId = 0;
    /// <summary>
    /// Starts false, so a title set by SetTitle stays hidden until HideTitle(false) is called.
    /// </summary>
    private bool mIsShowTitle = false;

    // 数值
    public Slider mSpriteHP;
    public Image mHPBar;
    public Image mHPFrame;
    public GameObject mHPCtrl;
    public GameObject mLvImg;
    public Text mName;
    public Image mTitleBg;
    public Image mUplvBg;
    public Image mUpLvImg;
    public GameObject mTitleName;
    public GameObject mWanted;
    public Sprite[] mHPBarSprites;
    public Sprite[] mHPFrameSprites;
    public Sprite[] mUpLvSprites;

    // 动态部分
    public Transform parent;
    public Transform offset;
    public Vector3 offset2;
    public Text mTextLabel;

    public Camera uiCamera;
    public Camera gameCamera;
    public bool mNeedShowHpBar = false;
    private bool mShowHpCtrl = false;
    /// <summary>
    /// Position Update moves the bar to when it has no parent, offset or usable camera, so the bar
    /// leaves the screen without being deactivated.
    /// </summary>
    public static readonly Vector3 hideCamera = new Vector3(100000.0f, 100000.0f, 100000.0f);

    /// <summary>
    /// Number of HideHp(true) calls not yet matched by HideHp(false); the HP frame stays hidden
    /// while it is above zero.
    /// </summary>
    private int mHideHpCount = 0;

    /// <summary>
    /// Cached label pieces combined by RefresahTextLabel; null or empty pieces are skipped, and
    /// mNameColor holds an eight-digit hex colour.
    /// </summary>
    private string mNameStr = null;
    private string mLvStr = null;
    private string mUplvStr = null;
    private string mGuildStr = null;
    private string mNameColor = null;
    private bool mIsShowName = true;
    private bool mIsShowGuild = true;

    private void Start()
    {
        
    }

    //置否为显示
    public void SetActive(bool active)
    {
        gameObject.SetActive(active);

        // The label has its own GameObject, so it is toggled along with this one.
        mTextLabel.gameObject.SetActive(active);

    }

    public void Remove()
    {
        mSpriteHP.gameObject.SetActive(true);

        mHideHpCount = 0;
        ShowHpCtrl = false;

        BattleInfoBarU ib = this.gameObject.GetComponent<BattleInfoBarU>();
        // With parent cleared, Update falls into its else branch and keeps the bar at hideCamera.
        ib.parent = null;
        this.gameObject.transform.SetParent(BattleInfoBarManager.mCacheNode);

        //注销TextLabel
        TextLabel.Remove(mTextLabel);

        SetTitle(0);
        SetUpLv(0);
        ShowWanted(false);

        mNameStr = mLvStr = mUplvStr = mGuildStr = mNameColor = null;

        // The manager's actor bar is cleared only when it points at this bar.
        if (this == BattleInfoBarManager.ActorInfoBar)
        {
            BattleInfoBarManager.ActorInfoBar = null;
        }

        // Delegates with the same target and method compare equal, so this new delegate matches a
        // listener registered the same way.
        GameSceneMgr.Instance.SceneCameraNode.RemoveZoomEventListener(new BattleCamera.ZoomEventHandler(ScaleChange));
    }

    public bool ShowHpCtrl
    {
        get { return mShowHpCtrl; }
        // With setting "gs_blood" at 0 the control follows the value; otherwise it is forced
        // visible while the field still records the requested value.
        set
        {
            if (GameSetting.GetValue("gs_blood") == 0)
            {

                mShowHpCtrl = value;
                if (mHPCtrl.activeSelf != mShowHpCtrl)
                {
                    mHPCtrl.SetActive(mShowHpCtrl);
                }
            }
            else
            {
                mShowHpCtrl = value;
                if (mHPCtrl.activeSelf == false)
                {
                    mHPCtrl.SetActive(true);
                }
            }
        }
    }

	bool CheckCamera()
	{
		bool result = false;
		// The cached camera is kept only while active and rendering the parent's layer, e.g. a
		// parent on layer 8 needs bit 256 in cullingMask; otherwise a camera is looked up again.
		if (!gameCamera || !gameCamera.isActiveAndEnabled ||
			(gameCamera.cullingMask & (1 << parent.gameObject.layer)) == 0)
		{
			gameCamera = UITools.FindCameraForLayer(parent.gameObject.layer);
			result = gameCamera != null;
		}
		else
		{
			result = true;
		}

		return result;
	}

	public Vector3 lastPos = Vector3.zero;
    // Update is called once per frame
    void Update()
    {
		// CheckCamera reads parent, so it must stay after the null checks in this chain.
		if (parent != null && offset != null && transform != null && CheckCamera())
		{
			Vector3 pos = parent.position;
			// Horizontal position comes from the parent, height from offset, then offset2 nudges
			// the result.
			pos.y = offset.position.y;
			pos += offset2;

			Vector3 screenPos = gameCamera.WorldToScreenPoint(pos);

			Vector3 worldPos = BattleInfoBarManager.ScreenPointToNGUIInScreenWithoutAnchor(screenPos);

			// The transform is written only when the projected point has moved.
			if (!lastPos.Equals(worldPos))
			{
				lastPos = new Vector3(worldPos.x, worldPos.y, worldPos.z);
				transform.position = worldPos;
			}
		}
		else
		{
			if (!lastPos.Equals(hideCamera))
			{
				lastPos = new Vector3(hideCamera.x, hideCamera.y, hideCamera.z);
				transform.position = lastPos;
			}
		}
    }

    public void HideHp(bool hide)
    {
        // Requests nest: true, true, false leaves the count at 1 and the frame hidden; surplus
        // false calls clamp at 0.
        mHideHpCount = hide ? mHideHpCount + 1 : mHideHpCount - 1;
        mHideHpCount = Math.Max(0, mHideHpCount);
        hide = mHideHpCount > 0;
        // Taken together, the frame is shown only when nothing hides it and mNeedShowHpBar is set.
        if (hide || mNeedShowHpBar)
        {
            mHPFrame.gameObject.SetActive(!hide);
        }
        else if (!mNeedShowHpBar)
        {
            mHPFrame.gameObject.SetActive(false);
        }

    }

    // 设置HP
    public void SetHP(float cur, float max)
    {
        // The max check avoids dividing by zero; e.g. cur 30, max 120 gives 0.25.
        if (mSpriteHP != null && max > 0)
        {
            if (mHPBar.gameObject.activeSelf == false)
            {
                mHPBar.gameObject.SetActive(true);
            }

            mSpriteHP.value = (float)cur / max;
        }
    }

    public void SetName(string name, uint rgba = 0)
    {
        if (mTextLabel)
        {
            gameObject.name = name;

            mNameStr = name;
            // A zero colour keeps the previously stored colour instead of clearing it; e.g.
            // 0xff0000ff becomes "ff0000ff" for the color tag.
            if (rgba != 0)
            {
                mNameColor = rgba.ToString("x8");
            }

            RefresahTextLabel();
        }
    }

    /// <summary>
    /// Maps quality to a colour and defers to the uint overload.
    /// </summary>
    public void SetName(string name, int quality)
    {
        if (mTextLabel)
        {
            uint rgba = GameUtil.GetQualityColor(quality);
            SetName(name, rgba);
        }
    }

    /// <summary>
    /// Maps PK level to a colour and defers to the uint overload.
    /// </summary>
    public void SetName(string name, PKInfo.PKLevel pLv)
    {
        if (mTextLabel)
        {
            uint rgba = GameUtil.GetPKLvColor(pLv);
            SetName(name, rgba);
        }
    }

    public void SetGuildName(string guildName)
    {
        if (mTextLabel)
        {
            // A null or empty guild is stored unwrapped, so RefresahTextLabel leaves it out.
            mGuildStr = guildName;
            if (!string.IsNullOrEmpty(mGuildStr))
            {
                //浅黄
                string format = "<color=#f1e12cff>[{0}]</color>";
                mGuildStr = string.Format(format, guildName);
            }
        }

        // Runs even when mTextLabel is missing.
        RefresahTextLabel();
    }

    public void SetLv(int lv)
    {
        // The configured text is a format string that receives the level as argument 0.
        mLvStr = string.Format(ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "Lv.n"), lv);

        RefresahTextLabel();
    }

    public void SetUpLv(int uplv)
    {
        if(uplv > 0)
        {
            uint rgba = 0;
            string result = GameUtil.GetUpLvTextAndColorRGBA(uplv, out rgba);

            // The colour is written as eight hex digits and the text gets a trailing space inside
            // the tag.
            mUplvStr = string.Format( "<color=#{0}>{1} </color>", rgba.ToString("x8"), result);
        }
        else
        {
            mUplvStr = string.Empty;
        }

        RefresahTextLabel();
    }

    /// <summary>
    /// With everything shown, the text reads guild line, then upgrade line, then name followed by a
    /// space and level; with the name hidden it is the guild alone or empty. The optional colour
    /// wraps the whole block, and the guild and upgrade pieces keep their own inner colour tags.
    /// </summary>
    private void RefresahTextLabel()
    {
        string txt = mIsShowName ? mNameStr : string.Empty;

        if(mIsShowName && !string.IsNullOrEmpty(mUplvStr))
        {
            txt = mUplvStr + "\n" + txt;
        }

        if(mIsShowGuild && !string.IsNullOrEmpty(mGuildStr))
        {
            if (mIsShowName)
            {
                txt = mGuildStr + "\n" + txt;
            }
            else
            {
                txt = mGuildStr;
            }
        }

        if(mIsShowName && !string.IsNullOrEmpty(mLvStr))
        {
            txt += ' ' + mLvStr;
        }

        if(mIsShowName || mIsShowGuild)
        {
            if (!string.IsNullOrEmpty(mNameColor))
            {
                txt = string.Format("<color=#{0}>{1}</color>", mNameColor, txt);
            }
        }

        TextLabel.SetText(mTextLabel, txt);
        //重设title和的Y
        RefresahTitlePos();
    }

    /// <summary>
    /// Values 1 to 3 index mHPBarSprites directly in SetHPBarType, so the array needs at least four
    /// entries.
    /// </summary>
    public enum HPBarType : byte
    {
        GREEN = 1,
        RED,
        YELLOW,
    };

    /// <summary>
    /// Picks bar sprite and label style by case in order: local user, NHERO unit, neutral force 0,
    /// the local user's force, any other force. Dead units only lose the bar and keep their
    /// previous label style. The first user bar set here becomes ActorInfoBar.
    /// </summary>
    public void SetForce(byte force,UnitInfo.UnitType type ,bool isUser = false, bool isDead = false)
	{
        if (isUser)
        {
            if (BattleInfoBarManager.ActorInfoBar == null)
            {
                BattleInfoBarManager.ActorInfoBar = this;
            }

            if (isDead)
            {
                mHPBar.gameObject.SetActive(false);
            }
            else
            {
                mHPBar.gameObject.SetActive(true);

                mHPBar.sprite = mHPBarSprites[1];

                TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xffdef6ec));
                TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff20224d));
                TextLabel.SetSize(mTextLabel, 20);
            }
        }
        else if(type == UnitInfo.UnitType.NHERO)
        {
            if (isDead)
            {
                mHPBar.gameObject.SetActive(false);
            }
            else
            {
                mHPBar.gameObject.SetActive(true);
                mHPBar.sprite = mHPBarSprites[0];

                TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xff68efff));
                TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff36180b));
                TextLabel.SetSize(mTextLabel, 20);
            }
        }
        else
        {
            if (force == 0)
            {
                if (isDead)
                {
                    mHPBar.gameObject.SetActive(false);
                }
                else
                {
                    mHPBar.gameObject.SetActive(true);
                    mHPBar.sprite = mHPBarSprites[1];

                    TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xff68efff));
                    TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff36180b));
                    TextLabel.SetSize(mTextLabel, 20);
                }
            }
            else if (force == DataMgr.Instance.UserData.Force)
            {
                if (isDead)
                {
                    mHPBar.gameObject.SetActive(false);
                }
                else
                {
                    mHPBar.gameObject.SetActive(true);
                    mHPBar.sprite = mHPBarSprites[1];

                    TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xff68efff));
                    TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff36180b));
                    TextLabel.SetSize(mTextLabel, 20);
                }
            }
            else
            {
                if (isDead)
                {
                    mHPBar.gameObject.SetActive(false);
                }
                else
                {
                    mHPBar.gameObject.SetActive(true);
                    mHPBar.sprite = mHPBarSprites[2];

                    TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xfffc684f));
                    TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff241515));
                    TextLabel.SetSize(mTextLabel, 20);
                }
            }
        }

        // The bar image is switched to Filled whichever case ran.
        mHPBar.type = UnityEngine.UI.Image.Type.Filled;
	}

	// 根据阵营设置hp信息 0：中立 1：己方 2：敌方
	public void SetHPInfoByForce(byte force, bool isUser = false)
	{
		// Unlike SetForce there is no dead case, so the bar is always shown; the user case returns
		// early so the allied style can't override it.
		mHPBar.gameObject.SetActive(true);
        if (isUser)
        {
            if (BattleInfoBarManager.ActorInfoBar == null)
            {
                BattleInfoBarManager.ActorInfoBar = this;
            }
            SetHPBarType(HPBarType.GREEN);

            TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xffdef6ec));
            TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff20224d));
            TextLabel.SetSize(mTextLabel, 20);
            return;
        }
		if (force == 0)
		{
            SetHPBarType(HPBarType.YELLOW);

            TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xff68efff));
            TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff36180b));
            TextLabel.SetSize(mTextLabel, 20);
        }
		else if (force == DataMgr.Instance.UserData.Force)
		{
            SetHPBarType(HPBarType.GREEN);

            TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xff68efff));
            TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff36180b));
            TextLabel.SetSize(mTextLabel, 20);
        }
        else
        {
            SetHPBarType(HPBarType.RED);

            TextLabel.SetColor(mTextLabel, GameUtil.RGB2Color(0xfffc684f));
            TextLabel.SetOutline(mTextLabel, GameUtil.RGB2Color(0xff241515));
            TextLabel.SetSize(mTextLabel, 20);
        }
	}

	public void SetHPBarType(HPBarType type)
	{
		// The enum value is used as an index with no bounds check.
		mHPBar.sprite = mHPBarSprites[(int)type];
		mHPBar.type = UnityEngine.UI.Image.Type.Filled;
	}

    public void SetTitle(int titleId)
    {
        mTitleId = titleId;

        if (titleId != 0)
        {
            // Loads the sprite "title_" plus the id from the atlas, e.g. id 12 gives "title_12";
            // id 0 keeps the old sprite and only hides it.
            GameUtil.ConvertToUnityUISpriteFromXml(mTitleBg, "title_all", "dynamic/dynamic_new/title/title_all.xml", "title_" + titleId);
        }

        RefreshTitleVisible();
    }

    public void HideTitle(bool hide)
    {
        mIsShowTitle = !hide;

        RefreshTitleVisible();
    }

    public void HideName(bool hide)
    {
        mIsShowName = !hide;

        RefresahTextLabel();
    }

    public void HideGuild(bool hide)
    {
        mIsShowGuild = !hide;

        RefresahTextLabel();
    }

    public void ShowWanted(bool show)
    {
        // Toggles only on a change of state.
        if (mWanted.activeSelf != show)
        {
            mWanted.SetActive(show);
        }
    }

    private void RefreshTitleVisible()
    {
        // Needs both a non-zero title id and the show flag.
        bool show = mTitleId != 0 && mIsShowTitle;
        if (mTitleBg.gameObject.activeSelf != show)
        {
            mTitleBg.gameObject.SetActive(show);
        }

        RefresahTitlePos();
    }

    private void RefresahTitlePos()
    {
        if (mTitleId != 0)
        {
            RectTransform titleT = mTitleBg.rectTransform;
            RectTransform nameT = mName.transform as RectTransform;
            Vector2 pos = titleT.anchoredPosition;
            // The title sits 2 units above the name's top: e.g. name y 10 and text height 40 give
            // 52.
            pos.y = nameT.anchoredPosition.y + TextLabel.GetTextHeight(mTextLabel) + 2;
            titleT.anchoredPosition = pos;
        }
    }

    /// <summary>
    /// Scale per zoom level; ScaleChange blends two of them, e.g. start 0, end 1, zoom 0.5 gives
    /// 1.35. Indices outside 0 to 2 throw.
    /// </summary>
    public float[] ZoomSize = new float[3] { 1.7f, 1f, 0.5f };
    public void ScaleChange(int start, int end, float zoom)
    {
        var value = Mathf.Lerp(ZoomSize[start], ZoomSize[end], zoom);
        transform.localScale = new Vector3(value, value, 1f);
        // The label is scaled separately with the same value.
        mTextLabel.transform.localScale = new Vector3(value, value, 1f);
    }
}
