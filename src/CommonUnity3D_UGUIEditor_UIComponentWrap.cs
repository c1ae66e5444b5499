/*
 * Lets Lua scripts create and use CommonUnity3D.UGUIEditor.UIComponent objects through
 * LuaScriptMgr. Register hands the Lua state a method table and a field table, and names
 * DisplayNode as the base type. Each entry is a LuaCSFunction: it reads its arguments from the Lua
 * stack, calls the component, pushes any results and returns how many it pushed. Field getters
 * take the component from stack slot 1, and setters take the component from slot 1 and the new
 * value from slot 3. Handler setters either store a .NET delegate or wrap a Lua function in a
 * closure that calls back into Lua when the component fires.
 */
using System;
using LuaInterface;
using CommonUnity3D.UGUI;

public class CommonUnity3D_UGUIEditor_UIComponentWrap
{
	public CommonUnity3D_UGUIEditor_UIComponentWrap() {}

	/// <summary>
	/// Cached once per type load; GetClassType pushes this same Type object instead of calling
	/// typeof on every call.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UIComponent);

	/// <summary>
	/// The string in each entry is the key Lua code uses, and it is bound to the static wrapper
	/// beside it. Renaming a wrapper method only needs this table updated, but changing a string
	/// changes the Lua-visible API.
	/// </summary>
	public static void Register(IntPtr L) {
		// "New" is bound to the constructor wrapper, so Lua builds an instance with
		// UIComponent.New(name) rather than by calling the type.
		var methods = new LuaMethod[] {
			new LuaMethod("Clone", Clone),
			new LuaMethod("FindChildByEditName", FindChildByEditName),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UIComponent),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter. A null setter makes the field read-only from
		// Lua, which holds for Editor, EditName, EditType, Graphics, MetaData and IsLongClick.
		var fields = new LuaField[] {
			new LuaField("mPressDownSec", get_mPressDownSec, set_mPressDownSec),
			new LuaField("event_LongPoniterDown", get_event_LongPoniterDown, set_event_LongPoniterDown),
			new LuaField("event_LongPoniterDownStep", get_event_LongPoniterDownStep, set_event_LongPoniterDownStep),
			new LuaField("event_LongPoniterClick", get_event_LongPoniterClick, set_event_LongPoniterClick),
			new LuaField("Editor", get_Editor, null),
			new LuaField("EditName", get_EditName, null),
			new LuaField("EditType", get_EditType, null),
			new LuaField("Graphics", get_Graphics, null),
			new LuaField("MetaData", get_MetaData, null),
			new LuaField("Layout", get_Layout, set_Layout),
			new LuaField("Disable", get_Disable, set_Disable),
			new LuaField("LayoutDisable", get_LayoutDisable, set_LayoutDisable),
			new LuaField("IsLongClick", get_IsLongClick, null),
			new LuaField("LongPressSecond", get_LongPressSecond, set_LongPressSecond),
		};

		// DisplayNode is passed as the base type. It is also the static type that Clone returns to
		// Lua.
		LuaScriptMgr.RegisterLib(L, "UIComponent", typeof(CommonUnity3D.UGUIEditor.UIComponent), methods, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UIComponent(IntPtr L) {
		// lua_gettop is the number of values on the stack, which here equals the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form is accepted. UIComponent.New("btn") gives count 1 and builds
		// a component, while New() or New("btn", true) falls through to the error below.
		if (count == 1)
		{
			// Slot 1 is read as a string and passed straight to the UIComponent constructor.
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUIEditor.UIComponent obj = new CommonUnity3D.UGUIEditor.UIComponent(arg0);
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the new component, was pushed.
			return 1;
		}
		// Any other argument count raises a Lua error naming this method, and no object is
		// created.
		return LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UIComponent.New");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type itself, not an instance, so Lua code can pass it to APIs that expect a
		// System.Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_mPressDownSec(IntPtr L) {
		// The receiver is always at slot 1. The direct cast throws if slot 1 holds some other .NET
		// type; the null check below only covers the case where nothing resolves to an object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		// A null receiver is split into two messages. A plain Lua table at slot 1 means the key is
		// missing from that table, and anything else is reported as indexing a nil value.
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mPressDownSec");
			else
				return LuaDLL.luaL_error(L, "attempt to index mPressDownSec on a nil value");
		}

		// mPressDownSec is pushed as a Lua number.
		LuaScriptMgr.Push(L, obj.mPressDownSec);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_LongPoniterDown(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name event_LongPoniterDown");
			else
				return LuaDLL.luaL_error(L, "attempt to index event_LongPoniterDown on a nil value");
		}

		// The cast to Delegate selects the Push overload for delegates. If no handler is assigned,
		// the field's current value, possibly null, is what reaches Lua.
		LuaScriptMgr.Push(L, (Delegate)obj.event_LongPoniterDown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_LongPoniterDownStep(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name event_LongPoniterDownStep");
			else
				return LuaDLL.luaL_error(L, "attempt to index event_LongPoniterDownStep on a nil value");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.event_LongPoniterDownStep);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_LongPoniterClick(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name event_LongPoniterClick");
			else
				return LuaDLL.luaL_error(L, "attempt to index event_LongPoniterClick on a nil value");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.event_LongPoniterClick);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Editor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Editor");
			else
				return LuaDLL.luaL_error(L, "attempt to index Editor on a nil value");
		}

		// Editor is a reference object, so PushObject is used and Lua receives a wrapped .NET
		// object rather than a copied value.
		LuaScriptMgr.PushObject(L, obj.Editor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EditName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name EditName");
			else
				return LuaDLL.luaL_error(L, "attempt to index EditName on a nil value");
		}

		// EditName is pushed through the plain Push overload for its own type.
		LuaScriptMgr.Push(L, obj.EditName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EditType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name EditType");
			else
				return LuaDLL.luaL_error(L, "attempt to index EditType on a nil value");
		}

		// EditType is read-only from Lua; it has no setter in the field table.
		LuaScriptMgr.Push(L, obj.EditType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Graphics(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Graphics");
			else
				return LuaDLL.luaL_error(L, "attempt to index Graphics on a nil value");
		}

		// The cast to UnityEngine.Object picks the Unity-object Push overload for the Graphics
		// value.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.Graphics);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MetaData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name MetaData");
			else
				return LuaDLL.luaL_error(L, "attempt to index MetaData on a nil value");
		}

		// MetaData goes out through PushObject, like Editor and Layout.
		LuaScriptMgr.PushObject(L, obj.MetaData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Layout(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Layout");
			else
				return LuaDLL.luaL_error(L, "attempt to index Layout on a nil value");
		}

		// Layout is pushed as an object; set_Layout reads it back as a UILayout.
		LuaScriptMgr.PushObject(L, obj.Layout);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Disable(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Disable");
			else
				return LuaDLL.luaL_error(L, "attempt to index Disable on a nil value");
		}

		// Disable is pushed as a Lua boolean and written back by set_Disable through GetBoolean.
		LuaScriptMgr.Push(L, obj.Disable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LayoutDisable(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name LayoutDisable");
			else
				return LuaDLL.luaL_error(L, "attempt to index LayoutDisable on a nil value");
		}

		// LayoutDisable is pushed through PushObject, the same way as Layout, and
		// set_LayoutDisable reads it back as a UILayout.
		LuaScriptMgr.PushObject(L, obj.LayoutDisable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLongClick(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name IsLongClick");
			else
				return LuaDLL.luaL_error(L, "attempt to index IsLongClick on a nil value");
		}

		// IsLongClick has no setter, so Lua can only read it.
		LuaScriptMgr.Push(L, obj.IsLongClick);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LongPressSecond(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name LongPressSecond");
			else
				return LuaDLL.luaL_error(L, "attempt to index LongPressSecond on a nil value");
		}

		// LongPressSecond is pushed as a number; set_LongPressSecond narrows the incoming value to
		// Single.
		LuaScriptMgr.Push(L, obj.LongPressSecond);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mPressDownSec(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name mPressDownSec");
			else
				return LuaDLL.luaL_error(L, "attempt to index mPressDownSec on a nil value");
		}

		// Slot 3 holds the assigned value. GetNumber yields a Lua number that is narrowed to
		// Single, so for example 0.1 is stored as the nearest float rather than the exact double.
		obj.mPressDownSec = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_LongPoniterDown(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name event_LongPoniterDown");
			else
				return LuaDLL.luaL_error(L, "attempt to index event_LongPoniterDown on a nil value");
		}

		// The assigned value's Lua type decides how it is stored: a Lua function is wrapped, and
		// anything else must convert to a LongPressHandle delegate.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // This branch covers a LongPressHandle created on the .NET side and passed through
			 // Lua; GetNetObject does the conversion to that delegate type.
			 obj.event_LongPoniterDown = (CommonUnity3D.UGUIEditor.UIComponent.LongPressHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UIComponent.LongPressHandle));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Assignment replaces any earlier handler rather than adding to it. The closure
			// captures func and the state pointer L from this call, so the Lua function is called
			// on that state whenever the component raises the event.
			obj.event_LongPoniterDown = (DisplayNode param0, Single param1) =>
			{
				// BeginPCall returns the stack top before the call. The DisplayNode and the float
				// are pushed after it as the two arguments.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				// The 2 is the argument count, matching the two values pushed above. Pushing more
				// or fewer values without changing this count would shift the arguments the Lua
				// function receives.
				func.PCall(top, 2);
				// EndPCall with the saved top restores the stack after the call.
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_LongPoniterDownStep(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name event_LongPoniterDownStep");
			else
				return LuaDLL.luaL_error(L, "attempt to index event_LongPoniterDownStep on a nil value");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.event_LongPoniterDownStep = (CommonUnity3D.UGUIEditor.UIComponent.LongPressHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UIComponent.LongPressHandle));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same wrapping as event_LongPoniterDown: the Lua function receives the DisplayNode
			// first and the float second.
			obj.event_LongPoniterDownStep = (DisplayNode param0, Single param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_LongPoniterClick(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name event_LongPoniterClick");
			else
				return LuaDLL.luaL_error(L, "attempt to index event_LongPoniterClick on a nil value");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.event_LongPoniterClick = (CommonUnity3D.UGUIEditor.UIComponent.LongPressHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UIComponent.LongPressHandle));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same wrapping again, for the long-press click handler; each setter keeps its own
			// func capture.
			obj.event_LongPoniterClick = (DisplayNode param0, Single param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Layout(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Layout");
			else
				return LuaDLL.luaL_error(L, "attempt to index Layout on a nil value");
		}

		// The value in slot 3 is converted to UILayout by GetNetObject before it is stored in
		// Layout.
		obj.Layout = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UILayout));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Disable(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Disable");
			else
				return LuaDLL.luaL_error(L, "attempt to index Disable on a nil value");
		}

		// GetBoolean reads slot 3 as the new Disable value.
		obj.Disable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LayoutDisable(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name LayoutDisable");
			else
				return LuaDLL.luaL_error(L, "attempt to index LayoutDisable on a nil value");
		}

		// Unlike its getter, this setter goes through GetNetObject with the UILayout type.
		obj.LayoutDisable = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UILayout));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LongPressSecond(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name LongPressSecond");
			else
				return LuaDLL.luaL_error(L, "attempt to index LongPressSecond on a nil value");
		}

		// Same narrowing to Single as mPressDownSec.
		obj.LongPressSecond = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clone(IntPtr L) {
		// Clone takes only its receiver, so Lua calls it with the colon form, comp:Clone().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf takes the receiver from slot 1; the type-name string identifies
		// UIComponent as the expected receiver type.
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIComponent");
		// The copy is typed as DisplayNode, and that is the object pushed back to Lua.
		CommonUnity3D.UGUI.DisplayNode o = obj.Clone();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FindChildByEditName(IntPtr L) {
		// Exactly three arguments are required: the receiver, a name string and a boolean, as in
		// comp:FindChildByEditName("title", true).
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIComponent obj = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIComponent");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The string and the boolean are passed through unchanged; the wrapper adds no lookup
		// logic of its own.
		CommonUnity3D.UGUIEditor.UIComponent o = obj.FindChildByEditName(arg0,arg1);
		// Whatever FindChildByEditName returns is pushed as the single result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
