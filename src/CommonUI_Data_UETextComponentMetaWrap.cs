/*
 * Exposes CommonUI.Data.UETextComponentMeta to Lua scripts through the LuaInterface stack API.
 * Register builds a table of methods and a table of named fields, each field paired with a static
 * getter and setter, and passes both to LuaScriptMgr.RegisterLib with UIComponentMeta named as the
 * base type. Every getter and setter reads the target object from stack slot 1 and, when it is
 * null, raises a Lua error whose text depends on whether slot 1 held a table. Getters push one
 * value and return 1; setters read slot 3, convert it to the field's C# type and return 0. The
 * three instance methods require exactly two arguments, unwrap self and one argument, and forward
 * the call.
 */
using System;
using LuaInterface;

public class CommonUI_Data_UETextComponentMetaWrap
{
	public CommonUI_Data_UETextComponentMetaWrap() {}
	/// <summary>
	/// Cached Type object handed back to Lua by GetClassType, so each call reuses it rather than
	/// evaluating typeof again.
	/// </summary>
	private static System.Type classType = typeof(CommonUI.Data.UETextComponentMeta);
	/// <summary>
	/// Must run against a live Lua state before any script touches UETextComponentMeta; the name
	/// given to RegisterLib is the global Lua scripts use, and the string names in both arrays are
	/// the keys scripts index with.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry binds a Lua-visible name to a static callback; "New" maps to a function that
		// only raises an error, so Lua code cannot construct instances and must receive them from
		// C#.
		LuaMethod[] regs ={ 
			new LuaMethod("DecodeFromXML", DecodeFromXML), 
			new LuaMethod("WriteExternal", WriteExternal), 
			new LuaMethod("ReadExternal", ReadExternal), 
			new LuaMethod("New", _CreateCommonUI_Data_UETextComponentMeta),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field name is paired with its getter and setter, so reading obj.textFontSize in Lua
		// calls get_textFontSize and assigning it calls set_textFontSize. Adding a field needs a
		// new entry here plus both callbacks.
		LuaField[] fields ={ 
			new LuaField("text", get_text, set_text), 
			new LuaField("text_anchor", get_text_anchor, set_text_anchor), 
			new LuaField("textFontName", get_textFontName, set_textFontName), 
			new LuaField("textFontStyle", get_textFontStyle, set_textFontStyle), 
			new LuaField("textFontSize", get_textFontSize, set_textFontSize), 
			new LuaField("textColor", get_textColor, set_textColor), 
			new LuaField("textBorderColor", get_textBorderColor, set_textBorderColor), 
			new LuaField("textBorderAlpha", get_textBorderAlpha, set_textBorderAlpha), 
			new LuaField("text_offset_x", get_text_offset_x, set_text_offset_x), 
			new LuaField("text_offset_y", get_text_offset_y, set_text_offset_y), 
			new LuaField("ImageFont", get_ImageFont, set_ImageFont), 
		};

		// The last argument names UIComponentMeta as the base type, tying this registration to the
		// parent type's registration.
		LuaScriptMgr.RegisterLib(L, "UETextComponentMeta", typeof(CommonUI.Data.UETextComponentMeta), regs, fields, typeof(CommonUI.Data.UIComponentMeta));
	}

	/// <summary>
	/// Bound as "New"; it always raises a Lua error, so scripts calling UETextComponentMeta.New()
	/// get that message instead of an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUI_Data_UETextComponentMeta(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CommonUI.Data.UETextComponentMeta class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Returns one value, the cached System.Type, for Lua code that needs the CLR type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_text(IntPtr L)
	{
		// Slot 1 holds the object being indexed; the cast yields null when the slot holds nil or a
		// Lua value with no wrapped object, which the check below handles.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			// The error text separates two cases: a plain Lua table in slot 1 reports an unknown
			// member, while anything else, such as nil, reports indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text");
			else
				LuaDLL.luaL_error(L, "attempt to index text on a nil value");
		}

		// One value is pushed, so the method returns 1 to tell Lua how many results are on the
		// stack.
		LuaScriptMgr.Push(L, obj.text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_text_anchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text_anchor");
			else
				LuaDLL.luaL_error(L, "attempt to index text_anchor on a nil value");
		}

		// The enum is pushed boxed as System.Enum so that the enum pushing path is chosen instead
		// of a plain integer overload; textFontStyle is handled the same way.
		LuaScriptMgr.Push(L, (System.Enum)obj.text_anchor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textFontName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textFontName");
			else
				LuaDLL.luaL_error(L, "attempt to index textFontName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.textFontName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textFontStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textFontStyle");
			else
				LuaDLL.luaL_error(L, "attempt to index textFontStyle on a nil value");
		}

		LuaScriptMgr.Push(L, (System.Enum)obj.textFontStyle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textFontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textFontSize");
			else
				LuaDLL.luaL_error(L, "attempt to index textFontSize on a nil value");
		}

		LuaScriptMgr.Push(L, obj.textFontSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textColor");
			else
				LuaDLL.luaL_error(L, "attempt to index textColor on a nil value");
		}

		// textColor is a uint field, and its setter converts the Lua number back with a (uint)
		// cast, so a script reading and writing the same value keeps it unchanged.
		LuaScriptMgr.Push(L, obj.textColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textBorderColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textBorderColor");
			else
				LuaDLL.luaL_error(L, "attempt to index textBorderColor on a nil value");
		}

