/*
 * Exposes AutoSettingData to Lua scripts through the LuaInterface binding layer. Register builds a
 * table of callable methods and a table of getter/setter pairs, then hands both with the C# type
 * to LuaScriptMgr.RegisterLib under the Lua name "AutoSettingData". Each callback receives the Lua
 * state, reads its arguments from the Lua stack by slot index, and returns how many values it
 * pushed back. Field accessors take the instance from slot 1, and setters take the new value from
 * slot 3. The two method wrappers check the argument count first and convert Lua numbers to Int32
 * before calling the C# instance.
 */
using System;
using LuaInterface;

public class AutoSettingDataWrap
{
	/// <summary>
	/// The strings here are the names scripts use, so renaming a C# member only changes what
	/// scripts see if the matching string is changed too.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "New" is routed to _CreateAutoSettingData, so scripts construct instances with
		// AutoSettingData.New() rather than calling the C# constructor directly.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("IskMeltQuality", IskMeltQuality),
			new LuaMethod("SetMeltQuality", SetMeltQuality),
			new LuaMethod("New", _CreateAutoSettingData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a get_ callback with a set_ callback for one public member of
		// AutoSettingData, and the name string must match the key scripts index with.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("hpPercent", get_hpPercent, set_hpPercent),
			new LuaField("mpPercent", get_mpPercent, set_mpPercent),
			new LuaField("hpItemCode", get_hpItemCode, set_hpItemCode),
			new LuaField("mpItemCode", get_mpItemCode, set_mpItemCode),
			new LuaField("autoBuyHpItem", get_autoBuyHpItem, set_autoBuyHpItem),
			new LuaField("autoBuyMpItem", get_autoBuyMpItem, set_autoBuyMpItem),
			new LuaField("autoFightBack", get_autoFightBack, set_autoFightBack),
			new LuaField("autoFlee", get_autoFlee, set_autoFlee),
			new LuaField("isAutoFightMapModeInWild", get_isAutoFightMapModeInWild, set_isAutoFightMapModeInWild),
			new LuaField("isAutoFightMapModeInOther", get_isAutoFightMapModeInOther, set_isAutoFightMapModeInOther),
		};

		// typeof(System.Object) is passed as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "AutoSettingData", typeof(AutoSettingData), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAutoSettingData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which for this call is the number of
		// arguments passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the zero-argument form is accepted: AutoSettingData.New() returns one new instance,
		// while AutoSettingData.New(1) reaches the error below.
		if (count == 0)
		{
			AutoSettingData obj = new AutoSettingData();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one result, the pushed instance, is on the stack.
			return 1;
		}

