/*
 * Exposes UERoot to Lua as a table holding only New and GetClassType, registered under the full
 * type name with no fields and with UIComponent as the final type argument. New accepts exactly
 * zero arguments; any other count raises a Lua error naming UERoot.New.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UERootWrap
{
	public CommonUnity3D_UGUIEditor_UI_UERootWrap() { }

	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UERoot);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UERoot),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UERoot", typeof(CommonUnity3D.UGUIEditor.UI.UERoot), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UERoot(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UERoot obj = new CommonUnity3D.UGUIEditor.UI.UERoot();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UERoot.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the Type held in the static classType field rather than looking it up on each
		// call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
