/*
 * Exposes ParticleSystemEmissionType to Lua. Time and Distance are returned by dedicated getters,
 * and IntToEnum and EnumToInt move values between the enum and plain integers.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemEmissionTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Time", GetTime),
		new LuaMethod("Distance", GetDistance),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemEmissionType", typeof(ParticleSystemEmissionType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTime(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemEmissionType.Time);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDistance(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemEmissionType.Distance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemEmissionType o = (ParticleSystemEmissionType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// GetNetObject retrieves the argument at index 1 as a ParticleSystemEmissionType object.
		// It is unboxed to the enum, cast to its underlying integer, and pushed back as the single
		// result.
		ParticleSystemEmissionType arg0 = (ParticleSystemEmissionType)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemEmissionType));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
