/*
 * Exposes the ScaleAction class to Lua scripts. Register builds a method table and a field table
 * of static callbacks and hands them to LuaScriptMgr.RegisterLib under the Lua name "ScaleAction",
 * with ActionBase given as the base type. Each callback reads its arguments from the Lua stack by
 * position, with slot 1 holding the target object wherever one is needed. It then calls or changes
 * the C# object and returns how many values it pushed back to Lua.
 */
using System;
using LuaInterface;

public class ScaleActionWrap
{
	public ScaleActionWrap() {

	}

	/// <summary>
	/// Cached once for the class so that GetClassType can push the same Type object on every call.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUIAction.ScaleAction);

	public static void Register(IntPtr L)
	{
		// Lua-visible method names mapped to callbacks; Lua calls "New" to reach
		// _CreateScaleAction.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("onUpdate", onUpdate),
			new LuaMethod("onStart", onStart),
			new LuaMethod("IsEnd", IsEnd),
			new LuaMethod("GetActionType", GetActionType),
			new LuaMethod("New", _CreateScaleAction),
			new LuaMethod("GetClassType", GetClassType),
		};

		// ACTIONTYPE has a getter but a null setter, so this table gives Lua no way to assign it;
		// the other three fields can be read and written.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ACTIONTYPE", get_ACTIONTYPE, null),
			new LuaField("ScaleX", get_ScaleX, set_ScaleX),
			new LuaField("ScaleY", get_ScaleY, set_ScaleY),
			new LuaField("Duration", get_Duration, set_Duration),
		};

		// Passing ActionBase as the base type links the Lua-side ScaleAction to the ActionBase
		// registration.
		LuaScriptMgr.RegisterLib(L, "ScaleAction", typeof(CommonUnity3D.UGUIAction.ScaleAction), regs, fields, typeof(CommonUnity3D.UGUIAction.ActionBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateScaleAction(IntPtr L)
	{
		// Only a call with no arguments creates an instance; any argument count above zero falls
		// through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIAction.ScaleAction obj = new CommonUnity3D.UGUIAction.ScaleAction();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Reports the bad call back to Lua as a Lua error naming the method.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIAction.ScaleAction.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACTIONTYPE(IntPtr L)
	{
		// Returns a fixed string without reading any object, so it answers the same for every
		// instance.
		LuaScriptMgr.Push(L, "ScaleAction");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScaleX(IntPtr L)
	{
		// The object being indexed sits in slot 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)o;

		// A missing object gets one of two messages: a Lua table gets "unknown member", and any
		// other value gets the nil-index message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScaleX");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleX on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ScaleX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScaleY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScaleY");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleY on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ScaleY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Duration");
			else
				LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Duration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScaleX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScaleX");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleX on a nil value");
		}

		// The new value is read from slot 3, after the object and the key, and narrowed from Lua's
		// number to float before it is stored.
		obj.ScaleX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScaleY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScaleY");
			else
				LuaDLL.luaL_error(L, "attempt to index ScaleY on a nil value");
		}

		// Same pattern as set_ScaleX: slot 3 holds the number, which is narrowed to float.
		obj.ScaleY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Duration");
			else
				LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
		}

		// Same pattern again: slot 3 holds the number, which is narrowed to float and stored as
		// the duration.
		obj.Duration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUpdate(IntPtr L)
	{
		// Requires exactly three stack values: the action, the component it acts on and a float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Slot 1 must be a ScaleAction; the type name passed here is for the check's error
		// message.
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ScaleAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.onUpdate(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onStart(IntPtr L)
	{
		// Requires exactly two stack values: the action and its component.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ScaleAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		obj.onStart(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ScaleAction");
		// The C# bool result is pushed back as a single Lua boolean, so the return count is 1.
		bool o = obj.IsEnd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIAction.ScaleAction obj = (CommonUnity3D.UGUIAction.ScaleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ScaleAction");
		// Calls through the instance and pushes the returned string, unlike the ACTIONTYPE field,
		// which pushes its fixed value.
		string o = obj.GetActionType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
