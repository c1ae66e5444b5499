using UnityEngine;

/// <summary>
/// Takes one finger from FingerGesturesCtrl: the handler that returns true from OnFingerDown owns
/// the finger and gets its drag and release.
/// </summary>
public interface FingerHandlerInterface
{
    bool OnFingerDown(int fingerIndex, Vector2 fingerPos);
    bool OnDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta);
    bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown);
}
