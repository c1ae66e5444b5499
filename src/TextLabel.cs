/*
 * Creates bare UI Text components on new child objects and sets their text, colour, size and
 * outline. Every helper except creation ignores a null label, and labels are never destroyed here,
 * only blanked and hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Text labels hung on world objects (names over units and items).
/// </summary>
public static class TextLabel
{
    public static Text AddTextLabel(Transform parent, Vector3 offset, int layer = 0)
    {
        GameObject go = new GameObject("TextLabel");
        go.layer = layer;
        // Passing false keeps the new object's local values, so offset is measured in the parent's
        // own space; font and size keep the Text defaults until a setter changes them.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = offset;
        return go.AddComponent<Text>();
    }

    public static void SetText(Text label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    public static void SetText(Text label, string text, Color color, int size)
    {
        SetText(label, text);
        SetColor(label, color);
        SetSize(label, size);
    }

    public static void SetColor(Text label, Color color)
    {
        if (label != null)
        {
            label.color = color;
        }
    }

    public static void SetOutline(Text label, Color color)
    {
        if (label != null)
        {
            // An existing Outline is reused, so repeated calls change its colour instead of adding
            // more outlines.
            Outline outline = label.GetComponent<Outline>() ?? label.gameObject.AddComponent<Outline>();
            outline.effectColor = color;
        }
    }

    public static void SetSize(Text label, int size)
    {
        if (label != null)
        {
            label.fontSize = size;
        }
    }

    public static float GetTextHeight(Text label)
    {
        // A missing label counts as 0 height, so callers can sum the heights of optional labels.
        return label == null ? 0 : label.preferredHeight;
    }

    /// <summary>
    /// Empties and hides the label; its owner may show it again.
    /// </summary>
    public static void Remove(Text label)
    {
        if (label != null)
        {
            label.text = string.Empty;
            label.gameObject.SetActive(false);
        }
    }
}
