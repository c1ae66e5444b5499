/*
 * Registers UECanvas with Lua under its full namespace name, with UIComponent as its base type, a
 * constructor and a type getter, and an empty field list.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UECanvasWrap
{
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UECanvas);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UECanvas),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UECanvas", typeof(CommonUnity3D.UGUIEditor.UI.UECanvas), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UECanvas(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New builds a canvas only when called with no arguments; any other argument count goes to
		// luaL_error with the method's full name in the message.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UECanvas obj = new CommonUnity3D.UGUIEditor.UI.UECanvas();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UECanvas.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
