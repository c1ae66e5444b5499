/*
 * Exposes the ScrollRect.MovementType enum to Lua as a library whose entries push each named value
 * or convert between integers and the enum. Register binds the enums table under the dotted name;
 * every callback reads its argument from Lua stack index 1 and returns 1, the number of values it
 * pushed back.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_ScrollRect_MovementTypeWrap
{
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.ScrollRect.MovementType", typeof(UnityEngine.UI.ScrollRect.MovementType), enums);
	}

	private static LuaMethod[] enums = 
	{
		new LuaMethod("Unrestricted", GetUnrestricted),
		new LuaMethod("Elastic", GetElastic),
		new LuaMethod("Clamped", GetClamped),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnrestricted(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.ScrollRect.MovementType.Unrestricted);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetElastic(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.ScrollRect.MovementType.Elastic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClamped(IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.ScrollRect.MovementType.Clamped);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, so the int cast truncates, e.g. 1.9 becomes 1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.UI.ScrollRect.MovementType o = (UnityEngine.UI.ScrollRect.MovementType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// Unboxing needs the stored object to be a MovementType itself, otherwise the cast throws.
		UnityEngine.UI.ScrollRect.MovementType arg0 = (UnityEngine.UI.ScrollRect.MovementType)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
