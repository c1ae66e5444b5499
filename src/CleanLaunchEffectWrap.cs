/*
 * Exposes CleanLaunchEffect to Lua through the LuaInterface binding layer. Register installs a
 * library named "CleanLaunchEffect" with three functions (a constructor, a converter back to
 * LaunchEffect and a type query) and nine fields, each backed by a getter and a setter callback.
 * Every callback receives the raw Lua state pointer, reads its arguments by stack slot and returns
 * how many values it left on the stack. Field accessors take the target object from slot 1, and
 * setters take the new value from slot 3, leaving slot 2 unread, as in Lua's (table, key, value)
 * assignment order. Register has to run before any script refers to the name.
 */
using System;
using System.Text;

using UnityEngine;
using CommonAI.Zone;

using LuaInterface;

public class CleanLaunchEffectWrap
{
    public static void Register(IntPtr L)
    {
        // Lua-callable functions; "New" is bound to _CreateCleanLaunchEffect, so scripts construct
        // instances with CleanLaunchEffect.New(launchEffect).
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("ToLaunchEffect", ToLaunchEffect),
            new LuaMethod("New", _CreateCleanLaunchEffect),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each entry pairs a Lua-visible name with its getter and setter callbacks; the strings
        // form the script API, so renaming a C# member without updating these names leaves scripts
        // using the old name.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Name", get_Name, set_Name),
            new LuaField("BindBody", get_BindBody, set_BindBody),
            new LuaField("BindPartName", get_BindPartName, set_BindPartName),
            new LuaField("ScaleToBodySize", get_ScaleToBodySize, set_ScaleToBodySize),
            new LuaField("SoundName", get_SoundName, set_SoundName),
            new LuaField("EarthQuakeMS", get_EarthQuakeMS, set_EarthQuakeMS),
            new LuaField("EarthQuakeXYZ", get_EarthQuakeXYZ, set_EarthQuakeXYZ),
            new LuaField("CameraAnimation", get_CameraAnimation, set_CameraAnimation),
            new LuaField("EffectTimeMS", get_EffectTimeMS, set_EffectTimeMS),
        };

