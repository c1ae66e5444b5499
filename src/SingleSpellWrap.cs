/*
 * Exposes SingleSpell to Lua scripts. Register installs a library table named SingleSpell whose
 * methods and read-only Info field are each backed by a static callback here. Every callback reads
 * its arguments from the Lua stack, with the spell object itself at index 1 for method calls. It
 * then calls the matching SingleSpell member, pushes any result and returns how many values it
 * pushed.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using XmdsCommon.Plugin;

public class SingleSpellWrap
{
    public SingleSpellWrap() { }

    static Type classType = typeof(SingleSpell);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[] {
        new LuaMethod("LoadByTemplate", LoadByTemplate),
        new LuaMethod("Update", Update),
        new LuaMethod("New", _CreateSingleSpell),
        new LuaMethod("GetClassType", GetClassType),
    };

        // The null setter in this field entry makes Info readable but not assignable from Lua.
        LuaField[] fields = new LuaField[] {
        new LuaField("Info", get_Info, null),
    };

        LuaScriptMgr.RegisterLib(L, "SingleSpell", typeof(SingleSpell), methods, fields, typeof(SingleCell));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSingleSpell(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // New accepts no arguments; any other argument count reports a Lua error instead of
        // building an object.
        if (count == 0)
        {
            SingleSpell obj = new SingleSpell();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleSpell.New");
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
    static int get_Info(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleSpell obj = (SingleSpell)o;

        // A null object means index 1 did not resolve to a SingleSpell. A table there yields an
        // unknown-member error; anything else, such as nil, yields an indexing-on-nil error.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Info");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Info on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.Info);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadByTemplate(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleSpell obj = (SingleSpell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleSpell");
        // The Lua number is cast to int, which truncates toward zero, so 3.7 arrives as 3.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        List<XmdsAvatarInfo> arg1 = (List<XmdsAvatarInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<XmdsAvatarInfo>));
        string o = obj.LoadByTemplate(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Update(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleSpell obj = (SingleSpell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleSpell");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.Update(arg0);
        return 0;
    }
}
