// Stands in for CommonLang.Xml: XML text helpers.
using System.Text.RegularExpressions;
using System.Xml;

namespace CommonLang.Xml
{
    public static class XmlUtil
    {
        static readonly Regex s_tag = new Regex("<[^>]+>");
        static readonly Regex s_bareAttr = new Regex("(\\w+)\\s*=\\s*([^\"'\\s>]+)");

        /// <summary>Parses markup; attribute values written without quotes (size= 20) are accepted.</summary>
        public static XmlDocument FromString(string text)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(text);
            }
            catch (XmlException)
            {
                doc.LoadXml(s_tag.Replace(text, m => s_bareAttr.Replace(m.Value, "$1=\"$2\"")));
            }
            return doc;
        }
    }
}
