/*
 * Exposes Rectangle2D to Lua through LuaInterface. Register installs a library named Rectangle2D
 * holding methods, static helpers, a New constructor and field accessors. Each callback reads its
 * arguments off the Lua stack, calls the matching Rectangle2D member, and returns how many values
 * it pushed. Instance methods expect the rectangle at stack index 1, as in a colon call, so their
 * argument counts include it, while New and the two static helpers read their arguments from index
 * 1. Overloads are chosen only by argument count, and a count that matches none raises a Lua
 * error.
 */
using System;
using LuaInterface;
using CommonUI.Gemo;

public class Rectangle2DWrap
{

    /// <summary>
    /// Cached type that GetClassType hands to Lua.
    /// </summary>
    private static Type classType = typeof(Rectangle2D);

    public static void Register(IntPtr L)
    {
        // Each string is the name Lua scripts call. The __tostring entry routes Lua's tostring and
        // print for a rectangle to Lua_ToString.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("setBounds", new LuaCSFunction(setBounds)),
            new LuaMethod("contains", new LuaCSFunction(contains)),
            new LuaMethod("inside", new LuaCSFunction(inside)),
            new LuaMethod("floatersects", new LuaCSFunction(floatersects)),
            new LuaMethod("floatersection", new LuaCSFunction(floatersection)),
            new LuaMethod("union", new LuaCSFunction(union)),
            new LuaMethod("isEmpty", new LuaCSFunction(isEmpty)),
            new LuaMethod("createfloatersection", new LuaCSFunction(createfloatersection)),
            new LuaMethod("createUnion", new LuaCSFunction(createUnion)),
            new LuaMethod("Equals", new LuaCSFunction(Equals)),
            new LuaMethod("ToString", new LuaCSFunction(ToString)),
            new LuaMethod("Clone", new LuaCSFunction(Clone)),
            new LuaMethod("IntersectRectWH", new LuaCSFunction(IntersectRectWH)),
            new LuaMethod("IncludeRectPointWH", new LuaCSFunction(IncludeRectPointWH)),
            new LuaMethod("New", new LuaCSFunction(_CreateRectangle2D)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
            new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
        };

        // Right and Bottom have no setter, so they are read-only from Lua, while x, y, width and
        // height write straight into the object's fields.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("x", new LuaCSFunction(get_x), new LuaCSFunction(set_x)),
            new LuaField("y", new LuaCSFunction(get_y), new LuaCSFunction(set_y)),
            new LuaField("width", new LuaCSFunction(get_width), new LuaCSFunction(set_width)),
            new LuaField("height", new LuaCSFunction(get_height), new LuaCSFunction(set_height)),
            new LuaField("Right", new LuaCSFunction(get_Right), null),
            new LuaField("Bottom", new LuaCSFunction(get_Bottom), null),
        };

