/*
 * Exposes CommonUnity3D.UGUI.BatchQuadsSprite to Lua scripts through LuaInterface. Register builds
 * one table of callable functions and one of properties, then hands both to
 * LuaScriptMgr.RegisterLib, which links each Lua name to a static callback here. Every callback
 * reads its arguments from the Lua stack by position, with the sprite itself at position 1 as in a
 * colon call. It then calls the matching sprite member, pushes any result and returns how many
 * values it pushed. Unusable arguments end in luaL_error, which raises a Lua error back to the
 * calling script.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CommonUnity3D_UGUI_BatchQuadsSpriteWrap
{
	public CommonUnity3D_UGUI_BatchQuadsSpriteWrap()
	{
	}

	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUI.BatchQuadsSprite);

	/// <summary>
	/// Must run against a live Lua state before scripts can use the
	/// CommonUnity3D.UGUI.BatchQuadsSprite name; DisplayNode is passed to RegisterLib as the base
	/// type of the registered class.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetQuad", GetQuad),
			new LuaMethod("SetQuadVisible", SetQuadVisible),
			new LuaMethod("SetQuad", SetQuad),
			new LuaMethod("AddQuad", AddQuad),
			new LuaMethod("AddQuadImageFont", AddQuadImageFont),
			new LuaMethod("AddQuadByKey", AddQuadByKey),
			new LuaMethod("ClearQuads", ClearQuads),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_BatchQuadsSprite),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Graphics, Quads and QuadsCount are registered with a null setter, so Atlas is the only
		// property that Lua can assign.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Graphics", get_Graphics, null),
			new LuaField("Atlas", get_Atlas, set_Atlas),
			new LuaField("Quads", get_Quads, null),
			new LuaField("QuadsCount", get_QuadsCount, null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.BatchQuadsSprite", typeof(CommonUnity3D.UGUI.BatchQuadsSprite), regs, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	/// <summary>
	/// Backs BatchQuadsSprite.New(resPath); a call with any argument count other than one raises an
	/// error and creates nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_BatchQuadsSprite(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, which is the number of arguments
		// the script passed.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string resPath = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.BatchQuadsSprite obj = new CommonUnity3D.UGUI.BatchQuadsSprite(resPath);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.BatchQuadsSprite.New");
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
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)o;
		// Getters receive the indexed object at position 1. When it resolves to null, the message
		// separates a Lua table that lacks this member from a nil or other value being indexed.
		// luaL_error does not return, so obj.Graphics is never read on a null object.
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
	static int get_Atlas(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Atlas");
			else
				LuaDLL.luaL_error(L, "attempt to index Atlas on a nil value");
		}
		// Each getter repeats the same null check and differs only in the member it pushes and the
		// push helper it uses.
		LuaScriptMgr.PushObject(L, obj.Atlas);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quads(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Quads");
			else
				LuaDLL.luaL_error(L, "attempt to index Quads on a nil value");
		}
		// Quads goes back through PushArray, not as a single object like Atlas.
		LuaScriptMgr.PushArray(L, obj.Quads);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QuadsCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name QuadsCount");
			else
				LuaDLL.luaL_error(L, "attempt to index QuadsCount on a nil value");
		}
		// QuadsCount is pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.QuadsCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Atlas(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Atlas");
			else
				LuaDLL.luaL_error(L, "attempt to index Atlas on a nil value");
		}
		// An assignment reaches this setter with the object at 1, the key at 2 and the new value
		// at 3, so the value is read from position 3 and position 2 is ignored.
		obj.Atlas = (CommonUI.Cell.CPJAtlas)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Cell.CPJAtlas));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQuad(IntPtr L)
	{
		// Expects exactly the sprite and a quad index. The Lua number is cast to int, which
		// truncates, so an index passed as 2.7 becomes 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
		int n0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CommonUnity3D.UGUI.BatchQuadsGraphics.BatchImageQuad o = obj.GetQuad(n0);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetQuadVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
		// Visibility is read as a boolean from position 3 and applied to the quad at the truncated
		// index.
		int quadIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		bool visible = LuaScriptMgr.GetBoolean(L, 3);
		obj.SetQuadVisible(quadIdx, visible);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetQuad(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
		int quadIdx = (int)LuaScriptMgr.GetNumber(L, 2);
		// The replacement quad is read from position 3 and stored at the index given at position
		// 2.
		CommonUnity3D.UGUI.BatchQuadsGraphics.BatchImageQuad quad = (CommonUnity3D.UGUI.BatchQuadsGraphics.BatchImageQuad)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.BatchQuadsGraphics.BatchImageQuad));
		obj.SetQuad(quadIdx, quad);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddQuad(IntPtr L)
	{
		// AddQuad chooses among three overloads. It decides by argument count and, when there are
		// two arguments, by the type found at position 2.
		int count = LuaDLL.lua_gettop(L);

		// The int test runs before the BatchImageQuad test, so a numeric second argument always
		// selects AddQuad(int).
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.BatchQuadsSprite), typeof(int)))
		{
			CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
			// CheckTypes has already confirmed a number here, so it is read with lua_tonumber
			// directly; 3.9 becomes index 3.
			int aIndex = (int)LuaDLL.lua_tonumber(L, 2);
			int o = obj.AddQuad(aIndex);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.BatchQuadsSprite), typeof(CommonUnity3D.UGUI.BatchQuadsGraphics.BatchImageQuad)))
		{
			CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
			// A BatchImageQuad argument is read with GetLuaObject and passed as it stands.
			CommonUnity3D.UGUI.BatchQuadsGraphics.BatchImageQuad _quad = (CommonUnity3D.UGUI.BatchQuadsGraphics.BatchImageQuad)LuaScriptMgr.GetLuaObject(L, 2);
			int o = obj.AddQuad(_quad);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 7)
		{
			// Seven arguments select the layout overload with no type check: index, ImageAnchor,
			// reference position, size and offset as Vector2, and a scale.
			CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
			int aIndex = (int)LuaScriptMgr.GetNumber(L, 2);
			CommonUI.Data.ImageAnchor imgAnchor = (CommonUI.Data.ImageAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.ImageAnchor));
			Vector2 ref_pos = LuaScriptMgr.GetVector2(L, 4);
			Vector2 size = LuaScriptMgr.GetVector2(L, 5);
			Vector2 offset = LuaScriptMgr.GetVector2(L, 6);
			// The scale arrives as a Lua number and is narrowed to float.
			float scale = (float)LuaScriptMgr.GetNumber(L, 7);
			int o = obj.AddQuad(aIndex, imgAnchor, ref_pos, size, offset, scale);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Reached for any other argument count, and for two arguments whose second is neither a
		// number nor a BatchImageQuad.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.BatchQuadsSprite.AddQuad");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddQuadImageFont(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The two-argument form checks no types and reads a string key from position 2.
		if (count == 2)
		{
			CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
			string k = LuaScriptMgr.GetLuaString(L, 2);
			int o = obj.AddQuadImageFont(k);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 7)
		{
			// Uses the same seven-argument layout as AddQuad, with a string key in place of the
			// numeric index.
			CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
			string k = LuaScriptMgr.GetLuaString(L, 2);
			CommonUI.Data.ImageAnchor imgAnchor = (CommonUI.Data.ImageAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.ImageAnchor));
			Vector2 ref_pos = LuaScriptMgr.GetVector2(L, 4);
			Vector2 size = LuaScriptMgr.GetVector2(L, 5);
			Vector2 offset = LuaScriptMgr.GetVector2(L, 6);
			float scale = (float)LuaScriptMgr.GetNumber(L, 7);
			int o = obj.AddQuadImageFont(k, imgAnchor, ref_pos, size, offset, scale);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.BatchQuadsSprite.AddQuadImageFont");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddQuadByKey(IntPtr L)
	{
		// AddQuadByKey has a single form and requires exactly seven arguments in the same layout.
		LuaScriptMgr.CheckArgsCount(L, 7);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		CommonUI.Data.ImageAnchor imgAnchor = (CommonUI.Data.ImageAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.ImageAnchor));
		Vector2 ref_pos = LuaScriptMgr.GetVector2(L, 4);
		Vector2 size = LuaScriptMgr.GetVector2(L, 5);
		Vector2 offset = LuaScriptMgr.GetVector2(L, 6);
		float scale = (float)LuaScriptMgr.GetNumber(L, 7);
		// The int returned by the sprite is pushed as the one result.
		int o = obj.AddQuadByKey(key, imgAnchor, ref_pos, size, offset, scale);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearQuads(IntPtr L)
	{
		// Takes only the sprite and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.BatchQuadsSprite obj = (CommonUnity3D.UGUI.BatchQuadsSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.BatchQuadsSprite");
		obj.ClearQuads();
		return 0;
	}
}
