// Stands in for the maker's CommonUnity3D UGUIEditor library: builds component trees from the UI editor's layout files.
// Layout file (XML, under the editor's root, e.g. GameEditors/UIEdit/res/ui_edit/xml/x.gui.xml): each element is a component,
// its tag the editor class (UERoot, UECanvas, UELabel, UEButton, UEToggleButton, UEImageBox, UECheckBox, UEGauge,
// UEFileNode, UEScrollPan, UETextBox, UETextBoxHtml, UETextInput), attributes name, x, y, w, h, visible, enable,
// text, size, color (ARGB hex), anchor, image, file, min, max, value; an optional <layout style=".." image=".." clip=".." color=".."/> child.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using CommonUI.Cell;
using CommonUI.Cell.Game;
using CommonUI.Data;
using CommonUI.Display.Text;
using CommonUI.Gemo;
using CommonUI.Loader;
using CommonUI_Unity3D.Impl;
using CommonUnity3D.UGUI;
using UnityEngine;

namespace CommonUnity3D.UGUI
{
    /// <summary>Creates fonts, text layers and attributed strings for the display nodes.</summary>
    public class UIFactory
    {
        public static UIFactory Instance { get; private set; } = new UIFactory();

        public Font DefaultFont { get; set; }
        public int DefaultFontBestFitMin { get; set; } = 10;
        public int DefaultFontBestFitMax { get; set; } = 40;
        public Vector2 DefaultCaretSize { get; set; } = new Vector2(2, 20);
        public TextGenerator DefaultTextGenerator { get; } = new TextGenerator();

        public UIFactory() { Instance = this; }

        public virtual Font CreateFont(string fontName) => DefaultFont;

        public virtual UGUIRichTextLayer CreateRichTextLayer(DisplayNode node, bool bitmapFont) => new UGUIRichTextLayer(node);

        public AttributedString DecodeAttributedString(string text, TextAttribute baseAttr) =>
            UIUtils.DecodeXmlText(text, baseAttr);

        /// <summary>Decodes HTML-like text (&lt;font color='ffff0000' size='20'&gt;..&lt;/font&gt;, &lt;br/&gt;) into an attributed string.</summary>
        public AttributedString DecodeAttributedString(XmlNode doc, TextAttribute baseAttr = null)
        {
            var result = new AttributedString();
            if (doc != null) Decode(doc is XmlDocument d ? d.DocumentElement : doc, baseAttr, result);
            return result;
        }

        static void Decode(XmlNode node, TextAttribute attr, AttributedString result)
        {
            if (node == null) return;
            if (node is XmlText || node is XmlCDataSection || node is XmlWhitespace || node is XmlSignificantWhitespace)
            {
                result.Append(node.Value, attr);
                return;
            }
            if (!(node is XmlElement e)) return;
            if (e.Name == "br") { result.Append("\n", attr); return; }
            var a = attr;
            if (e.HasAttribute("color") || e.HasAttribute("size") || e.HasAttribute("link"))
            {
                a = attr != null ? (TextAttribute)attr.Clone() : new TextAttribute(0xFFFFFFFF);
                if (e.HasAttribute("color")) a.fontColor = uint.Parse(e.GetAttribute("color").TrimStart('#'), System.Globalization.NumberStyles.HexNumber);
                if (e.HasAttribute("size")) a.fontSize = float.Parse(e.GetAttribute("size"), System.Globalization.CultureInfo.InvariantCulture);
                if (e.HasAttribute("link")) a.link = e.GetAttribute("link");
            }
            foreach (XmlNode c in e.ChildNodes) Decode(c, a, result);
        }
    }
}

namespace CommonUnity3D.UGUIEditor
{
    /// <summary>A component's background: a colour, an image (cut by ClipSize) or a sprite animation.</summary>
    public class UILayout
    {
        public UILayoutStyle Style { get; private set; }
        public UnityImage ImageSrc { get; private set; }
        public Rectangle2D ImageRegion { get; private set; }
        public int ClipSize { get; private set; }
        public int ClipSize2 { get; private set; }
        public Color FillColor { get; private set; } = Color.white;
        public Color BorderColor { get; private set; } = Color.clear;
        public CSpriteMeta SpriteAnimate { get; private set; }
        public CSpriteController SpriteController { get; private set; }
        public Sprite Sprite { get; private set; }
        public Texture2D MainTexture => ImageSrc?.Texture;
        public Material MainMaterial { get; set; }

