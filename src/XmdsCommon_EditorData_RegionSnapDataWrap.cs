/*
 * Exposes RegionSnapData to Lua through LuaScriptMgr under the name RegionSnapData, using the same
 * stack layout as XmdsAvatarInfoWrap. The object sits in slot 1, an assigned value in slot 3, and
 * each callback returns the number of values it pushed. Register binds a parameterless New,
 * GetClassType and the ReadExternal/WriteExternal pair, plus four fields. full_name, x and y get
 * both a getter and a setter, while attributes is registered with a null setter.
 */
using UnityEngine;
using CommonLang.IO;
using XmdsCommon.EditorData;
using LuaInterface;
using System;

public class XmdsCommon_EditorData_RegionSnapDataWrap
{
    public XmdsCommon_EditorData_RegionSnapDataWrap()
    {
    }
    /// <summary>
    /// Evaluated once during type initialization and pushed unchanged by every GetClassType call.
    /// </summary>
    static Type classType = typeof(XmdsCommon.EditorData.RegionSnapData);
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("ReadExternal", ReadExternal),
            new LuaMethod("WriteExternal", WriteExternal),
            new LuaMethod("New", _CreateXmdsCommon_EditorData_RegionSnapData),
            new LuaMethod("GetClassType", GetClassType),
        };

        // A null setter means the wrapper gives Lua no way to assign attributes; scripts can only
        // read it.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("full_name", get_full_name, set_full_name),
            new LuaField("x", get_x, set_x),
            new LuaField("y", get_y, set_y),
            new LuaField("attributes", get_attributes, null),
        };

        LuaScriptMgr.RegisterLib(L, "RegionSnapData", typeof(XmdsCommon.EditorData.RegionSnapData), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateXmdsCommon_EditorData_RegionSnapData(IntPtr L)
    {
        // Only a zero-argument call is accepted, which matches the single wrapped constructor; any
        // other argument count raises a Lua error.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            XmdsCommon.EditorData.RegionSnapData obj = new XmdsCommon.EditorData.RegionSnapData();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: XmdsCommon.EditorData.RegionSnapData.New");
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
    static int get_full_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name full_name");
            else
                LuaDLL.luaL_error(L, "attempt to index full_name on a nil value");
        }
        LuaScriptMgr.Push(L, obj.full_name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_x(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name x");
            else
                LuaDLL.luaL_error(L, "attempt to index x on a nil value");
        }
        LuaScriptMgr.Push(L, obj.x);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_y(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name y");
            else
                LuaDLL.luaL_error(L, "attempt to index y on a nil value");
        }
        LuaScriptMgr.Push(L, obj.y);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_attributes(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name attributes");
            else
                LuaDLL.luaL_error(L, "attempt to index attributes on a nil value");
        }
        // Uses PushObject, the same call New uses for its result, rather than the Push overloads
        // used for the scalar fields.
        LuaScriptMgr.PushObject(L, obj.attributes);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_full_name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name full_name");
            else
                LuaDLL.luaL_error(L, "attempt to index full_name on a nil value");
        }
        // Slot 3 is used because the Lua assignment handler receives the object, the key and the
        // value, in that order.
        obj.full_name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_x(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name x");
            else
                LuaDLL.luaL_error(L, "attempt to index x on a nil value");
        }
        // Lua numbers are doubles, so the float cast rounds to the nearest float: 0.1 is stored as
        // about 0.10000000149.
        obj.x = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_y(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name y");
            else
                LuaDLL.luaL_error(L, "attempt to index y on a nil value");
        }
        // Same conversion as set_x: the double from slot 3 is rounded to float before it is
        // stored.
        obj.y = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadExternal(IntPtr L)
    {
        // Requires exactly the receiver and one IInputStream. The object then reads its own fields
        // from that stream, and nothing is pushed back to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.EditorData.RegionSnapData");
        var arg0 = (CommonLang.IO.IInputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IInputStream));
        obj.ReadExternal(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteExternal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        XmdsCommon.EditorData.RegionSnapData obj = (XmdsCommon.EditorData.RegionSnapData)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.EditorData.RegionSnapData");
        var arg0 = (CommonLang.IO.IOutputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IOutputStream));
        // Serialization is delegated to the object's own WriteExternal. The wrapper returns 0
        // because it pushes no result.
        obj.WriteExternal(arg0);
        return 0;
    }
}
