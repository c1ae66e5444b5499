// Stands in for CommonLang.XCSV: CSV text to object lists.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace CommonLang.XCSV
{
    public static class CsvParser
    {
        /// <summary>
        /// Row headRow names the fields of T (case-insensitive); each later row becomes one T, read
        /// from column startCol on. Quoted cells may hold the separator, newlines and doubled quotes;
        /// empty cells leave the field null. arraySplit is kept for array fields, which T doesn't use.
        /// </summary>
        public static List<T> LoadCSVObjectList<T>(string text, int headRow, int startCol, char split, char arraySplit)
        {
            var result = new List<T>();
            List<List<string>> rows = ParseRows(text, split);
            if (rows.Count <= headRow) return result;
            List<string> head = rows[headRow];
            var members = new MemberInfo[head.Count];
            for (int c = startCol; c < head.Count; c++)
            {
                string name = head[c] == null ? null : head[c].Trim();
                if (string.IsNullOrEmpty(name)) continue;
                const BindingFlags bf = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;
                members[c] = (MemberInfo)typeof(T).GetField(name, bf) ?? typeof(T).GetProperty(name, bf);
            }
            for (int r = headRow + 1; r < rows.Count; r++)
            {
                List<string> row = rows[r];
                if (row.Count == 1 && string.IsNullOrEmpty(row[0])) continue;
                T obj = (T)Activator.CreateInstance(typeof(T), true);
                for (int c = startCol; c < row.Count && c < members.Length; c++)
                {
                    if (members[c] == null || string.IsNullOrEmpty(row[c])) continue;
                    if (members[c] is FieldInfo f) f.SetValue(obj, Convert.ChangeType(row[c], f.FieldType));
                    else if (members[c] is PropertyInfo p) p.SetValue(obj, Convert.ChangeType(row[c], p.PropertyType));
                }
                result.Add(obj);
            }
            return result;
        }

        static List<List<string>> ParseRows(string text, char split)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var cell = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (quoted)
                {
                    if (ch == '"')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '"') { cell.Append('"'); i++; }
                        else quoted = false;
                    }
                    else cell.Append(ch);
                }
                else if (ch == '"') quoted = true;
                else if (ch == split) { row.Add(cell.ToString()); cell.Length = 0; }
                else if (ch == '\r') { }
                else if (ch == '\n')
                {
                    row.Add(cell.ToString()); cell.Length = 0;
                    rows.Add(row); row = new List<string>();
                }
                else cell.Append(ch);
            }
            if (cell.Length > 0 || row.Count > 0) { row.Add(cell.ToString()); rows.Add(row); }
            return rows;
        }
    }
}
