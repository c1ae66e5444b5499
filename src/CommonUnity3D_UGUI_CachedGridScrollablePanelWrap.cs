/*
 * Exposes CommonUnity3D.UGUI.CachedGridScrollablePanel to Lua scripts through LuaInterface.
 * Register builds tables of method and property callbacks and passes them to
 * LuaScriptMgr.RegisterLib, naming ScrollablePanel as the base type so the Lua class builds on
 * that binding. Each callback reads its arguments off the Lua stack of state L, calls the C#
 * member, pushes any result, and returns how many values it pushed. Property callbacks take the
 * panel at stack index 1 and, for setters, the new value at index 3. The three event setters turn
 * a Lua function into a C# delegate that calls back into Lua whenever the panel invokes that
 * handler.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds no per-panel state: every member is static and works only on the Lua state passed in, and
/// classType is the only stored value.
/// </summary>
public class CommonUnity3D_UGUI_CachedGridScrollablePanelWrap
{
	public static void Register(IntPtr L)
	{
		// These are the method names as Lua sees them; "New" is routed to the constructor wrapper
		// rather than to a C# method of that name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("Reset", Reset),
			new LuaMethod("GetCell", GetCell),
			new LuaMethod("ClearGrid", ClearGrid),
			new LuaMethod("RefreshShowCell", RefreshShowCell),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_CachedGridScrollablePanel),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter. A null setter makes the property read-only from
		// Lua, so CellSize, the four row and column counts and IsUseCache can be read but not
		// assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("event_CreateCell", get_event_CreateCell, set_event_CreateCell),
			new LuaField("event_HideCell", get_event_HideCell, set_event_HideCell),
			new LuaField("event_ShowCell", get_event_ShowCell, set_event_ShowCell),
			new LuaField("CellSize", get_CellSize, null),
			new LuaField("RowCount", get_RowCount, null),
			new LuaField("ColumnCount", get_ColumnCount, null),
			new LuaField("ViewRowCount", get_ViewRowCount, null),
			new LuaField("ViewColumnCount", get_ViewColumnCount, null),
			new LuaField("IsUseCache", get_IsUseCache, null),
			new LuaField("Gap", get_Gap, set_Gap),
			new LuaField("Border", get_Border, set_Border),
		};

		// This must run before any script uses the class name. The base type argument ties this
		// class to the ScrollablePanel registration, so members not listed here can be resolved
		// through it.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.CachedGridScrollablePanel", typeof(CommonUnity3D.UGUI.CachedGridScrollablePanel), regs, fields, typeof(CommonUnity3D.UGUI.ScrollablePanel));
	}

    /// <summary>
    /// Cached Type returned by GetClassType, so the typeof lookup is done once rather than on every
    /// call.
    /// </summary>
    static Type classType = typeof(CommonUnity3D.UGUI.CachedGridScrollablePanel);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_CachedGridScrollablePanel(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to New. For example, New("grid") gives
		// 1.
		int count = LuaDLL.lua_gettop(L);

		// Only the single-string constructor is wrapped. New() or New("a", 2) falls through to the
		// error branch.
		if (count == 1)
		{
			String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.CachedGridScrollablePanel obj = new CommonUnity3D.UGUI.CachedGridScrollablePanel(arg0);
			// PushObject leaves the new panel on the stack, and returning 1 tells Lua to take it
			// as the single result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Raises a Lua error that names the constructor, so the script sees which call had bad
			// arguments.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.CachedGridScrollablePanel.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the cached Type as the only result. No panel argument is read, so this works
		// when called on the class table itself.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_CreateCell(IntPtr L)
	{
		// GetLuaObject resolves the value at index 1 to the C# object it wraps. The null check
		// below handles the case where that slot holds no panel.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			// A table at index 1 means the member was looked up on something other than a panel
			// instance, such as the class table, so the error reports an unknown member. Anything
			// else is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_CreateCell");
			else
				LuaDLL.luaL_error(L, "attempt to index event_CreateCell on a nil value");
		}

		// Pushes the currently assigned delegate as the single result.
		LuaScriptMgr.Push(L, obj.event_CreateCell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_HideCell(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_HideCell");
			else
				LuaDLL.luaL_error(L, "attempt to index event_HideCell on a nil value");
		}

		LuaScriptMgr.Push(L, obj.event_HideCell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_ShowCell(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_ShowCell");
			else
				LuaDLL.luaL_error(L, "attempt to index event_ShowCell on a nil value");
		}

		LuaScriptMgr.Push(L, obj.event_ShowCell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CellSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name CellSize");
			else
				LuaDLL.luaL_error(L, "attempt to index CellSize on a nil value");
		}

		// CellSize has no setter registered, so Lua can only read it through this getter.
		LuaScriptMgr.Push(L, obj.CellSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RowCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RowCount");
			else
				LuaDLL.luaL_error(L, "attempt to index RowCount on a nil value");
		}

		// RowCount and ColumnCount are read-only here. They change only through calls such as
		// Initialize or Reset on the C# side.
		LuaScriptMgr.Push(L, obj.RowCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ColumnCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ColumnCount");
			else
				LuaDLL.luaL_error(L, "attempt to index ColumnCount on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ColumnCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ViewRowCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ViewRowCount");
			else
				LuaDLL.luaL_error(L, "attempt to index ViewRowCount on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ViewRowCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ViewColumnCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ViewColumnCount");
			else
				LuaDLL.luaL_error(L, "attempt to index ViewColumnCount on a nil value");
		}

		// Like the other counts, ViewColumnCount is pushed as a number and cannot be assigned from
		// Lua.
		LuaScriptMgr.Push(L, obj.ViewColumnCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUseCache(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsUseCache");
			else
				LuaDLL.luaL_error(L, "attempt to index IsUseCache on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsUseCache);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Gap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Gap");
			else
				LuaDLL.luaL_error(L, "attempt to index Gap on a nil value");
		}

		// Gap is readable here and writable through set_Gap, which takes a Vector2.
		LuaScriptMgr.Push(L, obj.Gap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Border(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Border");
			else
				LuaDLL.luaL_error(L, "attempt to index Border on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Border);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_CreateCell(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_CreateCell");
			else
				LuaDLL.luaL_error(L, "attempt to index event_CreateCell on a nil value");
		}

		// During field assignment the stack holds the panel, the key and the value, so the new
		// handler sits at index 3.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// Any value other than a Lua function, such as a delegate object created on the C# side,
		// is converted by GetNetObject to the handler type.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.event_CreateCell = (CommonUnity3D.UGUI.CachedGridScrollablePanel.CreateCellItemHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.CachedGridScrollablePanel.CreateCellItemHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Assignment replaces any earlier handler rather than adding to it. The closure
			// captures func and L, so it calls the Lua function on that same state whenever the
			// panel invokes the create handler.
			obj.event_CreateCell = (CommonUnity3D.UGUI.CachedGridScrollablePanel param0) =>
			{
				// BeginPCall records the stack top. Passing that value to PCall, PopValues and
				// EndPCall lets each step find the arguments and results above it, and lets
				// EndPCall restore the stack afterward.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				// The 1 is the argument count: only the panel is passed to the Lua function.
				func.PCall(top, 1);
				object[] ret = func.PopValues(top);
				func.EndPCall(top);
				// Only the first Lua return value is used, cast to DisplayNode. That node is what
				// the delegate hands back to the panel as its result.
				return (CommonUnity3D.UGUI.DisplayNode)ret[0];
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_HideCell(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_HideCell");
			else
				LuaDLL.luaL_error(L, "attempt to index event_HideCell on a nil value");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.event_HideCell = (CommonUnity3D.UGUI.CachedGridScrollablePanel.HideCellItemHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.CachedGridScrollablePanel.HideCellItemHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure forwards the panel, the two ints and the DisplayNode in that order, so
			// the Lua function receives them as its four parameters. Any values it returns are
			// ignored.
			obj.event_HideCell = (CommonUnity3D.UGUI.CachedGridScrollablePanel param0,int param1,int param2,CommonUnity3D.UGUI.DisplayNode param3) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				LuaScriptMgr.PushObject(L, param3);
				// The 4 matches the four values pushed above. Nothing is popped before EndPCall
				// restores the stack.
				func.PCall(top, 4);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_ShowCell(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_ShowCell");
			else
				LuaDLL.luaL_error(L, "attempt to index event_ShowCell on a nil value");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // Uses the same non-function conversion as the other event setters, here to
			 // ShowCellItemHandler.
			 obj.event_ShowCell = (CommonUnity3D.UGUI.CachedGridScrollablePanel.ShowCellItemHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.CachedGridScrollablePanel.ShowCellItemHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Forwards its arguments in the same four-argument order as the hide handler, and
			// likewise discards any Lua return values.
			obj.event_ShowCell = (CommonUnity3D.UGUI.CachedGridScrollablePanel param0,int param1,int param2,CommonUnity3D.UGUI.DisplayNode param3) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				LuaScriptMgr.PushObject(L, param3);
				func.PCall(top, 4);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Gap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Gap");
			else
				LuaDLL.luaL_error(L, "attempt to index Gap on a nil value");
		}

		// GetVector2 reads the value at index 3 as a UnityEngine.Vector2.
		obj.Gap = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Border(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Border");
			else
				LuaDLL.luaL_error(L, "attempt to index Border on a nil value");
		}

		// Border is read from index 3 the same way as Gap, and assigned as a Vector2.
		obj.Border = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		// Expects five stack slots: the panel followed by the four Initialize arguments. Any other
		// count raises an error.
		LuaScriptMgr.CheckArgsCount(L, 5);
		// GetNetObjectSelf fetches the panel at index 1, which is the object the script called the
		// method on.
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.CachedGridScrollablePanel");
		// Lua numbers arrive as doubles, and the (int) cast truncates toward zero, so 3.9 becomes
		// 3 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Lua positions 2 to 5 map in order onto int, int, Vector2 and int.
		UnityEngine.Vector2 arg2 = LuaScriptMgr.GetVector2(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.Initialize(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		// Expects three slots: the panel plus two ints, both truncated as in Initialize.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.CachedGridScrollablePanel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.Reset(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCell(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.CachedGridScrollablePanel");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The DisplayNode returned by GetCell is pushed as the single result.
		CommonUnity3D.UGUI.DisplayNode o = obj.GetCell(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearGrid(IntPtr L)
	{
		// Only the panel itself is expected. Any other argument count raises an error before
		// ClearGrid runs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.CachedGridScrollablePanel");
		obj.ClearGrid();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RefreshShowCell(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.CachedGridScrollablePanel obj = (CommonUnity3D.UGUI.CachedGridScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.CachedGridScrollablePanel");
		// RefreshShowCell takes no arguments and returns nothing to Lua, so 0 results are
		// reported.
		obj.RefreshShowCell();
		return 0;
	}
}
