/*
 * Exposes Unity's ParticleSystemCollisionMode enum to Lua as a table of callbacks. The enums array
 * pairs each Lua-visible name with a static function. Register hands that array to
 * LuaScriptMgr.RegisterLib under the full type name, so it must run on a Lua state before scripts
 * there can use these entries.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemCollisionModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Collision3D", GetCollision3D),
		new LuaMethod("Collision2D", GetCollision2D),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemCollisionMode", typeof(ParticleSystemCollisionMode), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCollision3D(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCollisionMode.Collision3D);
		// Lua C functions report how many values they left on the stack, and 1 means that only the
		// pushed enum value is returned to the caller.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCollision2D(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemCollisionMode.Collision2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemCollisionMode o = (ParticleSystemCollisionMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		ParticleSystemCollisionMode arg0 = (ParticleSystemCollisionMode)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemCollisionMode));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
