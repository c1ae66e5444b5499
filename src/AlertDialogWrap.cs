/*
 * Exposes the AlertDialog class to Lua scripts through the LuaInterface bridge. Register builds a
 * table of method callbacks and read-only priority constants and hands it to
 * LuaScriptMgr.RegisterLib under the name "AlertDialog". Each callback reads its arguments from
 * the Lua stack of state L, converts them to .NET types, calls the matching AlertDialog member and
 * pushes any result back. Overloads are chosen only by how many values are on the stack, and any
 * Lua function passed as a callback is wrapped in an AlertDialog.AlertAction delegate that calls
 * back into Lua.
 */
using System;
using LuaInterface;

public class AlertDialogWrap
{
	public AlertDialogWrap()
	{
	}

	/// <summary>
	/// Pushed by GetClassType so Lua code can obtain the System.Type of the wrapped class.
	/// </summary>
	static Type classType = typeof(AlertDialog);

	public static void Register(IntPtr L)
	{
		// Each entry maps the name Lua sees to the static callback that handles it; "New" maps to
		// _CreateAlertDialog rather than to a method of the same name.
		LuaMethod[] reg = new LuaMethod[]
		{
			new LuaMethod("ShowAlertDialog", ShowAlertDialog),
			new LuaMethod("ShowAlertDialogWithCloseBtn", ShowAlertDialogWithCloseBtn),
			new LuaMethod("ShowAlertDialogTime", ShowAlertDialogTime),
			new LuaMethod("IsDialogExist", IsDialogExist),
			new LuaMethod("GetPriorityDialogCount", GetPriorityDialogCount),
			new LuaMethod("CloseDialog", CloseDialog),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateAlertDialog),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every constant has a getter and a null setter, so Lua can read these values but has no
		// callback to assign them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("PRIORITY_NORMAL", get_PRIORITY_NORMAL, null),
			new LuaField("PRIORITY_FRIEND", get_PRIORITY_FRIEND, null),
			new LuaField("PRIORITY_TEAM", get_PRIORITY_TEAM, null),
			new LuaField("PRIORITY_RELIVE", get_PRIORITY_RELIVE, null),
			new LuaField("PRIORITY_SYSTEM", get_PRIORITY_SYSTEM, null),
		};

