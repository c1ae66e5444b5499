/*
 * Builds a square item slot UI. A lazily created background node holds an icon node, an effect
 * node and one BatchQuadsSprite, and that sprite carries small atlas quads for labels, flags and
 * stars. Each visual part is a NodeConfig keyed by CompType, and assigning its Val runs the
 * handler on top of its stack, which by default is SetConfigCallBack; every property setter
 * therefore just routes a value through SetNodeConfigVal. The first callback creates the quad
 * sprite, then SetDefaultConfig creates a node or hidden quad for every part, after which updates
 * mostly toggle visibility. SetItemData fills or clears the common parts from an ItemData, and a
 * click can play a sound and is always forwarded to TouchClick.
 */
using UnityEngine;
using System.Collections.Generic;
using CommonUI.Data;
using CommonUI.Sound;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;

public class HZItemShow : CommonUnity3D.UGUIEditor.UIComponent
{
    /// <summary>
    /// Sound key played on click when the slot has an icon or is locked; an empty or null value
    /// mutes it.
    /// </summary>
    public string ClickSound = "itemClick";
    /// <summary>
    /// Sentinel background values below any real quality: -2 picks a lock or unlock frame from
    /// Status, -1 removes the frame. The Quality setter only forwards values of 0 and above, so
    /// these two arrive only through Status.
    /// </summary>
    public const int BACKGROUND_LOCKUNLOCK = -2;
    public const int BACKGROUND_NONE = -1;
    /// <summary>
    /// Matches the five star slots star0 to star4.
    /// </summary>
    public const int MaxStarNum = 5;

    /// <summary>
    /// One visual part of the slot, holding a value and a stack of display handlers. Only the top
    /// handler runs, so pushing a handler overrides how the part is drawn, and popping hands
    /// drawing back to the one below.
    /// </summary>
    public class NodeConfig
    {
        private object mVal;
        private CompType mName;
        /// <summary>
        /// Capacity 1 because GetNodeConfig pushes a single handler per config.
        /// </summary>
        private System.Collections.Generic.Stack<SetDelegate> mSetStack = new System.Collections.Generic.Stack<SetDelegate>(1);

        public delegate void SetDelegate(NodeConfig me);    // 子类自己的config执行的method,call by casting.

        /// <summary>
        /// The owner argument is not stored; the -1 indexes mean no quad and no show slot yet.
        /// </summary>
        public NodeConfig(HZItemShow it, CompType name) { 
            mName = name;
            QuadIndex = -1;
            ShowIndex = -1;
        }

        /// <summary>
        /// Every assignment re-runs the top handler, even with an unchanged value, which is how
        /// Status forces the background to redraw.
        /// </summary>
        public object Val 
        {
            get { return mVal; }
            set 
            {
                mVal = value;
                PeekSetHandle();
            }
        }

        /// <summary>
        /// When true, the node is hidden after every handler run, whatever the handler chose; quads
        /// are not affected.
        /// </summary>
        public bool InvalidDisplay { get; set; }

        public int ShowIndex { get; set; }

        public int QuadIndex { get; set; }

        public CompType Name { get { return mName; } }

        public DisplayNode Node { get; set; }


        /// <summary>
        /// Detaches and drops only the node; QuadIndex keeps its value.
        /// </summary>
        private void CleanNode()
        {
            if (Node != null)
            {
                Node.RemoveFromParent(true);
                Node = null;
            }
           
        }

        /// <summary>
        /// With an empty stack the value is stored and nothing on screen changes.
        /// </summary>
        private void PeekSetHandle()
        {
            // 子类实现display在此处调用,之后的每一次对应变量变化后都会执行一遍.
            if (mSetStack.Count > 0)
            {
                mSetStack.Peek()(this);

                if (InvalidDisplay && Node != null)
                    Node.Visible = false;
            }
        }

        /// <summary>
        /// Pushing discards the current node, so the new handler builds its own on the next Val
        /// assignment.
        /// </summary>
        public void PushSetHandle(SetDelegate dg)
        {
            mSetStack.Push(dg);
            this.CleanNode();
        }
        
        /// <summary>
        /// Popping an empty stack does nothing; otherwise the node is dropped as well.
        /// </summary>
        public void PopSetHandle()
        {
            if (mSetStack.Count > 0)
            {
                mSetStack.Pop();
                CleanNode();
            }
        }

        /// <summary>
        /// Used by RemoveNodeConfig and OnDispose; afterwards setting Val only stores the value.
        /// </summary>
        public void Clear()
        {
            mSetStack.Clear();
            CleanNode();
        }

    }

