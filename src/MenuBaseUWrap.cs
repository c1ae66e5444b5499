/*
 * Exposes the MenuBaseU UI menu class to Lua scripts through the LuaInterface binding layer.
 * Register collects named callbacks for methods and for field getters and setters, then hands them
 * to LuaScriptMgr.RegisterLib with UIComponent as the base type. Each callback reads its arguments
 * from the Lua stack by position, converts them, calls the matching MenuBaseU member, pushes any
 * result and returns how many values it pushed. Instance calls take the menu as self at index 1,
 * and setters read the new value at index 3. Overloads are told apart by argument count and type
 * checks, and an unmatched call raises a Lua error.
 */
using System;
using LuaInterface;

public class MenuBaseUWrap
{
	 public MenuBaseUWrap() {
	 }
    /// <summary>
    /// Must run once against a Lua state before scripts use MenuBaseU. It builds the method and
    /// field tables and registers them under the global name "MenuBaseU".
    /// </summary>
    public static void Register(System.IntPtr L) {
		// Lua names on the left map to the static callbacks below. "New" is the script-side
		// constructor, and GetClassType exposes the .NET Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("FindSubMenu", FindSubMenu),
			new LuaMethod("AddSubMenu", AddSubMenu),
			new LuaMethod("AddChild", AddChild),
			new LuaMethod("AddChildAt", AddChildAt),
			new LuaMethod("RemoveSubMenu", RemoveSubMenu),
			new LuaMethod("RemoveAllSubMenu", RemoveAllSubMenu),
			new LuaMethod("Close", Close),
			new LuaMethod("CloseAndDestroy", CloseAndDestroy),
			new LuaMethod("GetComponent", GetComponent),
			new LuaMethod("FindComponentAs", FindComponentAs),
			new LuaMethod("FindChildComponent", FindChildComponent),
			new LuaMethod("FindComponent", FindComponent),
			new LuaMethod("SetVisibleUENode", SetVisibleUENode),
			new LuaMethod("SetEnableUENode", SetEnableUENode),
			new LuaMethod("SetGrayUENode", SetGrayUENode),
			new LuaMethod("SetLabelText", SetLabelText),
			new LuaMethod("SetButtonText", SetButtonText),
			new LuaMethod("SetImageBox", SetImageBox),
			new LuaMethod("InitMultiToggleButton", InitMultiToggleButton),
			new LuaMethod("RefreshMultiToggleButton", RefreshMultiToggleButton),
			new LuaMethod("AddScrollRect", AddScrollRect),
			new LuaMethod("SetFullBackground", SetFullBackground),
			new LuaMethod("New", _CreateMenuBaseU),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		// Each field entry pairs a getter and a setter. A null setter makes the field read-only
		// from Lua, which is the case for XML_PATH, Childrens, mRoot, IsDestroy, IsRunning and
		// IsUGUI.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("s_RefCount", get_s_RefCount, set_s_RefCount),
			new LuaField("Tag", get_Tag, set_Tag),
			new LuaField("XML_PATH", get_XML_PATH, null),
			new LuaField("Childrens", get_Childrens, null),
			new LuaField("HideBackList", get_HideBackList, set_HideBackList),
			new LuaField("ShowType", get_ShowType, set_ShowType),
			new LuaField("ExtParam", get_ExtParam, set_ExtParam),
			new LuaField("mRoot", get_mRoot, null),
			new LuaField("LuaTable", get_LuaTable, set_LuaTable),
			new LuaField("RequireTable", get_RequireTable, set_RequireTable),
			new LuaField("CacheLevel", get_CacheLevel, set_CacheLevel),
			new LuaField("IsDestroy", get_IsDestroy, null),
			new LuaField("IsRunning", get_IsRunning, null),
			new LuaField("IsUGUI", get_IsUGUI, null),
			new LuaField("LifeIndex", get_LifeIndex, set_LifeIndex),
		};

		// The last argument registers UIComponent as the base, so members not found on MenuBaseU
		// are looked up through UIComponent's registration.
		LuaScriptMgr.RegisterLib(L, "MenuBaseU", typeof(MenuBaseU), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}
	
