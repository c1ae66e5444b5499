/*
 * Lets Lua scripts read and write three members of a DefaultTalkController component and call its
 * OnInspectorGUI and ShouldSend methods. Register publishes the callbacks under the name
 * DefaultTalkController with MonoBehaviour as the base, and wires __eq for comparisons. Property
 * callbacks find the instance in stack slot 1 and, for setters, the new value in slot 3. Method
 * callbacks take the instance as their first argument. New always fails, so Lua works only with
 * instances obtained elsewhere.
 */
using UnityEngine;
using System;
using LuaInterface;
using System.Collections.Generic;/// <summary>/// 快捷对话控制/// </summary>
public class DefaultTalkControllerWrap{
	private static Type classType = typeof(DefaultTalkController);

	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("OnInspectorGUI", OnInspectorGUI),
			new LuaMethod("ShouldSend", ShouldSend),
			new LuaMethod("New", _CreateDefaultTalkController),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]{
			new LuaField("TriggerKey", get_TriggerKey, set_TriggerKey),
			new LuaField("ToggleMode", get_ToggleMode, set_ToggleMode),
			new LuaField("IsStart", get_IsStart, set_IsStart),
		};

		LuaScriptMgr.RegisterLib(L, "DefaultTalkController", typeof(DefaultTalkController), regs, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// No constructor is offered: every call raises a Lua error, whatever its arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDefaultTalkController(IntPtr L) {
		LuaDLL.luaL_error(L, "DefaultTalkController class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// When slot 1 yields no instance, the error text separates a Lua table from any other value. A
	/// missing member on a table therefore reads as an unknown name rather than a nil index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerKey(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DefaultTalkController obj = (DefaultTalkController)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TriggerKey");
			} else {
				LuaDLL.luaL_error(L, "attempt to index TriggerKey on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TriggerKey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ToggleMode(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DefaultTalkController obj = (DefaultTalkController)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ToggleMode");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ToggleMode on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ToggleMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsStart(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DefaultTalkController obj = (DefaultTalkController)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsStart");
			} else {
				LuaDLL.luaL_error(L, "attempt to index IsStart on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsStart);
		return 1;
	}

	/// <summary>
	/// GetNetObject returns the key as a boxed value. It is unboxed as int and converted to
	/// KeyCode, so the enum's numeric value is what gets stored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerKey(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DefaultTalkController obj = (DefaultTalkController)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name TriggerKey");
			} else {
				LuaDLL.luaL_error(L, "attempt to index TriggerKey on a nil value");
			}
		}

		obj.TriggerKey = (UnityEngine.KeyCode)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.KeyCode));
		return 0;
	}

	/// <summary>
	/// Lua numbers arrive as double, and the cast to int truncates toward zero; for example, 2.9
	/// stores 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ToggleMode(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DefaultTalkController obj = (DefaultTalkController)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name ToggleMode");
			} else {
				LuaDLL.luaL_error(L, "attempt to index ToggleMode on a nil value");
			}
		}

		obj.ToggleMode = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// The new flag is read from slot 3 through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsStart(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DefaultTalkController obj = (DefaultTalkController)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name IsStart");
			} else {
				LuaDLL.luaL_error(L, "attempt to index IsStart on a nil value");
			}
		}

		obj.IsStart = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Only the instance itself is allowed as an argument. GetUnityObjectSelf fetches it from slot
	/// 1, passing the class name along.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInspectorGUI(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		DefaultTalkController obj = (DefaultTalkController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DefaultTalkController");
		obj.OnInspectorGUI();
		return 0;
	}

	/// <summary>
	/// Also takes only the instance, and pushes the bool from ShouldSend as its single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShouldSend(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		DefaultTalkController obj = (DefaultTalkController)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DefaultTalkController");
		bool o = obj.ShouldSend();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are cast to UnityEngine.Object, so the comparison goes through Unity's
	/// overloaded ==. Under that operator, a destroyed object compares equal to null.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
