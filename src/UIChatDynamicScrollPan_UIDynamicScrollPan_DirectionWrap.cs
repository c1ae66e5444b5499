/*
 * Exposes the nested UIDynamicScrollPan_Direction enum to Lua under
 * "UIChatDynamicScrollPan.UIDynamicScrollPan_Direction". Four getters push the named members.
 * IntToEnum and EnumToInt convert between Lua numbers and enum values, which is the form
 * SetDirection on the scroll panel expects.
 */
using System;
using LuaInterface;

public class UIChatDynamicScrollPan_UIDynamicScrollPan_DirectionWrap
{
	/// <summary>
	/// Static table built when the class is first used and passed to RegisterLib. Its entries are
	/// the Lua keys.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("eAddToTop", GeteAddToTop),
		new LuaMethod("eAddToBottom", GeteAddToBottom),
		new LuaMethod("eAddToLeft", GeteAddToLeft),
		new LuaMethod("eAddToRight", GeteAddToRight),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UIChatDynamicScrollPan.UIDynamicScrollPan_Direction", typeof(UIChatDynamicScrollPan.UIDynamicScrollPan_Direction), enums);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GeteAddToTop(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIChatDynamicScrollPan.UIDynamicScrollPan_Direction.eAddToTop);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GeteAddToBottom(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIChatDynamicScrollPan.UIDynamicScrollPan_Direction.eAddToBottom);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GeteAddToLeft(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIChatDynamicScrollPan.UIDynamicScrollPan_Direction.eAddToLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GeteAddToRight(IntPtr L)
	{
		LuaScriptMgr.Push(L, UIChatDynamicScrollPan.UIDynamicScrollPan_Direction.eAddToRight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua double is truncated through long to int, so 1.7 becomes 1. A C# enum cast
		// accepts any int, so numbers that match no declared member still produce a Direction
		// value.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		UIChatDynamicScrollPan.UIDynamicScrollPan_Direction o = (UIChatDynamicScrollPan.UIDynamicScrollPan_Direction)(int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// Slot 1 has to hold a boxed Direction value. Unboxing any other type throws an
		// InvalidCastException.
		UIChatDynamicScrollPan.UIDynamicScrollPan_Direction arg0 = (UIChatDynamicScrollPan.UIDynamicScrollPan_Direction)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
