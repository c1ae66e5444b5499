/*
 * Exposes HZCheckBox to Lua scripts. Register builds a Lua table named HZCheckBox that holds a
 * zero-argument constructor and a type accessor, and passes UECheckBox as its base type. Both
 * callbacks follow the Lua C convention: they read arguments from the stack and return how many
 * results they pushed.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZCheckBoxWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZCheckBoxWrap()
	{
	}
    static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZCheckBox);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZCheckBox),
			new LuaMethod("GetClassType", GetClassType),
        };
		
        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "HZCheckBox", typeof(CommonUnity3D.UGUIEditor.UI.HZCheckBox), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UECheckBox));
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZCheckBox(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Only the no-argument form is accepted; any argument count above zero falls through to
		// the Lua error below.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZCheckBox obj = new CommonUnity3D.UGUIEditor.UI.HZCheckBox();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZCheckBox.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		
		return 1;
	}
}
