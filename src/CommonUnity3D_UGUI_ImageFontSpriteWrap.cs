/*
 * Exposes the C# ImageFontSprite text sprite to Lua scripts as a class named
 * "CommonUnity3D.UGUI.ImageFontSprite". Register builds one table of callable functions and one
 * table of property accessors, then hands both to LuaScriptMgr together with DisplayText as the
 * base type. Each callback reads its arguments from the Lua stack by position and calls the
 * matching C# member. It returns how many values it pushed back: 1 for getters, the constructor
 * and GetClassType, and 0 for setters and void methods. The getters and setters share one check
 * that reports a missing object as a Lua error.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_ImageFontSpriteWrap
{
	public CommonUnity3D_UGUI_ImageFontSpriteWrap()
	{
	}

	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua, so scripts can get the wrapped type
	/// without a lookup of their own.
	/// </summary>
	private static Type classType = typeof(global::CommonUnity3D.UGUI.ImageFontSprite);

	/// <summary>
	/// Must run against a live Lua state before any script uses the class. Every name listed here
	/// becomes the Lua-visible member name, so renaming an entry changes the script API.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Pairs each Lua-callable name with its static callback. "New" is the constructor and
		// "GetClassType" returns classType.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetAtlas", SetAtlas),
			new LuaMethod("SetBorder", SetBorder),
			new LuaMethod("SetShadow", SetShadow),
			new LuaMethod("SetFont", SetFont),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_ImageFontSprite),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry gives a getter and a setter. A null setter, as for Graphics, PreferredSize
		// and LastCaretPosition, makes the property read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Graphics", get_Graphics, null),
			new LuaField("Text", get_Text, set_Text),
			new LuaField("Anchor", get_Anchor, set_Anchor),
			new LuaField("FontColor", get_FontColor, set_FontColor),
			new LuaField("TextOffset", get_TextOffset, set_TextOffset),
			new LuaField("FontSize", get_FontSize, set_FontSize),
			new LuaField("Style", get_Style, set_Style),
			new LuaField("IsUnderline", get_IsUnderline, set_IsUnderline),
			new LuaField("PreferredSize", get_PreferredSize, null),
			new LuaField("LastCaretPosition", get_LastCaretPosition, null),
		};

		// The last argument names DisplayText as the base type for this registration.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.ImageFontSprite", typeof(global::CommonUnity3D.UGUI.ImageFontSprite), methods, fields, typeof(global::CommonUnity3D.UGUI.DisplayText));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateCommonUnity3D_UGUI_ImageFontSprite(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed. Exactly one is accepted, and it is
		// read as a string.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			global::CommonUnity3D.UGUI.ImageFontSprite obj = new global::CommonUnity3D.UGUI.ImageFontSprite(arg0);
			// Wraps the new C# object for Lua and returns 1, so the script receives it as the
			// single result of New.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count, for example New() or New("a", "b"), raises a Lua error
			// naming the method.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.ImageFontSprite.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself rather than an instance, leaving exactly one value on the
		// stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Graphics(IntPtr L)
	{
		// For a property read, Lua passes the object at stack index 1. Every getter below follows
		// this same pattern.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		// A null object produces one of two messages. If the indexed value is a Lua table, the
		// object could not be resolved and the name is treated as an unknown member; any other
		// value is reported as a nil index.
		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Graphics");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Graphics on a nil value");
			}
		}

		// Pushes the current property value as the single result of the read.
		LuaScriptMgr.Push(L, self.Graphics);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Text(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Text");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
			}
		}

		// Returns the sprite's current text string to Lua.
		LuaScriptMgr.Push(L, self.Text);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Anchor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Anchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.Anchor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_FontColor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
			}
		}

		// The colour is pushed as one value on the Lua stack.
		LuaScriptMgr.Push(L, self.FontColor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_TextOffset(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.TextOffset);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_FontSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
			}
		}

		// FontSize is pushed as a Lua number.
		LuaScriptMgr.Push(L, self.FontSize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Style(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.Style);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_IsUnderline(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUnderline");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
			}
		}

		// Pushed as a Lua boolean.
		LuaScriptMgr.Push(L, self.IsUnderline);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PreferredSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreferredSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreferredSize on a nil value");
			}
		}

		// Read-only: its field entry has no setter.
		LuaScriptMgr.Push(L, self.PreferredSize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_LastCaretPosition(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastCaretPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastCaretPosition on a nil value");
			}
		}

		// Unlike the other getters, this one pushes through PushValue instead of Push.
		LuaScriptMgr.PushValue(L, self.LastCaretPosition);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Text(IntPtr L)
	{
		// For a property write, Lua passes the object at index 1, the key at index 2 and the new
		// value at index 3. That is why every setter reads its value from index 3.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Text");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
			}
		}

		// Reads the new text from index 3 and assigns it straight to the property.
		self.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Anchor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Anchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
			}
		}

		// The value at index 3 is fetched as a .NET object of type TextAnchor and then cast, so
		// the script must supply that enum type.
		self.Anchor = (global::CommonUI.Data.TextAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(global::CommonUI.Data.TextAnchor));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_FontColor(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
			}
		}

		// GetColor converts the Lua value at index 3 into a UnityEngine.Color.
		self.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_TextOffset(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
			}
		}

		// GetVector2 converts the value at index 3 into a UnityEngine.Vector2 offset.
		self.TextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_FontSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
			}
		}

		// The Lua number is cast to int, which truncates toward zero. For example, 12.7 becomes 12
		// and -3.5 becomes -3.
		self.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Style(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
			}
		}

		// Same conversion as Anchor, but for the FontStyle enum.
		self.Style = (global::CommonUI.Data.FontStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(global::CommonUI.Data.FontStyle));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_IsUnderline(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)obj;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUnderline");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
			}
		}

		// The value at index 3 is read as a boolean that turns underlining on or off.
		self.IsUnderline = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetAtlas(IntPtr L)
	{
		// The count includes self, so the script call sprite:SetAtlas(atlas) yields 2. Any other
		// count is rejected before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Resolves index 1 as the target instance and passes the Lua class name along with it.
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ImageFontSprite");
		// The atlas argument at index 2 is fetched as a .NET object of type CPJAtlas.
		global::CommonUI.Cell.CPJAtlas arg0 = (global::CommonUI.Cell.CPJAtlas)LuaScriptMgr.GetNetObject(L, 2, typeof(global::CommonUI.Cell.CPJAtlas));
		self.SetAtlas(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetBorder(IntPtr L)
	{
		// Expects self, a colour and a Vector2, in that order on the stack.
		LuaScriptMgr.CheckArgsCount(L, 3);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ImageFontSprite");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		// The colour comes from index 2 and the Vector2 from index 3, matching the C# parameter
		// order.
		self.SetBorder(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetShadow(IntPtr L)
	{
		// Same argument layout as SetBorder: self, colour, offset.
		LuaScriptMgr.CheckArgsCount(L, 3);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ImageFontSprite");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		self.SetShadow(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetFont(IntPtr L)
	{
		// Expects self plus one font argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		global::CommonUnity3D.UGUI.ImageFontSprite self = (global::CommonUnity3D.UGUI.ImageFontSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ImageFontSprite");
		// The font is fetched through GetUnityObject, which is used here for the UnityEngine.Font
		// argument.
		UnityEngine.Font arg0 = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Font));
		self.SetFont(arg0);
		return 0;
	}
}
