/*
 * Exposes UIChatDynamicScrollPan to Lua through LuaInterface. Register puts callback tables under
 * the Lua name "UIChatDynamicScrollPan" and names ScrollablePanel as the base type. Each callback
 * follows the same contract: it reads arguments from the Lua stack of L, calls the matching C#
 * member, pushes any result and returns how many values it pushed. Instance methods and property
 * accessors take the object from stack slot 1. createTextAttribute, Click and
 * HtmlTextToAttributedString are static and read their arguments from slot 1 onward. Register has
 * to run on a state before Lua code there can use the name.
 */
using System;
using LuaInterface;

public class UIChatDynamicScrollPanWrap
{
	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua.
	/// </summary>
	private static Type classType = typeof(UIChatDynamicScrollPan);
	public static void Register(IntPtr L)
	{
		// Each entry pairs the exact, case-sensitive Lua name with its callback, so
		// createTextAttribute and getChatDisplayNode keep their lower-case first letter on the Lua
		// side. "New" is bound to the constructor callback.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetDirection", SetDirection),
			new LuaMethod("createTextAttribute", createTextAttribute),
			new LuaMethod("Click", Click),
			new LuaMethod("HtmlTextToAttributedString", HtmlTextToAttributedString),
			new LuaMethod("MoveContainerL", MoveContainerL),
			new LuaMethod("MoveContainerV", MoveContainerV),
			new LuaMethod("AddChild", AddChild),
			new LuaMethod("AddChildAtTop", AddChildAtTop),
			new LuaMethod("GetRecordListCount", GetRecordListCount),
			new LuaMethod("getChatDisplayNode", getChatDisplayNode),
			new LuaMethod("RemoveScrollPanChild", RemoveScrollPanChild),
			new LuaMethod("ClearRecord", ClearRecord),
			new LuaMethod("GetRecordList", GetRecordList),
			new LuaMethod("New", _CreateUIChatDynamicScrollPan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Properties exposed as getter and setter pairs. Lua reads and writes of these names go to
		// the callbacks listed here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsCountUnVisibleNode", get_IsCountUnVisibleNode, set_IsCountUnVisibleNode),
			new LuaField("IsChildCanBeReUsed", get_IsChildCanBeReUsed, set_IsChildCanBeReUsed),
			new LuaField("IsAutoScroll", get_IsAutoScroll, set_IsAutoScroll),
			new LuaField("CacheRecordNum", get_CacheRecordNum, set_CacheRecordNum),
			new LuaField("Gap", get_Gap, set_Gap),
		};

		// The final argument names ScrollablePanel as the base type, registered together with this
		// class.
		LuaScriptMgr.RegisterLib(L, "UIChatDynamicScrollPan", typeof(UIChatDynamicScrollPan), methods, fields, typeof(CommonUnity3D.UGUI.ScrollablePanel));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUIChatDynamicScrollPan(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UIChatDynamicScrollPan obj = new UIChatDynamicScrollPan();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// Slot 1 is read as a string whatever Lua type it holds.
			string arg0 = LuaScriptMgr.GetString(L, 1);
			UIChatDynamicScrollPan obj = new UIChatDynamicScrollPan(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// The return 0 after this call only gives the method a value on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: UIChatDynamicScrollPan.New");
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
	static int get_IsCountUnVisibleNode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCountUnVisibleNode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCountUnVisibleNode on a nil value");
			}
		}

		// Pushes the bool property as the single return value.
		LuaScriptMgr.Push(L, obj.IsCountUnVisibleNode);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsChildCanBeReUsed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChildCanBeReUsed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChildCanBeReUsed on a nil value");
			}
		}

		// Same check as the other getters, then pushes the bool flag.
		LuaScriptMgr.Push(L, obj.IsChildCanBeReUsed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsAutoScroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsAutoScroll");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsAutoScroll on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsAutoScroll);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CacheRecordNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CacheRecordNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CacheRecordNum on a nil value");
			}
		}

		// Pushes the int property as a Lua number.
		LuaScriptMgr.Push(L, obj.CacheRecordNum);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Gap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Gap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Gap on a nil value");
			}
		}

		// The float Gap reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.Gap);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsCountUnVisibleNode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsCountUnVisibleNode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsCountUnVisibleNode on a nil value");
			}
		}

		// GetBoolean reads slot 3 as the new flag.
		obj.IsCountUnVisibleNode = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsChildCanBeReUsed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsChildCanBeReUsed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsChildCanBeReUsed on a nil value");
			}
		}

		obj.IsChildCanBeReUsed = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsAutoScroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsAutoScroll");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsAutoScroll on a nil value");
			}
		}

		obj.IsAutoScroll = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CacheRecordNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CacheRecordNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CacheRecordNum on a nil value");
			}
		}

		// Lua numbers arrive as double, and the cast truncates toward zero: 3.9 becomes 3 and -2.5
		// becomes -2.
		obj.CacheRecordNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Gap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Gap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Gap on a nil value");
			}
		}

		// The double from slot 3 is narrowed to float, so very precise values lose digits.
		obj.Gap = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetDirection(IntPtr L)
	{
		// Exactly two values are required: the object in slot 1, checked by type name through
		// GetNetObjectSelf, and a direction in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		// Slot 2 is fetched as a UIDynamicScrollPan_Direction object, such as the values the
		// Direction wrapper pushes. A plain Lua number has to go through that wrapper's IntToEnum
		// first.
		UIChatDynamicScrollPan.UIDynamicScrollPan_Direction arg0 = (UIChatDynamicScrollPan.UIDynamicScrollPan_Direction)LuaScriptMgr.GetNetObject(L, 2, typeof(UIChatDynamicScrollPan.UIDynamicScrollPan_Direction));
		obj.SetDirection(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int createTextAttribute(IntPtr L)
	{
		// Static: both values are plain arguments with no self. The first is cast to uint and the
		// second to float.
		LuaScriptMgr.CheckArgsCount(L, 2);
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CommonUI.Display.Text.TextAttribute o = UIChatDynamicScrollPan.createTextAttribute(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Click(IntPtr L)
	{
		// Static: it takes two coordinates as floats and a BaseRichTextLayer in slot 3. The
		// RichTextClickInfo result is pushed with PushValue, unlike the PushObject used for the
		// other results here.
		LuaScriptMgr.CheckArgsCount(L, 3);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
		CommonUI.Display.Text.BaseRichTextLayer arg2 = (CommonUI.Display.Text.BaseRichTextLayer)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Display.Text.BaseRichTextLayer));
		CommonUI.Display.Text.RichTextClickInfo o = UIChatDynamicScrollPan.Click(arg0,arg1,arg2);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HtmlTextToAttributedString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static: takes a single string and pushes the resulting AttributedString as an object.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CommonUI.Display.Text.AttributedString o = UIChatDynamicScrollPan.HtmlTextToAttributedString(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MoveContainerL(IntPtr L)
	{
		// Takes only the object in slot 1. MoveContainerV below has the same shape and calls the V
		// variant.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		obj.MoveContainerL();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int MoveContainerV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		obj.MoveContainerV();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddChild(IntPtr L)
	{
		// AddChild and AddChildAtTop have the same argument shape (self plus a DisplayNode in slot
		// 2). They differ only in which C# method they call.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.AddChild(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddChildAtTop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.AddChildAtTop(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRecordListCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		// Pushes the count from the C# side as a single Lua number.
		int o = obj.GetRecordListCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getChatDisplayNode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Slot 2 is a DisplayNode. The matching ChatDisplayNode that the C# side returns is pushed
		// as an object.
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		ChatDisplayNode o = obj.getChatDisplayNode(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveScrollPanChild(IntPtr L)
	{
		// Needs three values: self, the DisplayNode to remove and a bool in slot 3. The bool
		// result of the C# call is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool o = obj.RemoveScrollPanChild(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearRecord(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		// Takes only self and returns nothing to Lua.
		obj.ClearRecord();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRecordList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UIChatDynamicScrollPan obj = (UIChatDynamicScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "UIChatDynamicScrollPan");
		// The returned List is pushed as one object, so Lua works with the C# list itself.
		System.Collections.Generic.List<ChatDisplayNode> o = obj.GetRecordList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
