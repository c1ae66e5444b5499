/*
 * Exposes QuestData.NotiFyStatus to Lua as "QuestData.NotiFyStatus", with the same layout as the
 * other enum wrappers: one getter per member, plus number-to-enum and enum-to-number converters.
 * Each callback leaves exactly one value on the stack.
 */
using System;
using LuaInterface;

public class QuestData_NotiFyStatusWrap
{
	public QuestData_NotiFyStatusWrap() { }
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("progress", Getprogress),
		new LuaMethod("state", Getstate),
		new LuaMethod("leftTime", GetleftTime),
		new LuaMethod("ALL", GetALL),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "QuestData.NotiFyStatus", typeof(QuestData.NotiFyStatus), enums);
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getprogress(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.NotiFyStatus.progress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getstate(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.NotiFyStatus.state);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetleftTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.NotiFyStatus.leftTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetALL(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.NotiFyStatus.ALL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// This converter goes through long rather than int. The double is truncated toward zero,
		// so 2.9 gives 2, and a number with no matching member still casts.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		QuestData.NotiFyStatus o = (QuestData.NotiFyStatus)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		QuestData.NotiFyStatus arg0 = (QuestData.NotiFyStatus)LuaScriptMgr.GetVarObject(L, 1);
		// The argument must unbox as QuestData.NotiFyStatus. The result reaches Lua as a double.
		double o = (double)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
