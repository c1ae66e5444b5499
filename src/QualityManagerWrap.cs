/*
 * Binds the QualityManager component to Lua. Register lists static level queries, the instance
 * method ProcessPrefab, an equality entry and per-instance field accessors, and registers them
 * with MonoBehaviour as the base type. Instance and the GetDefalut* queries need no object. Each
 * instance accessor receives its target in stack slot 1 and resolves it with GetLuaObject. Getters
 * and setters share one guard: when slot 1 resolves to no object, a Lua error is raised whose
 * message depends on whether slot 1 was a table. New always errors, so Lua cannot create instances
 * and Instance is the static route to one.
 */
using System;
using UnityEngine;
using LuaInterface;

public class QualityManagerWrap
{
    /// <summary>
    /// Cached Type returned by GetClassType.
    /// </summary>
    private static Type classType = typeof(QualityManager);

    public static void Register(IntPtr L)
    {
        // The "__eq" entry uses Lua's equality metamethod name and maps it to Lua_Eq; the other
        // entries are plain callable functions.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetDefalutFxLv", GetDefalutFxLv),
            new LuaMethod("GetDefalutSkillFxLv", GetDefalutSkillFxLv),
            new LuaMethod("GetDefalutQualityLv", GetDefalutQualityLv),
            new LuaMethod("ProcessPrefab", ProcessPrefab),
            new LuaMethod("New", _CreateQualityManager),
            new LuaMethod("GetClassType", GetClassType),
            new LuaMethod("__eq", Lua_Eq),
        };

        // Instance has no setter and is static. The other seven fields are read and written on a
        // QualityManager object taken from slot 1.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Instance", get_Instance, null),
            new LuaField("QualityLv", get_QualityLv, set_QualityLv),
            new LuaField("EnableFx", get_EnableFx, set_EnableFx),
            new LuaField("EnableSkillFx", get_EnableSkillFx, set_EnableSkillFx),
            new LuaField("EffectLv", get_EffectLv, set_EffectLv),
            new LuaField("ShadowLv", get_ShadowLv, set_ShadowLv),
            new LuaField("TextureLv", get_TextureLv, set_TextureLv),
            new LuaField("SceneEffectLv", get_SceneEffectLv, set_SceneEffectLv),
        };

        LuaScriptMgr.RegisterLib(L, "QualityManager", typeof(QualityManager), regs, fields, typeof(MonoBehaviour));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateQualityManager(IntPtr L)
    {
        // Always raises a Lua error because QualityManager has no constructor exposed to Lua. The
        // 0 return means no value is pushed.
        LuaDLL.luaL_error(L, "QualityManager class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Instance(IntPtr L)
    {
        // The cast to UnityEngine.Object selects Push's Unity object overload at compile time.
        LuaScriptMgr.Push(L, (UnityEngine.Object)QualityManager.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_QualityLv(IntPtr L)
    {
        // Slot 1 holds the object being indexed. GetLuaObject maps it back to its C# object, and
        // the cast yields the QualityManager.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        // A null result means slot 1 gave no QualityManager. Every accessor below repeats this
        // guard with its own field name in the messages.
        if (obj == null)
        {
            // lua_type inspects the raw Lua value in slot 1 only to choose between the two error
            // messages.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A table that maps to no object is reported as "unknown member name". Any other type,
            // such as nil, gets "attempt to index ... on a nil value".
            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name QualityLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index QualityLv on a nil value");
            }
        }

        // The field is read only after the guard, and its value is pushed as the single result.
        LuaScriptMgr.Push(L, obj.QualityLv);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EnableFx(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name EnableFx");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index EnableFx on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EnableFx);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EnableSkillFx(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name EnableSkillFx");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index EnableSkillFx on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EnableSkillFx);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_EffectLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name EffectLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index EffectLv on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EffectLv);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ShadowLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ShadowLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ShadowLv on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.ShadowLv);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_TextureLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TextureLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TextureLv on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.TextureLv);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_SceneEffectLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name SceneEffectLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index SceneEffectLv on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.SceneEffectLv);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_QualityLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name QualityLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index QualityLv on a nil value");
            }
        }

        // Setters keep slot 1 as the target and take the value from slot 3, leaving slot 2 unread.
        // The int cast truncates, so 1.6 stores QualityLv = 1.
        obj.QualityLv = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_EnableFx(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name EnableFx");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index EnableFx on a nil value");
            }
        }

        // The two switch fields read slot 3 with GetBoolean, while the five level fields use
        // GetNumber with an int cast.
        obj.EnableFx = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_EnableSkillFx(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name EnableSkillFx");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index EnableSkillFx on a nil value");
            }
        }

        obj.EnableSkillFx = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_EffectLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name EffectLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index EffectLv on a nil value");
            }
        }

        // As in set_QualityLv, a fractional level is cut toward zero before assignment, so 2.99
        // becomes 2.
        obj.EffectLv = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ShadowLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ShadowLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ShadowLv on a nil value");
            }
        }

        obj.ShadowLv = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_TextureLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TextureLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TextureLv on a nil value");
            }
        }

        obj.TextureLv = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_SceneEffectLv(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        QualityManager obj = (QualityManager)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name SceneEffectLv");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index SceneEffectLv on a nil value");
            }
        }

        // The truncated number is assigned as is; this wrapper applies no range check to any level
        // field.
        obj.SceneEffectLv = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetDefalutFxLv(IntPtr L)
    {
        // Takes no arguments. The count is checked against 0, and the static default level is
        // pushed as one result; the two methods below follow the same shape.
        LuaScriptMgr.CheckArgsCount(L, 0);
        int level = QualityManager.GetDefalutFxLv();
        LuaScriptMgr.Push(L, level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetDefalutSkillFxLv(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        int level = QualityManager.GetDefalutSkillFxLv();
        LuaScriptMgr.Push(L, level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetDefalutQualityLv(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        int level = QualityManager.GetDefalutQualityLv();
        LuaScriptMgr.Push(L, level);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ProcessPrefab(IntPtr L)
    {
        // Expects exactly three slots: the QualityManager itself, the prefab GameObject and a
        // level number.
        LuaScriptMgr.CheckArgsCount(L, 3);
        // GetUnityObjectSelf resolves slot 1 as the self object, with "QualityManager" as the type
        // name given to it.
        QualityManager obj = (QualityManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "QualityManager");
        // Slot 2 is fetched with GameObject as the required type before the cast.
        GameObject prefab = (GameObject)LuaScriptMgr.GetUnityObject(L, 2, typeof(GameObject));
        // The level is truncated, so 2.5 passes 2 to ProcessPrefab. Nothing is pushed, hence the 0
        // return.
        int level = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.ProcessPrefab(prefab, level);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_Eq(IntPtr L)
    {
        // Both operands of the comparison must be on the stack.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as casts turn any value that is not a UnityEngine.Object into null, so two such
        // values compare equal.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        // UnityEngine.Object's overloaded == is used, which also treats a destroyed object as
        // equal to null.
        bool equal = left == right;
        LuaScriptMgr.Push(L, equal);
        return 1;
    }
}
