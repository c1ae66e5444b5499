/*
 * Publishes ParticleSystemMeshShapeType to Lua as UnityEngine.ParticleSystemMeshShapeType. Vertex,
 * Edge and Triangle are fetched by calling their getters, and IntToEnum and EnumToInt translate
 * between numbers and enum values. None of the callbacks keep state between calls; they only read
 * the Lua stack and push one result.
 */
using UnityEngine;
using System;
using LuaInterface;

public class ParticleSystemMeshShapeTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Vertex", GetVertex),
		new LuaMethod("Edge", GetEdge),
		new LuaMethod("Triangle", GetTriangle),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemMeshShapeType", typeof(ParticleSystemMeshShapeType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVertex(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemMeshShapeType.Vertex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEdge(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemMeshShapeType.Edge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTriangle(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemMeshShapeType.Triangle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemMeshShapeType o = (ParticleSystemMeshShapeType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// The argument is taken from stack index 1 as a boxed enum and narrowed to its integer
		// value before being pushed back.
		ParticleSystemMeshShapeType arg0 = (ParticleSystemMeshShapeType)LuaScriptMgr.GetNetObject(L, 1, typeof(ParticleSystemMeshShapeType));
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
