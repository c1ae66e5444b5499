using UnityEngine;

/// <summary>
/// The full-screen overlay of the first scene (object "OverlayEffect"), kept alive across scenes
/// by GameGlobal and handed to Lua through GameGlobal.OverlayEffect.
/// </summary>
public class OverlayEffect : MonoBehaviour
{
}
