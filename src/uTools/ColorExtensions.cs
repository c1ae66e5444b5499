/*
 * Returns the colour with its alpha replaced; Color is a struct, so the caller's copy is
 * unchanged.
 */
using UnityEngine;

namespace uTools
{
    public static class ColorExtensions
    {
        public static Color WithAlpha(this Color c, float a)
        {
            c.a = a;
            return c;
        }
    }
}
