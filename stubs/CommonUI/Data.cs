// Stands in for the maker's CommonUI library, CommonUI.Data: layout metadata read from the UI editor's layout files.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace CommonUI.Data
{
    public enum ImageAnchor
    {
        L_T, C_T, R_T, L_C, C_C, R_C, L_B, C_B, R_B,
        TopLeft = L_T, TopCenter = C_T, TopRight = R_T, MiddleLeft = L_C, MiddleCenter = C_C, Center = C_C, center = C_C,
        MiddleRight = R_C, BottomLeft = L_B, BottomCenter = C_B, BottomRight = R_B,
        CenterUperLeft = L_T, CenterLowerLeft = L_B, CenterLowerRight = R_B,
    }

    public enum TextAnchor
    {
        L_T, C_T, R_T, L_C, C_C, R_C, L_B, C_B, R_B,
        MIDDLE_LEFT = L_C, MiddleCenter = C_C,
    }

    [System.Flags]
    public enum Anchor
    {
        NONE = 0, ANCHOR_HCENTER = 1, ANCHOR_VCENTER = 2, ANCHOR_LEFT = 4, ANCHOR_RIGHT = 8, ANCHOR_TOP = 16, ANCHOR_BOTTOM = 32,
    }

    public enum TextBorderCount
    {
        Null, Border, Border_4, Shadow,
        Shadow_L_T, Shadow_C_T, Shadow_R_T, Shadow_L_C, Shadow_C_C, Shadow_R_C, Shadow_L_B, Shadow_C_B, Shadow_R_B,
    }

    public enum FontStyle { STYLE_PLAIN, STYLE_BOLD, STYLE_ITALIC, STYLE_UNDERLINED, STYLE_BOLD_UNDERLINED, STYLE_ITALIC_UNDERLINED, STYLE_BOLD_ITALIC, STYLE_BOLD_ITALIC_UNDERLINED }

    public enum GaugeOrientation { LEFT_2_RIGHT, RIGHT_2_LEFT, TOP_2_BOTTOM, BOTTOM_2_TOP }

    public enum UIAnchor { NONE = 0, L_T, C_T, R_T, L_C, C_C, R_C, L_B, C_B, R_B }

    public enum UILayoutStyle
    {
        NULL, COLOR, IMAGE_STYLE_ALL_8, IMAGE_STYLE_ALL_9, IMAGE_STYLE_H_012, IMAGE_STYLE_V_036, IMAGE_STYLE_HLM, IMAGE_STYLE_VTM,
        IMAGE_STYLE_BACK_4, IMAGE_STYLE_BACK_4_CENTER, IMAGE_STYLE_BASE_ON_WIDTH_AND_HEIGHT_FIT, IMAGE_STRETCHED, IMAGE_STYLE_EDGE,
        IMAGE_STYLE_ANIMATION, SPRITE, ENABLE,
    }

    /// <summary>How a component's background is drawn: a colour, an image cut by ClipSize, or a sprite animation.</summary>
    public class UILayoutMeta
    {
        public UILayoutStyle Style = UILayoutStyle.NULL;
        public string ImageName;
        public string SpriteName;
        public int ClipSize;
        public int FillColor = -1;
        public int BorderColor;

        public static UILayoutMeta FromXml(XmlElement e)
        {
            if (e == null) return null;
            var m = new UILayoutMeta();
            if (System.Enum.TryParse(e.GetAttribute("style"), true, out UILayoutStyle s)) m.Style = s;
            m.ImageName = NullIfEmpty(e.GetAttribute("image"));
            m.SpriteName = NullIfEmpty(e.GetAttribute("sprite"));
            int.TryParse(e.GetAttribute("clip"), out m.ClipSize);
            if (e.HasAttribute("color")) m.FillColor = unchecked((int)uint.Parse(e.GetAttribute("color"), NumberStyles.HexNumber));
            return m;
        }

        internal static string NullIfEmpty(string s) => string.IsNullOrEmpty(s) ? null : s;
    }

    /// <summary>One node of a layout file: its editor class, name, bounds, flags, attributes and children.</summary>
    public class UIComponentMeta
    {
        public string ClassName;
        public string EditorName;
        public float X, Y, Width, Height;
        public bool Visible = true, Enable = true, EnableChilds = true;
        public string UserData;
        public int UserTag;
        public string Attributes;
        public UIAnchor EditorAnchor;
        public UILayoutMeta Layout, DisableLayout;
        public UIComponentMeta Parent;
        public List<UIComponentMeta> Childs = new List<UIComponentMeta>();
        readonly Dictionary<string, string> mAttributes = new Dictionary<string, string>();

        public string GetAttribute(string key) => mAttributes.TryGetValue(key, out var v) ? v : null;

        public CommonLang.Properties GetAttributsMap()
        {
            var p = new CommonLang.Properties();
            foreach (var kv in mAttributes) p[kv.Key] = kv.Value;
            return p;
        }

        // The layouts are read from XML; the binary form is not used, so these stream nothing.
        public virtual void WriteExternal(CommonLang.IO.IOutputStream output) { }
        public virtual void ReadExternal(CommonLang.IO.IInputStream input) { }

        /// <summary>Reads the element's attributes (name, x, y, w, h, visible, enable, ...) and its child elements.</summary>
        public virtual void DecodeFromXML(XmlNode node)
        {
            var e = (XmlElement)node;
            ClassName = e.Name.Contains(".") ? e.Name : "com.g2d.studio.ui.edit.gui." + e.Name;
            foreach (XmlAttribute a in e.Attributes) mAttributes[a.Name] = a.Value;
            EditorName = e.GetAttribute("name");
            X = Num(e, "x"); Y = Num(e, "y"); Width = Num(e, "w"); Height = Num(e, "h");
            Visible = e.GetAttribute("visible") != "false";
            Enable = e.GetAttribute("enable") != "false";
            EnableChilds = e.GetAttribute("enable_childs") != "false";
            UserData = UILayoutMeta.NullIfEmpty(e.GetAttribute("userdata"));
            int.TryParse(e.GetAttribute("usertag"), out UserTag);
            Attributes = UILayoutMeta.NullIfEmpty(e.GetAttribute("attributes"));
            foreach (XmlNode c in e.ChildNodes)
            {
                if (!(c is XmlElement ce)) continue;
                if (ce.Name == "layout") Layout = UILayoutMeta.FromXml(ce);
                else if (ce.Name == "disable_layout") DisableLayout = UILayoutMeta.FromXml(ce);
                else
                {
                    var child = CreateMeta(ce.Name);
                    child.Parent = this;
                    child.DecodeFromXML(ce);
                    Childs.Add(child);
                }
            }
            if (Layout == null && e.HasAttribute("image")) Layout = UILayoutMeta.FromXml(e);
        }

        public static UIComponentMeta CreateMeta(string className)
        {
            switch (className)
            {
                case "UELabel": return new UELabelMeta();
                case "UEButton": case "UEToggleButton": return new UETextButtonMeta();
                case "UETextInput": case "UECheckBox": return new UETextComponentMeta();
                case "UETextBox": case "UETextBoxHtml": return new UETextBoxMeta();
                case "UEGauge": return new UEGaugeMeta();
                case "UEImageBox": return new UEImageBoxMeta();
                case "UEFileNode": return new UEFileNodeMeta();
                default: return new UIComponentMeta();
            }
        }

        internal static float Num(XmlElement e, string k) =>
            float.TryParse(e.GetAttribute(k), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0;
        internal static uint Argb(XmlElement e, string k, uint def) =>
            e.HasAttribute(k) ? uint.Parse(e.GetAttribute(k), NumberStyles.HexNumber) : def;
    }

    public class UETextComponentMeta : UIComponentMeta
    {
        public string text = "";
        public string textFontName;
        public int textFontSize = 20;
        public uint textColor = 0xFFFFFFFF;
        public uint textBorderColor;
        public float textBorderAlpha;
        public FontStyle textFontStyle;
        public TextAnchor text_anchor = TextAnchor.L_T;
        public float text_offset_x, text_offset_y;
        public string ImageFont;

        public override void DecodeFromXML(XmlNode node)
        {
            base.DecodeFromXML(node);
            var e = (XmlElement)node;
            text = e.GetAttribute("text");
            textFontName = UILayoutMeta.NullIfEmpty(e.GetAttribute("font"));
            if (e.HasAttribute("size")) textFontSize = (int)Num(e, "size");
            textColor = Argb(e, "color", textColor);
            textBorderColor = Argb(e, "border_color", 0);
            if (System.Enum.TryParse(e.GetAttribute("anchor"), true, out TextAnchor a)) text_anchor = a;
            ImageFont = UILayoutMeta.NullIfEmpty(e.GetAttribute("image_font"));
        }
    }

    public class UELabelMeta : UETextComponentMeta { }

    public class UETextButtonMeta : UETextComponentMeta
    {
        public string textDown;
        public uint focuseTextColor = 0xFFFFFFFF;
        public UILayoutMeta LayoutDown;

        public override void DecodeFromXML(XmlNode node)
        {
            base.DecodeFromXML(node);
            var e = (XmlElement)node;
            textDown = UILayoutMeta.NullIfEmpty(e.GetAttribute("text_down"));
            foreach (XmlNode c in e.ChildNodes) if (c is XmlElement ce && ce.Name == "layout_down") LayoutDown = UILayoutMeta.FromXml(ce);
        }
    }

    public class UETextBoxMeta : UETextComponentMeta { }

    public class UEImageBoxMeta : UIComponentMeta
    {
        public string imagePath;
        public override void DecodeFromXML(XmlNode node) { base.DecodeFromXML(node); imagePath = UILayoutMeta.NullIfEmpty(((XmlElement)node).GetAttribute("image")); }
    }

    public class UEGaugeMeta : UIComponentMeta
    {
        public double gauge_min, gauge_max = 100, gauge_value;
        public GaugeOrientation orientation;
        public override void DecodeFromXML(XmlNode node)
        {
            base.DecodeFromXML(node);
            var e = (XmlElement)node;
            if (e.HasAttribute("max")) gauge_max = Num(e, "max");
            gauge_min = Num(e, "min"); gauge_value = Num(e, "value");
        }
    }

    public class UEFileNodeMeta : UIComponentMeta
    {
        public string fileName;
        public override void DecodeFromXML(XmlNode node) { base.DecodeFromXML(node); fileName = UILayoutMeta.NullIfEmpty(((XmlElement)node).GetAttribute("file")); }
    }
}
