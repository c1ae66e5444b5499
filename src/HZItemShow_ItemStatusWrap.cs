/*
 * Publishes the HZItemShow.ItemStatus enum to Lua as "HZItemShow.ItemStatus", with the same layout
 * as the CompType wrapper. Register passes the enums table to RegisterLib. NONE, UNLOCK and LOCK
 * each push their fixed value, and IntToEnum and EnumToInt convert between Lua numbers and the
 * enum.
 */
using System;
using LuaInterface;

public class HZItemShow_ItemStatusWrap {
	public HZItemShow_ItemStatusWrap()
	{
	}

	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NONE", new LuaCSFunction(GetNONE)),
		new LuaMethod("UNLOCK", new LuaCSFunction(GetUNLOCK)),
		new LuaMethod("LOCK", new LuaCSFunction(GetLOCK)),
		new LuaMethod("IntToEnum", new LuaCSFunction(IntToEnum)),
		new LuaMethod("EnumToInt", new LuaCSFunction(EnumToInt)),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "HZItemShow.ItemStatus", typeof(HZItemShow.ItemStatus), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNONE(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.ItemStatus.NONE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUNLOCK(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.ItemStatus.UNLOCK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLOCK(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.ItemStatus.LOCK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The cast truncates toward zero and is not range-checked, so 1.8 gives status value 1 and
		// 7 gives an unnamed ItemStatus value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		HZItemShow.ItemStatus o = (HZItemShow.ItemStatus)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		System.Object obj = LuaScriptMgr.GetVarObject(L, 1);
		// Throws InvalidCastException unless argument 1 is a boxed int or an enum backed by int.
		double arg0 = (double)((int)obj);
		LuaScriptMgr.Push(L, arg0);
		return 1;
	}
}
