// Stands in for CommonLang.IO: stream interfaces and the resource file reader.
using System.IO;
using UnityEngine;

namespace CommonLang.IO
{
    public interface IInputStream { }
    public interface IOutputStream { }

    /// <summary>
    /// Reads resource text. A path that names an existing file is read as it is; any other path is
    /// taken relative to Root (by default the UI editor's res folder, the root of the game's packed
    /// resources: Application.dataPath + "/../../../GameEditors/UIEdit/res").
    /// </summary>
    public static class Resource
    {
        static string s_root;
        public static string Root
        {
            get { return s_root ?? Application.dataPath + "/../../../GameEditors/UIEdit/res"; }
            set { s_root = value; }
        }

        public static string FullPath(string path)
        {
            if (path.StartsWith("mpq://")) path = path.Substring(6);
            if (path.StartsWith("file://")) path = path.Substring(7);
            if (File.Exists(path)) return path;
            return Path.Combine(Root, path.TrimStart('/', '\\'));
        }

        /// <summary>Whole text of the file, or null when it can't be read.</summary>
        public static string LoadAllText(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string full = FullPath(path);
            return File.Exists(full) ? File.ReadAllText(full) : null;
        }
    }
}
