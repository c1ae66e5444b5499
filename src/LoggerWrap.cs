/*
 * Exposes UnityEngine.Logger to Lua scripts. Register builds tables of method and property
 * callbacks and passes them to LuaScriptMgr.RegisterLib under the name "UnityEngine.Logger". Each
 * callback receives the Lua state, reads its arguments from the Lua stack, calls the matching
 * Logger member and returns how many values it pushed back. For instance members, stack slot 1
 * holds the Logger itself. Overloads are chosen by argument count and, where counts collide, by
 * testing stack types in a fixed order.
 */
using System;
using LuaInterface;
using UnityEngine;

public class LoggerWrap
{
	public LoggerWrap()
	{
	}

	/// <summary>
	/// Cached type object that GetClassType pushes, so the lookup is not repeated on every call.
	/// </summary>
	private static System.Type classType = typeof(Logger);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible method name to its callback; "New" is the name Lua uses for the
		// constructor wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsLogTypeAllowed", IsLogTypeAllowed),
			new LuaMethod("Log", Log),
			new LuaMethod("LogWarning", LogWarning),
			new LuaMethod("LogError", LogError),
			new LuaMethod("LogFormat", LogFormat),
			new LuaMethod("LogException", LogException),
			new LuaMethod("New", _CreateLogger),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each property is exposed with a getter and a setter; the setters expect the Lua stack
		// layout described at set_logHandler.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("logHandler", get_logHandler, set_logHandler),
			new LuaField("logEnabled", get_logEnabled, set_logEnabled),
			new LuaField("filterLogType", get_filterLogType, set_filterLogType),
		};

		// Registers the library with object as its base type, alongside the method and property
		// tables built above.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Logger", typeof(Logger), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateLogger(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument constructor (a log handler) is wrapped, so any other argument
		// count raises a Lua error.
		if (count == 1)
		{
			ILogHandler arg0 = (ILogHandler)LuaScriptMgr.GetNetObject(L, 1, typeof(ILogHandler));
			Logger obj = new Logger(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the following return
			// value is never seen by Lua.
			LuaDLL.luaL_error(L, "invalid arguments to method: Logger.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_logHandler(IntPtr L)
	{
		// Slot 1 is the object whose property is being read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Logger target = (Logger)obj;

		// A null target is reported in one of two ways. If slot 1 is a table, the message says the
		// member name is unknown; otherwise the message says a nil value was indexed. Because
		// luaL_error does not return, the dereference below is reached only with a non-null
		// target.
		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name logHandler");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index logHandler on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, target.logHandler);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_logEnabled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Logger target = (Logger)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name logEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index logEnabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.logEnabled);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_filterLogType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Logger target = (Logger)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name filterLogType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index filterLogType on a nil value");
			}
		}

		// The enum is boxed as System.Enum so that the Push overload for enums handles it.
		LuaScriptMgr.Push(L, (System.Enum)target.filterLogType);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_logHandler(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Logger target = (Logger)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name logHandler");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index logHandler on a nil value");
			}
		}

		// Setters read the new value from slot 3 because a Lua assignment passes the object, the
		// key name and the value, in that order. Returning 0 pushes nothing back.
		target.logHandler = (ILogHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(ILogHandler));

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_logEnabled(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Logger target = (Logger)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name logEnabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index logEnabled on a nil value");
			}
		}

		// GetBoolean converts the Lua value in slot 3 to the bool that is stored.
		target.logEnabled = LuaScriptMgr.GetBoolean(L, 3);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_filterLogType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		Logger target = (Logger)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name filterLogType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index filterLogType on a nil value");
			}
		}

		target.filterLogType = (LogType)LuaScriptMgr.GetNetObject(L, 3, typeof(LogType));

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsLogTypeAllowed(IntPtr L)
	{
		// Requires exactly two arguments, the Logger and the log type; any other count is rejected
		// before either is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the receiver from slot 1 and is given the type name "Logger".
		Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
		LogType arg0 = (LogType)LuaScriptMgr.GetNetObject(L, 2, typeof(LogType));
		bool o = obj.IsLogTypeAllowed(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Log(IntPtr L)
	{
		// Overloads are resolved first by count, then by type checks in order. With 2 arguments
		// the call goes straight to Log(object), and with 5 it goes to the full overload, both
		// without type checks. For 3 or 4 arguments, a combination that matches none of the checks
		// falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			System.Object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			obj.Log(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Logger), typeof(string), typeof(System.Object)))
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.Log(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(Logger), typeof(LogType), typeof(System.Object)))
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			// Reading with GetLuaObject and a plain cast relies on the CheckTypes call above
			// having already confirmed that slot 2 is a LogType.
			LogType arg0 = (LogType)LuaScriptMgr.GetLuaObject(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.Log(arg0, arg1);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Logger), typeof(LogType), typeof(string), typeof(System.Object)))
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			LogType arg0 = (LogType)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			System.Object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			obj.Log(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Logger), typeof(LogType), typeof(System.Object), typeof(UnityEngine.Object)))
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			LogType arg0 = (LogType)LuaScriptMgr.GetLuaObject(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			// The cast to UnityEngine.Object depends on the type check in this branch's condition.
			UnityEngine.Object arg2 = (UnityEngine.Object)LuaScriptMgr.GetLuaObject(L, 4);
			obj.Log(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(Logger), typeof(string), typeof(System.Object), typeof(UnityEngine.Object)))
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Object arg2 = (UnityEngine.Object)LuaScriptMgr.GetLuaObject(L, 4);
			obj.Log(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			// In the 5-argument case each slot is converted by a type-specific getter, because no
			// prior CheckTypes call validated them.
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			LogType arg0 = (LogType)LuaScriptMgr.GetNetObject(L, 2, typeof(LogType));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			System.Object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			UnityEngine.Object arg3 = LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.Object));
			obj.Log(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Logger.Log");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogWarning(IntPtr L)
	{
		// Dispatch is by count only: 3 values are logger, tag and message; 4 add a context object
		// read through GetUnityObject.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.LogWarning(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Object arg2 = LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Object));
			obj.LogWarning(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Logger.LogWarning");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogError(IntPtr L)
	{
		// Same argument layout as LogWarning: tag and message, plus an optional context object in
		// slot 4.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.LogError(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Object arg2 = LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Object));
			obj.LogError(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Logger.LogError");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogFormat(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The longer form, with a context object in slot 3, is tested first. Every value after the
		// four fixed ones must pass CheckParamsType as System.Object.
		if (LuaScriptMgr.CheckTypes(L, 1, typeof(Logger), typeof(LogType), typeof(UnityEngine.Object), typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(System.Object), 5, count - 4))
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			LogType arg0 = (LogType)LuaScriptMgr.GetLuaObject(L, 2);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaScriptMgr.GetLuaObject(L, 3);
			string arg2 = LuaScriptMgr.GetString(L, 4);
			// Stack values from slot 5 onward, count - 4 of them, become the params array for the
			// format arguments.
			System.Object[] objs = LuaScriptMgr.GetParamsObject(L, 5, count - 4);
			obj.LogFormat(arg0, arg1, arg2, objs);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(Logger), typeof(LogType), typeof(string)) && LuaScriptMgr.CheckParamsType(L, typeof(System.Object), 4, count - 3))
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			LogType arg0 = (LogType)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			System.Object[] objs = LuaScriptMgr.GetParamsObject(L, 4, count - 3);
			obj.LogFormat(arg0, arg1, objs);
			return 0;
		}

		// Reached when neither format signature matches, whatever the argument count.
		LuaDLL.luaL_error(L, "invalid arguments to method: Logger.LogFormat");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogException(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two values means logger and exception; three adds a context object read from slot 3.
		if (count == 2)
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			System.Exception arg0 = (System.Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Exception));
			obj.LogException(arg0);
			return 0;
		}
		else if (count == 3)
		{
			Logger obj = (Logger)LuaScriptMgr.GetNetObjectSelf(L, 1, "Logger");
			System.Exception arg0 = (System.Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Exception));
			UnityEngine.Object arg1 = LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Object));
			obj.LogException(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: Logger.LogException");
			return 0;
		}
	}
}
