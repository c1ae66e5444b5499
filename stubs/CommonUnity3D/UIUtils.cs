// Stands in for the maker's CommonUnity3D UGUI library: conversions between editor and Unity values, anchoring, vertices.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using CommonUI.Data;
using CommonUI.Display.Text;
using CommonUI.Gemo;
using CommonUI_Unity3D.Impl;
using UnityEngine;
using UnityEngine.UI;
using TextAnchor = CommonUI.Data.TextAnchor;
using FontStyle = CommonUI.Data.FontStyle;

namespace CommonUnity3D.UGUI
{
    public static class UIUtils
    {
        public static Color UInt32_ARGB_To_Color(uint v) =>
            new Color(((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f, ((v >> 24) & 0xFF) / 255f);

        public static Color UInt32_RGBA_To_Color(uint v) =>
            new Color(((v >> 24) & 0xFF) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);

        public static uint Color_To_UInt32_RGBA(Color c) =>
            ((uint)Mathf.RoundToInt(c.r * 255) << 24) | ((uint)Mathf.RoundToInt(c.g * 255) << 16) | ((uint)Mathf.RoundToInt(c.b * 255) << 8) | (uint)Mathf.RoundToInt(c.a * 255);

        public static Color HexArgbToColor(string hex) =>
            UInt32_ARGB_To_Color(uint.Parse(hex.TrimStart('#').Replace("0x", ""), NumberStyles.HexNumber));

        public static TextBorderCount ToTextShadowCount(Vector2 offset)
        {
            if (offset == Vector2.zero) return TextBorderCount.Null;
            int col = offset.x < 0 ? 0 : offset.x == 0 ? 1 : 2, row = offset.y < 0 ? 0 : offset.y == 0 ? 1 : 2;
            return TextBorderCount.Shadow_L_T + row * 3 + col;
        }

        public static Vector2 ToTextBorderOffset(TextBorderCount count)
        {
            if (count < TextBorderCount.Shadow_L_T) return count == TextBorderCount.Null ? Vector2.zero : Vector2.one;
            int i = count - TextBorderCount.Shadow_L_T;
            return new Vector2(i % 3 - 1, i / 3 - 1);
        }

        public static UnityEngine.TextAnchor ToUnityAnchor(TextAnchor a)
        {
            switch (a)
            {
                case TextAnchor.L_T: return UnityEngine.TextAnchor.UpperLeft;
                case TextAnchor.C_T: return UnityEngine.TextAnchor.UpperCenter;
                case TextAnchor.R_T: return UnityEngine.TextAnchor.UpperRight;
                case TextAnchor.L_C: return UnityEngine.TextAnchor.MiddleLeft;
                case TextAnchor.C_C: return UnityEngine.TextAnchor.MiddleCenter;
                case TextAnchor.R_C: return UnityEngine.TextAnchor.MiddleRight;
                case TextAnchor.L_B: return UnityEngine.TextAnchor.LowerLeft;
                case TextAnchor.C_B: return UnityEngine.TextAnchor.LowerCenter;
                default: return UnityEngine.TextAnchor.LowerRight;
            }
        }

        public static TextAnchor ToTextAnchor(RichTextAlignment a) =>
            a == RichTextAlignment.Center ? TextAnchor.C_T : a == RichTextAlignment.Right ? TextAnchor.R_T : TextAnchor.L_T;

        public static RichTextAlignment ToRichTextAnchor(TextAnchor a)
        {
            int col = (int)a % 3;
            return col == 1 ? RichTextAlignment.Center : col == 2 ? RichTextAlignment.Right : RichTextAlignment.Left;
        }

        public static CommonUI.Display.FontStyle ToTextLayerFontStyle(FontStyle s, bool autoSize) => (CommonUI.Display.FontStyle)(int)s;

        public static FontStyle ToFontStyle(CommonUI.Display.FontStyle s, out bool autoSize)
        {
            autoSize = false;
            return (FontStyle)(int)s;
        }

        internal static int ToUnityFontStyle(FontStyle s)
        {
            bool bold = s == FontStyle.STYLE_BOLD || s == FontStyle.STYLE_BOLD_UNDERLINED || s == FontStyle.STYLE_BOLD_ITALIC || s == FontStyle.STYLE_BOLD_ITALIC_UNDERLINED;
            bool italic = s == FontStyle.STYLE_ITALIC || s == FontStyle.STYLE_ITALIC_UNDERLINED || s == FontStyle.STYLE_BOLD_ITALIC || s == FontStyle.STYLE_BOLD_ITALIC_UNDERLINED;
            return (bold ? 1 : 0) + (italic ? 2 : 0);
        }

        /// <summary>Moves rect.position to the anchor point inside a box of parentSize (column from the anchor's X, row from its Y).</summary>
        public static void AdjustAnchor(ImageAnchor anchor, Vector2 parentSize, ref Rect rect)
        {
            int i = (int)anchor;
            rect.position = new Vector2(parentSize.x * (i % 3) * 0.5f, parentSize.y * (i / 3) * 0.5f);
        }

        public static void AdjustAnchor(TextAnchor anchor, Vector2 parentSize, ref Rect rect) => AdjustAnchor((ImageAnchor)(int)anchor, parentSize, ref rect);

        /// <summary>Places child inside parent so that the same anchor points of both meet, shifted by offset.</summary>
        public static void AdjustAnchor(ImageAnchor anchor, DisplayNode parent, DisplayNode child, Vector2 offset)
        {
            if (parent == null || child == null) return;
            int i = (int)anchor;
            float fx = (i % 3) * 0.5f, fy = (i / 3) * 0.5f;
            child.Position2D = new Vector2((parent.Width - child.Width) * fx, (parent.Height - child.Height) * fy) + offset;
        }

        public static void AdjustAnchor(TextAnchor anchor, DisplayNode parent, DisplayNode child, Vector2 offset) => AdjustAnchor((ImageAnchor)(int)anchor, parent, child, offset);

        /// <summary>Sizes the strip inside its gauge for a fill ratio (0..1) in the given direction.</summary>
        public static void AdjustGaugeOrientation(GaugeOrientation o, DisplayNode strip, DisplayNode gauge, float ratio)
        {
            if (strip == null || gauge == null) return;
            ratio = Mathf.Clamp01(ratio);
            float w = gauge.Width, h = gauge.Height;
            switch (o)
            {
                case GaugeOrientation.LEFT_2_RIGHT: strip.Bounds2D = new Rect(0, 0, w * ratio, h); break;
                case GaugeOrientation.RIGHT_2_LEFT: strip.Bounds2D = new Rect(w * (1 - ratio), 0, w * ratio, h); break;
                case GaugeOrientation.TOP_2_BOTTOM: strip.Bounds2D = new Rect(0, 0, w, h * ratio); break;
                default: strip.Bounds2D = new Rect(0, h * (1 - ratio), w, h * ratio); break;
            }
        }

        public static Sprite CreateSprite(UnityImage img, Rectangle2D r, Vector2 pivot) =>
            CreateSprite(img, new Rect(r.x, r.y, r.width, r.height), pivot);

        public static Sprite CreateSprite(UnityImage img, Rect r, Vector2 pivot) =>
            img?.Texture != null ? Sprite.Create(img.Texture, r, pivot) : null;

        public static Sprite CreateSprite(UnityImage img, Rect r, Vector2 pivot, float ppu, uint extrude, SpriteMeshType mesh, Vector4 border) =>
            img?.Texture != null ? Sprite.Create(img.Texture, r, pivot, ppu, extrude, mesh, border) : null;

        public static Sprite CreateSprite(UnityImage img, Rectangle2D r, Vector2 pivot, float ppu, uint extrude, SpriteMeshType mesh, Vector4 border) =>
            CreateSprite(img, new Rect(r.x, r.y, r.width, r.height), pivot, ppu, extrude, mesh, border);

        public static UIVertex CreateVertex(UnityImage img, Color color, float vx, float vy, float tx, float ty)
        {
            var v = CreateVertexColor(color, vx, vy);
            v.uv0 = img != null && img.Width > 0 ? new Vector2(tx / img.Width, 1 - ty / img.Height) : new Vector2(tx, ty);
            return v;
        }

        public static UIVertex CreateVertexColor(Color color, float vx, float vy)
        {
            var v = UIVertex.simpleVert;
            v.position = new Vector3(vx, -vy, 0);
            v.color = color;
            return v;
        }

        public static UIVertex[] CreateVertexQuard(UnityImage img, Color color, float w, float h, float tx, float ty, float tw, float th) => new[]
        {
            CreateVertex(img, color, 0, 0, tx, ty), CreateVertex(img, color, w, 0, tx + tw, ty),
            CreateVertex(img, color, w, h, tx + tw, ty + th), CreateVertex(img, color, 0, h, tx, ty + th),
        };

        public static void CreateVertexQuard(UnityImage img, Color color, float w, float h, float tx, float ty, float tw, float th, VertexHelper vh) =>
            vh.AddUIVertexQuad(CreateVertexQuard(img, color, w, h, tx, ty, tw, th));

        public static void CreateVertexQuard(UnityImage img, Color color, float w, float h, float tx, float ty, float tw, float th, List<UIVertex> list) =>
            list.AddRange(CreateVertexQuard(img, color, w, h, tx, ty, tw, th));

        public static UIVertex[] CreateVertexQuardColor(Color color, float w, float h, float x, float y) => new[]
        {
            CreateVertexColor(color, x, y), CreateVertexColor(color, x + w, y), CreateVertexColor(color, x + w, y + h), CreateVertexColor(color, x, y + h),
        };

        public static void CreateVertexQuardColor(Color color, float w, float h, float x, float y, VertexHelper vh) => vh.AddUIVertexQuad(CreateVertexQuardColor(color, w, h, x, y));
        public static void CreateVertexQuardColor(Color color, float w, float h, float x, float y, List<UIVertex> list) => list.AddRange(CreateVertexQuardColor(color, w, h, x, y));

        /// <summary>Unity rich text (&lt;color=#rrggbb&gt;, &lt;size=n&gt;, &lt;b&gt;, &lt;i&gt;) to the XML text form (&lt;font color='aarrggbb' size='n'&gt;).</summary>
        public static string UnityRichTextToXmlText(string s)
        {
            if (s == null) return null;
            s = System.Security.SecurityElement.Escape(s);
            s = Regex.Replace(s, "&lt;color=#?([0-9a-fA-F]{6})([0-9a-fA-F]{2})?&gt;", m => "<font color='" + (m.Groups[2].Success ? m.Groups[2].Value : "ff") + m.Groups[1].Value + "'>");
            s = Regex.Replace(s, "&lt;size=([0-9]+)&gt;", "<font size='$1'>");
            s = Regex.Replace(s, "&lt;/(color|size)&gt;", "</font>");
            s = Regex.Replace(s, "&lt;/?[bi]&gt;", "");
            return "<font>" + s.Replace("\n", "<br/>") + "</font>";
        }

        /// <summary>Decodes XML text (or plain text when it is not XML) into an attributed string.</summary>
        public static AttributedString DecodeXmlText(string xml, TextAttribute baseAttr = null)
        {
            if (string.IsNullOrEmpty(xml)) return new AttributedString();
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml("<font>" + xml + "</font>");
                return UIFactory.Instance.DecodeAttributedString(doc, baseAttr);
            }
            catch (XmlException)
            {
                return new AttributedString(xml);
            }
        }
    }

