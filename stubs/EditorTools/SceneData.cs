// Stand-in for the scene editor tools' scene data file: a binary list of the scene's common resources (int32 count, then strings).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EditorTools
{
    public class SceneData
    {
        public readonly List<string> CommonRes = new List<string>();
        public string GetCommonResList() => string.Join(",", CommonRes);
    }

    public static class SceneDataParser
    {
        /// The scene data in the stream, or null when it is not one.
        public static SceneData ParserSceneDataByBinary(Stream stream)
        {
            try
            {
                using (var r = new BinaryReader(stream, Encoding.UTF8))
                {
                    int n = r.ReadInt32();
                    if (n < 0) return null;
                    var d = new SceneData();
                    for (int i = 0; i < n; i++) d.CommonRes.Add(r.ReadString());
                    return d;
                }
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }
    }
}
