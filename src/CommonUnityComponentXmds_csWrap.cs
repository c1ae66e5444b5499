/*
 * Exposes three UI classes to Lua scripts through LuaInterface. Each wrapper's Register builds a
 * list of method callbacks and property accessor pairs and passes them to LuaScriptMgr.RegisterLib
 * under a short Lua name, together with a base type. Every callback reads the receiver from Lua
 * stack index 1 and its arguments from the following indexes, then calls the C# member. It pushes
 * any result and returns how many values it pushed. Where a delegate parameter is given as a Lua
 * function, the callback wraps it in a C# closure that calls back into Lua through BeginPCall,
 * PCall and EndPCall.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZScrollPanWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZScrollPanWrap() { }
	/// <summary>
	/// Cached Type that GetClassType pushes, so Lua code can get the System.Type without a lookup
	/// on each call.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZScrollPan);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible method name to its static callback. "New" is the constructor entry
		// and takes no arguments.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Initialize", Initialize),
			new LuaMethod("IsTheLastItem", IsTheLastItem),
			new LuaMethod("IsTheFirstItem", IsTheFirstItem),
			new LuaMethod("ResetRowsAndColumns", ResetRowsAndColumns),
            new LuaMethod("AddNormalChild", AddNormalChild),
			new LuaMethod("RemoveNormalChild", RemoveNormalChild),
            new LuaMethod("RefreshShowCell", RefreshShowCell),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZScrollPan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Rows and Columns become Lua properties, each backed by a getter and setter callback.
		LuaField[] fields = new LuaField[]
		{
			  new LuaField("Rows", get_Rows, set_Rows),
			  new LuaField("Columns", get_Columns, set_Columns),
		};

		// Registers the table as "HZScrollPan" with UEScrollPan passed as the base type. Register
		// must run on a state before scripts use this name.
		LuaScriptMgr.RegisterLib(L, "HZScrollPan", typeof(CommonUnity3D.UGUIEditor.UI.HZScrollPan), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UEScrollPan));
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZScrollPan(IntPtr L)
	{
		// lua_gettop gives the number of values passed. Only a call with zero arguments constructs
		// an object; any other count raises a Lua error with the method name.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = new CommonUnity3D.UGUIEditor.UI.HZScrollPan();
			// PushObject hands the new instance to Lua, and returning 1 tells Lua that one value
			// was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZScrollPan.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Rows(IntPtr L)
	{
		// Index 1 holds the object being indexed. A null result means there is no HZScrollPan
		// behind it, and the error text depends on whether the value was a table or something else
		// such as nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rows");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rows on a nil value");
			}
		}

		// Pushes the current row count as the single return value.
		LuaScriptMgr.Push(L, obj.Rows);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Columns(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Columns");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Columns on a nil value");
			}
		}

		// Same null handling as get_Rows, then pushes the column count.
		LuaScriptMgr.Push(L, obj.Columns);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Rows(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rows");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rows on a nil value");
			}
		}

		// The new value is read from stack index 3. The (int) conversion drops any fraction, so
		// assigning 2.9 from Lua stores 2. A setter returns 0 because it gives nothing back to
		// Lua.
		obj.Rows = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Columns(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Columns");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Columns on a nil value");
			}
		}

		// Same truncation as set_Rows: 4.5 becomes 4 columns.
		obj.Columns = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Initialize(IntPtr L)
	{
		// Exactly eight stack values are required: the receiver at index 1 plus the seven
		// arguments at indexes 2 to 8.
		LuaScriptMgr.CheckArgsCount(L, 8);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZScrollPan");
		// Indexes 2 and 3 are read as floats, and indexes 4 and 5 as ints, which truncates any
		// fractional part.
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		CommonUnity3D.UGUI.DisplayNode arg4 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 6, typeof(CommonUnity3D.UGUI.DisplayNode));
		CommonUnity3D.UGUIEditor.UI.HZScrollPan.ScrollPanUpdateHandler arg5 = null;
		// Argument 7 may be either a Lua function or an existing .NET ScrollPanUpdateHandler. Only
		// a Lua function gets wrapped in a closure; any other value is converted with
		// GetNetObject.
		LuaTypes funcType5 = LuaDLL.lua_type(L, 7);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			arg5 = (CommonUnity3D.UGUIEditor.UI.HZScrollPan.ScrollPanUpdateHandler)LuaScriptMgr.GetNetObject(L, 7, typeof(CommonUnity3D.UGUIEditor.UI.HZScrollPan.ScrollPanUpdateHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 7);
			// The closure keeps the Lua state and function reference for later calls. It pushes
			// the three handler parameters in order (the third as an object), runs the function
			// with 3 arguments, and EndPCall returns the stack to the height saved by BeginPCall.
			arg5 = (param0, param1, param2) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.PushObject(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
		}

		CommonUnity3D.UGUIEditor.UI.HZScrollPan.TrusteeshipChildInit arg6 = null;
		// Argument 8 follows the same rule as argument 7, but for the one-parameter
		// TrusteeshipChildInit delegate.
		LuaTypes funcType6 = LuaDLL.lua_type(L, 8);

		if (funcType6 != LuaTypes.LUA_TFUNCTION)
		{
			arg6 = (CommonUnity3D.UGUIEditor.UI.HZScrollPan.TrusteeshipChildInit)LuaScriptMgr.GetNetObject(L, 8, typeof(CommonUnity3D.UGUIEditor.UI.HZScrollPan.TrusteeshipChildInit));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
			// Pushes the single parameter as an object and calls the Lua function with one
			// argument, again restoring the stack afterwards.
			arg6 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Arguments reach Initialize in stack order: two floats, two ints, the display node, the
		// update handler, then the child initializer.
		obj.Initialize(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsTheLastItem(IntPtr L)
	{
		// Takes only the receiver and pushes the boolean result, so Lua gets one value back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZScrollPan");
		bool o = obj.IsTheLastItem();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsTheFirstItem(IntPtr L)
	{
		// Same pattern as IsTheLastItem, reporting whether the first item is the one in question.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZScrollPan");
		bool o = obj.IsTheFirstItem();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetRowsAndColumns(IntPtr L)
	{
		// Receiver plus two numbers, both truncated to int before they reach ResetRowsAndColumns.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZScrollPan");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ResetRowsAndColumns(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddNormalChild(IntPtr L)
	{
		// Receiver plus one DisplayNode at index 2 to add as a child.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZScrollPan");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.AddNormalChild(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveNormalChild(IntPtr L)
	{
		// Takes three values: the receiver, the DisplayNode to remove at index 2, and a boolean
		// flag at index 3 that is passed through unchanged.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZScrollPan");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        obj.RemoveNormalChild(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RefreshShowCell(IntPtr L)
	{
		// Needs only the receiver; RefreshShowCell returns nothing, so the callback pushes no
		// values.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZScrollPan obj = (CommonUnity3D.UGUIEditor.UI.HZScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZScrollPan");
		obj.RefreshShowCell();
		return 0;
	}
}

public class CommonUnity3D_UGUIEditor_UI_HZTextBoxHtmlWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZTextBoxHtmlWrap() { }
	/// <summary>
	/// Cached Type for HZTextBoxHtml, returned by its GetClassType callback.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml);

	public static void Register(IntPtr L)
	{
		// Only the constructor and type query are exposed as methods here; LinkClick is exposed as
		// a property.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZTextBoxHtml),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("LinkClick", get_LinkClick, set_LinkClick),
		};

		// Registered as "HZTextBoxHtml" with UETextBoxHtml passed as the base type.
		LuaScriptMgr.RegisterLib(L, "HZTextBoxHtml", typeof(CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxHtml));
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZTextBoxHtml(IntPtr L)
	{
		// As with the other constructors, New accepts zero arguments and raises a Lua error for
		// any other count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml obj = new CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LinkClick(IntPtr L)
	{
		// The receiver check matches the scroll-pan getters: a table gives an unknown-member
		// error, and any other value gives a nil-index error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml obj = (CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LinkClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LinkClick on a nil value");
			}
		}

		// The handler is cast to Delegate so the value goes through the Push overload that takes a
		// Delegate.
		LuaScriptMgr.Push(L, (Delegate)obj.LinkClick);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LinkClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml obj = (CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LinkClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LinkClick on a nil value");
			}
		}

		// The assigned value sits at index 3. A non-function value is converted to a
		// LinkClickHandler; a Lua function is fetched with ToLuaFunction and wrapped.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			obj.LinkClick = (CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml.LinkClickHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.HZTextBoxHtml.LinkClickHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Each link click pushes the one handler parameter with Push, not PushObject, and
			// calls the Lua function with a single argument.
			obj.LinkClick = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}
}

public class CommonUnity3D_UGUIEditor_UI_HZTextBoxWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZTextBoxWrap() { }
	/// <summary>
	/// Cached Type for HZTextBox, pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZTextBox);

	public static void Register(IntPtr L)
	{
		// Besides New and GetClassType, this wrapper also exposes DecodeAndUnderlineLink as a
		// method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("DecodeAndUnderlineLink", DecodeAndUnderlineLink),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZTextBox),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("LinkClick", get_LinkClick, set_LinkClick),
		};

		// Registered as "HZTextBox" with UETextBox passed as the base type.
		LuaScriptMgr.RegisterLib(L, "HZTextBox", typeof(CommonUnity3D.UGUIEditor.UI.HZTextBox), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UETextBox));
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZTextBox(IntPtr L)
	{
		// Zero arguments construct a new HZTextBox; any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZTextBox obj = new CommonUnity3D.UGUIEditor.UI.HZTextBox();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZTextBox.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LinkClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZTextBox obj = (CommonUnity3D.UGUIEditor.UI.HZTextBox)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LinkClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LinkClick on a nil value");
			}
		}

		// Mirrors the HZTextBoxHtml getter, casting the handler to Delegate before pushing it.
		LuaScriptMgr.Push(L, (Delegate)obj.LinkClick);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LinkClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZTextBox obj = (CommonUnity3D.UGUIEditor.UI.HZTextBox)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LinkClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LinkClick on a nil value");
			}
		}

		// Same two-way conversion as the HZTextBoxHtml setter, but the target delegate type is
		// HZTextBox.LinkClickHandler.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			obj.LinkClick = (CommonUnity3D.UGUIEditor.UI.HZTextBox.LinkClickHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.HZTextBox.LinkClickHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure forwards the click parameter to Lua as one pushed argument and restores
			// the stack with EndPCall.
			obj.LinkClick = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DecodeAndUnderlineLink(IntPtr L)
	{
		// Receiver plus one string read from index 2; the call pushes nothing back, so Lua
		// receives no return values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UI.HZTextBox obj = (CommonUnity3D.UGUIEditor.UI.HZTextBox)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZTextBox");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.DecodeAndUnderlineLink(arg0);
		return 0;
	}
}
