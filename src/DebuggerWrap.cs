/*
 * Exposes the Debugger class to Lua as a library named Debugger. Register pairs Lua names with
 * static callbacks and with a get/set pair for IsDebugBuild, then hands both lists to
 * LuaScriptMgr.RegisterLib with object as the base type. Each callback reads its arguments off the
 * Lua stack at L, forwards them to Debugger, and returns how many results it pushed back. Argument
 * checks decide which overload runs, and bad calls end in luaL_error.
 */
using UnityEngine;
using System;
using LuaInterface;/// <summary>/// Debug/// </summary>
public class DebuggerWrap{
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type without evaluating typeof on each request.
	/// </summary>
	private static Type classType = typeof(Debugger);

	/// <summary>
	/// The strings in regs and fields are the names Lua code calls. A callback can only be reached
	/// from Lua once its pair is listed here.
	/// </summary>
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("FormatString", FormatString),
			new LuaMethod("Log", Log),
			new LuaMethod("LogWarning", LogWarning),
			new LuaMethod("LogError", LogError),
			new LuaMethod("LogException", LogException),
			new LuaMethod("New", _CreateDebugger),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("IsDebugBuild", get_IsDebugBuild, set_IsDebugBuild),
		};

		LuaScriptMgr.RegisterLib(L, "Debugger", typeof(Debugger), regs, fields, typeof(object));
	}

	/// <summary>
	/// Backs Debugger.New. Only a call with zero arguments builds an instance and pushes it as the
	/// single result; passing any argument raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDebugger(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			Debugger obj = new Debugger();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Debugger.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDebugBuild(IntPtr L) {
		LuaScriptMgr.Push(L, Debugger.IsDebugBuild);
		return 1;
	}

	/// <summary>
	/// Slot 3 holds the assigned value, after the target and the field name. The callback returns 0
	/// because an assignment yields nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDebugBuild(IntPtr L) {
		Debugger.IsDebugBuild = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatString(IntPtr L) {
		// Exactly one argument is required. Its string goes through Debugger.FormatString, and the
		// result is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = Debugger.FormatString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// With one argument, the single-string overload is used. With more, the first must be a
		// string and the rest are packed into an object array. For example, Log("{0}:{1}", a, b)
		// gives count 3 and an array of 2 read from slots 2 and 3.
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Debugger.Log(arg0);
			return 0;
		} 
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1)) {
			string arg0 = LuaScriptMgr.GetString(L, 1);
			object[] args1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			Debugger.Log(arg0, args1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Debugger.Log");
		return 0;
	}

	/// <summary>
	/// Uses the same dispatch as Log, forwarding to Debugger.LogWarning.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Debugger.LogWarning(arg0);
			return 0;
		} 
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1)) {
			string arg0 = LuaScriptMgr.GetString(L, 1);
			object[] args1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			Debugger.LogWarning(arg0, args1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Debugger.LogWarning");
		return 0;
	}

	/// <summary>
	/// Uses the same dispatch as Log, forwarding to Debugger.LogError.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Debugger.LogError(arg0);
			return 0;
		} 
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(object), 2, count - 1)) {
			string arg0 = LuaScriptMgr.GetString(L, 1);
			object[] args1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
			Debugger.LogError(arg0, args1);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Debugger.LogError");
		return 0;
	}

	/// <summary>
	/// Takes exactly one argument, converted to an Exception through GetNetObject before it is
	/// forwarded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogException(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Exception arg0 = (Exception)LuaScriptMgr.GetNetObject(L, 1, typeof(Exception));
		Debugger.LogException(arg0);
		return 0;
	}
}
