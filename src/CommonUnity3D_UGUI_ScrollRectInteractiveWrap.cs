/*
 * Exposes a UGUI scroll component to Lua scripts through a binding table. Register lists
 * Lua-callable methods and property accessors and hands them to LuaScriptMgr.RegisterLib, naming
 * UnityEngine.UI.ScrollRect as the base type. Each callback reads its arguments from the Lua
 * stack, forwards the call to the component, pushes any results and returns how many values it
 * pushed. Property accessors find the target in stack slot 1 and, for setters, the new value in
 * slot 3. Event setters accept either a .NET delegate or a Lua function, wrapping the latter in a
 * delegate that calls back into Lua.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Static-only holder of the binding callbacks; it keeps no per-instance state.
/// </summary>
public class CommonUnity3D_UGUI_ScrollRectInteractiveWrap
{
	/// <summary>
	/// Cached type object returned to Lua by GetClassType.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUI.ScrollRectInteractive);

	/// <summary>
	/// Must run before Lua code uses the type, because RegisterLib is what makes these callbacks
	/// reachable under the type's full name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-visible method names mapped to callbacks; "New" maps to a callback that only raises
		// an error, and "__eq" supplies equality for the == operator.
		LuaMethod[] arrayFunc = new LuaMethod[]
		{
			new LuaMethod("SetScrollBarPair", SetScrollBarPair),
			new LuaMethod("IsInViewRect", IsInViewRect),
			new LuaMethod("LookAt", LookAt),
			new LuaMethod("OnBeginDrag", OnBeginDrag),
			new LuaMethod("OnEndDrag", OnEndDrag),
			new LuaMethod("OnDrag", OnDrag),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_ScrollRectInteractive),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Entries with a null setter (Binding, Container, IsDragging, ScrollRect2D) get no write
		// callback here, so Lua can only read them.
		LuaField[] arrayField = new LuaField[]
		{
			new LuaField("event_Scrolled", get_event_Scrolled, set_event_Scrolled),
			new LuaField("event_OnEndDrag", get_event_OnEndDrag, set_event_OnEndDrag),
			new LuaField("Binding", get_Binding, null),
			new LuaField("Container", get_Container, null),
			new LuaField("IsDragging", get_IsDragging, null),
			new LuaField("ShowSlider", get_ShowSlider, set_ShowSlider),
			new LuaField("ScrollFadeTimeMaxMS", get_ScrollFadeTimeMaxMS, set_ScrollFadeTimeMaxMS),
			new LuaField("ScrollRect2D", get_ScrollRect2D, null),
			new LuaField("AutoUpdateContentSize", get_AutoUpdateContentSize, set_AutoUpdateContentSize),
		};

		// Passing ScrollRect as the base type registers this class under its parent binding.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.ScrollRectInteractive", typeof(CommonUnity3D.UGUI.ScrollRectInteractive), arrayFunc, arrayField, typeof(UnityEngine.UI.ScrollRect));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_ScrollRectInteractive(IntPtr L)
	{
		// luaL_error raises a Lua error, so Lua code cannot create this component with New.
		LuaDLL.luaL_error(L, "CommonUnity3D.UGUI.ScrollRectInteractive class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// One return value: the Type object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_Scrolled(IntPtr L)
	{
		// Every accessor starts this way: it fetches the Lua-side object at slot 1 and casts it to
		// the component type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		// A null target yields one of two messages. A table in slot 1 means the member name was
		// not found; anything else means indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_Scrolled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_Scrolled on a nil value");
			}
		}

		// The delegate currently stored in the field is pushed as is, whether or not it wraps a
		// Lua function.
		LuaScriptMgr.Push(L, obj.event_Scrolled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_OnEndDrag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_OnEndDrag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_OnEndDrag on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.event_OnEndDrag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Binding(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Binding");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Binding on a nil value");
			}
		}

		// Binding and Container use PushObject, whereas value-type members such as IsDragging use
		// Push.
		LuaScriptMgr.PushObject(L, obj.Binding);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Container(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Container");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Container on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Container);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDragging(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDragging");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDragging on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsDragging);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowSlider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowSlider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowSlider on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ShowSlider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollFadeTimeMaxMS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ScrollFadeTimeMaxMS");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ScrollFadeTimeMaxMS on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ScrollFadeTimeMaxMS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ScrollRect2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ScrollRect2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ScrollRect2D on a nil value");
			}
		}

		// ScrollRect2D is pushed with PushValue, the same call IsInViewRect uses for its Rect
		// results.
		LuaScriptMgr.PushValue(L, obj.ScrollRect2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoUpdateContentSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoUpdateContentSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoUpdateContentSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoUpdateContentSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_Scrolled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_Scrolled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_Scrolled on a nil value");
			}
		}

		// The Lua type of the assigned value picks how it becomes a delegate.
		LuaTypes types2 = LuaDLL.lua_type(L, 3);

		if (types2 != LuaTypes.LUA_TFUNCTION)
		{
			 // A value that is not a Lua function is converted to UnityAction<Vector2> by
			 // GetNetObject.
			 obj.event_Scrolled = (UnityEngine.Events.UnityAction<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Events.UnityAction<UnityEngine.Vector2>));
		}
		else
		{
			// A Lua function is wrapped in a closure. The closure captures both func and the state
			// pointer L from this setter call and reuses them every time the event fires.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.event_Scrolled = (UnityEngine.Vector2 param0) => 
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				// BeginPCall marks the stack top, the Vector2 argument is pushed, PCall runs the
				// function with 1 argument, and EndPCall restores the stack to the mark.
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_OnEndDrag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_OnEndDrag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_OnEndDrag on a nil value");
			}
		}

		LuaTypes types2 = LuaDLL.lua_type(L, 3);

		if (types2 != LuaTypes.LUA_TFUNCTION)
		{
			 // The non-function branch works as for event_Scrolled, but the target delegate type
			 // is DisplayNode.PointerEventHandler.
			 obj.event_OnEndDrag = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper pushes both handler arguments (the node and the pointer data) in order,
			// so the Lua function receives them as its first and second parameters.
			obj.event_OnEndDrag = (CommonUnity3D.UGUI.DisplayNode param0, UnityEngine.EventSystems.PointerEventData param1) => 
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
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowSlider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowSlider on a nil value");
			}
		}

		// The new value is read from slot 3 as a boolean.
		obj.ShowSlider = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ScrollFadeTimeMaxMS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ScrollFadeTimeMaxMS");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ScrollFadeTimeMaxMS on a nil value");
			}
		}

		// Lua numbers arrive as double and are narrowed to float here.
		obj.ScrollFadeTimeMaxMS = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoUpdateContentSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoUpdateContentSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoUpdateContentSize on a nil value");
			}
		}

		obj.AutoUpdateContentSize = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetScrollBarPair(IntPtr L)
	{
		// The count of 3 includes self, so Lua passes the component and two DisplayNode values.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollRectInteractive");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		CommonUnity3D.UGUI.DisplayNode arg1 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.SetScrollBarPair(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsInViewRect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollRectInteractive");
		UnityEngine.Rect arg0 = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Rect));
		UnityEngine.Rect arg1 = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Rect));
		// The two Rects are passed by ref, so the method can change them.
		bool o = obj.IsInViewRect(ref arg0, ref arg1);
		LuaScriptMgr.Push(L, o);
		// Lua has no ref parameters, so the possibly updated Rects are returned after the boolean.
		// A Lua call returns three values, for example local inView, r1, r2 = sr:IsInViewRect(a,
		// b).
		LuaScriptMgr.PushValue(L, arg0);
		LuaScriptMgr.PushValue(L, arg1);
		return 3;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LookAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollRectInteractive");
		// Slot 2 is read as a Vector2 and slot 3 as a boolean, then both are forwarded to the
		// component's LookAt.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.LookAt(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBeginDrag(IntPtr L)
	{
		// OnBeginDrag, OnEndDrag and OnDrag each need exactly self plus one PointerEventData. Lua
		// can call them directly to feed pointer events into the component.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollRectInteractive");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		obj.OnBeginDrag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEndDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollRectInteractive");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		obj.OnEndDrag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.ScrollRectInteractive obj = (CommonUnity3D.UGUI.ScrollRectInteractive)LuaScriptMgr.GetUnityObjectSelf(L, 1, "CommonUnity3D.UGUI.ScrollRectInteractive");
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		obj.OnDrag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Arguments that are not UnityEngine.Object become null through the as casts.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==. If neither argument is a
		// UnityEngine.Object, both sides are null and the result is true.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
