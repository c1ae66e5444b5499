/*
 * Exposes Unity's StackTraceLogType enum to Lua as a library named UnityEngine.StackTraceLogType.
 * Each entry in the method table is a callback that takes the Lua state, pushes one value and
 * returns 1. Register must run before Lua scripts can reach these callbacks.
 */
using System;
using LuaInterface;
using UnityEngine;

public class StackTraceLogTypeWrap
{
	public StackTraceLogTypeWrap()
	{
	}

	/// <summary>
	/// Each name here becomes a field or function of the Lua library, and the same table is passed
	/// to RegisterLib.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("None", new LuaCSFunction(StackTraceLogTypeWrap.GetNone)),
		new LuaMethod("ScriptOnly", new LuaCSFunction(StackTraceLogTypeWrap.GetScriptOnly)),
		new LuaMethod("Full", new LuaCSFunction(StackTraceLogTypeWrap.GetFull)),
		new LuaMethod("IntToEnum", new LuaCSFunction(StackTraceLogTypeWrap.IntToEnum)),
		new LuaMethod("EnumToInt", new LuaCSFunction(StackTraceLogTypeWrap.EnumToInt))
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.StackTraceLogType", typeof(StackTraceLogType), StackTraceLogTypeWrap.enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNone(IntPtr L)
	{
		LuaScriptMgr.Push(L, StackTraceLogType.None);
		// Lua callbacks return how many values they pushed; here that is one.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetScriptOnly(IntPtr L)
	{
		LuaScriptMgr.Push(L, StackTraceLogType.ScriptOnly);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFull(IntPtr L)
	{
		LuaScriptMgr.Push(L, StackTraceLogType.Full);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives a double, so the casts drop any fraction, turning 1.9 into 1, and the
		// enum cast does not check that a matching member exists.
		long num = (long)LuaDLL.lua_tonumber(L, 1);
		StackTraceLogType e = (StackTraceLogType)(int)num;
		LuaScriptMgr.Push(L, e);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// The first argument is unboxed straight to int, so it must be boxed as an int or an
		// int-based enum.
		StackTraceLogType e = (StackTraceLogType)((int)LuaScriptMgr.GetVarObject(L, 1));
		LuaScriptMgr.Push(L, (int)e);
		return 1;
	}
}
