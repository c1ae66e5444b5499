/*
 * Exposes ChatDisplayNode to Lua under the name ChatDisplayNode, with DisplayNode registered as
 * its base type. Register passes LuaScriptMgr.RegisterLib a list of callable methods and a list of
 * getter and setter pairs. Each callback reads its arguments from the Lua stack, works on the .NET
 * object, pushes any result and returns the number of values it pushed. The getters and setters
 * share one guard that reports a missing object one way for a Lua table and another way for any
 * other value.
 */
using System;
using LuaInterface;

public class ChatDisplayNodeWrap
{
	public ChatDisplayNodeWrap() { }
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(ChatDisplayNode);
	
	public static void Register(System.IntPtr L)
	{
		// The names on the left are what Lua scripts call, and New maps to the constructor wrapper
		// that takes no arguments.
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("AddChild", AddChild),
		new LuaMethod("New", _CreateChatDisplayNode),
		new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter, so reading the member from Lua goes through the
		// first and assigning to it goes through the second.
		LuaField[] fields = new LuaField[]
		{
		new LuaField("node", get_node, set_node),
		new LuaField("OnInit", get_OnInit, set_OnInit),
		new LuaField("HasInitData", get_HasInitData, set_HasInitData),
		};

		LuaScriptMgr.RegisterLib(L, "ChatDisplayNode", typeof(ChatDisplayNode), regs, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateChatDisplayNode(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Only an empty argument list is accepted, so calling New with any argument falls through
		// to the error below.
		if (count == 0)
		{
			ChatDisplayNode obj = new ChatDisplayNode();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: ChatDisplayNode.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_node(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ChatDisplayNode o = (ChatDisplayNode)obj;
		
		// A null here means slot 1 did not hold a wrapped object. A plain Lua table gets the
		// unknown-member message, and any other value, such as nil, gets the nil-index message.
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name node");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index node on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, o.node);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_OnInit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ChatDisplayNode o = (ChatDisplayNode)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnInit on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.OnInit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_HasInitData(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ChatDisplayNode o = (ChatDisplayNode)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasInitData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasInitData on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.HasInitData);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_node(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ChatDisplayNode o = (ChatDisplayNode)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name node");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index node on a nil value");
			}
		}
		
		// Slot 3 holds the assigned value, which follows the object in slot 1 and the member key
		// in slot 2.
		o.node = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_OnInit(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ChatDisplayNode o = (ChatDisplayNode)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnInit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnInit on a nil value");
			}
		}
		
		// A Lua function gets wrapped in a new delegate, and any other value is taken as an
		// existing InitEventHandler object.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);
		
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 o.OnInit = (ChatDisplayNode.InitEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(ChatDisplayNode.InitEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);			
			// The closure keeps the Lua function and the state L captured at assignment. Each call
			// pushes the node as the single argument and calls the function with error protection,
			// and then EndPCall restores the stack to top.
			o.OnInit = (CommonUnity3D.UGUI.DisplayNode param0)=>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_HasInitData(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		ChatDisplayNode o = (ChatDisplayNode)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasInitData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasInitData on a nil value");
			}
		}
		
		o.HasInitData = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int AddChild(IntPtr L)
	{
		// Exactly two arguments are required: the node as self in slot 1 and the child DisplayNode
		// in slot 2. The string gives the type expected for self.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChatDisplayNode obj = (ChatDisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "ChatDisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.AddChild(arg0);
		return 0;
	}
}