    /// <summary>
    /// 文件 "#static/static_pic/static001.xml|static001|N" 中对应节点.
    /// conf.Node==null and conf.QuadIndex<0 设置为默认内建元素.
    /// </summary>

    public enum CompType
    {
        background,     //<背景，动态生成CompConfig.Node,name = background
		icon,           //<装备图标，动态生成Image,加载"static/item/{name}.png".name = icon
        red_limit,      //<红色限制，不可用图标, 默认文件 ="N"=127, name = 该枚举值.
		select,         //<value<0 不显示,=1选中框，否则未选中，默认文件 ="N"=129,name = 该枚举值.
		new_flag,       //<红色 NEW,默认文件 ="N"=100,name = 该枚举值.
		label_num,      //<右下角的数量标签，value=0时隐藏,默认文件,name = 该枚举值.
		label_strengthen,       //<左上角的强化等级标签，value(int)<=0时隐藏,默认文件,name = 该枚举值.
		equip_bag,      //<装备已在背包的显示="N"=99,name = 该枚举值.
		star0,          //<bool, 星星显示,
        star1,      
        star2,      
        star3,      
        star4,
        score_up,       //< 评分提升箭头.="N"=143,name = 该枚举值.
        unidentify,     //< 未鉴定图片.="N"=145,name = 该枚举值.
        bind,           //< 绑定图片.="N"=160,name = 该枚举值.
        effect,         //< 特效.="N"=-1 ,name = 该枚举值.
		red_point,      //<红色reddot显示,默认文件 ="N"=159,name = 该枚举值. bool val
		/// <summary>
		/// MAX is not a part: SetDefaultConfig skips it, and its ordinal 18 equals the number of
		/// parts and the capacity of mNodeConfigMap.
		/// </summary>
		MAX,
    }


    /// <summary>
    /// Status only matters when the background value is BACKGROUND_LOCKUNLOCK; NONE then leaves the
    /// current frame unchanged.
    /// </summary>
    public enum ItemStatus
    {
        NONE,       // 没有状态
        UNLOCK,     // 未解锁
        LOCK,       // 锁定
    };

	#region 别名<=>编号

	/// <summary>
	/// Tile ids in the static001 atlas for quad parts; all five stars share one tile. Background,
	/// icon, effect and the two labels have no entry and are built by other branches of
	/// CreateItemNode.
	/// </summary>
	private static readonly Dictionary<CompType,int> mAliasIndex = new Dictionary<CompType, int> {
			{CompType.select,129},
			{CompType.new_flag,100},
			{CompType.red_limit,127},
			{CompType.equip_bag,99},
			{CompType.star0,144},
			{CompType.star1,144},
			{CompType.star2,144},
			{CompType.star3,144},
			{CompType.star4,144},
			{CompType.score_up,143},
			{CompType.unidentify,145},
			{CompType.bind,160},
			{CompType.red_point,159},
	};
	
	private static readonly string AliasPath = "static/static_pic/static001.xml";
	private static readonly string AliasName = "static001";

	/// <summary>
	/// Builds a path in the '#' form GetLayout accepts, for example select gives
	/// "#static/static_pic/static001.xml|static001|129"; a type with no entry gives null.
	/// </summary>
	public static string GetAliasPath(CompType t)
    {
        int val = -1;
        if (mAliasIndex.TryGetValue(t, out val))
            return "#" + AliasPath + "|" + AliasName + "|" + val;

		return null;
    }

	/// <summary>
	/// For a type with no entry TryGetValue writes 0 into val, so the result is 0, not -1, and the
	/// two labels get past the title check in CreateItemNode to their text-quad branch.
	/// </summary>
	public static int GetAliasTitleID(CompType t)
    {
		int val = -1;
		mAliasIndex.TryGetValue(t, out val);
		return val;
    }
	#endregion

	/// <summary>
	/// Part offsets are in this 120 by 120 space; the background node is scaled to the item's real
	/// size.
	/// </summary>
	readonly static public Vector2 DefaultSize = new Vector2(120, 120);
    readonly static public Vector2 DefaultSelectSize = new Vector2(122, 122);

    /// <summary>
    /// Scales a selection-frame size to the matching body size by 120/122 per axis, e.g. 244 by 244
    /// becomes 240 by 240.
    /// </summary>
    public static Vector2 SelectSizeToBodySize(Vector2 src)
    {
        float sx = DefaultSize.x / DefaultSelectSize.x;
        float sy = DefaultSize.y / DefaultSelectSize.y;
        return new Vector2(src.x * sx, src.y * sy);
    }

