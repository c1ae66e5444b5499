/*
 * Runs a callback after a delay: SetDelay stores the time and handler and schedules StartTime,
 * which removes this component and then passes its GameObject and the delay to the handler.
 */
using UnityEngine;

class DelayTimeBehaviour : XMMonoBehaviour
{
    public delegate void DelayDelegate(GameObject obj, float time);
    public float DelayTime { get; private set; }
    DelayDelegate DelayHandle;
    void StartTime()
    {
        if (DelayHandle != null)
        {
            // Destroy is deferred to the end of the frame, so the handler call below still runs.
            Destroy(this);
            DelayHandle(this.gameObject, DelayTime);
        }
    }

    public void SetDelay(float time, DelayDelegate handle)
    {
        DelayTime = time;
        DelayHandle = handle;
        Invoke("StartTime", time);
    }
}
