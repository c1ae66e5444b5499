using System.Collections.Generic;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;

/// <summary>
/// The battle HUD on the HUD layer: the hero info, small map, quest tracker, team and quest panel
/// and interaction button (made by InitHud), and the skill bar, rocker and buff icons. HUD layouts
/// register under a name so scripts can find them and be told when they come and go.
/// </summary>
public class HudManagerU : DisplayNode
{
    public const int HUD_TOP = (int)AnchorLayout.Top;
    public const int HUD_LEFT = (int)AnchorLayout.Left;
    public const int HUD_BOTTOM = (int)AnchorLayout.Bottom;
    public const int HUD_RIGHT = (int)AnchorLayout.Right;

    /// <summary>
    /// Anchors named by row and the column within it, valued as UnityEngine.TextAnchor.
    /// </summary>
    public enum RelativeAnchorPosition
    {
        Middle_MB = (int)TextAnchor.LowerCenter,
    }

    private static HudManagerU mInstance;

    public static HudManagerU Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new HudManagerU();
            }
            return mInstance;
        }
    }

    public HeroInfoHudU HeroInfo { get; private set; }
    public UGUI_SmallMapHud SmallMap { get; private set; }
    public InteractiveHud Interactive { get; private set; }
    public U25QuestTraceHud U25 { get; private set; }
    public TeamQuestHud TeamQuest { get; private set; }
    public RockerHud Rocker { get; private set; }
    public SkillBarHud SkillBar { get; private set; }
    public BuffUIManager BuffUIMgr { get; private set; }

    private readonly Dictionary<string, HZRoot> mHudUIs = new Dictionary<string, HZRoot>();
    private readonly Dictionary<string, ChildEventHandler> mAddedHandlers = new Dictionary<string, ChildEventHandler>();
    private readonly Dictionary<string, ChildEventHandler> mRemovedHandlers = new Dictionary<string, ChildEventHandler>();

    public HudManagerU() : base("HudManagerU")
    {
        mInstance = this;
        Enable = false;
        EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(this);
        XmdsUISystem.Instance.HUDLayerAddChild(this);

        GameObject go = new GameObject("HudBehaviours");
        go.transform.SetParent(UnityObject.transform, false);
        SkillBar = go.AddComponent<SkillBarHud>();
        Rocker = go.AddComponent<RockerHud>();
        BuffUIMgr = go.AddComponent<BuffUIManager>();
    }

    /// <summary>
    /// Builds the HUD parts that show player data; the old ones are dropped first.
    /// </summary>
    public void InitHud()
    {
        RemoveParts();
        HeroInfo = AddPart(new HeroInfoHudU());
        SmallMap = AddPart(new UGUI_SmallMapHud());
        U25 = AddPart(new U25QuestTraceHud());
        TeamQuest = AddPart(new TeamQuestHud());
        Interactive = AddPart(new InteractiveHud());
    }

    private T AddPart<T>(T part) where T : DisplayNode
    {
        AddChild(part);
        return part;
    }

    private void RemoveParts()
    {
        foreach (DisplayNode part in new DisplayNode[] { HeroInfo, SmallMap, U25, TeamQuest, Interactive })
        {
            if (part != null)
            {
                part.RemoveFromParent(true);
            }
        }
        HeroInfo = null;
        SmallMap = null;
        U25 = null;
        TeamQuest = null;
        Interactive = null;
    }

    public void SubscribHudAdded(string name, ChildEventHandler handler)
    {
        mAddedHandlers[name] = handler;
    }

    public void UnSubscribHudAdded(string name)
    {
        mAddedHandlers.Remove(name);
    }

    public void SubscribHudRemoved(string name, ChildEventHandler handler)
    {
        mRemovedHandlers[name] = handler;
    }

    public void UnSubscribHudRemoved(string name)
    {
        mRemovedHandlers.Remove(name);
    }

    /// <summary>
    /// Registers root under name; a handler subscribed for name gets (this, root).
    /// </summary>
    public void AddHudUI(HZRoot root, string name)
    {
        if (root == null)
        {
            return;
        }
        mHudUIs[name] = root;
        if (mAddedHandlers.TryGetValue(name, out ChildEventHandler handler) && handler != null)
        {
            handler(this, root);
        }
    }

    public HZRoot GetHudUI(string name)
    {
        return mHudUIs.TryGetValue(name, out HZRoot root) ? root : null;
    }

    public HZRoot FindByXmlName(string name)
    {
        return XmdsUISystem.FindChildByName(this, name, true) as HZRoot;
    }

    public void HideAllHud(bool hide)
    {
        Visible = !hide;
    }

    /// <summary>
    /// Moves node with the screen edges in anchor (AnchorLayout flags) when the screen is wider
    /// or taller than the design size: right or bottom parts by the whole margin, centred parts
    /// (no edge or both) by half of it.
    /// </summary>
    public void InitAnchorWithNode(DisplayNode node, int anchor)
    {
        if (node == null)
        {
            return;
        }
        float offsetX = XmdsUISystem.Instance.StageOffsetX;
        float offsetY = XmdsUISystem.Instance.StageOffsetY;
        node.X += Shift(anchor, HUD_LEFT, HUD_RIGHT, offsetX);
        node.Y += Shift(anchor, HUD_TOP, HUD_BOTTOM, offsetY);
    }

    private static float Shift(int anchor, int near, int far, float offset)
    {
        bool isNear = (anchor & near) != 0;
        bool isFar = (anchor & far) != 0;
        if (isNear == isFar)
        {
            return offset;
        }
        return isFar ? offset * 2 : 0;
    }

    public void InitAnchorWithNode(DisplayNode node, TextAnchor anchor)
    {
        int row = (int)anchor / 3;
        int col = (int)anchor % 3;
        int flags = (row == 0 ? HUD_TOP : row == 2 ? HUD_BOTTOM : 0) | (col == 0 ? HUD_LEFT : col == 2 ? HUD_RIGHT : 0);
        InitAnchorWithNode(node, flags);
    }

    public static UERoot CreateHudUIFromFile(string path)
    {
        return XmdsUISystem.CreateFromFile(path) as UERoot;
    }

    public void Clear(bool reLogin)
    {
        if (HeroInfo != null) HeroInfo.Clear(reLogin);
        if (SmallMap != null) SmallMap.Clear(reLogin);
        if (U25 != null) U25.Clear(reLogin);
        if (TeamQuest != null) TeamQuest.Clear(reLogin);
        BuffUIMgr.ResetSelfBuff();
        BuffUIMgr.ResetTargetBuff();
        if (reLogin)
        {
            foreach (KeyValuePair<string, HZRoot> pair in mHudUIs)
            {
                if (mRemovedHandlers.TryGetValue(pair.Key, out ChildEventHandler handler) && handler != null)
                {
                    handler(this, pair.Value);
                }
            }
            mHudUIs.Clear();
            RemoveParts();
        }
    }
}
