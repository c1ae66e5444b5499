using UnityEngine;

/// <summary>
/// Takes two-finger pinches from FingerGesturesCtrl; the first handler returning true takes it.
/// </summary>
public interface PinchHandlerInterface
{
    bool OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta);
    bool OnPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2);
}
