/*
 * Publishes UnityEngine.ParticleSystemSortMode to Lua with the same layout as the shape-type
 * wrapper. Register passes the name, Type and static enums table to LuaScriptMgr.RegisterLib, each
 * of the four getters pushes one sort mode and returns 1, and IntToEnum and EnumToInt convert
 * between numbers and the enum.
 */
using LuaInterface;
using System;
using UnityEngine;

public class ParticleSystemSortModeWrap
{
	public ParticleSystemSortModeWrap()
	{
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemSortMode", typeof(ParticleSystemSortMode), ParticleSystemSortModeWrap.enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNone(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemSortMode.None);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDistance(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemSortMode.Distance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOldestInFront(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemSortMode.OldestInFront);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetYoungestInFront(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemSortMode.YoungestInFront);
		return 1;
	}

	/// <summary>
	/// Truncates the double from lua_tonumber, so 1.0 and 1.6 both give the enum value whose
	/// underlying integer is 1, and any integer is cast without checking that it names a mode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		long num = (long)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemSortMode obj = (ParticleSystemSortMode)(int)num;
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	/// <summary>
	/// The unbox cast throws if argument 1 is not a boxed ParticleSystemSortMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		ParticleSystemSortMode particleSystemSortMode = (ParticleSystemSortMode)LuaScriptMgr.GetVarObject(L, 1);
		int num = (int)particleSystemSortMode;
		LuaScriptMgr.Push(L, num);
		return 1;
	}

	/// <summary>
	/// Each string key is what Lua looks up, paired with the callback that answers it, and a getter
	/// with no entry here is never passed to RegisterLib.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("None", ParticleSystemSortModeWrap.GetNone),
		new LuaMethod("Distance", ParticleSystemSortModeWrap.GetDistance),
		new LuaMethod("OldestInFront", ParticleSystemSortModeWrap.GetOldestInFront),
		new LuaMethod("YoungestInFront", ParticleSystemSortModeWrap.GetYoungestInFront),
		new LuaMethod("IntToEnum", ParticleSystemSortModeWrap.IntToEnum),
		new LuaMethod("EnumToInt", ParticleSystemSortModeWrap.EnumToInt)
	};
}
