using UnityEngine;

/// <summary>
/// A chain-like spell body stretched between two points: Sync places it at the start, facing the
/// end, and scales its length to the distance.
/// </summary>
public class DampingJoint : MonoBehaviour
{
    public Transform EndNode;

    public float Length { get; private set; }

    /// <summary>Binds the end node (a child named "end" when none is given).</summary>
    public void Init(Transform end)
    {
        EndNode = end != null ? end : transform.Find("end");
        Length = 0;
    }

    public void Sync(Vector3 start, Vector3 end)
    {
        transform.position = start;
        Vector3 d = end - start;
        Length = d.magnitude;
        if (Length > 0.0001f)
        {
            transform.rotation = Quaternion.LookRotation(d);
        }
        Vector3 s = transform.localScale;
        transform.localScale = new Vector3(s.x, s.y, Mathf.Max(Length, 0.0001f));
        if (EndNode != null)
        {
            EndNode.position = end;
        }
    }
}
