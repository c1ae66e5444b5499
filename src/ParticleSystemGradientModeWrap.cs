/*
 * Registers ParticleSystemGradientMode with Lua under its UnityEngine-qualified name. The static
 * enums table is initialized before the class is first used. It maps Color, Gradient, TwoColors
 * and TwoGradients to getters and adds the two integer converters. Register passes the table,
 * together with the enum's Type, to LuaScriptMgr.RegisterLib.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemGradientModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Color", GetColor),
		new LuaMethod("Gradient", GetGradient),
		new LuaMethod("TwoColors", GetTwoColors),
		new LuaMethod("TwoGradients", GetTwoGradients),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemGradientMode", typeof(ParticleSystemGradientMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetColor(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemGradientMode.Color);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGradient(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemGradientMode.Gradient);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTwoColors(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemGradientMode.TwoColors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTwoGradients(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemGradientMode.TwoGradients);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The C# cast just reinterprets the integer. An argument like 2.9 therefore ends up as the
		// enum value numbered 2, whether or not one of the four named members has that number.
		ParticleSystemGradientMode o = (ParticleSystemGradientMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		ParticleSystemGradientMode arg0 = (ParticleSystemGradientMode)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemGradientMode));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
