/*
 * Maps a progress fraction to an eased value between two numbers. EasingFromType clamps t into
 * 0..1, passes it to Ease, which picks a curve by EaseType and returns an eased fraction, and then
 * interpolates from start toward end with that fraction. Pow and Bounce are helpers for the
 * curves. Types with no case, such as none and linear, fall to the default and stay linear. Some
 * curves leave 0..1 partway through, so the result can pass beyond start or end.
 */
using System;

namespace CommonUnity3D.UGUIAction
{
    /// <summary>
    /// Easing curves: EasingFromType(start, end, t, type) gives the value at progress t (0..1).
    /// </summary>
    public static class EaseManager
    {
        public static float EasingFromType(float start, float end, float t, EaseType type)
        {
            // Example: start 10, end 20, t 0.5 with easeInQuad gives 10 + 10 * 0.25 = 12.5, while
            // a t of 1.5 is clamped to 1 and gives 20.
            return start + (end - start) * Ease(Math.Clamp(t, 0f, 1f), type);
        }

        static float Ease(float t, EaseType type)
        {
            const float s = 1.70158f;
            const float PI = (float)Math.PI;
            switch (type)
            {
                case EaseType.easeInQuad: return t * t;
                case EaseType.easeOutQuad: return t * (2 - t);
                // Both halves meet at t 0.5: 2 * 0.25 = 0.5 and -1 + 3 * 0.5 = 0.5.
                case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case EaseType.easeInCubic: return t * t * t;
                case EaseType.easeOutCubic: return 1 - Pow(1 - t, 3);
                case EaseType.easeInOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - Pow(-2 * t + 2, 3) / 2;
                case EaseType.easeInQuart: return Pow(t, 4);
                case EaseType.easeOutQuart: return 1 - Pow(1 - t, 4);
                case EaseType.easeInOutQuart: return t < 0.5f ? 8 * Pow(t, 4) : 1 - Pow(-2 * t + 2, 4) / 2;
                case EaseType.easeInQuint: return Pow(t, 5);
                case EaseType.easeOutQuint: return 1 - Pow(1 - t, 5);
                case EaseType.easeInOutQuint: return t < 0.5f ? 16 * Pow(t, 5) : 1 - Pow(-2 * t + 2, 5) / 2;
                case EaseType.easeInSine: return 1 - (float)Math.Cos(t * PI / 2);
                case EaseType.easeOutSine: return (float)Math.Sin(t * PI / 2);
                case EaseType.easeInOutSine: return -((float)Math.Cos(PI * t) - 1) / 2;
                // The guard makes t 0 give exactly 0, since 2^(10*0-10) is about 0.001; the next
                // case does the same for t 1.
                case EaseType.easeInExpo: return t == 0 ? 0 : Pow(2, 10 * t - 10);
                case EaseType.easeOutExpo: return t == 1 ? 1 : 1 - Pow(2, -10 * t);
                case EaseType.easeInOutExpo: return t == 0 || t == 1 ? t : t < 0.5f ? Pow(2, 20 * t - 10) / 2 : (2 - Pow(2, -20 * t + 10)) / 2;
                case EaseType.easeInCirc: return 1 - (float)Math.Sqrt(1 - t * t);
                case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case EaseType.easeInOutCirc: return t < 0.5f ? (1 - (float)Math.Sqrt(1 - 4 * t * t)) / 2 : ((float)Math.Sqrt(1 - Pow(-2 * t + 2, 2)) + 1) / 2;
                // This curve is not held inside 0..1: at t 0.5 it gives about 1.05, while t 0
                // gives 0 and t 1 gives 1.
                case EaseType.spring: return (float)(Math.Sin(t * PI * (0.2f + 2.5f * t * t * t)) * Math.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
                case EaseType.easeInBounce: return 1 - Bounce(1 - t);
                case EaseType.easeOutBounce: return Bounce(t);
                case EaseType.easeInOutBounce: return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
                case EaseType.easeInBack: return (s + 1) * t * t * t - s * t * t;
                case EaseType.easeOutBack: return 1 + (s + 1) * Pow(t - 1, 3) + s * Pow(t - 1, 2);
                case EaseType.easeInOutBack:
                    {
                        const float s2 = s * 1.525f;
                        return t < 0.5f ? Pow(2 * t, 2) * ((s2 + 1) * 2 * t - s2) / 2 : (Pow(2 * t - 2, 2) * ((s2 + 1) * (t * 2 - 2) + s2) + 2) / 2;
                    }
                case EaseType.easeInElastic: return t == 0 || t == 1 ? t : -Pow(2, 10 * t - 10) * (float)Math.Sin((t * 10 - 10.75f) * (2 * PI / 3));
                case EaseType.easeOutElastic: return t == 0 || t == 1 ? t : Pow(2, -10 * t) * (float)Math.Sin((t * 10 - 0.75f) * (2 * PI / 3)) + 1;
                case EaseType.easeInOutElastic:
                    if (t == 0 || t == 1) return t;
                    return t < 0.5f
                        ? -(Pow(2, 20 * t - 10) * (float)Math.Sin((20 * t - 11.125f) * (2 * PI / 4.5f))) / 2
                        : Pow(2, -20 * t + 10) * (float)Math.Sin((20 * t - 11.125f) * (2 * PI / 4.5f)) / 2 + 1;
                // Returns 0 at both t 0 and t 1, so a run that ends on this curve leaves the value
                // back at start.
                case EaseType.punch: return t == 0 || t == 1 ? 0 : Pow(2, -10 * t) * (float)Math.Sin(t * 6 * PI);
                default: return t;
            }
        }

        static float Pow(float a, float b) => (float)Math.Pow(a, b);

        /// <summary>
        /// Piecewise parabolas over 0..1. Bounce(0) is 0, and Bounce(1) is 1: t becomes 1 -
        /// 2.625/2.75, about 0.045, and 7.5625 * 0.002 + 0.984375 gives 1.
        /// </summary>
        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
