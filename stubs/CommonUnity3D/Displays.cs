// Stands in for the maker's CommonUnity3D UGUI library: text, image, sprite and scroll nodes over UnityEngine.UI components.
using System;
using System.Collections.Generic;
using CommonUI.Cell;
using CommonUI.Cell.Game;
using CommonUI.Data;
using CommonUI.Display.Text;
using CommonUI_Unity3D.Impl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TextAnchor = CommonUI.Data.TextAnchor;
using FontStyle = CommonUI.Data.FontStyle;

namespace CommonUnity3D.UGUI
{
    /// <summary>A node showing one line of text; the text and its look are kept on a UnityEngine.UI.Text.</summary>
    public class DisplayText : DisplayNode
    {
        protected readonly Text mText;
        TextAnchor mAnchor;
        FontStyle mStyle;
        Vector2 mOffset;

        public DisplayText(string name = null) : base(name)
        {
            mText = UnityObject.AddComponent<Text>();
            mText.font = UIFactory.Instance?.DefaultFont;
        }

        public Text Binding => mText;
        public virtual string Text { get => mText.text; set => mText.text = value; }
        public virtual int FontSize { get => mText.fontSize; set => mText.fontSize = value; }
        public virtual Color FontColor { get => mText.color; set => mText.color = value; }
        public bool IsUnderline { get; set; }
        public TextAnchor Anchor { get => mAnchor; set { mAnchor = value; mText.alignment = UIUtils.ToUnityAnchor(value); } }
        public FontStyle Style { get => mStyle; set { mStyle = value; mText.fontStyle = (UnityEngine.FontStyle)UIUtils.ToUnityFontStyle(value); } }
        public Vector2 TextOffset { get => mOffset; set => mOffset = value; }
        public Vector2 LastCaretPosition => new Vector2(PreferredSize.x, 0);
        public virtual Vector2 PreferredSize => new Vector2((Text ?? "").Length * FontSize * 0.5f, FontSize);
        public Color BorderColor { get; private set; }
        public Vector2 BorderOffset { get; private set; }
        public Color ShadowColor { get; private set; }
        public Vector2 ShadowOffset { get; private set; }

        public override float Alpha { get => mText.color.a; set { var c = mText.color; c.a = value; mText.color = c; base.Alpha = value; } }

        public void SetFont(Font font) => mText.font = font;
        public void SetBorder(Color color, Vector2 offset) { BorderColor = color; BorderOffset = offset; }
        public void SetShadow(Color color, Vector2 offset) { ShadowColor = color; ShadowOffset = offset; }
    }

    public class TextSprite : DisplayText
    {
        public TextSprite(string name = null) : base(name) { }

        public Text Graphics => mText;

        public void SetTextFont(Font font, int size, UnityEngine.FontStyle style)
        {
            mText.font = font; mText.fontSize = size; mText.fontStyle = style;
        }

        public Outline AddBorder(Color color, Vector2 offset)
        {
            var o = UnityObject.AddComponent<Outline>();
            o.effectColor = color; o.effectDistance = offset;
            return o;
        }

        public UnityEngine.UI.Shadow AddShadow(Color color, Vector2 offset)
        {
            var s = UnityObject.AddComponent<UnityEngine.UI.Shadow>();
            s.effectColor = color; s.effectDistance = offset;
            return s;
        }
    }

    /// <summary>Graphic of an image-font text: the atlas and the text it shows.</summary>
    public class ImageFontGraphics : MaskableGraphic
    {
        public string Text;
        public string FontAtlas;
        public CPJAtlas Atlas;
    }

    public class ImageFontSprite : DisplayText
    {
        readonly ImageFontGraphics mGraphics;

        public ImageFontSprite(string name = null) : base(name)
        {
            mGraphics = UnityObject.AddComponent<ImageFontGraphics>();
        }

        public ImageFontGraphics Graphics => mGraphics;
        public override string Text { get => base.Text; set { base.Text = value; mGraphics.Text = value; } }
        public void SetAtlas(CPJAtlas atlas) => mGraphics.Atlas = atlas;
    }

