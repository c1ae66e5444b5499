/*
 * Tracks whether this object's renderer is on screen, through Unity's `OnBecameVisible` and
 * `OnBecameInvisible` callbacks. It reads true after start and false after destroy, and
 * `IsVisible` exposes the flag.
 */
using UnityEngine;

public class CellSkinProperty : XMMonoBehaviour
{    
    public bool _visible = true;

    public bool IsVisible
    { get { return _visible; } }

    protected override void XMStart()
    {
        base.XMStart();
        _visible = true;
    }

    protected override void XMOnDestroy()
    {
        base.XMOnDestroy();
        _visible = false;
    }

    void OnBecameVisible()
    {
        _visible = true;
    }

    void OnBecameInvisible()
    {
        _visible = false;
    }
}
