/*
 * Exposes UETextBoxHtml to Lua with New and GetClassType. It registers UETextBoxBase as its base
 * type and adds no fields of its own. New picks a C# constructor by how many arguments Lua passed.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UETextBoxHtmlWrap
{
	static System.Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxHtml);
	
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] ms = new LuaMethod[]
		{
			new LuaMethod("New",                   _CreateCommonUnity3D_UGUIEditor_UI_UETextBoxHtml),
			new LuaMethod("GetClassType",		GetClassType),
		};
		LuaField[] fs = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UETextBoxHtml", typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxHtml), ms, fs, typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxBase));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UETextBoxHtml(IntPtr L)
	{
		// lua_gettop gives the argument count. New() calls the parameterless constructor,
		// New(true) reads slot 1 with GetBoolean and calls the bool overload, and two or more
		// arguments fall through to the error.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UETextBoxHtml obj = new CommonUnity3D.UGUIEditor.UI.UETextBoxHtml();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			CommonUnity3D.UGUIEditor.UI.UETextBoxHtml obj = new CommonUnity3D.UGUIEditor.UI.UETextBoxHtml(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UETextBoxHtml.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
