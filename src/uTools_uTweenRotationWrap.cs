/*
 * Binds uTweenRotation to Lua as uTools.uTweenRotation and registers uTweener as its base type.
 * from and to travel as Vector3, while value travels as a Quaternion mapped to the target's world
 * rotation. target is a settable RectTransform, cacheRectTransfrom is read-only, and Begin wraps
 * the static factory. Field callbacks resolve the instance in slot 1 through GetSelf, and New only
 * raises an error.
 */
using System;
using UnityEngine;
using LuaInterface;
using uTools;

public class uTools_uTweenRotationWrap
{
    static Type classType = typeof(uTweenRotation);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("Begin", Begin),
            new LuaMethod("New", _CreateuTools_uTweenRotation),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("from", get_from, set_from),
            new LuaField("to", get_to, set_to),
            new LuaField("target", get_target, set_target),
            new LuaField("cacheRectTransfrom", get_cacheRectTransfrom, null),
            new LuaField("value", get_value, set_value),
        };

        LuaScriptMgr.RegisterLib(L, "uTools.uTweenRotation", typeof(uTweenRotation), methods, fields, typeof(uTweener));
    }

    /// <summary>
    /// Slot 1 is resolved to the instance; on null, the error names the member and says whether
    /// slot 1 was a table or some other value.
    /// </summary>
    static uTweenRotation GetSelf(IntPtr L, string member)
    {
        uTweenRotation self = (uTweenRotation)LuaScriptMgr.GetLuaObject(L, 1);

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
    static int _CreateuTools_uTweenRotation(IntPtr L)
    {
        LuaDLL.luaL_error(L, "uTools.uTweenRotation class does not have a constructor function");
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
        uTweenRotation self = GetSelf(L, "from");
        LuaScriptMgr.Push(L, self.from);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_to(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "to");
        LuaScriptMgr.Push(L, self.to);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_target(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "target");
        // Pushes the effective target: the assigned RectTransform, or, when none is assigned, the
        // one found on cachedChild at this moment.
        LuaScriptMgr.Push(L, (UnityEngine.Object)self.target);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_cacheRectTransfrom(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "cacheRectTransfrom");
        // Pushes the public field exactly as stored; the target getter never reads or fills this
        // field.
        LuaScriptMgr.Push(L, (UnityEngine.Object)self.cacheRectTransfrom);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_value(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "value");
        LuaScriptMgr.Push(L, self.value);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_from(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "from");
        self.from = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_to(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "to");
        self.to = LuaScriptMgr.GetVector3(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_target(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "target");
        // Assigning a RectTransform overrides the cachedChild lookup; if a null is stored here,
        // the getter falls back to cachedChild again.
        self.target = (RectTransform)LuaScriptMgr.GetUnityObject(L, 3, typeof(RectTransform));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_value(IntPtr L)
    {
        uTweenRotation self = GetSelf(L, "value");
        // value is a Quaternion while from and to are Vector3, so a script writing value sets the
        // target's world rotation directly as a quaternion.
        self.value = LuaScriptMgr.GetQuaternion(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Begin(IntPtr L)
    {
        // All five arguments are required, since the C# defaults for duration and delay are not
        // used here; from and to go to InitValue through uTweenRotation.Begin.
        LuaScriptMgr.CheckArgsCount(L, 5);
        GameObject go = (GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(GameObject));
        Vector3 from = LuaScriptMgr.GetVector3(L, 2);
        Vector3 to = LuaScriptMgr.GetVector3(L, 3);
        float duration = (float)LuaScriptMgr.GetNumber(L, 4);
        float delay = (float)LuaScriptMgr.GetNumber(L, 5);
        uTweenRotation tween = uTweenRotation.Begin(go, from, to, duration, delay);
        LuaScriptMgr.Push(L, (UnityEngine.Object)tween);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Equality uses Unity's == on both casts, so a value that is not a UnityEngine.Object
        // counts as null.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        LuaScriptMgr.Push(L, left == right);
        return 1;
    }
}
