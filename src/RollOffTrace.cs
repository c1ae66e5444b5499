using UnityEngine;

/// <summary>
/// Rolls a projectile's model while it flies: over time seconds it turns about its own x axis as
/// much as a wheel rolling dist units, radius being the model's.
/// </summary>
public class RollOffTrace : MonoBehaviour
{
    public float time;
    public float dist;
    public float radius = 0.5f;

    private float mPass;

    public void Reset()
    {
        mPass = 0;
        transform.localRotation = Quaternion.identity;
    }

    void Update()
    {
        if (time <= 0 || mPass >= time || radius <= 0)
        {
            return;
        }
        float step = Mathf.Min(Time.deltaTime, time - mPass);
        mPass += step;
        float angle = dist / time * step / radius * Mathf.Rad2Deg;
        transform.Rotate(angle, 0, 0);
    }
}
