/*
 * Exposes UEImageBox to Lua: Register builds a table of three callable entries and no fields and
 * hands it to LuaScriptMgr.RegisterLib under the type's full name, with UIComponent as the final
 * type argument. Each callback reads its arguments from the Lua stack and returns how many results
 * it pushed.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UEImageBoxWrap
{
	public CommonUnity3D_UGUIEditor_UI_UEImageBoxWrap() { }

	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UEImageBox);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetContent", SetContent),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UEImageBox),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UEImageBox", typeof(CommonUnity3D.UGUIEditor.UI.UEImageBox), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UEImageBox(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UEImageBox obj = new CommonUnity3D.UGUIEditor.UI.UEImageBox();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error, so any argument count other than zero, such as New(1),
		// ends here.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UEImageBox.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetContent(IntPtr L)
	{
		// Five slots are expected: the instance in slot 1, as colon syntax passes it, followed by
		// the sprite and three numbers. Lua numbers arrive as doubles and are narrowed to float.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CommonUnity3D.UGUIEditor.UI.UEImageBox obj = (CommonUnity3D.UGUIEditor.UI.UEImageBox)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.UEImageBox");
		CommonUnity3D.UGUI.ImageSprite arg0 = (CommonUnity3D.UGUI.ImageSprite)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.ImageSprite));
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		obj.SetContent(arg0, arg1, arg2, arg3);
		return 0;
	}
}
