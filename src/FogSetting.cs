using UnityEngine;
using UnityEngine.Rendering;

/// <summary>
/// Fog, ambient light and sky box of a map, kept on the map's root and applied by BattleLoader.
/// </summary>
public class FogSetting : MonoBehaviour
{
    public enum fogTypeEnum
    {
        UnityFog,
        GlobalFog,
    }

    public bool fog;
    public fogTypeEnum fogType = fogTypeEnum.UnityFog;
    public FogMode fogMode = FogMode.Linear;
    public Color fogColor = Color.gray;
    public float fogDensity = 0.01f;
    public float lineStart = 0;
    public float lineEnd = 300;

    public AmbientMode ambientMode = AmbientMode.Flat;
    public Color ambientLight = Color.gray;
    public Color ambientEquatorLight = Color.gray;
    public Color ambientGroundLight = Color.gray;
    public float ambientIntensity = 1;

    public Material skyBox;
}
