/*
 * Registers HZRichTextPan with Lua under the name HZRichTextPan, with UERichTextPan as its base
 * type. The table offers only New, which builds an instance from an empty argument list, and
 * GetClassType, which returns the type held in classType.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZRichTextPanWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZRichTextPanWrap()
	{
	}
    static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZRichTextPan);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZRichTextPan),
			new LuaMethod("GetClassType", GetClassType),
        };
		
        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "HZRichTextPan", typeof(CommonUnity3D.UGUIEditor.UI.HZRichTextPan), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UERichTextPan));
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZRichTextPan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// lua_gettop returning zero is the only accepted case; New called with any argument raises
		// a Lua error instead.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZRichTextPan obj = new CommonUnity3D.UGUIEditor.UI.HZRichTextPan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZRichTextPan.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		
		return 1;
	}
}
