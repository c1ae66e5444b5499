using System;
using UnityEngine;

/// <summary>
/// The camera of the login scene: the title view and the role view. InitFinish runs once the
/// opening has played (on the first frame); SwitchSceneAnime moves to a view and then calls
/// onArrive and onFinish in that order.
/// </summary>
public class LoginAnimeScene : MonoBehaviour
{
    public enum CameraAnimeTag
    {
        Title,
        Role,
    }

    public delegate void AnimeEvent();

    public AnimeEvent InitFinish;
    public CameraAnimeTag CurTag { get; private set; }

    void Start()
    {
        CurTag = CameraAnimeTag.Title;
        if (InitFinish != null)
        {
            InitFinish();
        }
    }

    public void SwitchSceneAnime(CameraAnimeTag tag, Action onArrive, Action onFinish)
    {
        CurTag = tag;
        if (onArrive != null) onArrive();
        if (onFinish != null) onFinish();
    }
}
