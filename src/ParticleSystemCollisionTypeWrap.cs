/*
 * Makes ParticleSystemCollisionType reachable from Lua under the name
 * UnityEngine.ParticleSystemCollisionType. Planes and World are exposed as value-pushing
 * functions, alongside two integer conversion helpers, and all of them are listed in one
 * registration table.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemCollisionTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Planes", GetPlanes),
		new LuaMethod("World", GetWorld),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemCollisionType", typeof(ParticleSystemCollisionType), enums);
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as a native callback target, which ahead-of-time
	/// compiled Mono builds need so that the Lua runtime can call back into C#.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlanes(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCollisionType.Planes);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorld(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCollisionType.World);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemCollisionType o = (ParticleSystemCollisionType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		ParticleSystemCollisionType arg0 = (ParticleSystemCollisionType)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemCollisionType));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
