using UnityEngine;

/// <summary>
/// Lightmaps of a map kept on its root. ApplyToScene installs them and gives every LightmapParam
/// renderer under the root its stored index and scale-offset.
/// </summary>
public class LightmapManager : MonoBehaviour
{
    public Texture2D[] lightmaps = new Texture2D[0];
    public LightmapsMode mode = LightmapsMode.NonDirectional;

    public void ApplyToScene()
    {
        LightmapData[] data = new LightmapData[lightmaps.Length];
        for (int i = 0; i < lightmaps.Length; i++)
        {
            data[i] = new LightmapData();
            data[i].lightmapColor = lightmaps[i];
        }
        LightmapSettings.lightmapsMode = mode;
        LightmapSettings.lightmaps = data;
        foreach (LightmapParam p in GetComponentsInChildren<LightmapParam>(true))
        {
            Renderer r = p.GetComponent<Renderer>();
            if (r != null)
            {
                r.lightmapIndex = p.lightmapIndex;
                r.lightmapScaleOffset = p.lightmapScaleOffset;
            }
        }
    }
}
