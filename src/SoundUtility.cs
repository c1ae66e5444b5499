using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the game's audio sources as children of its own object: named shared 2D sources, loose
/// 2D sources for pooled effects, and the one active AudioListener.
/// </summary>
public class SoundUtility : MonoBehaviour
{
    private static SoundUtility mInstance;
    private static AudioListener mListener;
    private Dictionary<string, AudioSource> mSources = new Dictionary<string, AudioSource>();

    void Awake()
    {
        mInstance = this;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    /// <summary>
    /// The component GameGlobal added; one is made on its own object when there is none.
    /// </summary>
    public static SoundUtility GetInstance()
    {
        if (mInstance == null)
        {
            GameObject go = new GameObject("SoundUtility");
            DontDestroyOnLoad(go);
            mInstance = go.AddComponent<SoundUtility>();
        }
        return mInstance;
    }

    /// <summary>
    /// The shared 2D source of this name, made on first use.
    /// </summary>
    public AudioSource Get2DAudioSource(string name)
    {
        AudioSource s;
        if (mSources.TryGetValue(name, out s) && s != null)
        {
            return s;
        }
        s = Create2D(name);
        mSources[name] = s;
        return s;
    }

    /// <summary>
    /// A new 2D source every call; the caller owns and destroys it.
    /// </summary>
    public static AudioSource Greate2DAudioSource(string name)
    {
        return GetInstance().Create2D(name);
    }

    private AudioSource Create2D(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        AudioSource s = go.AddComponent<AudioSource>();
        s.playOnAwake = false;
        s.spatialBlend = 0f;
        return s;
    }

    /// <summary>
    /// Makes listener the one that hears; the previous one is switched off.
    /// </summary>
    public static void SetListener(AudioListener listener)
    {
        if (mListener != null && mListener != listener)
        {
            mListener.enabled = false;
        }
        mListener = listener;
        if (mListener != null)
        {
            mListener.enabled = true;
        }
    }
}
