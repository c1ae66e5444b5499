/*
 * Draws a scene minimap in the top-right HUD. It scales the scene's map texture into a clipped
 * view and places icons for transport points, regions and units on one movable layer. InitSmallMap
 * must run before units are added, because every coordinate conversion uses the map size and fill
 * settings it stores. A timer in OnUpdate repositions unit icons every 0.1 s, swaps icons when a
 * quest state or team relation changes, and scrolls the layer so the player's actor stays in view.
 * Icons are cloned from named templates in the layout, and removed ones go back to a per-name
 * pool; Clear resets all of it before the next scene.
 */
using System.Linq;
using UnityEngine;
using CommonLang;
using CommonUnity3D;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;
using System.Collections.Generic;
using System;
using CommonUI.Data;
using CommonAI.Zone.ZoneEditor;
using UnityEngine.UI;
using XmdsCommon.Plugin;
using CommonAI;
using static CommonAI.Zone.UnitInfo;
/// <summary>
/// Full-screen display node that holds the minimap layout. The node itself takes no input, but its
/// children do.
/// </summary>
public class UGUI_SmallMapHud : CommonUnity3D.UGUI.DisplayNode
{
    private const float VirtulWWWW = 926f;
    private const float VirtulHHHH = 1000f;
    private const string FILE_PATH = "xml/hud/mfugui_smallmap.gui.xml";
    /// <summary>
    /// Scale from map-texture pixels to HUD units. It is chosen so that the longer texture side
    /// becomes five times the clip view's height.
    /// </summary>
    private float Zoomfactor = 0f;
    /// <summary>
    /// Lets MyselfBehavior scroll the map layer around the actor. InitMapData and Clear set it back
    /// to true.
    /// </summary>
    private bool NeedOffset = true;
    public enum Relation
    {
        Neutral,
        Enemy,
        TeamMate,
    }
    /// <summary>
    /// W_FILL and H_FIll tell which world scale drives both axes. The matching padding centres the
    /// map along the other axis. When neither is set, X and Y are scaled separately.
    /// </summary>
    private bool W_FILL = false;
    private bool H_FIll = false;
    private float W_FILL_Padding = 0f;
    private float H_FILL_Padding = 0f;
    /// <summary>
    /// Scaled texture size. The world-to-icon conversions read it, and it also becomes the operate
    /// layer's size.
    /// </summary>
    private Vector2 mSmallMapSize;
    //地图的宽高
    private float mMapW = 0f;
    private float mMapH = 0f;
    //map大图名字
    private string mPicName;
    private HZRoot mRoot;
    private string mMapImgPath;
    private HZCanvas mClipViewROOT;
    private HZLabel mLB_coordinate;
    private HZCanvas mOperateLayer;
    private HZCanvas mMapImageLayer;
    //槽点与单位的对应关系
    private Dictionary<uint, ComAICell> mUnitList = new Dictionary<uint, ComAICell>();
    private Dictionary<uint, HZImageBox> mUnitPointList = new Dictionary<uint, HZImageBox>();
    /// <summary>
    /// Pool of hidden, reusable icons, keyed by the template name stored in each icon's UserData.
    /// </summary>
    private Dictionary<string, Queue<HZImageBox>> mUnitPointCache = new Dictionary<string, Queue<HZImageBox>>();
    /// <summary>
    /// Region icons keyed by region name, so OnRegionChange can toggle them.
    /// </summary>
    private Dictionary<string, HZImageBox> mRegionPointList = new Dictionary<string, HZImageBox>();
    private string mSceneName = string.Empty;
    float time_elps = 0f;
    /// <summary>
    /// Memoised template lookups by edit name, shared by all icon creation.
    /// </summary>
    Dictionary<string, UIComponent> mCaches = new Dictionary<string, UIComponent>();

    public UGUI_SmallMapHud() : base(string.Empty)
    {
        Init();
    }
    //*******************************Init
    public HZRoot Root
    {
        get
        {
            return mRoot;
        }
    }

