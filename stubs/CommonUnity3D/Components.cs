// Stands in for the maker's CommonUnity3D UGUIEditor library: the editor components (UIComponent, UE*, HZ*) built from layout metas.
using System;
using System.Collections.Generic;
using CommonUI.Cell;
using CommonUI.Data;
using CommonUI.Display.Text;
using CommonUI_Unity3D.Impl;
using CommonUnity3D.UGUI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TextAnchor = CommonUI.Data.TextAnchor;

namespace CommonUnity3D.UGUIEditor
{
    /// <summary>The image drawing a component's layout; IsShowUILayout turns the drawing off.</summary>
    public class UILayoutGraphics : Image
    {
        public bool IsShowUILayout { get => enabled; set => enabled = value; }
    }

    /// <summary>A node built by the editor: knows its meta and edit name, draws its layout, reports clicks and long presses.</summary>
    public class UIComponent : DisplayNode
    {
        public delegate void LongPressHandle(DisplayNode sender, float seconds);

        public LongPressHandle event_LongPoniterDown, event_LongPoniterDownStep, event_LongPoniterClick;
        public float LongPressSecond = 0.5f;
        public float mPressDownSec;
        UILayout mLayout, mLayoutDisable;
        UILayoutGraphics mGraphics;
        bool mDisable, mLongFired;

        public UIComponent(string name = null) : base(name) { }

        public UIEditor Editor { get; internal set; }
        public UIComponentMeta MetaData { get; private set; }
        public string EditName => MetaData != null ? MetaData.EditorName : Name;
        public string EditType => MetaData?.ClassName;
        public UILayoutGraphics Graphics => mGraphics;
        public bool IsLongClick => mLongFired;

        public UILayout Layout { get => mLayout; set { mLayout = value; ApplyLayout(); } }
        public UILayout LayoutDisable { get => mLayoutDisable; set { mLayoutDisable = value; ApplyLayout(); } }
        public bool Disable { get => mDisable; set { mDisable = value; ApplyLayout(); } }

        protected void ApplyLayout()
        {
            var l = mDisable && mLayoutDisable != null ? mLayoutDisable : CurrentLayout;
            if (l == null && mGraphics == null) return;
            if (mGraphics == null) mGraphics = UnityObject.GetComponent<UILayoutGraphics>() ?? UnityObject.AddComponent<UILayoutGraphics>();
            mGraphics.sprite = l?.Sprite;
            mGraphics.color = l == null ? Color.clear : l.Style == UILayoutStyle.COLOR ? l.FillColor : Color.white;
        }

        protected virtual UILayout CurrentLayout => mLayout;

        /// <summary>Sets name, bounds, flags and layout from the meta; subclasses read their own fields.</summary>
        protected internal virtual void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            MetaData = meta;
            Name = meta.EditorName;
            Bounds2D = new Rect(meta.X, meta.Y, meta.Width, meta.Height);
            Visible = meta.Visible;
            Enable = meta.Enable;
            EnableChildren = meta.EnableChilds;
            UserData = meta.UserData;
            UserTag = meta.UserTag;
            if (meta.Layout != null) Layout = editor.CreateLayout(meta.Layout);
            if (meta.DisableLayout != null) LayoutDisable = editor.CreateLayout(meta.DisableLayout);
        }

        protected internal virtual void DecodeEnd(UIEditor editor, UIComponentMeta meta) { }

        public T FindChildByEditName<T>(string name, bool recursive = true) where T : UIComponent =>
            FindChildAs<T>(c => c.EditName == name, recursive);

        public UIComponent FindChildByEditName(string name, bool recursive = true) => FindChildByEditName<UIComponent>(name, recursive);

        public override DisplayNode Clone()
        {
            if (Editor != null && MetaData != null)
            {
                var c = Editor.CreateFromMeta(MetaData);
                c.CopyFrom(this);
                return c;
            }
            return base.Clone();
        }