        // Must run on a Lua state before scripts there can call Rectangle2D.New or any of the
        // methods above.
        LuaScriptMgr.RegisterLib(L, "Rectangle2D", typeof(Rectangle2D), methods, fields, typeof(object));
    }

    /// <summary>
    /// Dispatches on argument count. None gives an empty rectangle at the origin, one copies an
    /// existing rectangle, two give width and height at (0,0), and four give x, y, width and
    /// height. Three arguments, or more than four, raise an error. For example, Rectangle2D.New(3,
    /// 4) yields Rect[x=0,y=0,width=3,height=4].
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateRectangle2D(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            Rectangle2D rect = new Rectangle2D();
            LuaScriptMgr.PushObject(L, rect);
            return 1;
        }
        if (count == 1)
        {
            Rectangle2D source = (Rectangle2D)LuaScriptMgr.GetNetObject(L, 1, typeof(Rectangle2D));
            Rectangle2D rect = new Rectangle2D(source);
            LuaScriptMgr.PushObject(L, rect);
            return 1;
        }
        if (count == 2)
        {
            float width = (float)LuaScriptMgr.GetNumber(L, 1);
            float height = (float)LuaScriptMgr.GetNumber(L, 2);
            Rectangle2D rect = new Rectangle2D(width, height);
            LuaScriptMgr.PushObject(L, rect);
            return 1;
        }
        if (count == 4)
        {
            float x = (float)LuaScriptMgr.GetNumber(L, 1);
            float y = (float)LuaScriptMgr.GetNumber(L, 2);
            float width = (float)LuaScriptMgr.GetNumber(L, 3);
            float height = (float)LuaScriptMgr.GetNumber(L, 4);
            Rectangle2D rect = new Rectangle2D(x, y, width, height);
            LuaScriptMgr.PushObject(L, rect);
            return 1;
        }

        // luaL_error raises a Lua error, so the return after it only satisfies the C# signature;
        // the same holds for the other dispatchers below.
        LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Gemo.Rectangle2D.New");
        return 0;
    }

    /// <summary>
    /// Lets Lua scripts obtain the System.Type of Rectangle2D.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Shared by every field accessor, since Lua passes the indexed value at stack index 1. When no
    /// rectangle is found, the error message tells a table with a missing member apart from any
    /// other value, such as nil.
    /// </summary>
    private static Rectangle2D GetFieldOwner(IntPtr L, string member)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        Rectangle2D rect = (Rectangle2D)obj;

        if ((object)rect == null)
        {
            LuaTypes type = LuaDLL.lua_type(L, 1);

            if (type == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }

        return rect;
    }

    /// <summary>
    /// Getters push the field's current value, and a script sees later writes immediately because
    /// the rectangle is read on each access.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_x(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "x");
        LuaScriptMgr.Push(L, rect.x);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_y(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "y");
        LuaScriptMgr.Push(L, rect.y);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_width(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "width");
        LuaScriptMgr.Push(L, rect.width);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_height(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "height");
        LuaScriptMgr.Push(L, rect.height);
        return 1;
    }

    /// <summary>
    /// Right and Bottom are recomputed from x plus width and y plus height at each read.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Right(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "Right");
        LuaScriptMgr.Push(L, rect.Right);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Bottom(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "Bottom");
        LuaScriptMgr.Push(L, rect.Bottom);
        return 1;
    }

    /// <summary>
    /// Setters read the new value from index 3 because Lua's assignment passes the object, the key
    /// and then the value. The key at index 2 is ignored since each setter serves one field.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_x(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "x");
        rect.x = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_y(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "y");
        rect.y = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_width(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "width");
        rect.width = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_height(IntPtr L)
    {
        Rectangle2D rect = GetFieldOwner(L, "height");
        rect.height = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Falls back to fixed text when index 1 holds no .NET object, such as the library table
    /// itself.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: Rectangle2D");
        }

        return 1;
    }

    /// <summary>
    /// Reads the receiver of a colon call from index 1.
    /// </summary>
    private static Rectangle2D GetSelf(IntPtr L)
    {
        return (Rectangle2D)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Gemo.Rectangle2D");
    }

    /// <summary>
    /// Converts the value at the given stack index to a Rectangle2D.
    /// </summary>
    private static Rectangle2D GetRectArg(IntPtr L, int index)
    {
        return (Rectangle2D)LuaScriptMgr.GetNetObject(L, index, typeof(Rectangle2D));
    }

    /// <summary>
    /// With self at index 1, a count of 2 means a rectangle argument and a count of 5 means four
    /// numbers. self is updated in place and nothing is returned to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int setBounds(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            Rectangle2D self = GetSelf(L);
            Rectangle2D other = GetRectArg(L, 2);
            self.setBounds(other);
            return 0;
        }
        if (count == 5)
        {
            Rectangle2D self = GetSelf(L);
            float x = (float)LuaScriptMgr.GetNumber(L, 2);
            float y = (float)LuaScriptMgr.GetNumber(L, 3);
            float width = (float)LuaScriptMgr.GetNumber(L, 4);
            float height = (float)LuaScriptMgr.GetNumber(L, 5);
            self.setBounds(x, y, width, height);
            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Gemo.Rectangle2D.setBounds");
        return 0;
    }

    /// <summary>
    /// Counts include self: 2 tests a rectangle, 3 tests a point and 5 tests a rectangle given by
    /// components. The point form keeps inside's half-open edges, while the rectangle forms include
    /// the far edges.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int contains(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            Rectangle2D self = GetSelf(L);
            Rectangle2D other = GetRectArg(L, 2);
            bool result = self.contains(other);
            LuaScriptMgr.Push(L, result);
            return 1;
        }
        if (count == 3)
        {
            Rectangle2D self = GetSelf(L);
            float x = (float)LuaScriptMgr.GetNumber(L, 2);
            float y = (float)LuaScriptMgr.GetNumber(L, 3);
            bool result = self.contains(x, y);
            LuaScriptMgr.Push(L, result);
            return 1;
        }
        if (count == 5)
        {
            Rectangle2D self = GetSelf(L);
            float x = (float)LuaScriptMgr.GetNumber(L, 2);
            float y = (float)LuaScriptMgr.GetNumber(L, 3);
            float width = (float)LuaScriptMgr.GetNumber(L, 4);
            float height = (float)LuaScriptMgr.GetNumber(L, 5);
            bool result = self.contains(x, y, width, height);
            LuaScriptMgr.Push(L, result);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Gemo.Rectangle2D.contains");
        return 0;
    }

    /// <summary>
    /// CheckArgsCount rejects any call that does not pass exactly self, x and y.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int inside(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        Rectangle2D self = GetSelf(L);
        float x = (float)LuaScriptMgr.GetNumber(L, 2);
        float y = (float)LuaScriptMgr.GetNumber(L, 3);
        LuaScriptMgr.Push(L, self.inside(x, y));
        return 1;
    }

    /// <summary>
    /// Rectangles that only share an edge report false, as in Rectangle2D.floatersects.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int floatersects(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Rectangle2D self = GetSelf(L);
        Rectangle2D other = GetRectArg(L, 2);
        LuaScriptMgr.Push(L, self.floatersects(other));
        return 1;
    }

    /// <summary>
    /// The pushed rectangle is a new object and may have a negative size when the inputs do not
    /// overlap, so Lua code should test it with isEmpty.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int floatersection(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            Rectangle2D self = GetSelf(L);
            Rectangle2D other = GetRectArg(L, 2);
            LuaScriptMgr.PushObject(L, self.floatersection(other));
            return 1;
        }
        if (count == 5)
        {
            Rectangle2D self = GetSelf(L);
            float x = (float)LuaScriptMgr.GetNumber(L, 2);
            float y = (float)LuaScriptMgr.GetNumber(L, 3);
            float width = (float)LuaScriptMgr.GetNumber(L, 4);
            float height = (float)LuaScriptMgr.GetNumber(L, 5);
            LuaScriptMgr.PushObject(L, self.floatersection(x, y, width, height));
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Gemo.Rectangle2D.floatersection");
        return 0;
    }

    /// <summary>
    /// Pushes a new object and leaves self unchanged, unlike setBounds.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int union(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Rectangle2D self = GetSelf(L);
        Rectangle2D other = GetRectArg(L, 2);
        LuaScriptMgr.PushObject(L, self.union(other));
        return 1;
    }

    /// <summary>
    /// Accepts only self.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int isEmpty(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Rectangle2D self = GetSelf(L);
        LuaScriptMgr.Push(L, self.isEmpty());
        return 1;
    }

    /// <summary>
    /// Same result as floatersection with a rectangle argument, but only the two-argument form is
    /// accepted.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int createfloatersection(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Rectangle2D self = GetSelf(L);
        Rectangle2D other = GetRectArg(L, 2);
        LuaScriptMgr.PushObject(L, self.createfloatersection(other));
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int createUnion(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Rectangle2D self = GetSelf(L);
        Rectangle2D other = GetRectArg(L, 2);
        LuaScriptMgr.PushObject(L, self.createUnion(other));
        return 1;
    }

    /// <summary>
    /// Reads self with GetVarObject and an as-cast, so a nil or non-rectangle receiver becomes null
    /// instead of raising an error. In that case the result is true only when the argument is also
    /// nil.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Equals(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        Rectangle2D self = LuaScriptMgr.GetVarObject(L, 1) as Rectangle2D;
        Rectangle2D other = GetRectArg(L, 2);
        bool result = (object)self != null ? self.Equals(other) : (object)other == null;
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    /// <summary>
    /// Gives the same Rect[...] text as __tostring when called as a method on a rectangle.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Rectangle2D self = GetSelf(L);
        LuaScriptMgr.Push(L, self.ToString());
        return 1;
    }

    /// <summary>
    /// Pushes a new rectangle, so changes made to the clone from Lua leave self untouched.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Clone(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        Rectangle2D self = GetSelf(L);
        LuaScriptMgr.PushObject(L, self.Clone());
        return 1;
    }

    /// <summary>
    /// Static helper called with a dot, so its eight numbers start at index 1.
    /// Rectangle2D.IntersectRectWH(0,0,10,10, 5,5,10,10) returns true, while moving the second
    /// rectangle to x = 10 returns false because shared edges do not count.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntersectRectWH(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 8);
        float r1x = (float)LuaScriptMgr.GetNumber(L, 1);
        float r1y = (float)LuaScriptMgr.GetNumber(L, 2);
        float r1w = (float)LuaScriptMgr.GetNumber(L, 3);
        float r1h = (float)LuaScriptMgr.GetNumber(L, 4);
        float r2x = (float)LuaScriptMgr.GetNumber(L, 5);
        float r2y = (float)LuaScriptMgr.GetNumber(L, 6);
        float r2w = (float)LuaScriptMgr.GetNumber(L, 7);
        float r2h = (float)LuaScriptMgr.GetNumber(L, 8);
        bool result = Rectangle2D.IntersectRectWH(r1x, r1y, r1w, r1h, r2x, r2y, r2w, r2h);
        LuaScriptMgr.Push(L, result);
        return 1;
    }

    /// <summary>
    /// Static point test with six numbers read from index 1. A point on the right or bottom edge is
    /// outside.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IncludeRectPointWH(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 6);
        float r1x = (float)LuaScriptMgr.GetNumber(L, 1);
        float r1y = (float)LuaScriptMgr.GetNumber(L, 2);
        float r1w = (float)LuaScriptMgr.GetNumber(L, 3);
        float r1h = (float)LuaScriptMgr.GetNumber(L, 4);
        float px = (float)LuaScriptMgr.GetNumber(L, 5);
        float py = (float)LuaScriptMgr.GetNumber(L, 6);
        bool result = Rectangle2D.IncludeRectPointWH(r1x, r1y, r1w, r1h, px, py);
        LuaScriptMgr.Push(L, result);
        return 1;
    }
}
