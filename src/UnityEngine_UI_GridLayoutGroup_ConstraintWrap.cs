/*
 * Exposes the GridLayoutGroup.Constraint enum to Lua: Register passes the enums table to
 * LuaScriptMgr.RegisterLib, and each callback pushes a named value or converts between the enum
 * and its integer.
 */
using System;
using UnityEngine;
using LuaInterface;

public class UnityEngine_UI_GridLayoutGroup_ConstraintWrap
{
	public UnityEngine_UI_GridLayoutGroup_ConstraintWrap()
	{
	}
	
	/// <summary>
	/// The names are the keys Lua scripts use on the registered library.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Flexible", GetFlexible),
		new LuaMethod("FixedColumnCount", GetFixedColumnCount),
		new LuaMethod("FixedRowCount", GetFixedRowCount),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.GridLayoutGroup.Constraint", typeof(UnityEngine.UI.GridLayoutGroup.Constraint), enums);
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFlexible(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.Flexible);
		// Returning 1 tells Lua that one result was pushed.
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFixedColumnCount(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.FixedColumnCount);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFixedRowCount(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.FixedRowCount);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// The Lua number arrives as a double, and casting through long drops any fraction, so 2.7
		// becomes 2.
		int arg0 = (int)(long)LuaDLL.lua_tonumber(L, 1);
		// The cast has no range check, so an integer with no named member still yields a
		// Constraint holding it.
		UnityEngine.UI.GridLayoutGroup.Constraint o = (UnityEngine.UI.GridLayoutGroup.Constraint)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(System.IntPtr L)
	{
		// The unboxing cast requires argument 1 to be a boxed Constraint; anything else throws
		// InvalidCastException.
		var arg0 = (UnityEngine.UI.GridLayoutGroup.Constraint)LuaScriptMgr.GetVarObject(L, 1);
		int o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
