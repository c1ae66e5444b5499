/*
 * Lets Lua create HZFileNode instances. Register publishes a table named HZFileNode with New and
 * GetClassType, no fields, and UEFileNode passed as the base type. Each callback returns the
 * number of values it left on the Lua stack.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZFileNodeWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZFileNodeWrap()
	{
	}
    static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZFileNode);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZFileNode),
			new LuaMethod("GetClassType", GetClassType),
        };
		
        // This wrapper exposes no properties of its own.
        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "HZFileNode", typeof(CommonUnity3D.UGUIEditor.UI.HZFileNode), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UEFileNode));
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZFileNode(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// lua_gettop gives the argument count, so a call such as HZFileNode.New(1) skips this
		// branch and reaches the error below.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZFileNode obj = new CommonUnity3D.UGUIEditor.UI.HZFileNode();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZFileNode.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		
		return 1;
	}
}
