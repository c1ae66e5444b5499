/*
 * Exposes UnityEngine.ILogger to Lua scripts. Register hands LuaScriptMgr.RegisterLib a table of
 * method callbacks and a table of property getter/setter pairs under the name UnityEngine.ILogger.
 * Each callback reads its arguments from the Lua stack, with the logger itself at slot 1, and
 * forwards them to the matching ILogger member. It then returns the number of values it pushed
 * back. Overloaded calls such as Log are resolved at run time from the argument count and, where
 * counts clash, from the types of the arguments.
 */
using System;
using LuaInterface;

public class ILoggerWrap
{
	public ILoggerWrap()
	{
	}

	/// <summary>
	/// Type pushed back to scripts by GetClassType.
	/// </summary>
	static Type classType = typeof(UnityEngine.ILogger);

	public static void Register(IntPtr L)
    {
		// Lua-visible names mapped to callbacks. "New" maps to a callback that only raises an
		// error, because an interface has no constructor.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("IsLogTypeAllowed", IsLogTypeAllowed),
			new LuaMethod("Log", Log),
			new LuaMethod("LogWarning", LogWarning),
			new LuaMethod("LogError", LogError),
			new LuaMethod("LogFormat", LogFormat),
			new LuaMethod("LogException", LogException),
			new LuaMethod("New", _CreateILogger),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each property gets a getter and a setter. The setters are what let scripts assign
		// logHandler, logEnabled or filterLogType.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("logHandler", get_logHandler, set_logHandler),
			new LuaField("logEnabled", get_logEnabled, set_logEnabled),
			new LuaField("filterLogType", get_filterLogType, set_filterLogType),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.ILogger", typeof(UnityEngine.ILogger), methods, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateILogger(IntPtr L)
	{
		// Any script call to New ends in a Lua error rather than an instance. The return 0 only
		// satisfies the callback signature.
		LuaDLL.luaL_error(L, "ILogger class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One value, the Type of UnityEngine.ILogger, is pushed, and the count 1 tells Lua so.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_logHandler(IntPtr L)
	{
		// Slot 1 holds the object being indexed. When it yields null, the Lua type of slot 1 picks
		// the message: a table is reported as lacking the member, anything else as indexing nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)o;

		if (obj == null)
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

		// The handler is pushed as a general object, unlike the Push used by the bool and enum
		// getters.
		LuaScriptMgr.PushObject(L, obj.logHandler);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_logEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)o;

		if (obj == null)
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

		LuaScriptMgr.Push(L, obj.logEnabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_filterLogType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)o;

		if (obj == null)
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

		LuaScriptMgr.Push(L, obj.filterLogType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_logHandler(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)o;

		if (obj == null)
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

		// Slot 2 is left unread. The value being assigned is taken from slot 3 and converted to
		// ILogHandler.
		obj.logHandler = (UnityEngine.ILogHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.ILogHandler));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_logEnabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)o;

		if (obj == null)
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

		// The new flag is read from slot 3, after the logger and the unread slot 2.
		obj.logEnabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_filterLogType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)o;

		if (obj == null)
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

		// The value at slot 3 is converted to LogType before assignment, so scripts pass LogType
		// enum values.
		obj.filterLogType = (UnityEngine.LogType)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.LogType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsLogTypeAllowed(IntPtr L)
	{
		// Exactly two stack values are required: the logger and the LogType to test. The bool
		// answer is the one return value.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
		UnityEngine.LogType arg0 = (UnityEngine.LogType)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.LogType));
		bool o = obj.IsLogTypeAllowed(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		// Overloads are chosen by stack size, self included. Counts 2 and 5 are taken without type
		// checks. Counts 3 and 4 try their type patterns in order, and the first match wins.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			object arg0 = LuaScriptMgr.GetVarObject(L, 2);
			obj.Log(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.ILogger), typeof(string), typeof(object)))
		{
			// A string in slot 2 is tested before the LogType pattern below, so logger:Log("net",
			// msg) lands here and calls Log(string, object).
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.Log(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.ILogger), typeof(UnityEngine.LogType), typeof(object)))
		{
			// Reached when slot 2 holds a LogType, e.g. logger:Log(LogType.Warning, msg).
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			UnityEngine.LogType arg0 = (UnityEngine.LogType)LuaScriptMgr.GetLuaObject(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.Log(arg0, arg1);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.ILogger), typeof(UnityEngine.LogType), typeof(string), typeof(object)))
		{
			// With four values and a LogType first, a string in slot 3 selects the (LogType,
			// string, object) overload. The (LogType, object, Object) pattern below is tried only
			// if this check fails.
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			UnityEngine.LogType arg0 = (UnityEngine.LogType)LuaScriptMgr.GetLuaObject(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			obj.Log(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.ILogger), typeof(UnityEngine.LogType), typeof(object), typeof(UnityEngine.Object)))
		{
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			UnityEngine.LogType arg0 = (UnityEngine.LogType)LuaScriptMgr.GetLuaObject(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Object arg2 = (UnityEngine.Object)LuaScriptMgr.GetLuaObject(L, 4);
			obj.Log(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.ILogger), typeof(string), typeof(object), typeof(UnityEngine.Object)))
		{
			// A string first and a UnityEngine.Object last, e.g. logger:Log("ui", msg, go), falls
			// through to this branch.
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Object arg2 = (UnityEngine.Object)LuaScriptMgr.GetLuaObject(L, 4);
			obj.Log(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			// All four arguments are converted straight to (LogType, string, object,
			// UnityEngine.Object) with no prior CheckTypes.
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			UnityEngine.LogType arg0 = (UnityEngine.LogType)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.LogType));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			UnityEngine.Object arg3 = LuaScriptMgr.GetUnityObject(L, 5, typeof(UnityEngine.Object));
			obj.Log(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			// Raised for any other count, and for a count of 3 or 4 that matches none of the type
			// patterns.
			LuaDLL.luaL_error(L, "invalid arguments to method: ILogger.Log");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		// Unlike Log, both counts are accepted without type checks. Three values give (string,
		// object), and four add a UnityEngine.Object read from slot 4.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.LogWarning(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Object arg2 = LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Object));
			obj.LogWarning(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ILogger.LogWarning");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		// Same shape as LogWarning: three values forward (string, object), four add the
		// UnityEngine.Object at slot 4, and any other count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			obj.LogError(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			object arg1 = LuaScriptMgr.GetVarObject(L, 3);
			UnityEngine.Object arg2 = LuaScriptMgr.GetUnityObject(L, 4, typeof(UnityEngine.Object));
			obj.LogError(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ILogger.LogError");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogFormat(IntPtr L)
	{
		// No count check is made. Slots 1 to 3 are the logger, the LogType and the format string,
		// and every later value goes into the params array. For logger:LogFormat(LogType.Log,
		// "{0}/{1}", 3, 7) the count is 5, so two values are read from slot 4 onward and the
		// message formats as 3/7.
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
		UnityEngine.LogType arg0 = (UnityEngine.LogType)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.LogType));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		object[] args = LuaScriptMgr.GetParamsObject(L, 4, count - 3);
		obj.LogFormat(arg0, arg1, args);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogException(IntPtr L)
	{
		// Requires exactly the logger and one value. That value is converted to System.Exception
		// before being forwarded.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.ILogger obj = (UnityEngine.ILogger)LuaScriptMgr.GetNetObjectSelf(L, 1, "ILogger");
		System.Exception arg0 = (System.Exception)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Exception));
		obj.LogException(arg0);
		return 0;
	}
}