        protected override DisplayNode CreateCloneInstance() => (DisplayNode)Activator.CreateInstance(GetType());

        protected override void OnPointerDown(PointerEventData e)
        {
            mPressDownSec = 0;
            mLongFired = false;
            base.OnPointerDown(e);
        }

        protected override void OnPointerClick(PointerEventData e)
        {
            if (mLongFired) { event_LongPoniterClick?.Invoke(this, mPressDownSec); return; }
            base.OnPointerClick(e);
            OnClick(e);
        }

        protected virtual void OnClick(PointerEventData e) { }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
            if (!IsPressed) return;
            mPressDownSec += deltaTime;
            if (mPressDownSec < LongPressSecond) return;
            if (!mLongFired) { mLongFired = true; event_LongPoniterDown?.Invoke(this, mPressDownSec); }
            else event_LongPoniterDownStep?.Invoke(this, mPressDownSec);
        }
    }
}

namespace CommonUnity3D.UGUIEditor.UI
{
    public delegate void TouchClickHandle(UIComponent sender);

    public class UERoot : UIComponent { }
    public class UECanvas : UIComponent { }

    /// <summary>A component with a text (a TextSprite child filling it).</summary>
    public class UETextComponent : UIComponent
    {
        public delegate void TextChangedHandler(UETextComponent sender, string text);

        public TextChangedHandler event_TextChanged;
        protected readonly TextSprite mTextSprite;
        TextAnchor mEditAnchor;

        public UETextComponent(bool bitmapFont = false)
        {
            mTextSprite = new TextSprite("text");
            mTextSprite.Enable = false;
            AddChild(mTextSprite);
            XmdsFullSize(mTextSprite);
        }

        internal static void XmdsFullSize(DisplayNode n)
        {
            n.Transform.anchorMin = Vector2.zero;
            n.Transform.anchorMax = Vector2.one;
            n.Transform.pivot = new Vector2(0, 1);
            n.Bounds2D = new Rect(0, 0, 0, 0);
        }

        public TextSprite TextSprite => mTextSprite;
        public Text TextGraphics => mTextSprite.Binding;
        public bool IsNoLayout => Layout == null;
        public Vector2 PreferredSize => mTextSprite.PreferredSize;

        public virtual string Text
        {
            get => mTextSprite.Text;
            set
            {
                if (mTextSprite.Text == (value ?? "")) return;
                mTextSprite.Text = value;
                event_TextChanged?.Invoke(this, value);
            }
        }

