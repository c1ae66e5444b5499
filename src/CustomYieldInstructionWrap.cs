/*
 * Exposes UnityEngine.CustomYieldInstruction to Lua under "UnityEngine.CustomYieldInstruction",
 * registering MoveNext, Reset, GetClassType and a New entry that always raises an error. Its two
 * properties are registered with getters and null setters, so Lua can read keepWaiting and Current
 * but cannot assign them.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CustomYieldInstructionWrap
{
	public CustomYieldInstructionWrap()
	{
	}

	static Type classType = typeof(CustomYieldInstruction);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("MoveNext", MoveNext),
			new LuaMethod("Reset", Reset),
			new LuaMethod("New", _CreateCustomYieldInstruction),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("keepWaiting", get_keepWaiting, null),
			new LuaField("Current", get_Current, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.CustomYieldInstruction", typeof(CustomYieldInstruction), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCustomYieldInstruction(IntPtr L)
	{
		// CustomYieldInstruction is abstract in UnityEngine, so New always fails; instances reach
		// Lua only after being pushed from C#.
		LuaDLL.luaL_error(L, "CustomYieldInstruction class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_keepWaiting(IntPtr L)
	{
		// A null object in slot 1 is reported as an unknown member when slot 1 is a table,
		// otherwise as indexing nil; luaL_error does not return.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CustomYieldInstruction obj = (CustomYieldInstruction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name keepWaiting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index keepWaiting on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.keepWaiting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Current(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CustomYieldInstruction obj = (CustomYieldInstruction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Current");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Current on a nil value");
			}
		}

		// Current is typed object, so PushVarObject is used to push whatever value it holds.
		LuaScriptMgr.PushVarObject(L, obj.Current);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveNext(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CustomYieldInstruction obj = (CustomYieldInstruction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CustomYieldInstruction");
        // Returns the bool from the instruction's MoveNext to Lua.
        bool o = obj.MoveNext();
        LuaScriptMgr.Push(L, o);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CustomYieldInstruction obj = (CustomYieldInstruction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CustomYieldInstruction");
        obj.Reset();
        return 0;
	}
}
