using UnityEngine;

/// <summary>
/// Base of the project's components: Start and OnDestroy hand on to XMStart and XMOnDestroy, which
/// subclasses override (calling base) instead of declaring the Unity messages themselves.
/// </summary>
public class XMMonoBehaviour : MonoBehaviour
{
    private void Start()
    {
        XMStart();
    }

    private void OnDestroy()
    {
        XMOnDestroy();
    }

    protected virtual void XMStart()
    {
    }

    protected virtual void XMOnDestroy()
    {
    }
}
