/// <summary>
/// Exposes PagedScrollablePanel to Lua scripts: Register builds the tables of callable methods and
/// read-only properties and registers them under the type's full name, with ScrollablePanel given
/// as the base type. Each callback reads its arguments from the Lua stack at L, calls the panel,
/// pushes any result and returns how many values it pushed. The property getters take the instance
/// from stack index 1 and raise a Lua error when no panel is found there. Initialize picks an
/// overload by argument count and can wrap a Lua function as the page-creation delegate.
/// </summary>
public class CommonUnity3D_UGUI_PagedScrollablePanelWrap
{
	public CommonUnity3D_UGUI_PagedScrollablePanelWrap() {}
	
	/// <summary>
	/// Cached once and pushed by GetClassType on every call.
	/// </summary>
	private static System.Type classType = typeof(CommonUnity3D.UGUI.PagedScrollablePanel);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Initialize", new LuaInterface.LuaCSFunction(Initialize)),
			new LuaMethod("GetPage", new LuaInterface.LuaCSFunction(GetPage)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateCommonUnity3D_UGUI_PagedScrollablePanel)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};
		
		// Every field passes null as its setter, so all four properties can be read from Lua but
		// not assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ContentSize", new LuaInterface.LuaCSFunction(get_ContentSize), null),
			new LuaField("PageSize", new LuaInterface.LuaCSFunction(get_PageSize), null),
			new LuaField("PageCount", new LuaInterface.LuaCSFunction(get_PageCount), null),
			new LuaField("ScrollSnap", new LuaInterface.LuaCSFunction(get_ScrollSnap), null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.PagedScrollablePanel", typeof(CommonUnity3D.UGUI.PagedScrollablePanel), regs, fields, typeof(CommonUnity3D.UGUI.ScrollablePanel));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateCommonUnity3D_UGUI_PagedScrollablePanel(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Only a single argument, the UI system name, is accepted; any other count falls through
		// to the error below.
		if (count == 1)
		{
			string uiSysName = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.PagedScrollablePanel obj = new CommonUnity3D.UGUI.PagedScrollablePanel(uiSysName);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// luaL_error raises a Lua error and does not return normally, so the following return is
		// not reached in practice.
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.PagedScrollablePanel.New");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ContentSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.PagedScrollablePanel obj = (CommonUnity3D.UGUI.PagedScrollablePanel)o;
		
		// A table at index 1 gets the unknown-member message; any other value that is not a panel
		// gets the nil-index message.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
			   LuaInterface.LuaDLL.luaL_error(L, "unknown member name ContentSize");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ContentSize on a nil value");
			}
		}
		
		// Reached with a null obj only if luaL_error returned, which it does not, so obj is
		// non-null here.
		LuaScriptMgr.Push(L, obj.ContentSize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PageSize(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.PagedScrollablePanel obj = (CommonUnity3D.UGUI.PagedScrollablePanel)o;
		
		// Same null handling as get_ContentSize, with this property's name in the messages.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
			   LuaInterface.LuaDLL.luaL_error(L, "unknown member name PageSize");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index PageSize on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.PageSize);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_PageCount(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.PagedScrollablePanel obj = (CommonUnity3D.UGUI.PagedScrollablePanel)o;
		
		// Same null handling as get_ContentSize, with this property's name in the messages.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
			   LuaInterface.LuaDLL.luaL_error(L, "unknown member name PageCount");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index PageCount on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.PageCount);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ScrollSnap(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.PagedScrollablePanel obj = (CommonUnity3D.UGUI.PagedScrollablePanel)o;
		
		// Same null handling as get_ContentSize, with this property's name in the messages.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
			   LuaInterface.LuaDLL.luaL_error(L, "unknown member name ScrollSnap");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ScrollSnap on a nil value");
			}
		}
		
		// The cast selects the UnityEngine.Object overload of Push for the snap component.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.ScrollSnap);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Initialize(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// Three stack values (self, node array, Vector2) choose the array overload; four (self,
		// number, Vector2, handler) choose the count-plus-handler overload; any other count is an
		// error.
		if (count == 3)
		{
			CommonUnity3D.UGUI.PagedScrollablePanel obj = (CommonUnity3D.UGUI.PagedScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.PagedScrollablePanel");
			CommonUnity3D.UGUI.DisplayNode[] arg0 = LuaScriptMgr.GetArrayObject<CommonUnity3D.UGUI.DisplayNode>(L, 2);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
			obj.Initialize(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			CommonUnity3D.UGUI.PagedScrollablePanel obj = (CommonUnity3D.UGUI.PagedScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.PagedScrollablePanel");
			// The Lua number is truncated toward zero by the int cast, so 2.9 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
			CommonUnity3D.UGUI.PagedScrollablePanel.CreatePageItemHandler arg2 = null;
			LuaInterface.LuaTypes funcType4 = LuaInterface.LuaDLL.lua_type(L, 4);
			
			// Anything other than a Lua function at index 4 is read as an existing delegate of the
			// handler type.
			if (funcType4 != LuaInterface.LuaTypes.LUA_TFUNCTION)
			{
				arg2 = (CommonUnity3D.UGUI.PagedScrollablePanel.CreatePageItemHandler)LuaScriptMgr.GetNetObject(L, 4, typeof(CommonUnity3D.UGUI.PagedScrollablePanel.CreatePageItemHandler));
			}
			else
			{
				LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
				// The lambda captures func and L, so each later call from the panel runs the Lua
				// function on that same state, passing both handler arguments and returning its
				// first result as a DisplayNode.
				arg2 = (param0,param1) => 
				{
					// BeginPCall records the stack top; PCall, PopValues and EndPCall all use that
					// value to locate the results and restore the stack, so they must run in this
					// order.
					int top = func.BeginPCall();
					LuaScriptMgr.PushObject(L,param0);
					LuaScriptMgr.Push(L,param1);
					func.PCall(top, 2);
					object[] objs = func.PopValues(top);
					func.EndPCall(top);
					return (CommonUnity3D.UGUI.DisplayNode)objs[0];
				};

			}

			obj.Initialize(arg0,arg1,arg2);
			return 0;
		}
		
		LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.PagedScrollablePanel.Initialize");
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPage(System.IntPtr L)
	{
		// Exactly two stack values are required: the panel and the page index.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.PagedScrollablePanel obj = (CommonUnity3D.UGUI.PagedScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.PagedScrollablePanel");
		// Truncated like Initialize's count, so a fractional index selects the page below it.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CommonUnity3D.UGUI.DisplayNode o = obj.GetPage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
