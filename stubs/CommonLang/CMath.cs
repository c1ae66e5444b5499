// Stands in for CommonLang's math helpers and the Debuger console logger.
using System;

namespace CommonLang
{
    public static class CMath
    {
        public static float getDistance(float x1, float y1, float x2, float y2)
        {
            float dx = x2 - x1, dy = y2 - y1;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        public static bool intersectRound(float x1, float y1, float r1, float x2, float y2, float r2)
        {
            float dx = x2 - x1, dy = y2 - y1, r = r1 + r2;
            return dx * dx + dy * dy <= r * r;
        }

        /// <summary>Brings an angle into [0, 2PI).</summary>
        public static float OpitimizeRadians(float radians)
        {
            double pi2 = Math.PI * 2;
            double r = radians % pi2;
            if (r < 0) r += pi2;
            return (float)r;
        }
    }

    public static class Debuger
    {
        public static void Log(object msg) { Console.WriteLine(msg); }
        public static void LogWarning(object msg) { Console.WriteLine("[warning] " + msg); }
    }
}
