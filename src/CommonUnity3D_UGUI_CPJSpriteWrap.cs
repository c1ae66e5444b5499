/*
 * Exposes CommonUnity3D.UGUI.CPJSprite to Lua. Register links Lua names to static callbacks, and
 * each callback reads its arguments by stack position, calls the sprite and pushes any result. New
 * accepts either a CSpriteMeta or a resource path string. SpriteMeta is the only property that
 * scripts can assign.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CommonUnity3D_UGUI_CPJSpriteWrap
{
	public CommonUnity3D_UGUI_CPJSpriteWrap()
	{
	}

	private static Type classType = typeof(CommonUnity3D.UGUI.CPJSprite);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetPreferredBounds", SetPreferredBounds),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_CPJSprite),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("SpriteMeta", get_SpriteMeta, set_SpriteMeta),
			new LuaField("Graphics", get_Graphics, null),
			new LuaField("Controller", get_Controller, null),
			new LuaField("VisibleBounds", get_VisibleBounds, null),
		};

		// DisplayNode is passed to RegisterLib as the base type, as for the batch sprite binding.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.CPJSprite", typeof(CommonUnity3D.UGUI.CPJSprite), regs, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_CPJSprite(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New picks a constructor by the type of its single argument. CSpriteMeta is tested first,
		// then string; any other type or argument count raises an error.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Cell.Game.CSpriteMeta)))
		{
			CommonUI.Cell.Game.CSpriteMeta spriteMeta = (CommonUI.Cell.Game.CSpriteMeta)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Cell.Game.CSpriteMeta));
			CommonUnity3D.UGUI.CPJSprite obj = new CommonUnity3D.UGUI.CPJSprite(spriteMeta);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			// The path is read with GetString once CheckTypes has confirmed a string.
			string resPath = LuaScriptMgr.GetString(L, 1);
			CommonUnity3D.UGUI.CPJSprite obj = new CommonUnity3D.UGUI.CPJSprite(resPath);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.CPJSprite.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpriteMeta(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CPJSprite obj = (CommonUnity3D.UGUI.CPJSprite)o;
		// When position 1 resolves to null, the message separates a table lacking the member from
		// a nil value; luaL_error does not return, so the property is never read on null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpriteMeta");
			else
				LuaDLL.luaL_error(L, "attempt to index SpriteMeta on a nil value");
		}
		LuaScriptMgr.PushObject(L, obj.SpriteMeta);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Graphics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CPJSprite obj = (CommonUnity3D.UGUI.CPJSprite)o;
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
	static int get_Controller(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CPJSprite obj = (CommonUnity3D.UGUI.CPJSprite)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Controller");
			else
				LuaDLL.luaL_error(L, "attempt to index Controller on a nil value");
		}
		// Controller goes back through PushObject; Graphics above uses Push.
		LuaScriptMgr.PushObject(L, obj.Controller);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VisibleBounds(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CPJSprite obj = (CommonUnity3D.UGUI.CPJSprite)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name VisibleBounds");
			else
				LuaDLL.luaL_error(L, "attempt to index VisibleBounds on a nil value");
		}
		// VisibleBounds is pushed with PushObject after the same null check.
		LuaScriptMgr.PushObject(L, obj.VisibleBounds);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpriteMeta(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CPJSprite obj = (CommonUnity3D.UGUI.CPJSprite)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpriteMeta");
			else
				LuaDLL.luaL_error(L, "attempt to index SpriteMeta on a nil value");
		}
		// The new value sits at position 3, after the object and the key.
		obj.SpriteMeta = (CommonUI.Cell.Game.CSpriteMeta)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Cell.Game.CSpriteMeta));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPreferredBounds(IntPtr L)
	{
		// Takes only the sprite and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.CPJSprite obj = (CommonUnity3D.UGUI.CPJSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.CPJSprite");
		obj.SetPreferredBounds();
		return 0;
	}
}