    /// <summary>A node showing one image (a UnityEngine.UI.Image).</summary>
    public class ImageSprite : DisplayNode
    {
        readonly Image mImage;

        public ImageSprite(string name = null) : base(name)
        {
            mImage = UnityObject.AddComponent<Image>();
        }

        public Image Graphics => mImage;

        public void SetImage(Sprite sprite)
        {
            mImage.sprite = sprite;
            if (sprite != null && Width == 0 && Height == 0) Size2D = sprite.rect.size;
        }

        public void SetImage(UnityImage image) =>
            SetImage(image, image != null ? new Rect(0, 0, image.Width, image.Height) : new Rect(), new Vector2(0.5f, 0.5f));

        public void SetImage(UnityImage image, Rect region, Vector2 pivot) =>
            SetImage(image != null && image.Texture != null ? Sprite.Create(image.Texture, region, pivot) : null);

        public override bool IsGray { get; set; }
        public override float Alpha { get => mImage.color.a; set { var c = mImage.color; c.a = value; mImage.color = c; } }
    }

    /// <summary>A plain coloured rectangle.</summary>
    public class TintSprite : DisplayNode
    {
        readonly Image mImage;
        public TintSprite(string name = null) : base(name) { mImage = UnityObject.AddComponent<Image>(); }
        public Image Graphics => mImage;
        public Color Color { get => mImage.color; set => mImage.color = value; }
    }

    /// <summary>A node playing a CPJ sprite animation; the controller advances once a frame.</summary>
    public class CPJSprite : DisplayNode
    {
        CSpriteMeta mMeta;
        public CPJSprite(string name = null) : base(name) { }
        public CPJSprite(CSpriteMeta meta) : base(meta?.Name) { SpriteMeta = meta; }

        public CSpriteController Controller { get; private set; }
        public CSpriteController Graphics => Controller;
        public CommonUI.Gemo.Rectangle2D VisibleBounds => new CommonUI.Gemo.Rectangle2D(0, 0, Width, Height);
        public CSpriteMeta SpriteMeta
        {
            get => mMeta;
            set { mMeta = value; Controller = value != null ? new CSpriteController(value) : null; }
        }

