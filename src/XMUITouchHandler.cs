using CommonUI_Unity3D.Impl;
using UnityEngine;

/// <summary>
/// Touch gestures on the UI, reported by the UI driver. A pinch gives both finger positions and the change of
/// their distance.
/// </summary>
public class XMUITouchHandler
{
    public delegate void OnPinchMoveHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

    public event OnPinchMoveHandler OnPinchMoveEvent;

    public XMUITouchHandler(UnityDriver driver)
    {
    }
}
