/*
 * Sets and reads a transparency value across the groups held in mGroups, each group being a list
 * whose first entry is treated as the main target. The getter reports one alpha value, and the
 * setter writes one clamped alpha, either to a whole group or only to its first entry.
 */
using UnityEngine;

namespace uTools
{
    [AddComponentMenu("uTools/Tween/uTweenAlpha")]
    public partial class uTweenAlpha : uTweenValue
    {
        public bool includeChilds = false;

        /// <summary>
		/// Gets or sets the target's transparency, while taking children into consideration if necessary.
		/// </summary>
        public float alpha
        {
            get
            {
                // Returns the alpha of the first group whose first entry is not null, in
                // dictionary enumeration order; an empty mGroups, or one where every first entry
                // is null, gives 0.
                foreach (var item in mGroups.Values)
                {
                    if (item[0] != null) return item[0].color.a;
                }
                return 0f;
            }
            set
            {
                // Clamped before any write, e.g. 1.4 becomes 1 and -0.2 becomes 0.
                float v = Mathf.Clamp01(value);
                if (includeChilds)
                {
                    foreach (var item in mGroups.Values)
                    {
                        foreach (var t in item)
                        {
                            if (t != null)
                            {
                                t.color = t.color.WithAlpha(v);
                            }
                        }
                    }
                }
                else
                {
                    foreach (var item in mGroups.Values)
                    {
                        if (item[0] != null)
                            item[0].color = item[0].color.WithAlpha(v);
                    }
                }
            }
        }
    }
}
