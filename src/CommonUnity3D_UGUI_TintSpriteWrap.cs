/*
 * Exposes CommonUnity3D.UGUI.TintSprite to Lua the same way the TextSprite binding does. Register
 * adds a New constructor that takes one string, GetClassType, a read-only Graphics field and a
 * readable and writable Color field, and it names DisplayNode as the base type. The accessors read
 * the target from stack slot 1 and raise a Lua error when it is not a TintSprite.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_TintSpriteWrap
{
	public CommonUnity3D_UGUI_TintSpriteWrap()
	{
	}

	private static Type classType = typeof(CommonUnity3D.UGUI.TintSprite);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_TintSprite),
			new LuaMethod("GetClassType", GetClassType)
		};
		
		// Graphics has no setter; Color has both accessors.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Graphics", get_Graphics, null),
			new LuaField("Color", get_Color, set_Color),
		};

		// Members not listed here are looked up through what is registered for DisplayNode, the
		// base type given here.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.TintSprite", typeof(CommonUnity3D.UGUI.TintSprite), regs, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_TintSprite(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with exactly one argument, the name string, builds a TintSprite; any other
		// count raises the "invalid arguments" error.
		if (count == 1)
		{
			string name = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.TintSprite obj = new CommonUnity3D.UGUI.TintSprite(name);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.TintSprite.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Graphics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TintSprite obj = (CommonUnity3D.UGUI.TintSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Graphics");
			else
				LuaDLL.luaL_error(L, "attempt to index Graphics on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Graphics);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TintSprite obj = (CommonUnity3D.UGUI.TintSprite)o;
		
		// When slot 1 is a table, the error reports an unknown member; for any other value, it
		// reports indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Color");
			else
				LuaDLL.luaL_error(L, "attempt to index Color on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Color);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TintSprite obj = (CommonUnity3D.UGUI.TintSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Color");
			else
				LuaDLL.luaL_error(L, "attempt to index Color on a nil value");
		}
		
		// The new color is taken from slot 3, the value position of a Lua assignment. The setter
		// returns 0 because it pushes nothing.
		obj.Color = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}
}
