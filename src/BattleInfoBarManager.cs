/*
 * Hands out info bars for units. It reuses bars parked under a cache node before it instantiates
 * the prefab or builds a bar in code. All state is static and is set up by Awake of the manager.
 * s_Bars tracks live bars so the bulk show and hide calls reach them, and ActorInfoBar marks the
 * bar of the player's own unit. s_ShowHpCtrl remembers the last ChangeShowHpCtrl value, so bars
 * added later follow it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes and pools the info bars (HP, name, title) over units. Bars in use hang under mShowNode,
/// removed ones wait under mCacheNode for reuse. Without a prefab a plain bar is built.
/// </summary>
public class BattleInfoBarManager : MonoBehaviour
{
    public GameObject prefab;

    public static Transform mShowNode;
    public static Transform mCacheNode;
    /// <summary>
    /// Each bar receives this camera when it is added; changing it later does not reach bars
    /// already handed out.
    /// </summary>
    public static Camera uiCamera;
    public static BattleInfoBarU ActorInfoBar;

    private static BattleInfoBarManager mInstance;
    private static readonly List<BattleInfoBarU> s_Bars = new List<BattleInfoBarU>();
    private static bool s_ShowHpCtrl;

    void Awake()
    {
        // The static methods reach the prefab through this instance, so the last manager to wake
        // is the one used.
        mInstance = this;
        if (mShowNode == null)
        {
            // Nodes set before Awake are kept; only missing ones get a default.
            mShowNode = transform;
        }
        if (mCacheNode == null)
        {
            GameObject cache = new GameObject("InfoBarCache");
            cache.transform.SetParent(transform, false);
            // The cache node is inactive, so any bar parked under it stays hidden.
            cache.SetActive(false);
            mCacheNode = cache.transform;
        }
    }

    /// <summary>
    /// A bar following player, at the height of hpTrans plus localOffset. bActor marks the bar of
    /// the player's own unit.
    /// </summary>
    public static BattleInfoBarU AddInfoBar(Transform player, Transform hpTrans, Vector3 localOffset, bool bActor)
    {
        // Takes the first parked child. If that child has no BattleInfoBarU, a new bar is made and
        // the child stays in the cache.
        BattleInfoBarU bar = mCacheNode != null && mCacheNode.childCount > 0
            ? mCacheNode.GetChild(0).GetComponent<BattleInfoBarU>() : null;
        if (bar == null)
        {
            bar = mInstance != null && mInstance.prefab != null
                ? ((GameObject)Instantiate(mInstance.prefab)).GetComponent<BattleInfoBarU>()
                : CreateBar();
        }
        // worldPositionStays is false, so the bar keeps its local layout under the show node.
        bar.transform.SetParent(mShowNode, false);
        bar.parent = player;
        bar.offset = hpTrans;
        bar.offset2 = localOffset;
        bar.uiCamera = uiCamera;
        bar.SetActive(true);
        bar.ShowHpCtrl = s_ShowHpCtrl;
        if (bActor)
        {
            ActorInfoBar = bar;
        }
        // Drops destroyed bars and bars whose unit is gone. Unity's == reports destroyed objects
        // as null.
        s_Bars.RemoveAll(b => b == null || b.parent == null);
        s_Bars.Add(bar);
        return bar;
    }

    private static GameObject Child(Transform parent, string name)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        return go;
    }

    private static BattleInfoBarU CreateBar()
    {
        GameObject go = new GameObject("BattleInfoBar", typeof(RectTransform));
        BattleInfoBarU bar = go.AddComponent<BattleInfoBarU>();
        Transform t = go.transform;
        bar.mHPCtrl = Child(t, "hpctrl");
        bar.mSpriteHP = Child(bar.mHPCtrl.transform, "hp").AddComponent<Slider>();
        bar.mHPBar = Child(bar.mHPCtrl.transform, "hpbar").AddComponent<Image>();
        bar.mHPFrame = Child(bar.mHPCtrl.transform, "hpframe").AddComponent<Image>();
        bar.mLvImg = Child(t, "lv");
        bar.mName = Child(t, "name").AddComponent<Text>();
        bar.mTitleBg = Child(t, "titlebg").AddComponent<Image>();
        bar.mUplvBg = Child(t, "uplvbg").AddComponent<Image>();
        bar.mUpLvImg = Child(t, "uplv").AddComponent<Image>();
        bar.mTitleName = Child(t, "titlename");
        bar.mWanted = Child(t, "wanted");
        bar.mTextLabel = TextLabel.AddTextLabel(t, Vector3.zero);
        // The sprite arrays start with empty slots.
        bar.mHPBarSprites = new Sprite[4];
        bar.mHPFrameSprites = new Sprite[4];
        bar.mUpLvSprites = new Sprite[16];
        return bar;
    }

    public static Vector3 ScreenPointToNGUIInScreenWithoutAnchor(Vector3 screenPos)
    {
        // Without a UI camera, the screen position is returned unchanged.
        return uiCamera != null ? uiCamera.ScreenToWorldPoint(screenPos) : screenPos;
    }

    private static IEnumerable<BattleInfoBarU> Bars()
    {
        s_Bars.RemoveAll(b => b == null || b.parent == null);
        // Returns a copy, so a loop over it may add or remove bars while it runs.
        return s_Bars.ToArray();
    }

    public static void ChangeShowHpCtrl(bool bOpen)
    {
        s_ShowHpCtrl = bOpen;
        foreach (BattleInfoBarU bar in Bars())
        {
            bar.ShowHpCtrl = bOpen;
        }
    }

    public static void HideAllHPBar(bool bHide)
    {
        foreach (BattleInfoBarU bar in Bars())
        {
            bar.HideHp(bHide);
        }
    }

    public static void HideAllTitleButMy(bool bHide)
    {
        foreach (BattleInfoBarU bar in Bars())
        {
            if (bar != ActorInfoBar)
            {
                bar.HideTitle(bHide);
            }
        }
    }

    public static void HideMyTitle(bool bHide)
    {
        if (ActorInfoBar != null)
        {
            ActorInfoBar.HideTitle(bHide);
        }
    }

    public static void HideAllName(bool bHide)
    {
        foreach (BattleInfoBarU bar in Bars())
        {
            bar.HideName(bHide);
        }
    }

    public static void HideAllGuild(bool bHide)
    {
        foreach (BattleInfoBarU bar in Bars())
        {
            bar.HideGuild(bHide);
        }
    }

    public static void Clear()
    {
        foreach (BattleInfoBarU bar in Bars())
        {
            bar.Remove();
        }
        // Remove runs on each tracked bar first. The list and the actor bar reference are then
        // reset, whatever Remove did.
        s_Bars.Clear();
        ActorInfoBar = null;
    }
}
