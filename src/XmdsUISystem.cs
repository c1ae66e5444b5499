/*
 * Runs the game's single UI stage as a MonoBehaviour. Awake publishes the instance. Start warms
 * the default font, derives scale, offsets and the root rect from the 1280x720 design size, builds
 * the HUD, UI, alert and drama layers under a DisplayRoot, and creates the touch handler. The
 * static helpers go through Instance to a lazily built HZUIEditor to create components, layouts,
 * sprites, atlases and attributed text from resource paths. Instance is null before Awake, and the
 * layer methods and pinch handlers need Start to have finished, because the layers and the touch
 * handler are only created there.
 */
using UnityEngine;
using System.Collections.Generic;
using CommonUnity3D.UGUI;
using CommonAI;
using System;
using CommonUnity3D.UGUIEditor;
using CommonLang.Xml;
using CommonUI.Data;
using CommonUI.Gemo;
using CommonUI.Cell;

/// <summary>
/// 该类对所有游戏界面进行逻辑和渲染的管理
/// \ingroup Front-End
/// </summary>
public class XmdsUISystem : MonoBehaviour
{
    /// <summary>
    /// Design resolution. Its aspect ratio decides whether InitScreenResolution scales by width or
    /// by height.
    /// </summary>
    public const int SCREEN_WIDTH = 1280;
    public const int SCREEN_HEIGHT = 720;

    /// <summary>
    /// Unity 场景中的默认字体
    /// </summary>
    public Font mDefaultFont = null;

    /// <summary>
    /// Start requests the characters of this text into the default font's texture.
    /// </summary>
    public TextAsset mInitText = null;

    /// <summary>
    /// UI容器的X轴偏移
    /// </summary>
    private float mStageOffsetX = 0;

    /// <summary>
    /// UI容器的Y轴偏移
    /// </summary>
    private float mStageOffsetY = 0;

    /// <summary>
    /// UI根节点的X轴偏移
    /// </summary>
    private float mUIRootOffsetX = 0;

    /// <summary>
    /// UI根节点的Y轴偏移
    /// </summary>
    private float mUIRootOffsetY = 0;

    /// <summary>
    /// 缩放比例
    /// </summary>
    private float mScale = 1.0f;

    /// <summary>
    /// 缩放最大比例(高度优先，单宽度优先)
    /// </summary>
    private float mMaxScale = 1.0f;

    /// <summary>
    /// The UI coordinate space in design units. One side stays at its design size and the other
    /// stretches to match the screen's aspect ratio.
    /// </summary>
    private Rect mRootRect = new Rect();

    /// <summary>
    /// UGUI的根节点
    /// </summary>
    private Canvas mUGUIRoot;

    /// <summary>
    /// UI编辑器类的实例化，用于访问通过程序开发系统制作好的UI资源
    /// </summary>
    private HZUIEditor mEditor = null;

    /// <summary>
    /// Set in Awake. If more than one instance exists, the last to wake is the one kept.
    /// </summary>
    private static XmdsUISystem mInstance = null;

    /// <summary>
    /// 编辑器
    /// </summary>
    public HZUIEditor Editor
    {
        get
        {
            // Built on first access with the font from DefaultFont, so this getter never returns
            // null.
            if (mEditor == null)
            {
                mEditor = new HZUIEditor(Assets.Scripts.Setting.ProjectSetting.GetUIResPath() + "/ui_edit/");
                mEditor.SetDefaultFont(this.DefaultFont);
            }

            return mEditor;
        }
        private set
        {
            mEditor = value;
        }
    }

    /// <summary>
    /// UI整体舞台的缩放比
    /// </summary>
    public float StageScale
    {
        get
        {
            return mScale;
        }
    }

    /// <summary>
    /// 舞台的偏离
    /// </summary>
    public float StageOffsetX
    {
        get
        {
            return mStageOffsetX;
        }
    }

    /// <summary>
    /// 舞台的偏离
    /// </summary>
    public float StageOffsetY
    {
        get
        {
            return mStageOffsetY;
        }
    }

    public float MaxStageScale
    {
        get
        {
            return mMaxScale;
        }
    }

    public Rect RootRect
    {
        get
        {
            return mRootRect;
        }
    }

    /// <summary>
    /// 默认字体
    /// </summary>
    public Font DefaultFont
    {
        get
        {
            return mDefaultFont;
        }
    }

    /// <summary>
    /// 获取游戏界面管理器的全局引用。
    /// \note 该指针只保存了一个全局对象，游戏中有且只有一个游戏界面管理器。
    /// \retval XmdsUISystem* 返回游戏界面管理器里指针
    /// </summary>
    public static XmdsUISystem Instance
    {
        get
        {
            return mInstance;
        }
    }

