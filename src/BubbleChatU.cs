/*
 * Pools chat bubbles. Add reuses a cached bubble or builds a new GameObject with a Text and a
 * UIFollowPosition, then sets the text and offset and points it at the target. Each bubble ages in
 * Update and, after LIFE_TIME seconds, hides itself and goes back onto the shared stack.
 * ClearCache empties that stack and destroys the objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A chat bubble over a unit: follows the unit's transform, shows for LIFE_TIME seconds, then is
/// hidden and kept for reuse until ClearCache.
/// </summary>
public class BubbleChatU : MonoBehaviour
{
    public const float LIFE_TIME = 3f;

    private static readonly Stack<BubbleChatU> s_Cache = new Stack<BubbleChatU>();

    public Text Label { get; private set; }
    private UIFollowPosition mFollow;
    private float mAge;

    public static BubbleChatU Add(string msg, Transform target, Vector3 offset)
    {
        BubbleChatU bubble = null;
        // Destroyed bubbles left on the stack compare equal to null under Unity's object equality,
        // so they are popped and skipped until a live one turns up or the stack is empty.
        while (s_Cache.Count > 0 && bubble == null)
        {
            bubble = s_Cache.Pop();
        }
        if (bubble == null)
        {
            GameObject go = new GameObject("BubbleChatU");
            bubble = go.AddComponent<BubbleChatU>();
            bubble.Label = go.AddComponent<Text>();
            bubble.mFollow = go.AddComponent<UIFollowPosition>();
        }
        bubble.mAge = 0;
        bubble.Label.text = msg;
        bubble.mFollow.offset = offset;
        bubble.gameObject.SetActive(true);
        bubble.mFollow.Reset(target);
        return bubble;
    }

    void Update()
    {
        mAge += Time.deltaTime;
        if (mAge >= LIFE_TIME)
        {
            // Deactivating stops further Update calls, so an expired bubble is pushed only once
            // until Add activates it again.
            gameObject.SetActive(false);
            s_Cache.Push(this);
        }
    }

    public static void ClearCache()
    {
        while (s_Cache.Count > 0)
        {
            BubbleChatU bubble = s_Cache.Pop();
            if (bubble != null)
            {
                Destroy(bubble.gameObject);
            }
        }
    }
}
