using System.Collections;
using UnityEngine;

/// <summary>
/// The picked-up item shown by GameUtil: pops out, floats up a little, flies to the bag (Target,
/// an anchored position on the canvas) shrinking on the way, and is destroyed there.
/// </summary>
public class FlyToBag : MonoBehaviour
{
    public const float POP_TIME = 0.2f;
    public const float FLOAT_TIME = 0.6f;
    public const float FLY_TIME = 0.4f;
    public const float FLOAT_HEIGHT = 30f;

    public static Vector2 Target = new Vector2(0, -300);

    public void Fly()
    {
        StartCoroutine(DoFly());
    }

    private IEnumerator DoFly()
    {
        RectTransform rt = GetComponent<RectTransform>();
        Vector2 start = rt.anchoredPosition;
        for (float t = 0; t < POP_TIME; t += Time.deltaTime)
        {
            rt.localScale = Vector3.one * (t / POP_TIME);
            yield return null;
        }
        rt.localScale = Vector3.one;
        Vector2 top = start + new Vector2(0, FLOAT_HEIGHT);
        for (float t = 0; t < FLOAT_TIME; t += Time.deltaTime)
        {
            rt.anchoredPosition = Vector2.Lerp(start, top, t / FLOAT_TIME);
            yield return null;
        }
        for (float t = 0; t < FLY_TIME; t += Time.deltaTime)
        {
            float k = t / FLY_TIME;
            rt.anchoredPosition = Vector2.Lerp(top, Target, k);
            rt.localScale = Vector3.one * (1 - k * 0.5f);
            yield return null;
        }
        Destroy(gameObject);
    }
}
