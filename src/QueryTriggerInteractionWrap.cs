/*
 * Exposes Unity's QueryTriggerInteraction enum to Lua as UnityEngine.QueryTriggerInteraction, with
 * one getter per named value plus two converters between enum and number. Register hands the
 * static enums table to LuaScriptMgr.RegisterLib, and each callback pushes exactly one value and
 * returns 1 as its Lua result count.
 */
using LuaInterface;
using System;
using UnityEngine;

public class QueryTriggerInteractionWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("UseGlobal", new LuaCSFunction(QueryTriggerInteractionWrap.GetUseGlobal)),
		new LuaMethod("Ignore", new LuaCSFunction(QueryTriggerInteractionWrap.GetIgnore)),
		new LuaMethod("Collide", new LuaCSFunction(QueryTriggerInteractionWrap.GetCollide)),
		new LuaMethod("IntToEnum", new LuaCSFunction(QueryTriggerInteractionWrap.IntToEnum)),
		new LuaMethod("EnumToInt", new LuaCSFunction(QueryTriggerInteractionWrap.EnumToInt))
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.QueryTriggerInteraction", typeof(QueryTriggerInteraction), QueryTriggerInteractionWrap.enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUseGlobal(IntPtr L)
	{
		LuaScriptMgr.Push(L, QueryTriggerInteraction.UseGlobal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIgnore(IntPtr L)
	{
		LuaScriptMgr.Push(L, QueryTriggerInteraction.Ignore);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCollide(IntPtr L)
	{
		LuaScriptMgr.Push(L, QueryTriggerInteraction.Collide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, so a fraction is truncated toward zero (2.9 becomes 2); no
		// range check is made, so any int becomes an enum value.
		long arg = (long)LuaDLL.lua_tonumber(L, 1);
		QueryTriggerInteraction obj = (QueryTriggerInteraction)((int)arg);
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// The boxed value from slot 1 is unboxed as int, then widened to double because Lua
		// numbers are doubles.
		QueryTriggerInteraction queryTriggerInteraction = (QueryTriggerInteraction)((int)LuaScriptMgr.GetVarObject(L, 1));
		double d = (double)((int)queryTriggerInteraction);
		LuaScriptMgr.Push(L, d);
		return 1;
	}
}
