/*
 * Exposes BaseUERichTextBox to Lua, registered under its full name with UIComponent as base. Lua
 * cannot construct it, because New only raises an error. XmlText and UnityRichText are write-only
 * from Lua, RichTextLayer is read-only, and AText can be both read and assigned. Getters and
 * setters find the target object in stack slot 1 and raise a Lua error when it is missing, and
 * setters take the new value from slot 3.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_BaseUERichTextBoxWrap
{
	static System.Type classType = typeof(CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_BaseUERichTextBox),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// A null first callback means no getter and a null second callback means no setter, which
		// decides whether Lua may read or assign each field.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("XmlText", null, set_XmlText),
			new LuaField("UnityRichText", null, set_UnityRichText),
			new LuaField("AText", get_AText, set_AText),
			new LuaField("RichTextLayer", get_RichTextLayer, null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox", typeof(CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_BaseUERichTextBox(IntPtr L)
	{
		// The error is raised whatever arguments are given, since no constructor is exposed for
		// this type.
		LuaDLL.luaL_error(L, "CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AText(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox o = (CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AText");
			else
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
		}
		// The value read here can be passed back to set_AText, which expects the same
		// AttributedString type.
		LuaScriptMgr.PushObject(L, o.AText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RichTextLayer(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox o = (CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RichTextLayer");
			else
				LuaDLL.luaL_error(L, "attempt to index RichTextLayer on a nil value");
		}
		LuaScriptMgr.PushObject(L, o.RichTextLayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_XmlText(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox o = (CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name XmlText");
			else
				LuaDLL.luaL_error(L, "attempt to index XmlText on a nil value");
		}
		// Slot 3 holds the assigned value and slot 2 is skipped. GetString converts the value to a
		// .NET string before it goes to the XmlText property.
		o.XmlText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnityRichText(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox o = (CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UnityRichText");
			else
				LuaDLL.luaL_error(L, "attempt to index UnityRichText on a nil value");
		}
		o.UnityRichText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AText(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox o = (CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AText");
			else
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
		}
		// The value must be an AttributedString .NET object; it is fetched by that expected type
		// and cast before assignment.
		o.AText = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Display.Text.AttributedString));
		return 0;
	}
}
