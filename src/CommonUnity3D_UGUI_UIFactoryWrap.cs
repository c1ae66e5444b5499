/*
 * Exposes the UIFactory class to Lua scripts through LuaInterface. Register builds tables of
 * callable methods and of property accessors and hands them to LuaScriptMgr.RegisterLib under the
 * full type name. After that, Lua calls reach the static callbacks below. Each callback reads its
 * arguments from the Lua stack passed as L, calls the matching UIFactory member and pushes any
 * result, returning how many values it pushed. Instance accessors and methods expect the UIFactory
 * object at stack slot 1; setters also expect the new value at slot 3.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_UIFactoryWrap
{
	public CommonUnity3D_UGUI_UIFactoryWrap() {}

	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUI.UIFactory);

	/// <summary>
	/// Must run once for a Lua state before any script can use UIFactory through it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("DecodeAttributedString", DecodeAttributedString),
			new LuaMethod("CreateRichTextLayer", CreateRichTextLayer),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_UIFactory),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter leaves Instance, DefaultFont and DefaultTextGenerator readable but not
		// assignable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("DefaultFont", get_DefaultFont, null),
			new LuaField("DefaultTextGenerator", get_DefaultTextGenerator, null),
			new LuaField("DefaultFontBestFitMin", get_DefaultFontBestFitMin, set_DefaultFontBestFitMin),
			new LuaField("DefaultFontBestFitMax", get_DefaultFontBestFitMax, set_DefaultFontBestFitMax),
			new LuaField("DefaultCaretSize", get_DefaultCaretSize, set_DefaultCaretSize),
		};

		// System.Object is given as the base type, so no further UIFactory base class is
		// registered here.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.UIFactory", typeof(CommonUnity3D.UGUI.UIFactory), methods, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_UIFactory(IntPtr L)
	{
		// Scripts get the factory from the Instance field, because calling New always ends in this
		// error.
		LuaDLL.luaL_error(L, "CommonUnity3D.UGUI.UIFactory class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes one value, so the return count is 1.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads the static Instance and ignores anything on the Lua stack, so it works without a
		// receiver.
		LuaScriptMgr.PushObject(L, CommonUnity3D.UGUI.UIFactory.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultFont(IntPtr L)
	{
		// Slot 1 holds the receiver, since Lua calls property getters with the object being
		// indexed first.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		// The error text depends on what slot 1 was: a Lua table that did not map to a UIFactory
		// reports an unknown member, and anything else, such as nil, reports indexing a nil value.
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultFont");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultFont on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.DefaultFont);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultTextGenerator(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultTextGenerator");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultTextGenerator on a nil value");
			}
		}

		// Uses PushObject, whereas the other getters use Push.
		LuaScriptMgr.PushObject(L, self.DefaultTextGenerator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultFontBestFitMin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultFontBestFitMin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultFontBestFitMin on a nil value");
			}
		}

		// The two best-fit values travel to Lua as plain numbers.
		LuaScriptMgr.Push(L, self.DefaultFontBestFitMin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultFontBestFitMax(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultFontBestFitMax");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultFontBestFitMax on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.DefaultFontBestFitMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultCaretSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultCaretSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultCaretSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.DefaultCaretSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultFontBestFitMin(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultFontBestFitMin");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultFontBestFitMin on a nil value");
			}
		}

		// For an assignment from Lua, slot 1 is the object, slot 2 the key and slot 3 the value.
		// The Lua number is cast to int, which truncates toward zero, so 12.7 is stored as 12 and
		// -3.9 as -3.
		self.DefaultFontBestFitMin = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultFontBestFitMax(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultFontBestFitMax");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultFontBestFitMax on a nil value");
			}
		}

		// Uses the same slot-3 convention and truncation as the minimum setter. Neither setter
		// compares min with max.
		self.DefaultFontBestFitMax = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DefaultCaretSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIFactory self = (CommonUnity3D.UGUI.UIFactory)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DefaultCaretSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DefaultCaretSize on a nil value");
			}
		}

		// The caret size is read from slot 3 as a Vector2.
		self.DefaultCaretSize = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DecodeAttributedString(IntPtr L)
	{
		// The count includes the receiver, so a call written with colon syntax and two arguments
		// gives 3.
		int count = LuaDLL.lua_gettop(L);

		// Picks the overload from the runtime types of slots 1 to 3. A string second argument
		// takes this branch; an XmlDocument takes the next one.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.UIFactory), typeof(string), typeof(CommonUI.Display.Text.TextAttribute)))
		{
			CommonUnity3D.UGUI.UIFactory obj = (CommonUnity3D.UGUI.UIFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIFactory");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			CommonUI.Display.Text.TextAttribute arg1 = (CommonUI.Display.Text.TextAttribute)LuaScriptMgr.GetLuaObject(L, 3);
			CommonUI.Display.Text.AttributedString o = obj.DecodeAttributedString(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.UIFactory), typeof(System.Xml.XmlDocument), typeof(CommonUI.Display.Text.TextAttribute)))
		{
			// Same call shape as the string overload, but the markup comes in as an already parsed
			// XmlDocument.
			CommonUnity3D.UGUI.UIFactory obj = (CommonUnity3D.UGUI.UIFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIFactory");
			System.Xml.XmlDocument arg0 = (System.Xml.XmlDocument)LuaScriptMgr.GetLuaObject(L, 2);
			CommonUI.Display.Text.TextAttribute arg1 = (CommonUI.Display.Text.TextAttribute)LuaScriptMgr.GetLuaObject(L, 3);
			CommonUI.Display.Text.AttributedString o = obj.DecodeAttributedString(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any other argument count or mix of types ends here, including a call made with a dot
			// instead of a colon, which leaves the receiver out of slot 1.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.UIFactory.DecodeAttributedString");
		}

		// Only reached after the error call, and reports no results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateRichTextLayer(IntPtr L)
	{
		// Requires exactly three stack values: the factory, a DisplayNode and a boolean.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.UIFactory obj = (CommonUnity3D.UGUI.UIFactory)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIFactory");
		// Unlike the third DecodeAttributedString argument, the DisplayNode is fetched with an
		// explicit expected type.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The Lua value is converted to a C# bool.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		CommonUnity3D.UGUI.UGUIRichTextLayer o = obj.CreateRichTextLayer(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
