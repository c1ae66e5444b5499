/*
 * Exposes UERichTextPan to Lua with a constructor, a type accessor and three properties,
 * registered with BaseUERichTextBox as the final type argument. Property access goes through the
 * get_ and set_ callbacks listed in the field table. Only AText has a setter, so RichTextLayer and
 * TextPan are registered read-only. Each accessor recovers the C# instance from slot 1 and raises
 * a Lua error if that slot holds no instance.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UERichTextPanWrap
{
	public CommonUnity3D_UGUIEditor_UI_UERichTextPanWrap() { }

	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UERichTextPan);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UERichTextPan),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("AText", get_AText, set_AText),
			new LuaField("RichTextLayer", get_RichTextLayer, null),
			new LuaField("TextPan", get_TextPan, null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UERichTextPan", typeof(CommonUnity3D.UGUIEditor.UI.UERichTextPan), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.BaseUERichTextBox));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UERichTextPan(IntPtr L)
	{
		// With zero arguments the default constructor is used. With one argument, that argument is
		// read as a boolean for the other overload. Any other count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UERichTextPan obj = new CommonUnity3D.UGUIEditor.UI.UERichTextPan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			CommonUnity3D.UGUIEditor.UI.UERichTextPan obj = new CommonUnity3D.UGUIEditor.UI.UERichTextPan(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UERichTextPan.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AText(IntPtr L)
	{
		// Casting null succeeds, so a missing instance reaches the check below instead of failing
		// on this line.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UERichTextPan obj = (CommonUnity3D.UGUIEditor.UI.UERichTextPan)o;

		if (obj == null)
		{
			// The message depends on what slot 1 holds: a table gives the unknown-member message,
			// and anything else, for example nil, gives the nil-index message. luaL_error raises a
			// Lua error, so the push below runs only when an instance was found.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AText");
			else
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.AText);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RichTextLayer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UERichTextPan obj = (CommonUnity3D.UGUIEditor.UI.UERichTextPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RichTextLayer");
			else
				LuaDLL.luaL_error(L, "attempt to index RichTextLayer on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.RichTextLayer);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TextPan(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UERichTextPan obj = (CommonUnity3D.UGUIEditor.UI.UERichTextPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TextPan");
			else
				LuaDLL.luaL_error(L, "attempt to index TextPan on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.TextPan);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UERichTextPan obj = (CommonUnity3D.UGUIEditor.UI.UERichTextPan)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AText");
			else
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
		}

		// The assigned value is read from slot 3, and slot 2 is not read. It is fetched as an
		// AttributedString through GetNetObject and then cast.
		obj.AText = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Display.Text.AttributedString));
		return 0;
	}
}
