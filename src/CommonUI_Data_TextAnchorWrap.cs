/*
 * Publishes the TextAnchor enum to Lua as the library TextAnchor, with the same layout as the
 * ImageAnchor binding. The static enums table links each member name to a getter that pushes that
 * value, plus IntToEnum and EnumToInt for integer conversion. Register hands the table to
 * RegisterLib, and static field initialization ensures it is filled before that call.
 */
using System;
using LuaInterface;
using CommonUI.Data;

public class CommonUI_Data_TextAnchorWrap
{
	public CommonUI_Data_TextAnchorWrap()
	{
	}

	static LuaMethod[] enums = new LuaMethod[]{
		new LuaMethod("L_T", GetL_T),
		new LuaMethod("C_T", GetC_T),
		new LuaMethod("R_T", GetR_T),
		new LuaMethod("L_C", GetL_C),
		new LuaMethod("C_C", GetC_C),
		new LuaMethod("R_C", GetR_C),
		new LuaMethod("L_B", GetL_B),
		new LuaMethod("C_B", GetC_B),
		new LuaMethod("R_B", GetR_B),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
        LuaScriptMgr.RegisterLib(L, "TextAnchor", typeof(TextAnchor), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetL_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.L_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetC_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.C_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetR_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.R_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetL_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.L_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetC_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.C_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetR_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.R_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetL_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.L_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetC_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.C_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetR_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextAnchor.R_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// A non-number reads as 0 and fractions are dropped, so IntToEnum(4.9) yields the member
		// whose value is 4; an integer matching no member still passes the cast unchecked.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		TextAnchor o = (TextAnchor)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// The argument is unboxed directly to TextAnchor, so it is expected to be a value pushed
		// by the getters above.
		TextAnchor arg0 = (TextAnchor)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
