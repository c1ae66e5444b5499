/*
 * Exposes the TextBorderCount enum to Lua as a library of the same name. The static enums table
 * pairs each Lua-visible name with a callback, and Register passes it to LuaScriptMgr.RegisterLib.
 * Each getter pushes one enum member onto the Lua stack, while IntToEnum and EnumToInt convert
 * between the enum and its integer value.
 */
using System;
using LuaInterface;

public class CommonUI_Data_TextBorderCountWrap
{
	/// <summary>
	/// The strings are the keys Lua code looks up, so renaming one breaks any script that uses it.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Null", GetNull),
		new LuaMethod("Shadow", GetShadow),
		new LuaMethod("Border_4", GetBorder_4),
		new LuaMethod("Border", GetBorder),
		new LuaMethod("Shadow_L_T", GetShadow_L_T),
		new LuaMethod("Shadow_C_T", GetShadow_C_T),
		new LuaMethod("Shadow_R_T", GetShadow_R_T),
		new LuaMethod("Shadow_L_C", GetShadow_L_C),
		new LuaMethod("Shadow_C_C", GetShadow_C_C),
		new LuaMethod("Shadow_R_C", GetShadow_R_C),
		new LuaMethod("Shadow_L_B", GetShadow_L_B),
		new LuaMethod("Shadow_C_B", GetShadow_C_B),
		new LuaMethod("Shadow_R_B", GetShadow_R_B),
		new LuaMethod("IntToEnum", IntToEnum),		
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TextBorderCount", typeof(CommonUI.Data.TextBorderCount), enums);
	}

	/// <summary>
	/// As with every callback here, the value returned is the count of results left on the Lua
	/// stack, in this case the one pushed member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNull(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Null);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBorder_4(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Border_4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBorder(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Border);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_L_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_L_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_C_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_C_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_R_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_R_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_L_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_L_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_C_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_C_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_R_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_R_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_L_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_L_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_C_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_C_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShadow_R_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.TextBorderCount.Shadow_R_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber reads argument 1 as a double and the long cast truncates toward zero, so
		// 2.9 becomes 2 and -1.5 becomes -1.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		// The cast is not checked against the declared members, so a number with no matching
		// member yields an unnamed enum value rather than an error.
		CommonUI.Data.TextBorderCount o = (CommonUI.Data.TextBorderCount)(int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// Argument 1 is unboxed straight to the enum, so it must hold a TextBorderCount value; the
		// int cast then yields its underlying number.
		CommonUI.Data.TextBorderCount arg0 = (CommonUI.Data.TextBorderCount)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