    private void Init()
    {
        XmdsUISystem.SetNodeFullScreenSize(this);

        // The layout is loaded once. Every later lookup by edit name searches below this root.
        mRoot = XmdsUISystem.CreateFromFile(FILE_PATH) as HZRoot;
        //********跟随屏幕分辨率
        HudManagerU.Instance.InitAnchorWithNode(mRoot, (int)AnchorLayout.Right | (int)AnchorLayout.Top);
        if (mRoot != null)
        {
            AddChild(mRoot);
        }

        InitCompmont();

    }

    /// <summary>
    /// Finds the clickable mask canvas and the minimap canvas. It also creates the operate layer in
    /// code under the minimap canvas. All icons and the map image live on that layer, so moving it
    /// scrolls them together.
    /// </summary>
    void InitCompmont()
    {
        //Root
        Enable = false;
        EnableChildren = true;
        mClipViewROOT = GetRootUI("cvs_mask") as HZCanvas;
        mLB_coordinate = GetRootUI("lb_coordinate") as HZLabel;
        mRoot.Enable = false;
        mRoot.EnableChildren = true;

        mClipViewROOT.Enable = true;
        mClipViewROOT.IsInteractive = true;
        mClipViewROOT.TouchClick = OnSceneUIOpen;
        
        mOperateLayer = new HZCanvas();

        mMapImageLayer = GetRootUI("cvs_minimap") as HZCanvas;

        mMapImageLayer.Enable = false;
        mMapImageLayer.AddChild(mOperateLayer);
        // The mask stops the oversized operate layer from drawing outside the minimap canvas.
        InitMask();
    }
    public void InitSmallMap(SceneData sceneDatga,RegionManager regionMgr)
    {

        // InitMapData has to come first, because AddRegions reads mMapW, mMapH and the fill flags
        // that it sets.
        InitMapData(sceneDatga);
        AddRegions(regionMgr);
    }
    /// <summary>
    /// Builds the title from the scene name. The line suffix is a config text template, formatted
    /// with the current line index; it is only filled in when that index is above zero.
    /// </summary>
    public void ResetTitle()
    {
        HZLabel lb = mRoot.FindChildByEditName<HZLabel>("lb_mapname", true);
        if (lb != null)
        {
            string lineStr = string.Empty;
            if (GameSceneMgr.Instance.SceneLineIndex > 0)
            {
                lineStr = "  " + ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.MAP, "line");
                lineStr = string.Format(lineStr, GameSceneMgr.Instance.SceneLineIndex);
            }
            lb.Text = mSceneName + "(" + lineStr + ")";
        }
    }
    void InitMapData(SceneData sceneDatga)
    {
        HZTextButton Btn = mRoot.FindChildByEditName<HZTextButton>("btn_map", true);
        if (Btn != null)
        {
            mSceneName = sceneDatga.Name;
            ResetTitle();
            Btn.TouchClick = OnChangeLineOpen;
        }
        mMapW = sceneDatga.ZoneData.TotalWidth;
        mMapH = sceneDatga.ZoneData.TotalHeight;
        mPicName = ((XmdsSceneProperties)sceneDatga.Properties).SceneSmallMapName;

        // Releases the previous scene's texture before the path is replaced. Clear does not reset
        // the path, so the old texture is still released after a scene change.
        XmdsUISystem.Instance.Editor.ReleaseTexture(mMapImgPath);

        mMapImgPath = "dynamic/map/scenemap/" + mPicName + ".png";

        UILayout MapLayout = XmdsUISystem.CreateLayoutFromFile(mMapImgPath, UILayoutStyle.IMAGE_STYLE_BASE_ON_WIDTH_AND_HEIGHT_FIT, 0);
        if (MapLayout != null && MapLayout.MainTexture != null)
        {
            int MaxText = Math.Max(MapLayout.MainTexture.width, MapLayout.MainTexture.height);
            // Example: a 200-high clip view with a 1024x512 texture gives 200 / (1024 * 0.2) ≈
            // 0.977, so the layer is about 1000x500.
            Zoomfactor = mClipViewROOT.Size2D.y / ((MaxText) * 0.2f);

            mOperateLayer.Layout = MapLayout;
            Vector2 size = new Vector2(MapLayout.MainTexture.width, MapLayout.MainTexture.height) * Zoomfactor;
            mOperateLayer.Size2D = size;
            mSmallMapSize = size;
        }
        // Compares layer pixels per world unit on each axis. The smaller scale is then used for
        // both axes, so the map keeps its aspect ratio.
        float widthScale = mOperateLayer.Bounds2D.width / mMapW;
        float heightScla = mOperateLayer.Bounds2D.height / mMapH;
        if (widthScale > heightScla)
        {
            //地图填充宽度
            W_FILL = true;
            // Example: a 1000x500 layer over a 400x400 map gives scales 2.5 and 1.25. The map is
            // fitted by height, and the padding is (1000 - 500 * 1) / 2 = 250 on each side.
            W_FILL_Padding = (mOperateLayer.Bounds2D.width - mOperateLayer.Bounds2D.height * mMapW / mMapH) / 2;
        }
        else if (heightScla > widthScale)
        {
            //填充高度
            H_FIll = true;
            H_FILL_Padding = (mOperateLayer.Bounds2D.height - mOperateLayer.Bounds2D.width * mMapH / mMapW) / 2;
        }

        // This method only ever sets the flags to true. Clear has to reset them, or a previous
        // scene's fill mode would carry over.
        NeedOffset = true;
    }
    /// <summary>
    /// Places transport points and region markers once per scene. It also subscribes to region
    /// changes; Clear removes that subscription through DataMgr's region manager.
    /// </summary>
    void AddRegions(RegionManager regionMgr)
    {
        if (mMapW > 0 && mMapH > 0)
        {
            List<RegionData> regions = regionMgr.AllRegions();
            // A repeated call without Clear in between would subscribe OnRegionChange a second
            // time.
            regionMgr.OnRegionChanged += OnRegionChange;
            mRegionPointList.Clear();
            //********添加传送点
            List<DecorationData> transportPoints = regionMgr.AllTransportDecrotions();
            foreach (DecorationData data in transportPoints)
            {
               
                // The "type_transfer" argument always produces a transferpoint icon. Its
                // visibility comes from the decoration's Enable flag, and it is not stored in
                // mRegionPointList, so region changes never toggle it.
                HZImageBox smallMapPoint = GetSmallMapPointFromRegion("type_transfer");
                smallMapPoint.Visible = data.Enable;
              
                if (W_FILL)
                {
                    //mSmallMapSize 的高== 长  X坐标
                    float x_pos = data.X * (mSmallMapSize.y / mMapH) - smallMapPoint.Bounds2D.width / 2 + W_FILL_Padding;
                    float y_pos = data.Y * (mSmallMapSize.y / mMapH) - smallMapPoint.Bounds2D.height / 2;
                    smallMapPoint.Position2D = new Vector2(x_pos, y_pos);
                }
                else if (H_FIll)
                {
                    float x_pos = data.X * (mSmallMapSize.x / mMapW) - smallMapPoint.Bounds2D.width / 2;
                    float y_pos = data.Y * (mSmallMapSize.x / mMapW) - smallMapPoint.Bounds2D.height / 2 + H_FILL_Padding;
                    smallMapPoint.Position2D = new Vector2(x_pos, y_pos);
                }
                else
                {
                    float x_pos = data.X * (mSmallMapSize.x / mMapW) - smallMapPoint.Bounds2D.width / 2;
                    float y_pos = data.Y * (mSmallMapSize.y / mMapH) - smallMapPoint.Bounds2D.height / 2;
                    smallMapPoint.Position2D = new Vector2(x_pos, y_pos);
                }
                mOperateLayer.AddChild(smallMapPoint);
            }
            //********添加其他点
            foreach (RegionData data in regions)
            {
                // Only a region's first attribute picks its icon type. Types with no icon are
                // skipped.
                if (data.Attributes != null && data.Attributes.Length > 0)
                {
                    HZImageBox smallMapPoint = GetSmallMapPointFromRegion(data.Attributes[0]);
                    if (smallMapPoint != null)
                    {
                        smallMapPoint.Visible = true;
                        if (W_FILL)
                        {
                            //mSmallMapSize 的高== 长  X坐标
                            float x_pos = data.X * (mSmallMapSize.y / mMapH) - smallMapPoint.Bounds2D.width / 2 + W_FILL_Padding;
                            float y_pos = data.Y * (mSmallMapSize.y / mMapH) - smallMapPoint.Bounds2D.height / 2;
                            smallMapPoint.Position2D = new Vector2(x_pos, y_pos);
                        }
                        else if (H_FIll)
                        {
                            float x_pos = data.X * (mSmallMapSize.x / mMapW) - smallMapPoint.Bounds2D.width / 2;
                            float y_pos = data.Y * (mSmallMapSize.x / mMapW) - smallMapPoint.Bounds2D.height / 2 + H_FILL_Padding;
                            smallMapPoint.Position2D = new Vector2(x_pos, y_pos);
                        }
                        else
                        {
                            float x_pos = data.X * (mSmallMapSize.x / mMapW) - smallMapPoint.Bounds2D.width / 2;
                            float y_pos = data.Y * (mSmallMapSize.y / mMapH) - smallMapPoint.Bounds2D.height / 2;
                            smallMapPoint.Position2D = new Vector2(x_pos, y_pos);
                        }

                        mOperateLayer.AddChild(smallMapPoint);
                        // Dictionary.Add throws if two regions share a name.
                        mRegionPointList.Add(data.Name, smallMapPoint);
                    }
                }

            }

        }
    }
    //*******************************AddUnit
    public void AddUnit(ComAICell unit)
    {
        uint uid = unit.ZObj.ObjectID;
        if (!mUnitPointList.ContainsKey(uid))
        {
            HZImageBox smallMapPoint = GetSmallMapPointFromUnit(unit);

            if (smallMapPoint != null)
            {
                mUnitPointList.Add(uid, smallMapPoint);
                mUnitList.Add(uid, unit);

                mOperateLayer.AddChild(smallMapPoint);
            }
        }
    }
    /// <summary>
    /// An icon named in its UserData goes back to the pool: it is hidden but stays parented to the
    /// layer. An icon without a name is detached from its parent instead.
    /// </summary>
    public void RemoveUnit(uint uid)
    {
        if (mUnitPointList.ContainsKey(uid))
        {
            string name = mUnitPointList[uid].UserData;
            if (name != null)
            {
                RemoveUnitIcon(name, mUnitPointList[uid]);
            }
            else
            {
                mUnitPointList[uid].RemoveFromParent(true);
            }
            mUnitPointList.Remove(uid);
            mUnitList.Remove(uid);
        }
    }
    /// <summary>
    /// Only regions that got an icon in AddRegions react; other names are ignored.
    /// </summary>
    void OnRegionChange(RegionData region)
    {
        if (mRegionPointList.ContainsKey(region.Name))
        {
            mRegionPointList[region.Name].Visible = region.Enable;
        }
    }
    //*******************************Update
    void UpdateTagPos()
    {
        if (mMapW > 0 && mMapH > 0)
        {
            foreach (ComAIUnit unit in mUnitList.Values)
            {
                uint uid = unit.ZUnit.ObjectID;
                if (W_FILL)
                {
                    //mSmallMapSize 的高== 长  X坐标
                    float x_pos = unit.ZUnit.X * (mSmallMapSize.y / mMapH) - mUnitPointList[uid].Bounds2D.width / 2 + W_FILL_Padding;
                    float y_pos = unit.ZUnit.Y * (mSmallMapSize.y / mMapH) - mUnitPointList[uid].Bounds2D.height / 2;
                    mUnitPointList[uid].Position2D = new Vector2(x_pos, y_pos);
                }
                else if (H_FIll)
                {
                    float x_pos = unit.ZUnit.X * (mSmallMapSize.x / mMapW) - mUnitPointList[uid].Bounds2D.width / 2;
                    float y_pos = unit.ZUnit.Y * (mSmallMapSize.x / mMapW) - mUnitPointList[uid].Bounds2D.height / 2 + H_FILL_Padding;
                    mUnitPointList[uid].Position2D = new Vector2(x_pos, y_pos);

                }
                else
                {
                    float x_pos = unit.ZUnit.X * (mSmallMapSize.x / mMapW) - mUnitPointList[uid].Bounds2D.width / 2;
                    float y_pos = unit.ZUnit.Y * (mSmallMapSize.y / mMapH) - mUnitPointList[uid].Bounds2D.height / 2;
                    mUnitPointList[uid].Position2D = new Vector2(x_pos, y_pos);
                }

                if (unit is ComAIActor)
                {
                    MyselfBehavior(unit, uid);
                }
                else if (unit is ComAINPC)
                {
                    NPCBehavior(unit, uid);
                }
                else if (unit is ComAIPlayer)
                {
                    // If team membership changes, the icon is rebuilt. A new member goes through
                    // TeammateBehavior; a former member whose icon is still tagged TeamMate gets
                    // an icon for its new relation at once.
                    if (DataMgr.Instance.TeamData.IsTeamMember(unit.ZUnit.PlayerUUID))
                    {
                        TeammateBehavior(unit as ComAIPlayer);
                    }
                    else if (mUnitPointList[uid].UserTag == (int)Relation.TeamMate)
                    {
                        ResetSmallMapPoint(mUnitPointList[uid], unit);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Chooses an icon template from the unit's type and its relation to the player. It returns
    /// null for types it does not handle, for monsters that are not GUARD or HIT_BOX, and for enemy
    /// monsters with an unlisted status.
    /// </summary>
    HZImageBox GetSmallMapPointFromUnit(ComAICell unit)
    {
        HZImageBox icon = null;

        if (unit is ComAIActor)
        {
            // The actor's icon is a zero-size wrapper. The arrow is offset so its centre sits on
            // the wrapper's origin, which lets MyselfBehavior rotate the wrapper without shifting
            // the arrow. This wrapper gets no template name here.
            icon = new HZImageBox();
            icon.Bounds2D = new Rect(0, 0, 0, 0);
            HZImageBox arrow = GetUnitIcon("ib_self");
            icon.AddChild(arrow);
            RectTransform rectTrans = arrow.UnityObject.GetComponent<RectTransform>();
            rectTrans.pivot = new Vector2(0, 1);
            // With the pivot at the top-left corner, placing that corner at (-w/2, +h/2) centres
            // the arrow on the origin.
            rectTrans.anchoredPosition = new Vector2(-rectTrans.sizeDelta.x / 2, rectTrans.sizeDelta.y / 2);
        }
        else if (unit is ComAINPC)
        {
            Relation r = NPCRelationWithSelf(unit);
            if (r == Relation.Enemy)
            {
                icon = GetUnitIcon("ib_enemy");
            }
            else
            {
                icon = GetUnitIcon("ib_npc_namal");
            }

        }
        else if (unit is ComAIPlayer)
        {
            Relation r = PlayerRelationWithSelf(unit as ComAIPlayer);
            if (r == Relation.Neutral)
            {
                icon = GetUnitIcon("ib_neutral");
            }
            else if (r == Relation.Enemy)
            {
                icon = GetUnitIcon("ib_enemy_normal");
            }
            else if (r == Relation.TeamMate)
            {
                icon = GetUnitIcon("ib_ally");
            }
            // Records the relation so UpdateTagPos and TeammateBehavior can later tell whether the
            // teammate icon is stale.
            icon.UserTag = (int)r;
            
        }
        else if (unit is ComAIMonster)
        {
            UnitType type = (unit as ComAIMonster).ZUnit.Info.UType;
            if (type == UnitType.GUARD || type == UnitType.HIT_BOX)
            {
                Relation r = MonsterRelationWithSelf(unit as ComAIMonster);
                if (r == Relation.Neutral)
                {
                    icon = GetUnitIcon("ib_neutral");
                }
                else if (r == Relation.Enemy)
                {
                    XmdsUnitProperties prop = (unit as ComAIUnit).ZUnit.Info.Properties as XmdsUnitProperties;
                    if (prop.GameStatusType == XmdsUnitProperties.StatusType.NORMAL)
                    {
                        icon = GetUnitIcon("ib_enemy_normal");
                    }
                    else if (prop.GameStatusType == XmdsUnitProperties.StatusType.ELITE)
                    {
                        icon = GetUnitIcon("ib_enemy_elite");
                    }
                    else if (prop.GameStatusType == XmdsUnitProperties.StatusType.BOSS)
                    {
                        icon = GetUnitIcon("ib_enemy_boss");
                    }
                }
                else
                {
                    icon = GetUnitIcon("ib_neutral");
                }
            }

        }

        return icon;
    }
    /// <summary>
    /// Only "type_transfer" yields an icon; every other region type returns null.
    /// </summary>
    HZImageBox GetSmallMapPointFromRegion(string regionType)
    {
        
        HZImageBox icon = null;
        //传送点
        if (string.Equals(regionType, "type_transfer"))
        {
            icon = GetUnitIcon("ib_transferpoint"); 
        }
        
        return icon;
    }
    /// <summary>
    /// Reuses a pooled icon of this template if there is one; otherwise it clones the template and
    /// tags the clone with its name, so RemoveUnitIcon can return it to the right queue.
    /// </summary>
    HZImageBox GetUnitIcon(string name)
    {
        Queue<HZImageBox> queue = null;
        HZImageBox icon = null;
        if (mUnitPointCache.TryGetValue(name, out queue))
        {
            if (queue.Count > 0)
            {
                icon = queue.Dequeue();
            }
        }
        if (icon == null)
        {
            icon = GetRootUI(name).Clone() as HZImageBox;
            icon.UserData = name;

        }

        icon.Visible = true;

        return icon;
    }
    /// <summary>
    /// Creates the pool queue on first use. The icon stays a child of its layer, only hidden, until
    /// GetUnitIcon hands it out again.
    /// </summary>
    void RemoveUnitIcon(string name, HZImageBox icon)
    {
        Queue<HZImageBox> queue = null;
        if (!mUnitPointCache.TryGetValue(name, out queue))
        {
            queue = new Queue<HZImageBox>();
            mUnitPointCache.Add(name, queue);
        }
        queue.Enqueue(icon);
        icon.Visible = false;
    }
    Relation NPCRelationWithSelf(ComAICell unit)
    {
        // Every NPC is neutral here. Because of this, NPCs always get the normal NPC icon and
        // NPCBehavior always runs its quest branch.
        return Relation.Neutral;
    }
    /// <summary>
    /// Team membership is checked before force, so a teammate in another force still counts as a
    /// teammate.
    /// </summary>
    Relation PlayerRelationWithSelf(ComAIUnit unit)
    {
        byte force = unit.ZUnit.Force;
        if (DataMgr.Instance.TeamData.IsTeamMember(unit.ZUnit.PlayerUUID))
        {
            return Relation.TeamMate;
        }
        else if (force != DataMgr.Instance.UserData.Force)
        {
            return Relation.Enemy;
        }
        else
        {
            return Relation.Neutral;
        }
    }
    Relation MonsterRelationWithSelf(ComAIUnit unit)
    {
        byte force = unit.ZUnit.Force;
        if (force != DataMgr.Instance.UserData.Force)
        {
            return Relation.Enemy;
        }
        else
        {
            return Relation.Neutral;
        }
    }


    /// <summary>
    /// Scrolls the layer so the actor sits in the centre of the clip view, but clamps the scroll at
    /// the map edges. It then rotates the arrow and shows the actor's coordinates.
    /// </summary>
    void MyselfBehavior(ComAIUnit unit, uint uid)
    {
        if (NeedOffset)
        {
            float offset_x = mClipViewROOT.Bounds2D.width / 2 - mUnitPointList[uid].Position2D.x;
            float offset_y = mClipViewROOT.Bounds2D.height / 2 - mUnitPointList[uid].Position2D.y;

            //如果主角位于地图中部(缓冲区),就不在左下角
            float situation2 = mUnitPointList[uid].Position2D.x;
            // The actor is within half a view of the left or top edge, so that edge stays aligned
            // and the layer does not scroll on that axis.
            if (situation2 < (mClipViewROOT.Bounds2D.width / 2))
            {
                offset_x = 0;
            }
            float situation4 = mUnitPointList[uid].Position2D.y;
            if (situation4 < (mClipViewROOT.Bounds2D.height / 2))
            {
                offset_y = 0;
            }
            float situation1 = mOperateLayer.Bounds2D.width - mUnitPointList[uid].Position2D.x;
            // Near the far edge, the layer's far side is aligned with the view's. These checks
            // come after the near-edge ones, so they win if both match. Example: a 200-wide view
            // on a 1000-wide layer with the actor at x = 950 gives -800 instead of -850.
            if (situation1 < (mClipViewROOT.Bounds2D.width / 2))
            {
                offset_x = -(mOperateLayer.Bounds2D.width - mClipViewROOT.Bounds2D.width);
            }
            float situation3 = mOperateLayer.Bounds2D.height - mUnitPointList[uid].Position2D.y;  
            if (situation3 < (mClipViewROOT.Bounds2D.height / 2))
            {
                offset_y = -(mOperateLayer.Bounds2D.height - mClipViewROOT.Bounds2D.height);
            }

            mOperateLayer.Position2D = new Vector2(offset_x, offset_y);
        }

        RectTransform rectTrans = mUnitPointList[uid].UnityObject.GetComponent<RectTransform>();

        // Direction is in radians. It is turned into degrees, shifted by 90 and negated for the z
        // rotation; a direction of 0 gives -90°.
        rectTrans.localRotation = Quaternion.Euler(0, 0, -(unit.ZUnit.Direction * Mathf.Rad2Deg + 90));

        mLB_coordinate.Text = string.Format("({0},{1})", (int)unit.ZUnit.X, (int)unit.ZUnit.Y);

    }
    /// <summary>
    /// Replaces the Layout of the NPC's existing icon from the quest state and the daily flag. The
    /// icon keeps its original template name, so on removal it returns to the normal NPC pool.
    /// </summary>
    void NPCBehavior(ComAIUnit unit, uint uid)
    {
        Relation r = NPCRelationWithSelf(unit);
        if (r != Relation.Enemy)
        {
            HashSet<QuestData> questSet = unit.Quests();
            HZImageBox smallMapPoint = mUnitPointList[uid];

            bool isDaily = unit.QuestType == QuestData.QuestType.DAILY;
            QuestData.QuestStatus status = unit.QuestState;
            UILayout layout = null;

            if (status == QuestData.QuestStatus.CAN_FINISH)
            {
                if (isDaily)
                {
                    layout = GetRootUI("ib_npc_dailydone").Layout;
                }
                else
                {
                    layout = GetRootUI("ib_npc_done").Layout;
                }
            }
            else if (status == QuestData.QuestStatus.NEW)
            {
                if (isDaily)
                {
                    layout = GetRootUI("ib_npc_dailynew").Layout;
                }
                else
                {
                    layout = GetRootUI("ib_npc_new").Layout;
                }
            }
            else if ((long)status == (long)QuestData.QuestStatus.NOT_FINISHED)
            {
                layout = GetRootUI("ib_npc_progress").Layout;
            }
            else
            {
                layout = GetRootUI("ib_npc_namal").Layout;
            }
            smallMapPoint.Layout = layout;
        }
    }
    /// <summary>
    /// Reads the player actor's icon from mUnitPointList; the indexer throws if the actor was never
    /// added. The icon is only rebuilt when the teammate is within half the view width of the
    /// actor.
    /// </summary>
    void TeammateBehavior(ComAIUnit unit)
    {
        uint teammateId = unit.ZUnit.ObjectID;
        HZImageBox Teammate = mUnitPointList[teammateId];

        uint myselfId = DataMgr.Instance.UserData.Actor.ZObj.ObjectID;
        HZImageBox Myself = mUnitPointList[myselfId];

        float distance = Vector2.Distance(Teammate.Position2D, Myself.Position2D);

        if (distance <= mClipViewROOT.Size2D.x / 2)
        {
            //在收到后台的队员下线通知前在小地图仍显示为绿色
            if (Teammate.UserTag != (int)Relation.TeamMate)
            {
                ResetSmallMapPoint(mUnitPointList[teammateId], unit);
            }
        }
    }
    /// <summary>
    /// Builds a fresh icon for the unit's current relation at the old icon's position. The old icon
    /// is detached from its parent rather than pooled.
    /// </summary>
    void ResetSmallMapPoint(HZImageBox old, ComAIUnit unit)
    {
        uint uid = unit.ZUnit.ObjectID;
        HZImageBox newPoint = GetSmallMapPointFromUnit(unit);
        newPoint.Position2D = old.Position2D;
        newPoint.Visible = true;

        old.RemoveFromParent(true);

        mUnitPointList[uid] = newPoint;

        mOperateLayer.AddChild(newPoint);
    }
    /// <summary>
    /// Frame times are added up, and an update runs once the total passes 0.1 s. Any remainder is
    /// dropped; at 60 fps this means every seventh frame.
    /// </summary>
    protected override void OnUpdate()
    {
        //0.1秒更新一次点的位置
        time_elps += Time.deltaTime;
        if (time_elps > 0.1f)
        {
            UpdateTagPos();
            time_elps = 0;
        }
    }
    //*******************************Clear
    public void Clear(bool reLogin)
    {
        Zoomfactor = 0f;
        NeedOffset = true;

        W_FILL = false;
        H_FIll = false;
        W_FILL_Padding = 0f;
        H_FILL_Padding = 0f;

        mMapW = 0f;
        mMapH = 0f;


        mUnitPointList.Clear();
        mUnitList.Clear();
        mRegionPointList.Clear();
        mUnitPointCache.Clear();

        if (mOperateLayer != null)
        {
            mOperateLayer.RemoveAllChildren(true);
        }
        DataMgr.Instance.RegionManager.OnRegionChanged -= OnRegionChange;
    }

    /// <summary>
    /// The setter only writes Size2D when the value actually changes.
    /// </summary>
    private Vector2 Bounds
    {
        get { return Size2D; }
        set { if (value != Size2D) { Size2D = value; } }
    }
    
    /// <summary>
    /// 初始化地板遮罩，防止地板超过限定的区域
    /// </summary>
    void InitMask()
    {
        if (mMapImageLayer != null && mMapImageLayer.UnityObject != null)
        {
            Mask m = mMapImageLayer.UnityObject.GetComponent<Mask>();
            if (null == m)
            {
                m = mMapImageLayer.UnityObject.AddComponent<Mask>();
                m.showMaskGraphic = false;
            }
        }
    }
	//*******************************Event
    void OnSceneUIOpen(DisplayNode sender)
    {
        MenuMgrU.Instance.OpenUIByTag(UITAG.Key2Tag("GameUISceneMapU"), 0);
    }
    void OnChangeLineOpen(DisplayNode sender)
    {
        // Asks for the change-line menu through the event system, with an empty argument
        // dictionary.
        EventManager.Fire("Event.OnShowChangeLineMenu", new object[] { new Dictionary<string, string>() });
    }
    //*******************************Misc
    UIComponent GetRootUI(string childname)
    {
        UIComponent component;
        if (mCaches.TryGetValue(childname, out component))
        {
            return component;
        }
        component = GetUI(mRoot, childname);
        mCaches[childname] = component;
        return component;
    }
    static UIComponent GetUI(UIComponent parent, string childname)
    {
        UIComponent component = parent.FindChildByEditName<UIComponent>(childname, true);
        return component;
    }
}
