/*
 * Exposes HZItemShow.NodeConfig to Lua as "HZItemShow.NodeConfig": a constructor named New,
 * GetClassType, six fields, and the PushSetHandle, PopSetHandle and Clear methods. Register builds
 * the method and field tables and registers them with System.Object as the base type. Every field
 * callback expects the NodeConfig at stack index 1 and shares one guard that raises a Lua error
 * when GetLuaObject finds no object there. Setters then read the new value from index 3.
 * PushSetHandle lets a Lua function be stored as a NodeConfig.SetDelegate, so later calls from C#
 * run Lua code.
 */
using System;
using LuaInterface;

public class HZItemShow_NodeConfigWrap {
	public HZItemShow_NodeConfigWrap()
	{
	}

	/// <summary>
	/// Cached type that GetClassType pushes back to Lua.
	/// </summary>
	private static Type classType = typeof(HZItemShow.NodeConfig);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PushSetHandle", new LuaCSFunction(PushSetHandle)),
			new LuaMethod("PopSetHandle", new LuaCSFunction(PopSetHandle)),
			new LuaMethod("Clear", new LuaCSFunction(Clear)),
			new LuaMethod("New", new LuaCSFunction(_CreateHZItemShow_NodeConfig)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		};

		// Each field pairs a getter with a setter. Name's setter is null, so Lua code gets no
		// setter callback for it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Val", new LuaCSFunction(get_Val), new LuaCSFunction(set_Val)),
			new LuaField("InvalidDisplay", new LuaCSFunction(get_InvalidDisplay), new LuaCSFunction(set_InvalidDisplay)),
			new LuaField("ShowIndex", new LuaCSFunction(get_ShowIndex), new LuaCSFunction(set_ShowIndex)),
			new LuaField("QuadIndex", new LuaCSFunction(get_QuadIndex), new LuaCSFunction(set_QuadIndex)),
			new LuaField("Name", new LuaCSFunction(get_Name), null),
			new LuaField("Node", new LuaCSFunction(get_Node), new LuaCSFunction(set_Node)),
		};

		LuaScriptMgr.RegisterLib(L, "HZItemShow.NodeConfig", typeof(HZItemShow.NodeConfig), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateHZItemShow_NodeConfig(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed to New. Only exactly two, the owning
		// HZItemShow at index 1 and then a CompType at index 2, build an object; any other count
		// raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			HZItemShow arg0 = (HZItemShow)LuaScriptMgr.GetNetObject(L, 1, typeof(HZItemShow));
			HZItemShow.CompType arg1 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.CompType));
			HZItemShow.NodeConfig obj = new HZItemShow.NodeConfig(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: HZItemShow.NodeConfig.New");
		}

		// Only reached if luaL_error returns; a successful construction returns 1 above.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Val(IntPtr L)
	{
		// The guard below separates two null cases: a Lua table at index 1 is reported as an
		// unknown member, anything else as indexing a nil value. Every getter and setter in this
		// file repeats the same guard with its own field name.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Val");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Val on a nil value");
			}
		}

		// set_Val assigns Val from GetVarObject, so it can hold any boxed value; PushVarObject is
		// the matching untyped push.
		LuaScriptMgr.PushVarObject(L, obj.Val);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_InvalidDisplay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InvalidDisplay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InvalidDisplay on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InvalidDisplay);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ShowIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShowIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_QuadIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name QuadIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index QuadIndex on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.QuadIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Node(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Node");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Node on a nil value");
			}
		}

		// Node is a .NET object, so it goes out through PushObject rather than Push.
		LuaScriptMgr.PushObject(L, obj.Node);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Val(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Val");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Val on a nil value");
			}
		}

		// The new value comes from stack index 3, after the object at index 1; no setter here
		// reads index 2. Val accepts whatever GetVarObject returns, with no type check.
		obj.Val = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_InvalidDisplay(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InvalidDisplay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InvalidDisplay on a nil value");
			}
		}

		obj.InvalidDisplay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ShowIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowIndex on a nil value");
			}
		}

		// GetNumber returns a double and the cast truncates toward zero, so assigning 4.7 from Lua
		// stores 4. The QuadIndex setter below does the same.
		obj.ShowIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_QuadIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name QuadIndex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index QuadIndex on a nil value");
			}
		}

		obj.QuadIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Node(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Node");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Node on a nil value");
			}
		}

		// GetNetObject is given the DisplayNode type, so the value at index 3 is converted against
		// that type before the assignment.
		obj.Node = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PushSetHandle(IntPtr L)
	{
		// Requires exactly two arguments: the NodeConfig as self at index 1 and the handler at
		// index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow.NodeConfig");

        HZItemShow.NodeConfig.SetDelegate arg0 = null;

        LuaTypes funcType3 = LuaDLL.lua_type(L, 2);

        // A non-function argument is taken as an existing .NET SetDelegate object. Only a Lua
        // function is wrapped in a new C# lambda.
        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
            arg0 = (HZItemShow.NodeConfig.SetDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.NodeConfig.SetDelegate));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
            // The lambda captures func and the state pointer L and uses them each time the
            // delegate fires, possibly long after this call returns. It pushes param0 as the one
            // argument and calls the Lua function in protected mode. EndPCall(top) closes the call
            // that BeginPCall opened when it returned top.
            arg0 = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        // Nothing of the handler is kept in this wrapper; NodeConfig holds it from this point.
        obj.PushSetHandle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PopSetHandle(IntPtr L)
	{
		// Only self is accepted; any extra argument fails CheckArgsCount.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow.NodeConfig");
		obj.PopSetHandle();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		// Same self-only argument check as PopSetHandle.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemShow.NodeConfig obj = (HZItemShow.NodeConfig)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow.NodeConfig");
		obj.Clear();
		return 0;
	}

}
