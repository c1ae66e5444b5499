/*
 * Exposes HZRoot to Lua under the name HZRoot, with UERoot as its base type. The table has a
 * constructor that accepts no arguments and a GetClassType accessor, and it exposes no fields.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZRootWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZRootWrap()
	{
	}
    static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZRoot);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZRoot),
			new LuaMethod("GetClassType", GetClassType),
        };
		
        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "HZRoot", typeof(CommonUnity3D.UGUIEditor.UI.HZRoot), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UERoot));
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZRoot(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZRoot obj = new CommonUnity3D.UGUIEditor.UI.HZRoot();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZRoot.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns one value, the System.Type cached in classType.
		LuaScriptMgr.Push(L, classType);
		
		return 1;
	}
}