        public Vector2 PreferredSize =>
            ImageRegion != null ? new Vector2(ImageRegion.width, ImageRegion.height) : ImageSrc != null ? new Vector2(ImageSrc.Width, ImageSrc.Height) : Vector2.zero;

        public static UILayout CreateUILayoutColor(Color fill, Color border) =>
            new UILayout { Style = UILayoutStyle.COLOR, FillColor = fill, BorderColor = border };

        public static UILayout CreateUILayoutImage(UILayoutStyle style, UnityImage image, int clipSize = 0, Rectangle2D region = null)
        {
            var l = new UILayout { Style = style, ImageSrc = image, ClipSize = clipSize, ClipSize2 = clipSize, ImageRegion = region };
            if (image != null && image.Texture != null)
            {
                var r = region != null ? new Rect(region.x, region.y, region.width, region.height) : new Rect(0, 0, image.Width, image.Height);
                l.Sprite = Sprite.Create(image.Texture, r, new Vector2(0.5f, 0.5f));
            }
            return l;
        }

        public static UILayout CreateUILayoutSprite(CSpriteMeta meta, int anim)
        {
            var c = new CSpriteController(meta);
            c.SetCurrentAnimate(anim);
            return new UILayout { Style = UILayoutStyle.IMAGE_STYLE_ANIMATION, SpriteAnimate = meta, SpriteController = c };
        }
    }

    /// <summary>
    /// Reads layout files (see the top of this file) into metas, caches them by path, and builds component trees from them.
    /// Images are read from the root folder too: a PNG's size comes from its header.
    /// </summary>
    public class UIEditor : UIFactory
    {
        public delegate UIComponent UIComponentCreater(UIComponentMeta meta);

        public static bool GlobalUseBitmapText = true;

        protected readonly Dictionary<string, UIComponentMeta> mMetaMap = new Dictionary<string, UIComponentMeta>();
        protected readonly Dictionary<string, AbstractLoader> mImageMap = new Dictionary<string, AbstractLoader>();
        readonly Dictionary<string, CPJResource> mCPJMap = new Dictionary<string, CPJResource>();

        public UIEditor(string root)
        {
            ResRoot = root;
        }

        public string ResRoot { get; private set; }
        public string Root => ResRoot;

        string FullPath(string path) => Path.Combine(ResRoot ?? "", path ?? "");

        /// <summary>Returns the cached meta of a layout file, reading it on first use; null (with an error logged) if there is no such file.</summary>
        protected UIComponentMeta AddMeta(string path)
        {
            if (path == null) return null;
            if (mMetaMap.TryGetValue(path, out var meta)) return meta;
            string file = FullPath(path);
            if (!File.Exists(file))
            {
                Debug.LogError("UIEditor: layout file not found: " + file);
                return null;
            }
            var doc = new XmlDocument();
            doc.Load(file);
            meta = UIComponentMeta.CreateMeta(doc.DocumentElement.Name);
            meta.DecodeFromXML(doc.DocumentElement);
            mMetaMap[path] = meta;
            return meta;
        }

        public UIComponentMeta GetUIMeta(string path) => AddMeta(path);

        public UIComponent CreateFromFile(string path, UIComponentCreater creater = null)
        {
            var meta = AddMeta(path);
            return meta != null ? CreateFromMeta(meta, creater) : null;
        }

        public UIComponent CreateFromMeta(UIComponentMeta meta, UIComponentCreater creater = null)
        {
            var comp = (creater != null ? creater(meta) : null) ?? CreateComponent(meta);
            comp.Editor = this;
            comp.DecodeFromMeta(this, meta);
            foreach (var childMeta in meta.Childs)
            {
                var child = CreateFromMeta(childMeta, creater);
                if (child != null) comp.AddChild(child);
            }
            comp.DecodeEnd(this, meta);
            return comp;
        }

