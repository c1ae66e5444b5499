/*
 * Exposes SingleUnit to Lua scripts through a library table named SingleUnit, registered with
 * SingleCell as its base type, with one read-only field and callbacks that forward to SingleUnit
 * members. Each method callback first checks the total argument count including self and fetches
 * the unit from stack index 1. It then converts the remaining arguments (numbers cast to int or
 * float, strings, a Vector3 or managed objects) and calls the member. Callbacks that produce a
 * value push it and return 1; the others return 0, so Lua sees no results.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using XmdsCommon.Plugin;

public class SingleUnitWrap
{
	public SingleUnitWrap()
	{
	}

	static Type classType = typeof(SingleUnit);

	public static void Register(IntPtr L)
	{
		// Each name in this table is the key Lua code calls. New and GetClassType map to the
		// constructor and type callbacks rather than to SingleUnit members.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("FromComAiUnit", FromComAiUnit),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("LoadByTemplate", LoadByTemplate),
			new LuaMethod("ChangeName", ChangeName),
			new LuaMethod("PlaySpawnEffect", PlaySpawnEffect),
			new LuaMethod("PlaySkill", PlaySkill),
			new LuaMethod("Update", Update),
			new LuaMethod("RemoveInfoBar", RemoveInfoBar),
			new LuaMethod("AddInfoBar", AddInfoBar),
			new LuaMethod("AddBubbleMessage", AddBubbleMessage),
			new LuaMethod("New", _CreateSingleUnit),
			new LuaMethod("GetClassType", GetClassType),
		};

		// With a null setter, UnitInfo can be read but not assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("UnitInfo", get_UnitInfo, null),
		};

		LuaScriptMgr.RegisterLib(L, "SingleUnit", typeof(SingleUnit), methods, fields, typeof(SingleCell));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSingleUnit(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only a zero-argument call builds a SingleUnit; for example, SingleUnit.New(x) has one
        // argument and raises the invalid-arguments error.
        if (count == 0)
        {
            SingleUnit obj = new SingleUnit();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleUnit.New");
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
    static int get_UnitInfo(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleUnit obj = (SingleUnit)o;

        // A null object means index 1 is not a SingleUnit. A table there reports an unknown
        // member, while nil or any other value reports an attempt to index a nil value.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name UnitInfo");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index UnitInfo on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.UnitInfo);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FromComAiUnit(IntPtr L)
    {
        // CheckArgsCount counts self, so unit:FromComAiUnit(ai) passes the check with 2 values,
        // and the ComAIUnit is read from index 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        ComAIUnit arg0 = (ComAIUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(ComAIUnit));
        obj.FromComAiUnit(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadByTemplate(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        // The number at index 2 is truncated to int before LoadByTemplate runs, and the string it
        // returns is pushed back as the single result.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        List<XmdsAvatarInfo> arg1 = (List<XmdsAvatarInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<XmdsAvatarInfo>));
        string o = obj.LoadByTemplate(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ChangeName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        obj.ChangeName(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySpawnEffect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        // The float returned by PlaySpawnEffect is handed back to Lua as a number.
        float o = obj.PlaySpawnEffect();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySkill(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        // Both numeric arguments are truncated to int, so 2.9 and -1.5 become 2 and -1. The
        // returned SingleKeyFrame is pushed as an object so Lua can call into it.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        SingleKeyFrame o = obj.PlaySkill(arg0, arg1);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Update(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        // The number at index 2 is narrowed to float, and since nothing is pushed afterwards the
        // callback reports 0 results.
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.Update(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveInfoBar(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        obj.RemoveInfoBar();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddInfoBar(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.AddInfoBar(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddBubbleMessage(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleUnit obj = (SingleUnit)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleUnit");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // Index 3 must hold a value that LuaScriptMgr can read as a Vector3; it is passed to
        // AddBubbleMessage along with the string from index 2.
        Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
        obj.AddBubbleMessage(arg0, arg1);
        return 0;
    }
}
