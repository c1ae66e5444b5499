// Stand-in for the Unity engine's Standard Assets image effects (plain stand-in; nothing is drawn).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    public class PostEffectsBase : MonoBehaviour
    {
    }
}

/// <summary>The Standard Assets grey-scale camera effect (global namespace); it only keeps its state.</summary>
public class GrayscaleEffect : UnityEngine.MonoBehaviour
{
}