    private DisplayRoot mRoot = null;
    private DisplayNode mHUDLayer = null;
    private DisplayNode mUILayer = null;
    private DisplayNode mAlertLayer = null;

    public DisplayRoot UERoot
    {
        get
        {
            return mRoot;
        }
    }

    public bool Visible
    {
        get
        {
            // The getter reads the root's visibility, but the setter changes only the HUD, UI and
            // alert layers. The drama layer and the root itself are left as they are.
            return this.mRoot.Visible;
        }
        set
        {
            mAlertLayer.Visible = value;
            mHUDLayer.Visible = value;
            mUILayer.Visible = value;
        }
    }

    //////////////////////////////////////////////////////////////////////////
    private XMUITouchHandler mTouchHandler = null;
    /// <summary>
    /// Keeps each subscribed delegate under its key, so RemoveUIPinchHandler can unsubscribe that
    /// exact delegate later. Each key holds at most one handler.
    /// </summary>
    private Dictionary<int, XMUITouchHandler.OnPinchMoveHandler> mPinchQueue = new Dictionary<int, XMUITouchHandler.OnPinchMoveHandler>();

    void Awake()
    {
        mInstance = this;
    }

    void Start()
    {
        // Start needs mDefaultFont and mInitText assigned before it runs.
        Texture defTexture = mDefaultFont.material.mainTexture;

        // Only when the font texture is under 1024 on both sides: the character info is cleared
        // and mInitText's characters are requested at size 16 to fill the texture ahead of use.
        if (defTexture.width < 1024 && defTexture.height < 1024)
        {
            mDefaultFont.characterInfo = null;
            mDefaultFont.RequestCharactersInTexture(mInitText.text, 16);
        }

        Debugger.Log(string.Format("texture:{0}   {1}", defTexture.width, defTexture.height));

        // Resolution comes before the layers, and the touch handler is created last, so
        // AddUIPinchHandler only works once Start has finished.
        this.InitScreenResolution();

        this.LayerInit();

        mTouchHandler = new XMUITouchHandler(CommonUI_Unity3D.Impl.UnityDriver.UnityInstance);
    }

    private void InitScreenResolution()
    {
        // Needs a CanvasScaler and, in LayerInit, a Canvas on the same GameObject.
        UnityEngine.UI.CanvasScaler pCanvasScaler = this.GetComponent<UnityEngine.UI.CanvasScaler>();

        float designScale = (float)SCREEN_WIDTH / (float)SCREEN_HEIGHT;
        float curScale = (float)Screen.width / (float)Screen.height;
        // Design aspect 1280/720 is about 1.778. A 1024x768 screen (1.333) takes this branch:
        // mScale = 0.8, mMaxScale is about 1.067, the height in design units is 768/0.8 = 960,
        // offset Y = (960-720)*0.5 = 120, and the root rect is 1280x960. A 2340x1080 screen takes
        // the else branch: mScale = 1.5, width 1560, offset X = 140, root rect 1560x720. An equal
        // aspect also goes to else, with zero offsets.
        if (curScale < designScale)
        {
            pCanvasScaler.matchWidthOrHeight = 0.0f;
            mScale = (float)Screen.width / (float)SCREEN_WIDTH;
            mMaxScale = (float)Screen.height / (float)SCREEN_HEIGHT;
            mStageOffsetX = 0;
            mStageOffsetY = (Screen.height / mScale - SCREEN_HEIGHT) * 0.5f;

            //ui坐标系
            mRootRect = new Rect(0, 0, SCREEN_WIDTH, (Screen.height / mScale));
        }
        else
        {
            pCanvasScaler.matchWidthOrHeight = 1.0f;
            mScale = (float)Screen.height / (float)SCREEN_HEIGHT;
            mMaxScale = (float)Screen.width / (float)SCREEN_WIDTH;
            mStageOffsetX = (Screen.width / mScale - SCREEN_WIDTH) * 0.5f;
            mStageOffsetY = 0;

            //ui坐标系
            mRootRect = new Rect(0, 0, (Screen.width / mScale), SCREEN_HEIGHT);
        }
    }

