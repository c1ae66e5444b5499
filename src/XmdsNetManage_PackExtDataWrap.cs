/*
 * Exposes the nested type `XmdsNetManage.PackExtData` to Lua under the dotted name
 * `XmdsNetManage.PackExtData`. It provides a constructor taking two or three arguments and three
 * read-write properties: `IsWaiting`, `IsShowError` and `TimeOutCb`. Both the constructor and the
 * `TimeOutCb` setter turn a Lua function into a C# `Action` by wrapping it in a closure. Other
 * values are taken as an existing C# `Action` object.
 */
using System;
using LuaInterface;

public class XmdsNetManage_PackExtDataWrap
{
	/// <summary>
	/// Registers the constructor and type accessor, plus getters and setters for all three
	/// properties.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] a = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(_CreateXmdsNetManage_PackExtData)), 
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
		};
		LuaField[] b = new LuaField[]
		{
			new LuaField("IsWaiting", new LuaCSFunction(get_IsWaiting), new LuaCSFunction(set_IsWaiting)), 
			new LuaField("IsShowError", new LuaCSFunction(get_IsShowError), new LuaCSFunction(set_IsShowError)), 
			new LuaField("TimeOutCb", new LuaCSFunction(get_TimeOutCb), new LuaCSFunction(set_TimeOutCb))
		};
		// The library name contains a dot to mirror the nesting of `PackExtData` inside
		// `XmdsNetManage`.
		LuaScriptMgr.RegisterLib(L, "XmdsNetManage.PackExtData", typeof(XmdsNetManage.PackExtData), a, b, typeof(object));
	}

	/// <summary>
	/// Overloads on argument count: `New(wait, showErr)` or `New(wait, showErr, cb)`. Any other
	/// count reports a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateXmdsNetManage_PackExtData(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		int result;
		if (num == 2)
		{
			bool isWaiting = LuaScriptMgr.GetBoolean(L, 1);
			bool isShowError = LuaScriptMgr.GetBoolean(L, 2);
			XmdsNetManage.PackExtData o = new XmdsNetManage.PackExtData(isWaiting, isShowError);
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else if (num == 3)
		{
			bool isWaiting2 = LuaScriptMgr.GetBoolean(L, 1);
			bool isShowError2 = LuaScriptMgr.GetBoolean(L, 2);
			Action timeOutCb;
			// A Lua function in slot 3 is wrapped; any other value is read as a C# `Action` object
			// through `GetNetObject`.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				timeOutCb = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
			}
			else
			{
				// The closure keeps the `LuaFunction` reference alive, so the callback stays
				// callable from C# after this call returns.
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				timeOutCb = delegate()
				{
					func.Call();
				};
			}
			// Three-argument form; for example `New(true, false, fn)` gives `IsWaiting` = true,
			// `IsShowError` = false, and a callback that runs `fn` with no arguments.
			XmdsNetManage.PackExtData o2 = new XmdsNetManage.PackExtData(isWaiting2, isShowError2, timeOutCb);
			LuaScriptMgr.PushObject(L, o2);
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: XmdsNetManage.PackExtData.New");
			result = 0;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsNetManage_PackExtDataWrap.classType);
		return 1;
	}

	/// <summary>
	/// Getter pattern: the object is in slot 1, and the error text depends on whether that slot is
	/// a table or something else.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsWaiting(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage.PackExtData packExtData = (XmdsNetManage.PackExtData)luaObject;
		if (packExtData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsWaiting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsWaiting on a nil value");
			}
		}
		LuaScriptMgr.Push(L, packExtData.IsWaiting);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsShowError(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage.PackExtData packExtData = (XmdsNetManage.PackExtData)luaObject;
		if (packExtData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowError");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowError on a nil value");
			}
		}
		LuaScriptMgr.Push(L, packExtData.IsShowError);
		return 1;
	}

	/// <summary>
	/// Returns the stored `Action` to Lua; if it was built from a Lua function, Lua receives the C#
	/// delegate rather than the original function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TimeOutCb(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage.PackExtData packExtData = (XmdsNetManage.PackExtData)luaObject;
		if (packExtData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TimeOutCb");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TimeOutCb on a nil value");
			}
		}
		// The cast to `Delegate` passes the `Action` to `Push` as a delegate value.
		LuaScriptMgr.Push(L, (Delegate)packExtData.TimeOutCb);
		return 1;
	}

	/// <summary>
	/// Setter: object in slot 1, new value in slot 3, which is converted with `GetBoolean`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsWaiting(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage.PackExtData packExtData = (XmdsNetManage.PackExtData)luaObject;
		if (packExtData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsWaiting");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsWaiting on a nil value");
			}
		}
		packExtData.IsWaiting = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Same slot layout as `set_IsWaiting`, for the error-display flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsShowError(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage.PackExtData packExtData = (XmdsNetManage.PackExtData)luaObject;
		if (packExtData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowError");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowError on a nil value");
			}
		}
		packExtData.IsShowError = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces the whole callback; it does not add to it, so any earlier delegate is dropped.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TimeOutCb(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage.PackExtData packExtData = (XmdsNetManage.PackExtData)luaObject;
		if (packExtData == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TimeOutCb");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TimeOutCb on a nil value");
			}
		}
		// Uses the same function-or-`Action` choice as the three-argument constructor, so both
		// paths accept the same kinds of values.
		LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
		if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
		{
			packExtData.TimeOutCb = (Action)LuaScriptMgr.GetNetObject(L, 3, typeof(Action));
		}
		else
		{
			// The wrapped Lua function is called with no arguments, and any values it returns are
			// discarded.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			packExtData.TimeOutCb = delegate()
			{
				func.Call();
			};
		}
		return 0;
	}

	/// <summary>
	/// Cached `Type` returned by `GetClassType`.
	/// </summary>
	private static Type classType = typeof(XmdsNetManage.PackExtData);
}
