/*
 * Exposes XmdsConstConfig to Lua under its namespaced name XmdsCommon.EditorData.XmdsConstConfig.
 * Its fields are static values read straight from the class, each through a getter with no setter,
 * so scripts can read them but not assign them. GetSubStateActionName converts a Lua number to a
 * byte and returns the string the class gives for it. New builds an instance only when it is
 * called with no arguments.
 */
using System;
using XmdsCommon.EditorData;
using LuaInterface;

public class XmdsCommon_EditorData_XmdsConstConfigWrap
{
	static Type classType = typeof(XmdsConstConfig);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetSubStateActionName", GetSubStateActionName),
			new LuaMethod("New", _CreateXmdsCommon_EditorData_XmdsConstConfig),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter leaves each entry read-only from Lua; the getters never touch the stack
		// for an object, because the values are static.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AUTO_GUARD_MODE_MAP", get_AUTO_GUARD_MODE_MAP, null),
			new LuaField("AUTO_GUARD_MODE_POINT", get_AUTO_GUARD_MODE_POINT, null),
			new LuaField("TIPS_CAN_NOT_RIDE", get_TIPS_CAN_NOT_RIDE, null),
			new LuaField("TIPS_UNDER_ATTACK", get_TIPS_UNDER_ATTACK, null),
			new LuaField("TIPS_BE_BUSY", get_TIPS_BE_BUSY, null),
			new LuaField("TIPS_MP_NOT_ENOUGH", get_TIPS_MP_NOT_ENOUGH, null),
			new LuaField("TIPS_CAN_NOT_USE_SKILL", get_TIPS_CAN_NOT_USE_SKILL, null),
			new LuaField("TIPS_CAN_NOT_ENTER_SCENE", get_TIPS_CAN_NOT_ENTER_SCENE, null),
			new LuaField("TIPS_REFINE_PUT_OK", get_TIPS_REFINE_PUT_OK, null),
			new LuaField("TIPS_REFINE_GET_OK", get_TIPS_REFINE_GET_OK, null),
			new LuaField("TIPS_IN_PK_PROTECT", get_TIPS_IN_PK_PROTECT, null),
			new LuaField("TIPS_REFINE_BLINK", get_TIPS_REFINE_BLINK, null),
			new LuaField("TIPS_FIRST_CANNOT_AUTO", get_TIPS_FIRST_CANNOT_AUTO, null),
		};

		// The Lua name given here is the namespaced one, not the short class name the other
		// wrappers use.
		LuaScriptMgr.RegisterLib(L, "XmdsCommon.EditorData.XmdsConstConfig", typeof(XmdsConstConfig), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateXmdsCommon_EditorData_XmdsConstConfig(IntPtr L)
	{
		// Any argument at all, even a single one, leads to the invalid-arguments error; only
		// XmdsConstConfig.New() builds an instance.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			XmdsConstConfig obj = new XmdsConstConfig();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: XmdsCommon.EditorData.XmdsConstConfig.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AUTO_GUARD_MODE_MAP(IntPtr L)
	{
		// Push sends the static value as the one result; every constant getter below repeats this
		// same two-line pattern.
		LuaScriptMgr.Push(L, XmdsConstConfig.AUTO_GUARD_MODE_MAP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AUTO_GUARD_MODE_POINT(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.AUTO_GUARD_MODE_POINT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_CAN_NOT_RIDE(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_CAN_NOT_RIDE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_UNDER_ATTACK(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_UNDER_ATTACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_BE_BUSY(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_BE_BUSY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_MP_NOT_ENOUGH(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_MP_NOT_ENOUGH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_CAN_NOT_USE_SKILL(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_CAN_NOT_USE_SKILL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_CAN_NOT_ENTER_SCENE(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_CAN_NOT_ENTER_SCENE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_REFINE_PUT_OK(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_REFINE_PUT_OK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_REFINE_GET_OK(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_REFINE_GET_OK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_IN_PK_PROTECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_IN_PK_PROTECT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_REFINE_BLINK(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_REFINE_BLINK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TIPS_FIRST_CANNOT_AUTO(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsConstConfig.TIPS_FIRST_CANNOT_AUTO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSubStateActionName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The number is truncated and narrowed to a byte, so 3.8 becomes sub-state 3.
		byte subState = (byte)LuaScriptMgr.GetNumber(L, 1);
		String o = XmdsConstConfig.GetSubStateActionName(subState);
		// The string from XmdsConstConfig is pushed as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