        protected virtual UIComponent CreateComponent(UIComponentMeta meta)
        {
            switch (meta.ClassName?.Substring(meta.ClassName.LastIndexOf('.') + 1))
            {
                case "UERoot": return new UI.UERoot();
                case "UEButton": return new UI.UETextButton();
                case "UEToggleButton": return new UI.UEToggleButton();
                case "UEImageBox": return new UI.UEImageBox();
                case "UECheckBox": return new UI.UECheckBox();
                case "UELabel": return new UI.UELabel();
                case "UEGauge": return new UI.UEGauge();
                case "UEFileNode": return new UI.UEFileNode();
                case "UEScrollPan": return new UI.UEScrollPan();
                case "UETextBox": return new UI.UETextBox();
                case "UETextBoxHtml": return new UI.UETextBoxHtml();
                case "UETextInput": return new UI.UETextInput();
                default: return new UI.UECanvas();
            }
        }

        public UILayout CreateLayout(UILayoutMeta meta)
        {
            if (meta == null) return null;
            switch (meta.Style)
            {
                case UILayoutStyle.NULL: return null;
                case UILayoutStyle.COLOR:
                    return UILayout.CreateUILayoutColor(UIUtils.UInt32_ARGB_To_Color(unchecked((uint)meta.FillColor)), UIUtils.UInt32_ARGB_To_Color(unchecked((uint)meta.BorderColor)));
                case UILayoutStyle.IMAGE_STYLE_ANIMATION:
                    {
                        var sm = ParseSpriteMeta(meta.SpriteName, out int anim);
                        return sm != null ? UILayout.CreateUILayoutSprite(sm, anim) : new UILayout();
                    }
                default:
                    if (meta.ImageName != null && meta.ImageName.StartsWith("#"))
                    {
                        var img = ParseAtlasTile(meta.ImageName, out Rectangle2D region);
                        return UILayout.CreateUILayoutImage(meta.Style, img, meta.ClipSize, region);
                    }
                    return UILayout.CreateUILayoutImage(meta.Style, GetImage(meta.ImageName), meta.ClipSize);
            }
        }

        /// <summary>Loads an image (cached by name); null if the file is missing.</summary>
        public UnityImage GetImage(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (mImageMap.TryGetValue(name, out var loader) && !loader.IsReleased) return loader.Image;
            string file = FullPath(name);
            if (!File.Exists(file)) return null;
            var bytes = File.ReadAllBytes(file);
            // This stub never loads the file's pixels. It reads only the PNG header: bytes 16 to
            // 19 and 20 to 23 are the big-endian width and height of the IHDR chunk. It then
            // creates a blank Texture2D of that size, so drawing it shows none of the file's
            // content. A real image loader would fill the texture, for example through
            // ImageConversion.LoadImage. A file that fails the partial "PNG" signature check, or
            // is shorter than 24 bytes, gets a 1x1 texture.
            int w = 1, h = 1;
            if (bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            {
                w = (bytes[16] << 24) | (bytes[17] << 16) | (bytes[18] << 8) | bytes[19];
                h = (bytes[20] << 24) | (bytes[21] << 16) | (bytes[22] << 8) | bytes[23];
            }
            var img = new UnityImage(name, new Texture2D(w, h) { name = name });
            mImageMap[name] = new AbstractLoader(name, img);
            return img;
        }

        public void ReleaseTexture(string name)
        {
            if (name != null && mImageMap.TryGetValue(name, out var l)) { l.ReleaseTexture(); mImageMap.Remove(name); }
        }

        public void ReleaseAllTexture()
        {
            foreach (var l in mImageMap.Values) l.ReleaseTexture();
            mImageMap.Clear();
        }

        public void CleanImageMap() => mImageMap.Clear();
        public void CleanMetaMap() => mMetaMap.Clear();

        /// <summary>
        /// A CPJ resource is a text file "&lt;name&gt;.cpj.txt" of lines "atlas &lt;name&gt; &lt;image&gt;", "tile &lt;key&gt; x y w h"
        /// (into the last atlas) and "sprite &lt;name&gt; &lt;anim&gt;:&lt;frames&gt; ...".
        /// </summary>
        public CPJResource GetCPJResource(string name)
        {
            if (name == null) return null;
            if (mCPJMap.TryGetValue(name, out var res)) return res;
            string file = FullPath(name.EndsWith(".cpj.txt") ? name : name + ".cpj.txt");
            if (!File.Exists(file)) return null;
            res = new CPJResource(name);
            CPJAtlas atlas = null;
            foreach (var raw in File.ReadAllLines(file))
            {
                var p = raw.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) continue;
                if (p[0] == "atlas" && p.Length >= 3) res.Atlases[p[1]] = atlas = new CPJAtlas(p[1], GetImage(p[2]));
                else if (p[0] == "tile" && p.Length >= 6 && atlas != null)
                    atlas.AddTile(p[1], new Rectangle2D(float.Parse(p[2]), float.Parse(p[3]), float.Parse(p[4]), float.Parse(p[5])));
                else if (p[0] == "sprite" && p.Length >= 2)
                {
                    var sm = new CSpriteMeta { Name = p[1] };
                    for (int i = 2; i < p.Length; i++)
                    {
                        var kv = p[i].Split(':');
                        sm.AnimateNames.Add(kv[0]);
                        sm.FrameCounts.Add(kv.Length > 1 ? int.Parse(kv[1]) : 1);
                    }
                    res.Sprites[p[1]] = sm;
                }
            }
            mCPJMap[name] = res;
            return res;
        }

