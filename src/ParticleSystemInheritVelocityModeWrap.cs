/*
 * Wraps ParticleSystemInheritVelocityMode for Lua with getters for Initial and Current plus the
 * integer converters. Each entry in the enums array binds one Lua-facing name to one static
 * callback.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemInheritVelocityModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Initial", GetInitial),
		new LuaMethod("Current", GetCurrent),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt)
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemInheritVelocityMode", typeof(ParticleSystemInheritVelocityMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInitial(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemInheritVelocityMode.Initial);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrent(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemInheritVelocityMode.Current);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// A call with no argument, or with a non-numeric one, reads as 0 through lua_tonumber, so
		// IntToEnum then pushes the enum value numbered 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemInheritVelocityMode o = (ParticleSystemInheritVelocityMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		ParticleSystemInheritVelocityMode arg0 = (ParticleSystemInheritVelocityMode)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemInheritVelocityMode));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