    /// <summary>A vertex list with indices and a transform stack, as the text/image layers fill it.</summary>
    public class UIVertexBuffer : IDisposable
    {
        readonly List<UIVertex> mVertices;
        readonly List<int> mIndices = new List<int>();
        // 2D affine transform x' = a*x + c*y + tx, y' = b*x + d*y + ty, in editor coordinates.
        struct Affine { public float a, b, c, d, tx, ty; }
        static readonly Affine Identity = new Affine { a = 1, d = 1 };
        readonly Stack<Affine> mStack = new Stack<Affine>();
        Affine mMatrix = Identity;

        void Concat(Affine m)
        {
            var o = mMatrix;
            mMatrix = new Affine
            {
                a = o.a * m.a + o.c * m.b, b = o.b * m.a + o.d * m.b,
                c = o.a * m.c + o.c * m.d, d = o.b * m.c + o.d * m.d,
                tx = o.a * m.tx + o.c * m.ty + o.tx, ty = o.b * m.tx + o.d * m.ty + o.ty,
            };
        }

        public UIVertexBuffer() : this(new List<UIVertex>()) { }
        UIVertexBuffer(List<UIVertex> list) { mVertices = list; }

        public static UIVertexBuffer AllocAutoRelease(List<UIVertex> list) => new UIVertexBuffer(list ?? new List<UIVertex>());