	/// <summary>
	/// Cached Type object that GetClassType pushes to Lua.
	/// </summary>
	static Type classType = typeof(MenuBaseU);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMenuBaseU(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			MenuBaseU obj = new MenuBaseU(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			// Lua numbers arrive as doubles, and the cast truncates toward zero, so New(3.9)
			// builds the menu with 3.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			MenuBaseU obj = new MenuBaseU(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// luaL_error raises a Lua error and does not return normally. The return 0 after it is
		// only there to satisfy the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the .NET Type itself, not an instance, so scripts can use it where a Type
		// argument is expected.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_s_RefCount(IntPtr L)
	{
		// s_RefCount is static, so no self argument is read. The current value is pushed as is.
		LuaScriptMgr.Push(L, MenuBaseU.s_RefCount);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Tag(IntPtr L)
	{
		// Index 1 holds the object being indexed. GetLuaObject maps a Lua userdata back to the
		// managed MenuBaseU, and the cast fails with an exception if the object is some other
		// type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		// A null here means the indexed value is not a live MenuBaseU. The error text depends on
		// the case: a plain Lua table reports an unknown member, and anything else is reported as
		// indexing nil. The same check opens every instance getter and setter in this file.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Tag");
			else
				LuaDLL.luaL_error(L, "attempt to index Tag on a nil value");
		}
		
		// Tag is pushed as a number through the typed Push overload.
		LuaScriptMgr.Push(L, obj.Tag);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_XML_PATH(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name XML_PATH");
			else
				LuaDLL.luaL_error(L, "attempt to index XML_PATH on a nil value");
		}
		
		// XML_PATH is read-only on the Lua side because Register gives it no setter.
		LuaScriptMgr.Push(L, obj.XML_PATH);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Childrens(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Childrens");
			else
				LuaDLL.luaL_error(L, "attempt to index Childrens on a nil value");
		}
		
		// PushObject is used for reference-type members such as this collection. The script
		// receives a handle to the same list, so changes made through it show up on the menu.
		LuaScriptMgr.PushObject(L, obj.Childrens);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideBackList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HideBackList");
			else
				LuaDLL.luaL_error(L, "attempt to index HideBackList on a nil value");
		}
		
		// The list reference is pushed, not a copy. set_HideBackList below replaces the reference
		// rather than editing this list.
		LuaScriptMgr.PushObject(L, obj.HideBackList);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowType");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowType on a nil value");
		}
		
		// ShowType is exchanged with Lua as a number. set_ShowType truncates any fractional part
		// on the way back.
		LuaScriptMgr.Push(L, obj.ShowType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ExtParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ExtParam");
			else
				LuaDLL.luaL_error(L, "attempt to index ExtParam on a nil value");
		}
		
