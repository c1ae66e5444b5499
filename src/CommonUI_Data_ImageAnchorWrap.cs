/*
 * Publishes the ImageAnchor enum to Lua as the library ImageAnchor. The static enums table maps
 * each member name to a getter that pushes that value, and adds IntToEnum and EnumToInt to convert
 * between the enum and its integer value. Register passes this table to RegisterLib, and static
 * field initialization guarantees it is built before that call.
 */
using System;
using LuaInterface;
using CommonUI.Data;

public class CommonUI_Data_ImageAnchorWrap
{
	public CommonUI_Data_ImageAnchorWrap()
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
        LuaScriptMgr.RegisterLib(L, "ImageAnchor", typeof(ImageAnchor), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetL_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.L_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetC_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.C_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetR_T(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.R_T);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetL_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.L_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetC_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.C_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetR_C(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.R_C);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetL_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.L_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetC_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.C_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetR_B(IntPtr L)
	{
		LuaScriptMgr.Push(L, ImageAnchor.R_B);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 for a non-number, and the int cast drops fractions, so
		// IntToEnum(2.7) gives the member whose value is 2; the enum cast does no range check.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		ImageAnchor o = (ImageAnchor)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// The argument is unboxed directly to ImageAnchor, so it is expected to be a value pushed
		// by the getters above.
		ImageAnchor arg0 = (ImageAnchor)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
