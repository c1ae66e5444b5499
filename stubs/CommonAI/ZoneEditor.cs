// Stand-in for the CommonAI battle engine: scene data made in the zone editor (CommonAI.Zone.ZoneEditor).
using System;
using System.Collections.Generic;

namespace CommonAI.Zone.ZoneEditor
{
    public abstract class AbilityData { }
    public abstract class DecorationAbilityData : AbilityData { }
    public class PlayerStartAbilityData : AbilityData { public int START_Force, TestActorTemplateID; }
    public abstract class SceneObjectData { public string Name; public float X, Y, Direction; public bool Enable = true; public string[] Attributes = new string[0]; }
    public class PointData : SceneObjectData { public string NextName; }
    public class RegionData : SceneObjectData
    {
        public float W, H; public List<AbilityData> Abilities = new List<AbilityData>();
        public T GetAbilityOf<T>() where T : AbilityData { foreach (var a in Abilities) if (a is T t) return t; return null; }
    }
    public class DecorationData : SceneObjectData { public float W, H, Scale = 1; public int GridSizeW, GridSizeH; public string ResourceID, ResourceID_Enabled, ResourceID_Disabled; public List<DecorationAbilityData> Abilities = new List<DecorationAbilityData>(); }
    public class UnitData : SceneObjectData { public int UnitTemplateID, Level; public byte Force; }
    public class ItemData : SceneObjectData { public int ItemTemplateID; }
    public class SceneData
    {
        public int ID; public string Name, FileName, BGM; public object Properties; public ZoneInfo ZoneData; public ZoneTerrain Terrain;
        public List<RegionData> Regions = new List<RegionData>(); public List<PointData> Points = new List<PointData>(); public List<DecorationData> Decorations = new List<DecorationData>();
        public List<UnitData> Units = new List<UnitData>(); public List<ItemData> Items = new List<ItemData>();
        public CommonLang.HashMap<int, RegionData> GetStartRegions() { var m = new CommonLang.HashMap<int, RegionData>(); foreach (var r in GetStartRegionsList()) m[r.GetAbilityOf<PlayerStartAbilityData>().START_Force] = r; return m; }
        public List<RegionData> GetStartRegionsList() { return Regions.FindAll(r => r.GetAbilityOf<PlayerStartAbilityData>() != null); }
    }
    public class ZoneTerrain { public ZoneInfo ZoneData; public ZoneTerrain(ZoneInfo data) { ZoneData = data; } }
    public class EditorTemplatesData { }
    public class EditorTemplates
    {
        public TemplateManager Templates { get; } = new TemplateManager();
        public TerrainDefinitionMap TerrainDefinition { get; set; } = new TerrainDefinitionMap();
        public Dictionary<int, SceneData> Scenes = new Dictionary<int, SceneData>();
        public SceneData LoadScene(int id, bool clone = true, bool load_data = true, bool load_terrain = true) { if (!Scenes.TryGetValue(id, out var s)) return null; if (s.Terrain == null && s.ZoneData != null) s.Terrain = new ZoneTerrain(s.ZoneData); return s; }
    }
}