		// typeof(object) is passed as the base type, so this wrapper is registered with no wrapped
		// parent class.
		LuaScriptMgr.RegisterLib(L, "AlertDialog", typeof(AlertDialog), reg, fields, typeof(object));
	}

	/// <summary>
	/// Constructor entry point for AlertDialog.New(); only the parameterless form is accepted. Any
	/// argument count other than zero reaches luaL_error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAlertDialog(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			AlertDialog obj = new AlertDialog();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AlertDialog.New");
		}

		return 0;
	}

	/// <summary>
	/// Returns one value, the cached Type object from classType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The five priority getters share one pattern: push the current value of the AlertDialog
	/// constant and report one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PRIORITY_NORMAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, AlertDialog.PRIORITY_NORMAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PRIORITY_FRIEND(IntPtr L)
	{
		LuaScriptMgr.Push(L, AlertDialog.PRIORITY_FRIEND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PRIORITY_TEAM(IntPtr L)
	{
		LuaScriptMgr.Push(L, AlertDialog.PRIORITY_TEAM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PRIORITY_RELIVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, AlertDialog.PRIORITY_RELIVE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PRIORITY_SYSTEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, AlertDialog.PRIORITY_SYSTEM);
		return 1;
	}

	/// <summary>
	/// Picks an AlertDialog.ShowAlertDialog overload by stack size, where slot 1 is always the
	/// dialog object itself because Lua calls it with colon syntax. For example
	/// dialog:ShowAlertDialog(p, "a", "b", data, fn) puts 6 values on the stack and takes the
	/// 6-value branch. Every branch pushes the string the overload returns. Counts 4, 6, 7, 8 and 9
	/// are handled; any other count raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAlertDialog(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// This form takes an AlertDialogUIBase object, an int and an arbitrary value, and no
		// callback.
		if (count == 4)
		{
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			AlertDialogUIBase arg0 = (AlertDialogUIBase)LuaScriptMgr.GetNetObject(L, 2, typeof(AlertDialogUIBase));
			// Lua numbers arrive as doubles and are truncated to int by the cast, so 2.9 becomes
			// 2.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			string o = obj.ShowAlertDialog(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			// Six values: self, an int, two strings, an arbitrary value and one callback in slot
			// 6.
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			object arg3 = LuaScriptMgr.GetVarObject(L, 5);
			// The callback slot is accepted in two forms: a Lua function, which gets wrapped, or
			// anything else, which is fetched as a .NET object and cast to AlertAction.
			AlertDialog.AlertAction arg4 = null;
			LuaTypes funcType5 = LuaDLL.lua_type(L, 6);

			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				arg4 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 6, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				// The wrapper closes over func and over the state pointer L from this call, so
				// invoking the delegate later re-enters Lua with one argument, param0, pushed as a
				// variant object.
				arg4 = (param0) =>
				{
					// BeginPCall returns the stack top used as the base for the call; PCall runs
					// the function with 1 argument and EndPCall restores the stack to that base,
					// so repeated invocations leave the stack balanced.
					int top1 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top1, 1);
					func.EndPCall(top1);
				};
			}

			string o = obj.ShowAlertDialog(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 7)
		{
			// Seven values differ from six by one extra string in slot 5, which moves the
			// arbitrary value to slot 6 and the callback to slot 7.
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			object arg4 = LuaScriptMgr.GetVarObject(L, 6);
			AlertDialog.AlertAction arg5 = null;
			LuaTypes funcType6 = LuaDLL.lua_type(L, 7);

			if (funcType6 != LuaTypes.LUA_TFUNCTION)
			{
				arg5 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 7, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
				arg5 = (param0) =>
				{
					int top2 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top2, 1);
					func.EndPCall(top2);
				};
			}

			string o = obj.ShowAlertDialog(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 8)
		{
			// Eight values keep the seven-value layout and add a second callback in slot 8,
			// converted the same way as the first.
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			object arg4 = LuaScriptMgr.GetVarObject(L, 6);
			AlertDialog.AlertAction arg5 = null;
			LuaTypes funcType6 = LuaDLL.lua_type(L, 7);

			if (funcType6 != LuaTypes.LUA_TFUNCTION)
			{
				arg5 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 7, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
				arg5 = (param0) =>
				{
					int top3 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top3, 1);
					func.EndPCall(top3);
				};
			}

			// The second callback is converted independently, so one slot may hold a Lua function
			// while the other holds a .NET delegate.
			AlertDialog.AlertAction arg6 = null;
			LuaTypes funcType7 = LuaDLL.lua_type(L, 8);

			if (funcType7 != LuaTypes.LUA_TFUNCTION)
			{
				arg6 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 8, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
				arg6 = (param0) =>
				{
					int top4 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top4, 1);
					func.EndPCall(top4);
				};
			}

			string o = obj.ShowAlertDialog(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 9)
		{
			// Nine values carry four strings in slots 3 to 6, the arbitrary value in slot 7 and
			// two callbacks in slots 8 and 9.
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			object arg5 = LuaScriptMgr.GetVarObject(L, 7);
			AlertDialog.AlertAction arg6 = null;
			LuaTypes funcType7 = LuaDLL.lua_type(L, 8);

			if (funcType7 != LuaTypes.LUA_TFUNCTION)
			{
				arg6 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 8, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
				arg6 = (param0) =>
				{
					int top5 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top5, 1);
					func.EndPCall(top5);
				};
			}

			AlertDialog.AlertAction arg7 = null;
			LuaTypes funcType8 = LuaDLL.lua_type(L, 9);

			if (funcType8 != LuaTypes.LUA_TFUNCTION)
			{
				arg7 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 9, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 9);
				arg7 = (param0) =>
				{
					int top6 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top6, 1);
					func.EndPCall(top6);
				};
			}

			string o = obj.ShowAlertDialog(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AlertDialog.ShowAlertDialog");
		}

		// Reached only when luaL_error returns; this return also gives the method a value on every
		// path the compiler sees.
		return 0;
	}

	/// <summary>
	/// Same conversion scheme as ShowAlertDialog, but only two layouts exist: 7 values with one
	/// callback, or 9 values with two callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAlertDialogWithCloseBtn(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 7)
		{
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			object arg4 = LuaScriptMgr.GetVarObject(L, 6);
			AlertDialog.AlertAction arg5 = null;
			LuaTypes funcType6 = LuaDLL.lua_type(L, 7);

			if (funcType6 != LuaTypes.LUA_TFUNCTION)
			{
				arg5 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 7, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
				arg5 = (param0) =>
				{
					int top1 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top1, 1);
					func.EndPCall(top1);
				};
			}

			string o = obj.ShowAlertDialogWithCloseBtn(arg0, arg1, arg2, arg3, arg4, arg5);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 9)
		{
			// The nine-value layout adds a fourth string in slot 6 and a second callback in slot 9
			// compared with the seven-value one.
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			object arg5 = LuaScriptMgr.GetVarObject(L, 7);
			AlertDialog.AlertAction arg6 = null;
			LuaTypes funcType7 = LuaDLL.lua_type(L, 8);

			if (funcType7 != LuaTypes.LUA_TFUNCTION)
			{
				arg6 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 8, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
				arg6 = (param0) =>
				{
					int top2 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top2, 1);
					func.EndPCall(top2);
				};
			}

			AlertDialog.AlertAction arg7 = null;
			LuaTypes funcType8 = LuaDLL.lua_type(L, 9);

			if (funcType8 != LuaTypes.LUA_TFUNCTION)
			{
				arg7 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 9, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 9);
				arg7 = (param0) =>
				{
					int top3 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top3, 1);
					func.EndPCall(top3);
				};
			}

			string o = obj.ShowAlertDialogWithCloseBtn(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AlertDialog.ShowAlertDialogWithCloseBtn");
		}

		return 0;
	}

	/// <summary>
	/// Handles 9 or 11 stack values. Slot 4 is a number narrowed to float, and the remaining slots
	/// follow the strings, then value, then callbacks order used by the other show methods.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAlertDialogTime(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 9)
		{
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// The double from Lua is narrowed to float, so very precise values lose digits.
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			object arg5 = LuaScriptMgr.GetVarObject(L, 7);
			AlertDialog.AlertAction arg6 = null;
			LuaTypes funcType8 = LuaDLL.lua_type(L, 8);

			if (funcType8 != LuaTypes.LUA_TFUNCTION)
			{
				arg6 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 8, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
				arg6 = (param0) =>
				{
					int top1 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top1, 1);
					func.EndPCall(top1);
				};
			}

			AlertDialog.AlertAction arg7 = null;
			LuaTypes funcType9 = LuaDLL.lua_type(L, 9);

			if (funcType9 != LuaTypes.LUA_TFUNCTION)
			{
				arg7 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 9, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 9);
				arg7 = (param0) =>
				{
					int top2 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top2, 1);
					func.EndPCall(top2);
				};
			}

			string o = obj.ShowAlertDialogTime(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 11)
		{
			// Eleven values add a third string in slot 7, which shifts the arbitrary value to slot
			// 8 and places three callbacks in slots 9, 10 and 11.
			AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			string arg3 = LuaScriptMgr.GetLuaString(L, 5);
			string arg4 = LuaScriptMgr.GetLuaString(L, 6);
			string arg5 = LuaScriptMgr.GetLuaString(L, 7);
			object arg6 = LuaScriptMgr.GetVarObject(L, 8);
			AlertDialog.AlertAction arg7 = null;
			LuaTypes funcType9 = LuaDLL.lua_type(L, 9);

			if (funcType9 != LuaTypes.LUA_TFUNCTION)
			{
				arg7 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 9, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 9);
				arg7 = (param0) =>
				{
					int top3 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top3, 1);
					func.EndPCall(top3);
				};
			}

			AlertDialog.AlertAction arg8 = null;
			LuaTypes funcType10 = LuaDLL.lua_type(L, 10);

			if (funcType10 != LuaTypes.LUA_TFUNCTION)
			{
				arg8 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 10, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 10);
				arg8 = (param0) =>
				{
					int top4 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top4, 1);
					func.EndPCall(top4);
				};
			}

			AlertDialog.AlertAction arg9 = null;
			LuaTypes funcType11 = LuaDLL.lua_type(L, 11);

			if (funcType11 != LuaTypes.LUA_TFUNCTION)
			{
				arg9 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 11, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 11);
				arg9 = (param0) =>
				{
					int top5 = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top5, 1);
					func.EndPCall(top5);
				};
			}

			string o = obj.ShowAlertDialogTime(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: AlertDialog.ShowAlertDialogTime");
		}

		return 0;
	}

	/// <summary>
	/// CheckArgsCount enforces exactly self plus one string; the boolean result is pushed as a
	/// single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsDialogExist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsDialogExist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self and a priority number, truncated to int, and pushes the int count the dialog
	/// reports.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPriorityDialogCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetPriorityDialogCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns 0 because CloseDialog produces nothing for Lua to receive.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.CloseDialog(arg0);
		return 0;
	}

	/// <summary>
	/// Only the self argument is allowed; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AlertDialog obj = (AlertDialog)LuaScriptMgr.GetNetObjectSelf(L, 1, "AlertDialog");
		obj.Clear();
		return 0;
	}
}
