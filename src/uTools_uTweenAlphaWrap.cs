/*
 * Binds uTweenAlpha to Lua as uTools.uTweenAlpha and registers uTweenValue as its base type.
 * Scripts can read and write includeChilds and alpha through getter and setter callbacks, compare
 * two instances with ==, and fetch the C# Type. New only raises a Lua error. Every field callback
 * resolves its instance from stack slot 1 through GetSelf.
 */
using System;
using LuaInterface;
using uTools;

public class uTools_uTweenAlphaWrap
{
    static Type classType = typeof(uTweenAlpha);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("New", _CreateuTools_uTweenAlpha),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("includeChilds", get_includeChilds, set_includeChilds),
            new LuaField("alpha", get_alpha, set_alpha),
        };

        LuaScriptMgr.RegisterLib(L, "uTools.uTweenAlpha", typeof(uTweenAlpha), methods, fields, typeof(uTweenValue));
    }

    /// <summary>
    /// Resolves slot 1 to the instance. When that gives null, the error text tells a Lua table,
    /// reported as an unknown member, apart from any other value, reported as indexing nil.
    /// </summary>
    static uTweenAlpha GetSelf(IntPtr L, string member)
    {
        uTweenAlpha self = (uTweenAlpha)LuaScriptMgr.GetLuaObject(L, 1);

        if (self == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name " + member);
            else
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
        }

        return self;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateuTools_uTweenAlpha(IntPtr L)
    {
        // Construction from Lua is refused: this raises an error and pushes nothing.
        LuaDLL.luaL_error(L, "uTools.uTweenAlpha class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_includeChilds(IntPtr L)
    {
        uTweenAlpha self = GetSelf(L, "includeChilds");
        LuaScriptMgr.Push(L, self.includeChilds);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_alpha(IntPtr L)
    {
        uTweenAlpha self = GetSelf(L, "alpha");
        LuaScriptMgr.Push(L, self.alpha);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_includeChilds(IntPtr L)
    {
        uTweenAlpha self = GetSelf(L, "includeChilds");
        // In a field assignment obj.includeChilds = v, slot 1 holds the object, slot 2 the key and
        // slot 3 the new value, so the value is read from index 3.
        self.includeChilds = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_alpha(IntPtr L)
    {
        uTweenAlpha self = GetSelf(L, "alpha");
        // Goes through the alpha setter, which clamps, so a script writing 2 stores 1 and writing
        // -1 stores 0.
        self.alpha = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Both sides are cast to UnityEngine.Object so Unity's overloaded == decides equality; a
        // value that is not such an Object becomes null.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        LuaScriptMgr.Push(L, left == right);
        return 1;
    }
}
