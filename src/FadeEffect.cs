using UnityEngine;

/// <summary>
/// Remembers the layer its object had when it started, so an object moved to another layer (faded
/// while it hides the actor) can be put back.
/// </summary>
public class FadeEffect : MonoBehaviour
{
    public int originLayer;

    void Awake()
    {
        originLayer = gameObject.layer;
    }
}
