/*
 * Publishes the HZItemShow.CompType enum to Lua under the library name "HZItemShow.CompType".
 * Register must run on a Lua state before scripts use that name. It hands the static enums table
 * to LuaScriptMgr.RegisterLib, which links each Lua-visible name to one of the callbacks below.
 * Each named-member callback pushes one fixed enum value. IntToEnum and EnumToInt convert between
 * numbers and that enum in both directions.
 */
using System;
using LuaInterface;

public class HZItemShow_CompTypeWrap {
	public HZItemShow_CompTypeWrap()
	{
	}

	/// <summary>
	/// Name-to-callback table passed to RegisterLib. The string is the key Lua code sees, so
	/// renaming an entry changes the script-facing name even if the C# member keeps its own.
	/// IntToEnum and EnumToInt sit in the same table as the member names.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("background", new LuaCSFunction(Getbackground)),
		new LuaMethod("icon", new LuaCSFunction(Geticon)),
		new LuaMethod("red_limit", new LuaCSFunction(Getred_limit)),
		new LuaMethod("select", new LuaCSFunction(Getselect)),
		new LuaMethod("new_flag", new LuaCSFunction(Getnew_flag)),
		new LuaMethod("label_num", new LuaCSFunction(Getlabel_num)),
		new LuaMethod("label_strengthen", new LuaCSFunction(Getlabel_strengthen)),
		new LuaMethod("equip_bag", new LuaCSFunction(Getequip_bag)),
		new LuaMethod("star0", new LuaCSFunction(Getstar0)),
		new LuaMethod("star1", new LuaCSFunction(Getstar1)),
		new LuaMethod("star2", new LuaCSFunction(Getstar2)),
		new LuaMethod("star3", new LuaCSFunction(Getstar3)),
		new LuaMethod("star4", new LuaCSFunction(Getstar4)),
		new LuaMethod("score_up", new LuaCSFunction(Getscore_up)),
		new LuaMethod("unidentify", new LuaCSFunction(Getunidentify)),
		new LuaMethod("bind", new LuaCSFunction(Getbind)),
		new LuaMethod("effect", new LuaCSFunction(Geteffect)),
		new LuaMethod("red_point", new LuaCSFunction(Getred_point)),
		new LuaMethod("MAX", new LuaCSFunction(GetMAX)),
		new LuaMethod("IntToEnum", new LuaCSFunction(IntToEnum)),
		new LuaMethod("EnumToInt", new LuaCSFunction(EnumToInt)),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "HZItemShow.CompType", typeof(HZItemShow.CompType), enums);
	}

	/// <summary>
	/// The attribute marks a static method that native Lua code calls back into, as ahead-of-time
	/// Mono targets require; every callback in this class carries it. Each callback returns the
	/// number of values it left on the Lua stack, here one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getbackground(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.background);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Geticon(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.icon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getred_limit(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.red_limit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getselect(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.select);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getnew_flag(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.new_flag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getlabel_num(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.label_num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getlabel_strengthen(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.label_strengthen);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getequip_bag(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.equip_bag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getstar0(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.star0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getstar1(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.star1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getstar2(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.star2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getstar3(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.star3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getstar4(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.star4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getscore_up(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.score_up);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getunidentify(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.unidentify);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getbind(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.bind);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Geteffect(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.effect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getred_point(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.red_point);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMAX(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.CompType.MAX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, or zero for a non-numeric argument. The int cast truncates
		// toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// Casting an int to an enum does not check that a named member has that value, so 99 comes
		// back as an unnamed CompType value rather than an error.
		HZItemShow.CompType o = (HZItemShow.CompType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		System.Object obj = LuaScriptMgr.GetVarObject(L, 1);
		// The (int) cast unboxes, so argument 1 must be a boxed value whose runtime type is int or
		// an enum backed by int; anything else throws InvalidCastException. The result goes back
		// as a double, Lua's number type.
		double arg0 = (double)((int)obj);
		LuaScriptMgr.Push(L, arg0);
		return 1;
	}
}
