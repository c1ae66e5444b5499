/*
 * Exposes UELabel to Lua with only a constructor and a type accessor, registered with no fields
 * and UETextComponent as the final type argument. New picks a C# constructor overload purely by
 * the number of Lua arguments, without checking their types first.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UELabelWrap
{
	public CommonUnity3D_UGUIEditor_UI_UELabelWrap() { }

	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UELabel);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UELabel),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UELabel", typeof(CommonUnity3D.UGUIEditor.UI.UELabel), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UETextComponent));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UELabel(IntPtr L)
	{
		// The branch is chosen by count alone. New() uses the default constructor, New(true) the
		// bool overload, and New("text", layout, atlas, false) the four-argument one. Counts of 2,
		// 3, or 5 and above fall through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UELabel obj = new CommonUnity3D.UGUIEditor.UI.UELabel();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			CommonUnity3D.UGUIEditor.UI.UELabel obj = new CommonUnity3D.UGUIEditor.UI.UELabel(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			CommonUnity3D.UGUIEditor.UILayout arg1 = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIEditor.UILayout));
			CommonUI.Cell.CPJAtlas arg2 = (CommonUI.Cell.CPJAtlas)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Cell.CPJAtlas));
			bool arg3 = LuaScriptMgr.GetBoolean(L, 4);
			CommonUnity3D.UGUIEditor.UI.UELabel obj = new CommonUnity3D.UGUIEditor.UI.UELabel(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UELabel.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the Type held in the static classType field instead of looking it up on each
		// call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
