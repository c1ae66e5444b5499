/*
 * Publishes SingleAction to Lua under the name "SingleAction", with object as its base type.
 * Register pairs each exposed method and property with a static callback. The method callbacks
 * check the exact argument count, resolve the receiver from slot 1 and forward to the instance.
 * The property callbacks fetch the object from slot 1 and raise a Lua error when it is missing.
 * Setters read the assigned value from slot 3, and the CSharpCB setter also accepts a Lua function
 * by wrapping it in a C# delegate.
 */
using System;
using LuaInterface;

public class SingleActionWrap
{
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("AddPreCondition", AddPreCondition),
			new LuaMethod("CheckPreCondition", CheckPreCondition),
			new LuaMethod("Update", Update),
			new LuaMethod("TryOnReciveMessage", TryOnReciveMessage),
			new LuaMethod("OnExit", OnExit),
			new LuaMethod("OnLoopStart", OnLoopStart),
			new LuaMethod("OnInit", OnInit),
			new LuaMethod("Stop", Stop),
			new LuaMethod("Pause", Pause),
			new LuaMethod("Play", Play),
			new LuaMethod("OnEnter", OnEnter),
			new LuaMethod("OnConditionFailed", OnConditionFailed),
			new LuaMethod("New", _CreateSingleAction),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Params, State, TotalSec and IsPause have a null setter and are read-only from Lua. The
		// other five fields can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Result", get_Result, set_Result),
			new LuaField("Params", get_Params, null),
			new LuaField("Parent", get_Parent, set_Parent),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("State", get_State, null),
			new LuaField("CSharpCB", get_CSharpCB, set_CSharpCB),
			new LuaField("LuaCallBack", get_LuaCallBack, set_LuaCallBack),
			new LuaField("TotalSec", get_TotalSec, null),
			new LuaField("IsPause", get_IsPause, null),
		};

		// Because object is named as the base, no other scripted type's members are inherited
		// here.
		LuaScriptMgr.RegisterLib(L, "SingleAction", typeof(SingleAction), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSingleAction(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts no arguments. Passing any argument raises a Lua error instead of
		// constructing an instance.
		if (count == 0)
		{
			SingleAction obj = new SingleAction();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			return LuaDLL.luaL_error(L, "invalid arguments to method: SingleAction.New");
		}
	}

	/// <summary>
	/// Cached so GetClassType pushes one Type instance on every call.
	/// </summary>
	static Type classType = typeof(SingleAction);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Result(IntPtr L)
	{
		// Every getter and setter starts the same way. Slot 1 holds the receiver, and a null
		// object is reported as an unknown member when slot 1 is a table, otherwise as indexing a
		// nil value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Result");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Result on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.Result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Params(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Params");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Params on a nil value");
			}
		}
		
		// Params and Parent are pushed with PushObject, the same call New uses for fresh
		// instances, while plain values use Push.
		LuaScriptMgr.PushObject(L, obj.Params);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Parent");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Parent on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.Parent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_State(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.State);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CSharpCB(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name CSharpCB");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CSharpCB on a nil value");
			}
		}
		
		// If CSharpCB was set from a Lua function, this returns the C# wrapper delegate built in
		// set_CSharpCB, not the original Lua function.
		LuaScriptMgr.Push(L, obj.CSharpCB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name LuaCallBack");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index LuaCallBack on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.LuaCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TotalSec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name TotalSec");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index TotalSec on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.TotalSec);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPause(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name IsPause");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index IsPause on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.IsPause);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Result(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Result");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Result on a nil value");
			}
		}
		
		// Slot 3 holds the assigned value because a property assignment passes the object, the
		// member name and the new value in that order.
		obj.Result = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Parent");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Parent on a nil value");
			}
		}
		
		// The new value is converted with SingleAction as the expected type, so only SingleAction
		// instances or nil fit.
		obj.Parent =(SingleAction)LuaScriptMgr.GetNetObject(L, 3, typeof(SingleAction));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}
		
		// Name is read from slot 3 as a string, following the same slot layout as the other
		// setters.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CSharpCB(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name CSharpCB");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index CSharpCB on a nil value");
			}
		}
		
		// The Lua type of the assigned value decides how the delegate is obtained. Anything other
		// than a function is expected to already be a .NET Action<bool> object.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)  {
			 obj.CSharpCB = (System.Action<System.Boolean>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action<System.Boolean>));
		}
		else {
			// For a Lua function, the reference is captured in a closure that C# code can invoke
			// like any Action<bool>.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Clearing the field before += replaces the previous callback instead of combining
			// with it. For example, assigning function f and then function g leaves only g's
			// wrapper attached.
			obj.CSharpCB = null;
			obj.CSharpCB += (param0) =>
			{
				// Each invocation opens a protected call with BeginPCall, pushes the bool using
				// the L captured from this setter call, runs the function with one argument, and
				// then restores the stack with EndPCall.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LuaCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleAction obj = (SingleAction)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name LuaCallBack");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index LuaCallBack on a nil value");
			}
		}
		
		// Unlike CSharpCB, LuaCallBack stores the Lua function reference directly, with no C#
		// wrapper around it.
		obj.LuaCallBack = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// Method callbacks check the exact stack size first, then fetch the receiver from slot 1
		// by the name "SingleAction".
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPreCondition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		// Slot 2 must convert to IPreConditon; the precondition is forwarded as received.
		IPreConditon arg0 = (IPreConditon)LuaScriptMgr.GetNetObject(L, 2, typeof(IPreConditon));
		obj.AddPreCondition(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckPreCondition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		System.Boolean o = obj.CheckPreCondition();
		// The precondition check result is the single value returned to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		// Lua numbers arrive as double and are narrowed to float. For example, 0.1 becomes about
		// 0.100000001 before Update sees it.
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryOnReciveMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		// Slot 2 supplies the message name and slot 3 the SingleActionParams, matching the layout
		// of the composite wrapper.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		SingleActionParams arg1 = (SingleActionParams)LuaScriptMgr.GetNetObject(L, 3, typeof(SingleActionParams));
		obj.TryOnReciveMessage(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		// Slot 2 supplies the bool passed to OnExit, so exactly two entries are required.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnExit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoopStart(IntPtr L)
	{
		// OnLoopStart, OnInit, Stop, Pause, Play, OnEnter and OnConditionFailed take only the
		// receiver, so each requires exactly one stack entry.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		obj.OnLoopStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		obj.OnInit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		obj.Stop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		// This callback does not consult IsPause before forwarding, and neither does Play.
		obj.Pause();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		obj.Play();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		obj.OnEnter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnConditionFailed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleAction obj = (SingleAction)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleAction");
		// This callback forwards without running CheckPreCondition first.
		obj.OnConditionFailed();
		return 0;
	}
}