		// luaL_error raises a Lua error in the calling script, so the return value after it is not
		// what the script receives.
		LuaDLL.luaL_error(L, "invalid arguments to method: AutoSettingData.New");
		return 0;
	}

	/// <summary>
	/// Cached once, so every GetClassType call pushes the same Type object.
	/// </summary>
	static Type classType = typeof(AutoSettingData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Takes no arguments and pushes the Type, letting scripts compare or inspect the wrapped
		// class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hpPercent(IntPtr L)
	{
		// Slot 1 holds the receiver, the object being indexed; a nil or missing receiver comes
		// back as null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null reference casts to null without error, so the null check below decides the
		// message; a non-null object of another C# type makes this cast throw instead.
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			// The Lua type of slot 1 selects the message: a table receiver means the member name
			// is unknown, anything else is treated as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hpPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index hpPercent on a nil value");
		}

		// The dereference here relies on luaL_error above not returning when obj is null.
		LuaScriptMgr.Push(L, obj.hpPercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mpPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mpPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index mpPercent on a nil value");
		}

		// Pushes the current mpPercent; no state on the instance changes.
		LuaScriptMgr.Push(L, obj.mpPercent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hpItemCode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hpItemCode");
			else
				LuaDLL.luaL_error(L, "attempt to index hpItemCode on a nil value");
		}

		// Pushes the stored item code; a null string is handed to Push unchanged.
		LuaScriptMgr.Push(L, obj.hpItemCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mpItemCode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mpItemCode");
			else
				LuaDLL.luaL_error(L, "attempt to index mpItemCode on a nil value");
		}

		LuaScriptMgr.Push(L, obj.mpItemCode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoBuyHpItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoBuyHpItem");
			else
				LuaDLL.luaL_error(L, "attempt to index autoBuyHpItem on a nil value");
		}

		// Boolean members such as autoBuyHpItem are pushed as Lua booleans.
		LuaScriptMgr.Push(L, obj.autoBuyHpItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoBuyMpItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoBuyMpItem");
			else
				LuaDLL.luaL_error(L, "attempt to index autoBuyMpItem on a nil value");
		}

		LuaScriptMgr.Push(L, obj.autoBuyMpItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoFightBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoFightBack");
			else
				LuaDLL.luaL_error(L, "attempt to index autoFightBack on a nil value");
		}

		LuaScriptMgr.Push(L, obj.autoFightBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_autoFlee(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoFlee");
			else
				LuaDLL.luaL_error(L, "attempt to index autoFlee on a nil value");
		}

		// Same receiver check as the other getters, then pushes autoFlee.
		LuaScriptMgr.Push(L, obj.autoFlee);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isAutoFightMapModeInWild(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isAutoFightMapModeInWild");
			else
				LuaDLL.luaL_error(L, "attempt to index isAutoFightMapModeInWild on a nil value");
		}

		// Returns the flag for the wild-map mode.
		LuaScriptMgr.Push(L, obj.isAutoFightMapModeInWild);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isAutoFightMapModeInOther(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isAutoFightMapModeInOther");
			else
				LuaDLL.luaL_error(L, "attempt to index isAutoFightMapModeInOther on a nil value");
		}

		// Returns the flag for the other-map mode.
		LuaScriptMgr.Push(L, obj.isAutoFightMapModeInOther);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hpPercent(IntPtr L)
	{
		// Setters use the same receiver check as the getters, and the assignment below likewise
		// depends on luaL_error not returning.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hpPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index hpPercent on a nil value");
		}

		// The new value comes from slot 3, and slot 2 is not read; the (int) cast truncates toward
		// zero, so 55.9 is stored as 55 and -0.5 as 0.
		obj.hpPercent = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returning 0 pushes nothing back, as an assignment yields no value.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mpPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mpPercent");
			else
				LuaDLL.luaL_error(L, "attempt to index mpPercent on a nil value");
		}

		// Same conversion as hpPercent, e.g. 30.7 becomes 30; no range check is applied here.
		obj.mpPercent = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hpItemCode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name hpItemCode");
			else
				LuaDLL.luaL_error(L, "attempt to index hpItemCode on a nil value");
		}

		// Stores whatever GetString returns for slot 3 into hpItemCode.
		obj.hpItemCode = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mpItemCode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mpItemCode");
			else
				LuaDLL.luaL_error(L, "attempt to index mpItemCode on a nil value");
		}

		// Stores the slot 3 string into mpItemCode.
		obj.mpItemCode = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoBuyHpItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoBuyHpItem");
			else
				LuaDLL.luaL_error(L, "attempt to index autoBuyHpItem on a nil value");
		}

		// Reads slot 3 as a boolean for autoBuyHpItem.
		obj.autoBuyHpItem = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoBuyMpItem(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoBuyMpItem");
			else
				LuaDLL.luaL_error(L, "attempt to index autoBuyMpItem on a nil value");
		}

		// Reads slot 3 as a boolean for autoBuyMpItem.
		obj.autoBuyMpItem = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoFightBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoFightBack");
			else
				LuaDLL.luaL_error(L, "attempt to index autoFightBack on a nil value");
		}

		// Reads slot 3 as a boolean for autoFightBack.
		obj.autoFightBack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_autoFlee(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name autoFlee");
			else
				LuaDLL.luaL_error(L, "attempt to index autoFlee on a nil value");
		}

		// Reads slot 3 as a boolean for autoFlee.
		obj.autoFlee = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isAutoFightMapModeInWild(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isAutoFightMapModeInWild");
			else
				LuaDLL.luaL_error(L, "attempt to index isAutoFightMapModeInWild on a nil value");
		}

		// Reads slot 3 as a boolean for the wild-map mode flag.
		obj.isAutoFightMapModeInWild = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isAutoFightMapModeInOther(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AutoSettingData obj = (AutoSettingData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isAutoFightMapModeInOther");
			else
				LuaDLL.luaL_error(L, "attempt to index isAutoFightMapModeInOther on a nil value");
		}

		// Reads slot 3 as a boolean for the other-map mode flag.
		obj.isAutoFightMapModeInOther = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IskMeltQuality(IntPtr L)
	{
		// Exactly two arguments are required, the receiver and the quality, matching a script call
		// like obj:IskMeltQuality(3).
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the receiver from slot 1, and the type name is passed along for
		// its messages.
		AutoSettingData obj = (AutoSettingData)LuaScriptMgr.GetNetObjectSelf(L, 1, "AutoSettingData");
		// The quality number is truncated to Int32, so 3.9 is passed as 3.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.IskMeltQuality(arg0);
		// The boolean answer is pushed as the single return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMeltQuality(IntPtr L)
	{
		// Three arguments are required: the receiver, the quality number and the boolean flag, as
		// in obj:SetMeltQuality(3, true).
		LuaScriptMgr.CheckArgsCount(L, 3);
		AutoSettingData obj = (AutoSettingData)LuaScriptMgr.GetNetObjectSelf(L, 1, "AutoSettingData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// The flag comes from slot 3, after the quality in slot 2.
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// Nothing is pushed after the call, so the wrapper returns 0 and the script gets no value.
		obj.SetMeltQuality(arg0, arg1);
		return 0;
	}
}
