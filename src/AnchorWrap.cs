/*
 * Exposes the Anchor enum to Lua as a table named "Anchor". Each member is published through a
 * getter that pushes the enum value, and IntToEnum and EnumToInt convert between Lua numbers and
 * Anchor values in both directions.
 */
using System;
using LuaInterface;
using CommonUI.Data;

public class AnchorWrap
{
	public AnchorWrap()
	{
	}

	/// <summary>
	/// Static table passed to RegisterLib; enum members and the two conversion helpers are all
	/// registered as methods.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NONE", GetNONE),
		new LuaMethod("ANCHOR_LEFT", GetANCHOR_LEFT),
		new LuaMethod("ANCHOR_HCENTER", GetANCHOR_HCENTER),
		new LuaMethod("ANCHOR_RIGHT", GetANCHOR_RIGHT),
		new LuaMethod("ANCHOR_TOP", GetANCHOR_TOP),
		new LuaMethod("ANCHOR_VCENTER", GetANCHOR_VCENTER),
		new LuaMethod("ANCHOR_BOTTOM", GetANCHOR_BOTTOM),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Anchor", typeof(Anchor), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNONE(IntPtr L)
	{
		LuaScriptMgr.Push(L, Anchor.NONE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetANCHOR_LEFT(IntPtr L)
	{
		LuaScriptMgr.Push(L, Anchor.ANCHOR_LEFT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetANCHOR_HCENTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, Anchor.ANCHOR_HCENTER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetANCHOR_RIGHT(IntPtr L)
	{
		LuaScriptMgr.Push(L, Anchor.ANCHOR_RIGHT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetANCHOR_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, Anchor.ANCHOR_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetANCHOR_VCENTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, Anchor.ANCHOR_VCENTER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetANCHOR_BOTTOM(IntPtr L)
	{
		LuaScriptMgr.Push(L, Anchor.ANCHOR_BOTTOM);
		return 1;
	}

	/// <summary>
	/// Converts the first Lua argument to an Anchor. The C# cast does not check that the number
	/// matches a named member, so for example 99 becomes an unnamed Anchor value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 for an argument that is not a number, and any fraction is
		// truncated by the int cast.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		Anchor o = (Anchor)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// Unboxing requires the boxed value to actually be an Anchor, so a plain number here fails
		// the cast instead of converting.
		Anchor arg0 = (Anchor)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
