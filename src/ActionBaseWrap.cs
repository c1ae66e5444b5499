/*
 * Exposes ActionBase to Lua: Register builds a table of method callbacks and a table of field
 * getter/setter callbacks and passes them to LuaScriptMgr.RegisterLib under the name ActionBase,
 * with object as the base type. Each callback reads its arguments from the Lua stack of L, calls
 * the matching ActionBase member, pushes any result and returns how many values it pushed.
 * Instance callbacks take the target from stack index 1, and field setters take the new value from
 * index 3. Register has to run on a state before Lua code can use these names.
 */
using System;
using UnityEngine;
using LuaInterface;
using CommonUnity3D.UGUIAction;

public class ActionBaseWrap
{
	public ActionBaseWrap()
	{
	}

	/// <summary>
	/// Cached Type that GetClassType pushes; the same object is returned on every call.
	/// </summary>
	static Type classType = typeof(ActionBase);

	/// <summary>
	/// Each LuaMethod pairs a Lua-visible name with a static callback below; "New" is bound to
	/// _CreateActionBase, so Lua builds instances with ActionBase.New().
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] functions = new LuaMethod[]
		{
			new LuaMethod("onUpdate", onUpdate),
			new LuaMethod("onStart", onStart),
			new LuaMethod("onStop", onStop),
			new LuaMethod("IsEnd", IsEnd),
			new LuaMethod("GetActionType", GetActionType),
			new LuaMethod("New", _CreateActionBase),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ActionFinishCallBack", get_ActionFinishCallBack, set_ActionFinishCallBack),
			new LuaField("ActionEaseType", get_ActionEaseType, set_ActionEaseType),
		};

		LuaScriptMgr.RegisterLib(L, "ActionBase", typeof(ActionBase), functions, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateActionBase(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ActionBase obj = new ActionBase();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIAction.ActionBase.New");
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
	static int get_ActionFinishCallBack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActionBase target = (ActionBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActionFinishCallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActionFinishCallBack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ActionFinishCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActionEaseType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActionBase target = (ActionBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActionEaseType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActionEaseType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.ActionEaseType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActionFinishCallBack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActionBase target = (ActionBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActionFinishCallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActionFinishCallBack on a nil value");
			}
		}

		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 target.ActionFinishCallBack = (ActionBase.ActionFinishHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(ActionBase.ActionFinishHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda keeps func and the L from this setter call; each invocation pushes its
			// one argument as an object and calls the Lua function with one argument, bracketed by
			// BeginPCall and EndPCall with the saved top.
			target.ActionFinishCallBack = (param0)=>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActionEaseType(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ActionBase target = (ActionBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActionEaseType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActionEaseType on a nil value");
			}
		}

		// Unlike the callback setter, there is no Lua-function branch; the value is converted as
		// an EaseType object and cast.
		target.ActionEaseType = (EaseType)LuaScriptMgr.GetNetObject(L, 3, typeof(EaseType));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ActionBase obj = (ActionBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ActionBase");
		IActionCompment param0 = (IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(IActionCompment));
		float param1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.onUpdate(param0, param1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ActionBase obj = (ActionBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ActionBase");
		IActionCompment param0 = (IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(IActionCompment));
		obj.onStart(param0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onStop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ActionBase obj = (ActionBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ActionBase");
		IActionCompment param0 = (IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(IActionCompment));
		bool param1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.onStop(param0, param1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActionBase obj = (ActionBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ActionBase");
		bool o = obj.IsEnd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ActionBase obj = (ActionBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.ActionBase");
		string o = obj.GetActionType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
