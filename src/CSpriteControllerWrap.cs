/*
 * Exposes CSpriteController to Lua through LuaInterface. Register builds tables of method
 * callbacks and property accessors and passes them to LuaScriptMgr.RegisterLib under the name
 * "CSpriteController". Each callback reads its arguments from the Lua stack at L, with the
 * controller instance at index 1. It then calls the matching .NET member, pushes any result and
 * returns how many values it pushed. Overloads are chosen by argument count and, for
 * SetCurrentAnimate and PlayAnimate, by Lua type checks tried in order. Arguments that match no
 * form end in luaL_error.
 */
using System;
using LuaInterface;

public class CSpriteControllerWrap
{
	public CSpriteControllerWrap()
	{
	}

	/// <summary>
	/// Cached type object that GetClassType pushes, so Lua can get the wrapped type without calling
	/// typeof each time.
	/// </summary>
	private static Type classType = typeof(CommonUI.Cell.Game.CSpriteController);

	public static void Register(IntPtr L)
	{
		// Lua name to callback table; "New" is routed to the constructor wrapper rather than to a
		// method of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Update", Update),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("SetCurrentAnimate", SetCurrentAnimate),
			new LuaMethod("SetCurrentFrame", SetCurrentFrame),
			new LuaMethod("NextFrame", NextFrame),
			new LuaMethod("NextCycFrame", NextCycFrame),
			new LuaMethod("PrewFrame", PrewFrame),
			new LuaMethod("PrewCycFrame", PrewCycFrame),
			new LuaMethod("PlayAnimate", PlayAnimate),
			new LuaMethod("StopAnimate", StopAnimate),
			new LuaMethod("New", _CreateCSpriteController),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Property accessors; a null setter leaves the property read-only from Lua, so only
		// IsAutoPlay can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsAutoPlay", get_IsAutoPlay, set_IsAutoPlay),
			new LuaField("Meta", get_Meta, null),
			new LuaField("CurrentFrame", get_CurrentFrame, null),
			new LuaField("CurrentAnimate", get_CurrentAnimate, null),
			new LuaField("IsEndFrame", get_IsEndFrame, null),
		};