    private void LayerInit()
    {
        mUGUIRoot = this.GetComponent<Canvas>();
        mRoot = new DisplayRoot(mUGUIRoot, "UE_ROOT");

        mUILayer = new DisplayNode("UILayer");
        // The layer node itself is marked not enabled while its children stay enabled. The same
        // setup is repeated for every layer.
        mUILayer.Enable = false;
        mUILayer.EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(mUILayer);

        mHUDLayer = new DisplayNode("HUDLayer");
        mHUDLayer.Enable = false;
        mHUDLayer.EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(mHUDLayer);

        mAlertLayer = new DisplayNode("AlertLayer");
        mAlertLayer.Enable = false;
        mAlertLayer.EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(mAlertLayer);

        //DramaUILayer
        DisplayNode drama = new DisplayNode("DramaUILayer");
        drama.Enable = false;
        drama.EnableChildren = true;
        XmdsUISystem.SetNodeFullScreenSize(drama);

        mRoot.AddChild(mHUDLayer);
        mRoot.AddChild(mUILayer);
        mRoot.AddChild(mAlertLayer);
        mRoot.AddChild(drama);

        DramaUIManage.Init(drama);
    }

    /// <summary>
    /// 将节点设置为铺满父节点
    /// </summary>
    public static void SetNodeFullScreenSize(DisplayNode node)
    {
        // The anchors span the parent from corner to corner, the pivot is centred, and the bounds
        // are zeroed.
        node.Transform.anchorMin = Vector2.zero;
        node.Transform.anchorMax = Vector2.one;
        node.Transform.pivot = new Vector2(0.5f, 0.5f);
        node.Bounds2D = new Rect(0, 0, 0, 0);
    }

    /// <summary>
    /// 将该组件放置在指定节点的周围
    /// </summary>
    /// <param name="relativeNode">参考节点</param>
    /// <param name="node">被摆放的节点</param>
    public static void AroundRelativeNode(DisplayNode relativeNode, DisplayNode node, ImageAnchor anchor, Vector2 offset)
    {
        // Converts the reference node's origin into the coordinate space of the placed node's
        // parent, so node.Parent must not be null.
        Vector2 global = relativeNode.LocalToGlobal();
        Vector2 localPostion = node.Parent.GlobalToLocal(global);
        Rect rect = new Rect();

        // Gets the offset of the chosen anchor point inside the reference node's size.
        UIUtils.AdjustAnchor(anchor, relativeNode.Size2D, ref rect);

        // Shifts the node by its own size so its matching edge lines up with the anchor point.
        // Right anchors subtract the full width and centre anchors half the width; for example, a
        // node 100 wide with MiddleCenter moves left by 50. Top anchors subtract the full height
        // and middle anchors half the height. Left and bottom anchors are not shifted.
        if (anchor == ImageAnchor.TopRight ||
            anchor == ImageAnchor.MiddleRight ||
            anchor == ImageAnchor.BottomRight)
            localPostion.x -= node.Width;
        else if (anchor == ImageAnchor.TopCenter ||
                 anchor == ImageAnchor.MiddleCenter ||
                 anchor == ImageAnchor.BottomCenter)
            localPostion.x -= (node.Width * 0.5f);

        if (anchor == ImageAnchor.TopLeft ||
            anchor == ImageAnchor.TopCenter ||
            anchor == ImageAnchor.TopRight)
            localPostion.y -= node.Height;
        else if (anchor == ImageAnchor.MiddleLeft ||
                 anchor == ImageAnchor.MiddleCenter ||
                 anchor == ImageAnchor.MiddleRight)
            localPostion.y -= (node.Height * 0.5f);

        rect.position += localPostion + offset;
        node.Position2D = rect.position;
    }

    /// <summary>
    /// Maps nodeA's origin into nodeB's space. aPt is added as is, without conversion.
    /// </summary>
    public static Vector2 ToLocalPostion(DisplayNode nodeA, Vector2 aPt, DisplayNode nodeB)
    {
        Vector2 global = nodeA.LocalToGlobal();
        Vector2 localPostion = nodeB.GlobalToLocal(global);
        return localPostion + aPt;
    }

    /// <summary>
    /// 通过xml文件创建界面(UIEditor)
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static UIComponent CreateFromFile(string path)
    {
        // Only paths starting with "xml/" or "xmds_ui/" are accepted. Any other path is logged,
        // shown in an alert and answered with null. When "xml/" appears later in the path, the
        // message suggests the path cut from that point; for example, "ui/xml/bag.xml" suggests
        // "xml/bag.xml".
        if ((!path.StartsWith("xml/")) && (!path.StartsWith("xmds_ui/")))
        {
            int rigin = path.IndexOf("xml/");
            string strErr;
            if (rigin == -1)
                strErr = "xml path error: " + path;
            else
                strErr = "<a>please replace <f color='ffff0000'>" + path + "</f> to <f color='ff00ff00'>" + path.Substring(rigin) + "</f></a>";

            Debugger.LogError(strErr);
            GameAlertManager.Instance.ShowAlertDialog(0, strErr, string.Empty);

            return null;
        }

        UIComponent ui = null;

        if (Instance.Editor == null)
        {
            Instance.Editor = new HZUIEditor(Assets.Scripts.Setting.ProjectSetting.GetUIResPath() + "/ui_edit/");
        }

        ui = Instance.Editor.CreateFromFile(path, null);
        return ui;
    }

