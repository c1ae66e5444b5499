using UnityEngine;
using CommonAI.Zone;

/// <summary>
/// The aiming guide shown while a skill is dragged: a direction arrow at the actor and a circle at
/// the aimed point, tinted with NormalColor, or CancelColor over the cancel button.
/// </summary>
public class SkillTargetSelect : MonoBehaviour
{
    public Transform Direction;
    public GameObject CircleDamageRange;
    public Color NormalColor = Color.white;
    public Color CancelColor = Color.red;

    public Color CurrentColor { get; private set; }
    public SkillTemplate Skill { get; private set; }

    void Awake()
    {
        if (Direction == null)
        {
            GameObject d = new GameObject("Direction");
            d.transform.parent = transform;
            Direction = d.transform;
        }
        if (CircleDamageRange == null)
        {
            CircleDamageRange = new GameObject("CircleDamageRange");
            CircleDamageRange.transform.parent = transform;
        }
        CurrentColor = NormalColor;
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }

    /// <summary>Starts aiming skill: the arrow takes rotation, the circle targetPosition (the guide's own spot when zero).</summary>
    public void Reset(SkillTemplate skill, Quaternion rotation, Vector3 targetPosition)
    {
        Skill = skill;
        CurrentColor = NormalColor;
        Direction.rotation = rotation;
        CircleDamageRange.transform.position = targetPosition == Vector3.zero ? transform.position : targetPosition;
    }

    /// <summary>Aims at target from origin.</summary>
    public void Update(Vector3 target, Vector3 origin, Color color)
    {
        CurrentColor = color;
        Vector3 dir = target - origin;
        dir.y = 0;
        if (dir.sqrMagnitude > 0.0001f)
        {
            Direction.rotation = Quaternion.LookRotation(dir);
        }
        CircleDamageRange.transform.position = target;
    }
}
