/*
 * Moves a UI element by reading and writing the anchoredPosition3D of the RectTransform on
 * cachedChild, with from and to as the two ends of the tween. Begin gets the component through
 * uTweener.Begin and then passes the endpoints to InitValue. The four Set methods copy values
 * between the endpoints and the current position.
 */
using UnityEngine;


namespace uTools
{
    /// <summary>
    /// Tween the object's position along a point-to-point line, in local coordinates, if parent exists.
    /// </summary>
    [AddComponentMenu("uTools/Tween/uTweenPosition")]
    public class uTweenPosition : uTweener
    {
        public Vector3 from = Vector3.zero;
        public Vector3 to = Vector3.one;

        public Vector3 randomRange = Vector3.zero;

        public RectTransform cachedRectTransform
        {
            get
            {
                // Looked up with GetComponent on every access rather than stored, so it follows
                // whatever RectTransform cachedChild carries at that moment.
                return cachedChild.GetComponent<RectTransform>();
            }
        }

        public Vector3 value
        {
            get
            {
                return cachedRectTransform.anchoredPosition3D;
            }
            set
            {
                cachedRectTransform.anchoredPosition3D = value;
            }
        }


        public static uTweenPosition Begin(GameObject go, Vector3 from, Vector3 to, float duration = 0.5f, float delay = 0f)
        {
            uTweenPosition comp = uTweener.Begin<uTweenPosition>(go, duration, delay);
            comp.InitValue(from, to);
            return comp;
        }



        public void SetStartToCurrentValue() { from = this.value; }
        public void SetEndToCurrentValue() { to = this.value; }
        public void SetCurrentValueToStart() { this.value = from; }
        public void SetCurrentValueToEnd() { this.value = to; }
    }
}
