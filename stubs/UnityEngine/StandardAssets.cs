// Stand-in for the Unity engine's Standard Assets image effects (plain stand-in; nothing is drawn).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class PostEffectsBase : MonoBehaviour
    {
        protected bool supportHDRTextures = true;
        protected bool supportDX11;
        protected bool isSupported = true;
        public virtual bool CheckResources() => isSupported;
        public bool CheckSupport() => isSupported;
        public bool CheckSupport(bool needDepth) => isSupported;
        public bool Dx11Support() => supportDX11;
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create) => s == null ? null : m2Create != null && m2Create.shader == s ? m2Create : new Material(s);
        protected void ReportAutoDisable() => Debug.LogWarning("The image effect " + ToString() + " has been disabled as it's not supported on the current platform.");
    }
}

/// <summary>The Standard Assets grey-scale camera effect (global namespace); it only keeps its state.</summary>
public class GrayscaleEffect : UnityEngine.MonoBehaviour
{
}
