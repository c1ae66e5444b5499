/*
 * Exposes the `XmdsNetManage` class to Lua scripts as the global library `XmdsNetManage`.
 * `Register` builds two tables: one of callable methods and one of properties with getters and
 * optional setters. Each callback reads its arguments from the Lua stack of `L` and forwards to
 * the C# instance. It returns how many values it pushed back as results. Instance members expect
 * the `XmdsNetManage` object in stack slot 1, which Lua fills when a script uses colon-call syntax
 * (`obj:Update(dt)`).
 */
using System;
using LuaInterface;

public class XmdsNetManageWrap
{
	/// <summary>
	/// Must run against a Lua state before scripts can see `XmdsNetManage`; it only registers
	/// callbacks and creates no network object.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Method names here are the exact strings Lua scripts use, so they must stay spelled as
		// they are (including `Conected`) or existing scripts stop resolving them.
		LuaMethod[] a = new LuaMethod[]
		{
			new LuaMethod("InitNetWork", new LuaCSFunction(InitNetWork)), 
			new LuaMethod("Disconnect", new LuaCSFunction(Disconnect)), 
			new LuaMethod("IsGateSocketConected", new LuaCSFunction(IsGateSocketConected)), 
			new LuaMethod("IsGameSocketConected", new LuaCSFunction(IsGameSocketConected)), 
			new LuaMethod("AttachObserverGate", new LuaCSFunction(AttachObserverGate)), 
			new LuaMethod("DetachObserverGate", new LuaCSFunction(DetachObserverGate)), 
			new LuaMethod("AttachObserverGame", new LuaCSFunction(AttachObserverGame)), 
			new LuaMethod("DetachObserverGame", new LuaCSFunction(DetachObserverGame)), 
			new LuaMethod("Update", new LuaCSFunction(Update)), 
			new LuaMethod("New", new LuaCSFunction(_CreateXmdsNetManage)), 
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
		};
		// A null setter makes that property read-only from Lua; only `NetPause` can be assigned.
		LuaField[] b = new LuaField[]
		{
			new LuaField("WAIT_TIME", new LuaCSFunction(get_WAIT_TIME), null), 
			new LuaField("Instance", new LuaCSFunction(get_Instance), null), 
			new LuaField("NetClient", new LuaCSFunction(get_NetClient), null), 
			new LuaField("NetPause", new LuaCSFunction(get_NetPause), new LuaCSFunction(set_NetPause)), 
			new LuaField("IsNet", new LuaCSFunction(get_IsNet), null)
		};
		// The final `typeof(object)` is passed as the base type, so the library is registered with
		// no other wrapped C# parent.
		LuaScriptMgr.RegisterLib(L, "XmdsNetManage", typeof(XmdsNetManage), a, b, typeof(object));
	}

	/// <summary>
	/// Backs `XmdsNetManage.New()`, which accepts no arguments; any argument count other than zero
	/// is reported as a Lua error with no result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateXmdsNetManage(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		int result;
		if (num == 0)
		{
			XmdsNetManage o = new XmdsNetManage();
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: XmdsNetManage.New");
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns the cached `Type` so Lua code can compare or reflect on the wrapped class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsNetManageWrap.classType);
		return 1;
	}

	/// <summary>
	/// Pushes the fixed value 15 rather than reading any field, so changing it requires editing
	/// this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_WAIT_TIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, 15);
		return 1;
	}

	/// <summary>
	/// Static property: it needs no object in slot 1 and pushes whatever `XmdsNetManage.Instance`
	/// currently holds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, XmdsNetManage.Instance);
		return 1;
	}

	/// <summary>
	/// Getter called with the object in slot 1; `GetLuaObject` fetches the C# object behind it, and
	/// the cast fails for any other C# type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NetClient(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)luaObject;
		// When slot 1 holds no C# object, the message depends on the Lua type: a table means a
		// missing member, anything else is treated as indexing nil.
		if (xmdsNetManage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NetClient");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NetClient on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, xmdsNetManage.NetClient);
		return 1;
	}

	/// <summary>
	/// Same lookup and error handling as `get_NetClient`, but pushes the boolean flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NetPause(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)luaObject;
		if (xmdsNetManage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NetPause");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NetPause on a nil value");
			}
		}
		LuaScriptMgr.Push(L, xmdsNetManage.NetPause);
		return 1;
	}

	/// <summary>
	/// Read-only counterpart of the other getters; `IsNet` has no setter registered.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsNet(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)luaObject;
		if (xmdsNetManage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNet");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNet on a nil value");
			}
		}
		LuaScriptMgr.Push(L, xmdsNetManage.IsNet);
		return 1;
	}

	/// <summary>
	/// Property setters receive the object in slot 1 and the assigned value in slot 3; slot 2 is
	/// not read here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_NetPause(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)luaObject;
		if (xmdsNetManage == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NetPause");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NetPause on a nil value");
			}
		}
		// The Lua value is converted with `GetBoolean`, and the setter pushes no results (returns
		// 0).
		xmdsNetManage.NetPause = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// `CheckArgsCount(L, 1)` means only the object itself, so scripts must call
	/// `obj:InitNetWork()` with no extra arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitNetWork(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// `GetNetObjectSelf` takes the object from slot 1, and the type name it is given is used
		// when reporting a wrong receiver.
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		xmdsNetManage.InitNetWork();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Disconnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		xmdsNetManage.Disconnect();
		return 0;
	}

	/// <summary>
	/// Pushes the boolean result as the single Lua return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsGateSocketConected(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		bool b = xmdsNetManage.IsGateSocketConected();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsGameSocketConected(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		bool b = xmdsNetManage.IsGameSocketConected();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Expects exactly two stack values: the manager in slot 1 and an `IXmdsNetObserver` C# object
	/// in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AttachObserverGate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		// A plain Lua table or function in slot 2 is not adapted here; only a C# object of the
		// interface type is accepted.
		IXmdsNetObserver obj = (IXmdsNetObserver)LuaScriptMgr.GetNetObject(L, 2, typeof(IXmdsNetObserver));
		xmdsNetManage.AttachObserverGate(obj);
		return 0;
	}

	/// <summary>
	/// Takes the same two arguments as `AttachObserverGate` and passes the observer to
	/// `DetachObserverGate`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetachObserverGate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		IXmdsNetObserver obj = (IXmdsNetObserver)LuaScriptMgr.GetNetObject(L, 2, typeof(IXmdsNetObserver));
		xmdsNetManage.DetachObserverGate(obj);
		return 0;
	}

	/// <summary>
	/// Takes the same arguments as the gate variant, for the game-side observer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AttachObserverGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		IXmdsNetObserver obj = (IXmdsNetObserver)LuaScriptMgr.GetNetObject(L, 2, typeof(IXmdsNetObserver));
		xmdsNetManage.AttachObserverGame(obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetachObserverGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		IXmdsNetObserver obj = (IXmdsNetObserver)LuaScriptMgr.GetNetObject(L, 2, typeof(IXmdsNetObserver));
		xmdsNetManage.DetachObserverGame(obj);
		return 0;
	}

	/// <summary>
	/// Takes exactly two arguments, the object and a delta time, so the call is `obj:Update(dt)`.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsNetManage xmdsNetManage = (XmdsNetManage)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsNetManage");
		// The Lua number arrives as a double and is narrowed to `float`; for example 0.016 becomes
		// about 0.016f.
		float deltaTime = (float)LuaScriptMgr.GetNumber(L, 2);
		xmdsNetManage.Update(deltaTime);
		return 0;
	}

	/// <summary>
	/// Cached once, so `GetClassType` always returns the same `Type` object.
	/// </summary>
	private static Type classType = typeof(XmdsNetManage);
}
