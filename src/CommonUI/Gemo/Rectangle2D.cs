/*
 * Axis-aligned rectangle stored as a corner (x, y) plus width and height, with point and rectangle
 * containment tests, overlap tests, and intersection and union operations that build new
 * instances. It also has static variants that take raw coordinates. Right and Bottom are computed
 * on each read as x + width and y + height, so writing the public fields changes them at once. No
 * method clamps or normalises a negative size, and isEmpty is the only check for a degenerate
 * rectangle, so results such as an intersection of disjoint rectangles must be tested with it.
 */
using System;
using UnityEngine;

namespace CommonUI.Gemo
{
    public class Rectangle2D
    {

        public float x;
        public float y;

        public float width;

        public float height;

        public System.Type getClass()
        {
            return this.GetType();
        }

        public Rectangle2D()
        {
            this.x = 0f;
            this.y = 0f;
            this.width = 0f;
            this.height = 0f;
        }

        /// <summary>
        /// rect must be non-null. Its four values are copied, so later changes to either rectangle
        /// do not affect the other.
        /// </summary>
        public Rectangle2D(Rectangle2D rect)
        {
            this.x = rect.x;
            this.y = rect.y;
            this.width = rect.width;
            this.height = rect.height;
        }

        /// <summary>
        /// Places the rectangle at the origin.
        /// </summary>
        public Rectangle2D(float width, float height)
        {
            this.x = 0f;
            this.y = 0f;
            this.width = width;
            this.height = height;
        }

