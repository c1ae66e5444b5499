/*
 * Exposes the QuestData.QuestStatus enum to Lua as "QuestData.QuestStatus". There is one getter
 * per member (NONE through DONE), plus IntToEnum and EnumToInt for moving between numbers and enum
 * values. The wrapper for QuestHud.QuestDisplayNode takes a QuestStatus argument in SetEffect.
 */
using System;
using LuaInterface;

public class QuestData_QuestStatusWrap
{
	public QuestData_QuestStatusWrap() { }
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NONE", GetNONE),
		new LuaMethod("NEW", GetNEW),
		new LuaMethod("IN_PROGRESS", GetIN_PROGRESS),
		new LuaMethod("CAN_FINISH", GetCAN_FINISH),
		new LuaMethod("DONE", GetDONE),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "QuestData.QuestStatus", typeof(QuestData.QuestStatus), enums);
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNONE(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestStatus.NONE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNEW(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestStatus.NEW);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIN_PROGRESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestStatus.IN_PROGRESS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCAN_FINISH(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestStatus.CAN_FINISH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDONE(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestStatus.DONE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The Lua double is truncated toward zero into a long, so 1.8 becomes 1. The cast to the
		// enum never fails, even when no member has that value.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		QuestData.QuestStatus o = (QuestData.QuestStatus)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// Only a value that unboxes as QuestData.QuestStatus passes this cast. A plain Lua number
		// does not.
		QuestData.QuestStatus arg0 = (QuestData.QuestStatus)LuaScriptMgr.GetVarObject(L, 1);
		double o = (double)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
