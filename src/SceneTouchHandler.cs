/*
 * Turns finger input on the scene into game events. The constructor registers the instance with
 * the global finger controller for both finger and pinch input, and Destroy removes it again and
 * drops every subscriber. A single touch passes through OnFingerDown, which records where it
 * started, then OnDragMove, which keeps the largest distance the finger has reached from that
 * start. OnFingerUp then decides whether the touch was a tap. For a tap it first looks for a unit
 * near the finger and casts to the ground only when none is found. Pinch callbacks are forwarded
 * to their events unchanged.
 */
using UnityEngine;

/// <summary>
/// Touches on the scene itself, taken at the lowest priority (after the rocker and skill bar). A
/// short tap near a unit on screen selects it (OnUnitSelected); a tap elsewhere gives the ground
/// point under it (OnMapTouch), from the map's walk layer or else the plane y = 0. Pinches go to
/// OnPinchMoveEvent / OnPinchEndEvent.
/// </summary>
public class SceneTouchHandler : FingerHandlerInterface, PinchHandlerInterface
{
    public delegate void UnitSelectedHandler(uint id);
    public delegate void MapTouchHandler(Vector3 pos);
    public delegate void PinchMoveHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);
    public delegate void PinchEndHandler(Vector2 fingerPos1, Vector2 fingerPos2);

    public const int Priority = 10;
    /// <summary>
    /// A touch counts as a tap only if it is held at most TapTime seconds and never strays more
    /// than TapMovePixels from where it went down. SelectPixels is the screen radius used when
    /// picking a unit.
    /// </summary>
    public const float TapTime = 0.5f;
    public const float TapMovePixels = 20f;
    public const float SelectPixels = 40f;
    /// <summary>
    /// The ground raycast hits only colliders on layer 13 (1 &lt;&lt; 13 = 8192).
    /// </summary>
    private const int WalkLayerMask = 1 << 13;

    public event UnitSelectedHandler OnUnitSelected;
    public event MapTouchHandler OnMapTouch;
    public event PinchMoveHandler OnPinchMoveEvent;
    public event PinchEndHandler OnPinchEndEvent;

    private Vector2 mDownPos;
    /// <summary>
    /// This holds the largest distance reached, not the last one. A drag that returns to its start
    /// is therefore still not a tap.
    /// </summary>
    private float mMoved;

    public SceneTouchHandler()
    {
        if (GameGlobal.Instance != null && GameGlobal.Instance.FGCtrl != null)
        {
            GameGlobal.Instance.FGCtrl.AddFingerHandler(this, Priority);
            GameGlobal.Instance.FGCtrl.AddPinchHandler(this, Priority);
        }
    }

    public bool OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        mDownPos = fingerPos;
        mMoved = 0;
        // The return value only reports whether a main camera exists. OnFingerUp cannot project
        // units or rays without one.
        return Camera.main != null;
    }

    public bool OnDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        // Example: the finger goes down at (100,100), moves to (130,100), then back to (105,100).
        // mMoved stays 30, which is over TapMovePixels, so the release is not a tap.
        mMoved = Mathf.Max(mMoved, Vector2.Distance(mDownPos, fingerPos));
        return true;
    }

    public bool OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        // The tests are strict, so a touch held exactly 0.5 s or moved exactly 20 px still counts
        // as a tap.
        if (timeHeldDown > TapTime || mMoved > TapMovePixels || Camera.main == null)
        {
            return false;
        }
        // Units take precedence: when one lies within SelectPixels, the ground is never queried.
        // True is returned even when nobody subscribes.
        uint id = PickUnit(fingerPos);
        if (id != 0)
        {
            if (OnUnitSelected != null)
            {
                OnUnitSelected(id);
            }
            return true;
        }
        Vector3 ground;
        // If no ground point is found, nothing is raised, but the tap still returns true.
        if (GroundPoint(fingerPos, out ground) && OnMapTouch != null)
        {
            OnMapTouch(ground);
        }
        return true;
    }

    /// <summary>The unit (not the actor) whose root is nearest to pos on screen, within SelectPixels.</summary>
    private static uint PickUnit(Vector2 pos)
    {
        uint best = 0;
        // Starting bestDist at SelectPixels makes it the search radius, and each nearer unit
        // shrinks it. Because the test is <=, a later unit at an equal distance wins.
        float bestDist = SelectPixels;
        foreach (ComAICell cell in BattleClientBase.GetAllUnits().Values)
        {
            ComAIUnit u = cell as ComAIUnit;
            if (u == null || u.IsHide || u.IsDead || !GameUtil.IsGameObjectExists(u.GameObject))
            {
                continue;
            }
            // The z of WorldToScreenPoint is the depth in front of the camera. Units with z <= 0
            // lie behind it and are skipped, even if their x and y fall near the tap.
            Vector3 s = Camera.main.WorldToScreenPoint(u.GameObject.transform.position);
            float d = Vector2.Distance(pos, new Vector2(s.x, s.y));
            if (s.z > 0 && d <= bestDist)
            {
                bestDist = d;
                best = u.ZUnit.ObjectID;
            }
        }
        // This returns 0 when no unit qualifies, and OnFingerUp reads 0 as no hit.
        return best;
    }

    private static bool GroundPoint(Vector2 pos, out Vector3 point)
    {
        Ray ray = Camera.main.ScreenPointToRay(pos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, WalkLayerMask))
        {
            point = hit.point;
            return true;
        }
        point = Vector3.zero;
        // Falls back to the plane y = 0. A ray almost parallel to that plane would give a huge or
        // infinite t, so it fails instead.
        if (Mathf.Abs(ray.direction.y) < 0.0001f)
        {
            return false;
        }
        // t solves origin.y + t·direction.y = 0. For example, origin y = 10 and direction y = -0.5
        // give t = 20. A negative t means the plane lies behind the ray's start.
        float t = -ray.origin.y / ray.direction.y;
        if (t < 0)
        {
            return false;
        }
        point = ray.origin + ray.direction * t;
        return true;
    }

    public bool OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (OnPinchMoveEvent != null)
        {
            OnPinchMoveEvent(fingerPos1, fingerPos2, delta);
        }
        return true;
    }

    public bool OnPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        if (OnPinchEndEvent != null)
        {
            OnPinchEndEvent(fingerPos1, fingerPos2);
        }
        return true;
    }

    /// <summary>
    /// Until this runs, the controller keeps the registration made in the constructor. Clearing the
    /// events also releases the subscribers' delegates.
    /// </summary>
    public void Destroy()
    {
        if (GameGlobal.Instance != null && GameGlobal.Instance.FGCtrl != null)
        {
            GameGlobal.Instance.FGCtrl.RemoveFingerHandler(this);
            GameGlobal.Instance.FGCtrl.RemovePinchHandler(this);
        }
        OnUnitSelected = null;
        OnMapTouch = null;
        OnPinchMoveEvent = null;
        OnPinchEndEvent = null;
    }
}
