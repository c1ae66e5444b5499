using UnityEngine;

/// <summary>
/// Small helpers for placing UI over the 3D scene.
/// </summary>
public static class UITools
{
    /// <summary>
    /// The first enabled camera that renders layer, or null.
    /// </summary>
    public static Camera FindCameraForLayer(int layer)
    {
        int mask = 1 << layer;
        foreach (Camera cam in Camera.allCameras)
        {
            if (cam != null && cam.isActiveAndEnabled && (cam.cullingMask & mask) != 0)
            {
                return cam;
            }
        }
        return null;
    }
}
