/*
 * Exposes CommonUnity3D.UGUI.DisplayNode to Lua scripts through a set of static callbacks.
 * Register builds a table of callable methods and a table of named properties, each with a getter
 * and an optional setter, and hands both to LuaScriptMgr.RegisterLib under the full type name.
 * Each callback reads its arguments from the stack of the Lua state L, calls the matching member
 * on the node, pushes any result and returns how many values it pushed. Property callbacks follow
 * the Lua index convention: the object is in slot 1 and, for assignments, the new value is in slot
 * 3. Method callbacks either check a fixed argument count that includes the node itself, or choose
 * an overload from the count and types on the stack. Event setters turn a Lua function into a C#
 * delegate that calls back into Lua when the node raises the event.
 */
using LuaInterface;
using System;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so the wrapper keeps no per-node state. The node a callback works on
/// always comes from the Lua stack of the call.
/// </summary>
public class CommonUnity3D_UGUI_DisplayNodeWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes to Lua. It is the same type that Register passes to
	/// RegisterLib.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUI.DisplayNode);

	/// <summary>
	/// Must run on a Lua state before any script uses DisplayNode, because until RegisterLib is
	/// called none of the names below exist on the Lua side.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaMethod pairs a Lua-visible name with its callback. "New" maps to the constructor
		// callback, and GetClassType and AsDisplayNode do not take a node from slot 1.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Clone", Clone),
			new LuaMethod("SetAnchor", SetAnchor),
			new LuaMethod("AddComponent", AddComponent),
			new LuaMethod("ScreenToLocalPoint2D", ScreenToLocalPoint2D),
			new LuaMethod("LocalToGlobal", LocalToGlobal),
			new LuaMethod("GlobalToLocal", GlobalToLocal),
			new LuaMethod("IsAttribute", IsAttribute),
			new LuaMethod("SetAttribute", SetAttribute),
			new LuaMethod("GetAttribute", GetAttribute),
			new LuaMethod("AsDisplayNode", AsDisplayNode),
			new LuaMethod("ContainsChild", ContainsChild),
			new LuaMethod("AddChild", AddChild),
			new LuaMethod("AddChildAt", AddChildAt),
			new LuaMethod("RemoveChild", RemoveChild),
			new LuaMethod("RemoveChildByName", RemoveChildByName),
			new LuaMethod("RemoveChildAt", RemoveChildAt),
			new LuaMethod("RemoveChildren", RemoveChildren),
			new LuaMethod("RemoveAllChildren", RemoveAllChildren),
			new LuaMethod("RemoveFromParent", RemoveFromParent),
			new LuaMethod("GetChildAt", GetChildAt),
			new LuaMethod("GetAllChild", GetAllChild),
			new LuaMethod("SetParentIndex", SetParentIndex),
			new LuaMethod("SetChildIndex", SetChildIndex),
			new LuaMethod("GetChildIndex", GetChildIndex),
			new LuaMethod("GetChildsContentSize", GetChildsContentSize),
			new LuaMethod("AddAction", AddAction),
			new LuaMethod("RemoveAction", RemoveAction),
			new LuaMethod("HasAction", HasAction),
			new LuaMethod("GetAction", GetAction),
			new LuaMethod("RemoveAllAction", RemoveAllAction),
			new LuaMethod("UpdateAction", UpdateAction),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_DisplayNode),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField names a property with its getter and setter. Entries given null as the
		// setter, such as RefCount, Parent, NumChildren and Selectable, have no callback for
		// assignment from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("event_ChildAdded", get_event_ChildAdded, set_event_ChildAdded),
			new LuaField("event_ChildRemoved", get_event_ChildRemoved, set_event_ChildRemoved),
			new LuaField("event_PointerDown", get_event_PointerDown, set_event_PointerDown),
			new LuaField("event_PointerUp", get_event_PointerUp, set_event_PointerUp),
			new LuaField("event_PointerMove", get_event_PointerMove, set_event_PointerMove),
			new LuaField("event_PointerClick", get_event_PointerClick, set_event_PointerClick),
			new LuaField("event_disposed", get_event_disposed, set_event_disposed),
			new LuaField("RefCount", get_RefCount, null),
			new LuaField("AliveCount", get_AliveCount, null),
			new LuaField("UnityObject", get_UnityObject, null),
			new LuaField("Parent", get_Parent, null),
			new LuaField("Transform", get_Transform, null),
			new LuaField("Root", get_Root, null),
			new LuaField("IsDispose", get_IsDispose, null),
			new LuaField("NumChildren", get_NumChildren, null),
			new LuaField("UserData", get_UserData, set_UserData),
			new LuaField("UserTag", get_UserTag, set_UserTag),
			new LuaField("Tag", get_Tag, set_Tag),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("X", get_X, set_X),
			new LuaField("Y", get_Y, set_Y),
			new LuaField("Width", get_Width, set_Width),
			new LuaField("Height", get_Height, set_Height),
			new LuaField("Visible", get_Visible, set_Visible),
			new LuaField("VisibleInParent", get_VisibleInParent, set_VisibleInParent),
			new LuaField("Alpha", get_Alpha, set_Alpha),
			new LuaField("IsGray", get_IsGray, set_IsGray),
			new LuaField("Scale", get_Scale, set_Scale),
			new LuaField("EnableOutMove", get_EnableOutMove, set_EnableOutMove),
			new LuaField("Enable", get_Enable, set_Enable),
			new LuaField("EnableChildren", get_EnableChildren, set_EnableChildren),
			new LuaField("IsInteractive", get_IsInteractive, set_IsInteractive),
			new LuaField("EnableTouchInParents", get_EnableTouchInParents, null),
			new LuaField("Bounds2D", get_Bounds2D, set_Bounds2D),
			new LuaField("Position2D", get_Position2D, set_Position2D),
			new LuaField("Size2D", get_Size2D, set_Size2D),
			new LuaField("Selectable", get_Selectable, null),
			new LuaField("IsPressed", get_IsPressed, null),
			new LuaField("AllChildren", get_AllChildren, null),
		};

		// The string is the name the library is registered under, the Type ties the tables to
		// DisplayNode, and typeof(object) is passed as the base type.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.DisplayNode", typeof(CommonUnity3D.UGUI.DisplayNode), regs, fields, typeof(object));
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute marks the method as a native callback of the LuaCSFunction
	/// delegate type, which ahead-of-time compiled Mono platforms need before native Lua code can
	/// call into it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_DisplayNode(IntPtr L)
	{
		// lua_gettop returns the number of values on the stack, so DisplayNode.New("panel") yields
		// 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// Exactly one argument is accepted, read as a string for the constructor. Zero
			// arguments or two or more go to the error branch.
			String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.DisplayNode obj = new CommonUnity3D.UGUI.DisplayNode(arg0);
			// PushObject hands the new node to Lua, and returning 1 tells Lua that one result is
			// on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message in the calling script.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Reads nothing from the stack, so the result is the same Type whether or not a node is
		// passed.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_ChildAdded(IntPtr L)
	{
		// On a property read Lua passes the indexed value in slot 1 and the key in slot 2. Only
		// slot 1 is read, because each getter already knows which member it serves.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null result here means slot 1 held no .NET object. The check below turns that case
		// into a Lua error before the member is read.
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A Lua table in slot 1 means the name was looked up on a plain table, so the message
			// reports an unknown member. Any other non-object value gets the nil-index message.
			// Every getter and setter below repeats this guard with its own member name.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ChildAdded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ChildAdded on a nil value");
			}
		}

		// Pushes whatever delegate event_ChildAdded holds. A handler assigned from Lua comes back
		// as the C# closure built in set_event_ChildAdded, not as the original Lua function.
		LuaScriptMgr.Push(L, obj.event_ChildAdded);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_ChildRemoved(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ChildRemoved");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ChildRemoved on a nil value");
			}
		}

		// event_ChildRemoved holds the same ChildEventHandler type as event_ChildAdded, so it has
		// the same two-argument shape.
		LuaScriptMgr.Push(L, obj.event_ChildRemoved);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_PointerDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerDown on a nil value");
			}
		}

		// PointerDown, PointerUp, PointerMove and PointerClick all store PointerEventHandler
		// delegates, so these four getters push the same delegate type.
		LuaScriptMgr.Push(L, obj.event_PointerDown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_PointerUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerUp on a nil value");
			}
		}

		// Returns only the handler stored in this field, independent of the other three pointer
		// fields.
		LuaScriptMgr.Push(L, obj.event_PointerUp);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_PointerMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerMove on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.event_PointerMove);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_PointerClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerClick on a nil value");
			}
		}

		// Reading a click handler does not raise the event; it only returns the stored delegate.
		LuaScriptMgr.Push(L, obj.event_PointerClick);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_disposed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_disposed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_disposed on a nil value");
			}
		}

		// event_disposed holds a DiposeEventHandle, which takes one argument, unlike the
		// two-argument child and pointer handlers.
		LuaScriptMgr.Push(L, obj.event_disposed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RefCount(IntPtr L)
	{
		// RefCount is static on DisplayNode, so this getter never reads slot 1 and has no null
		// guard. It returns one shared value whichever node, or none, is indexed.
		LuaScriptMgr.Push(L, CommonUnity3D.UGUI.DisplayNode.RefCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AliveCount(IntPtr L)
	{
		// AliveCount is also static, so every node reports the same count.
		LuaScriptMgr.Push(L, CommonUnity3D.UGUI.DisplayNode.AliveCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UnityObject(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnityObject");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnityObject on a nil value");
			}
		}

		// Pushed through the general Push overload rather than PushObject, which the node-valued
		// getters use.
		LuaScriptMgr.Push(L, obj.UnityObject);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Parent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Parent on a nil value");
			}
		}

		// Parent is pushed with PushObject, the same call this file uses for other DisplayNode
		// results such as Root, GetChildAt and the remove methods.
		LuaScriptMgr.PushObject(L, obj.Parent);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Transform(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Transform");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Transform on a nil value");
			}
		}

		// Transform has no setter in the field table, so Lua can read it but cannot assign a new
		// one through this wrapper.
		LuaScriptMgr.Push(L, obj.Transform);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Root(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Root");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Root on a nil value");
			}
		}

		// Root is read-only here as well and is pushed as a node object.
		LuaScriptMgr.PushObject(L, obj.Root);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsDispose(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsDispose");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsDispose on a nil value");
			}
		}

		// Reports the node's disposed flag, which a script can test before calling methods on a
		// node it may have passed to Dispose.
		LuaScriptMgr.Push(L, obj.IsDispose);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NumChildren(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NumChildren");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NumChildren on a nil value");
			}
		}

		// No setter is registered for NumChildren, so its value changes only through the child
		// methods.
		LuaScriptMgr.Push(L, obj.NumChildren);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UserData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserData on a nil value");
			}
		}

		// UserData goes to Lua through Push, and set_UserData reads it back as a string.
		LuaScriptMgr.Push(L, obj.UserData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UserTag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserTag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserTag on a nil value");
			}
		}

		// Pushed as a number. set_UserTag truncates the assigned number to int, so assigning 3.7
		// reads back as 3.
		LuaScriptMgr.Push(L, obj.UserTag);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Tag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Tag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Tag on a nil value");
			}
		}

		// Tag is pushed with PushVarObject and read back with GetVarObject, the same pair
		// SetAttribute and GetAttribute use for untyped values.
		LuaScriptMgr.PushVarObject(L, obj.Tag);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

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

		// Name is a string in both directions, and set_Name reads it with GetString.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_X(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name X");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index X on a nil value");
			}
		}

		// X, Y, Width and Height are pushed as numbers and written back through a float cast, so
		// they round-trip with single precision.
		LuaScriptMgr.Push(L, obj.X);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Y");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Y on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Y);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Width");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Width);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Height);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Visible");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Visible on a nil value");
			}
		}

		// Visible and VisibleInParent are separate properties with separate getters and setters;
		// this wrapper does not link them.
		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VisibleInParent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VisibleInParent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VisibleInParent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.VisibleInParent);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Alpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Alpha");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Alpha on a nil value");
			}
		}

		// Alpha is returned as stored. The setter does no range check, so whatever number Lua
		// assigns is what this getter returns.
		LuaScriptMgr.Push(L, obj.Alpha);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsGray(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGray");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGray on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsGray);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Scale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Scale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
			}
		}

		// Scale is a Vector2 and is read back through GetVector2 in set_Scale.
		LuaScriptMgr.Push(L, obj.Scale);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnableOutMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableOutMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableOutMove on a nil value");
			}
		}

		// EnableOutMove is a plain boolean flag, settable through set_EnableOutMove.
		LuaScriptMgr.Push(L, obj.EnableOutMove);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Enable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnableChildren(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableChildren");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableChildren on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.EnableChildren);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsInteractive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInteractive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInteractive on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsInteractive);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnableTouchInParents(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableTouchInParents");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableTouchInParents on a nil value");
			}
		}

		// EnableTouchInParents has no setter, unlike Enable, EnableChildren and IsInteractive.
		LuaScriptMgr.Push(L, obj.EnableTouchInParents);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Bounds2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Bounds2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Bounds2D on a nil value");
			}
		}

		// Bounds2D is the only property pushed with PushValue. set_Bounds2D reads it back as a
		// UnityEngine.Rect.
		LuaScriptMgr.PushValue(L, obj.Bounds2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Position2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Position2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Position2D on a nil value");
			}
		}

		// Position2D and Size2D are pushed as Vector2 values and written back with GetVector2.
		LuaScriptMgr.Push(L, obj.Position2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Size2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Size2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Size2D on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Size2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Selectable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Selectable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Selectable on a nil value");
			}
		}

		// Selectable is pushed with PushObject and has no setter.
		LuaScriptMgr.PushObject(L, obj.Selectable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsPressed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPressed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPressed on a nil value");
			}
		}

		// IsPressed is a read-only boolean.
		LuaScriptMgr.Push(L, obj.IsPressed);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AllChildren(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllChildren");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllChildren on a nil value");
			}
		}

		// Pushes whatever AllChildren returns through PushObject. The GetAllChild method has an
		// overload that fills a list supplied by the caller instead.
		LuaScriptMgr.PushObject(L, obj.AllChildren);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_ChildAdded(IntPtr L)
	{
		// For an assignment such as node.event_ChildAdded = f, Lua passes the node in slot 1, the
		// key in slot 2 and f in slot 3.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ChildAdded");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ChildAdded on a nil value");
			}
		}

		// The Lua type of the assigned value decides how it becomes a delegate.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a Lua function is converted by GetNetObject to
			// ChildEventHandler. This covers a C# delegate read earlier from the getter and
			// assigned back.
			obj.event_ChildAdded = (CommonUnity3D.UGUI.DisplayNode.ChildEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.ChildEventHandler));
		}
		else
		{
			// The Lua function is held as a LuaFunction that the closure below captures, so it
			// stays referenced for as long as the node keeps the delegate.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Plain assignment replaces any handler the field held, so only the last function
			// assigned from Lua is called. There is no add or remove.
			obj.event_ChildAdded = (param0, param1) =>
			{
				// Each invocation saves the stack top, pushes the two handler arguments, calls
				// with an argument count of 2 and restores the stack with EndPCall. The count must
				// match the number of pushes. The closure uses the state L captured when the
				// setter ran.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_ChildRemoved(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ChildRemoved");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ChildRemoved on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.event_ChildRemoved = (CommonUnity3D.UGUI.DisplayNode.ChildEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.ChildEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same two-argument bridge as event_ChildAdded, because both fields use
			// ChildEventHandler.
			obj.event_ChildRemoved = (param0, param1) =>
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_PointerDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerDown on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A non-function value must convert to PointerEventHandler, not ChildEventHandler.
			obj.event_PointerDown = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Both pointer arguments are pushed in declaration order, so the Lua handler receives
			// them as its first and second parameters.
			obj.event_PointerDown = (param0, param1) =>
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_PointerUp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerUp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerUp on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.event_PointerUp = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same wrapping as PointerDown. Assigning again replaces the PointerUp handler only.
			obj.event_PointerUp = (param0, param1) =>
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_PointerMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerMove on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.event_PointerMove = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Same wrapping for PointerMove, which, like the other pointer handlers, receives two
			// values.
			obj.event_PointerMove = (param0, param1) =>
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_PointerClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_PointerClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_PointerClick on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			obj.event_PointerClick = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// As with the other pointer fields, a second assignment from Lua discards the first
			// handler.
			obj.event_PointerClick = (param0, param1) =>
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

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_disposed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_disposed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_disposed on a nil value");
			}
		}

		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// A non-function value must convert to the one-argument DiposeEventHandle type.
			obj.event_disposed = (CommonUnity3D.UGUI.DisplayNode.DiposeEventHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.DiposeEventHandle));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The dispose handler takes one argument, so exactly one value is pushed and PCall
			// receives 1 as the argument count.
			obj.event_disposed = (param0) =>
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
	static int set_UserData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserData on a nil value");
			}
		}

		// GetString reads slot 3 as text, and the result replaces the node's previous UserData.
		obj.UserData = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UserTag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserTag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserTag on a nil value");
			}
		}

		// The cast truncates toward zero, so 3.9 becomes 3 and -2.5 becomes -2.
		obj.UserTag = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Tag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Tag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Tag on a nil value");
			}
		}

		// GetVarObject reads slot 3 without a fixed target type, which matches the PushVarObject
		// call in get_Tag.
		obj.Tag = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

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

		// The new name is read as a string from slot 3.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_X(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name X");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index X on a nil value");
			}
		}

		// The Lua number is a double, and the float cast keeps about seven significant digits. For
		// example, assigning 1234567.89 stores 1234567.875.
		obj.X = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Y(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Y");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Y on a nil value");
			}
		}

		// Y uses the same float narrowing as X.
		obj.Y = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Width");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Width on a nil value");
			}
		}

		// Width and Height use the same float cast. No check on sign happens here, so a negative
		// number reaches the node unchanged.
		obj.Width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Height");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
			}
		}

		obj.Height = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Visible(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Visible");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Visible on a nil value");
			}
		}

		// GetBoolean reads slot 3 as the new visibility flag.
		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_VisibleInParent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VisibleInParent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VisibleInParent on a nil value");
			}
		}

		obj.VisibleInParent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Alpha(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Alpha");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Alpha on a nil value");
			}
		}

		// No clamping is done in this wrapper, so values such as 2 or -1 are passed to the node as
		// floats.
		obj.Alpha = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsGray(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsGray");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsGray on a nil value");
			}
		}

		// IsGray is set from a Lua boolean in slot 3.
		obj.IsGray = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Scale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Scale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Scale on a nil value");
			}
		}

		// Slot 3 must hold something GetVector2 can read as a Vector2.
		obj.Scale = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EnableOutMove(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableOutMove");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableOutMove on a nil value");
			}
		}

		obj.EnableOutMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Enable(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Enable");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Enable on a nil value");
			}
		}

		// Enable, EnableChildren and IsInteractive are three separate flags, each set from a
		// boolean in slot 3.
		obj.Enable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EnableChildren(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableChildren");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableChildren on a nil value");
			}
		}

		obj.EnableChildren = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsInteractive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsInteractive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsInteractive on a nil value");
			}
		}

		obj.IsInteractive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Bounds2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Bounds2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Bounds2D on a nil value");
			}
		}

		// Rect is a value type, so the cast unboxes the object that GetNetObject returns. The
		// object must be a boxed Rect for the cast to succeed.
		obj.Bounds2D = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Rect));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Position2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Position2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Position2D on a nil value");
			}
		}

		// Position2D is written as a whole Vector2 from slot 3.
		obj.Position2D = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Size2D(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Size2D");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Size2D on a nil value");
			}
		}

		// Size2D is read from slot 3 through GetVector2, like Position2D.
		obj.Size2D = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		// The count includes the node itself, so node:Dispose() with no extra arguments gives a
		// count of 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the node from slot 1 and passes the class name so that a wrong
		// self value can be reported by name.
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Clone returns a new node, which is pushed as a separate Lua value. The wrapper does not
		// attach the copy to any parent.
		CommonUnity3D.UGUI.DisplayNode o = obj.Clone();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAnchor(IntPtr L)
	{
		// Needs exactly two slots: the node and a Vector2 anchor.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.SetAnchor(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Slot 2 must hold a Type, read through GetTypeObject. The Component that AddComponent
		// returns is pushed back to Lua.
		Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = obj.AddComponent(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScreenToLocalPoint2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The argument is a PointerEventData object, not a raw screen position, and the result is
		// pushed as a Vector2.
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		UnityEngine.Vector2 o = obj.ScreenToLocalPoint2D(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LocalToGlobal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// LocalToGlobal takes no argument besides the node and returns a Vector2.
		UnityEngine.Vector2 o = obj.LocalToGlobal();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GlobalToLocal(IntPtr L)
	{
		// Needs three slots: the node, a Vector2 and a bool. A call such as node:GlobalToLocal(p)
		// with the flag left out has a count of 2 and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		UnityEngine.Vector2 o = obj.GlobalToLocal(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Tests the attribute named by the string in slot 2 and returns the bool result.
		bool o = obj.IsAttribute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The value slot accepts any Lua value through GetVarObject, and GetAttribute returns
		// stored values through PushVarObject.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.SetAttribute(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The result is pushed with PushVarObject, so it comes back in the same untyped form that
		// SetAttribute stored.
		object o = obj.GetAttribute(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AsDisplayNode(IntPtr L)
	{
		// This is a static lookup with two overloads, chosen by checking the single argument's
		// type.
		int count = LuaDLL.lua_gettop(L);

		// Component is tested before GameObject, so the first type that matches selects the
		// overload. The count must be exactly 1, so calling it with colon syntax on a node, which
		// makes the count 2, reaches the error.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			CommonUnity3D.UGUI.DisplayNode o = CommonUnity3D.UGUI.DisplayNode.AsDisplayNode(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CommonUnity3D.UGUI.DisplayNode o = CommonUnity3D.UGUI.DisplayNode.AsDisplayNode(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Raised for any count other than 1, or for an argument that is neither a Component
			// nor a GameObject.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.AsDisplayNode");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ContainsChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The child to test comes from slot 2, converted with GetNetObject to DisplayNode.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		bool o = obj.ContainsChild(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// No result is pushed, unlike AddChildAt, which returns the bool from the node.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.AddChild(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddChildAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The index is truncated to int, so AddChildAt(child, 1.9) passes 1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.AddChildAt(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveChild(IntPtr L)
	{
		// Each remove method needs its trailing bool. node:RemoveChild(child) gives only 2 slots
		// and fails this check against 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		bool o = obj.RemoveChild(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveChildByName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// Looks up the child by the string in slot 2 and pushes the node that RemoveChildByName
		// returns.
		CommonUnity3D.UGUI.DisplayNode o = obj.RemoveChildByName(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveChildAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The position is truncated to int before removal, and the returned node is pushed to Lua.
		CommonUnity3D.UGUI.DisplayNode o = obj.RemoveChildAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveChildren(IntPtr L)
	{
		// Needs four slots: the node, two numbers truncated to int, and the trailing bool.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.RemoveChildren(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveAllChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Takes only the bool flag besides the node and pushes nothing back.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RemoveAllChildren(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveFromParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Called on the child node itself. The bool is the same kind of trailing flag that the
		// other remove methods take.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RemoveFromParent(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChildAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The index is truncated to int, and the node that GetChildAt returns is pushed with
		// PushObject.
		CommonUnity3D.UGUI.DisplayNode o = obj.GetChildAt(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllChild(IntPtr L)
	{
		// The overload is chosen by argument count alone, without type checks.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			// With only the node on the stack, the IEnumerable that GetAllChild returns is pushed
			// to Lua.
			IEnumerable<CommonUnity3D.UGUI.DisplayNode> o = obj.GetAllChild();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			// With a second argument, the caller's List is handed to GetAllChild and nothing is
			// returned to Lua. A script reads the results from its own list object.
			List<CommonUnity3D.UGUI.DisplayNode> arg0 = (List<CommonUnity3D.UGUI.DisplayNode>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<CommonUnity3D.UGUI.DisplayNode>));
			obj.GetAllChild(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.GetAllChild");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetParentIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Called on the node itself with one index, while SetChildIndex is called with a child and
		// an index.
		obj.SetParentIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetChildIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The index from slot 3 is truncated to int before SetChildIndex receives it.
		obj.SetChildIndex(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChildIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The int result is pushed as a Lua number.
		int o = obj.GetChildIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChildsContentSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Takes no argument besides the node and returns a Vector2.
		UnityEngine.Vector2 o = obj.GetChildsContentSize();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The action in slot 2 is converted with GetNetObject to the IAction interface.
		CommonUnity3D.UGUIAction.IAction arg0 = (CommonUnity3D.UGUIAction.IAction)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IAction));
		obj.AddAction(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveAction(IntPtr L)
	{
		// Expects exactly three slots, and the type in slot 2 picks the overload: a string selects
		// the first branch and an IAction the second. CheckTypes also requires slot 3 to be a
		// bool.
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(string), typeof(bool)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// lua_toboolean reads slot 3 directly, which is safe because CheckTypes has already
			// confirmed it is a bool.
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.RemoveAction(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(CommonUnity3D.UGUIAction.IAction), typeof(bool)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			// In this branch slot 2 is already known to be an IAction, so GetLuaObject and a cast
			// are enough.
			CommonUnity3D.UGUIAction.IAction arg0 = (CommonUnity3D.UGUIAction.IAction)LuaScriptMgr.GetLuaObject(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.RemoveAction(arg0, arg1);
			return 0;
		}
		else
		{
			// Reached for any count other than 3, or when slot 2 is neither a string nor an
			// IAction.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.RemoveAction");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasAction(IntPtr L)
	{
		// Same dispatch pattern as RemoveAction but with two slots: a string or an IAction after
		// the node.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(string)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			bool o = obj.HasAction(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(CommonUnity3D.UGUIAction.IAction)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			CommonUnity3D.UGUIAction.IAction arg0 = (CommonUnity3D.UGUIAction.IAction)LuaScriptMgr.GetLuaObject(L, 2);
			bool o = obj.HasAction(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Reached for any count other than 2, or for a second argument of any other type.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.HasAction");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Looks up by string only; unlike HasAction, there is no IAction overload.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUIAction.IAction o = obj.GetAction(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveAllAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Only the bool flag follows the node.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RemoveAllAction(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The Lua number is narrowed to float before it is passed to UpdateAction.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.UpdateAction(arg0);
		return 0;
	}
}
