/*
 * Exposes SingleActionParams to Lua under that name: a constructor taking nothing or a dictionary,
 * a read-write Owner field, and wrappers for the setter and the typed getters. Every method
 * wrapper checks the exact argument count, takes the params object from slot 1 and the parameter
 * name from slot 2, calls the C# method and pushes its result. The Try getters push two results,
 * the found flag and then the value. Missing names come back as the C# defaults: NaN for floats, 0
 * for ints, null for strings and objects, false for bools.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class SingleActionParamsWrap
{
    public SingleActionParamsWrap() { }

    static Type classType = typeof(SingleActionParams);

    /// <summary>
    /// The parameters of a step (SingleAction.Params), or of a message handed to
    /// SingleCell.SendMessageToAction.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[] {
        new LuaMethod("SetParam", SetParam),
        new LuaMethod("GetObjectParam", GetObjectParam),
        new LuaMethod("GetStringParam", GetStringParam),
        new LuaMethod("GetFloatParam", GetFloatParam),
        new LuaMethod("GetIntParam", GetIntParam),
        new LuaMethod("TryGetIntParam", TryGetIntParam),
        new LuaMethod("TryGetBoolParam", TryGetBoolParam),
        new LuaMethod("New", _CreateSingleActionParams),
        new LuaMethod("GetClassType", GetClassType),
    };

        // Owner has both a getter and a setter, so scripts can attach a SingleCell to params they
        // built themselves.
        LuaField[] fields = new LuaField[] {
        new LuaField("Owner", get_Owner, set_Owner),
    };

        LuaScriptMgr.RegisterLib(L, "SingleActionParams", typeof(SingleActionParams), methods, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSingleActionParams(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // With one argument the params read the given dictionary, for example the parms a
        // SingleWorld message hands to its script.
        if (count == 0)
        {
            SingleActionParams obj = new SingleActionParams();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 1)
        {
            // The params keep this dictionary itself rather than a copy, so later SetParam calls
            // write into the caller's dictionary; if the slot yields null, an empty dictionary is
            // created instead.
            Dictionary<string, object> arg0 = (Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 1, typeof(Dictionary<string, object>));
            SingleActionParams obj = new SingleActionParams(arg0);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // More than one argument raises a Lua error; luaL_error does not return normally.
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionParams.New");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Owner(IntPtr L)
    {
        // GetLuaObject resolves slot 1 to its C# object; null means the slot holds no wrapped
        // object, and the message then depends on whether it was a table.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleActionParams obj = (SingleActionParams)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Owner");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
            }
        }

        // Owner is pushed as an object reference and may be null if it was never set.
        LuaScriptMgr.PushObject(L, obj.Owner);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Owner(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleActionParams obj = (SingleActionParams)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Owner");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Owner on a nil value");
            }
        }

        // The new value sits in slot 3, not slot 2; slot 1 is the params object.
        obj.Owner = (SingleCell)LuaScriptMgr.GetNetObject(L, 3, typeof(SingleCell));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetParam(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleActionParams obj = (SingleActionParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionParams");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // Any Lua value: numbers arrive as double, objects as themselves, functions as LuaFunction.
        object arg1 = LuaScriptMgr.GetVarObject(L, 3);
        // Setting an existing name replaces its value, since SetParam assigns through the
        // dictionary indexer.
        obj.SetParam(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetObjectParam(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleActionParams obj = (SingleActionParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionParams");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        object o = obj.GetObjectParam(arg0);
        // PushVarObject, the counterpart of GetVarObject in SetParam, pushes whatever object was
        // stored.
        LuaScriptMgr.PushVarObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetStringParam(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleActionParams obj = (SingleActionParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionParams");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // The stored value is turned into text with ToString, so a stored double 5 reads back as
        // "5".
        string o = obj.GetStringParam(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFloatParam(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleActionParams obj = (SingleActionParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionParams");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // A missing name gives NaN, which Lua sees as a number not equal to itself; a present
        // value goes through Convert.ToSingle.
        float o = obj.GetFloatParam(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIntParam(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleActionParams obj = (SingleActionParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionParams");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // Convert.ToInt32 rounds a stored double to the nearest integer, halves to even: 2.5 reads
        // as 2 and 3.5 as 4.
        int o = obj.GetIntParam(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TryGetIntParam(IntPtr L)
    {
        // The out value comes back to Lua as a second result after the bool.
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleActionParams obj = (SingleActionParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionParams");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        int arg1;
        bool o = obj.TryGetIntParam(arg0, out arg1);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg1);
        return 2;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int TryGetBoolParam(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleActionParams obj = (SingleActionParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionParams");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool arg1;
        // A missing name pushes false twice; a present value goes through Convert.ToBoolean, so a
        // stored string "true" reads as true.
        bool o = obj.TryGetBoolParam(arg0, out arg1);
        LuaScriptMgr.Push(L, o);
        LuaScriptMgr.Push(L, arg1);
        return 2;
    }
}
