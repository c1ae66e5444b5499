/*
 * Exposes Unity's AudioSourceCurveType enum to Lua as a library table named
 * "UnityEngine.AudioSourceCurveType", built by Register from the enums array of C# callbacks. Each
 * getter pushes one enum value, and two helpers convert between the enum and plain integers; every
 * callback returns 1, the number of results it leaves on the Lua stack.
 */
using UnityEngine;
using LuaInterface;

public class AudioSourceCurveTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("CustomRolloff", GetCustomRolloff),
		new LuaMethod("SpatialBlend", GetSpatialBlend),
		new LuaMethod("ReverbZoneMix", GetReverbZoneMix),
		new LuaMethod("Spread", GetSpread),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};
	public AudioSourceCurveTypeWrap()
	{
	}

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AudioSourceCurveType", typeof(AudioSourceCurveType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCustomRolloff(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, AudioSourceCurveType.CustomRolloff);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpatialBlend(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, AudioSourceCurveType.SpatialBlend);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReverbZoneMix(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, AudioSourceCurveType.ReverbZoneMix);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpread(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, AudioSourceCurveType.Spread);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
	    // The Lua number is truncated toward zero, so 2.7 yields 2, and then narrowed to int,
	    // which does not check the range.
	    long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
	    AudioSourceCurveType o = (AudioSourceCurveType)(int)arg0;
	    LuaScriptMgr.Push(L, o);
	    return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(System.IntPtr L)
	{
		// Reverses IntToEnum: argument 1 is fetched as an AudioSourceCurveType, and its underlying
		// integer is pushed back to Lua.
		AudioSourceCurveType arg0 = (AudioSourceCurveType)LuaScriptMgr.GetNetObject(L, 1, typeof(AudioSourceCurveType));
		int o = (int)arg0;
		LuaDLL.lua_pushinteger(L, o);
		return 1;
	}
}