        public Color BlendColor { get; set; } = Color.white;
        public int Count { get => mVertices.Count; set { if (value < mVertices.Count) mVertices.RemoveRange(value, mVertices.Count - value); while (mVertices.Count < value) mVertices.Add(UIVertex.simpleVert); } }
        public int IndicesCount => mIndices.Count;
        public List<UIVertex> VBO => mVertices;

        public void Append(CommonUI.Display.VertexBuffer other)
        {
            int b = mVertices.Count;
            foreach (var p in other.Vertices) Append(p.X, p.Y, p.Color, p.U, p.V);
            foreach (var i in other.Indices) mIndices.Add(b + i);
        }

        public void Append(CommonUI.Display.VertexPoint p) => Append(p.X, p.Y, p.Color, p.U, p.V);

        public void Append(float x, float y, uint argb, float u, float v)
        {
            var vert = UIVertex.simpleVert;
            vert.position = new Vector3(mMatrix.a * x + mMatrix.c * y + mMatrix.tx, -(mMatrix.b * x + mMatrix.d * y + mMatrix.ty), 0);
            vert.color = UIUtils.UInt32_ARGB_To_Color(argb) * BlendColor;
            vert.uv0 = new Vector2(u, v);
            mVertices.Add(vert);
        }

        public void AddIndicesTrangle(int a, int b, int c) { mIndices.Add(a); mIndices.Add(b); mIndices.Add(c); }
        public void AddIndicesQuard(int a, int b, int c, int d) { AddIndicesTrangle(a, b, c); AddIndicesTrangle(c, d, a); }
        public void SetIndices(int[] indices, CommonUI.Display.VertexTopology topology) { mIndices.Clear(); mIndices.AddRange(indices); }

