/*
 * Exposes the TouchScreenKeyboardType enum to Lua by passing the enums table to
 * LuaScriptMgr.RegisterLib. Each getter pushes one constant, and IntToEnum and EnumToInt convert
 * between Lua numbers and enum values. The callbacks share no state.
 */
using System;
using UnityEngine;
using LuaInterface;

public class TouchScreenKeyboardTypeWrap
{
	public TouchScreenKeyboardTypeWrap()
	{
	}
	/// <summary>
	/// Lua sees these names, so renaming an entry changes the Lua-side API. Each name is paired
	/// with the callback that makes its value.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[] { new LuaMethod("Default", GetDefault), new LuaMethod("ASCIICapable", GetASCIICapable), new LuaMethod("NumbersAndPunctuation", GetNumbersAndPunctuation), new LuaMethod("URL", GetURL), new LuaMethod("NumberPad", GetNumberPad), new LuaMethod("PhonePad", GetPhonePad), new LuaMethod("NamePhonePad", GetNamePhonePad), new LuaMethod("EmailAddress", GetEmailAddress), new LuaMethod("NintendoNetworkAccount", GetNintendoNetworkAccount), new LuaMethod("IntToEnum", IntToEnum), new LuaMethod("EnumToInt", EnumToInt) };

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.TouchScreenKeyboardType", typeof(TouchScreenKeyboardType), enums);
	}

	/// <summary>
	/// The attribute lets this static method serve as a native Lua callback in ahead-of-time
	/// builds. Returning 1 tells Lua that one result was pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDefault(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.Default);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetASCIICapable(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.ASCIICapable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNumbersAndPunctuation(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.NumbersAndPunctuation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetURL(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.URL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNumberPad(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.NumberPad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPhonePad(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.PhonePad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNamePhonePad(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.NamePhonePad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEmailAddress(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.EmailAddress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNintendoNetworkAccount(IntPtr L)
	{
		LuaScriptMgr.Push(L, TouchScreenKeyboardType.NintendoNetworkAccount);
		return 1;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, so the cast truncates toward zero: 2.9 becomes 2.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		// C# enum casts accept any int, so a number with no named member still gives a value of
		// this type.
		TouchScreenKeyboardType o = (TouchScreenKeyboardType)(int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// The unboxing cast works when the argument is this enum or an int. Any other boxed type
		// throws InvalidCastException.
		TouchScreenKeyboardType arg0 = (TouchScreenKeyboardType)(int)LuaScriptMgr.GetVarObject(L, 1);
		long o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
