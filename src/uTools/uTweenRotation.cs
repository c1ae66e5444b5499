/*
 * Tween component whose value is the world rotation of a RectTransform, with from and to stored as
 * Vector3 endpoints. Begin gets the component through the generic uTweener.Begin and passes the
 * endpoints to InitValue.
 */
using UnityEngine;

namespace uTools
{
    [AddComponentMenu("uTools/Tween/uTweenRotation")]
    public class uTweenRotation : uTweener
    {
        public Vector3 from = Vector3.zero;
        public Vector3 to = Vector3.zero;


        public Quaternion value
        {
            get
            {
                return target.rotation;
            }
            set
            {
                target.rotation = value;
            }
        }

        RectTransform mRectTransform;
        public RectTransform target
        {
            get
            {
                // An explicitly assigned target takes priority; otherwise the RectTransform on
                // cachedChild is looked up anew on each read.
                return mRectTransform != null ? mRectTransform : this.cachedChild.GetComponent<RectTransform>();
            }
            set
            {
                mRectTransform = value;
            }
        }

        public RectTransform cacheRectTransfrom = null;

        public static uTweenRotation Begin(GameObject go, Vector3 from, Vector3 to, float duration = 0.5f, float delay = 0f)
        {
            var comp = Begin<uTweenRotation>(go, duration, delay);
            comp.InitValue(from, to);
            return comp;
        }
    }
}