        public void SetPreferredBounds() { }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            Controller?.Update();
        }
    }

    /// <summary>Many image quads drawn by one graphic: each quad is a tile of an atlas at a position.</summary>
    public class BatchQuadsGraphics : MaskableGraphic
    {
        /// <summary>One quad: a tile (or an image-font text) placed at an anchor of the sprite plus an offset.</summary>
        public struct BatchImageQuad
        {
            public string text;
            public int tileIndex;
            public Vector2 offset;
            public ImageAnchor anchor;
            public bool visible;
            public Color color;
            public float scale;

            public BatchImageQuad(string text)
            {
                this.text = text; tileIndex = -1; offset = Vector2.zero; anchor = ImageAnchor.L_T; visible = true; color = Color.white; scale = 1;
            }

            public BatchImageQuad(int tileIndex) : this((string)null) { this.tileIndex = tileIndex; }
        }

        public readonly List<BatchImageQuad> Quads = new List<BatchImageQuad>();
        public CPJAtlas Atlas;
    }

    public class BatchQuadsSprite : DisplayNode
    {
        readonly BatchQuadsGraphics mGraphics;

        public BatchQuadsSprite(string name = null) : base(name)
        {
            mGraphics = UnityObject.AddComponent<BatchQuadsGraphics>();
        }

        public BatchQuadsGraphics Graphics => mGraphics;
        public CPJAtlas Atlas { get => mGraphics.Atlas; set => mGraphics.Atlas = value; }
        public int QuadsCount => mGraphics.Quads.Count;
        public BatchQuadsGraphics.BatchImageQuad[] Quads => mGraphics.Quads.ToArray();

        public int AddQuad(BatchQuadsGraphics.BatchImageQuad quad)
        {
            mGraphics.Quads.Add(quad);
            return mGraphics.Quads.Count - 1;
        }

        /// <summary>A tile placed at the anchor point of a box (refPos, size), moved by offset.</summary>
        public int AddQuad(int tile, ImageAnchor anchor, Vector2 refPos, Vector2 size, Vector2 offset, float scale) =>
            AddQuad(new BatchQuadsGraphics.BatchImageQuad(null) { tileIndex = tile, anchor = anchor, offset = AnchorPoint(anchor, refPos, size) + offset, scale = scale });

        public int AddQuadByKey(string key, ImageAnchor anchor, Vector2 refPos, Vector2 size, Vector2 offset, float scale) =>
            AddQuad(Atlas != null ? Atlas.GetIndexByKey(key) : -1, anchor, refPos, size, offset, scale);

        public int AddQuad(int tile) => AddQuad(new BatchQuadsGraphics.BatchImageQuad(null) { tileIndex = tile });

        public int AddQuadImageFont(string text) => AddQuad(new BatchQuadsGraphics.BatchImageQuad(text));

        public int AddQuadImageFont(string text, ImageAnchor anchor, Vector2 refPos, Vector2 size, Vector2 offset, float scale) =>
            AddQuad(new BatchQuadsGraphics.BatchImageQuad(text) { anchor = anchor, offset = AnchorPoint(anchor, refPos, size) + offset, scale = scale });

        static Vector2 AnchorPoint(ImageAnchor anchor, Vector2 refPos, Vector2 size)
        {
            var r = new Rect();
            UIUtils.AdjustAnchor(anchor, size, ref r);
            return refPos + r.position;
        }

        public BatchQuadsGraphics.BatchImageQuad GetQuad(int index) => index >= 0 && index < QuadsCount ? mGraphics.Quads[index] : default;
        public void SetQuad(int index, BatchQuadsGraphics.BatchImageQuad quad) { if (index >= 0 && index < QuadsCount) mGraphics.Quads[index] = quad; }

        public void SetQuadVisible(int index, bool visible)
        {
            if (index < 0 || index >= QuadsCount) return;
            var q = mGraphics.Quads[index];
            q.visible = visible;
            mGraphics.Quads[index] = q;
        }
        public void ClearQuads() => mGraphics.Quads.Clear();
    }

    /// <summary>The ScrollRect of a ScrollablePanel: tracks dragging and tells its panel.</summary>
    public class ScrollRectInteractive : ScrollRect
    {
        internal ScrollablePanel Panel;

        public ScrollablePanel Binding => Panel;
        public DisplayNode Container => Panel?.Container;
        public bool AutoUpdateContentSize { get; set; } = true;
        public bool IsDragging { get; private set; }
        public float ScrollFadeTimeMaxMS { get; set; } = 1000;
        public bool ShowSlider { get; set; }
        public DisplayNode.PointerEventHandler event_OnEndDrag;
        public UnityEngine.Events.UnityAction<Vector2> event_Scrolled;
        public Rect ScrollRect2D => Panel != null ? Panel.ScrollRect2D : new Rect();

        public override void OnBeginDrag(PointerEventData e) { IsDragging = true; base.OnBeginDrag(e); }

        public override void OnDrag(PointerEventData e)
        {
            base.OnDrag(e);
            Panel?.ClampContainer();
            var pos = Container != null ? Container.Position2D : Vector2.zero;
            event_Scrolled?.Invoke(pos);
            Panel?.RaiseScrolled(pos);
        }

        public override void OnEndDrag(PointerEventData e)
        {
            IsDragging = false;
            base.OnEndDrag(e);
            event_OnEndDrag?.Invoke(Panel, e);
            Panel?.event_OnEndDrag?.Invoke(Panel, e);
        }

        public bool IsInViewRect(ref Rect rect, ref Rect visible) => Panel != null && Panel.IsInViewRect(ref rect, ref visible);
        public void LookAt(Vector2 pos, bool immediately = true) => Panel?.LookAt(pos, immediately);
        public void SetScrollBarPair(DisplayNode bar, DisplayNode thumb) => Panel?.SetScrollBarPair(bar, thumb);
    }

    /// <summary>
    /// A viewport with a Container child that scrolls inside it. Each frame the content size may be fitted to the
    /// children (AutoUpdateContentSize) and OnUpdateContentSize runs.
    /// </summary>
    public class ScrollablePanel : DisplayNode
    {
        public delegate void ScrollEventHandler(ScrollablePanel sender, Vector2 value);

        public ScrollEventHandler event_Scrolled;
        public PointerEventHandler event_OnEndDrag;
        readonly DisplayNode mContainer;
        readonly ScrollRectInteractive mScroll;
        DisplayNode mBar, mThumb;

        public ScrollablePanel(string name = null) : base(name)
        {
            mContainer = new DisplayNode("container");
            AddChild(mContainer);
            mScroll = UnityObject.AddComponent<ScrollRectInteractive>();
            mScroll.Panel = this;
            mScroll.content = mContainer.Transform;
            mScroll.viewport = Transform;
        }

        public DisplayNode Container => mContainer;
        public ScrollRectInteractive Scroll => mScroll;
        public Rect ScrollRect2D => new Rect(0, 0, Width, Height);
        public float ScrollFadeTimeMaxMS { get => mScroll.ScrollFadeTimeMaxMS; set => mScroll.ScrollFadeTimeMaxMS = value; }
        public bool ShowSlider { get => mScroll.ShowSlider; set => mScroll.ShowSlider = value; }

        internal void RaiseScrolled(Vector2 v) => event_Scrolled?.Invoke(this, v);

        internal bool IsInViewRect(Vector2 pos, Vector2 size)
        {
            var p = pos + mContainer.Position2D;
            return p.x + size.x > 0 && p.x < Width && p.y + size.y > 0 && p.y < Height;
        }

        /// <summary>True when rect (in the Container's space) shows in the viewport; visible gets the part that shows, in viewport space.</summary>
        public bool IsInViewRect(ref Rect rect, ref Rect visible)
        {
            var p = rect.position + mContainer.Position2D;
            float x0 = Math.Max(0, p.x), y0 = Math.Max(0, p.y), x1 = Math.Min(Width, p.x + rect.width), y1 = Math.Min(Height, p.y + rect.height);
            if (x1 <= x0 || y1 <= y0) { visible = new Rect(); return false; }
            visible = new Rect(x0, y0, x1 - x0, y1 - y0);
            return true;
        }

        /// <summary>Scrolls so the Container's point pos is at the viewport's top-left, within the content.</summary>
        public void LookAt(Vector2 pos) => LookAt(pos, true);
        public void LookAt(Vector2 pos, bool immediately)
        {
            mContainer.Position2D = -pos;
            ClampContainer();
            RaiseScrolled(mContainer.Position2D);
        }

        internal void ClampContainer()
        {
            if (mScroll.movementType == ScrollRect.MovementType.Unrestricted) return;
            var p = mContainer.Position2D;
            float minX = Math.Min(0, Width - mContainer.Width), minY = Math.Min(0, Height - mContainer.Height);
            mContainer.Position2D = new Vector2(mScroll.horizontal ? Mathf.Clamp(p.x, minX, 0) : p.x, mScroll.vertical ? Mathf.Clamp(p.y, minY, 0) : p.y);
        }

        public void SetScrollBarPair(DisplayNode bar, DisplayNode thumb) { mBar = bar; mThumb = thumb; }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (IsDispose) return;
            if (mScroll.AutoUpdateContentSize) mContainer.Size2D = mContainer.GetChildsContentSize();
            OnUpdateContentSize();
        }

        protected virtual void OnUpdateContentSize() { }
    }

    /// <summary>A grid of cells (columns x rows) created on demand: cells in view are shown, the others hidden.</summary>
    public class CachedGridScrollablePanel : ScrollablePanel
    {
        public delegate DisplayNode CreateCellItemHandler(CachedGridScrollablePanel sender);
        public delegate void ShowCellItemHandler(CachedGridScrollablePanel sender, int col, int row, DisplayNode cell);
        public delegate void HideCellItemHandler(CachedGridScrollablePanel sender, int col, int row, DisplayNode cell);

        public CreateCellItemHandler event_CreateCell;
        public ShowCellItemHandler event_ShowCell;
        public HideCellItemHandler event_HideCell;
        public Vector2 Gap { get; set; }
        public Vector2 Border { get; set; }
        public int Columns { get; private set; }
        public int Rows { get; private set; }
        public int ColumnCount => Columns;
        public int RowCount => Rows;
        public int ViewColumnCount => CellSize.x + Gap.x > 0 ? Mathf.CeilToInt(Width / (CellSize.x + Gap.x)) : Columns;
        public int ViewRowCount => CellSize.y + Gap.y > 0 ? Mathf.CeilToInt(Height / (CellSize.y + Gap.y)) : Rows;
        public bool IsUseCache => true;
        public Vector2 CellSize { get; private set; }
        readonly Dictionary<int, DisplayNode> mCells = new Dictionary<int, DisplayNode>();

        public CachedGridScrollablePanel(string name = null) : base(name) { Scroll.AutoUpdateContentSize = false; }

        public void Initialize(int columns, int rows, Vector2 cellSize, int unused = 0)
        {
            CellSize = cellSize;
            Reset(columns, rows);
        }

        public void Reset(int columns, int rows)
        {
            ClearGrid();
            Columns = columns; Rows = rows;
            Container.Size2D = new Vector2(Border.x * 2 + columns * (CellSize.x + Gap.x), Border.y * 2 + rows * (CellSize.y + Gap.y));
            RefreshShowCell();
        }

        public DisplayNode GetCell(int col, int row) => mCells.TryGetValue(row * Math.Max(1, Columns) + col, out var c) ? c : null;

        public void ClearGrid()
        {
            foreach (var c in mCells.Values) c.Dispose();
            mCells.Clear();
        }

        public void RefreshShowCell()
        {
            for (int r = 0; r < Rows; r++)
                for (int c = 0; c < Columns; c++)
                {
                    var pos = new Vector2(Border.x + c * (CellSize.x + Gap.x), Border.y + r * (CellSize.y + Gap.y));
                    var cell = GetCell(c, r);
                    if (IsInViewRect(pos, CellSize))
                    {
                        if (cell == null && event_CreateCell != null)
                        {
                            cell = event_CreateCell(this);
                            if (cell == null) continue;
                            mCells[r * Columns + c] = cell;
                            Container.AddChild(cell);
                        }
                        if (cell == null) continue;
                        cell.Position2D = pos;
                        cell.Visible = true;
                        event_ShowCell?.Invoke(this, c, r, cell);
                    }
                    else if (cell != null && cell.Visible)
                    {
                        cell.Visible = false;
                        event_HideCell?.Invoke(this, c, r, cell);
                    }
                }
        }

        protected override void OnUpdateContentSize() => RefreshShowCell();
    }

    /// <summary>Pages side by side, each as large as the viewport, created by a handler.</summary>
    public class PagedScrollablePanel : ScrollablePanel
    {
        public delegate DisplayNode CreatePageItemHandler(PagedScrollablePanel sender, int index);

        public CreatePageItemHandler event_CreatePage;
        readonly List<DisplayNode> mPages = new List<DisplayNode>();

        public PagedScrollablePanel(string name = null) : base(name) { Scroll.AutoUpdateContentSize = false; }

        public int PageCount => mPages.Count;
        public Vector2 ContentSize => Container.Size2D;
        public ScrollSnap ScrollSnap => UnityObject.GetComponent<ScrollSnap>() ?? UnityObject.AddComponent<ScrollSnap>();
        public Vector2 PageSize { get; private set; }

        public void Initialize(DisplayNode[] pages, Vector2 pageSize) =>
            Initialize(pages?.Length ?? 0, pageSize, (sender, i) => pages[i]);

        public void Initialize(int count, Vector2 pageSize, CreatePageItemHandler create)
        {
            event_CreatePage = create;
            foreach (var p in mPages) p?.Dispose();
            mPages.Clear();
            PageSize = pageSize;
            for (int i = 0; i < count; i++)
            {
                var page = create?.Invoke(this, i);
                mPages.Add(page);
                if (page == null) continue;
                page.Position2D = new Vector2(i * pageSize.x, 0);
                Container.AddChild(page);
            }
            Container.Size2D = new Vector2(count * pageSize.x, pageSize.y);
        }

        public DisplayNode GetPage(int index) => index >= 0 && index < mPages.Count ? mPages[index] : null;
    }

    /// <summary>Snaps a paged panel to whole pages.</summary>
    public class ScrollSnap : MonoBehaviour
    {
    }

    /// <summary>Lays out an attributed string for a node.</summary>
    public class UGUIRichTextLayer : BaseRichTextLayer
    {
        public readonly DisplayNode Owner;
        public UGUIRichTextLayer(DisplayNode owner) { Owner = owner; }
    }

    /// <summary>A node showing attributed (rich) text; its text can be set as plain, XML or Unity rich text.</summary>
    public class RichTextPan : DisplayText
    {
        readonly UGUIRichTextLayer mLayer;

        public RichTextPan(bool bitmapFont = false, string name = null) : base(name)
        {
            mLayer = new UGUIRichTextLayer(this);
        }

        public UGUIRichTextLayer RichTextLayer => mLayer;
        public bool AutoScrollToCaret { get; set; }
        public AttributedString AText { get => mLayer.GetAttributedString(); set { mLayer.SetString(value); base.Text = mLayer.ToPlainText(); } }
        public override string Text { get => mLayer.ToPlainText(); set { mLayer.SetString(value ?? ""); base.Text = value; } }
        public string XmlText { get => Text; set => AText = UIUtils.DecodeXmlText(value); }
        public string UnityRichText { get => Text; set => XmlText = UIUtils.UnityRichTextToXmlText(value); }
        public override Vector2 PreferredSize => new Vector2(mLayer.ContentWidth, mLayer.ContentHeight);
        public Vector2 ContentSize => PreferredSize;

        public bool TestClick(Vector2 pos, out RichTextClickInfo info)
        {
            info = null;
            var a = AText;
            for (int i = 0; i < a.Length; i++)
            {
                var attr = a.GetAttribute(i);
                if (attr?.link != null) { info = new RichTextClickInfo { link = attr.link, attribute = attr, text = a.ToString() }; return true; }
            }
            return false;
        }
    }

    /// <summary>A scrollable panel holding a RichTextPan as its content.</summary>
    public class RichTextBox : ScrollablePanel
    {
        readonly RichTextPan mPan;

        public RichTextBox(string name = null, bool bitmapFont = false) : base(name)
        {
            mPan = new RichTextPan(bitmapFont, "text");
            Container.AddChild(mPan);
        }

        public RichTextPan Binding => mPan;
        public bool IsNeedScroll => mPan.PreferredSize.y > Height;
        public Vector2 LastCaretPosition => mPan.LastCaretPosition;
        public UGUIRichTextLayer RichTextLayer => mPan.RichTextLayer;
        public bool Scrollable { get => Scroll.enabled; set => Scroll.enabled = value; }
        public AttributedString AText { get => mPan.AText; set => mPan.AText = value; }
        public string Text { get => mPan.Text; set => mPan.Text = value; }
        public string XmlText { get => mPan.XmlText; set => mPan.XmlText = value; }
        public string UnityRichText { get => mPan.UnityRichText; set => mPan.UnityRichText = value; }
        public int FontSize { get => mPan.FontSize; set => mPan.FontSize = value; }
        public Color FontColor { get => mPan.FontColor; set => mPan.FontColor = value; }
        public bool IsUnderline { get => mPan.IsUnderline; set => mPan.IsUnderline = value; }
        public TextAnchor Anchor { get => mPan.Anchor; set => mPan.Anchor = value; }
        public FontStyle Style { get => mPan.Style; set => mPan.Style = value; }
        public Vector2 TextOffset { get => mPan.TextOffset; set => mPan.TextOffset = value; }
        public Vector2 PreferredSize => mPan.PreferredSize;
        public void SetFont(Font font) => mPan.SetFont(font);
        public void SetBorder(Color c, Vector2 o) => mPan.SetBorder(c, o);
        public void SetShadow(Color c, Vector2 o) => mPan.SetShadow(c, o);
        public bool TestClick(Vector2 pos, out RichTextClickInfo info) => mPan.TestClick(pos, out info);
    }
}