        public Rectangle2D(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Exclusive right edge for the half-open point tests. It is recomputed from x and width on
        /// every read.
        /// </summary>
        public float Right
        {
            get
            {
                return this.x + this.width;
            }
        }

        public float Bottom
        {
            get
            {
                return this.y + this.height;
            }
        }

        /// <summary>
        /// Copies r's four values into this instance, so r stays a separate object.
        /// </summary>
        public void setBounds(Rectangle2D r)
        {
            setBounds(r.x, r.y, r.width, r.height);
        }

        public void setBounds(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool contains(Rectangle2D r)
        {
            return contains(r.x, r.y, r.width, r.height);
        }

        /// <summary>
        /// Uses the half-open test of inside, so a point on the right or bottom edge is outside.
        /// For (0,0,10,10), contains(10,5) is false, unlike the four-argument overload.
        /// </summary>
        public bool contains(float x, float y)
        {
            return inside(x, y);
        }

        /// <summary>
        /// The far edges are inclusive: a rectangle flush with this one's right or bottom edge
        /// still counts as contained. For example, (0,0,10,10) contains (5,5,5,5).
        /// </summary>
        public bool contains(float x, float y, float width, float height)
        {
            float x0 = this.x;
            float y0 = this.y;
            return (x >= x0 &&
                    y >= y0 &&
                    (x + width) <= (x0 + this.width) &&
                    (y + height) <= (y0 + this.height));
        }

        public bool inside(float x, float y)
        {
            float x0 = this.x;
            float y0 = this.y;
            return (x >= x0 &&
                    y >= y0 &&
                    x < (x0 + width) &&
                    y < (y0 + height));
        }

        /// <summary>
        /// Returns false when either rectangle has a zero or negative width or height. Otherwise
        /// the sizes become right and bottom edges, and each edge must lie strictly past the other
        /// rectangle's opposite edge, so rectangles that only touch do not intersect. For this =
        /// (0,0,10,10) and r = (10,0,5,5), tw becomes 10, which is not greater than rx = 10, giving
        /// false.
        /// </summary>
        public bool floatersects(Rectangle2D r)
        {
            float tw = this.width;
            float th = this.height;
            float rw = r.width;
            float rh = r.height;
            if (rw <= 0 || rh <= 0 || tw <= 0 || th <= 0)
            {
                return false;
            }
            float tx = this.x;
            float ty = this.y;
            float rx = r.x;
            float ry = r.y;
            rw += rx;
            rh += ry;
            tw += tx;
            th += ty;
            return ((rw < rx || rw > tx) &&
                    (rh < ry || rh > ty) &&
                    (tw < tx || tw > rx) &&
                    (th < ty || th > ry));
        }

        /// <summary>
        /// The result's width and height are not clamped. For (0,0,10,10) and (20,0,5,5), x0 = 20
        /// and x1 = 10, giving width -10, which isEmpty reports as empty.
        /// </summary>
        public Rectangle2D floatersection(Rectangle2D r)
        {
            float x0 = Math.Max(this.x, r.x);
            float x1 = Math.Min(this.x + this.width, r.x + r.width);
            float y0 = Math.Max(this.y, r.y);
            float y1 = Math.Min(this.y + this.height, r.y + r.height);
            return new Rectangle2D(x0, y0, x1 - x0, y1 - y0);
        }

        /// <summary>
        /// Same as the rectangle overload, with a, b, c and d taken as x, y, width and height.
        /// </summary>
        public Rectangle2D floatersection(float a, float b, float c, float d)
        {
            float x0 = Math.Max(this.x, a);
            float x1 = Math.Min(this.x + this.width, a + c);
            float y0 = Math.Max(this.y, b);
            float y1 = Math.Min(this.y + this.height, b + d);
            return new Rectangle2D(x0, y0, x1 - x0, y1 - y0);
        }

        /// <summary>
        /// Builds a new bounding rectangle and leaves both inputs unchanged. An empty rectangle
        /// still extends the bounds: (0,0,2,2) with (5,5,0,0) gives (0,0,5,5).
        /// </summary>
        public Rectangle2D union(Rectangle2D r)
        {
            Rectangle2D dst = this;

            float x1 = Math.Min(dst.x, r.x);
            float x2 = Math.Max(dst.x + dst.width, r.x + r.width);
            float y1 = Math.Min(dst.y, r.y);
            float y2 = Math.Max(dst.y + dst.height, r.y + r.height);
            return new Rectangle2D(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// A zero or negative size in either dimension counts as empty.
        /// </summary>
        public bool isEmpty()
        {
            return (width <= 0 || height <= 0);
        }

        /// <summary>
        /// Returns the new instance that floatersection builds, with no emptiness check.
        /// </summary>
        public Rectangle2D createfloatersection(Rectangle2D r)
        {
            Rectangle2D dest = floatersection(r);
            return dest;
        }

        public Rectangle2D createUnion(Rectangle2D r)
        {
            Rectangle2D dest = union(r);
            return dest;
        }

        /// <summary>
        /// Compares the four fields with exact float equality, so values that differ only by
        /// rounding are unequal. A null or non-Rectangle2D argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Rectangle2D)
            {
                Rectangle2D r2d = (Rectangle2D)obj;
                return x == r2d.x && y == r2d.y
                         && width == r2d.width
                         && height == r2d.height;
            }
            return false;
        }

        public override string ToString()
        {
            return "Rect[x=" + x + ",y=" + y + ",width="
                            + width + ",height=" + height + "]";
        }


        public Rectangle2D Clone()
        {
            return new Rectangle2D(x, y, width, height);
        }

        /// <summary>
        /// Same test as floatersects, but on raw coordinates, so overlap can be checked without
        /// allocating rectangles.
        /// </summary>
        public static bool IntersectRectWH(float r1x, float r1y, float r1w, float r1h,
                                           float r2x, float r2y, float r2w, float r2h)
        {
            float tw = r1w;
            float th = r1h;
            float rw = r2w;
            float rh = r2h;
            if (rw <= 0 || rh <= 0 || tw <= 0 || th <= 0)
            {
                return false;
            }
            float tx = r1x;
            float ty = r1y;
            float rx = r2x;
            float ry = r2y;
            rw += rx;
            rh += ry;
            tw += tx;
            th += ty;
            //      overflow || intersect
            return ((rw < rx || rw > tx) &&
                    (rh < ry || rh > ty) &&
                    (tw < tx || tw > rx) &&
                    (th < ty || th > ry));
        }

  
        /// <summary>
        /// Half-open test matching inside: a point at r1x + r1w or at r1y + r1h is outside.
        /// </summary>
        public static bool IncludeRectPointWH(float r1x, float r1y, float r1w, float r1h,
                                              float px, float py)
        {
            bool flex = ((px >= r1x) && (px < r1x + r1w)
                    && (py >= r1y) && (py < r1y + r1h));
            return flex;
        }

    }
}
