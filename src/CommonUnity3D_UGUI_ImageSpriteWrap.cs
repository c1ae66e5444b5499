/*
 * Exposes the C# ImageSprite class to Lua as "CommonUnity3D.UGUI.ImageSprite", with DisplayNode as
 * its registered base type. Scripts get a one-string constructor, GetClassType, a read-only
 * Graphics property and an overloaded SetImage. SetImage picks its C# overload from the number of
 * stack arguments.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_ImageSpriteWrap
{
	public CommonUnity3D_UGUI_ImageSpriteWrap()
	{
	}

	private static Type classType = typeof(global::CommonUnity3D.UGUI.ImageSprite);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetImage", SetImage),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_ImageSprite),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Graphics is the only property, and it has no setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Graphics", get_Graphics, null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.ImageSprite", typeof(global::CommonUnity3D.UGUI.ImageSprite), methods, fields, typeof(global::CommonUnity3D.UGUI.DisplayNode));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateCommonUnity3D_UGUI_ImageSprite(IntPtr L)
	{
		// Requires exactly one argument, read as a string. Any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			global::CommonUnity3D.UGUI.ImageSprite obj = new global::CommonUnity3D.UGUI.ImageSprite(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.ImageSprite.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Graphics(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageSprite self = (global::CommonUnity3D.UGUI.ImageSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Graphics");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Graphics on a nil value");
			}
		}

		// Pushes the current Graphics value, following the same null-object error handling as the
		// other getters.
		LuaScriptMgr.Push(L, self.Graphics);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetImage(IntPtr L)
	{
		// The stack count includes self and chooses the overload. A count of 2 means image only; a
		// count of 4 means image, Rect and Vector2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			global::CommonUnity3D.UGUI.ImageSprite self = (global::CommonUnity3D.UGUI.ImageSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ImageSprite");
			global::CommonUI_Unity3D.Impl.UnityImage arg0 = (global::CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetNetObject(L, 2, typeof(global::CommonUI_Unity3D.Impl.UnityImage));
			self.SetImage(arg0);
			return 0;
		}
		else if (count == 4)
		{
			global::CommonUnity3D.UGUI.ImageSprite self = (global::CommonUnity3D.UGUI.ImageSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ImageSprite");
			global::CommonUI_Unity3D.Impl.UnityImage arg0 = (global::CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetNetObject(L, 2, typeof(global::CommonUI_Unity3D.Impl.UnityImage));
			// The Rect is fetched as a .NET object and then cast. The Vector2 at index 4 is
			// converted through GetVector2.
			UnityEngine.Rect arg1 = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Rect));
			UnityEngine.Vector2 arg2 = LuaScriptMgr.GetVector2(L, 4);
			self.SetImage(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Counts other than 2 or 4, for example a call with only an image and a Rect, raise a
			// Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.ImageSprite.SetImage");
			return 0;
		}
	}
}