    /// <summary>
    /// Loads the whole file's meta but builds only the descendant with the given editor name, along
    /// with its children. The result is null when the file or the name is not found.
    /// </summary>
    public static UIComponent CreateFromFile(string path, string node_name)
    {
        HZUIEditor editor = XmdsUISystem.Instance.Editor;
        UIComponentMeta root_meta = editor.GetMeta(path);
        if (root_meta != null)
        {
            UIComponentMeta path_meta = editor.FindChildMetaByEditName(root_meta, node_name);
            if (path_meta != null)
            {
                return editor.CreateFromMeta(path_meta, null);
            }
        }

        return null;
    }

    /// <summary>
    /// Empties the HUD, UI and alert layers. The drama layer keeps its children.
    /// </summary>
    public void CleanAllUILayer()
    {
        if (mHUDLayer != null)
        {
            mHUDLayer.RemoveAllChildren();
        }

        if (mHUDLayer != null)
        {
            mUILayer.RemoveAllChildren();
        }

        if (mAlertLayer != null)
        {
            mAlertLayer.RemoveAllChildren();
        }
    }

    public static UILayout CreateLayoutFromFile(string path, UILayoutStyle style, int clipSize)
    {
        UILayout rl = null;

        if (Instance.Editor != null)
        {
            // An empty or null path gives null, and a path with a leading "/" is refused with an
            // alert that suggests the path without the slash.
            if (string.IsNullOrEmpty(path))
                return rl;

            //path只支持这种格式 [res/texture/] 
            if (path.StartsWith("/"))
            {
                string strErr = "<a>please replace <f color='ffff0000'>" + path + "</f> to <f color='ff00ff00'>" + path.Substring(1) + "</f></a>";
                Debugger.LogError(strErr);
                GameAlertManager.Instance.ShowAlertDialog(0, strErr, string.Empty);

                return null;
            }

            UILayoutMeta layer_Info = new UILayoutMeta();
            layer_Info.ClipSize = clipSize;
            layer_Info.Style = style;
            layer_Info.ImageName = path;

            rl = Instance.Editor.CreateLayout(layer_Info);
        }

        return rl;
    }


    public static UILayout CreateLayoutFroXml(string atlas_name, UILayoutStyle style, int clipSize)
    {
        UILayout rl = null;


        // Only names beginning with "#" are handled; any other name gives null. ParseAtlasTile
        // returns the image and fills in the tile's region through the out parameter.
        if (atlas_name.StartsWith("#"))
        {
            Rectangle2D atlas;
            CommonUI_Unity3D.Impl.UnityImage img = Instance.Editor.ParseAtlasTile(atlas_name, out atlas);

            rl = UILayout.CreateUILayoutImage(style, img, clipSize, atlas);
        }

        return rl;
    }

    public static UILayout CreateLayoutFroXmlKey(string atlas_name, UILayoutStyle style, int clipSize)
    {
        UILayout layout = null;
        if (atlas_name.StartsWith("#"))
        {
            // The expected form is "#group|imagePath|key". For example, "#common|res/a|btn" gives
            // group "common", path "res/a" and key "btn". With fewer than three parts, indexing
            // strs throws.
            atlas_name = atlas_name.Substring(1);
            string[] strs = atlas_name.Split('|');
            string groupname = strs[0];
            string imagePath = strs[1];
            string key = strs[2];

            CPJAtlas cpjAtlas = CreateAtlas(groupname, imagePath);
            
            int index = cpjAtlas.GetIndexByKey(key);
            CommonUI_Unity3D.Impl.UnityImage img = cpjAtlas.GetTile(index) as CommonUI_Unity3D.Impl.UnityImage;
            Rectangle2D atlas = cpjAtlas.GetAtlasRegion(index);

            layout = UILayout.CreateUILayoutImage(style, img, clipSize, atlas);
        }
        return layout;
    }

