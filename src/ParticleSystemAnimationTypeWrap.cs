/*
 * Exposes Unity's ParticleSystemAnimationType enum to Lua as a library table whose entries push
 * either enum value or convert between the enum and integers.
 */
using System;
using LuaInterface;
using UnityEngine;

public class ParticleSystemAnimationTypeWrap {
	public ParticleSystemAnimationTypeWrap() {
	}
	/// <summary>
	/// Each callback pushes one result and returns 1, the count of values it leaves on the Lua
	/// stack.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[] {
	new LuaMethod("WholeSheet", GetWholeSheet),
	new LuaMethod("SingleRow", GetSingleRow),
	new LuaMethod("IntToEnum", IntToEnum),
	new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemAnimationType", typeof(ParticleSystemAnimationType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWholeSheet(IntPtr L) {
		LuaScriptMgr.Push(L, ParticleSystemAnimationType.WholeSheet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSingleRow(IntPtr L) {
		LuaScriptMgr.Push(L, ParticleSystemAnimationType.SingleRow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L) {
		// Reads the first Lua argument as a number and truncates it through long, so 1.9 becomes
		// 1.
		int arg0 = (int)(long)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemAnimationType o = (ParticleSystemAnimationType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L) {
		// The first argument must unbox to ParticleSystemAnimationType for this cast to succeed.
		ParticleSystemAnimationType o = (ParticleSystemAnimationType)LuaScriptMgr.GetNetObject(L, 1);
		LuaScriptMgr.Push(L, (int)o);
		return 1;
	}
}