        /// <summary>Takes the first count entries of indices.</summary>
        public void SetIndices(int count, int[] indices) { mIndices.Clear(); for (int i = 0; i < Math.Min(count, indices.Length); i++) mIndices.Add(indices[i]); }

        public void GetVertex(int i, out CommonUI.Display.VertexPoint p)
        {
            var v = mVertices[i];
            p = new CommonUI.Display.VertexPoint { X = v.position.x, Y = -v.position.y, U = v.uv0.x, V = v.uv0.y, Color = UIUtils.Color_To_UInt32_RGBA(v.color) };
        }

        public void SetVertex(int i, CommonUI.Display.VertexPoint p)
        {
            var v = mVertices[i];
            v.position = new Vector3(p.X, -p.Y, 0); v.uv0 = new Vector2(p.U, p.V); v.color = UIUtils.UInt32_RGBA_To_Color(p.Color);
            mVertices[i] = v;
        }

        public void SetColor(int i, uint rgba) { var v = mVertices[i]; v.color = UIUtils.UInt32_RGBA_To_Color(rgba); mVertices[i] = v; }
        public void SetPosition(int i, float x, float y) { var v = mVertices[i]; v.position = new Vector3(x, -y, 0); mVertices[i] = v; }
        public void SetTexCoords(int i, float u, float v) { var vert = mVertices[i]; vert.uv0 = new Vector2(u, v); mVertices[i] = vert; }

        public void pushTransform() => mStack.Push(mMatrix);
        public void popTransform() { if (mStack.Count > 0) mMatrix = mStack.Pop(); }
        public void translate(float x, float y) => Concat(new Affine { a = 1, d = 1, tx = x, ty = y });
        public void scale(float x, float y) => Concat(new Affine { a = x, d = y });
        public void rotate(float degrees)
        {
            float r = degrees * Mathf.Deg2Rad, cos = Mathf.Cos(r), sin = Mathf.Sin(r);
            Concat(new Affine { a = cos, b = sin, c = -sin, d = cos });
        }

        public void Optimize() { }
        public void Clear() { mVertices.Clear(); mIndices.Clear(); mStack.Clear(); mMatrix = Identity; }
        public void Dispose() => Clear();
    }
}
