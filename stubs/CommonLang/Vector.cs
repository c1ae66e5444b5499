// Stands in for CommonLang.Vector: the zone's 2D vector and polar helpers.
using System;

namespace CommonLang.Vector
{
    public class Vector2
    {
        public float x, y;
        public Vector2() { }
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float X { get { return x; } set { x = value; } }
        public float Y { get { return y; } set { y = value; } }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public static class MathVector
    {
        public const float DEGREES2RADIANS = (float)(Math.PI / 180.0);

        /// <summary>Moves v by distance along the angle (radians).</summary>
        public static void movePolar(Vector2 v, float angle, float distance)
        {
            v.x += (float)Math.Cos(angle) * distance;
            v.y += (float)Math.Sin(angle) * distance;
        }

        /// <summary>Angle in radians from a to b.</summary>
        public static float getDegree(Vector2 a, Vector2 b)
        {
            return (float)Math.Atan2(b.y - a.y, b.x - a.x);
        }
    }
}
