/*
 * Exposes the QuestData.EventType enum to Lua as the library "QuestData.EventType". Register
 * passes the enums table to LuaScriptMgr.RegisterLib, which binds each Lua name to a static
 * callback. Each Get callback pushes one fixed enum member and returns 1, the number of results
 * Lua receives. IntToEnum and EnumToInt convert between Lua numbers and enum values, so scripts
 * can store event types as plain numbers and restore them later.
 */
using System;
using LuaInterface;

public class QuestData_EventTypeWrap
{
	public QuestData_EventTypeWrap() { }
	/// <summary>
	/// Each string is the key scripts use. Exposing a new enum member to Lua needs both an entry
	/// here and a matching Get callback.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("INVALID", GetINVALID),
		new LuaMethod("KillMonster", GetKillMonster),
		new LuaMethod("InterActiveNpc", GetInterActiveNpc),
		new LuaMethod("InterActiveItem", GetInterActiveItem),
		new LuaMethod("KillCollect", GetKillCollect),
		new LuaMethod("Convoy", GetConvoy),
		new LuaMethod("Guard", GetGuard),
		new LuaMethod("Area", GetArea),
		new LuaMethod("KillPlayer", GetKillPlayer),
		new LuaMethod("GotBagItem", GetGotBagItem),
		new LuaMethod("Challenge", GetChallenge),
		new LuaMethod("ConqueringtheDemons", GetConqueringtheDemons),
		new LuaMethod("Steal", GetSteal),
		new LuaMethod("RefineSoul", GetRefineSoul),
		new LuaMethod("CatchPet", GetCatchPet),
		new LuaMethod("Treasure", GetTreasure),
		new LuaMethod("LevelUp", GetLevelUp),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		// L is the Lua state to register into. The dotted name, the enum's Type and the table are
		// handed over together in one call.
		LuaScriptMgr.RegisterLib(L, "QuestData.EventType", typeof(QuestData.EventType), enums);
	}
	
	/// <summary>
	/// The attribute lets native Lua code call this static method, which ahead-of-time compiled
	/// Mono builds need for callbacks. Every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetINVALID(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.INVALID);
		// One value is left on the stack. Returning a different count would make Lua read the
		// wrong number of results.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetKillMonster(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.KillMonster);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInterActiveNpc(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.InterActiveNpc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInterActiveItem(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.InterActiveItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetKillCollect(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.KillCollect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetConvoy(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.Convoy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGuard(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.Guard);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetArea(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.Area);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetKillPlayer(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.KillPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGotBagItem(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.GotBagItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChallenge(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.Challenge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetConqueringtheDemons(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.ConqueringtheDemons);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSteal(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.Steal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRefineSoul(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.RefineSoul);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCatchPet(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.CatchPet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTreasure(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.Treasure);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLevelUp(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestData.EventType.LevelUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the cast truncates toward zero: 3.7 becomes 3 and -0.5
		// becomes 0. Under the standard Lua API, a non-numeric argument reads as 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// C# lets any int be cast to an enum, so a number matching no member still produces a
		// value, just one with no name.
		QuestData.EventType o = (QuestData.EventType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// The boxed argument must unbox as QuestData.EventType, as values from the getters or
		// IntToEnum do. Other boxed types make this cast throw.
		QuestData.EventType arg0 = (QuestData.EventType)LuaScriptMgr.GetVarObject(L, 1);
		// Lua numbers are doubles, so the enum's integer value is widened before it is pushed.
		double o = (double)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
