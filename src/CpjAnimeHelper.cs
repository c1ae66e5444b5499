/*
 * Tracks UI nodes for sprite animations by key in two maps: mPlaying holds what is shown now and
 * mCache holds nodes kept for reuse, and a key can be in both. Stopping hides a cached node but
 * removes any other node from its parent, while clearing the cache removes cached nodes for good.
 * Clear(reLogin) stops everything and also empties the cache when reLogin is true.
 */
using System.Collections.Generic;
using CommonUI.Cell.Game;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor;
using UnityEngine;

/// <summary>
/// Plays CPJ sprite animations on UI nodes, each under the key "file_anim". Cached animations keep
/// their node when stopped so the next play reuses it. The sprite itself draws nothing here.
/// </summary>
public class CpjAnimeHelper
{
    private readonly Dictionary<string, UIComponent> mPlaying = new Dictionary<string, UIComponent>();
    private readonly Dictionary<string, UIComponent> mCache = new Dictionary<string, UIComponent>();

    private static string Key(string xml, string anim)
    {
        // Key("ui", "boom") gives "ui_boom"; both play methods return this key for later stop
        // calls.
        return xml + "_" + anim;
    }

    public string PlayCpjAnime(DisplayNode parent, string xml, string anim, float x, float y, int loopTimes = 0, CSpriteEventHandler onEnd = null)
    {
        string key = Key(xml, anim);
        // Stopping first takes the old node under this key out of mPlaying before the new node
        // replaces the entry, so the old one is not left shown without an entry.
        StopCpjAnime(key);
        mPlaying[key] = CreateCpjAnime(parent, xml, anim, x, y, true);
        return key;
    }

    public string PlayCacheCpjAnime(DisplayNode parent, string xml, string anim, float x, float y, int loopTimes = 0, CSpriteEventHandler onEnd = null)
    {
        string key = Key(xml, anim);
        if (mPlaying.ContainsKey(key))
        {
            // An already playing key returns at once, and its node keeps its old position: x and y
            // are not applied.
            return key;
        }
        if (mCache.TryGetValue(key, out UIComponent node) && !node.IsDispose)
        {
            // A reused node stays under the parent it was made in; parent is only used when a new
            // node is made.
            node.Position2D = new Vector2(x, y);
            node.Visible = true;
        }
        else
        {
            node = CreateCpjAnime(parent, xml, anim, x, y, true);
            mCache[key] = node;
        }
        mPlaying[key] = node;
        return key;
    }

    /// <summary>
    /// A node for the animation at (x, y) in parent (the alert layer when null).
    /// </summary>
    public UIComponent CreateCpjAnime(DisplayNode parent, string xml, string anim, float x, float y, bool autoPlay)
    {
        UIComponent node = new UIComponent(Key(xml, anim));
        node.Enable = false;
        node.Position2D = new Vector2(x, y);
        node.Visible = autoPlay;
        (parent ?? XmdsUISystem.Instance.GetUIAlertLayer()).AddChild(node);
        return node;
    }

    public bool IsAnimePlaying(string key)
    {
        return mPlaying.ContainsKey(key);
    }

    public void StopCpjAnime(string key)
    {
        if (mPlaying.TryGetValue(key, out UIComponent node))
        {
            mPlaying.Remove(key);
            if (mCache.ContainsKey(key))
            {
                node.Visible = false;
            }
            else
            {
                node.RemoveFromParent(true);
            }
        }
    }

    public void StopAllCpjAnime()
    {
        // The keys are copied because StopCpjAnime removes entries, and changing a Dictionary
        // while enumerating it throws.
        foreach (string key in new List<string>(mPlaying.Keys))
        {
            StopCpjAnime(key);
        }
    }

    public void ClearCacheAnime(string key)
    {
        if (mCache.TryGetValue(key, out UIComponent node))
        {
            mCache.Remove(key);
            // Drops the playing entry too, so mPlaying keeps no entry for the removed node.
            mPlaying.Remove(key);
            node.RemoveFromParent(true);
        }
    }

    public void ClearAllCacheAnime()
    {
        foreach (string key in new List<string>(mCache.Keys))
        {
            ClearCacheAnime(key);
        }
    }

    public void Clear(bool reLogin)
    {
        StopAllCpjAnime();
        if (reLogin)
        {
            ClearAllCacheAnime();
        }
    }
}
