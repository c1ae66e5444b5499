using UnityEngine;

/// <summary>
/// Keeps a UI object over a world transform (plus offset) each frame and reports whether the
/// target is still there: OnUpdate(object, false) once the target is gone or hidden.
/// </summary>
public class UIFollowPosition : MonoBehaviour
{
    public delegate void UpdateHandler(GameObject obj, bool isVisible);

    public UpdateHandler OnUpdate;
    public Vector3 offset;

    private Transform mTarget;

    public void Reset(Transform target)
    {
        mTarget = target;
        Follow();
    }

    void Update()
    {
        Follow();
    }

    private void Follow()
    {
        bool visible = mTarget != null && mTarget.gameObject.activeInHierarchy;
        if (visible)
        {
            transform.position = mTarget.position + offset;
        }
        if (OnUpdate != null)
        {
            OnUpdate(gameObject, visible);
        }
    }
}
