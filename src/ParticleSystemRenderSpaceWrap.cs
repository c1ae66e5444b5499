/*
 * Exposes ParticleSystemRenderSpace to Lua with View, World and Local getters plus integer
 * conversion. Register installs the enums table into whichever Lua state is passed as L.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemRenderSpaceWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("View", GetView),
		new LuaMethod("World", GetWorld),
		new LuaMethod("Local", GetLocal),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemRenderSpace", typeof(ParticleSystemRenderSpace), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetView(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemRenderSpace.View);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWorld(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemRenderSpace.World);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLocal(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemRenderSpace.Local);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemRenderSpace o = (ParticleSystemRenderSpace)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		ParticleSystemRenderSpace arg0 = (ParticleSystemRenderSpace)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemRenderSpace));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		// Returning 1 tells the Lua runtime to take the integer just pushed as the call's only
		// result, the same convention every callback here follows.
		return 1;
	}
}
