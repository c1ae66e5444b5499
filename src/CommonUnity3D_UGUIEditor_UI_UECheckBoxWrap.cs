/*
 * Binds UECheckBox to Lua with a constructor, a type getter and three read-write properties,
 * registered with UETextComponent as the base type. Each property getter and setter reads the
 * target object from stack slot 1. If that object is null, it raises a Lua error whose wording
 * depends on whether slot 1 held a table or some other value. Getters push one value and return 1,
 * and setters read the new value from slot 3 and return 0.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UECheckBoxWrap
{
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UECheckBox);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UECheckBox),
			new LuaMethod("GetClassType", GetClassType),
		};

		// These names must match the property names written by hand into each callback's error
		// messages below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsChecked", get_IsChecked, set_IsChecked),
			new LuaField("ImageTextAnchor", get_ImageTextAnchor, set_ImageTextAnchor),
			new LuaField("ImageTextOffset", get_ImageTextOffset, set_ImageTextOffset),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UECheckBox", typeof(CommonUnity3D.UGUIEditor.UI.UECheckBox), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UETextComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UECheckBox(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UECheckBox obj = new CommonUnity3D.UGUIEditor.UI.UECheckBox();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			CommonUnity3D.UGUIEditor.UI.UECheckBox obj = new CommonUnity3D.UGUIEditor.UI.UECheckBox(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UECheckBox.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsChecked(IntPtr L)
	{
		// GetLuaObject resolves slot 1 to a C# object, and the cast assumes it is a UECheckBox; a
		// non-null object of another type makes the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UECheckBox obj = (CommonUnity3D.UGUIEditor.UI.UECheckBox)o;

		if (obj == null)
		{
			// The error text separates a Lua table in slot 1, reported as an unknown member, from
			// any other value, reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChecked");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChecked on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsChecked);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImageTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UECheckBox obj = (CommonUnity3D.UGUIEditor.UI.UECheckBox)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextAnchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextAnchor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ImageTextAnchor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImageTextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UECheckBox obj = (CommonUnity3D.UGUIEditor.UI.UECheckBox)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextOffset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ImageTextOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsChecked(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UECheckBox obj = (CommonUnity3D.UGUIEditor.UI.UECheckBox)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChecked");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChecked on a nil value");
			}
		}

		// The assigned value is taken from slot 3, and slot 2 is not read here.
		obj.IsChecked = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ImageTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UECheckBox obj = (CommonUnity3D.UGUIEditor.UI.UECheckBox)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextAnchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextAnchor on a nil value");
			}
		}

		// GetNetObject is asked for an ImageAnchor at slot 3, and the result is cast to that type
		// before assignment.
		obj.ImageTextAnchor = (CommonUI.Data.ImageAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.ImageAnchor));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ImageTextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UECheckBox obj = (CommonUnity3D.UGUIEditor.UI.UECheckBox)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextOffset on a nil value");
			}
		}

		// Slot 3 is read as a Vector2 and becomes the new offset.
		obj.ImageTextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}
}