		// Binds both tables to the library name "CSpriteController", with object given as the base
		// type.
		LuaScriptMgr.RegisterLib(L, "CSpriteController", typeof(CommonUI.Cell.Game.CSpriteController), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCSpriteController(IntPtr L)
	{
		// lua_gettop gives the number of arguments the Lua caller passed.
		int count = LuaDLL.lua_gettop(L);
		
		// Only the one-argument form is accepted: a CSpriteMeta read from stack index 1. Any other
		// count falls through to luaL_error.
		if (count == 1)
		{
			CommonUI.Cell.Game.CSpriteMeta arg0 = (CommonUI.Cell.Game.CSpriteMeta)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Cell.Game.CSpriteMeta));
			CommonUI.Cell.Game.CSpriteController obj = new CommonUI.Cell.Game.CSpriteController(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// luaL_error raises a Lua error carrying this message. The return that follows only gives
		// the method its required int result.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Cell.Game.CSpriteController.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes one value, the cached Type, so the callback reports 1 result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsAutoPlay(IntPtr L)
	{
		// For property access, stack index 1 holds the object being indexed; a null here means it
		// is not a live CSpriteController.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)o;

		// The message depends on what was indexed: a Lua table gets "unknown member name",
		// anything else gets the nil-value message.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsAutoPlay");
			else
				LuaDLL.luaL_error(L, "attempt to index IsAutoPlay on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.IsAutoPlay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Meta(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Meta");
			else
				LuaDLL.luaL_error(L, "attempt to index Meta on a nil value");
		}
		
		// PushObject is used here because Meta is an object reference, while the other getters
		// push simple values with Push.
		LuaScriptMgr.PushObject(L, obj.Meta);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentFrame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentFrame");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentFrame on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.CurrentFrame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentAnimate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CurrentAnimate");
			else
				LuaDLL.luaL_error(L, "attempt to index CurrentAnimate on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.CurrentAnimate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsEndFrame(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsEndFrame");
			else
				LuaDLL.luaL_error(L, "attempt to index IsEndFrame on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.IsEndFrame);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsAutoPlay(IntPtr L)
	{
		// The setter checks index 1 the same way the getters do before it assigns anything.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsAutoPlay");
			else
				LuaDLL.luaL_error(L, "attempt to index IsAutoPlay on a nil value");
		}
		
		// The new value is read from index 3 because an assignment passes (object, key, value);
		// index 2 holds the property name.
		obj.IsAutoPlay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		// CheckArgsCount requires exactly one argument, the controller itself, as for NextFrame,
		// PrewFrame and Dispose.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
		// The bool returned by Update is passed back to Lua as the single result.
		bool o = obj.Update();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCurrentAnimate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The int overload is tried before the string one, so a numeric argument selects it. For
		// example, ctrl:SetCurrentAnimate(2) takes this branch, while
		// ctrl:SetCurrentAnimate("run") takes the next.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Cell.Game.CSpriteController), typeof(int)))
		{
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			// Casting the Lua number to int truncates, so 2.7 becomes 2.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			obj.SetCurrentAnimate(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Cell.Game.CSpriteController), typeof(string)))
		{
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			obj.SetCurrentAnimate(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Cell.Game.CSpriteController.SetCurrentAnimate");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCurrentFrame(IntPtr L)
	{
		// Exactly three stack values are required: the controller and two numbers, each truncated
		// to int when converted.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetCurrentFrame(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NextFrame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
		bool o = obj.NextFrame();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NextCycFrame(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// One argument calls the parameterless NextCycFrame. Two arguments pass the second, read
		// as a number and truncated, to the int overload. No other count is accepted.
		if (count == 1)
		{
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			obj.NextCycFrame();
			return 0;
		}
        else if (count == 2)
        {
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.NextCycFrame(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Cell.Game.CSpriteController.NextCycFrame");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrewFrame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
		bool o = obj.PrewFrame();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PrewCycFrame(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Same count-based dispatch as NextCycFrame, here for stepping backwards.
		if (count == 1)
		{
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			obj.PrewCycFrame();
			return 0;
		}
        else if (count == 2)
        {
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			obj.PrewCycFrame(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Cell.Game.CSpriteController.PrewCycFrame");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayAnimate(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Four arguments: controller, animation given by string, an int, and a handler. The string
		// form is checked first, and the int-identified form follows in the next branch.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Cell.Game.CSpriteController), typeof(string), typeof(int), typeof(CommonUI.Cell.Game.CSpriteEventHandler)))
		{
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			CommonUI.Cell.Game.CSpriteEventHandler arg2 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);
			
			// A fourth argument that is not a Lua function is taken as an existing
			// CSpriteEventHandler object; GetLuaObject's result is cast straight to the handler
			// type.
			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (CommonUI.Cell.Game.CSpriteEventHandler)LuaScriptMgr.GetLuaObject(L, 4);	
			}
			else
			{
				// A Lua function is wrapped in a C# closure that captures func and L, so the
				// handler calls back into Lua through this state whenever the controller fires it.
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{
					// BeginPCall records the stack top, the event argument is pushed, PCall runs
					// the function with one argument, and EndPCall returns the stack to the
					// recorded top.
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			obj.PlayAnimate(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Cell.Game.CSpriteController), typeof(int), typeof(int), typeof(CommonUI.Cell.Game.CSpriteEventHandler)))
		{
			// Same as the string branch, except the animation is given by an int read with
			// lua_tonumber and truncated.
			CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			CommonUI.Cell.Game.CSpriteEventHandler arg2 = null;
			LuaTypes funcType4 = LuaDLL.lua_type(L, 4);
			
			if (funcType4 != LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (CommonUI.Cell.Game.CSpriteEventHandler)LuaScriptMgr.GetLuaObject(L, 4);	
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				arg2 = (param0) => 
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			obj.PlayAnimate(arg0, arg1, arg2);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Cell.Game.CSpriteController.PlayAnimate");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAnimate(IntPtr L)
	{
		// Exactly two arguments: the controller and the boolean passed to StopAnimate.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Cell.Game.CSpriteController obj = (CommonUI.Cell.Game.CSpriteController)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Cell.Game.CSpriteController");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.StopAnimate(arg0);
		return 0;
	}
}