    /// <summary>
    /// One config per CompType, created on first access by GetNodeConfig.
    /// </summary>
    private Dictionary<CompType, NodeConfig> mNodeConfigMap = new Dictionary<CompType, NodeConfig>(18);
    private ItemStatus mStatus = ItemStatus.NONE;           // 物品状态
    private BatchQuadsSprite mQuadSprite = null;            // 供批量渲染使用的sprite,内部仅生成一个(它会被放在背景图node下)
    private int mQuality = 0;
    private int mStarNum = 0;
    /// <summary>
    /// Set by ForceNum so label_num shows even for counts of 0 or 1; Num clears it.
    /// </summary>
    private bool mIsForceNum = false;

    /// <summary>
    /// Free key/value strings for callers; no display code reads them.
    /// </summary>
    private Dictionary<string, string> mKeyToAttrMap = new Dictionary<string, string>();

    /// <summary>
    /// 点击事件相关
    /// </summary>
    public TouchClickHandle TouchClick { get; set; }

    /// <summary>
    /// 是否显示背景框
    /// </summary>
    public bool IsShowBackground { get; set; }

    /// <summary>
    /// Last argument given to SetItemData, null after clearing; Copy assigns it to the new item.
    /// </summary>
    public ItemData LastItemData { get; private set; }

    /// <summary>
    /// 创建一个物品，item大小默认为DefaultSize = (120,120)
    /// </summary>
    public HZItemShow(float w, float h)
        : base(null)
    {
        Reset(w, h);
    }

    public HZItemShow() : base(null) 
    {
        Reset(DefaultSize.x, DefaultSize.y);
    }

    public ItemStatus Status
    {
        get { return mStatus; }
        set
        {
            mStatus = value;
            // With IsShowBackground the lock/unlock frame is applied, otherwise the frame is
            // removed, replacing any quality frame.
            BackgroundConf.Val = IsShowBackground ? BACKGROUND_LOCKUNLOCK : BACKGROUND_NONE;
        }
    }

    /// <summary>
    /// 是否响应点击。继承关系使点击动画不能被屏蔽，所以加入此接口来代替点击响应，未来会重构该部分。
    /// </summary>
    public bool EnableTouch
    {
        // True only when both Enable and IsInteractive are on.
        get { return base.Enable && base.IsInteractive; }   
        set
        {
            IsInteractive = value;
            Enable = value;
            // Enabling touch on an item without a layout gives it an empty UILayout.
            if (value && base.Layout == null)
            {
                base.Layout = new UILayout();
            }
        }
    }

    /// <summary>
    /// 覆盖已经存在的外观配置,主节点禁止设置.
    /// </summary>
    /// <param name="conf"></param>
    public void SetNodeConfig(CompType node_name,NodeConfig conf)
    {
        // A supplied config shows anything only if it already has a handler pushed, since Val runs
        // only the top handler.
        mNodeConfigMap[node_name] = conf;
    }

    /// <summary>
    /// 移除配置.(注意,未使用的节点访问时会自动赋予默认值)
    /// </summary>
    /// <param name="name"></param>
    public void RemoveNodeConfig(CompType name)
    {
        // GetNodeConfig creates a config when absent, so removing a type never set builds one and
        // discards it at once; the next access recreates a default.
        NodeConfig conf = GetNodeConfig(name);

        if (conf != null)
        {
            conf.Clear();
            mNodeConfigMap.Remove(name);
        }
    }

    /// <summary>
    /// 查询CompType对应的配置关系(如果字段不存在会自动生成).
    /// </summary>
    /// <param name="name">排管理集关键字.</param>
    /// <returns></returns>
    public NodeConfig GetNodeConfig(CompType name)
    {
        // A new config gets ShowIndex equal to its enum ordinal and SetConfigCallBack as handler,
        // so its first Val assignment builds its display.
        NodeConfig conf = null;
        if (!mNodeConfigMap.TryGetValue(name, out conf))
        {
            conf = new NodeConfig(this, name);
            conf.ShowIndex = (int)name;
           
            conf.PushSetHandle(new NodeConfig.SetDelegate(SetConfigCallBack));

            SetNodeConfig(name,conf);
        }

        return conf;
    }