    public static UILayout CreateLayoutFromCpj(string xmlPath, string spliteName, int animIndex = 0)
    {
        UILayoutMeta meta = new UILayoutMeta();
        meta.Style = UILayoutStyle.IMAGE_STYLE_ANIMATION;
        // For example, xmlPath "fx/a", spliteName "hit" and animIndex 2 give "@fx/a||hit|2".
        meta.SpriteName = "@" + xmlPath + "||" + spliteName + "|" + animIndex.ToString();

        if (Instance.Editor != null)
        {
            UILayout rl = Instance.Editor.CreateLayout(meta);
            // A layout with no sprite controller counts as a failed load and is returned as null.
            return rl.SpriteController != null ? rl : null;
        }

        return null;
    }

    public static UILayout CreateLayoutFromCpj(string xmlPath)
    {
        UILayoutMeta meta = new UILayoutMeta();
        meta.Style = UILayoutStyle.IMAGE_STYLE_ANIMATION;
        // The path is used directly as the sprite name, so the caller must supply the complete
        // sprite string.
        meta.SpriteName = xmlPath;

        if (Instance.Editor != null)
        {
            UILayout rl = Instance.Editor.CreateLayout(meta);
            return rl.SpriteController != null ? rl : null;
        }

        return null;
    }

    public static ImageSprite CreateImageSpriteFromFile(string image_name)
    {
        if (Instance.Editor != null)
        {
            return Instance.Editor.ParseImageSpriteFromImage(image_name, Vector2.zero);
        }

        return null;
    }

    public static CommonUI_Unity3D.Impl.UnityImage CreateUnityImageFromFile(string image_name)
    {
        if (Instance.Editor != null)
        {
            return Instance.Editor.GetImage(image_name);
        }

        return null;
    }

    public static CPJAtlas CreateAtlas(string cpj_file_name, string atlas_name)
    {
        if (Instance.Editor != null)
        {
            CPJAtlas cpj = Instance.Editor.GetAtlas(cpj_file_name, atlas_name);
            return cpj;
        }
        return null;
    }

    public static ImageSprite CreateImageSpriteFromFile(string image_name, Vector2 pivot)
    {
        if (Instance.Editor != null)
        {
            return Instance.Editor.ParseImageSpriteFromImage(image_name, pivot);
        }

        return null;
    }

    public static CommonUI.Display.Text.AttributedString DecodeHtmlTextToAText(string htmlText)
    {
        if (Instance.Editor != null)
        {
            // The HTML-like text is parsed as XML first, so it has to be well-formed XML for
            // decoding to work.
            return Instance.Editor.DecodeAttributedString(XmlUtil.FromString(htmlText), null);
        }
        else
        {
            return null;
        }
    }

    public static List<DisplayNode> GetAllChildren(DisplayNode parent)
    {
        List<DisplayNode> vect = new List<DisplayNode>();
        parent.GetAllChild(vect);
        return vect;
    }

    public static DisplayNode FindChildByName(DisplayNode node, string name, bool recursive = true)
    {
        // Searches all descendants unless recursive is false.
        return node.FindChildByName<DisplayNode>(name, recursive);
    }

    public DisplayNode GetUIAlertLayer()
    {
        return mAlertLayer;
    }

    public DisplayNode GetHUDLayer()
    {
        return mHUDLayer;
    }

    public void HUDLayerAddChild(DisplayNode child)
    {
        mHUDLayer.AddChild(child);
    }

    public void HUDLayerRemoveChild(DisplayNode child, bool dispose)
    {
        mHUDLayer.RemoveChild(child, dispose);
    }

    public void UILayerAddChild(DisplayNode child)
    {
        mUILayer.AddChild(child);
    }

    public void UILayerRemoveChild(DisplayNode child, bool dispose)
    {
        mUILayer.RemoveChild(child, dispose);
    }

    public void UIAlertLayerAddChild(DisplayNode child)
    {
        mAlertLayer.AddChild(child);
    }
    
    public void AddUIPinchHandler(int key, XMUITouchHandler.OnPinchMoveHandler handler)
    {
        // A key that is already registered is ignored, and the first handler stays subscribed.
        if (!mPinchQueue.ContainsKey(key))
        {
            mPinchQueue.Add(key, handler);
            mTouchHandler.OnPinchMoveEvent += handler;
        }
    }

    public void RemoveUIPinchHandler(int key)
    {
        // Unsubscribes the exact delegate that was stored, then drops the key. An unknown key does
        // nothing.
        if (mPinchQueue.ContainsKey(key))
        {
            mTouchHandler.OnPinchMoveEvent -= mPinchQueue[key];
            mPinchQueue.Remove(key);
        }
    }
}
