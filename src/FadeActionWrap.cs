/*
 * Exposes FadeAction to Lua scripts. Register builds a list of method callbacks and a list of
 * field getter/setter pairs, then hands both to LuaScriptMgr.RegisterLib under the name
 * FadeAction, with ActionBase as the base type. Each callback reads its arguments from the Lua
 * stack of L, calls or reads the matching FadeAction member, pushes any result and returns how
 * many values it pushed. Field getters and setters take the target object from stack slot 1, and
 * setters take the new value from slot 3.
 */
using System;
using LuaInterface;
using UnityEngine;

public class FadeActionWrap
{
	/// <summary>
	/// Type value handed back to Lua by GetClassType; it is set once when the class is initialised.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUIAction.FadeAction);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFadeAction(IntPtr L)
	{
		// Only the zero-argument form is accepted. Calling New with any argument reports a Lua
		// error instead of building an object.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIAction.FadeAction obj = new CommonUnity3D.UGUIAction.FadeAction();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIAction.FadeAction.New");
		}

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
		// Pushes a fixed string without reading any object, so ACTIONTYPE yields the same value
		// whatever is in slot 1.
		LuaScriptMgr.Push(L, "FadeAction");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)o;

		// A null target gets one of two messages. A Lua table in slot 1 means the field name was
		// not found on it; any other type means the script indexed nil or a value that is not a
		// FadeAction.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetAlpha");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetAlpha on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TargetAlpha);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Duration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetAlpha");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetAlpha on a nil value");
			}
		}

		// Slot 2 holds the field name, so the new value is read from slot 3 and narrowed from a
		// Lua number to float.
		obj.TargetAlpha = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
			}
		}

		obj.Duration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUpdate(IntPtr L)
	{
		// Exactly three values are expected: self in slot 1, an IActionCompment in slot 2 and a
		// number in slot 3, which is narrowed to float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.FadeAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.onUpdate(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.FadeAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		obj.onStart(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.FadeAction");
		// The bool result is pushed, so the callback returns 1 for one value left for Lua.
		bool o = obj.IsEnd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIAction.FadeAction obj = (CommonUnity3D.UGUIAction.FadeAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.FadeAction");
		string o = obj.GetActionType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("onUpdate", onUpdate),
			new LuaMethod("onStart", onStart),
			new LuaMethod("IsEnd", IsEnd),
			new LuaMethod("GetActionType", GetActionType),
			new LuaMethod("New", _CreateFadeAction),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ACTIONTYPE", get_ACTIONTYPE, null),
			new LuaField("TargetAlpha", get_TargetAlpha, set_TargetAlpha),
			new LuaField("Duration", get_Duration, set_Duration),
		};

		// ACTIONTYPE is registered with a null setter, so only TargetAlpha and Duration are given
		// a write path from Lua.
		LuaScriptMgr.RegisterLib(L, "FadeAction", typeof(CommonUnity3D.UGUIAction.FadeAction), regs, fields, typeof(CommonUnity3D.UGUIAction.ActionBase));
	}
}