    /// <summary>
    /// Created on first use, the background node parents every other part. It is always sized 120
    /// by 120 and scaled to the item, e.g. a 60 by 60 item gives scale 0.5, so offsets elsewhere
    /// work in default coordinates.
    /// </summary>
    private NodeConfig BackgroundConf
    {
        get
        {
            NodeConfig conf = GetNodeConfig(CompType.background);

            if (conf.Node == null)
            {   //动态生成背景节点
                conf.Node = new UIComponent("background");
                this.AddChild(conf.Node);
                conf.Node.Scale = new Vector2(this.Size2D.x / DefaultSize.x,this.Size2D.y / DefaultSize.y);
                conf.Node.Size2D = DefaultSize;
                UIUtils.AdjustAnchor(ImageAnchor.CenterUperLeft, this, conf.Node, Vector2.zero);
            }
            return conf;
        }
    }

    /// <summary>
    /// Builds one part's display: a UIComponent for icon and effect, nothing for background
    /// (BackgroundConf builds it), and for every other part a hidden quad in mQuadSprite whose
    /// index goes to QuadIndex. Anchors and offsets set here replace any the quad had, so custom
    /// configs cannot change them. mQuadSprite must exist; SetConfigCallBack creates it before its
    /// own calls get here.
    /// </summary>
    private void CreateItemNode(NodeConfig conf)
    {
        CompType type = conf.Name;
        switch (type)
        {
            case CompType.background:
                break;
            case CompType.icon:     //使用UiComponent而不是quad的原因是 :size问题/
                conf.Node = new UIComponent(type.ToString());
                // Inserted at index 0 so the icon sits below the quad sprite and the effect node
                // added after it.
                this.BackgroundConf.Node.AddChildAt(conf.Node, 0);
                break;
            case CompType.effect:
                conf.Node = new UIComponent(type.ToString());
                this.BackgroundConf.Node.AddChild(conf.Node);
                break;
            default:
                {
					int title = HZItemShow.GetAliasTitleID(type);
					if (title < 0)
                        return;
					
                    BatchQuadsGraphics.BatchImageQuad quad;
                    if (type == CompType.label_num)
                    {//强制赋值,造成自定义配置无效.
						// Label quads start with no image; SetConfigCallBack fills their text
						// later.
						quad = new BatchQuadsGraphics.BatchImageQuad(string.Empty);
                        quad.anchor = ImageAnchor.CenterLowerRight;
                        quad.offset = new Vector2(-7, -6);
                    }
                    else if (type == CompType.label_strengthen)
                    {//强制赋值,造成自定义配置无效.
                        quad = new BatchQuadsGraphics.BatchImageQuad(string.Empty);
                        quad.anchor = ImageAnchor.CenterLowerLeft;
                        quad.offset = new Vector2(10, -8);
                    }
                    else
                    {
                        quad = new BatchQuadsGraphics.BatchImageQuad(title);
                    }
                
                    if (type == CompType.bind)
                    {//强制设置字段
                        quad.anchor = ImageAnchor.CenterUperLeft;
                        quad.offset = new Vector2(8, 10);
                    }
                    else if (type == CompType.equip_bag)
                    {//强制设置字段
                        quad.anchor = ImageAnchor.MiddleRight;
                        quad.offset = new Vector2(-2, 0);
                    }
                    else if (type >= CompType.star0 && type <= CompType.star4)
                    {//强制设置字段
                        // Stars get only an anchor here; each star's horizontal offset is computed
                        // in SetConfigCallBack.
                        quad.anchor = ImageAnchor.CenterLowerLeft;
                    }
                    else if (type == CompType.unidentify)
                    {//强制设置字段
                        quad.offset = new Vector2(-8, -6);
                        quad.anchor = ImageAnchor.CenterLowerRight;
                    }
                    else if (type == CompType.score_up)
                    {//强制设置字段
                        quad.offset = new Vector2(-6, -3);
                        quad.anchor = ImageAnchor.CenterLowerRight;
                    }
                    else if (type == CompType.new_flag)
                    {//强制设置字段
                        quad.anchor = ImageAnchor.CenterUperLeft;
                        quad.offset = new Vector2(2, 2);
                    }
                    else if (type == CompType.red_point)
                    {//强制设置字段
                        quad.anchor = ImageAnchor.MiddleRight;
                        quad.offset = new Vector2(-2, 0);
					}
                    else if (type == CompType.red_limit)
                    {//强制设置字段
                        quad.anchor = ImageAnchor.CenterLowerLeft;
                        quad.offset = new Vector2(8, -10);
                    }
                    // New quads start hidden; VisibleConfigNode reveals them when the value calls
                    // for it.
                    quad.visible = false;
                    conf.QuadIndex = mQuadSprite.AddQuad(quad);
                }
                break;
        }
    }

