using System.Collections.Generic;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneClient;

/// <summary>
/// The decorations of a scene (portals, scenery objects) shown as ComAIDecoration: made and loaded
/// by LoadDecos, stepped by Update, switched when the zone changes a decoration's flag, and
/// removed by Clear.
/// </summary>
public class DecorationMgr
{
    private readonly SceneData mData;
    private readonly Dictionary<string, ComAIDecoration> mDecos = new Dictionary<string, ComAIDecoration>();

    public DecorationMgr(SceneData data)
    {
        mData = data;
        LoadDecos();
    }

    public ComAIDecoration GetDeco(string name)
    {
        ComAIDecoration d;
        return name != null && mDecos.TryGetValue(name, out d) ? d : null;
    }

    /// <summary>Makes and loads the decorations not made yet.</summary>
    public void LoadDecos()
    {
        if (mData == null)
        {
            return;
        }
        foreach (DecorationData dd in mData.Decorations)
        {
            string key = dd.Name ?? "";
            if (!mDecos.ContainsKey(key))
            {
                ComAIDecoration deco = new ComAIDecoration(dd);
                mDecos[key] = deco;
                deco.Load();
            }
        }
    }

    public void OnStateChange(ZoneEditorDecoration ed)
    {
        ComAIDecoration deco = GetDeco(ed.Name);
        if (deco != null)
        {
            deco.Change(ed.Enable);
        }
    }

    public void Update(int delta)
    {
        foreach (ComAIDecoration deco in mDecos.Values)
        {
            deco.Update(delta);
        }
    }

    public void Clear()
    {
        foreach (ComAIDecoration deco in mDecos.Values)
        {
            deco.Dispose();
        }
        mDecos.Clear();
    }
}
