/*
 * Exposes the InputField.LineType enum to Lua in the same way. Register publishes the three member
 * getters and the two conversion functions under the dotted name, and each callback leaves one
 * result on the Lua stack.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_InputField_LineTypeWrap
{
	public UnityEngine_UI_InputField_LineTypeWrap()
	{
	}
	private static LuaMethod[] enums = new LuaMethod[] {
		new LuaMethod("SingleLine", GetSingleLine),
		new LuaMethod("MultiLineSubmit", GetMultiLineSubmit),
		new LuaMethod("MultiLineNewline", GetMultiLineNewline),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt)
	};
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.InputField.LineType", typeof(UnityEngine.UI.InputField.LineType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSingleLine(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.LineType.SingleLine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMultiLineSubmit(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.LineType.MultiLineSubmit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMultiLineNewline(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.InputField.LineType.MultiLineNewline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The double is truncated through long and then narrowed to int before the enum cast, so
		// 1.8 maps to value 1.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.UI.InputField.LineType o = (UnityEngine.UI.InputField.LineType)(int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// The object is unboxed straight to LineType with no conversion, so a boxed value of
		// another underlying type throws.
		UnityEngine.UI.InputField.LineType arg0 = (UnityEngine.UI.InputField.LineType)LuaScriptMgr.GetNetObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