        public int FontSize { get => mTextSprite.FontSize; set => mTextSprite.FontSize = value; }
        public virtual Color FontColor { get => mTextSprite.FontColor; set => mTextSprite.FontColor = value; }
        public uint FontColorRGBA { get => UIUtils.Color_To_UInt32_RGBA(FontColor); set => FontColor = UIUtils.UInt32_RGBA_To_Color(value); }
        public TextAnchor EditTextAnchor { get => mEditAnchor; set { mEditAnchor = value; mTextSprite.Anchor = value; } }
        public Vector2 TextOffset { get => mTextSprite.TextOffset; set => mTextSprite.TextOffset = value; }
        public void SetBorder(Color color, Vector2 offset) => mTextSprite.SetBorder(color, offset);

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
            if (meta is UETextComponentMeta tm)
            {
                mTextSprite.SetFont(editor.CreateFont(tm.textFontName));
                FontSize = tm.textFontSize;
                FontColor = UIUtils.UInt32_ARGB_To_Color(tm.textColor);
                EditTextAnchor = tm.text_anchor;
                TextOffset = new Vector2(tm.text_offset_x, tm.text_offset_y);
                mTextSprite.Text = tm.text;
            }
        }
    }

    public class UELabel : UETextComponent
    {
        public UELabel() { }
        public UELabel(bool bitmapFont) : base(bitmapFont) { }
        public UELabel(string text, UILayout layout, CPJAtlas imageFont, bool bitmapFont) { Text = text; Layout = layout; }
        public bool SupportRichtext { get => TextGraphics.supportRichText; set => TextGraphics.supportRichText = value; }
    }

    /// <summary>A button: shows LayoutDown / TextDown while pressed, fires TouchClick on click.</summary>
    public class UETextButton : UETextComponent
    {
        public TouchClickHandle TouchClick;
        string mTextUp, mTextDown;
        UILayout mLayoutDown;

        public UETextButton(bool bitmapFont = false) : base(bitmapFont) { Enable = true; }

        public bool IsPressDown => IsPressed;
        public Color FocuseFontColor { get; set; } = Color.white;
        public ImageAnchor ImageTextAnchor { get; set; }
        public Vector2 ImageTextOffset { get; set; }
        public UILayout LayoutDown { get => mLayoutDown; set { mLayoutDown = value; ApplyLayout(); } }
        protected override UILayout CurrentLayout => IsPressDown && mLayoutDown != null ? mLayoutDown : Layout;

        public override string Text { get => mTextUp ?? base.Text; set { mTextUp = value; base.Text = value; } }
        public string TextDown { get => mTextDown; set => mTextDown = value; }

        protected override void OnPointerDown(PointerEventData e)
        {
            base.OnPointerDown(e);
            ApplyLayout();
            if (mTextDown != null) mTextSprite.Text = mTextDown;
        }

        protected override void OnPointerUp(PointerEventData e)
        {
            base.OnPointerUp(e);
            ApplyLayout();
            mTextSprite.Text = mTextUp;
        }

        protected override void OnClick(PointerEventData e)
        {
            if (Enable && IsInteractive && !Disable) TouchClick?.Invoke(this);
        }

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
            mTextUp = mTextSprite.Text;
            if (meta is UETextButtonMeta bm)
            {
                mTextDown = bm.textDown;
                FocuseFontColor = UIUtils.UInt32_ARGB_To_Color(bm.focuseTextColor);
                if (bm.LayoutDown != null) LayoutDown = editor.CreateLayout(bm.LayoutDown);
            }
        }
    }

    /// <summary>A button that flips IsChecked on each click.</summary>
    public class UEToggleButton : UETextButton
    {
        bool mChecked;
        public UEToggleButton(bool bitmapFont = false) : base(bitmapFont) { }
        public virtual bool IsChecked { get => mChecked; set { mChecked = value; ApplyLayout(); } }
        protected override UILayout CurrentLayout => (mChecked || IsPressDown) && LayoutDown != null ? LayoutDown : Layout;

        protected override void OnClick(PointerEventData e)
        {
            if (!Enable || !IsInteractive || Disable) return;
            IsChecked = !IsChecked;
            base.OnClick(e);
        }
    }

    public class UECheckBox : UETextComponent
    {
        public TouchClickHandle TouchClick;
        public UECheckBox(bool bitmapFont = false) : base(bitmapFont) { Enable = true; }
        public bool IsChecked { get; set; }
        public ImageAnchor ImageTextAnchor { get; set; }
        public Vector2 ImageTextOffset { get; set; }

        protected override void OnClick(PointerEventData e)
        {
            IsChecked = !IsChecked;
            TouchClick?.Invoke(this);
        }
    }

    /// <summary>An image component: the layout fills it, or an ImageSprite set with SetContent.</summary>
    public class UEImageBox : UIComponent
    {
        public TouchClickHandle TouchClick;
        ImageSprite mContent;

        public void SetContent(ImageSprite sprite, float x = 0, float y = 0, float scale = 1)
        {
            if (mContent != null && mContent != sprite) RemoveChild(mContent, true);
            mContent = sprite;
            if (sprite == null) return;
            AddChild(sprite);
            sprite.Position2D = new Vector2(x, y);
            sprite.Scale = new Vector2(scale, scale);
        }

        protected override void OnClick(PointerEventData e) => TouchClick?.Invoke(this);

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
            if (meta is UEImageBoxMeta im && im.imagePath != null && Layout == null)
                Layout = UILayout.CreateUILayoutImage(UILayoutStyle.IMAGE_STYLE_BACK_4, editor.GetImage(im.imagePath), 0);
        }
    }

    /// <summary>A bar filled to Value between GaugeMinValue and GaugeMaxValue; the Strip child shows the fill.</summary>
    public class UEGauge : UIComponent, CommonUnity3D.UGUIAction.IActionCompment
    {
        public delegate void ValueChangedHandler(UEGauge sender, double value);

        public ValueChangedHandler event_ValueChanged;
        readonly UIComponent mStrip;
        readonly TextSprite mTextSprite;
        double mMin, mMax = 100, mValue;
        GaugeOrientation mOrientation;

        public UEGauge(bool bitmapFont = false)
        {
            mStrip = new UECanvas { Name = "strip", Enable = false };
            AddChild(mStrip);
            mTextSprite = new TextSprite("text") { Enable = false };
            AddChild(mTextSprite);
            UETextComponent.XmdsFullSize(mTextSprite);
        }

        public UIComponent Strip => mStrip;
        public UILayout StripLayout { get => mStrip.Layout; set => mStrip.Layout = value; }
        public TextSprite TextSprite => mTextSprite;
        public double GaugeMinValue => mMin;
        public double GaugeMaxValue => mMax;
        public bool IsShowPercent { get; set; }
        public string Text { get => mTextSprite.Text; set => mTextSprite.Text = value; }
        public int FontSize { get => mTextSprite.FontSize; set => mTextSprite.FontSize = value; }
        public Color FontColor { get => mTextSprite.FontColor; set => mTextSprite.FontColor = value; }
        public TextAnchor EditTextAnchor { get => mTextSprite.Anchor; set => mTextSprite.Anchor = value; }
        public Vector2 TextOffset { get => mTextSprite.TextOffset; set => mTextSprite.TextOffset = value; }
        public GaugeOrientation Orientation { get => mOrientation; set { mOrientation = value; Refresh(); } }
        public Image.FillMethod FillMethod { get; private set; }

        public double Value
        {
            get => mValue;
            set
            {
                double v = Math.Max(mMin, Math.Min(mMax, value));
                bool changed = v != mValue;
                mValue = v;
                Refresh();
                if (changed) event_ValueChanged?.Invoke(this, v);
            }
        }

        /// <summary>The value as a percentage (0..100) of the range.</summary>
        public float ValuePercent
        {
            get => mMax > mMin ? (float)((mValue - mMin) * 100 / (mMax - mMin)) : 0;
            set => Value = mMin + (mMax - mMin) * value / 100;
        }

        public void SetGaugeMinMax(double min, double max)
        {
            mMin = min; mMax = max;
            Value = mValue;
        }

        public void SetFillMode(Image.FillMethod method, int origin, bool clockwise, bool fill) => FillMethod = method;

        void Refresh()
        {
            UIUtils.AdjustGaugeOrientation(mOrientation, mStrip, this, ValuePercent / 100f);
            if (IsShowPercent) mTextSprite.Text = ((int)ValuePercent) + "%";
        }

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
            if (meta is UEGaugeMeta gm)
            {
                mOrientation = gm.orientation;
                SetGaugeMinMax(gm.gauge_min, gm.gauge_max);
                Value = gm.gauge_value;
            }
        }
    }

    /// <summary>A component that loads another layout file as its only child.</summary>
    public class UEFileNode : UIComponent
    {
        public string FileNodeName { get; private set; }
        public UIComponent FileNodeRoot { get; private set; }

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
            if (meta is UEFileNodeMeta fm && fm.fileName != null)
            {
                FileNodeName = fm.fileName;
                FileNodeRoot = editor.CreateFromFile(fm.fileName);
                if (FileNodeRoot != null) AddChild(FileNodeRoot);
            }
        }
    }

    /// <summary>A scroll pane: the layout's children go into its ScrollablePanel's container.</summary>
    public class UEScrollPan : UIComponent
    {
        readonly ScrollablePanel mPanel;

        public UEScrollPan()
        {
            mPanel = new ScrollablePanel("scroll");
            AddChild(mPanel);
            UETextComponent.XmdsFullSize(mPanel);
        }

        public ScrollablePanel ContainerPanel => mPanel;
        public Rect ScrollRect2D => mPanel.ScrollRect2D;
        public Rect ViewRect2D => new Rect(-mPanel.Container.X, -mPanel.Container.Y, mPanel.Width, mPanel.Height);
        public bool Scrollable { get => mPanel.Scroll.enabled; set => mPanel.Scroll.enabled = value; }
        public bool ShowSlider { get => mPanel.ShowSlider; set => mPanel.ShowSlider = value; }
        public void SetScrollBar(UILayout bar, UILayout thumb) { }

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
        }

        protected override void OnChildAdded(DisplayNode child)
        {
            if (child == mPanel || child.Parent != this) return;
            mPanel.Container.AddChild(child);
        }
    }

    /// <summary>A text box showing attributed text in a scrollable RichTextBox.</summary>
    public class UETextBoxBase : UIComponent
    {
        protected readonly RichTextBox mBox;

        public UETextBoxBase(bool bitmapFont = false)
        {
            mBox = new RichTextBox("textbox", bitmapFont) { Enable = false };
            AddChild(mBox);
            UETextComponent.XmdsFullSize(mBox);
        }

        public RichTextBox TextComponent => mBox;
        public ScrollRectInteractive Scroll => mBox.Scroll;
        public UGUIRichTextLayer RichTextLayer => mBox.RichTextLayer;
        public bool Scrollable { get => mBox.Scrollable; set => mBox.Scrollable = value; }
        public AttributedString AText { get => mBox.AText; set => mBox.AText = value; }
        public virtual string Text { get => mBox.Text; set => mBox.Text = value; }
        public string XmlText { get => mBox.XmlText; set => mBox.XmlText = value; }
        public string UnityRichText { get => mBox.UnityRichText; set => mBox.UnityRichText = value; }
        public int FontSize { get => mBox.FontSize; set => mBox.FontSize = value; }
        public Color FontColor { get => mBox.FontColor; set => mBox.FontColor = value; }

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
            if (meta is UETextComponentMeta tm)
            {
                FontSize = tm.textFontSize;
                FontColor = UIUtils.UInt32_ARGB_To_Color(tm.textColor);
                if (!string.IsNullOrEmpty(tm.text)) Text = tm.text;
            }
        }
    }

    public class UETextBox : UETextBoxBase { public UETextBox(bool bitmapFont = false) : base(bitmapFont) { } }

    public class UETextBoxHtml : UETextBoxBase
    {
        public UETextBoxHtml(bool bitmapFont = false) : base(bitmapFont) { }
        public override string Text { get => base.Text; set => XmlText = value; }
    }

    /// <summary>Base of the rich text components: a RichTextPan filling the component.</summary>
    public class BaseUERichTextBox : UIComponent
    {
        protected readonly RichTextPan mPan;

        public BaseUERichTextBox(bool bitmapFont = false)
        {
            mPan = new RichTextPan(bitmapFont, "richtext") { Enable = false };
            AddChild(mPan);
            UETextComponent.XmdsFullSize(mPan);
        }

        public RichTextPan TextPan => mPan;
        public UGUIRichTextLayer RichTextLayer => mPan.RichTextLayer;
        public AttributedString AText { get => mPan.AText; set => mPan.AText = value; }
        public string XmlText { get => mPan.XmlText; set => mPan.XmlText = value; }
        public string UnityRichText { get => mPan.UnityRichText; set => mPan.UnityRichText = value; }
    }

    public class UERichTextPan : BaseUERichTextBox { public UERichTextPan(bool bitmapFont = false) : base(bitmapFont) { } }

    /// <summary>The input field of a UETextInput, with its text as Text.</summary>
    public class TextInputField : InputField
    {
        public string Text { get => text; set => text = value ?? ""; }
    }

    /// <summary>A text input (a UnityEngine.UI.InputField): Text, a placeholder, value-changed and end-edit events.</summary>
    public class UETextInput : UIComponent
    {
        public delegate void InputValueChangedHandler(DisplayNode sender, string value);

        public InputValueChangedHandler event_ValueChanged, event_endEdit;
        readonly TextInputField mInput;
        readonly TextSprite mTextSprite, mPlaceHolder;

        public UETextInput(string textureName, bool manualDrawText) : this() { }

        public UETextInput()
        {
            Enable = true;
            mTextSprite = new TextSprite("text") { Enable = false };
            mPlaceHolder = new TextSprite("placeholder") { Enable = false };
            AddChild(mTextSprite);
            AddChild(mPlaceHolder);
            UETextComponent.XmdsFullSize(mTextSprite);
            UETextComponent.XmdsFullSize(mPlaceHolder);
            mInput = UnityObject.AddComponent<TextInputField>();
            mInput.textComponent = mTextSprite.Binding;
            mInput.placeholder = mPlaceHolder.Binding;
            mInput.onValueChanged.AddListener(v => { mTextSprite.Text = v; event_ValueChanged?.Invoke(this, v); });
            mInput.onEndEdit.AddListener(v => event_endEdit?.Invoke(this, v));
        }

        public TextInputField Input => mInput;
        public TextSprite TextSprite => mTextSprite;
        public TextSprite PlaceHolder => mPlaceHolder;
        public string Text { get => mInput.text; set { mInput.text = value ?? ""; mTextSprite.Text = value; } }
        public string PlaceHolderText { get => mPlaceHolder.Text; set => mPlaceHolder.Text = value; }
        public int FontSize { get => mTextSprite.FontSize; set { mTextSprite.FontSize = value; mPlaceHolder.FontSize = value; } }
        public Color FontColor { get => mTextSprite.FontColor; set => mTextSprite.FontColor = value; }
        public CommonUI.Data.FontStyle Style { get => mTextSprite.Style; set => mTextSprite.Style = value; }
        public float BorderSize { get; set; }
        public void SetFont(Font font) { mTextSprite.SetFont(font); mPlaceHolder.SetFont(font); }

        protected internal override void DecodeFromMeta(UIEditor editor, UIComponentMeta meta)
        {
            base.DecodeFromMeta(editor, meta);
            if (meta is UETextComponentMeta tm)
            {
                SetFont(editor.CreateFont(tm.textFontName));
                FontSize = tm.textFontSize;
                FontColor = UIUtils.UInt32_ARGB_To_Color(tm.textColor);
                Text = tm.text;
            }
        }
    }

    // ---- the HZ components the game's editor creates ----

    public class HZRoot : UERoot { }

    public class HZCanvas : UECanvas
    {
        public TouchClickHandle TouchClick;
        protected override void OnClick(PointerEventData e) => TouchClick?.Invoke(this);

        public void SetGridLayout(Vector2 cellSize, Vector2 spacing, RectOffset padding, GridLayoutGroup.Constraint constraint, int count)
        {
            var g = UnityObject.GetComponent<GridLayoutGroup>() ?? UnityObject.AddComponent<GridLayoutGroup>();
            g.cellSize = cellSize; g.spacing = spacing; g.padding = padding; g.constraint = constraint; g.constraintCount = count;
        }

        public void SetFlexibleGridLayout(Vector2 cellSize, Vector2 spacing, RectOffset padding) =>
            SetGridLayout(cellSize, spacing, padding, GridLayoutGroup.Constraint.Flexible, 0);

        public void SetContentSizeFitter(ContentSizeFitter.FitMode horizontal, ContentSizeFitter.FitMode vertical)
        {
            var f = UnityObject.GetComponent<ContentSizeFitter>() ?? UnityObject.AddComponent<ContentSizeFitter>();
            f.horizontalFit = horizontal; f.verticalFit = vertical;
        }
    }

    public class HZLabel : UELabel
    {
        public static HZLabel CreateLabel() => new HZLabel();
        public static HZLabel CreateLabel(UETextComponentMeta meta)
        {
            var l = new HZLabel();
            var editor = UIFactory.Instance as UIEditor;
            if (meta != null && editor != null) l.DecodeFromMeta(editor, meta);
            return l;
        }
    }

    public class HZTextButton : UETextButton
    {
        /// <summary>Asked on press; its answer is kept in PressDownAccepted.</summary>
        public delegate bool SetPressDownHandle();

        public SetPressDownHandle SetPressDown;
        public string ClickSound;
        public bool PressDownAccepted { get; private set; } = true;

        public static HZTextButton CreateTextButton() => new HZTextButton();
        public static HZTextButton CreateTextButton(UETextButtonMeta meta)
        {
            var b = new HZTextButton();
            var editor = UIFactory.Instance as UIEditor;
            if (meta != null && editor != null) b.DecodeFromMeta(editor, meta);
            return b;
        }

        public void SetSound(string path) => ClickSound = path;
        public void SetLayout(UILayout layout, UILayout pressLayout) { Layout = layout; LayoutDown = pressLayout; }
        public UnityImage NormalImageText { get; private set; }
        public UnityImage PressImageText { get; private set; }
        public void SetImageText(UnityImage normal, UnityImage press) { NormalImageText = normal; PressImageText = press; }
        public void SetAtlasImageText(CPJAtlas normal, int normalIndex, CPJAtlas press, int pressIndex) =>
            SetImageText(normal?.GetTile(normalIndex) as UnityImage, press?.GetTile(pressIndex) as UnityImage);
        public void SetAtlasImageText(CPJAtlas normal, string normalKey, CPJAtlas press, string pressKey) =>
            SetAtlasImageText(normal, normal?.GetIndexByKey(normalKey) ?? -1, press, press?.GetIndexByKey(pressKey) ?? -1);

        protected override void OnPointerDown(PointerEventData e)
        {
            base.OnPointerDown(e);
            PressDownAccepted = SetPressDown == null || SetPressDown();
        }
    }

    public class HZToggleButton : HZTextButton
    {
        public enum LockState { eNone, eLockSelect, eLockUnSelect }

        public TouchClickHandle Selected;
        bool mChecked;
        LockState mLock;

        public static HZToggleButton CreateToggleButton() => new HZToggleButton();
        public static HZToggleButton CreateToggleButton(UETextButtonMeta meta)
        {
            var b = new HZToggleButton();
            var editor = UIFactory.Instance as UIEditor;
            if (meta != null && editor != null) b.DecodeFromMeta(editor, meta);
            return b;
        }

        /// <summary>A locked button keeps the state its lock gives.</summary>
        public bool IsChecked
        {
            get => mChecked;
            set
            {
                mChecked = mLock == LockState.eLockSelect ? true : mLock == LockState.eLockUnSelect ? false : value;
                ApplyLayout();
            }
        }

        public void SetBtnLockState(LockState state)
        {
            mLock = state;
            IsChecked = mChecked;
        }

        protected override UILayout CurrentLayout => (mChecked || IsPressDown) && LayoutDown != null ? LayoutDown : Layout;

        protected override void OnClick(PointerEventData e)
        {
            if (!Enable || !IsInteractive || Disable) return;
            IsChecked = !IsChecked;
            base.OnClick(e);
            if (mChecked) Selected?.Invoke(this);
        }
    }

    public class HZImageBox : UEImageBox
    {
        public void DestroyMetaContent() => SetContent(null);
    }

    public class HZCheckBox : UECheckBox { }
    public class HZGauge : UEGauge { }
    public class HZFileNode : UEFileNode { }
    public class HZRichTextPan : UERichTextPan { }

    public class HZTextInput : UETextInput
    {
        public TouchClickHandle InputTouchClick;
        protected override void OnClick(PointerEventData e) => InputTouchClick?.Invoke(this);
    }

    /// <summary>
    /// A scroll pane laid out as a grid: Initialize gives the cell size, columns, rows and a template node; each cell is a
    /// clone of the template, set up once by the init handler and filled by the update handler with its column and row.
    /// </summary>
    public class HZScrollPan : UEScrollPan
    {
        public delegate void ScrollPanUpdateHandler(int x, int y, DisplayNode node);
        public delegate void TrusteeshipChildInit(DisplayNode node);

        readonly List<DisplayNode> mCells = new List<DisplayNode>();
        DisplayNode mTemplate;
        ScrollPanUpdateHandler mUpdate;
        TrusteeshipChildInit mInit;
        Vector2 mCellSize;

        public int Columns { get; set; }
        public int Rows { get; set; }

        public void Initialize(float cellWidth, float cellHeight, int columns, int rows, DisplayNode template, ScrollPanUpdateHandler update, TrusteeshipChildInit init)
        {
            mCellSize = new Vector2(cellWidth, cellHeight);
            mTemplate = template;
            mUpdate = update;
            mInit = init;
            if (template != null) template.Visible = false;
            ResetRowsAndColumns(rows, columns);
        }

        public void ResetRowsAndColumns(int rows, int columns)
        {
            Rows = rows;
            Columns = columns;
            int count = Math.Max(0, rows * columns);
            while (mCells.Count > count) { mCells[mCells.Count - 1].Dispose(); mCells.RemoveAt(mCells.Count - 1); }
            while (mCells.Count < count && mTemplate != null)
            {
                var cell = mTemplate.Clone();
                cell.Visible = true;
                ContainerPanel.Container.AddChild(cell);
                mCells.Add(cell);
                mInit?.Invoke(cell);
            }
            ContainerPanel.Container.Size2D = new Vector2(columns * mCellSize.x, rows * mCellSize.y);
            RefreshShowCell();
        }

        public void RefreshShowCell()
        {
            for (int i = 0; i < mCells.Count; i++)
            {
                int x = i % Math.Max(1, Columns), y = i / Math.Max(1, Columns);
                mCells[i].Position2D = new Vector2(x * mCellSize.x, y * mCellSize.y);
                mUpdate?.Invoke(x, y, mCells[i]);
            }
        }

        public bool IsTheFirstItem() => ContainerPanel.Container.Y >= 0 && ContainerPanel.Container.X >= 0;

        public bool IsTheLastItem()
        {
            var c = ContainerPanel.Container;
            return c.Y <= Math.Min(0, ContainerPanel.Height - c.Height) && c.X <= Math.Min(0, ContainerPanel.Width - c.Width);
        }

        public void AddNormalChild(DisplayNode node) => ContainerPanel.Container.AddChild(node);
        public void RemoveNormalChild(DisplayNode node, bool dispose) => ContainerPanel.Container.RemoveChild(node, dispose);
    }

    public class HZTextBox : UETextBox
    {
        public delegate void LinkClickHandler(string link);
        public LinkClickHandler LinkClick;

        /// <summary>Sets XML text, underlining its link runs.</summary>
        public void DecodeAndUnderlineLink(string xml)
        {
            XmlText = xml;
            var a = AText;
            for (int i = 0; i < a.Length; i++) { var attr = a.GetAttribute(i); if (attr?.link != null) attr.underline = true; }
        }

        protected override void OnClick(PointerEventData e)
        {
            if (RichTextLayer.Click(0, 0, out var info)) LinkClick?.Invoke(info.link);
        }
    }

    public class HZTextBoxHtml : UETextBoxHtml
    {
        public delegate void LinkClickHandler(string link);
        public LinkClickHandler LinkClick;

        protected override void OnClick(PointerEventData e)
        {
            if (RichTextLayer.Click(0, 0, out var info)) LinkClick?.Invoke(info.link);
        }
    }
}