        // The same Type is passed here and cached in classType, so GetClassType reports exactly
        // the type registered under this library name.
        LuaScriptMgr.RegisterLib(L, "CleanLaunchEffect", typeof(CleanLaunchEffect), regs, fields, typeof(object));
    }

    /// <summary>
    /// Cached Type pushed by GetClassType, so no typeof lookup happens per call.
    /// </summary>
    static Type classType = typeof(CleanLaunchEffect);

    /// <summary>
    /// Constructor entry: it accepts exactly one argument, a LaunchEffect read from slot 1, and
    /// pushes the new wrapper as the single result. Any other count, such as zero or two, goes to
    /// luaL_error.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateCleanLaunchEffect(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 1)
        {
            LaunchEffect oLaunchEffect = (LaunchEffect)LuaScriptMgr.GetNetObject(L, 1, typeof(LaunchEffect));
            CleanLaunchEffect obj = new CleanLaunchEffect(oLaunchEffect);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // luaL_error raises a Lua error; the return 0 after it only gives the method a value on
        // every path.
        LuaDLL.luaL_error(L, "invalid arguments to method: CleanLaunchEffect.New");
        return 0;
    }

    /// <summary>
    /// Pushes the cached System.Type, letting scripts pass or compare the C# type of
    /// CleanLaunchEffect.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Pattern shared by all nine getters: take slot 1 as the object and, if that yields null,
    /// raise an error whose text depends on the Lua type found in slot 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A table in slot 1 means a plain Lua table was indexed instead of a wrapped object,
            // so the message reports the member as unknown; anything else, such as nil, gets the
            // "index on a nil value" message.
            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name Name");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }
        }

        // Returns 1 because exactly one value, the member's current value, is left on the stack
        // for the caller.
        LuaScriptMgr.Push(L, obj.Name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BindBody(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name BindBody");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index BindBody on a nil value");
            }
        }

        // Its setter reads the value with GetBoolean, so this field round-trips as a Lua boolean.
        LuaScriptMgr.Push(L, obj.BindBody);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BindPartName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name BindPartName");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index BindPartName on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.BindPartName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ScaleToBodySize(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name ScaleToBodySize");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index ScaleToBodySize on a nil value");
            }
        }

        // Comes back as a Lua number; values written through set_ScaleToBodySize were narrowed to
        // float first, so they may read back slightly different from what was assigned.
        LuaScriptMgr.Push(L, obj.ScaleToBodySize);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SoundName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name SoundName");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index SoundName on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.SoundName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EarthQuakeMS(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name EarthQuakeMS");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index EarthQuakeMS on a nil value");
            }
        }

        // Comes back as a whole number, because set_EarthQuakeMS truncates whatever number a
        // script assigns.
        LuaScriptMgr.Push(L, obj.EarthQuakeMS);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EarthQuakeXYZ(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name EarthQuakeXYZ");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index EarthQuakeXYZ on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.EarthQuakeXYZ);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CameraAnimation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name CameraAnimation");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index CameraAnimation on a nil value");
            }
        }

        // Read the same way as Name and SoundName; its setter takes a string.
        LuaScriptMgr.Push(L, obj.CameraAnimation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EffectTimeMS(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name EffectTimeMS");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index EffectTimeMS on a nil value");
            }
        }

        // Reads back the truncated int stored by set_EffectTimeMS, so assigning 1000.7 reads back
        // as 1000.
        LuaScriptMgr.Push(L, obj.EffectTimeMS);
        return 1;
    }

    /// <summary>
    /// Setters repeat the getter null check with the same messages, then convert slot 3 and return
    /// 0 since they push nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name Name");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }
        }

        // Slot 2 holds the field name and is not consulted, because each setter is bound to one
        // field at registration.
        obj.Name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_BindBody(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name BindBody");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index BindBody on a nil value");
            }
        }

        // The value is converted with GetBoolean, so scripts are expected to assign true or false
        // here.
        obj.BindBody = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_BindPartName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name BindPartName");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index BindPartName on a nil value");
            }
        }

        obj.BindPartName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ScaleToBodySize(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name ScaleToBodySize");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index ScaleToBodySize on a nil value");
            }
        }

        // Lua numbers arrive as double and the cast narrows to float, so for example 1.1 is stored
        // as about 1.10000002.
        obj.ScaleToBodySize = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_SoundName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name SoundName");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index SoundName on a nil value");
            }
        }

        obj.SoundName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EarthQuakeMS(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name EarthQuakeMS");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index EarthQuakeMS on a nil value");
            }
        }

        // The cast to int truncates toward zero: 250.9 becomes 250 and -1.5 becomes -1; this code
        // adds no range check before converting.
        obj.EarthQuakeMS = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EarthQuakeXYZ(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name EarthQuakeXYZ");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index EarthQuakeXYZ on a nil value");
            }
        }

        // A single float set from one number, narrowed from double the same way as
        // ScaleToBodySize.
        obj.EarthQuakeXYZ = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CameraAnimation(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name CameraAnimation");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index CameraAnimation on a nil value");
            }
        }

        // Read as a string, like Name, BindPartName and SoundName.
        obj.CameraAnimation = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EffectTimeMS(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
               LuaDLL.luaL_error(L, "unknown member name EffectTimeMS");
            }
            else
            {
               LuaDLL.luaL_error(L, "attempt to index EffectTimeMS on a nil value");
            }
        }

        // Same truncating int conversion as EarthQuakeMS, so 1000.7 becomes 1000 and 0.4 becomes
        // 0.
        obj.EffectTimeMS = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Converter callable as effect:ToLaunchEffect(), since Lua's colon syntax passes the object as
    /// the single argument. CheckArgsCount requires exactly one argument, and GetNetObjectSelf
    /// reads slot 1 as that object.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToLaunchEffect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CleanLaunchEffect obj = (CleanLaunchEffect)LuaScriptMgr.GetNetObjectSelf(L, 1, "CleanLaunchEffect");
        // New takes a LaunchEffect and this returns one, so the two calls convert in opposite
        // directions; the result is pushed as the single return value.
        CommonAI.Zone.LaunchEffect o = obj.ToLaunchEffect();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }
}