        public CPJAtlas GetAtlas(string cpj, string atlas) => GetCPJResource(cpj)?.GetAtlas(atlas);
        public CSpriteMeta GetSpriteMeta(string cpj, string sprite) => GetCPJResource(cpj)?.GetSpriteMeta(sprite);

        /// <summary>"@cpj||sprite|anim" (or "cpj|sprite|anim"): the sprite and its animation index.</summary>
        public CSpriteMeta ParseSpriteMeta(string name, out int anim)
        {
            anim = 0;
            if (string.IsNullOrEmpty(name)) return null;
            var p = name.TrimStart('@').Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length < 2) return null;
            if (p.Length > 2) int.TryParse(p[2], out anim);
            return GetSpriteMeta(p[0], p[1]);
        }

        /// <summary>"#cpj|atlas|key": the atlas image and the tile's region.</summary>
        public UnityImage ParseAtlasTile(string name, out Rectangle2D region)
        {
            region = null;
            if (string.IsNullOrEmpty(name)) return null;
            var p = name.TrimStart('#').Split('|');
            if (p.Length < 3) return null;
            var atlas = GetAtlas(p[0], p[1]);
            if (atlas == null) return null;
            int index = atlas.GetIndexByKey(p[2]);
            region = atlas.GetAtlasRegion(index);
            return atlas.GetTile(index) as UnityImage;
        }

        public Sprite ParseAtlasTile(string name, Vector2 pivot)
        {
            var img = ParseAtlasTile(name, out Rectangle2D region);
            if (img == null || img.Texture == null) return null;
            var r = region != null ? new Rect(region.x, region.y, region.width, region.height) : new Rect(0, 0, img.Width, img.Height);
            return Sprite.Create(img.Texture, r, pivot);
        }

        public ImageSprite ParseImageSpriteFromImage(string name, Vector2 pivot)
        {
            var img = GetImage(name);
            if (img == null) return null;
            var s = new ImageSprite(name);
            s.SetImage(Sprite.Create(img.Texture, new Rect(0, 0, img.Width, img.Height), pivot));
            return s;
        }

        public ImageSprite ParseImageSpriteFromAtlas(string name, Vector2 pivot)
        {
            var sp = ParseAtlasTile(name, pivot);
            if (sp == null) return null;
            var s = new ImageSprite(name);
            s.SetImage(sp);
            return s;
        }

        public ImageFontSprite ParseImageFont(string atlasName, string text)
        {
            var s = new ImageFontSprite(atlasName);
            ParseImageFont(atlasName, text, s.Graphics);
            return s;
        }

        public bool ParseImageFont(string atlasName, string text, ImageFontGraphics graphics)
        {
            if (graphics == null) return false;
            graphics.Text = text;
            graphics.FontAtlas = atlasName;
            return atlasName != null;
        }
    }
}
