/*
 * Exposes UnityEngine.FlareLayer to Lua with Behaviour as its base. It registers only a
 * constructor stub that raises an error, the type getter and an equality metamethod.
 */
using System;
using LuaInterface;

public class FlareLayerWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateFlareLayer),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.FlareLayer", typeof(UnityEngine.FlareLayer), regs, fields, typeof(UnityEngine.Behaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFlareLayer(IntPtr L)
	{
		LuaDLL.luaL_error(L, "FlareLayer class does not have a constructor function");
		return 0;
	}

	static Type classType = typeof(UnityEngine.FlareLayer);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Using as turns any non-Unity value into null, so comparing two such values gives true.
		// Unity's == also treats destroyed objects as equal to null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool b = (obj1 == obj2);
		LuaScriptMgr.Push(L, b);
		return 1;
	}
}
