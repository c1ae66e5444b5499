/*
 * Exposes a lightmap index and scale-offset vector as public component fields.
 */
using UnityEngine;

public class LightmapParam : MonoBehaviour
{
    public int lightmapIndex;
    public Vector4 lightmapScaleOffset;

}
