/*
 * Exposes Unity's ILogHandler to Lua as "UnityEngine.ILogHandler", forwarding LogFormat and
 * LogException to a handler object passed in slot 1. New cannot create one and raises a Lua error
 * on every call, since ILogHandler is an interface.
 */
using System;
using LuaInterface;

public class ILogHandlerWrap
{
	public ILogHandlerWrap() { }
	static Type classType = typeof(UnityEngine.ILogHandler);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("LogFormat", LogFormat),
			new LuaMethod("LogException", LogException),
			new LuaMethod("New", _CreateILogHandler),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.ILogHandler", typeof(UnityEngine.ILogHandler), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateILogHandler(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ILogHandler class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogFormat(IntPtr L)
	{
		// No fixed count is checked. Slots 2 to 4 hold the log type, context object and format
		// string, and every slot from 5 up becomes a format argument: six arguments give count 6
		// and two params from slots 5 and 6, while exactly four give an empty array.
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.ILogHandler obj = (UnityEngine.ILogHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogHandler");
		UnityEngine.LogType arg0 = (UnityEngine.LogType)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.LogType));
		UnityEngine.Object arg1 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Object));
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		object[] objs2 = LuaScriptMgr.GetParamsObject(L, 5, count - 4);
		obj.LogFormat(arg0, arg1, arg2, objs2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogException(IntPtr L)
	{
		// Requires exactly three arguments: the handler, the exception and the context object.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.ILogHandler obj = (UnityEngine.ILogHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogHandler");
		System.Exception arg0 = (System.Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Exception));
		UnityEngine.Object arg1 = (UnityEngine.Object)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Object));
		obj.LogException(arg0, arg1);
		return 0;
	}
}