		// ExtParam is a string field, pushed with the string overload of Push.
		LuaScriptMgr.Push(L, obj.ExtParam);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mRoot");
			else
				LuaDLL.luaL_error(L, "attempt to index mRoot on a nil value");
		}
		
		// mRoot is read-only here and is handed to Lua as an object handle.
		LuaScriptMgr.PushObject(L, obj.mRoot);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaTable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LuaTable");
			else
				LuaDLL.luaL_error(L, "attempt to index LuaTable on a nil value");
		}
		
		// Returns the Lua table stored on the menu. set_LuaTable assigns this table from a script.
		LuaScriptMgr.Push(L, obj.LuaTable);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RequireTable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RequireTable");
			else
				LuaDLL.luaL_error(L, "attempt to index RequireTable on a nil value");
		}
		
		// RequireTable works like LuaTable and is set from Lua through set_RequireTable.
		LuaScriptMgr.Push(L, obj.RequireTable);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CacheLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CacheLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index CacheLevel on a nil value");
		}
		
		// CacheLevel round-trips as an int. Its meaning is defined by MenuBaseU, not by this
		// binding.
		LuaScriptMgr.Push(L, obj.CacheLevel);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDestroy(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsDestroy");
			else
				LuaDLL.luaL_error(L, "attempt to index IsDestroy on a nil value");
		}
		
		// IsDestroy, IsRunning and IsUGUI are read-only status flags pushed as booleans.
		LuaScriptMgr.Push(L, obj.IsDestroy);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRunning(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsRunning");
			else
				LuaDLL.luaL_error(L, "attempt to index IsRunning on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.IsRunning);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUGUI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsUGUI");
			else
				LuaDLL.luaL_error(L, "attempt to index IsUGUI on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.IsUGUI);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LifeIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LifeIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index LifeIndex on a nil value");
		}
		
		// LifeIndex is read and written as an int. Fractional Lua values are truncated by
		// set_LifeIndex.
		LuaScriptMgr.Push(L, obj.LifeIndex);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_s_RefCount(IntPtr L)
	{
		// For a static field the value still sits at index 3, as with the instance setters, and no
		// object check is made. The double is truncated toward zero, so 2.9 becomes 2 and -2.9
		// becomes -2.
		MenuBaseU.s_RefCount = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Tag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Tag");
			else
				LuaDLL.luaL_error(L, "attempt to index Tag on a nil value");
		}
		
		// Index 3 holds the assigned value; index 2 would hold the key. Assigning 7.8 stores 7.
		obj.Tag = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HideBackList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name HideBackList");
			else
				LuaDLL.luaL_error(L, "attempt to index HideBackList on a nil value");
		}
		
		// GetNetObject checks that the value is a List<MenuBaseU> before the cast. The menu keeps
		// the reference the script passed in.
		obj.HideBackList = (System.Collections.Generic.List<MenuBaseU>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<MenuBaseU>));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowType");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowType on a nil value");
		}
		
		// Truncating conversion, the same as the other int setters.
		obj.ShowType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ExtParam(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ExtParam");
			else
				LuaDLL.luaL_error(L, "attempt to index ExtParam on a nil value");
		}
		
		// Reads the assigned value as a string through GetString.
		obj.ExtParam = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LuaTable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LuaTable");
			else
				LuaDLL.luaL_error(L, "attempt to index LuaTable on a nil value");
		}
		
		// GetLuaTable wraps the Lua table at index 3 as a managed LuaTable and stores it on the
		// menu.
		obj.LuaTable = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RequireTable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RequireTable");
			else
				LuaDLL.luaL_error(L, "attempt to index RequireTable on a nil value");
		}
		
		// Same conversion as set_LuaTable, stored in the separate RequireTable field.
		obj.RequireTable = LuaScriptMgr.GetLuaTable(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CacheLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CacheLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index CacheLevel on a nil value");
		}
		
		// Truncates fractions toward zero, so 1.5 stores 1.
		obj.CacheLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LifeIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuBaseU obj = (MenuBaseU)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LifeIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index LifeIndex on a nil value");
		}
		
		// Same truncating int conversion as Tag and CacheLevel.
		obj.LifeIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindSubMenu(IntPtr L)
	{
		// The count includes self, so a Lua call menu:FindSubMenu(tag, flag) passes 3 values. Any
		// other count is rejected before the arguments are read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf validates index 1 as a MenuBaseU, using the given name in its error
		// message.
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The second argument is passed through as a bool. What it changes in the search is
		// decided inside MenuBaseU.FindSubMenu.
		MenuBaseU o = obj.FindSubMenu(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddSubMenu(IntPtr L)
	{
		// Two values: self and the sub-menu to attach.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		// The child must be a MenuBaseU. GetNetObject checks the type before the cast.
		MenuBaseU arg0 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU));
		obj.AddSubMenu(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		// The child can be any DisplayNode, not only a menu, which is what separates this call
		// from AddSubMenu.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.AddChild(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddChildAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The insertion position is truncated from the Lua number. Range handling is left to
		// MenuBaseU.AddChildAt.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.AddChildAt(arg0, arg1);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveSubMenu(IntPtr L)
	{
		// The sub-menu to detach is read and type-checked the same way as in AddSubMenu.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		MenuBaseU arg0 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU));
		obj.RemoveSubMenu(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllSubMenu(IntPtr L)
	{
		// Only self is expected. Any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		obj.RemoveAllSubMenu();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		// Close and CloseAndDestroy take only self. Which teardown happens is decided by the
		// MenuBaseU method called.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		obj.Close();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseAndDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		obj.CloseAndDestroy();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponent(IntPtr L)
	{
		// Picks the overload by argument count alone, with no type probe. Two values mean self
		// plus a name; three mean self, a parent UIComponent and a name.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			// GetLuaString reads the name at index 2 with the binding's own conversion.
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			CommonUnity3D.UGUI.DisplayNode o = obj.GetComponent(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			// In the three-argument form the lookup is relative to this component rather than to
			// the menu itself.
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIEditor.UIComponent));
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			CommonUnity3D.UGUI.DisplayNode o = obj.GetComponent(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		// Reached for any count other than 2 or 3.
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.GetComponent");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindComponentAs(IntPtr L)
	{
		// Static method, so there is no self. The three values are a root node, a predicate and a
		// flag.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));

		// The predicate can be either an existing .NET ComponentPredicate delegate or a plain Lua
		// function. The Lua type at index 2 decides which path is taken.
		MenuBaseU.ComponentPredicate arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (MenuBaseU.ComponentPredicate)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU.ComponentPredicate));
		}
		else
		{
			// A Lua function is wrapped in a C# lambda. The lambda captures this state L and the
			// LuaFunction reference, so it calls back into Lua each time MenuBaseU.FindComponentAs
			// invokes the predicate.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = (param0) =>
			{
				// BeginPCall records the stack top. The candidate node is pushed as the only
				// argument, PCall runs the function with that one argument, PopValues collects the
				// results above the recorded top, and EndPCall restores the stack.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// Only the first Lua return value is used, converted to bool with
				// Convert.ChangeType. Any further return values are ignored.
				return (System.Boolean)Convert.ChangeType(objs2[0], typeof(System.Boolean));
			};
		}
		
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CommonUnity3D.UGUI.DisplayNode o = MenuBaseU.FindComponentAs(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindChildComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Static helper that takes the parent component explicitly instead of using a menu as
		// self.
		CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUI.DisplayNode o = MenuBaseU.FindChildComponent(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Instance lookup by name under this menu, pushed back to Lua as a DisplayNode.
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUI.DisplayNode o = obj.FindComponent(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVisibleUENode(IntPtr L)
	{
		// Three overloads, chosen by count and then by type. Two values take the static
		// (component, visible) form. Three values try the static (component, name, visible) form
		// first and then the instance form on a MenuBaseU.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			// The two-argument branch has no CheckTypes guard, so GetNetObject and GetBoolean do
			// the type checking themselves.
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			MenuBaseU.SetVisibleUENode(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent), typeof(string), typeof(bool)))
		{
			// CheckTypes has already validated every position, so the raw reads GetLuaObject and
			// lua_toboolean are used without further checks.
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			bool arg2 = LuaDLL.lua_toboolean(L, 3);
			MenuBaseU.SetVisibleUENode(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MenuBaseU), typeof(string), typeof(bool)))
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.SetVisibleUENode(arg0, arg1);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.SetVisibleUENode");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEnableUENode(IntPtr L)
	{
		// Same dispatch scheme as SetVisibleUENode, with one more bool. Three values take the
		// static form with no name; four values try the static named form and then the instance
		// form.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			// The two flags are passed in order to MenuBaseU.SetEnableUENode. Their meaning is
			// defined there.
			bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
			MenuBaseU.SetEnableUENode(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent), typeof(string), typeof(bool), typeof(bool)))
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			bool arg2 = LuaDLL.lua_toboolean(L, 3);
			bool arg3 = LuaDLL.lua_toboolean(L, 4);
			MenuBaseU.SetEnableUENode(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(MenuBaseU), typeof(string), typeof(bool), typeof(bool)))
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			bool arg2 = LuaDLL.lua_toboolean(L, 4);
			obj.SetEnableUENode(arg0, arg1, arg2);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.SetEnableUENode");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGrayUENode(IntPtr L)
	{
		// Dispatch mirrors SetVisibleUENode: two values for the static unnamed form, three for the
		// static named form and then the instance form.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			MenuBaseU.SetGrayUENode(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent), typeof(string), typeof(bool)))
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			bool arg2 = LuaDLL.lua_toboolean(L, 3);
			MenuBaseU.SetGrayUENode(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(MenuBaseU), typeof(string), typeof(bool)))
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.SetGrayUENode(arg0, arg1);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.SetGrayUENode");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLabelText(IntPtr L)
	{
		// Four values call the static form on an HZLabel directly. Five values name a label under
		// a component or menu, trying the component form first.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			CommonUnity3D.UGUIEditor.UI.HZLabel arg0 = (CommonUnity3D.UGUIEditor.UI.HZLabel)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UI.HZLabel));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			// Lua doubles are cast to uint. C# gives an unspecified result for negative or
			// out-of-range values in an unchecked conversion, so scripts should pass values from 0
			// to uint.MaxValue.
			uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 3);
			uint arg3 = (uint)LuaScriptMgr.GetNumber(L, 4);
			MenuBaseU.SetLabelText(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent), typeof(string), typeof(string), typeof(uint), typeof(uint)))
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			string arg2 = LuaScriptMgr.GetString(L, 3);
			// lua_tonumber is read directly because CheckTypes already accepted this position as
			// uint.
			uint arg3 = (uint)LuaDLL.lua_tonumber(L, 4);
			uint arg4 = (uint)LuaDLL.lua_tonumber(L, 5);
			MenuBaseU.SetLabelText(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MenuBaseU), typeof(string), typeof(string), typeof(uint), typeof(uint)))
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			uint arg2 = (uint)LuaDLL.lua_tonumber(L, 4);
			uint arg3 = (uint)LuaDLL.lua_tonumber(L, 5);
			obj.SetLabelText(arg0, arg1, arg2, arg3);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.SetLabelText");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetButtonText(IntPtr L)
	{
		// Same layout as SetLabelText, but the four-argument form expects an HZTextButton at index
		// 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			CommonUnity3D.UGUIEditor.UI.HZTextButton arg0 = (CommonUnity3D.UGUIEditor.UI.HZTextButton)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UI.HZTextButton));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			// Same uint conversion rule as in SetLabelText.
			uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 3);
			uint arg3 = (uint)LuaScriptMgr.GetNumber(L, 4);
			MenuBaseU.SetButtonText(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent), typeof(string), typeof(string), typeof(uint), typeof(uint)))
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			string arg2 = LuaScriptMgr.GetString(L, 3);
			uint arg3 = (uint)LuaDLL.lua_tonumber(L, 4);
			uint arg4 = (uint)LuaDLL.lua_tonumber(L, 5);
			MenuBaseU.SetButtonText(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MenuBaseU), typeof(string), typeof(string), typeof(uint), typeof(uint)))
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			uint arg2 = (uint)LuaDLL.lua_tonumber(L, 4);
			uint arg3 = (uint)LuaDLL.lua_tonumber(L, 5);
			obj.SetButtonText(arg0, arg1, arg2, arg3);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.SetButtonText");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetImageBox(IntPtr L)
	{
		// Four values give the static form on the component itself. Five values add a child name
		// before the style, trying the UIComponent form before the MenuBaseU form.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent));
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			// The layout style comes back as an object, is unboxed as int and then cast to the
			// UILayoutStyle enum.
			CommonUI.Data.UILayoutStyle arg2 = (CommonUI.Data.UILayoutStyle)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.UILayoutStyle));
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			MenuBaseU.SetImageBox(arg0, arg1, arg2, arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent), typeof(string), typeof(string), typeof(CommonUI.Data.UILayoutStyle), typeof(int)))
		{
			CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			string arg2 = LuaScriptMgr.GetString(L, 3);
			// After CheckTypes, the enum value at index 4 is read with GetLuaObject and goes
			// through the same int unboxing.
			CommonUI.Data.UILayoutStyle arg3 = (CommonUI.Data.UILayoutStyle)(int)LuaScriptMgr.GetLuaObject(L, 4);
			int arg4 = (int)LuaDLL.lua_tonumber(L, 5);
			MenuBaseU.SetImageBox(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(MenuBaseU), typeof(string), typeof(string), typeof(CommonUI.Data.UILayoutStyle), typeof(int)))
		{
			MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			CommonUI.Data.UILayoutStyle arg2 = (CommonUI.Data.UILayoutStyle)(int)LuaScriptMgr.GetLuaObject(L, 4);
			int arg3 = (int)LuaDLL.lua_tonumber(L, 5);
			obj.SetImageBox(arg0, arg1, arg2, arg3);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.SetImageBox");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitMultiToggleButton(IntPtr L)
	{
		// Three overloads. Values (handler, name, table) and (node, name, handler) both need
		// exactly three arguments, and they are told apart by CheckTypes. The third form,
		// (handler, first button, extra buttons...), is variadic and is only reached when neither
		// three-value form matches.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UI.TouchClickHandle), typeof(string), typeof(LuaInterface.LuaTable)))
		{
			CommonUnity3D.UGUIEditor.UI.TouchClickHandle arg0 = null;
			// The handler at index 1 may be an existing TouchClickHandle delegate or a Lua
			// function. Only the Lua function path builds a wrapper.
			LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (CommonUnity3D.UGUIEditor.UI.TouchClickHandle)LuaScriptMgr.GetLuaObject(L, 1);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
				// The wrapper passes the sender to the Lua function and discards anything it
				// returns. EndPCall restores the stack without PopValues because TouchClickHandle
				// has no return value.
				arg0 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			string arg1 = LuaScriptMgr.GetString(L, 2);
			// ToLuaTable wraps the table at index 3 for the static overload.
			LuaInterface.LuaTable arg2 = LuaScriptMgr.ToLuaTable(L, 3);
			MenuBaseU.InitMultiToggleButton(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(string), typeof(CommonUnity3D.UGUIEditor.UI.TouchClickHandle)))
		{
			CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			CommonUnity3D.UGUIEditor.UI.TouchClickHandle arg2 = null;
			// In this overload the handler is the third argument, so the function test and the
			// wrapping are done at index 3.
			LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				 arg2 = (CommonUnity3D.UGUIEditor.UI.TouchClickHandle)LuaScriptMgr.GetLuaObject(L, 3);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
				arg2 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			MenuBaseU.InitMultiToggleButton(arg0, arg1, arg2);
			return 0;
		}
		else if (LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UI.TouchClickHandle), typeof(CommonUnity3D.UGUIEditor.UI.HZToggleButton)) && LuaScriptMgr.CheckParamsType(L, typeof(CommonUnity3D.UGUIEditor.UI.HZToggleButton), 3, count - 2))
		{
			CommonUnity3D.UGUIEditor.UI.TouchClickHandle arg0 = null;
			LuaTypes funcType1 = LuaDLL.lua_type(L, 1);

			if (funcType1 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (CommonUnity3D.UGUIEditor.UI.TouchClickHandle)LuaScriptMgr.GetLuaObject(L, 1);
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
				arg0 = (param0) =>
				{
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L, param0);
					func.PCall(top, 1);
					func.EndPCall(top);
				};
			}
			
			CommonUnity3D.UGUIEditor.UI.HZToggleButton arg1 = (CommonUnity3D.UGUIEditor.UI.HZToggleButton)LuaScriptMgr.GetLuaObject(L, 2);
			// Collects the trailing buttons into an array. For example, a call with a handler and
			// four buttons has count 5: the first button is read at index 2, and the array holds
			// the 3 buttons at indices 3 to 5.
			CommonUnity3D.UGUIEditor.UI.HZToggleButton[] arg2 = LuaScriptMgr.GetParamsObject<CommonUnity3D.UGUIEditor.UI.HZToggleButton>(L, 3, count - 2);
			MenuBaseU.InitMultiToggleButton(arg0, arg1, arg2);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuBaseU.InitMultiToggleButton");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshMultiToggleButton(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static method taking just the toggle button, so nothing besides that single argument is
		// passed.
		CommonUnity3D.UGUIEditor.UI.HZToggleButton arg0 = (CommonUnity3D.UGUIEditor.UI.HZToggleButton)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UI.HZToggleButton));
		MenuBaseU.RefreshMultiToggleButton(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddScrollRect(IntPtr L)
	{
		// Static helper. The component comes first, followed by two bools that are passed in order
		// to MenuBaseU.AddScrollRect.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIComponent arg0 = (CommonUnity3D.UGUIEditor.UIComponent)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UIComponent));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		// The UIComponent that AddScrollRect returns is pushed back to Lua as an object handle.
		CommonUnity3D.UGUIEditor.UIComponent o = MenuBaseU.AddScrollRect(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFullBackground(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Self plus a UILayout, each type-checked before SetFullBackground runs on the menu.
		MenuBaseU obj = (MenuBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuBaseU");
		CommonUnity3D.UGUIEditor.UILayout arg0 = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIEditor.UILayout));
		obj.SetFullBackground(arg0);
		return 0;
	}
}
