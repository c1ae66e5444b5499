/*
 * Exposes UILayout to Lua. Register builds a table of callable functions and a table of read-only
 * fields, and hands both to LuaScriptMgr.RegisterLib under the type's full name with System.Object
 * as base. Each callback reads its inputs from the Lua stack L, calls into UILayout, pushes any
 * result and returns how many values it pushed, following the Lua C-function convention. Lua can
 * build a UILayout with a no-argument New or with one of three static factories for image, sprite
 * and color layouts. The thirteen properties can then be read but not assigned, because every
 * field is registered without a setter.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UILayoutWrap
{
	/// <summary>
	/// Cached Type of the wrapped class; GetClassType pushes it to Lua unchanged.
	/// </summary>
	static System.Type classType = typeof(CommonUnity3D.UGUIEditor.UILayout);

	public static void Register(IntPtr L)
	{
		// Names in this table become functions on the registered Lua type; "New" maps to the
		// constructor wrapper, not to a method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateUILayoutImage", CreateUILayoutImage),
			new LuaMethod("CreateUILayoutSprite", CreateUILayoutSprite),
			new LuaMethod("CreateUILayoutColor", CreateUILayoutColor),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UILayout),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each LuaField pairs a getter callback with a setter callback. Every setter here is null,
		// so Lua can read these properties but has no registered way to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Style", get_Style, null),
			new LuaField("MainTexture", get_MainTexture, null),
			new LuaField("MainMaterial", get_MainMaterial, null),
			new LuaField("ImageSrc", get_ImageSrc, null),
			new LuaField("BorderColor", get_BorderColor, null),
			new LuaField("FillColor", get_FillColor, null),
			new LuaField("ImageRegion", get_ImageRegion, null),
			new LuaField("Sprite", get_Sprite, null),
			new LuaField("SpriteAnimate", get_SpriteAnimate, null),
			new LuaField("SpriteController", get_SpriteController, null),
			new LuaField("PreferredSize", get_PreferredSize, null),
			new LuaField("ClipSize", get_ClipSize, null),
			new LuaField("ClipSize2", get_ClipSize2, null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UILayout", typeof(CommonUnity3D.UGUIEditor.UILayout), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks this static method as a callback that native code may invoke,
	/// which ahead-of-time compiled Mono targets need for methods handed to the Lua library.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UILayout(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless form is supported. New() creates one object and pushes it, while
		// a call such as New(5) sees a count of 1 and raises a Lua error instead.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UILayout obj = new CommonUnity3D.UGUIEditor.UILayout();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UILayout.New");
		}

		// Zero results are reported for the error path.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Slot 1 holds the object being indexed. GetLuaObject turns it into the .NET instance, and the
	/// cast throws if that instance is some other .NET type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Style(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		// When no .NET object is found, the Lua type of slot 1 picks the message: a table gives
		// the unknown-member error, and any other type gives the nil-value error. Every getter and
		// setter in these wrappers repeats this check.
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Style");
			else
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
		}
		// One value is pushed and 1 is returned, so Lua receives the property's current value as a
		// single result.
		LuaScriptMgr.Push(L, o.Style);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainTexture(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MainTexture");
			else
				LuaDLL.luaL_error(L, "attempt to index MainTexture on a nil value");
		}
		LuaScriptMgr.Push(L, o.MainTexture);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MainMaterial(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MainMaterial");
			else
				LuaDLL.luaL_error(L, "attempt to index MainMaterial on a nil value");
		}
		LuaScriptMgr.Push(L, o.MainMaterial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImageSrc(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ImageSrc");
			else
				LuaDLL.luaL_error(L, "attempt to index ImageSrc on a nil value");
		}
		// This value goes through PushObject rather than a typed Push overload, as do ImageRegion,
		// Sprite and SpriteController below.
		LuaScriptMgr.PushObject(L, o.ImageSrc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BorderColor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BorderColor");
			else
				LuaDLL.luaL_error(L, "attempt to index BorderColor on a nil value");
		}
		LuaScriptMgr.Push(L, o.BorderColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FillColor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FillColor");
			else
				LuaDLL.luaL_error(L, "attempt to index FillColor on a nil value");
		}
		LuaScriptMgr.Push(L, o.FillColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImageRegion(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ImageRegion");
			else
				LuaDLL.luaL_error(L, "attempt to index ImageRegion on a nil value");
		}
		LuaScriptMgr.PushObject(L, o.ImageRegion);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Sprite(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Sprite");
			else
				LuaDLL.luaL_error(L, "attempt to index Sprite on a nil value");
		}
		LuaScriptMgr.PushObject(L, o.Sprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpriteAnimate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpriteAnimate");
			else
				LuaDLL.luaL_error(L, "attempt to index SpriteAnimate on a nil value");
		}
		LuaScriptMgr.Push(L, o.SpriteAnimate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpriteController(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SpriteController");
			else
				LuaDLL.luaL_error(L, "attempt to index SpriteController on a nil value");
		}
		LuaScriptMgr.PushObject(L, o.SpriteController);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreferredSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PreferredSize");
			else
				LuaDLL.luaL_error(L, "attempt to index PreferredSize on a nil value");
		}
		LuaScriptMgr.Push(L, o.PreferredSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClipSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ClipSize");
			else
				LuaDLL.luaL_error(L, "attempt to index ClipSize on a nil value");
		}
		LuaScriptMgr.Push(L, o.ClipSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClipSize2(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UILayout o = (CommonUnity3D.UGUIEditor.UILayout)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ClipSize2");
			else
				LuaDLL.luaL_error(L, "attempt to index ClipSize2 on a nil value");
		}
		LuaScriptMgr.Push(L, o.ClipSize2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateUILayoutImage(IntPtr L)
	{
		// The stack is checked for four arguments before any are read; slots 1 to 4 then map in
		// order onto the factory's parameters.
		LuaScriptMgr.CheckArgsCount(L, 4);
		// Object arguments are fetched with GetNetObject against the expected .NET type and then
		// cast to that type.
		CommonUI.Data.UILayoutStyle arg0 = (CommonUI.Data.UILayoutStyle)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Data.UILayoutStyle));
		CommonUI_Unity3D.Impl.UnityImage arg1 = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI_Unity3D.Impl.UnityImage));
		// The numeric argument is cast to int, so a fractional Lua number such as 3.9 arrives as
		// 3.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CommonUI.Gemo.Rectangle2D arg3 = (CommonUI.Gemo.Rectangle2D)LuaScriptMgr.GetNetObject(L, 4, typeof(CommonUI.Gemo.Rectangle2D));
		// The static factory builds the layout, and the returned object is pushed as the single
		// result.
		CommonUnity3D.UGUIEditor.UILayout obj = CommonUnity3D.UGUIEditor.UILayout.CreateUILayoutImage(arg0,arg1,arg2,arg3);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateUILayoutSprite(IntPtr L)
	{
		// Two arguments are required: a sprite meta object in slot 1 and a number in slot 2, which
		// is truncated to int in the same way as in CreateUILayoutImage.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Cell.Game.CSpriteMeta arg0 = (CommonUI.Cell.Game.CSpriteMeta)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Cell.Game.CSpriteMeta));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		CommonUnity3D.UGUIEditor.UILayout obj = CommonUnity3D.UGUIEditor.UILayout.CreateUILayoutSprite(arg0,arg1);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateUILayoutColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both colors are read with GetColor, which yields a UnityEngine.Color from the value in
		// each slot.
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 1);
		UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
		CommonUnity3D.UGUIEditor.UILayout obj = CommonUnity3D.UGUIEditor.UILayout.CreateUILayoutColor(arg0,arg1);
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}
}
