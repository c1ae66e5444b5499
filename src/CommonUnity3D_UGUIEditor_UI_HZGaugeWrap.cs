/*
 * Registers HZGauge with Lua under the name HZGauge, with UEGauge as its base type. The table
 * holds a constructor that takes no arguments and a GetClassType callback that returns the cached
 * System.Type.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZGaugeWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZGaugeWrap()
	{
	}
    static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZGauge);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZGauge),
			new LuaMethod("GetClassType", GetClassType),
        };
		
        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "HZGauge", typeof(CommonUnity3D.UGUIEditor.UI.HZGauge), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UEGauge));
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZGauge(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Only an empty argument list constructs a gauge; anything else raises a Lua error.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZGauge obj = new CommonUnity3D.UGUIEditor.UI.HZGauge();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZGauge.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type already held in classType instead of evaluating typeof on each call.
		LuaScriptMgr.Push(L, classType);
		
		return 1;
	}
}