    /// <summary>
    /// Creates the display lazily, only when it is to be shown, and a node takes precedence over a
    /// quad. Showing any part also shows the background node, since all parts are its children;
    /// hiding a part never hides the background.
    /// </summary>
    public void VisibleConfigNode(NodeConfig conf, bool visible)
    {
        if (conf == null)
            return;

        if (visible && conf.Node == null && conf.QuadIndex < 0)
        {   //准备添加新节点
            CreateItemNode(conf);
        }

        if (conf.Node != null)
        {
            conf.Node.Visible = visible;
        }
        else if (conf.QuadIndex >= 0)
        {
            mQuadSprite.SetQuadVisible(conf.QuadIndex, visible);
        }

        if (visible && !BackgroundConf.Node.Visible)
            BackgroundConf.Node.Visible = true;

    }

    /// <summary>
    /// Ratio of the item's width to 120, e.g. a width of 60 gives 0.5; height is not used.
    /// </summary>
    float GetScale()
    {
        float scale = 1.0f;
        if (Size2D.Equals(DefaultSize) == false)
        {
            scale = Size2D.x / DefaultSize.x;
        }
        return scale;
    }

    /// <summary>
    /// The first character picks the loader: '#' an xml atlas entry, '@' a cpj file, anything else
    /// a plain file. Null or empty gives null, which clears a layout when assigned.
    /// </summary>
    private UILayout GetLayout(string path)
    {
        if (string.IsNullOrEmpty(path))
            return null;

        if (path.StartsWith("#"))
            return XmdsUISystem.CreateLayoutFroXml(path, UILayoutStyle.ENABLE, 8);
        else if (path.StartsWith("@"))
            return XmdsUISystem.CreateLayoutFromCpj(path);
        else
            return XmdsUISystem.CreateLayoutFromFile(path, UILayoutStyle.ENABLE, 8);
    }

