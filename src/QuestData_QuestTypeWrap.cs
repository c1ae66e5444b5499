/*
 * Exposes QuestData.QuestType to Lua as "QuestData.QuestType". Scripts read the members through
 * getters bound by name and convert numbers to and from the enum with IntToEnum and EnumToInt.
 * Every callback returns 1 after pushing its single result.
 */
using System;
using LuaInterface;

public class QuestData_QuestTypeWrap
{
	public QuestData_QuestTypeWrap() { }
	/// <summary>
	/// The order of the entries only decides registration order. INVALID comes last here, which
	/// says nothing about its numeric value; the enum itself defines that.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("TRUNK", GetTRUNK),
		new LuaMethod("BRANCH", GetBRANCH),
		new LuaMethod("DAILY", GetDAILY),
		new LuaMethod("RUNNING", GetRUNNING),
		new LuaMethod("REWARD", GetREWARD),
		new LuaMethod("PVP", GetPVP),
		new LuaMethod("AREA", GetAREA),
		new LuaMethod("FESTIVAL", GetFESTIVAL),
		new LuaMethod("INVALID", GetINVALID),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "QuestData.QuestType", typeof(QuestData.QuestType), enums);
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTRUNK(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.TRUNK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBRANCH(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.BRANCH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDAILY(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.DAILY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRUNNING(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.RUNNING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetREWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPVP(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.PVP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAREA(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.AREA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFESTIVAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.FESTIVAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetINVALID(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.QuestType.INVALID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// The Lua double is truncated to an int, so -1.2 becomes -1. Out-of-range values still
		// cast, producing an unnamed QuestType.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		QuestData.QuestType o = (QuestData.QuestType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// The argument must unbox as QuestData.QuestType, and the result is pushed as a double.
		QuestData.QuestType arg0 = (QuestData.QuestType)LuaScriptMgr.GetVarObject(L, 1);
		double o = (double)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
