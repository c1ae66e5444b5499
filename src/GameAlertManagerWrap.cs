/*
 * Exposes GameAlertManager to Lua scripts by registering a set of static callbacks with
 * LuaScriptMgr under the Lua name "GameAlertManager". Each callback receives the Lua state, reads
 * the target instance from stack slot 1 and the arguments from slot 2 onward, and converts them to
 * C# types. It then calls the matching GameAlertManager member, pushes any result, and returns how
 * many values it pushed. Overloads are picked by the number of values on the stack, and in one
 * case also by their types. Lua functions passed where C# delegates are expected are wrapped in
 * closures that call back into Lua whenever the delegate fires.
 */
using System;
using LuaInterface;
using Debuger = CommonLang.Debuger;
using WaitingUI = CommonUI.WaitingUI;
using CommonUI;
using CommonUI.Display;
using CommonUI.Display.Text;
using CommonUI.Gemo;
using CommonUnity3D;
using CommonUnity3D.UGUI;
using CommonUnity3D.UGUIEditor.UI;
using UnityEngine;

/// <summary>
/// Holds no per-instance state; every callback is static, and the only shared field is the cached
/// Type returned to Lua by GetClassType.
/// </summary>
public class GameAlertManagerWrap
{
	public GameAlertManagerWrap()
	{
		
	}
	
	/// <summary>
	/// Computed once when the class is first used, so each GetClassType call pushes this same Type
	/// object.
	/// </summary>
	static Type classType = typeof(GameAlertManager);
	
