using UnityEngine;

/// <summary>
/// Drops its object from where it is to a point over a given time, along a small arc, then calls
/// back and removes itself.
/// </summary>
public class Tracer : MonoBehaviour
{
    public delegate void FinishCallback();

    public float arcHeight = 1f;

    private Vector3 mFrom;
    private Vector3 mTo;
    private float mTime;
    private float mPass;
    private FinishCallback mFinish;
    private bool mRunning;

    public void Drop(Vector3 endPos, float time, FinishCallback cb)
    {
        mFrom = transform.position;
        mTo = endPos;
        mTime = time;
        mPass = 0;
        mFinish = cb;
        mRunning = true;
        if (time <= 0)
        {
            Finish();
        }
    }

    void Update()
    {
        if (!mRunning)
        {
            return;
        }
        mPass += Time.deltaTime;
        if (mPass >= mTime)
        {
            Finish();
            return;
        }
        float t = mPass / mTime;
        Vector3 p = Vector3.Lerp(mFrom, mTo, t);
        p.y += arcHeight * 4 * t * (1 - t);
        transform.position = p;
    }

    private void Finish()
    {
        mRunning = false;
        transform.position = mTo;
        Destroy(this);
        if (mFinish != null)
        {
            mFinish();
        }
    }
}
