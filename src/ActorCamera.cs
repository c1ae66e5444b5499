using UnityEngine;

/// <summary>
/// Camera offsets and angles for each camera level of the actor view; levels without a setting
/// give Vector3.zero.
/// </summary>
public class ActorCamera : MonoBehaviour
{
    public Vector3[] positions = new Vector3[0];
    public Vector3[] angles = new Vector3[0];

    public Vector3 GetPos(byte lv)
    {
        return lv < positions.Length ? positions[lv] : Vector3.zero;
    }

    public Vector3 GetAng(byte lv)
    {
        return lv < angles.Length ? angles[lv] : Vector3.zero;
    }
}
