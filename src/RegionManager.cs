using System;
using System.Collections.Generic;
using System.Linq;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;

/// <summary>
/// The regions and decorations of the current scene. When the battle turns a decoration on or off,
/// the region of the same name follows and OnRegionChanged tells the small map.
/// </summary>
public class RegionManager
{
    public const string TYPE_TRANSFER = "type_transfer";

    private List<RegionData> mRegions = new List<RegionData>();
    private List<DecorationData> mDecorations = new List<DecorationData>();

    public event Action<RegionData> OnRegionChanged;

    public void Init(SceneData scene)
    {
        Dispose();
        if (scene.Regions != null)
            mRegions.AddRange(scene.Regions);
        if (scene.Decorations != null)
            mDecorations.AddRange(scene.Decorations);
    }

    public List<RegionData> AllRegions()
    {
        return mRegions;
    }

    /// <summary>
    /// Decorations whose first attribute marks them as a transfer point.
    /// </summary>
    public List<DecorationData> AllTransportDecrotions()
    {
        return mDecorations.FindAll(d => d.Attributes != null && Enumerable.FirstOrDefault(d.Attributes) == TYPE_TRANSFER);
    }

    public void OnDecorationChanged(ZoneEditorDecoration ed)
    {
        foreach (DecorationData d in mDecorations)
        {
            if (d.Name == ed.Name)
                d.Enable = ed.Enable;
        }
        foreach (RegionData r in mRegions)
        {
            if (r.Name == ed.Name && r.Enable != ed.Enable)
            {
                r.Enable = ed.Enable;
                if (OnRegionChanged != null)
                    OnRegionChanged(r);
            }
        }
    }

    public void Dispose()
    {
        mRegions.Clear();
        mDecorations.Clear();
    }
}
