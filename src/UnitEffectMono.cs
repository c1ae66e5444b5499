using UnityEngine;

/// <summary>
/// Plays an effect object: its particle systems and animations. It knows when the effect has run
/// out (the longest particle system that does not loop, one second without any); with
/// destroyWhenEnding it then reports its name to OnRemoveCallback and goes (back to the loader's
/// cache when it came from a bundle). RefCount counts the users sharing the object.
/// </summary>
public class UnitEffectMono : MonoBehaviour
{
    public delegate void RemoveCallback(string name);

    public const float DefaultDuration = 1f;

    public bool destroyWhenEnding = true;
    public bool playOnStart = true;
    public bool isUnload;
    public int RefCount;
    public RemoveCallback OnRemoveCallback;

    private bool mPlaying;
    private float mPass;
    private float mDuration;

    public bool DestroyWhenEnding
    {
        get { return destroyWhenEnding; }
        set { destroyWhenEnding = value; }
    }

    void Start()
    {
        if (playOnStart && !mPlaying)
        {
            TryToPlay(false);
        }
    }

    /// <summary>Starts the effect; a running one only starts over when restart is set.</summary>
    public void TryToPlay(bool restart)
    {
        if (mPlaying && !restart)
        {
            return;
        }
        mPlaying = true;
        mPass = 0;
        mDuration = 0;
        bool any = false;
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            any = true;
            if (ps.loop)
            {
                mDuration = -1;
            }
            else if (mDuration >= 0)
            {
                mDuration = Mathf.Max(mDuration, ps.duration);
            }
            ps.Stop();
            ps.Play();
        }
        foreach (Animation anim in GetComponentsInChildren<Animation>(true))
        {
            anim.Stop();
            anim.Play();
        }
        if (!any)
        {
            mDuration = DefaultDuration;
        }
    }

    public bool IsPlaying()
    {
        return mPlaying;
    }

    void Update()
    {
        if (!mPlaying || mDuration < 0)
        {
            return;
        }
        mPass += Time.deltaTime;
        if (mPass < mDuration)
        {
            return;
        }
        mPlaying = false;
        if (destroyWhenEnding && !isUnload)
        {
            isUnload = true;
            RefCount = 0;
            if (OnRemoveCallback != null)
            {
                OnRemoveCallback(name);
            }
            if (GetComponent<AssetObject>() != null)
            {
                AssetBundleLoader.Unload(name, gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
