/*
 * Exposes UnityEngine.CameraType to Lua as a library of three value getters plus integer
 * conversions, each returning 1 as its count of pushed results.
 */
using System;
using LuaInterface;
using UnityEngine;

public class CameraTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Game", GetGame),
		new LuaMethod("SceneView", GetSceneView),
		new LuaMethod("Preview", GetPreview),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.CameraType", typeof(UnityEngine.CameraType), enums);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGame(IntPtr L)
	{
		// Casting to Enum picks the Enum overload of Push.
		LuaScriptMgr.Push(L, (Enum)UnityEngine.CameraType.Game);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSceneView(IntPtr L)
	{
		LuaScriptMgr.Push(L, (Enum)UnityEngine.CameraType.SceneView);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPreview(IntPtr L)
	{
		LuaScriptMgr.Push(L, (Enum)UnityEngine.CameraType.Preview);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The double from Lua is truncated toward zero, so 2.7 becomes 2.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		// Out-of-range integers still convert, yielding an unnamed CameraType value.
		UnityEngine.CameraType o = (UnityEngine.CameraType)(int)arg0;
		LuaScriptMgr.Push(L, (Enum)o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// Unboxing throws unless stack slot 1 holds a CameraType.
		UnityEngine.CameraType o = (UnityEngine.CameraType)LuaScriptMgr.GetVarObject(L, 1);
		long ret = (int)o;
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
}
