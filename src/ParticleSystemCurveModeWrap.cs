/*
 * Registers ParticleSystemCurveMode, with its four named constants, for Lua. Each call arrives
 * with the state pointer L. Each getter pushes a fixed value, while the two converters read their
 * single argument from index 1. Adding a member takes both a new getter and a matching entry in
 * the enums array.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemCurveModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Constant", GetConstant),
		new LuaMethod("Curve", GetCurve),
		new LuaMethod("TwoCurves", GetTwoCurves),
		new LuaMethod("TwoConstants", GetTwoConstants),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemCurveMode", typeof(ParticleSystemCurveMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetConstant(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCurveMode.Constant);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurve(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCurveMode.Curve);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTwoCurves(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCurveMode.TwoCurves);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTwoConstants(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCurveMode.TwoConstants);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Index 1 is the first Lua argument, so a value such as 3.5 truncates to 3. The enum cast
		// then accepts that integer whether or not a named member has that number.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemCurveMode o = (ParticleSystemCurveMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		ParticleSystemCurveMode arg0 = (ParticleSystemCurveMode)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemCurveMode));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
