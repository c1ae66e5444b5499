using CommonUI_Unity3D.Impl;
using UnityEngine;

/// <summary>
/// Touch gestures on the UI, reported by the UI driver. A pinch gives both finger positions and the change of
/// their distance. Handlers go to the driver given, or, when there was none yet, to the one set up since.
/// </summary>
public class XMUITouchHandler
{
    public delegate void OnPinchMoveHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

    private UnityDriver mDriver;

    public event OnPinchMoveHandler OnPinchMoveEvent
    {
        add { Driver().event_PinchMove += new UnityDriver.PinchMoveHandler(value); }
        remove { Driver().event_PinchMove -= new UnityDriver.PinchMoveHandler(value); }
    }

    public XMUITouchHandler(UnityDriver driver)
    {
        mDriver = driver;
    }

    private UnityDriver Driver()
    {
        if (mDriver == null)
        {
            UnityDriver.SetDirver();
            mDriver = UnityDriver.UnityInstance;
        }
        return mDriver;
    }
}