		LuaScriptMgr.Push(L, obj.textBorderColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_textBorderAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textBorderAlpha");
			else
				LuaDLL.luaL_error(L, "attempt to index textBorderAlpha on a nil value");
		}

		LuaScriptMgr.Push(L, obj.textBorderAlpha);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_text_offset_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text_offset_x");
			else
				LuaDLL.luaL_error(L, "attempt to index text_offset_x on a nil value");
		}

		LuaScriptMgr.Push(L, obj.text_offset_x);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_text_offset_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text_offset_y");
			else
				LuaDLL.luaL_error(L, "attempt to index text_offset_y on a nil value");
		}

		LuaScriptMgr.Push(L, obj.text_offset_y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImageFont(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ImageFont");
			else
				LuaDLL.luaL_error(L, "attempt to index ImageFont on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ImageFont);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_text(IntPtr L)
	{
		// Setters use the same null check as the getters, so assigning a field on nil fails with
		// the same two messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text");
			else
				LuaDLL.luaL_error(L, "attempt to index text on a nil value");
		}

		// Slot 3 holds the assigned value, after the object in slot 1 and the key in slot 2.
		obj.text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_text_anchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text_anchor");
			else
				LuaDLL.luaL_error(L, "attempt to index text_anchor on a nil value");
		}

        // GetNetObject returns the value as object; the (int) unboxing comes before the enum cast,
        // so the boxed value must unbox as an int for this to succeed.
        obj.text_anchor = (CommonUI.Data.TextAnchor)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textFontName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textFontName");
			else
				LuaDLL.luaL_error(L, "attempt to index textFontName on a nil value");
		}

		obj.textFontName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textFontStyle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textFontStyle");
			else
				LuaDLL.luaL_error(L, "attempt to index textFontStyle on a nil value");
		}

        // Same two-step conversion as set_text_anchor: unbox to int first, then cast to FontStyle.
        obj.textFontStyle = (CommonUI.Data.FontStyle)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.FontStyle));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textFontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textFontSize");
			else
				LuaDLL.luaL_error(L, "attempt to index textFontSize on a nil value");
		}

		// GetNumber yields a double, and the (int) cast truncates toward zero, so assigning 12.7
		// from Lua stores 12 and -3.9 stores -3.
		obj.textFontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textColor");
			else
				LuaDLL.luaL_error(L, "attempt to index textColor on a nil value");
		}

		// The double from Lua is cast to uint, so a fractional value loses its fraction, for
		// example 255.9 stores 255.
		obj.textColor = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textBorderColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textBorderColor");
			else
				LuaDLL.luaL_error(L, "attempt to index textBorderColor on a nil value");
		}

		obj.textBorderColor = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_textBorderAlpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name textBorderAlpha");
			else
				LuaDLL.luaL_error(L, "attempt to index textBorderAlpha on a nil value");
		}

		// Narrowed from double to float, so values with more precision than float can hold are
		// rounded on storage.
		obj.textBorderAlpha = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_text_offset_x(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text_offset_x");
			else
				LuaDLL.luaL_error(L, "attempt to index text_offset_x on a nil value");
		}

		// Same double-to-float narrowing as textBorderAlpha; text_offset_y below follows it as
		// well.
		obj.text_offset_x = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_text_offset_y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name text_offset_y");
			else
				LuaDLL.luaL_error(L, "attempt to index text_offset_y on a nil value");
		}

		obj.text_offset_y = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ImageFont(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ImageFont");
			else
				LuaDLL.luaL_error(L, "attempt to index ImageFont on a nil value");
		}

		// Stored as a string like text and textFontName, read from slot 3.
		obj.ImageFont = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Called from Lua as obj:DecodeFromXML(node), which places self in slot 1 and the node in slot
	/// 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DecodeFromXML(IntPtr L)
	{
		// Exactly two stack values are accepted, self plus one argument; any other count raises an
		// error before the object is touched.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf takes the type name as a string, which it can use when reporting a bad
		// self argument.
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UETextComponentMeta");
		// The argument is fetched as an XmlNode, so Lua must pass a wrapped System.Xml.XmlNode
		// rather than an XML string.
		System.Xml.XmlNode arg0 = (System.Xml.XmlNode)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Xml.XmlNode));
		// The result of decoding goes into the object's own fields, and nothing is pushed, so the
		// method returns 0.
		obj.DecodeFromXML(arg0);
		return 0;
	}

	/// <summary>
	/// Same two-argument shape as DecodeFromXML, taking a CommonLang output stream in slot 2 and
	/// returning no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteExternal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UETextComponentMeta");
		CommonLang.IO.IOutputStream arg0 = (CommonLang.IO.IOutputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IOutputStream));
		obj.WriteExternal(arg0);
		return 0;
	}

	/// <summary>
	/// Counterpart of WriteExternal: takes a CommonLang input stream in slot 2 and reads into the
	/// existing object rather than returning a new one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadExternal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Data.UETextComponentMeta obj = (CommonUI.Data.UETextComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UETextComponentMeta");
		CommonLang.IO.IInputStream arg0 = (CommonLang.IO.IInputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IInputStream));
		// The object is filled in place, and the method returns 0 because nothing is pushed back
		// to Lua.
		obj.ReadExternal(arg0);
		return 0;
	}

}
