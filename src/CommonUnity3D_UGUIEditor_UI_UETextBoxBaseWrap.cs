/*
 * Exposes UETextBoxBase to Lua through a table of methods and property accessors that Register
 * hands to LuaScriptMgr.RegisterLib, with UIComponent as the base type. Each accessor is a static
 * callback on the Lua state. It reads the target object from stack slot 1, then a getter pushes
 * one result and a setter reads the new value from slot 3. Every accessor repeats one guard: a
 * missing object raises a Lua error whose message depends on whether slot 1 holds a table. New
 * here always raises an error, while the UETextBox and UETextBoxHtml wrappers register with this
 * type as their base and supply constructors.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UETextBoxBaseWrap
{
	/// <summary>
	/// Cached Type returned to Lua by GetClassType.
	/// </summary>
	static System.Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxBase);
	
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] ms = new LuaMethod[]
		{
			new LuaMethod("New",                   _CreateCommonUnity3D_UGUIEditor_UI_UETextBoxBase),
			new LuaMethod("GetClassType",		GetClassType),
		};
		// Each entry pairs a Lua-visible name with a getter and a setter. A null getter leaves
		// XmlText and UnityRichText with only a setter, and a null setter leaves TextComponent and
		// Scroll with only a getter.
		LuaField[] fs = new LuaField[]
		{
			new LuaField("Text",          get_Text,          set_Text),
			new LuaField("FontSize",          get_FontSize,          set_FontSize),
			new LuaField("FontColor",          get_FontColor,          set_FontColor),
			new LuaField("TextComponent",          get_TextComponent,             null),
			new LuaField("Scroll",          get_Scroll,             null),
			new LuaField("Scrollable",          get_Scrollable,          set_Scrollable),
			new LuaField("AText",      get_AText,          set_AText),
			new LuaField("XmlText",      null,      set_XmlText),
			new LuaField("UnityRichText",      null,      set_UnityRichText),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UETextBoxBase", typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxBase), ms, fs, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	/// <summary>
	/// Bound to New, but unconditionally raises a Lua error, so Lua scripts get instances of this
	/// type through other means, such as the UETextBox and UETextBoxHtml constructors.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UETextBoxBase(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CommonUnity3D.UGUIEditor.UI.UETextBoxBase class does not have a constructor function");
		// The return value only satisfies the callback signature, since luaL_error raises a Lua
		// error rather than returning normally.
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// The return value is the number of results pushed onto the Lua stack, here the single
		// Type.
		return 1;
	}
	
	/// <summary>
	/// Read accessor for Text. Slot 1 holds the indexed object, and returning 1 tells Lua that one
	/// result was pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Text(IntPtr L)
	{
		// GetLuaObject resolves the Lua value in slot 1 to its C# object. A null result casts to
		// null, but a non-null object of another type makes the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		// A null object means slot 1 did not resolve to a UETextBoxBase. If it is a table, the
		// error reports an unknown member name; for anything else, such as nil, it reports
		// indexing a nil value.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Text");
			else
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			else
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.FontSize);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			else
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.FontColor);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TextComponent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TextComponent");
			else
				LuaDLL.luaL_error(L, "attempt to index TextComponent on a nil value");
		}
		
		// TextComponent is pushed with PushObject, as AText is below, while the other getters use
		// Push.
		LuaScriptMgr.PushObject(L, obj.TextComponent);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Scroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Scroll");
			else
				LuaDLL.luaL_error(L, "attempt to index Scroll on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Scroll);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Scrollable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Scrollable");
			else
				LuaDLL.luaL_error(L, "attempt to index Scrollable on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Scrollable);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AText");
			else
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
		}
		
		LuaScriptMgr.PushObject(L, obj.AText);
		return 1;
	}
	
	/// <summary>
	/// Write accessor for Text. The object comes from slot 1, slot 2 is not read, and the assigned
	/// value comes from slot 3; returning 0 means nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Text");
			else
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
		}
		
		obj.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			else
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
		}
		
		// GetNumber yields a double and the int cast truncates toward zero, so assigning 12.9 from
		// Lua sets FontSize to 12 and assigning -3.7 sets -3.
		obj.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			else
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
		}
		
		obj.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Scrollable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Scrollable");
			else
				LuaDLL.luaL_error(L, "attempt to index Scrollable on a nil value");
		}
		
		obj.Scrollable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AText");
			else
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
		}
		
		// GetNetObject is given the AttributedString type to read slot 3 as, and its result is
		// cast to that type before the assignment.
		obj.AText = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Display.Text.AttributedString));
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_XmlText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name XmlText");
			else
				LuaDLL.luaL_error(L, "attempt to index XmlText on a nil value");
		}
		
		// XmlText and UnityRichText have no getter in the field table, so these setters are the
		// only Lua access to them, and each passes the string from slot 3 to the property.
		obj.XmlText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UnityRichText(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextBoxBase obj = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)o;
		
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UnityRichText");
			else
				LuaDLL.luaL_error(L, "attempt to index UnityRichText on a nil value");
		}
		
		// The string is assigned directly, with no parsing or conversion in this wrapper.
		obj.UnityRichText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
