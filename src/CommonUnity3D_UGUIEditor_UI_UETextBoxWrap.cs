/*
 * Exposes UETextBox to Lua with New and GetClassType. It registers UETextBoxBase as its base type
 * and adds no fields of its own. New chooses between two C# constructors by the argument count.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UETextBoxWrap
{
	static System.Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UETextBox);
	
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] ms = new LuaMethod[]
		{
			new LuaMethod("New",                   _CreateCommonUnity3D_UGUIEditor_UI_UETextBox),
			new LuaMethod("GetClassType",		GetClassType),
		};
		LuaField[] fs = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UETextBox", typeof(CommonUnity3D.UGUIEditor.UI.UETextBox), ms, fs, typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxBase));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UETextBox(IntPtr L)
	{
		// The stack top is the argument count. A count of 0 calls the parameterless constructor,
		// and a count of 1, as in New(false), passes GetBoolean of slot 1 to the bool overload;
		// any other count raises the invalid-arguments error.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UETextBox obj = new CommonUnity3D.UGUIEditor.UI.UETextBox();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			CommonUnity3D.UGUIEditor.UI.UETextBox obj = new CommonUnity3D.UGUIEditor.UI.UETextBox(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UETextBox.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
}
