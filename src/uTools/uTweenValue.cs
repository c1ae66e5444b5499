using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace uTools
{
    /// <summary>
    /// A tween of one number from 'from' to 'to'. mGroups holds the graphics it acts on: one group for
    /// cachedChild, its own graphic first, then those of its children.
    /// </summary>
    public abstract class uTweenValue : uTweener
    {
        public float from = 0f;
        public float to = 1f;

        protected Dictionary<GameObject, List<Graphic>> mGroups = new Dictionary<GameObject, List<Graphic>>();

        private float mValue;

        protected virtual void Awake()
        {
            CollectGroups();
        }

        public void CollectGroups()
        {
            mGroups.Clear();
            GameObject go = cachedChild;
            List<Graphic> list = new List<Graphic>();
            list.Add(go.GetComponent<Graphic>());
            foreach (Graphic g in go.GetComponentsInChildren<Graphic>(true))
            {
                if (g.gameObject != go)
                {
                    list.Add(g);
                }
            }
            mGroups[go] = list;
        }

        protected override void OnUpdate(float f)
        {
            mValue = Mathf.LerpUnclamped(from, to, f);
            if (this is uTweenAlpha a)
            {
                if (mGroups.Count == 0)
                {
                    CollectGroups();
                }
                a.alpha = mValue;
            }
        }
    }
}
