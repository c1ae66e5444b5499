/*
 * Exposes DramaCaptionU.CaptionInfo to Lua scripts through the LuaInterface binding layer.
 * Register builds a table of callable methods and a table of property accessors and hands both to
 * LuaScriptMgr.RegisterLib, so Lua code can create instances with New, read and write the listed
 * properties, and call AddText and Update. Every callback reads its inputs from the Lua stack of
 * state L, converts them to .NET types, forwards them to the wrapped object, and returns how many
 * values it pushed back. Accessors find the target object at stack slot 1, and setters read the
 * new value from slot 3.
 */
using System;
using LuaInterface;

public class DramaCaptionU_CaptionInfoWrap
{
	public DramaCaptionU_CaptionInfoWrap() {}

	/// <summary>
	/// Cached once and handed back to Lua unchanged by GetClassType.
	/// </summary>
	private static Type classType = typeof(DramaCaptionU.CaptionInfo);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name visible in Lua with its callback; "New" is routed to the
		// constructor wrapper rather than to a method of the wrapped type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddText", AddText),
			new LuaMethod("Update", Update),
			new LuaMethod("New", _CreateDramaCaptionU_CaptionInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// NeedClean and IsCompleted register a null setter, so Lua can read them but has no setter
		// to call for them.
		LuaField[] fields = new LuaField[]
		{
 			new LuaField("Name", get_Name, set_Name),
 			new LuaField("IconPath", get_IconPath, set_IconPath),
 			new LuaField("WaitSec", get_WaitSec, set_WaitSec),
 			new LuaField("AppendText", get_AppendText, set_AppendText),
 			new LuaField("EndCB", get_EndCB, set_EndCB),
 			new LuaField("MoveEffect", get_MoveEffect, set_MoveEffect),
 			new LuaField("NeedClean", get_NeedClean, null),
 			new LuaField("IsCompleted", get_IsCompleted, null),
 			new LuaField("IsStart", get_IsStart, set_IsStart),
		};

		// The registered base type is object, so no inherited members beyond those of object are
		// exposed through this table.
		LuaScriptMgr.RegisterLib(L, "DramaCaptionU.CaptionInfo", typeof(DramaCaptionU.CaptionInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDramaCaptionU_CaptionInfo(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only parameterless construction is supported; the new instance is pushed as the single
		// return value.
		if (count == 0)
		{
			DramaCaptionU.CaptionInfo obj = new DramaCaptionU.CaptionInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than zero raises a Lua error with this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: DramaCaptionU.CaptionInfo.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the System.Type of the wrapped class as one value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		// Slot 1 holds the receiver; GetLuaObject maps it back to the .NET object, and the cast
		// yields null when no object is found.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			// A table in slot 1 that maps to no CaptionInfo is reported as an unknown member, and
			// any other value as indexing nil. Every accessor below repeats this check with its
			// own member name.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		// One value is pushed, so the callback returns 1.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IconPath");
			else
				LuaDLL.luaL_error(L, "attempt to index IconPath on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IconPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_WaitSec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WaitSec");
			else
				LuaDLL.luaL_error(L, "attempt to index WaitSec on a nil value");
		}

		// WaitSec is a float and reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.WaitSec);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppendText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AppendText");
			else
				LuaDLL.luaL_error(L, "attempt to index AppendText on a nil value");
		}

		LuaScriptMgr.Push(L, obj.AppendText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EndCB(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EndCB");
			else
				LuaDLL.luaL_error(L, "attempt to index EndCB on a nil value");
		}

		// The delegate itself is pushed, not the result of invoking it.
		LuaScriptMgr.Push(L, obj.EndCB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoveEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveEffect on a nil value");
		}

		LuaScriptMgr.Push(L, obj.MoveEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NeedClean(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NeedClean");
			else
				LuaDLL.luaL_error(L, "attempt to index NeedClean on a nil value");
		}

		// NeedClean has a getter but no setter in the field table.
		LuaScriptMgr.Push(L, obj.NeedClean);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsCompleted(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsCompleted");
			else
				LuaDLL.luaL_error(L, "attempt to index IsCompleted on a nil value");
		}

		// IsCompleted is likewise exposed only for reading.
		LuaScriptMgr.Push(L, obj.IsCompleted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsStart");
			else
				LuaDLL.luaL_error(L, "attempt to index IsStart on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsStart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Name");
			else
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
		}

		// Lua calls a property setter with the object, the member name and the value, so the value
		// sits at slot 3, not slot 2.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IconPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IconPath");
			else
				LuaDLL.luaL_error(L, "attempt to index IconPath on a nil value");
		}

		// Read from slot 3 like the other setters.
		obj.IconPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_WaitSec(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name WaitSec");
			else
				LuaDLL.luaL_error(L, "attempt to index WaitSec on a nil value");
		}

		// Lua numbers arrive as double and are narrowed to float; for example, 0.1 becomes the
		// nearest float, about 0.100000001.
		obj.WaitSec = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AppendText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AppendText");
			else
				LuaDLL.luaL_error(L, "attempt to index AppendText on a nil value");
		}

		// AppendText is set from the string at slot 3.
		obj.AppendText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EndCB(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EndCB");
			else
				LuaDLL.luaL_error(L, "attempt to index EndCB on a nil value");
		}

		// The type of the assigned value decides how it becomes an Action.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Values that are not Lua functions are converted with GetNetObject, which covers a
			 // System.Action delegate passed back from Lua.
			 obj.EndCB = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			// A Lua function is wrapped in a closure that calls it with no arguments whenever
			// EndCB is invoked; the closure keeps the LuaFunction reference alive as long as EndCB
			// holds it.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.EndCB = () =>
			{
				func.Call();
			};
		}

		// Setters push nothing.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoveEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MoveEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index MoveEffect on a nil value");
		}

		// The value at slot 3 is read as a boolean.
		obj.MoveEffect = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsStart(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsStart");
			else
				LuaDLL.luaL_error(L, "attempt to index IsStart on a nil value");
		}

		// IsStart stays writable from Lua, unlike NeedClean and IsCompleted.
		obj.IsStart = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddText(IntPtr L)
	{
		// Five stack entries are required: the receiver plus the four arguments of AddText.
		LuaScriptMgr.CheckArgsCount(L, 5);
		// GetNetObjectSelf checks that slot 1 really is a CaptionInfo instance, using the type
		// name in its error message.
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "DramaCaptionU.CaptionInfo");
		// The remaining slots map in order to the parameters: slot 2 a string, slot 3 a float,
		// slot 4 a boolean, slot 5 a float.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.AddText(arg0, arg1, arg2, arg3);
		// AddText returns nothing to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		// Update takes the receiver plus one number, which is narrowed to float before the call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DramaCaptionU.CaptionInfo obj = (DramaCaptionU.CaptionInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "DramaCaptionU.CaptionInfo");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}
}
