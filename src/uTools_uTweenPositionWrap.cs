/*
 * Binds uTweenPosition to Lua as uTools.uTweenPosition and registers uTweener as its base type.
 * Field callbacks get and set from, to, randomRange and value as Vector3s, and expose
 * cachedRectTransform as read-only. The method entries wrap the static Begin and the four methods
 * that copy values between the endpoints and the current position. Field callbacks find the
 * instance with GetSelf, while the instance methods use GetCaller, which also checks the argument
 * count. New only raises an error.
 */
using System;
using UnityEngine;
using LuaInterface;
using uTools;

public class uTools_uTweenPositionWrap
{
    static Type classType = typeof(uTweenPosition);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("Begin", Begin),
            new LuaMethod("SetStartToCurrentValue", SetStartToCurrentValue),
            new LuaMethod("SetEndToCurrentValue", SetEndToCurrentValue),
            new LuaMethod("SetCurrentValueToStart", SetCurrentValueToStart),
            new LuaMethod("SetCurrentValueToEnd", SetCurrentValueToEnd),
            new LuaMethod("New", _CreateuTools_uTweenPosition),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("from", get_from, set_from),
            new LuaField("to", get_to, set_to),
            new LuaField("randomRange", get_randomRange, set_randomRange),
            new LuaField("cachedRectTransform", get_cachedRectTransform, null),
            new LuaField("value", get_value, set_value),
        };

        LuaScriptMgr.RegisterLib(L, "uTools.uTweenPosition", typeof(uTweenPosition), methods, fields, typeof(uTweener));
    }

    /// <summary>
    /// Slot 1 is resolved to the instance; on null, the error text depends on whether slot 1 is a
    /// table or some other value.
    /// </summary>
    static uTweenPosition GetSelf(IntPtr L, string member)
    {
        uTweenPosition self = (uTweenPosition)LuaScriptMgr.GetLuaObject(L, 1);

        if (self == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name " + member);
            else
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
        }

        return self;
    }

    /// <summary>
    /// Used for colon-style calls such as obj:SetEndToCurrentValue(), which must pass exactly one
    /// argument, the object itself in slot 1, resolved through GetUnityObjectSelf.
    /// </summary>
    static uTweenPosition GetCaller(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        return (uTweenPosition)LuaScriptMgr.GetUnityObjectSelf(L, 1, "uTools.uTweenPosition");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateuTools_uTweenPosition(IntPtr L)
    {
        LuaDLL.luaL_error(L, "uTools.uTweenPosition class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_from(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "from");
        LuaScriptMgr.Push(L, self.from);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_to(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "to");
        LuaScriptMgr.Push(L, self.to);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_randomRange(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "randomRange");
        LuaScriptMgr.Push(L, self.randomRange);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_cachedRectTransform(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "cachedRectTransform");
        // The cast selects the UnityEngine.Object overload of Push; the RectTransform is fetched
        // with GetComponent at this moment.
        LuaScriptMgr.Push(L, (UnityEngine.Object)self.cachedRectTransform);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_value(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "value");
        // Reads anchoredPosition3D live from the RectTransform on cachedChild, so a script sees
        // the position as it is at this moment, not a stored copy.
        LuaScriptMgr.Push(L, self.value);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_from(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "from");
        // Slot 3 holds the value being assigned, converted from Lua to a Vector3.
        self.from = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_to(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "to");
        self.to = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_randomRange(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "randomRange");
        self.randomRange = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_value(IntPtr L)
    {
        uTweenPosition self = GetSelf(L, "value");
        // Assigning value moves the element immediately by writing anchoredPosition3D.
        self.value = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Begin(IntPtr L)
    {
        // All five arguments are required even though the C# Begin has defaults, so a script must
        // write e.g. Begin(go, a, b, 0.5, 0) in full.
        LuaScriptMgr.CheckArgsCount(L, 5);
        // Slot 1 must be a GameObject; the tween component obtained for it is pushed back to Lua
        // as a Unity object.
        GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
        Vector3 from = LuaScriptMgr.GetVector3(L, 2);
        Vector3 to = LuaScriptMgr.GetVector3(L, 3);
        float duration = (float)LuaScriptMgr.GetNumber(L, 4);
        float delay = (float)LuaScriptMgr.GetNumber(L, 5);
        uTweenPosition tween = uTweenPosition.Begin(go, from, to, duration, delay);
        LuaScriptMgr.Push(L, (UnityEngine.Object)tween);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetStartToCurrentValue(IntPtr L)
    {
        // Copies the current anchored position into from.
        GetCaller(L).SetStartToCurrentValue();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetEndToCurrentValue(IntPtr L)
    {
        // Copies the current anchored position into to.
        GetCaller(L).SetEndToCurrentValue();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetCurrentValueToStart(IntPtr L)
    {
        // Snaps the element to from without running the tween.
        GetCaller(L).SetCurrentValueToStart();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int SetCurrentValueToEnd(IntPtr L)
    {
        // Snaps the element to to without running the tween.
        GetCaller(L).SetCurrentValueToEnd();
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Unity's == on the two casts decides equality; a value that is not a UnityEngine.Object
        // counts as null.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        LuaScriptMgr.Push(L, left == right);
        return 1;
    }
}
