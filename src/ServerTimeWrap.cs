/*
 * Exposes ServerTime to Lua as the "ServerTime" library: Register installs static callbacks that
 * read arguments from the Lua stack, call a ServerTime instance and push results back, returning
 * how many values they pushed. Sync and GetServerUnixTime take exactly one argument, the instance
 * itself, so Lua calls them with colon syntax.
 */
using System;
using LuaInterface;

public class ServerTimeWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Sync", Sync),
			new LuaMethod("GetServerUnixTime", GetServerUnixTime),
			new LuaMethod("New", _CreateServerTime),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "ServerTime", typeof(ServerTime), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateServerTime(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments, and passing any raises a Lua error instead of constructing an
		// object.
		if (count == 0)
		{   
			ServerTime obj = new ServerTime();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ServerTime.New");
		}

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}	
		
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Sync(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ServerTime obj = (ServerTime)LuaScriptMgr.GetNetObjectSelf(L, 1, "ServerTime");
		obj.Sync();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetServerUnixTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ServerTime obj = (ServerTime)LuaScriptMgr.GetNetObjectSelf(L, 1, "ServerTime");
		// The long result is pushed back to Lua as the single return value.
		long o = obj.GetServerUnixTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	static Type classType = typeof(ServerTime);
}
