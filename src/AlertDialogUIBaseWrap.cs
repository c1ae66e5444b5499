/*
 * Exposes AlertDialogUIBase to Lua as the library AlertDialogUIBase, registered with
 * CommonUnity3D.UGUIEditor.UIComponent as its base type. Lua cannot construct instances, because
 * New always raises an error, so scripts get dialogs from the static Create, then can subscribe a
 * close handler and call Close. The fields mRoot, Priority, Param and Key are reached through
 * paired getter and setter callbacks that take the instance from stack index 1 and, for setters,
 * the new value from index 3. Each callback returns the count of values it left on the stack.
 */
using System;
using UnityEngine;
using LuaInterface;
using CommonUnity3D.UGUIEditor.UI;

public class AlertDialogUIBaseWrap
{
	public AlertDialogUIBaseWrap()
	{
	}

	/// <summary>
	/// Cached Type pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(AlertDialogUIBase);

	public static void Register(IntPtr L)
	{
		LuaMethod[] functions = new LuaMethod[]
		{
			new LuaMethod("Create", Create),
			new LuaMethod("SubscribOnClose", SubscribOnClose),
			new LuaMethod("Close", Close),
			new LuaMethod("New", _CreateAlertDialogUIBase),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("mRoot", get_mRoot, set_mRoot),
			new LuaField("Priority", get_Priority, set_Priority),
			new LuaField("Param", get_Param, set_Param),
			new LuaField("Key", get_Key, set_Key),
		};

		LuaScriptMgr.RegisterLib(L, "AlertDialogUIBase", typeof(AlertDialogUIBase), functions, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAlertDialogUIBase(IntPtr L)
	{
		LuaDLL.luaL_error(L, "AlertDialogUIBase class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mRoot(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRoot on a nil value");
			}
		}

		// mRoot is pushed with PushObject, unlike Priority and Key, which use Push.
		LuaScriptMgr.PushObject(L, target.mRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Priority(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Priority");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Priority on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.Priority);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Param(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Param");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Param on a nil value");
			}
		}

		LuaScriptMgr.PushVarObject(L, target.Param);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Key(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Key");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Key on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.Key);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mRoot(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRoot on a nil value");
			}
		}

		// The value at index 3 is converted to HZRoot through GetNetObject and cast.
		target.mRoot = (HZRoot)LuaScriptMgr.GetNetObject(L, 3, typeof(HZRoot));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Priority(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Priority");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Priority on a nil value");
			}
		}

		// The Lua number is cast to int, which truncates toward zero: assigning 2.7 stores 2 and
		// -2.7 stores -2.
		target.Priority = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Param(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Param");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Param on a nil value");
			}
		}

		target.Param = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Key(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		AlertDialogUIBase target = (AlertDialogUIBase)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Key");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Key on a nil value");
			}
		}

		// Key is read with GetString, while Create reads its argument with GetLuaString.
		target.Key = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Create(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string param0 = LuaScriptMgr.GetLuaString(L, 1);
		AlertDialogUIBase o = AlertDialogUIBase.Create(param0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SubscribOnClose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AlertDialogUIBase obj = (AlertDialogUIBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialogUIBase");
		AlertDialog.AlertAction param0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			param0 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 2, typeof(AlertDialog.AlertAction));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Each call pushes its one argument with PushVarObject and invokes the captured Lua
			// function with one argument, using the L captured when SubscribOnClose ran.
			param0 = (param0_1)=>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushVarObject(L, param0_1);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		obj.SubscribOnClose(param0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AlertDialogUIBase obj = (AlertDialogUIBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialogUIBase");
		obj.Close();
		return 0;
	}
}
