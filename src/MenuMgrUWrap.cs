/*
 * Exposes MenuMgrU to Lua scripts through the LuaInterface binding. Register builds a table of
 * callable methods and a table of properties, then hands both to LuaScriptMgr.RegisterLib under
 * the Lua name MenuMgrU. Each callback has the LuaCSFunction shape: it reads its arguments from
 * the Lua stack of state L, forwards them to the MenuMgrU object in slot 1, pushes any result and
 * returns how many values it pushed. Overloaded members pick a C# overload by counting stack
 * slots, while the rest demand a fixed count first. No state is kept here beyond the cached Type
 * object.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class MenuMgrUWrap
{
	public MenuMgrUWrap()
	{
	}
	/// <summary>
	/// Type handed back to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(MenuMgrU);

	/// <summary>
	/// Binds MenuMgrU in the Lua state L; scripts reach only the members listed in the two tables
	/// below through this binding.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the name a script calls with its callback; "New" and "GetClassType"
		// pass method groups, which convert to the same delegate type as the explicit
		// LuaCSFunction wrappers.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PrintRefCount",new LuaInterface.LuaCSFunction(PrintRefCount)),
			new LuaMethod("AddMsgBox",new LuaInterface.LuaCSFunction(AddMsgBox)),
			new LuaMethod("AddMenu",new LuaInterface.LuaCSFunction(AddMenu)),
			new LuaMethod("CheckNotifyMenuList",new LuaInterface.LuaCSFunction(CheckNotifyMenuList)),
			new LuaMethod("OnSubMenuAdd",new LuaInterface.LuaCSFunction(OnSubMenuAdd)),
			new LuaMethod("OnSubMenuRemove",new LuaInterface.LuaCSFunction(OnSubMenuRemove)),
			new LuaMethod("HideMenu",new LuaInterface.LuaCSFunction(HideMenu)),
			new LuaMethod("CloseMenuByTag",new LuaInterface.LuaCSFunction(CloseMenuByTag)),
			new LuaMethod("CloseMenuGtLifeIndex",new LuaInterface.LuaCSFunction(CloseMenuGtLifeIndex)),
			new LuaMethod("CloseAllMenu",new LuaInterface.LuaCSFunction(CloseAllMenu)),
			new LuaMethod("CloseAllMsgBox",new LuaInterface.LuaCSFunction(CloseAllMsgBox)),
			new LuaMethod("GetTopMenu",new LuaInterface.LuaCSFunction(GetTopMenu)),
			new LuaMethod("FindMenuByTag",new LuaInterface.LuaCSFunction(FindMenuByTag)),
			new LuaMethod("FindMenuByXml",new LuaInterface.LuaCSFunction(FindMenuByXml)),
			new LuaMethod("FindMenusByTag",new LuaInterface.LuaCSFunction(FindMenusByTag)),
			new LuaMethod("OpenUIByTag",new LuaInterface.LuaCSFunction(OpenUIByTag)),
			new LuaMethod("CreateUIByTag",new LuaInterface.LuaCSFunction(CreateUIByTag)),
			new LuaMethod("UICacheInit",new LuaInterface.LuaCSFunction(UICacheInit)),
			new LuaMethod("CreateCacheUI",new LuaInterface.LuaCSFunction(CreateCacheUI)),
			new LuaMethod("AddCacheUI",new LuaInterface.LuaCSFunction(AddCacheUI)),
			new LuaMethod("GetCacheUIByXml",new LuaInterface.LuaCSFunction(GetCacheUIByXml)),
			new LuaMethod("GetCacheUIByTag",new LuaInterface.LuaCSFunction(GetCacheUIByTag)),
			new LuaMethod("RemoveCacheUIByTag",new LuaInterface.LuaCSFunction(RemoveCacheUIByTag)),
			new LuaMethod("ClearAllCacheUI",new LuaInterface.LuaCSFunction(ClearAllCacheUI)),
			new LuaMethod("HideScene",new LuaInterface.LuaCSFunction(HideScene)),
			new LuaMethod("HideHud",new LuaInterface.LuaCSFunction(HideHud)),
			new LuaMethod("Clear",new LuaInterface.LuaCSFunction(Clear)),
			new LuaMethod("AttachObserver",new LuaInterface.LuaCSFunction(AttachObserver)),
			new LuaMethod("DetachObserver",new LuaInterface.LuaCSFunction(DetachObserver)),
			new LuaMethod("FindGlobalObserverAs",new LuaInterface.LuaCSFunction(FindGlobalObserverAs)),
			new LuaMethod("AttachLuaObserver",new LuaInterface.LuaCSFunction(AttachLuaObserver)),
			new LuaMethod("DetachLuaObserver",new LuaInterface.LuaCSFunction(DetachLuaObserver)),
			new LuaMethod("New", _CreateMenuMgrU),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each property entry gives a getter and a setter; LastAddMenu and Instance pass null as
		// the setter, so no write callback is registered for them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("LastAddMenu", get_LastAddMenu, null),
			new LuaField("OnMenuListChange", get_OnMenuListChange, set_OnMenuListChange),
			new LuaField("Instance", get_Instance, null),
		};

		// RegisterLib receives the script name, the C# type, both tables and System.Object as the
		// base type.
		LuaScriptMgr.RegisterLib(L, "MenuMgrU", typeof(MenuMgrU), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Lua constructor MenuMgrU.New accepts only the zero-argument form and pushes a freshly built
	/// MenuMgrU, a different object from MenuMgrU.Instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateMenuMgrU(IntPtr L)
	{
		// A call written MenuMgrU:New() passes the table itself as an argument, making the count 1
		// and taking the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			MenuMgrU obj = new MenuMgrU();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return, so in normal Lua use control
			// never reaches the final return.
			LuaDLL.luaL_error(L, "invalid arguments to method: MenuMgrU.New");
		}

		return 0;
	}

	/// <summary>
	/// Pushes the cached Type as the single result and ignores any arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getter for LastAddMenu, with the indexed object in slot 1. When that slot yields null, the
	/// error text depends on its Lua type: a table means the member name is unknown, while anything
	/// else is reported as indexing nil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LastAddMenu(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuMgrU obj = (MenuMgrU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastAddMenu");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastAddMenu on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.LastAddMenu);
		return 1;
	}

	/// <summary>
	/// Same null handling as get_LastAddMenu. The stored callback is pushed with Push rather than
	/// PushObject, an overload chosen from the field's static type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnMenuListChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuMgrU obj = (MenuMgrU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMenuListChange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMenuListChange on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.OnMenuListChange);
		return 1;
	}

	/// <summary>
	/// Reads the static MenuMgrU.Instance without looking at the stack, so the result does not
	/// depend on what was indexed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, MenuMgrU.Instance);
		return 1;
	}

	/// <summary>
	/// Setter for OnMenuListChange, following Lua's (table, key, value) order: the object is in
	/// slot 1, the key in slot 2 and the assigned value in slot 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnMenuListChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MenuMgrU obj = (MenuMgrU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnMenuListChange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnMenuListChange on a nil value");
			}
		}

		// The value in slot 3 is fetched as a Lua function and replaces the manager's current
		// OnMenuListChange.
		obj.OnMenuListChange = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	/// <summary>
	/// Fixed-arity wrappers check the exact slot count first, and that count includes self; 1 here
	/// means a call such as mgr:PrintRefCount() with no further arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PrintRefCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		obj.PrintRefCount();
		return 0;
	}

	/// <summary>
	/// Needs self plus one MenuBaseU, which GetNetObject fetches from slot 2 using the expected
	/// type.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddMsgBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		MenuBaseU arg0 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU));
		obj.AddMsgBox(arg0);
		return 0;
	}

	/// <summary>
	/// Two overloads chosen by stack size: 2 slots call AddMenu(menu), and 3 slots call
	/// AddMenu(menu, int).
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddMenu(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			MenuBaseU arg0 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU));
			obj.AddMenu(arg0);
			return 0;
		}
		else if (count == 3)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			MenuBaseU arg0 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU));
			// The cast truncates toward zero, so a Lua number of 2.9 becomes 2 and -1.5 becomes
			// -1.
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.AddMenu(arg0, arg1);
			return 0;
		}
		else
		{
			// Any other count, such as 1 or 4 slots, is rejected with this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: MenuMgrU.AddMenu");
		}

		return 0;
	}

	/// <summary>
	/// Takes only self and pushes nothing, so the Lua call returns no values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CheckNotifyMenuList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		obj.CheckNotifyMenuList();
		return 0;
	}

	/// <summary>
	/// Self plus one MenuBaseU, forwarded unchanged; OnSubMenuRemove below takes the same shape.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSubMenuAdd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		MenuBaseU arg0 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU));
		obj.OnSubMenuAdd(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSubMenuRemove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		MenuBaseU arg0 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuBaseU));
		obj.OnSubMenuRemove(arg0);
		return 0;
	}

	/// <summary>
	/// The flag in slot 2 is read with GetBoolean and passed straight through.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideMenu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideMenu(arg0);
		return 0;
	}

	/// <summary>
	/// The tag in slot 2 is truncated to int before it is forwarded.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CloseMenuByTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CloseMenuByTag(arg0);
		return 0;
	}

	/// <summary>
	/// Same shape as CloseMenuByTag: self plus one number, cast to int.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CloseMenuGtLifeIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CloseMenuGtLifeIndex(arg0);
		return 0;
	}

	/// <summary>
	/// Self only; CloseAllMsgBox below has the same form.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CloseAllMenu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		obj.CloseAllMenu();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CloseAllMsgBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		obj.CloseAllMsgBox();
		return 0;
	}

	/// <summary>
	/// Returns 1 because PushObject always runs, so Lua gets one value even when GetTopMenu gives
	/// null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTopMenu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		MenuBaseU o = obj.GetTopMenu();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Looks up by a tag truncated to int and pushes the single MenuBaseU found, or whatever
	/// PushObject makes of null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FindMenuByTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		MenuBaseU o = obj.FindMenuByTag(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Slot 2 is read as a Lua string and passed to FindMenuByXml.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FindMenuByXml(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		MenuBaseU o = obj.FindMenuByXml(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The List&lt;MenuBaseU&gt; result is pushed through PushObject as one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FindMenusByTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		List<MenuBaseU> o = obj.FindMenusByTag(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// 3 slots carry self and two ints; 4 slots add a string in slot 4 and select the
	/// three-parameter overload. Neither branch pushes anything, so Lua receives no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OpenUIByTag(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			obj.OpenUIByTag(arg0, arg1);
			return 0;
		}
		else if (count == 4)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			obj.OpenUIByTag(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MenuMgrU.OpenUIByTag");
		}

		return 0;
	}

	/// <summary>
	/// Same overload split as OpenUIByTag, but each branch pushes the created MenuBaseU and returns
	/// 1; only the error path returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateUIByTag(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			MenuBaseU o = obj.CreateUIByTag(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			MenuBaseU o = obj.CreateUIByTag(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MenuMgrU.CreateUIByTag");
		}

		return 0;
	}

	/// <summary>
	/// Slot 2 is fetched as a LuaTable reference and handed to UICacheInit.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UICacheInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		obj.UICacheInit(arg0);
		return 0;
	}

	/// <summary>
	/// Takes one int after self and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateCacheUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.CreateCacheUI(arg0);
		return 0;
	}

	/// <summary>
	/// Arguments come in the order tag, then menu; the bool result of AddCacheUI is pushed as the
	/// single return value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddCacheUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		MenuBaseU arg1 = (MenuBaseU)LuaScriptMgr.GetNetObject(L, 3, typeof(MenuBaseU));
		bool o = obj.AddCacheUI(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Looks up a cached menu by a string key and pushes the result, possibly null.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCacheUIByXml(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		MenuBaseU o = obj.GetCacheUIByXml(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Integer counterpart of GetCacheUIByXml, again pushing exactly one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCacheUIByTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		MenuBaseU o = obj.GetCacheUIByTag(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Needs exactly 3 slots: self and two ints, each truncated from a Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveCacheUIByTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.RemoveCacheUIByTag(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes one int after self, so a call without it fails the check for 2 slots.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearAllCacheUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ClearAllCacheUI(arg0);
		return 0;
	}

	/// <summary>
	/// HideScene, HideHud and Clear share one shape: self plus a boolean in slot 2, with nothing
	/// returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideScene(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideHud(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideHud(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}

	/// <summary>
	/// 2 slots attach an observer alone, while 3 slots put an int before the observer. The argument
	/// order therefore differs between the forms, as in mgr:AttachObserver(o) versus
	/// mgr:AttachObserver(5, o).
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AttachObserver(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			MenuObserver arg0 = (MenuObserver)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuObserver));
			obj.AttachObserver(arg0);
			return 0;
		}
		else if (count == 3)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			MenuObserver arg1 = (MenuObserver)LuaScriptMgr.GetNetObject(L, 3, typeof(MenuObserver));
			obj.AttachObserver(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MenuMgrU.AttachObserver");
		}

		return 0;
	}

	/// <summary>
	/// Same count-based split as AttachObserver, with the int placed before the observer in the
	/// 3-slot form.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DetachObserver(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			MenuObserver arg0 = (MenuObserver)LuaScriptMgr.GetNetObject(L, 2, typeof(MenuObserver));
			obj.DetachObserver(arg0);
			return 0;
		}
		else if (count == 3)
		{
			MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			MenuObserver arg1 = (MenuObserver)LuaScriptMgr.GetNetObject(L, 3, typeof(MenuObserver));
			obj.DetachObserver(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MenuMgrU.DetachObserver");
		}

		return 0;
	}

	/// <summary>
	/// Slot 2 may hold either a .NET Predicate&lt;MenuObserver&gt; or a plain Lua function, and its
	/// Lua type decides which path builds arg0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FindGlobalObserverAs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		System.Predicate<MenuObserver> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// Anything that is not a Lua function is fetched as an existing delegate object of the
		// predicate type.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<MenuObserver>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<MenuObserver>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Wraps the Lua function as a Predicate. For each observer tested, BeginPCall records
			// the stack top, the observer is pushed as the only argument, PCall runs the function
			// with that one argument, and PopValues collects what it returned above the recorded
			// top. EndPCall then restores the stack, and the first returned value goes through
			// Convert.ChangeType, so a Lua true becomes true.
			arg0 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (System.Boolean)Convert.ChangeType(objs[0], typeof(System.Boolean));
			};
		}

		// Pushes whatever FindGlobalObserverAs returns, so Lua gets one value even if it is null.
		MenuObserver o = obj.FindGlobalObserverAs(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Needs exactly 4 slots: self, two ints and a Lua table, forwarded in that order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AttachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaTable arg2 = LuaScriptMgr.GetLuaTable(L, 4);
		obj.AttachLuaObserver(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Takes only the two ints, without the table that AttachLuaObserver receives, and pushes
	/// nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DetachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MenuMgrU obj = (MenuMgrU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuMgrU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DetachLuaObserver(arg0, arg1);
		return 0;
	}
}
