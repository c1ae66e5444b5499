/*
 * Exposes ScrollablePanel to Lua scripts through a LuaInterface binding table. Register attaches a
 * constructor, three instance methods, a class-type query and seven properties to the Lua library
 * "CommonUnity3D.UGUI.ScrollablePanel", with DisplayNode as its base type. Each callback reads its
 * arguments from the Lua stack, calls the matching member of the panel and pushes any results
 * back. The return value is the number of results pushed. Event setters accept either a .NET
 * delegate or a Lua function. A Lua function is wrapped in a delegate that calls back into the
 * same Lua state.
 */
using System;
using LuaInterface;
using CommonUnity3D.UGUI;
using UnityEngine;

public class CommonUnity3D_UGUI_ScrollablePanelWrap
{
	/// <summary>
	/// The Type object is computed once and kept, so GetClassType only has to push it.
	/// </summary>
	static Type classType = typeof(ScrollablePanel);
	public static void Register(IntPtr L)
	{
		// Each entry maps a Lua-visible name to the static callback that handles it. "New" is
		// routed to the constructor wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsInViewRect", IsInViewRect),
			new LuaMethod("LookAt", LookAt),
			new LuaMethod("SetScrollBarPair", SetScrollBarPair),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_ScrollablePanel),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes the property read-only from Lua. Scroll, ScrollRect2D and Container
		// can only be read.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("event_Scrolled", get_event_Scrolled, set_event_Scrolled),
			new LuaField("event_OnEndDrag", get_event_OnEndDrag, set_event_OnEndDrag),
			new LuaField("Scroll", get_Scroll, null),
			new LuaField("ScrollRect2D", get_ScrollRect2D, null),
			new LuaField("Container", get_Container, null),
			new LuaField("ShowSlider", get_ShowSlider, set_ShowSlider),
			new LuaField("ScrollFadeTimeMaxMS", get_ScrollFadeTimeMaxMS, set_ScrollFadeTimeMaxMS),
		};

		// Passing typeof(DisplayNode) as the base type links this library to the DisplayNode
		// bindings, so members not listed here can be looked up there.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.ScrollablePanel", typeof(ScrollablePanel), regs, fields, typeof(DisplayNode));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_ScrollablePanel(IntPtr L)
	{
		// Lua's stack top equals the number of arguments the script passed. The only accepted form
		// is a single string, as in ScrollablePanel.New("name").
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string str = LuaScriptMgr.GetLuaString(L, 1);
			ScrollablePanel obj = new ScrollablePanel(str);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count, including zero, raises a Lua error instead of creating a
			// panel.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.ScrollablePanel.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_Scrolled(IntPtr L)
	{
		// Index 1 holds the receiver, which is the panel or table being indexed. The same null
		// check is repeated in every property getter and setter below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			// The error text depends on what the receiver is. A table that does not map to a panel
			// reports an unknown member, and anything else is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_Scrolled");
			else
				LuaDLL.luaL_error(L, "attempt to index event_Scrolled on a nil value");
		}

		LuaScriptMgr.Push(L, obj.event_Scrolled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_OnEndDrag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_OnEndDrag");
			else
				LuaDLL.luaL_error(L, "attempt to index event_OnEndDrag on a nil value");
		}

		LuaScriptMgr.Push(L, obj.event_OnEndDrag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Scroll(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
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

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollRect2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScrollRect2D");
			else
				LuaDLL.luaL_error(L, "attempt to index ScrollRect2D on a nil value");
		}

		// The getters push their values through different calls. ScrollRect2D goes through
		// PushValue, Container through PushObject, and the rest through Push overloads.
		LuaScriptMgr.PushValue(L, obj.ScrollRect2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Container(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Container");
			else
				LuaDLL.luaL_error(L, "attempt to index Container on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.Container);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowSlider");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowSlider on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ShowSlider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollFadeTimeMaxMS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScrollFadeTimeMaxMS");
			else
				LuaDLL.luaL_error(L, "attempt to index ScrollFadeTimeMaxMS on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ScrollFadeTimeMaxMS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_Scrolled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_Scrolled");
			else
				LuaDLL.luaL_error(L, "attempt to index event_Scrolled on a nil value");
		}

		// For a property assignment the stack holds receiver, key and new value, so the value is
		// read from index 3.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 // A value that is not a Lua function is converted to the delegate type as a .NET
			 // object. The assignment replaces the current handler rather than adding to it.
			 obj.event_Scrolled = (CommonUnity3D.UGUI.ScrollablePanel.ScrollEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.ScrollablePanel.ScrollEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper captures both this Lua state and func, so later scroll events call the
			// script function on the state that set the handler.
			obj.event_Scrolled = (param0, param1) =>
			{
				// BeginPCall records the stack top. The two event arguments are then pushed, PCall
				// runs the function with 2 arguments, and EndPCall uses the saved top to restore
				// the stack.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				// The second argument goes through Push rather than PushObject, so its overload is
				// chosen by its static type.
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_OnEndDrag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name event_OnEndDrag");
			else
				LuaDLL.luaL_error(L, "attempt to index event_OnEndDrag on a nil value");
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.event_OnEndDrag = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Works like the event_Scrolled wrapper, except that both pointer-event arguments are
			// pushed as objects.
			obj.event_OnEndDrag = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ShowSlider");
			else
				LuaDLL.luaL_error(L, "attempt to index ShowSlider on a nil value");
		}

		// The value comes from index 3, the assigned value. The key sits at index 2.
		obj.ShowSlider = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScrollFadeTimeMaxMS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ScrollablePanel obj = (ScrollablePanel)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ScrollFadeTimeMaxMS");
			else
				LuaDLL.luaL_error(L, "attempt to index ScrollFadeTimeMaxMS on a nil value");
		}

		// Lua numbers are read as double and narrowed to float for the property.
		obj.ScrollFadeTimeMaxMS = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInViewRect(IntPtr L)
	{
		// Exactly three stack values are required: the panel and two Rects.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ScrollablePanel obj = (ScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollablePanel");
		Rect arg0 = (Rect)LuaScriptMgr.GetNetObject(L, 2, typeof(Rect));
		Rect arg1 = (Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(Rect));
		// Both Rects are passed by ref, so the method may change them. Their values after the call
		// are pushed back.
		bool o = obj.IsInViewRect(ref arg0,ref arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushValue(L, arg0);
		LuaScriptMgr.PushValue(L, arg1);
		// Lua receives three results: the boolean, then both Rects. For example, ok, a2, b2 =
		// panel:IsInViewRect(a, b).
		return 3;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LookAt(IntPtr L)
	{
		// The count includes the receiver. Two values select LookAt(position), and three select
		// LookAt(position, flag).
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			ScrollablePanel obj = (ScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollablePanel");
			UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
			obj.LookAt(arg0);
			return 0;
		}
		else if (count == 3)
		{
			ScrollablePanel obj = (ScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollablePanel");
			UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			obj.LookAt(arg0, arg1);
			return 0;
		}
		else
		{
			// Any other count raises a Lua error, and neither overload is called.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.ScrollablePanel.LookAt");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScrollBarPair(IntPtr L)
	{
		// The panel plus two DisplayNode arguments are required. Both nodes are read as .NET
		// objects and passed on in order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ScrollablePanel obj = (ScrollablePanel)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollablePanel");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		CommonUnity3D.UGUI.DisplayNode arg1 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.SetScrollBarPair(arg0, arg1);
		return 0;
	}
}
