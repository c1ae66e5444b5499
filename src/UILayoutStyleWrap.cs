/*
 * Exposes the CommonUI.Data.UILayoutStyle enum to Lua under the name "UILayoutStyle". Each named
 * entry is a getter that pushes one enum member. IntToEnum and EnumToInt convert between Lua
 * numbers and enum values in both directions. Only the enums array is registered, with no instance
 * methods, properties or base type.
 */
using System;
using LuaInterface;

public class UILayoutStyleWrap
{
	/// <summary>
	/// The string keys are the names Lua scripts index. "NULL" is an ordinary key for an enum
	/// member, not Lua nil.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NULL", GetNULL),
		new LuaMethod("COLOR", GetCOLOR),
		new LuaMethod("SPRITE", GetSPRITE),
		new LuaMethod("IMAGE_STYLE_ALL_8", GetIMAGE_STYLE_ALL_8),
		new LuaMethod("IMAGE_STYLE_ALL_9", GetIMAGE_STYLE_ALL_9),
		new LuaMethod("IMAGE_STYLE_H_012", GetIMAGE_STYLE_H_012),
		new LuaMethod("IMAGE_STYLE_V_036", GetIMAGE_STYLE_V_036),
		new LuaMethod("IMAGE_STYLE_HLM", GetIMAGE_STYLE_HLM),
		new LuaMethod("IMAGE_STYLE_VTM", GetIMAGE_STYLE_VTM),
		new LuaMethod("IMAGE_STYLE_BACK_4", GetIMAGE_STYLE_BACK_4),
		new LuaMethod("IMAGE_STYLE_BACK_4_CENTER", GetIMAGE_STYLE_BACK_4_CENTER),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
		// Registers the enum under the short name "UILayoutStyle", not its full CommonUI.Data
		// path.
		LuaScriptMgr.RegisterLib(L, "UILayoutStyle", typeof(CommonUI.Data.UILayoutStyle), enums);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetNULL(IntPtr L)
	{
		// Pushes the enum member named NULL, which is a real value on the Lua side, not nil.
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.NULL);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCOLOR(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.COLOR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSPRITE(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.SPRITE);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_ALL_8(IntPtr L)
	{
		// IMAGE_STYLE_ALL_8 and ALL_9 are separate members, and each has its own getter.
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_ALL_8);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_ALL_9(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_ALL_9);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_H_012(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_H_012);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_V_036(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_V_036);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_HLM(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_HLM);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_VTM(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_VTM);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_BACK_4(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_BACK_4);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIMAGE_STYLE_BACK_4_CENTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUI.Data.UILayoutStyle.IMAGE_STYLE_BACK_4_CENTER);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		// The Lua double is truncated through long to int, so 2.9 becomes 2. A C# enum cast keeps
		// ints that match no declared member.
		CommonUI.Data.UILayoutStyle o = (CommonUI.Data.UILayoutStyle)(int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// Slot 1 has to hold a boxed UILayoutStyle. A value of another type makes the unboxing
		// cast throw an InvalidCastException.
		CommonUI.Data.UILayoutStyle arg0 = (CommonUI.Data.UILayoutStyle)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
