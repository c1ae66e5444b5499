// Stand-in for the XmdsCommon editor data: scene snapshots kept as plain text files, the constant config and the transport ability.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using CommonLang.IO;
using CommonAI.Zone.ZoneEditor;

namespace XmdsCommon.EditorData
{
    public class XmdsConstConfig
    {
        public enum SpecialState : byte { Normal = 0, Criminal = 1 }
        public static string AUTO_GUARD_MODE_MAP = "AUTO_GUARD_MODE_MAP";
        public static string AUTO_GUARD_MODE_POINT = "AUTO_GUARD_MODE_POINT";
        public static string TIPS_CAN_NOT_RIDE = "TIPS_CAN_NOT_RIDE";
        public static string TIPS_UNDER_ATTACK = "TIPS_UNDER_ATTACK";
        public static string TIPS_BE_BUSY = "TIPS_BE_BUSY";
        public static string TIPS_MP_NOT_ENOUGH = "TIPS_MP_NOT_ENOUGH";
        public static string TIPS_CAN_NOT_USE_SKILL = "TIPS_CAN_NOT_USE_SKILL";
        public static string TIPS_CAN_NOT_ENTER_SCENE = "TIPS_CAN_NOT_ENTER_SCENE";
        public static string TIPS_REFINE_PUT_OK = "TIPS_REFINE_PUT_OK";
        public static string TIPS_REFINE_GET_OK = "TIPS_REFINE_GET_OK";
        public static string TIPS_IN_PK_PROTECT = "TIPS_IN_PK_PROTECT";
        public static string TIPS_REFINE_BLINK = "TIPS_REFINE_BLINK";
        public static string TIPS_FIRST_CANNOT_AUTO = "TIPS_FIRST_CANNOT_AUTO";
        public static string GetSubStateActionName(byte subState) { return subState == 0 ? null : "f_substate_" + subState; }
    }

    public class XmdsSceneTransportAbilityData : DecorationAbilityData
    {
        public int NextSceneID;
    }

    public class RegionSnapData
    {
        public string full_name;
        public float x, y;
        public Dictionary<string, string> attributes = new Dictionary<string, string>();
        public void WriteExternal(IOutputStream o) { }
        public void ReadExternal(IInputStream i) { }
    }

    public class SceneSnapData
    {
        public int id;
        public string name;
        public float width, height;
        public List<RegionSnapData> regions = new List<RegionSnapData>();
        public SceneSnapData() { }
        public SceneSnapData(SceneData sd)
        {
            id = sd.ID; name = sd.Name;
            if (sd.ZoneData != null) { width = sd.ZoneData.TotalWidth; height = sd.ZoneData.TotalHeight; }
            foreach (var r in sd.Regions)
            {
                var s = new RegionSnapData { full_name = r.Name, x = r.X, y = r.Y };
                foreach (var a in r.Attributes) { int e = a.IndexOf('='); s.attributes[e < 0 ? a : a.Substring(0, e)] = e < 0 ? "" : a.Substring(e + 1); }
                regions.Add(s);
            }
        }
        public void WriteExternal(IOutputStream o) { }
        public void ReadExternal(IInputStream i) { }
    }

    public static class SceneSnapManager
    {
        public static string SnapDir;
        static string Dir { get { return SnapDir ?? Path.Combine(XmdsBattleClient.Battle.XmdsBattleManager.DataPath ?? ".", "scene_snap"); } }
        static string F(float v) { return v.ToString(CultureInfo.InvariantCulture); }
        static float P(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        public static void SaveAllSceneSnap(EditorTemplatesData data, DirectoryInfo dir)
        {
            dir.Create();
            SnapDir = dir.FullName;
            foreach (var sd in XmdsBattleClient.Battle.XmdsBattleManager.DataRoot.Scenes.Values) Save(new SceneSnapData(sd), Path.Combine(dir.FullName, sd.ID + ".txt"));
        }

        static void Save(SceneSnapData s, string file)
        {
            var lines = new List<string> { string.Join("\t", s.id, s.name, F(s.width), F(s.height)) };
            foreach (var r in s.regions)
            {
                var attrs = new List<string>();
                foreach (var kv in r.attributes) attrs.Add(kv.Key + "=" + kv.Value);
                lines.Add(string.Join("\t", r.full_name, F(r.x), F(r.y), string.Join(";", attrs)));
            }
            File.WriteAllLines(file, lines);
        }

        public static SceneSnapData LoadSceneSnapData(int sceneId)
        {
            string file = Path.Combine(Dir, sceneId + ".txt");
            if (!File.Exists(file)) return null;
            string[] lines = File.ReadAllLines(file);
            string[] h = lines[0].Split('\t');
            var s = new SceneSnapData { id = int.Parse(h[0]), name = h[1], width = P(h[2]), height = P(h[3]) };
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length == 0) continue;
                string[] c = lines[i].Split('\t');
                var r = new RegionSnapData { full_name = c[0], x = P(c[1]), y = P(c[2]) };
                if (c.Length > 3) foreach (var a in c[3].Split(';', StringSplitOptions.RemoveEmptyEntries)) { int e = a.IndexOf('='); if (e > 0) r.attributes[a.Substring(0, e)] = a.Substring(e + 1); }
                s.regions.Add(r);
            }
            return s;
        }
    }
}