    /// <summary>
    /// Shared handler for every default config, turning conf.Val into display changes. Its first
    /// run builds the quad sprite at the background node's size with the static001 atlas, then
    /// SetDefaultConfig creates every part, including the one being set, so the VisibleConfigNode
    /// calls below find an existing node or quad. The casts expect int for labels and background,
    /// bool for flags and stars, and string for icon and effect.
    /// </summary>
    private void SetConfigCallBack(NodeConfig conf)
    {
        CompType type = conf.Name;

        // 初始化 临时识别框,星级框,数量.


        if (mQuadSprite == null)
        {
            mQuadSprite = new BatchQuadsSprite("BatchQuadsSprite");
            mQuadSprite.Size2D = BackgroundConf.Node.Size2D;


            CommonUI.Cell.CPJAtlas atls = XmdsUISystem.Instance.Editor.GetAtlas(AliasPath, AliasName);
			mQuadSprite.Atlas = atls;
            BackgroundConf.Node.AddChild(mQuadSprite);

            SetDefaultConfig();

        }

        if (type == CompType.label_num)
        {
            // Shown for counts above 1 or when forced: Num = 1 hides it, while ForceNum = 1 shows
            // "1".
            int num = (int)conf.Val;
            VisibleConfigNode(conf, num > 1 || mIsForceNum);

            if (num > 1 || mIsForceNum)
            {
                BatchQuadsGraphics.BatchImageQuad quad = mQuadSprite.GetQuad(conf.QuadIndex);
                quad.text = num.ToString();
                mQuadSprite.SetQuad(conf.QuadIndex, quad);
            }
        }
        else if (type == CompType.label_strengthen)
        {
            // A level of 3 shows "+3"; 0 or less hides the label.
            int num = (int)conf.Val;
            VisibleConfigNode(conf, num >= 1);

            if (num >= 1)
            {
                BatchQuadsGraphics.BatchImageQuad quad = mQuadSprite.GetQuad(conf.QuadIndex);
                quad.text = "+" + num.ToString();
                mQuadSprite.SetQuad(conf.QuadIndex, quad);
            }
        }
        
        else if (type == CompType.background)
        {
            int quality = (int)conf.Val;
            UIComponent ui = conf.Node as UIComponent;

            // With status NONE this value leaves the current layout unchanged.
            if (quality == BACKGROUND_LOCKUNLOCK)
            {
                if (mStatus == ItemStatus.LOCK)
                {
                    ui.Layout = GetLayout("#static/static_pic/static003.xml|static003|12");
                }
                else if (mStatus == ItemStatus.UNLOCK)
                {
                    ui.Layout = GetLayout("#static/static_pic/static003.xml|static003|11");
                }
            }
            else if (quality == BACKGROUND_NONE)
            {
                ui.Layout = null;
            }
            else
            {
                // Any other value, 0 and above via Quality, loads that quality's frame.
                ui.Layout = GetLayout(GameUtil.GetQualityFramePath(quality));
            }
        }
        else if (type >= CompType.star0 && type <= CompType.star4)
        {
            VisibleConfigNode(conf, (bool)conf.Val);

            if ((bool)conf.Val)
            {
                // star0 has ordinal 8, so pos runs from 0 to 4.
                int pos = (int)type - 8;
                BatchQuadsGraphics.BatchImageQuad quad = mQuadSprite.GetQuad(conf.QuadIndex);

                float width = mQuadSprite.Atlas.getWidth(HZItemShow.GetAliasTitleID(type));
                // Centres mStarNum stars, each one tile width plus a 1 pixel gap, across the
                // background width: with width 120, tiles 20 wide and 3 stars, start = (120 - 63)
                // * 0.5 = 28.5, giving offsets 28.5, 49.5 and 70.5. mStarNum must already hold the
                // new count, which the Star setter ensures.
                float idx = (BackgroundConf.Node.Width - mStarNum * (width + 1) ) * 0.5f + pos * (width + 1);
                quad.offset = new Vector2(
                    idx, 
                    6);

                mQuadSprite.SetQuad(conf.QuadIndex, quad);
            }
        }
        else if (type == CompType.icon)
        {   //赋值字符串.
            string str = (string)conf.Val;

            if (string.IsNullOrEmpty(str))
            {   //重设背景
                // Re-applying Status resets the background to the lock/unlock frame or to none,
                // dropping any quality frame.
                Status = mStatus;
                VisibleConfigNode(conf, false);
            }
            else
            {   //自动添加扩展名.
                // A bare id such as "1001" becomes "static/item/1001.png"; any value containing
                // ".png" is used as it stands.
                if (str.IndexOf(".png") == -1)
                    str = "static/item/" + str + ".png";

                VisibleConfigNode(conf, true);
                (conf.Node as UIComponent).Layout = GetLayout(str);
                // Centres the icon within the background node.
                UIUtils.AdjustAnchor(ImageAnchor.Center, conf.Node.Parent, conf.Node, Vector2.zero);
            }

        }
        else if (type == CompType.effect)
        {   //赋值字符串.
            string str = (string)conf.Val;

            if (string.IsNullOrEmpty(str))
            {
                VisibleConfigNode(conf, false);
            }
            else
            {
                VisibleConfigNode(conf, true);
                (conf.Node as UIComponent).Layout = GetLayout(str);
                (conf.Node as UIComponent).Layout.SpriteController.PlayAnimate(0, -1, null);
                UIUtils.AdjustAnchor(ImageAnchor.Center, conf.Node.Parent, conf.Node, Vector2.zero);
            }

        }
        else
        {
            // The remaining parts, such as select, new_flag, bind and red_point, take a bool that
            // sets visibility.
            VisibleConfigNode(conf, (bool)conf.Val);
        }
    }

    /// <summary>
    /// Runs once, from the first callback, creating a config and node or quad for every part except
    /// MAX, so later updates only toggle visibility.
    /// </summary>
    private void SetDefaultConfig()
    {
        CompType[] types = (CompType[])System.Enum.GetValues(typeof(CompType));
        foreach (CompType type in types)
        {
            if (type == CompType.MAX)
                continue;
            
            NodeConfig conf = GetNodeConfig(type);
            CreateItemNode(conf);
        }
    }

    /// <summary>
    /// 设置已存在的的Type配置
    /// </summary>
    /// <param name="t"></param>
    /// <param name="val"></param>
    public void SetNodeConfigVal(CompType t, object val)
    {
        // Creates the config if needed and assigns Val, which runs its handler.
        NodeConfig conf = GetNodeConfig(t);
        if (conf != null)
        {
            conf.Val = val;
        }
    }

    /// <summary>
    /// 得到已存在的节点配置
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public object GetNodeConfigVal(CompType t)
    {
        // Reading also creates a default config for the type; a part never set returns null.
        NodeConfig conf = GetNodeConfig(t);
        if (conf != null)
            return conf.Val;

        return null;
    }

   
    /// <summary>
    /// 品阶
    /// </summary>
    public int Quality 
    {
        get { return mQuality; }
        set 
        {
            mQuality = value;
            // Negative qualities are stored but leave the background alone; SetItemData passes -1
            // when clearing.
            if (mQuality >= 0)
                BackgroundConf.Val = value;
        }
    }

