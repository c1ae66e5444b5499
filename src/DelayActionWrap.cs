/*
 * Binds CommonUnity3D.UGUIAction.DelayAction to Lua under the name DelayAction, with ActionBase as
 * its base type. Lua can create instances with New, drive them through onStart, onUpdate and
 * IsEnd, and read GetActionType. Four fields are exposed. ACTIONTYPE and CurrentTime can only be
 * read, while Duration and UpdateCallBack can also be written. The UpdateCallBack setter is where
 * Lua state outlives a call, because it can keep a Lua function inside a C# delegate.
 */
using UnityEngine;
using System;
using LuaInterface;/// <summary>/// 延时Action/// </summary>
public class DelayActionWrap{
	private static Type classType = typeof(CommonUnity3D.UGUIAction.DelayAction);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("onUpdate", onUpdate),
			new LuaMethod("onStart", onStart),
			new LuaMethod("IsEnd", IsEnd),
			new LuaMethod("GetActionType", GetActionType),
			new LuaMethod("New", _CreateDelayAction),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter leaves ACTIONTYPE and CurrentTime read-only from Lua.
		LuaField[] fields = new LuaField[]{
			new LuaField("ACTIONTYPE", get_ACTIONTYPE, null),
			new LuaField("Duration", get_Duration, set_Duration),
			new LuaField("CurrentTime", get_CurrentTime, null),
			new LuaField("UpdateCallBack", get_UpdateCallBack, set_UpdateCallBack),
		};

		LuaScriptMgr.RegisterLib(L, "DelayAction", typeof(CommonUnity3D.UGUIAction.DelayAction), regs, fields, typeof(CommonUnity3D.UGUIAction.ActionBase));
	}

	/// <summary>
	/// Only the zero-argument form creates an instance; passing any argument raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDelayAction(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			CommonUnity3D.UGUIAction.DelayAction obj = new CommonUnity3D.UGUIAction.DelayAction();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIAction.DelayAction.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// ACTIONTYPE is read through the type, not an instance, so nothing is taken from the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ACTIONTYPE(IntPtr L) {
		LuaScriptMgr.Push(L, CommonUnity3D.UGUIAction.DelayAction.ACTIONTYPE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Duration(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Duration");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Duration);
		return 1;
	}

	/// <summary>
	/// Read-only. It uses the same missing-instance handling as the other getters, choosing the
	/// message by whether slot 1 is a table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentTime(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name CurrentTime");
			} else {
				LuaDLL.luaL_error(L, "attempt to index CurrentTime on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurrentTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateCallBack(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name UpdateCallBack");
			} else {
				LuaDLL.luaL_error(L, "attempt to index UpdateCallBack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.UpdateCallBack);
		return 1;
	}

	/// <summary>
	/// The Lua number in slot 3 is narrowed from double to float, so values are rounded to float
	/// precision.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Duration(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name Duration");
			} else {
				LuaDLL.luaL_error(L, "attempt to index Duration on a nil value");
			}
		}

		obj.Duration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// The instance is taken from slot 1 and the new handler from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateCallBack(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name UpdateCallBack");
			} else {
				LuaDLL.luaL_error(L, "attempt to index UpdateCallBack on a nil value");
			}
		}

		// A value other than a Lua function is converted straight to an ActionFinishHandler
		// through GetNetObject.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)  {
			obj.UpdateCallBack = (CommonUnity3D.UGUIAction.ActionBase.ActionFinishHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIAction.ActionBase.ActionFinishHandler));
		} else {
			// A Lua function is wrapped in a C# lambda of the handler type. The lambda captures
			// func and L, so the Lua function stays referenced for as long as the delegate is
			// stored.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.UpdateCallBack = (param0) => 
			{
				// Each invocation records the stack top, pushes the handler's single argument, and
				// calls with one argument. It then hands top back to EndPCall to close the call.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	/// <summary>
	/// Expects exactly three values: the instance, an IActionCompment, and a number narrowed to
	/// float before being passed on.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUpdate(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.DelayAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.onUpdate(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Expects exactly two values: the instance and one IActionCompment.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onStart(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.DelayAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		obj.onStart(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the bool returned by IsEnd as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnd(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.DelayAction");
		bool o = obj.IsEnd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the action type string from the instance. The ACTIONTYPE field is read separately
	/// through its own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionType(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIAction.DelayAction obj = (CommonUnity3D.UGUIAction.DelayAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.DelayAction");
		string o = obj.GetActionType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
