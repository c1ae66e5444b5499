/*
 * Exposes CommonUI.Data.UIComponentMeta objects to Lua scripts through LuaInterface's static C
 * callbacks. Register must run on a Lua state before scripts can use the type. It binds seven
 * method names and seventeen field names to the static functions below and installs them as the
 * library "UIComponentMeta". Each callback receives only the raw Lua state, reads the target
 * object from stack slot 1 and any arguments from later slots, and forwards to the matching member
 * of the C# object. It then returns how many results it pushed back. The getters and setters all
 * repeat one null-check pattern, so a change to that pattern has to be made in each of them.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no instance state; the Lua bindings use only the static members.
/// </summary>
public class CommonUI_Data_UIComponentMetaWrap {
	public CommonUI_Data_UIComponentMetaWrap(){}
	/// <summary>
	/// Set once when the class is first used, so GetClassType pushes this same Type instance on
	/// every call.
	/// </summary>
	static Type classType = typeof(CommonUI.Data.UIComponentMeta);
	/// <summary>
	/// L is the native Lua state pointer; the method and field tables built here are handed to
	/// RegisterLib together, with System.Object given as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Names are matched as written, so a script has to spell GetAttributsMap exactly this way;
		// New and GetClassType are served by this wrapper rather than by UIComponentMeta itself.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("GetAttribute", GetAttribute),
			new LuaMethod("GetAttributsMap", GetAttributsMap),
			new LuaMethod("DecodeFromXML", DecodeFromXML),
			new LuaMethod("WriteExternal", WriteExternal),
			new LuaMethod("ReadExternal", ReadExternal),
			new LuaMethod("New", _CreateCommonUI_Data_UIComponentMeta),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each entry pairs a getter with a setter; Parent passes null as its setter, so scripts
		// can read Parent but have no registered way to assign it.
		LuaField[] fields = new LuaField[]{
			new LuaField("ClassName", get_ClassName, set_ClassName),
			new LuaField("EditorName", get_EditorName, set_EditorName),
			new LuaField("X", get_X, set_X),
			new LuaField("Y", get_Y, set_Y),
			new LuaField("Width", get_Width, set_Width),
			new LuaField("Height", get_Height, set_Height),
			new LuaField("Visible", get_Visible, set_Visible),
			new LuaField("UserData", get_UserData, set_UserData),
			new LuaField("UserTag", get_UserTag, set_UserTag),
			new LuaField("Layout", get_Layout, set_Layout),
			new LuaField("DisableLayout", get_DisableLayout, set_DisableLayout),
			new LuaField("Enable", get_Enable, set_Enable),
			new LuaField("EnableChilds", get_EnableChilds, set_EnableChilds),
			new LuaField("EditorAnchor", get_EditorAnchor, set_EditorAnchor),
			new LuaField("Attributes", get_Attributes, set_Attributes),
			new LuaField("Childs", get_Childs, set_Childs),
			new LuaField("Parent", get_Parent, null),
		};

		// After this call, scripts reach the members through the name UIComponentMeta, for example
		// UIComponentMeta.New() to create an instance.
		LuaScriptMgr.RegisterLib(L, "UIComponentMeta", typeof(CommonUI.Data.UIComponentMeta), regs, fields, typeof(System.Object));
	}
	
	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native code, which
	/// ahead-of-time compiled Mono targets need before a managed method can be handed to Lua as a C
	/// function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUI_Data_UIComponentMeta(IntPtr L) {
		// Counts the values passed: UIComponentMeta.New() gives 0, while UIComponentMeta:New()
		// passes the library table as well and gives 1, which fails the check below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUI.Data.UIComponentMeta obj = new CommonUI.Data.UIComponentMeta();
			// The new object goes back to Lua through PushObject; returning 1 tells Lua that one
			// result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Reached for any argument count other than zero; luaL_error raises a Lua error and does
		// not return normally, so the return below only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Data.UIComponentMeta.New");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Takes no arguments from the stack and pushes the cached classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	/// <summary>
	/// Getter pattern shared by every field: slot 1 holds the value being indexed, the field is
	/// read from it, and exactly one value is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClassName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast throws InvalidCastException if slot 1 wraps an object of another C# type; a
		// null result passes the cast and is handled by the branch below.
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			// A Lua table in slot 1 gets the unknown-member message; anything else, such as
			// calling obj.ClassName when obj is nil, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ClassName");
			else
				LuaDLL.luaL_error(L, "attempt to index ClassName on a nil value");
		}
		// Only reached with a non-null self, because luaL_error in the branch above does not
		// return normally.
		LuaScriptMgr.Push(L, self.ClassName);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EditorName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EditorName");
			else
				LuaDLL.luaL_error(L, "attempt to index EditorName on a nil value");
		}
		LuaScriptMgr.Push(L, self.EditorName);
		return 1;
	}
	/// <summary>
	/// Numeric fields X, Y, Width and Height come back as Lua numbers; their setters narrow
	/// incoming values to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_X(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name X");
			else
				LuaDLL.luaL_error(L, "attempt to index X on a nil value");
		}
		LuaScriptMgr.Push(L, self.X);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Y(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Y");
			else
				LuaDLL.luaL_error(L, "attempt to index Y on a nil value");
		}
		LuaScriptMgr.Push(L, self.Y);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Width(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Width");
			else
				LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
		}
		LuaScriptMgr.Push(L, self.Width);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Height(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Height");
			else
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
		}
		LuaScriptMgr.Push(L, self.Height);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Visible");
			else
				LuaDLL.luaL_error(L, "attempt to index Visible on a nil value");
		}
		LuaScriptMgr.Push(L, self.Visible);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UserData");
			else
				LuaDLL.luaL_error(L, "attempt to index UserData on a nil value");
		}
		LuaScriptMgr.Push(L, self.UserData);
		return 1;
	}
	/// <summary>
	/// UserTag is read back as the int stored by set_UserTag, so any fraction assigned from Lua is
	/// already gone.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserTag(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UserTag");
			else
				LuaDLL.luaL_error(L, "attempt to index UserTag on a nil value");
		}
		LuaScriptMgr.Push(L, self.UserTag);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Layout(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Layout");
			else
				LuaDLL.luaL_error(L, "attempt to index Layout on a nil value");
		}
		// Layout, DisableLayout, Childs and Parent are pushed with PushObject, while strings,
		// numbers, booleans and the anchor go through the overloaded Push.
		LuaScriptMgr.PushObject(L, self.Layout);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DisableLayout(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DisableLayout");
			else
				LuaDLL.luaL_error(L, "attempt to index DisableLayout on a nil value");
		}
		LuaScriptMgr.PushObject(L, self.DisableLayout);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Enable");
			else
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
		}
		LuaScriptMgr.Push(L, self.Enable);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableChilds(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnableChilds");
			else
				LuaDLL.luaL_error(L, "attempt to index EnableChilds on a nil value");
		}
		LuaScriptMgr.Push(L, self.EnableChilds);
		return 1;
	}
	/// <summary>
	/// Scripts assign this field a number, which set_EditorAnchor checks and converts to UIAnchor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EditorAnchor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EditorAnchor");
			else
				LuaDLL.luaL_error(L, "attempt to index EditorAnchor on a nil value");
		}
		LuaScriptMgr.Push(L, self.EditorAnchor);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Attributes(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Attributes");
			else
				LuaDLL.luaL_error(L, "attempt to index Attributes on a nil value");
		}
		LuaScriptMgr.Push(L, self.Attributes);
		return 1;
	}
	/// <summary>
	/// Scripts receive the stored List object; set_Childs below accepts only a List of
	/// UIComponentMeta in its place.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Childs(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Childs");
			else
				LuaDLL.luaL_error(L, "attempt to index Childs on a nil value");
		}
		LuaScriptMgr.PushObject(L, self.Childs);
		return 1;
	}
	/// <summary>
	/// Parent is read-only from Lua, since Register registers no setter for it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Parent(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Parent");
			else
				LuaDLL.luaL_error(L, "attempt to index Parent on a nil value");
		}
		LuaScriptMgr.PushObject(L, self.Parent);
		return 1;
	}
	/// <summary>
	/// Setter pattern: slot 1 holds the object, slot 2 the field name and slot 3 the new value,
	/// following Lua's __newindex(table, key, value) order. Setters push nothing, so each returns
	/// 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClassName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ClassName");
			else
				LuaDLL.luaL_error(L, "attempt to index ClassName on a nil value");
		}
		// The value is read from slot 3, skipping the key in slot 2.
		self.ClassName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EditorName(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EditorName");
			else
				LuaDLL.luaL_error(L, "attempt to index EditorName on a nil value");
		}
		self.EditorName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_X(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name X");
			else
				LuaDLL.luaL_error(L, "attempt to index X on a nil value");
		}
		// Lua numbers arrive as double and are narrowed to float, keeping only about seven
		// significant digits; 0.1 is stored as the nearest float, 0.100000001490116.
		self.X = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Y(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Y");
			else
				LuaDLL.luaL_error(L, "attempt to index Y on a nil value");
		}
		// Same double-to-float narrowing as X.
		self.Y = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Width(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Width");
			else
				LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
		}
		// No range check is made, so a zero or negative width from Lua is stored as given.
		self.Width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Height(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Height");
			else
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
		}
		self.Height = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Visible");
			else
				LuaDLL.luaL_error(L, "attempt to index Visible on a nil value");
		}
		// Visible, Enable and EnableChilds are all read from slot 3 with GetBoolean.
		self.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserData(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UserData");
			else
				LuaDLL.luaL_error(L, "attempt to index UserData on a nil value");
		}
		// Read with GetString, so scripts set UserData as text.
		self.UserData = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserTag(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UserTag");
			else
				LuaDLL.luaL_error(L, "attempt to index UserTag on a nil value");
		}
		// The int cast truncates toward zero: 3.9 becomes 3 and -3.9 becomes -3. A value outside
		// the int range gives an unspecified result in an unchecked context.
		self.UserTag = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Layout(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Layout");
			else
				LuaDLL.luaL_error(L, "attempt to index Layout on a nil value");
		}
		// GetNetObject fetches slot 3 for the UILayoutMeta type, and the cast throws if the object
		// is of another type. The result is assigned with no further check.
		self.Layout = (CommonUI.Data.UILayoutMeta)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.UILayoutMeta));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DisableLayout(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DisableLayout");
			else
				LuaDLL.luaL_error(L, "attempt to index DisableLayout on a nil value");
		}
		// Takes the same UILayoutMeta type as Layout and reads it the same way.
		self.DisableLayout = (CommonUI.Data.UILayoutMeta)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.UILayoutMeta));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Enable(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Enable");
			else
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
		}
		self.Enable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableChilds(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EnableChilds");
			else
				LuaDLL.luaL_error(L, "attempt to index EnableChilds on a nil value");
		}
		self.EnableChilds = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EditorAnchor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EditorAnchor");
			else
				LuaDLL.luaL_error(L, "attempt to index EditorAnchor on a nil value");
		}
		// luaL_checknumber raises a Lua error unless slot 3 is a number or a string convertible to
		// one. The double is then cast to UIAnchor, dropping any fraction, and an integer with no
		// named UIAnchor member is still stored.
		self.EditorAnchor = (CommonUI.Data.UIAnchor)LuaDLL.luaL_checknumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Attributes(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Attributes");
			else
				LuaDLL.luaL_error(L, "attempt to index Attributes on a nil value");
		}
		// Read with GetString like ClassName; the text's format is not checked here.
		self.Attributes = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Childs(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Data.UIComponentMeta self=(CommonUI.Data.UIComponentMeta)o;
		if(self==null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Childs");
			else
				LuaDLL.luaL_error(L, "attempt to index Childs on a nil value");
		}
		// The cast requires a List of UIComponentMeta, and the stored list is the one get_Childs
		// later pushes.
		self.Childs = (System.Collections.Generic.List<CommonUI.Data.UIComponentMeta>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<CommonUI.Data.UIComponentMeta>));
		return 0;
	}
	/// <summary>
	/// Method wrappers expect the object first, so scripts call them with colon syntax:
	/// meta:GetAttribute(name) puts meta in slot 1 and name in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttribute(IntPtr L) {
		// The count includes the object itself, so 2 means the object plus one name; any other
		// count is rejected before slot 1 is touched.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 1 must hold a UIComponentMeta; the name string is passed to GetNetObjectSelf along
		// with the slot.
		CommonUI.Data.UIComponentMeta obj = (CommonUI.Data.UIComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UIComponentMeta");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string returned by the C# method becomes the single Lua return value.
		string o = obj.GetAttribute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttributsMap(IntPtr L) {
		// Only the object itself is expected, so the call is meta:GetAttributsMap() with nothing
		// after it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Data.UIComponentMeta obj = (CommonUI.Data.UIComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UIComponentMeta");
		// The CommonLang.Properties result is handed back through PushObject.
		CommonLang.Properties o = obj.GetAttributsMap();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DecodeFromXML(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Data.UIComponentMeta obj = (CommonUI.Data.UIComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UIComponentMeta");
		// Slot 2 must hold a System.Xml.XmlNode object; a Lua string of XML text does not satisfy
		// the cast.
		System.Xml.XmlNode arg0 = (System.Xml.XmlNode)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Xml.XmlNode));
		// Nothing is pushed, so the Lua call returns no values and the decoded data is visible
		// only through obj.
		obj.DecodeFromXML(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteExternal(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Data.UIComponentMeta obj = (CommonUI.Data.UIComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UIComponentMeta");
		// Slot 2 must hold a CommonLang.IO.IOutputStream; the call pushes nothing, so any output
		// goes only to that stream.
		CommonLang.IO.IOutputStream arg0 = (CommonLang.IO.IOutputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IOutputStream));
		obj.WriteExternal(arg0);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadExternal(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Data.UIComponentMeta obj = (CommonUI.Data.UIComponentMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UIComponentMeta");
		// Slot 2 must hold a CommonLang.IO.IInputStream; nothing is returned to Lua, so any effect
		// shows on obj or the stream.
		CommonLang.IO.IInputStream arg0 = (CommonLang.IO.IInputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IInputStream));
		obj.ReadExternal(arg0);
		return 0;
	}
}