    /// <summary>
    /// 星级
    /// </summary>
    public int Star 
    {
        get { return mStarNum; }
        set 
        {
            mStarNum = value;
            for (int i = (int)CompType.star0; i <= (int)CompType.star4; i++)
            {
                // Star = 3 shows star0 to star2 and hides star3 and star4; values above 5 show all
                // five and 0 or less show none. mStarNum is set before the loop so each star's
                // offset uses the new count.
                SetNodeConfigVal((CompType)i, i < mStarNum + (int)CompType.star0);
            }
        }
    }

    /// <summary>
    /// 是否新
    /// </summary>
    public bool IsNew
    {
        get { return (bool)GetNodeConfigVal(CompType.new_flag); }
        set { SetNodeConfigVal(CompType.new_flag,value); }
    }

    /// <summary>
    /// 装备已装备角色标志
    /// </summary>
    public bool IsShowEquipBag
    {
        get { return (bool) GetNodeConfigVal(CompType.equip_bag); }
        set { SetNodeConfigVal(CompType.equip_bag, value); }
    }

    /// <summary>
    /// 是否显示选择框
    /// </summary>
    public bool IsSelected
    {
        get { return (bool)GetNodeConfigVal(CompType.select); }
        set { SetNodeConfigVal(CompType.select, value); }
    }

    /// <summary>
    /// 强化等级
    /// </summary>
    public int StrengthenLv
    {
        get { return (int)GetNodeConfigVal(CompType.label_strengthen); }
        set { SetNodeConfigVal(CompType.label_strengthen, value); }
	}
	
    /// <summary>
    /// 物品数量
    /// </summary>
    public int Num
    {
        get { return (int)GetNodeConfigVal(CompType.label_num); }
        set 
        {
            // The flag is set before the value so the callback sees it.
            mIsForceNum = false;
            SetNodeConfigVal(CompType.label_num, value); 
        }
    }

	public int ForceNum
	{
		get { return (int)GetNodeConfigVal(CompType.label_num); }
		set 
        {
            mIsForceNum = true;
            SetNodeConfigVal(CompType.label_num, value);
        }
	}

	/// <summary>
	/// 是否显示红点
	/// </summary>
	public bool IsShowRedPoint
	{
		get { return (bool)GetNodeConfigVal(CompType.red_point); }
		set { SetNodeConfigVal(CompType.red_point,value); }
	}

    /// <summary>
    /// 图标 xxx.png
    /// </summary>
    public string IconID
    {
        get 
        { 
            object val = GetNodeConfigVal(CompType.icon); 
            if (val == null)
                return null;

            return val.ToString();
        }
        set
        {   
            // The item's Name becomes the icon id, null included.
            this.Name = value;  // 以icon做为主名称，Name优先级 : icon > 大小 > HZITem.
            SetNodeConfigVal(CompType.icon, value);
        }
    }

	public string EffectPath
	{
		get 
		{ 
            object val = GetNodeConfigVal(CompType.effect); 
            if (val == null)
                return null;

            return val.ToString();
		}
		set
		{	
			SetNodeConfigVal(CompType.effect,value);
		}
	}



    /// <summary>
    /// 设置背景布局
    /// </summary>
    /// <param name="lt"></param>
    private void SetBackLayout(UILayout lt)
    {
        // Sets the item's own layout, not the background node's.
        this.Layout = lt;
    }

    /// <summary>
    /// 为当前Item设定一个key,value ，这主要是为了扩展而使用的
    /// </summary>
    public void SetCustomAttribute(string key, string value)
    {
        // Overwrites any existing value for the key.
        this.mKeyToAttrMap[key] = value;
    }

    /// <summary>
    /// 将key字段移除掉
    /// </summary>
    public void RemoveCustomAttribute(string key)
    {
        this.mKeyToAttrMap.Remove(key);
    }

    /// <summary>
    /// 是否有当前key
    /// </summary>
    public bool ContainCustomAttribute(string key)
    {
        return this.mKeyToAttrMap.ContainsKey(key);
    }

    /// <summary>
    /// 获取key对应的value
    /// </summary>
    public string GetCustomAttribute(string key)
    {
        string val;
        this.mKeyToAttrMap.TryGetValue(key, out val);
        // A missing key returns null.
        return val;
    }

    /// <summary>
    /// 清空扩展字段
    /// </summary>
    public void ClearCustomAttribute()
    {
        this.mKeyToAttrMap.Clear();
    }

