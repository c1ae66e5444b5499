/*
 * Exposes UEToggleButton to Lua in the same pattern: Register binds a constructor with two
 * overloads, a class-type query and two properties, and names UETextButton as the base type.
 * IsPressDown can only be read from Lua, while IsChecked can be read and written. Both accessors
 * raise a Lua error naming the member when slot 1 holds no button, choosing the message by whether
 * slot 1 is a table.
 */
using LuaInterface;
using System;

public class CommonUnity3D_UGUIEditor_UI_UEToggleButtonWrap
{
	private static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UEToggleButton);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("New", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UEToggleButtonWrap._CreateCommonUnity3D_UGUIEditor_UI_UEToggleButton)),
			new LuaMethod("GetClassType", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UEToggleButtonWrap.GetClassType))
		};
		// IsPressDown has a null setter, so only IsChecked can be assigned from script.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsPressDown", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UEToggleButtonWrap.get_IsPressDown), null),
			new LuaField("IsChecked", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UEToggleButtonWrap.get_IsChecked), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UEToggleButtonWrap.set_IsChecked))
		};
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UEToggleButton", typeof(CommonUnity3D.UGUIEditor.UI.UEToggleButton), methods, fields, typeof(CommonUnity3D.UGUIEditor.UI.UETextButton));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCommonUnity3D_UGUIEditor_UI_UEToggleButton(IntPtr L)
	{
		int result;
		// The overload is chosen by argument count. New() uses the default constructor, New(true)
		// passes slot 1 as the initial flag, and two or more arguments raise a Lua error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UEToggleButton o = new CommonUnity3D.UGUIEditor.UI.UEToggleButton();
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else
		{
			if (count == 1)
			{
				bool init = LuaScriptMgr.GetBoolean(L, 1);
				CommonUnity3D.UGUIEditor.UI.UEToggleButton o2 = new CommonUnity3D.UGUIEditor.UI.UEToggleButton(init);
				LuaScriptMgr.PushObject(L, o2);
				result = 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UEToggleButton.New");
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Pushes the cached UEToggleButton Type, so Lua can compare or pass the class itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUnity3D_UGUIEditor_UI_UEToggleButtonWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsPressDown(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEToggleButton uEToggleButton = (CommonUnity3D.UGUIEditor.UI.UEToggleButton)luaObject;
		if (uEToggleButton == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPressDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPressDown on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uEToggleButton.IsPressDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsChecked(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEToggleButton uEToggleButton = (CommonUnity3D.UGUIEditor.UI.UEToggleButton)luaObject;
		if (uEToggleButton == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChecked");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChecked on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uEToggleButton.IsChecked);
		return 1;
	}

	/// <summary>
	/// As in the other setters, the new value comes from slot 3, and slot 2 is not read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsChecked(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEToggleButton uEToggleButton = (CommonUnity3D.UGUIEditor.UI.UEToggleButton)luaObject;
		if (uEToggleButton == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChecked");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChecked on a nil value");
			}
		}
		// GetBoolean converts the Lua value in slot 3 into the checked state assigned to the
		// button.
		uEToggleButton.IsChecked = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
}
