using UnityEngine;

/// <summary>
/// A virtual joystick. It takes a finger that goes down in its area (the left half of the screen
/// for the move rocker, anywhere while a skill aims), centres the stick there and reports the
/// direction (x, y, length up to 1) and the finger position through OnRockerMove, and OnRockerStop
/// when the finger leaves. While it holds a finger it also swallows pinches.
/// </summary>
public class RockerHud : MonoBehaviour, FingerHandlerInterface, PinchHandlerInterface
{
    public delegate void RockerHandler(float x, float y, float px, float py);

    public event RockerHandler OnRockerMove;
    public event RockerHandler OnRockerStop;

    // Finger distance in points for a full push.
    public float Radius = 100;
    // Part of the screen width, from the left, where the rocker takes fingers; 1 takes all.
    public float AreaWidth = 0.5f;

    private int mFinger = -1;
    private Vector2 mCenter;

    public bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (mFinger != -1 || !isActiveAndEnabled || fingerPos.x > Screen.width * AreaWidth)
        {
            return false;
        }
        mFinger = fingerIndex;
        mCenter = fingerPos;
        return true;
    }

    public bool OnDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (fingerIndex != mFinger)
        {
            return false;
        }
        Vector2 dir = (fingerPos - mCenter) * (1f / Radius);
        if (dir.magnitude > 1f)
        {
            dir = dir.normalized;
        }
        if (OnRockerMove != null)
        {
            OnRockerMove(dir.x, dir.y, fingerPos.x, fingerPos.y);
        }
        return true;
    }

    public bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        if (fingerIndex != mFinger)
        {
            return false;
        }
        mFinger = -1;
        if (OnRockerStop != null)
        {
            OnRockerStop(0, 0, fingerPos.x, fingerPos.y);
        }
        return true;
    }

    public bool OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        return mFinger != -1;
    }

    public bool OnPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        return mFinger != -1;
    }
}