    /// <summary>
    /// 设定大小，状态等重置
    /// </summary>
    private void Reset(float w, float h)
    {
        // Called from the constructors; the background flag and status start off, and the name
        // stays fixed until IconID is set.
        IsShowBackground = false;
        mStatus = ItemStatus.NONE;

        // 设置默认大小 = DefaultSize
        if (w == DefaultSize.x && h == DefaultSize.y)
            base.Size2D = DefaultSize;
        else
            base.Size2D = new Vector2(w, h);

        // HZItemShow名字就是对象的名字了.
        base.Name = "HZItemShow";
        // 所有的Item都要启动一下children 下的所有items
        base.EnableChildren = true;

    }

    /// <summary>
    /// 移除所有非内部构件的子节点.
    /// </summary>
    public void ClearExternChildren()
    {
        // Runs only when Transform is present; any visited child that is some config's node or the
        // quad sprite is kept, every other one is removed.
        if (Transform)
            ForEachChilds<DisplayNode>(delegate(DisplayNode node)
            {
                foreach (var it in mNodeConfigMap)
                {
                    if (it.Value.Node == node || node == mQuadSprite)    // 是必要内部构件.
                        return;
                }
                RemoveChild(node, false);
            }, true);
    }
	
	
#region 创建对象
    /// <summary>
    /// Builds an item of the same size and copies status, icon, quality, count, new and selection
    /// flags, the equip-bag flag, LastItemData, the background flag and touch state. Stars,
    /// strengthen level, effect, red point, custom attributes, ClickSound and TouchClick are not
    /// copied.
    /// </summary>
    public HZItemShow Copy()
    {
        HZItemShow item = new HZItemShow(Width, Height);
        item.Status = Status;
        item.IconID = IconID;
        item.Quality = Quality;
        item.Num = Num;
        item.IsNew = IsNew;    
        item.IsSelected = IsSelected ;
        item.LastItemData = LastItemData;
        // The nullable cast gives false when the flag was never set.
        item.IsShowEquipBag = (GetNodeConfigVal(CompType.equip_bag) as bool?) ?? false;
        item.IsShowBackground = IsShowBackground;
        item.EnableTouch = EnableTouch;
        return item;
    }
	
	/// <summary>
	/// 配置通用项目选项
	/// </summary>
	/// <param name="data">如果为空，则是清理</param>
    public void SetItemData(ItemData data)
    {
		// Does nothing after dispose. Null hides or empties every part, and clearing IconID also
		// resets the background through Status. Non-null data sets icon, quality, count, new flag,
		// strengthen level and stars and deselects the slot; red_limit, unidentify, score_up,
		// bind, effect, red_point and the equip-bag flag keep their previous values.
		if (IsDispose)
			return;

        LastItemData = data;

		if (data == null)
		{
			SetNodeConfigVal(CompType.red_limit, false);
			SetNodeConfigVal(CompType.unidentify, false);
			SetNodeConfigVal(CompType.score_up, false);
			SetNodeConfigVal(CompType.bind, false);
			SetNodeConfigVal(CompType.effect, null);
			SetNodeConfigVal(CompType.red_point, false);

			IsNew = false;
			Num = 0;
			Quality = -1;
			IconID = null;
			IsSelected = false;
			StrengthenLv = 0;
			Star = 0;
			IsShowEquipBag = false;
		}
		else
        {
            IconID = data.IconId;
            Quality = data.Quality;
            Num = data.Num;
            IsNew = data.IsNew;
            IsSelected = false;
            StrengthenLv = data.StrengthenLv;
            Star = data.StarNum;
		}
    }
#endregion

    /// <summary>
    /// Drops the click callback and clears every config's handler stack and node, so later Val
    /// assignments only store values.
    /// </summary>
    protected override void OnDispose()
    {
        base.OnDispose();

        // release call backs
        TouchClick = null;

        foreach (var conf in mNodeConfigMap)
        {
            conf.Value.Clear();
        }
    }

    /// <summary>
    /// 控件的鼠标点击事件
    /// </summary>
    protected override void OnPointerClick(UnityEngine.EventSystems.PointerEventData e)
    {
        base.OnPointerClick(e);

        // The sound plays only for a slot with an icon or a locked one; TouchClick below fires on
        // any click.
        if (!string.IsNullOrEmpty(IconID) || mStatus == ItemStatus.LOCK)
        {
            // 音效
            if (!string.IsNullOrEmpty(ClickSound))
                CommonUI.Sound.SoundManager.GetInstance().PlaySoundByKey(ClickSound);
        }

        if (TouchClick != null)
            TouchClick(this);
    }
}
