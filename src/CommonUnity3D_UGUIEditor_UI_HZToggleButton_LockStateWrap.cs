/*
 * Exposes the LockState enum to Lua as a library named HZToggleButton.LockState. Register hands
 * the enums table to LuaScriptMgr.RegisterLib, and each entry maps a Lua-visible name to a
 * callback. Some callbacks push one enum value, and the others convert between the enum and its
 * integer form. Each callback returns 1, the count of values it leaves on the Lua stack.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZToggleButton_LockStateWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("eNone", GeteNone),
		new LuaMethod("eLockSelect", GeteLockSelect),
		new LuaMethod("eLockUnSelect", GeteLockUnSelect),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "HZToggleButton.LockState", typeof(CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteNone(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState.eNone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteLockSelect(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState.eLockSelect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteLockUnSelect(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState.eLockUnSelect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The number at stack slot 1 is truncated to int and cast with no range check, so an
		// integer that matches no member still yields a LockState value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState o = (CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState arg0 = (CommonUnity3D.UGUIEditor.UI.HZToggleButton.LockState)LuaScriptMgr.GetNumber(L, 1);
		LuaScriptMgr.Push(L, (int)arg0);
		return 1;
	}
}
