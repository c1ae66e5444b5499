/*
 * Registers ParticleSystemCollisionQuality for Lua. High, Medium and Low each become a function
 * that pushes that constant, and IntToEnum and EnumToInt convert between the enum and its integer
 * value. Each callback reads at most stack index 1 and returns exactly one result.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemCollisionQualityWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("High", GetHigh),
		new LuaMethod("Medium", GetMedium),
		new LuaMethod("Low", GetLow),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemCollisionQuality", typeof(ParticleSystemCollisionQuality), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHigh(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCollisionQuality.High);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMedium(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCollisionQuality.Medium);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLow(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCollisionQuality.Low);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the int cast truncates toward zero, so 1.9 becomes 1
		// and -0.5 becomes 0 before the enum cast.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemCollisionQuality o = (ParticleSystemCollisionQuality)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		ParticleSystemCollisionQuality arg0 = (ParticleSystemCollisionQuality)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemCollisionQuality));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
