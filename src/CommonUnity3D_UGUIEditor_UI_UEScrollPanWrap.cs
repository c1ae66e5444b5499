/*
 * Exposes UEScrollPan to Lua: one method, SetScrollBar, plus a parameterless constructor, a type
 * accessor and five properties, all registered with UIComponent as the final type argument. Four
 * properties are read-only because their field entries carry a null setter, which leaves
 * ShowSlider as the only writable one. Every property callback takes the instance from slot 1 and
 * raises a Lua error when it is missing. SetScrollBar instead relies on GetNetObjectSelf and an
 * up-front argument-count check.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UEScrollPanWrap
{
	public CommonUnity3D_UGUIEditor_UI_UEScrollPanWrap() { }

	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UEScrollPan);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetScrollBar", SetScrollBar),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UEScrollPan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The names here are the keys Lua code uses; each one pairs a getter with either a setter
		// or null.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ContainerPanel", get_ContainerPanel, null),
			new LuaField("Scrollable", get_Scrollable, null),
			new LuaField("ScrollRect2D", get_ScrollRect2D, null),
			new LuaField("ShowSlider", get_ShowSlider, set_ShowSlider),
			new LuaField("ViewRect2D", get_ViewRect2D, null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UEScrollPan", typeof(CommonUnity3D.UGUIEditor.UI.UEScrollPan), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UEScrollPan(IntPtr L)
	{
		// Only a call with no arguments is accepted; New(x) for any x raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = new CommonUnity3D.UGUIEditor.UI.UEScrollPan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UEScrollPan.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ContainerPanel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = (CommonUnity3D.UGUIEditor.UI.UEScrollPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ContainerPanel");
			else
				LuaDLL.luaL_error(L, "attempt to index ContainerPanel on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.ContainerPanel);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Scrollable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = (CommonUnity3D.UGUIEditor.UI.UEScrollPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Scrollable");
			else
				LuaDLL.luaL_error(L, "attempt to index Scrollable on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.Scrollable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ScrollRect2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = (CommonUnity3D.UGUIEditor.UI.UEScrollPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScrollRect2D");
			else
				LuaDLL.luaL_error(L, "attempt to index ScrollRect2D on a nil value");
		}

		// ScrollRect2D and ViewRect2D are pushed with PushValue, whereas ContainerPanel and
		// Scrollable use PushObject and ShowSlider uses Push. Changing a property's type may
		// therefore need a different push call.
		LuaScriptMgr.PushValue(L, obj.ScrollRect2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShowSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = (CommonUnity3D.UGUIEditor.UI.UEScrollPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowSlider");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowSlider on a nil value");
		}

		// ShowSlider is pushed with the plain Push overload, and its setter reads the value back
		// with GetBoolean.
		LuaScriptMgr.Push(L, obj.ShowSlider);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ViewRect2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = (CommonUnity3D.UGUIEditor.UI.UEScrollPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ViewRect2D");
			else
				LuaDLL.luaL_error(L, "attempt to index ViewRect2D on a nil value");
		}

		LuaScriptMgr.PushValue(L, obj.ViewRect2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShowSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = (CommonUnity3D.UGUIEditor.UI.UEScrollPan)o;

		// This is the same guard the getters use: a table in slot 1 reports an unknown member and
		// anything else reports a nil index. The Lua error stops the call before the assignment.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowSlider");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowSlider on a nil value");
		}

		// The new value is read from slot 3, after the instance in slot 1.
		obj.ShowSlider = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetScrollBar(IntPtr L)
	{
		// Three slots are expected: the instance and two UILayout objects. For example,
		// pan:SetScrollBar(a, b) gives a count of 3, while pan.SetScrollBar(a, b) gives 2 and
		// fails the check.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UI.UEScrollPan obj = (CommonUnity3D.UGUIEditor.UI.UEScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.UEScrollPan");
		CommonUnity3D.UGUIEditor.UILayout arg0 = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIEditor.UILayout));
		CommonUnity3D.UGUIEditor.UILayout arg1 = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UILayout));
		// The layout from slot 2 and the one from slot 3 are passed in that order, so swapping the
		// Lua arguments swaps them here.
		obj.SetScrollBar(arg0, arg1);
		return 0;
	}
}
