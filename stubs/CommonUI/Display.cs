// Stands in for the maker's CommonUI library, CommonUI.Display: font styles, images, vertex data and attributed text.
using System;
using System.Collections.Generic;
using System.Text;

namespace CommonUI.Display
{
    public enum FontStyle { STYLE_PLAIN, STYLE_BOLD, STYLE_ITALIC, STYLE_UNDERLINED, STYLE_BOLD_UNDERLINED, STYLE_ITALIC_UNDERLINED, STYLE_BOLD_ITALIC, STYLE_BOLD_ITALIC_UNDERLINED }

    public enum VertexTopology { TRIANGLES, QUADS, LINES }

    public struct VertexPoint
    {
        public float X, Y, U, V;
        public uint Color;
    }

    /// <summary>An image the renderer would draw: a name and a size.</summary>
    public abstract class Image : IDisposable
    {
        public abstract float Width { get; }
        public abstract float Height { get; }
        public virtual void Dispose() { }
    }

    public class VertexBuffer
    {
        public readonly List<VertexPoint> Vertices = new List<VertexPoint>();
        public readonly List<int> Indices = new List<int>();
    }
}

namespace CommonUI.Display.Text
{
    public enum RichTextAlignment { Left, Center, Right }

    /// <summary>Look of a run of characters: colour (ARGB), size, style, optional link.</summary>
    public class TextAttribute : ICloneable
    {
        public uint fontColor;
        public float fontSize;
        public string link;
        public bool underline;

        public TextAttribute() { }
        public TextAttribute(uint fontColor, float fontSize = 0) { this.fontColor = fontColor; this.fontSize = fontSize; }
        public object Clone() => MemberwiseClone();
    }

    public class RichTextClickInfo
    {
        public string link;
        public TextAttribute attribute;
        public string text;
    }

    /// <summary>Text with one attribute per character.</summary>
    public class AttributedString : ICloneable
    {
        readonly StringBuilder mText = new StringBuilder();
        readonly List<TextAttribute> mAttrs = new List<TextAttribute>();

        public AttributedString() { }
        public AttributedString(string text, TextAttribute attr = null) { Append(text, attr); }

        public int Length => mText.Length;
        public char GetChar(int i) => mText[i];
        public TextAttribute GetAttribute(int i) => i >= 0 && i < mAttrs.Count ? mAttrs[i] : null;

        public AttributedString Append(string text) => Append(text, null);
        public AttributedString Append(string text, TextAttribute attr)
        {
            if (text == null) return this;
            mText.Append(text);
            for (int i = 0; i < text.Length; i++) mAttrs.Add(attr);
            return this;
        }
        public AttributedString Append(AttributedString other)
        {
            mText.Append(other.mText);
            mAttrs.AddRange(other.mAttrs);
            return this;
        }

        public AttributedString AddAttribute(TextAttribute attr, bool replace) => AddAttribute(attr, 0, Length, replace);
        public AttributedString AddAttribute(TextAttribute attr, int start, int count, bool replace)
        {
            for (int i = Math.Max(0, start); i < Math.Min(Length, start + count); i++)
                if (replace || mAttrs[i] == null) mAttrs[i] = attr;
            return this;
        }

        public bool SetAttribute(int start, int count, TextAttribute attr)
        {
            if (start < 0 || start + count > Length) return false;
            AddAttribute(attr, start, count, true);
            return true;
        }

        public AttributedString DeleteString(int start, int count)
        {
            mText.Remove(start, count);
            mAttrs.RemoveRange(start, count);
            return this;
        }

        public AttributedString ClearString()
        {
            mText.Clear();
            mAttrs.Clear();
            return this;
        }

        public object Clone()
        {
            var c = new AttributedString();
            c.mText.Append(mText);
            c.mAttrs.AddRange(mAttrs);
            return c;
        }

        public override string ToString() => mText.ToString();
        public override int GetHashCode() => mText.ToString().GetHashCode();
    }

    /// <summary>Lays out an attributed string: the content size follows the text (one line per '\n').</summary>
    public abstract class BaseRichTextLayer
    {
        protected AttributedString mText = new AttributedString();
        public float Width { get; set; }
        public float DefaultFontSize = 20;
        public bool UseBitmapFont { get; set; }
        public bool EnableMultiline { get; private set; } = true;

        public void SetEnableMultiline(bool enable) { EnableMultiline = enable; }
        public void SetWidth(float width) { Width = width; }

        /// <summary>The link run under a point of the laid out text, if any (the first linked run here).</summary>
        public bool Click(float x, float y, out RichTextClickInfo info)
        {
            info = null;
            for (int i = 0; i < mText.Length; i++)
            {
                var a = mText.GetAttribute(i);
                if (a?.link != null) { info = new RichTextClickInfo { link = a.link, attribute = a, text = mText.ToString() }; return true; }
            }
            return false;
        }

        public AttributedString GetAttributedString() => mText;
        public void SetString(AttributedString text) { mText = text ?? new AttributedString(); }
        public void SetString(string text) { mText = new AttributedString(text); }
        public string ToPlainText() => mText.ToString();

        float CharSize(int i) { var a = mText.GetAttribute(i); return a != null && a.fontSize > 0 ? a.fontSize : DefaultFontSize; }

        public float ContentWidth
        {
            get
            {
                float max = 0, cur = 0;
                for (int i = 0; i < mText.Length; i++)
                {
                    if (mText.GetChar(i) == '\n') { cur = 0; continue; }
                    cur += CharSize(i);
                    if (EnableMultiline && Width > 0 && cur > Width) cur = CharSize(i);
                    max = Math.Max(max, cur);
                }
                return max;
            }
        }

        public float ContentHeight
        {
            get
            {
                if (mText.Length == 0) return 0;
                float h = 0, line = 0, cur = 0;
                for (int i = 0; i < mText.Length; i++)
                {
                    if (mText.GetChar(i) == '\n') { h += line > 0 ? line : DefaultFontSize; line = 0; cur = 0; continue; }
                    cur += CharSize(i);
                    if (EnableMultiline && Width > 0 && cur > Width) { h += line; line = 0; cur = CharSize(i); }
                    line = Math.Max(line, CharSize(i));
                }
                return h + line;
            }
        }
    }

    public static class RichTextLayer
    {
        public static string DefaultImageRoot = "";
    }
}