	public static void Register (System.IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback. "New" points to a callback that
		// only raises an error, so Lua code cannot construct a GameAlertManager and must reach one
		// through the Instance field.
		LuaMethod[] metaRegs = new LuaMethod[]
		{
			new LuaMethod("FindByXmlName",FindByXmlName),
			new LuaMethod("ShowHornTip",ShowHornTip),
			new LuaMethod("ShowHornTipAtt",ShowHornTipAtt),
			new LuaMethod("ShowGoRoundTips",ShowGoRoundTips),
			new LuaMethod("ShowGoRoundTipsXml",ShowGoRoundTipsXml),
			new LuaMethod("ShowNotify",ShowNotify),
			new LuaMethod("ShowNotify2nd",ShowNotify2nd),
			new LuaMethod("ShowSceneTip",ShowSceneTip),
			new LuaMethod("ShowCDTips",ShowCDTips),
			new LuaMethod("HideCDTips",HideCDTips),
			new LuaMethod("CloseAllAlertUI",CloseAllAlertUI),
			new LuaMethod("ShowAlertDialog",ShowAlertDialog),
			new LuaMethod("QueueOnMainThread",QueueOnMainThread),
			new LuaMethod("Update",Update),
			new LuaMethod("ShowFloatingTips",ShowFloatingTips),
			new LuaMethod("ShowFloatingPowerInfo",ShowFloatingPowerInfo),
			new LuaMethod("ShowFloatingItem",ShowFloatingItem),
			new LuaMethod("ShowFloatingTipsImage",ShowFloatingTipsImage),
			new LuaMethod("ClearAllFloatingTips",ClearAllFloatingTips),
			new LuaMethod("ShowFloatingTipsMinor",ShowFloatingTipsMinor),
			new LuaMethod("ShowLoading",ShowLoading),
			new LuaMethod("Clear",Clear),
			new LuaMethod("New",_CreateGameAlertManager),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each field gets a getter and a null setter, so Lua code is given no way to assign any of
		// these four members.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsWaiting", get_IsWaiting, null),
			new LuaField("AlertDialog", get_AlertDialog, null),
			new LuaField("CpjAnime", get_CpjAnime, null),
			new LuaField("Instance", get_Instance, null),
		};

		// Registration passes typeof(object) as the base type, so the Lua library inherits nothing
		// beyond plain object behaviour.
		LuaScriptMgr.RegisterLib(L, "GameAlertManager", typeof(GameAlertManager), metaRegs, fields, typeof(object));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameAlertManager(IntPtr L)
	{
		// Construction from Lua is refused by raising a Lua error; the zero return reports that no
		// values were pushed.
		LuaDLL.luaL_error(L, "GameAlertManager class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One value is pushed, so the callback returns 1 to tell Lua how many results to take.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsWaiting(IntPtr L)
	{
		// Slot 1 holds the object being indexed, so a missing instance is caught before the
		// property is read.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameAlertManager obj = (GameAlertManager)o;
		
		if(obj == null)
		{
			// The Lua type of slot 1 chooses the message: a table means the member name itself is
			// unknown, while anything else, such as nil, means the caller indexed an empty value.
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsWaiting");                
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsWaiting on a nil value");
			}
		}

		// Push is used here rather than PushObject, matching how the other value results in this
		// class are returned.
		LuaScriptMgr.Push(L, obj.IsWaiting);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AlertDialog(IntPtr L)
	{
		// Same null check and message selection as get_IsWaiting, applied to the AlertDialog
		// member.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameAlertManager obj = (GameAlertManager)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AlertDialog");                
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AlertDialog on a nil value");
			}
		}

		// PushObject hands the dialog object to Lua as a reference to the C# object.
		LuaScriptMgr.PushObject(L, obj.AlertDialog);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CpjAnime(IntPtr L)
	{
		// Same null check and message selection as the other instance getters, applied to
		// CpjAnime.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameAlertManager obj = (GameAlertManager)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CpjAnime");                
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CpjAnime on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.CpjAnime);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static, so no stack slot is read. This getter is how Lua obtains an object
		// to pass as slot 1 to the other callbacks, since New is refused.
		LuaScriptMgr.PushObject(L, GameAlertManager.Instance);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindByXmlName(IntPtr L)
	{
		// The count includes the instance in slot 1, so 2 here means one real argument.
		// GetNetObjectSelf is given the class name so that a bad self value can be reported by
		// that name.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The HZRoot result is pushed with PushObject, whatever FindByXmlName returns.
		HZRoot o = obj.FindByXmlName(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHornTip(IntPtr L)
	{
		// Three slots: the instance followed by two strings.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowHornTip(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHornTipAtt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		// Both arguments must be AttributedString objects passed in from C#, not Lua strings,
		// unlike ShowHornTip.
		AttributedString arg0 = (AttributedString)LuaScriptMgr.GetNetObject(L, 2, typeof(AttributedString));
		AttributedString arg1 = (AttributedString)LuaScriptMgr.GetNetObject(L, 3, typeof(AttributedString));
		obj.ShowHornTipAtt(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGoRoundTips(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, counting the instance. A count of 2
		// calls the one-string overload, 3 calls the two-string overload, and any other count
		// falls through to the error.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 2)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.ShowGoRoundTips(arg0);
			return 0;
		}
		else if (count == 3)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			obj.ShowGoRoundTips(arg0,arg1);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: GameAlertManager.ShowGoRoundTips");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGoRoundTipsXml(IntPtr L)
	{
		// Takes exactly two string arguments after the instance.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowGoRoundTipsXml(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowNotify(IntPtr L)
	{
		// Each added stack value selects a longer overload. A count of 2 passes only the text, 3
		// adds a uint, 4 adds a Vector2, and 5 adds a bool. For example, ("msg", 2, v) from Lua
		// gives a count of 4.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 2)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.ShowNotify(arg0);
			return 0;
		}
		else if (count == 3)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			// The Lua number is read as a double and cast to uint, which drops any fraction; for
			// example, 3.7 arrives as 3.
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			obj.ShowNotify(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			// GetVector2 converts the value in slot 4 into a UnityEngine.Vector2.
			Vector2 arg2 = LuaScriptMgr.GetVector2(L, 4);
			obj.ShowNotify(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			Vector2 arg2 = LuaScriptMgr.GetVector2(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			obj.ShowNotify(arg0,arg1,arg2,arg3);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: GameAlertManager.ShowNotify");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowNotify2nd(IntPtr L)
	{
		// Only counts 2 and 4 are accepted. A call with the text and a number but no Vector2, a
		// count of 3, reaches the error below.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 2)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.ShowNotify2nd(arg0);
			return 0;
		}
		else if (count == 4)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			Vector2 arg2 = LuaScriptMgr.GetVector2(L, 4);
			obj.ShowNotify2nd(arg0,arg1,arg2);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: GameAlertManager.ShowNotify2nd");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowSceneTip(IntPtr L)
	{
		// The instance, two strings and a uint are all required.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		obj.ShowSceneTip(arg0,arg1,arg2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCDTips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The second argument is cast to int, so fractional values are truncated.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ShowCDTips(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideCDTips(IntPtr L)
	{
		// Takes no arguments beyond the instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		obj.HideCDTips();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseAllAlertUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Like HideCDTips, this takes only the instance.
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		obj.CloseAllAlertUI();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAlertDialog(IntPtr L)
	{
		// Counts 6 to 9 select four overloads. 6 means an int, two strings, an object and one
		// callback. 7 has three strings and one callback. 8 has three strings and two callbacks. 9
		// has four strings and two callbacks.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 6)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			// GetVarObject accepts any Lua value as a plain object, and it is passed through to
			// ShowAlertDialog unchanged.
			object arg3 = LuaScriptMgr.GetVarObject(L, 5);
			AlertDialog.AlertAction arg4 = null;
			// A Lua function in the callback slot is wrapped in a closure. Any other value is
			// fetched as an AlertDialog.AlertAction delegate object.
			LuaTypes funcType5 = LuaDLL.lua_type(L, 6);
			
			if (funcType5 != LuaTypes.LUA_TFUNCTION)
			{
				 arg4 = (AlertDialog.AlertAction)LuaScriptMgr.GetNetObject(L, 6, typeof(AlertDialog.AlertAction));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 6);
				// The closure captures func and this call's state L. When fired, it records the
				// stack top, pushes the action's argument, makes a protected call with one
				// argument, and restores the stack through EndPCall.
				arg4 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			// The string that ShowAlertDialog returns is pushed as the single Lua result.
			string o = obj.ShowAlertDialog(arg0,arg1,arg2,arg3,arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 7)
		{
			// Same as the 6-value form, but with a third string in slot 5, which moves the object
			// to slot 6 and the callback to slot 7.
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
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
					int top = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			string o = obj.ShowAlertDialog(arg0,arg1,arg2,arg3,arg4,arg5);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 8)
		{
			// Keeps the 7-value layout and adds a second callback in slot 8.
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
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
					int top = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			// The second callback is converted the same way as the first, independently, so either
			// one may be a Lua function or a delegate object.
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
					int top = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			string o = obj.ShowAlertDialog(arg0,arg1,arg2,arg3,arg4,arg5,arg6);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 9)
		{
			// A fourth string in slot 6 moves the object to slot 7 and the two callbacks to slots
			// 8 and 9.
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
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
					int top = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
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
					int top = func.BeginPCall();
					LuaScriptMgr.PushVarObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			// Eight arguments are forwarded, and the returned string is pushed as before.
			string o = obj.ShowAlertDialog(arg0,arg1,arg2,arg3,arg4,arg5,arg6,arg7);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: GameAlertManager.ShowAlertDialog");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueueOnMainThread(IntPtr L)
	{
		// Exactly one argument after the instance: the work to queue.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		Action arg0 = null;
		LuaTypes funcType1 = LuaDLL.lua_type(L, 2);
		
		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (Action)LuaScriptMgr.GetNetObject(L, 2, typeof(Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// A Lua function is wrapped in a parameterless Action that calls it with no arguments
			// when the queued action runs.
			arg0 = () =>
			{
				func.Call();
			};
		}
		
		obj.QueueOnMainThread(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		// The Lua number is narrowed to float before being passed to Update.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFloatingTips(IntPtr L)
	{
		// Overloads are keyed on the stack count; the two 3-value forms are further separated by
		// their argument types.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 2)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.ShowFloatingTips(arg0);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameAlertManager), typeof(AttributedString), typeof(float)))
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			// Because the types were already checked, the values are read with GetLuaObject and
			// lua_tonumber directly instead of the checked getters.
			AttributedString arg0 = (AttributedString)LuaScriptMgr.GetLuaObject(L, 2);
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			obj.ShowFloatingTips(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameAlertManager), typeof(string), typeof(uint)))
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			// This branch uses GetString, while the other string arguments in this class are read
			// through GetLuaString.
			string arg0 = LuaScriptMgr.GetString(L, 2);
			uint arg1 = (uint)LuaDLL.lua_tonumber(L, 3);
			obj.ShowFloatingTips(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			// Four values mean a string, a uint and an int.
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.ShowFloatingTips(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5)
		{
			// Five values mean a DisplayNode, a float, a second DisplayNode and a Point2D, with no
			// text argument.
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			DisplayNode arg0 = (DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(DisplayNode));
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			DisplayNode arg2 = (DisplayNode)LuaScriptMgr.GetNetObject(L, 4, typeof(DisplayNode));
			Point2D arg3 = (Point2D)LuaScriptMgr.GetNetObject(L, 5, typeof(Point2D));
			obj.ShowFloatingTips(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 7)
		{
			// Seven values mean a string, a uint, a float, a DisplayNode, a Point2D and an int. A
			// count of 6 has no branch and reaches the error.
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			DisplayNode arg3 = (DisplayNode)LuaScriptMgr.GetNetObject(L, 5, typeof(DisplayNode));
			Point2D arg4 = (Point2D)LuaScriptMgr.GetNetObject(L, 6, typeof(Point2D));
			int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
			obj.ShowFloatingTips(arg0,arg1,arg2,arg3,arg4,arg5);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: GameAlertManager.ShowFloatingTips");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFloatingPowerInfo(IntPtr L)
	{
		// Takes a single string after the instance.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ShowFloatingPowerInfo(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFloatingItem(IntPtr L)
	{
		// Five arguments in the order string, int, string, int, float, each number cast to its C#
		// type.
		LuaScriptMgr.CheckArgsCount(L, 6);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		obj.ShowFloatingItem(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFloatingTipsImage(IntPtr L)
	{
		// Takes two strings after the instance.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ShowFloatingTipsImage(arg0,arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllFloatingTips(IntPtr L)
	{
		// Takes no arguments beyond the instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		obj.ClearAllFloatingTips();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowFloatingTipsMinor(IntPtr L)
	{
		// A count of 2 passes only the text; 3 adds a Vector2 read from slot 3.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 2)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.ShowFloatingTipsMinor(arg0);
			return 0;
		}
		else if (count == 3)
		{
			GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
			obj.ShowFloatingTipsMinor(arg0,arg1);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: GameAlertManager.ShowFloatingTipsMinor");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowLoading(IntPtr L)
	{
		// Two bools, a float and a timeout callback, all required.
		LuaScriptMgr.CheckArgsCount(L, 5);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		WaitingUI.TimesUpEvent arg3 = null;
		LuaTypes funcType4 = LuaDLL.lua_type(L, 5);
		
		if (funcType4 != LuaTypes.LUA_TFUNCTION)
		{
			 arg3 = (WaitingUI.TimesUpEvent)LuaScriptMgr.GetNetObject(L, 5, typeof(WaitingUI.TimesUpEvent));
		}
		else
		{
			// A Lua function is wrapped as a parameterless TimesUpEvent that calls it with no
			// arguments. Any other value is fetched as a delegate object.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			arg3 = () =>
			{
				func.Call();
			};
		}
		
		obj.ShowLoading(arg0,arg1,arg2,arg3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Takes one bool after the instance, which is passed straight to Clear.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameAlertManager obj = (GameAlertManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameAlertManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
