using UnityEngine;

/// <summary>The drama's guide mask: it darkens the screen but for a highlighted rectangle.</summary>
public class GuideHighlightMask : MonoBehaviour
{
    public Rect Highlight;
}
