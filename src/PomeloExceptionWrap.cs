/*
 * Exposes Pomelo.DotNetClient.PomeloException to Lua scripts through LuaScriptMgr. Register must
 * run against a Lua state before scripts can use the "PomeloException" library. It wires a
 * constructor named New, a GetClassType lookup and three read-only properties to the static
 * callbacks below. Each callback reads its arguments from the Lua stack, pushes one result and
 * returns the count of values it pushed.
 */
using LuaInterface;

public class PomeloExceptionWrap
{
	public PomeloExceptionWrap()
	{
	}

	/// <summary>
	/// Set once when the type is initialized; GetClassType pushes this value to Lua.
	/// </summary>
	private static System.Type classType = typeof(Pomelo.DotNetClient.PomeloException);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreatePomeloException)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType))
		};

		// Each field has a getter and a null setter, so Lua can read these properties but this
		// registration gives it no way to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Code", get_Code, null),
			new LuaField("Route", get_Route, null),
			new LuaField("Timeout", get_Timeout, null)
		};

		// System.Exception is given as the base type of PomeloException in the Lua binding.
		LuaScriptMgr.RegisterLib(L, "PomeloException", typeof(Pomelo.DotNetClient.PomeloException), methods, fields, typeof(System.Exception));
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreatePomeloException(System.IntPtr L)
	{
		// The overload is chosen only by argument count: New(500, "r") has 2 arguments and takes
		// the first branch, while New(500, "r", e) takes the second.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// The int cast truncates the Lua number toward zero, so 3.9 becomes 3.
			int code = (int)LuaScriptMgr.GetNumber(L, 1);
			string route = LuaScriptMgr.GetString(L, 2);
			Pomelo.DotNetClient.PomeloException obj = new Pomelo.DotNetClient.PomeloException(code, route);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			int code = (int)LuaScriptMgr.GetNumber(L, 1);
			string route = LuaScriptMgr.GetString(L, 2);
			// The third argument is fetched as a .NET object of type System.Exception and passed
			// as the constructor's third parameter.
			System.Exception timeout = (System.Exception)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Exception));
			Pomelo.DotNetClient.PomeloException obj = new Pomelo.DotNetClient.PomeloException(code, route, timeout);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any other count, including zero, raises a Lua error. luaL_error does not return
		// normally, so return 0 is not reached.
		LuaDLL.luaL_error(L, "invalid arguments to method: Pomelo.DotNetClient.PomeloException.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Code(System.IntPtr L)
	{
		// Stack slot 1 holds the instance whose property is being read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Pomelo.DotNetClient.PomeloException obj = (Pomelo.DotNetClient.PomeloException)o;

		if (obj == null)
		{
			// A table with no wrapped object gets an "unknown member" error, and anything else,
			// such as nil, gets a nil-index error. Because luaL_error does not return, the Push
			// below runs only for a non-null object.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Code");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Code on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Code);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Route(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Pomelo.DotNetClient.PomeloException obj = (Pomelo.DotNetClient.PomeloException)o;

		if (obj == null)
		{
			// Same error choice as get_Code, using the Route name.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Route");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Route on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Route);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Timeout(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Pomelo.DotNetClient.PomeloException obj = (Pomelo.DotNetClient.PomeloException)o;

		if (obj == null)
		{
			// Same error choice as get_Code, using the Timeout name.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Timeout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Timeout on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Timeout);
		return 1;
	}
}
