// Stands in for CommonLang.Properties: "key = value" text as a string map, with field binding.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text;
using CommonLang.IO;

namespace CommonLang
{
    /// <summary>
    /// Lines read "key{split}value" (split defaults to "="); blank lines and lines starting with
    /// '#' or "//" are skipped, keys and values are trimmed, a later key replaces an earlier one.
    /// </summary>
    public class Properties : HashMap<string, string>
    {
        const string DefaultSplit = "=";
        const BindingFlags Inst = BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags Stat = BindingFlags.Public | BindingFlags.Static;

        static string Split(string split) { return string.IsNullOrEmpty(split) ? DefaultSplit : split; }

        /// <summary>Reads a resource file (see Resource.LoadAllText); null when it can't be read.</summary>
        public static Properties LoadFromResource(string path, string split = DefaultSplit)
        {
            string text = Resource.LoadAllText(path);
            if (text == null) return null;
            Properties p = new Properties();
            p.ParseText(text, split);
            return p;
        }

        public void AddAll(NameValueCollection p)
        {
            foreach (string key in p.AllKeys) if (key != null) this[key] = p[key];
        }

        /// <summary>Returns how many lines gave an entry.</summary>
        public int ParseText(string text, string split = DefaultSplit)
        {
            if (text == null) return 0;
            return ParseLines(text.Split('\n'), split);
        }

        public int ParseLines(string[] lines, string split = DefaultSplit)
        {
            int count = 0;
            if (lines == null) return 0;
            foreach (string line in lines) if (ParseLine(line, split)) count++;
            return count;
        }

        public bool ParseLine(string line, string split = DefaultSplit)
        {
            if (line == null) return false;
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#") || line.StartsWith("//")) return false;
            int i = line.IndexOf(Split(split), StringComparison.Ordinal);
            if (i <= 0) return false;
            this[line.Substring(0, i).Trim()] = line.Substring(i + Split(split).Length).Trim();
            return true;
        }

        public string ToParseString(string split = DefaultSplit)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var kv in this) sb.Append(kv.Key).Append(Split(split)).Append(kv.Value).Append('\n');
            return sb.ToString();
        }

        /// <summary>Entries whose key starts with prefix, with the prefix taken off.</summary>
        public Properties SubProperties(string prefix)
        {
            Properties p = new Properties();
            foreach (var kv in this)
                if (kv.Key.StartsWith(prefix, StringComparison.Ordinal)) p[kv.Key.Substring(prefix.Length)] = kv.Value;
            return p;
        }

        /// <summary>Sets the public fields and properties of o whose names are keys here.</summary>
        public void LoadFields(object o) { if (o != null) Load(o.GetType(), o, Inst); }
        public void SaveFields(object o) { if (o != null) Save(o.GetType(), o, Inst); }
        public void LoadStaticFields(Type clazz) { Load(clazz, null, Stat); }
        public void SaveStaticFields(Type clazz) { Save(clazz, null, Stat); }

        public static void SaveStaticFieldsToFile(string filePath, Type clazz)
        {
            Properties p = new Properties();
            p.SaveStaticFields(clazz);
            File.WriteAllText(filePath, p.ToParseString());
        }

        public static void LoadStaticFieldsFromFile(string filePath, Type clazz)
        {
            if (!File.Exists(filePath)) return;
            Properties p = new Properties();
            p.ParseText(File.ReadAllText(filePath));
            p.LoadStaticFields(clazz);
        }

        void Load(Type type, object target, BindingFlags flags)
        {
            foreach (FieldInfo f in type.GetFields(flags))
            {
                string v;
                if (!f.IsLiteral && !f.IsInitOnly && TryGetValue(f.Name, out v)) f.SetValue(target, Parse(v, f.FieldType));
            }
            foreach (PropertyInfo p in type.GetProperties(flags))
            {
                string v;
                if (p.CanWrite && p.GetIndexParameters().Length == 0 && TryGetValue(p.Name, out v)) p.SetValue(target, Parse(v, p.PropertyType));
            }
        }

        void Save(Type type, object target, BindingFlags flags)
        {
            foreach (FieldInfo f in type.GetFields(flags))
                if (IsSimple(f.FieldType)) this[f.Name] = Convert.ToString(f.GetValue(target), System.Globalization.CultureInfo.InvariantCulture);
            foreach (PropertyInfo p in type.GetProperties(flags))
                if (p.CanRead && p.GetIndexParameters().Length == 0 && IsSimple(p.PropertyType))
                    this[p.Name] = Convert.ToString(p.GetValue(target), System.Globalization.CultureInfo.InvariantCulture);
        }

        static bool IsSimple(Type t) { return t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal); }

        static object Parse(string v, Type t)
        {
            if (t.IsEnum) return Enum.Parse(t, v, true);
            return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
