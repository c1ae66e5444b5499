/*
 * Exposes ConfigMgr to Lua as a library named "ConfigMgr": calling New raises a Lua error,
 * GetClassType returns the class's Type, and the getters read TxtCfg from an instance and the
 * static Instance; Register must run on a Lua state before scripts use these.
 */
using System;
using LuaInterface;

public class ConfigMgrWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateConfigMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("TxtCfg", get_TxtCfg, null),
			new LuaField("Instance", get_Instance, null),
		};

		// Neither field has a setter, and the library's base type is given as object.
		LuaScriptMgr.RegisterLib(L, "ConfigMgr", typeof(ConfigMgr), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateConfigMgr(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ConfigMgr class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(ConfigMgr);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TxtCfg(IntPtr L)
	{
		// Argument 1 is the object being indexed from Lua.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ConfigMgr obj = (ConfigMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// The error text depends on argument 1: a table gets "unknown member", anything else
			// gets "nil value".
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TxtCfg");
			else
				LuaDLL.luaL_error(L, "attempt to index TxtCfg on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.TxtCfg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no argument from the Lua stack is read.
		LuaScriptMgr.PushObject(L, ConfigMgr.Instance);
		return 1;
	}
}
