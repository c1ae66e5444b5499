/*
 * Exposes MoveAction to Lua scripts as the library "MoveAction". Register builds a table of
 * callable methods and a table of properties, and hands both to LuaScriptMgr.RegisterLib. Each
 * property pairs a getter callback with either a setter callback or null, and null makes it
 * read-only. Every callback follows the same protocol: it reads its inputs from the Lua stack by
 * position, calls into the MoveAction instance, pushes any results and returns how many values it
 * pushed. Property callbacks find the instance at stack slot 1, and setters find the new value at
 * slot 3.
 */
using System;
using LuaInterface;
using CommonUnity3D.UGUIAction;
using UnityEngine;
using UnityEngine.UI;

public class MoveActionWrap
{
	/// <summary>
	/// Pushed by GetClassType; being static, it is shared by every Lua state that registers this
	/// wrapper.
	/// </summary>
	private static System.Type classType = typeof(CommonUnity3D.UGUIAction.MoveAction);

	public static void Register(System.IntPtr L)
	{

		// These strings are the keys Lua code uses; "New" maps to the constructor wrapper rather
		// than to a MoveAction method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("onUpdate", onUpdate),
			new LuaMethod("onStart", onStart),
			new LuaMethod("IsEnd", IsEnd),
			new LuaMethod("GetActionType", GetActionType),
			new LuaMethod("New", _CreateMoveAction),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("ACTIONTYPE", get_ACTIONTYPE, null),
			new LuaField("TargetX", get_TargetX, set_TargetX),
			new LuaField("TargetY", get_TargetY, set_TargetY),
			new LuaField("Duration", get_Duration, set_Duration),
		};

		// Registers the library under the name "MoveAction" and passes ActionBase as its base
		// type, alongside the method and property arrays built above.
		LuaScriptMgr.RegisterLib(L, "MoveAction", typeof(CommonUnity3D.UGUIAction.MoveAction), regs, fields, typeof(CommonUnity3D.UGUIAction.ActionBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMoveAction(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed: MoveAction.New() succeeds, while
		// MoveAction.New(1) falls through to the error below.
		if (count == 0)
		{
			CommonUnity3D.UGUIAction.MoveAction obj = new CommonUnity3D.UGUIAction.MoveAction();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIAction.MoveAction.New");
		// Zero results are returned; the error raised above reports the bad call to the Lua
		// caller.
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
		// Pushes a literal string instead of reading an instance, so the value is the same whether
		// it is read from the class or from an object.
		LuaScriptMgr.Push(L, "MoveAction");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)o;

		// A null here means slot 1 held no MoveAction. The Lua type of that slot picks the
		// message: a table gets the unknown-member text, and any other type gets the nil-index
		// text.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TargetX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TargetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetY on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TargetY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)o;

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
	static int set_TargetX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetX on a nil value");
			}
		}

		// Slot 2 is not read; the assigned value sits at slot 3. The number from GetNumber is cast
		// to float, so a value such as 0.1 is stored at float precision.
		obj.TargetX = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TargetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetY on a nil value");
			}
		}

		obj.TargetY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)o;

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
		// The count includes the receiver: self, the IActionCompment and the float make three, and
		// any other count is rejected.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// The receiver comes from slot 1 through GetNetObjectSelf, and the component comes from
		// slot 2, checked against IActionCompment.
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.MoveAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.onUpdate(arg0, arg1);
		// onUpdate gives Lua nothing back, so no values are reported.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int onStart(IntPtr L)
	{
		// Two arguments: the receiver plus the IActionCompment that onStart receives.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.MoveAction");
		CommonUnity3D.UGUIAction.IActionCompment arg0 = (CommonUnity3D.UGUIAction.IActionCompment)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IActionCompment));
		obj.onStart(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.MoveAction");
		// IsEnd's bool becomes the single Lua result.
		bool o = obj.IsEnd();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActionType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the ACTIONTYPE property, this calls the instance's own GetActionType, so it needs
		// a MoveAction receiver at slot 1.
		CommonUnity3D.UGUIAction.MoveAction obj = (CommonUnity3D.UGUIAction.MoveAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIAction.MoveAction");
		string o = obj.GetActionType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
