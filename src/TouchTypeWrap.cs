/*
 * Exposes the TouchType enum to Lua in the same way. Register hands "UnityEngine.TouchType" and
 * the enums table to LuaScriptMgr.RegisterLib, three getters push constants, and two converters
 * map between Lua numbers and enum values.
 */
using System;
using UnityEngine;
using LuaInterface;

public class TouchTypeWrap
{
	public TouchTypeWrap()
	{
	}
	private static LuaMethod[] enums = new LuaMethod[] { new LuaMethod("Direct", GetDirect), new LuaMethod("Indirect", GetIndirect), new LuaMethod("Stylus", GetStylus), new LuaMethod("IntToEnum", IntToEnum), new LuaMethod("EnumToInt", EnumToInt) };

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.TouchType", typeof(TouchType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDirect(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchType.Direct);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIndirect(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchType.Indirect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStylus(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchType.Stylus);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The double is truncated toward zero, so 1.7 becomes 1. The int cast does not check that
		// a named member exists.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		TouchType o = (TouchType)(int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// The argument must box this enum or an int, and the value goes back to Lua as a long.
		TouchType arg0 = (TouchType)(int)LuaScriptMgr.GetVarObject(L, 1);
		long o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
