/*
 * Exposes the InputField.ContentType enum to Lua as a library table. Register hands the enums
 * array to LuaScriptMgr.RegisterLib under the dotted name, so each entry becomes a Lua-callable
 * function. The getters each push one enum member. IntToEnum and EnumToInt convert between numbers
 * and enum values on the Lua stack.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_InputField_ContentTypeWrap
{
	public UnityEngine_UI_InputField_ContentTypeWrap()
	{
	}
	/// <summary>
	/// Pairs each Lua-visible name with its callback. Register passes this whole array, so an enum
	/// member without an entry here cannot be reached from Lua.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[] {
		new LuaMethod("Standard", GetStandard),
		new LuaMethod("Autocorrected", GetAutocorrected),
		new LuaMethod("IntegerNumber", GetIntegerNumber),
		new LuaMethod("DecimalNumber", GetDecimalNumber),
		new LuaMethod("Alphanumeric", GetAlphanumeric),
		new LuaMethod("Name", GetName),
		new LuaMethod("EmailAddress", GetEmailAddress),
		new LuaMethod("Password", GetPassword),
		new LuaMethod("Pin", GetPin),
		new LuaMethod("Custom", GetCustom),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt)
	};
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.InputField.ContentType", typeof(UnityEngine.UI.InputField.ContentType), enums);
	}

	/// <summary>
	/// Each getter pushes exactly one value and returns 1, the count of results Lua takes from the
	/// stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStandard(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.Standard);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAutocorrected(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.Autocorrected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIntegerNumber(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.IntegerNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDecimalNumber(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.DecimalNumber);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAlphanumeric(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.Alphanumeric);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetName(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEmailAddress(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.EmailAddress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPassword(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.Password);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPin(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.Pin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCustom(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.ContentType.Custom);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, so the cast to long truncates toward zero: 2.9 becomes 2,
		// and -1.5 becomes -1.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		// There is no range check: an int outside the defined members still casts and is pushed as
		// an unnamed enum value.
		UnityEngine.UI.InputField.ContentType o = (UnityEngine.UI.InputField.ContentType)(int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// The object at index 1 is unboxed directly, not converted, so a boxed value that cannot
		// unbox to this enum, such as a double, throws an InvalidCastException.
		UnityEngine.UI.InputField.ContentType arg0 = (UnityEngine.UI.InputField.ContentType)LuaScriptMgr.GetNetObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
