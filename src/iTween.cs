using UnityEngine;

/// <summary>
/// Tween on an object. ShakePosition shakes the object's local position by up to amount on each
/// axis for time seconds, fading out, then removes itself. The shake is added on top of other
/// moves of the object.
/// </summary>
public class iTween : MonoBehaviour
{
    private Vector3 mAmount;
    private float mTime;
    private float mPass;
    private Vector3 mOffset;

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        if (target == null)
        {
            return;
        }
        iTween t = target.AddComponent<iTween>();
        t.mAmount = amount;
        t.mTime = time;
    }

    void Update()
    {
        mPass += Time.deltaTime;
        if (mPass >= mTime)
        {
            transform.localPosition -= mOffset;
            Destroy(this);
            return;
        }
        float k = 1 - mPass / mTime;
        Vector3 off = new Vector3(Random.Range(-1f, 1f) * mAmount.x, Random.Range(-1f, 1f) * mAmount.y, Random.Range(-1f, 1f) * mAmount.z) * k;
        transform.localPosition += off - mOffset;
        mOffset = off;
    }
}
