/*
 * Exposes the DisplayNode UI node type to Lua scripts. Register builds one table of named methods
 * and one of named fields, each backed by a static callback in this class, and passes both to
 * LuaScriptMgr.RegisterLib under the Lua name DisplayNode. Every callback receives the raw Lua
 * state, reads its arguments from fixed stack slots, forwards the call to the matching DisplayNode
 * member, pushes any result and returns how many values it pushed. Field getters expect the node
 * in slot 1, and field setters read the new value from slot 3. Register has to run against a state
 * before scripts can reach any of these members.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using System.Collections;

/// <summary>
/// Static bridge between Lua and DisplayNode: it keeps no per-node state, and every binding works
/// on the node object handed over on the Lua stack.
/// </summary>
public class DisplayNodeWrap
{
	/// <summary>
	/// Empty instance constructor; every binding member is static, so nothing here depends on an
	/// instance of this class.
	/// </summary>
	public DisplayNodeWrap()
	{
	}

	/// <summary>
	/// Cached Type of the wrapped class; GetClassType pushes this same object, so Lua sees one Type
	/// value on every call.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUI.DisplayNode);

	/// <summary>
	/// Publishes the method and field tables for one Lua state; the callbacks below are reachable
	/// from that state only after this has run.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua scripts use with the static callback that serves it; the
		// Lua name need not match the C# name, as "New" maps to _CreateDisplayNode.
		LuaMethod[] methods = new LuaMethod[] {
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
			new LuaMethod("New", _CreateDisplayNode),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field entry names a getter and a setter; entries such as Parent, NumChildren or
		// AllChildren pass null as setter, so this table gives Lua no write path for them.
		LuaField[] fields = new LuaField[] {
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

		// Registers both tables under the Lua name DisplayNode and ties them to the DisplayNode
		// type, so wrapped nodes pushed later resolve members through these callbacks.
		LuaScriptMgr.RegisterLib(L, "DisplayNode", typeof(CommonUnity3D.UGUI.DisplayNode), methods, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks a static method that native Lua code calls back into, which
	/// ahead-of-time compiled Mono targets need for such callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDisplayNode(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which for a freshly called function
		// is the number of arguments it got.
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form is accepted: DisplayNode.New("panel") gives a count of 1,
		// while the colon form DisplayNode:New("panel") also passes the table and gives 2, which
		// falls through to the error.
		if (count == 1)
		{
			// Slot 1 is read as the name string passed to the DisplayNode constructor.
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.DisplayNode obj = new CommonUnity3D.UGUI.DisplayNode(arg0);
			// The new node is pushed as a Lua object, and returning 1 tells Lua that one result is
			// on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error with this message; in the Lua C API it does not return, so
		// the return 0 below only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type and reads no argument, so it works however the caller passes the
		// receiver.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_ChildAdded(IntPtr L)
	{
		// Slot 1 holds the receiver; the cast to DisplayNode throws InvalidCastException if a
		// non-null object of another type sits there.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		// A null receiver means slot 1 did not hold a wrapped node, so a Lua error is raised
		// instead of reading the member.
		if (self == null)
		{
			// The Lua type of slot 1 picks which of two error messages the script sees.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain table in slot 1 means a member was looked up on something that is not a node
			// instance, so the name is reported as unknown.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ChildAdded");
			}
			else
			{
				// Any other value, such as nil, produces the indexing-nil message that Lua itself
				// gives for a missing object.
				LuaDLL.luaL_error(L, "attempt to index event_ChildAdded on a nil value");
			}
		}

		// The stored delegate is pushed as is; this does not call it.
		LuaScriptMgr.Push(L, self.event_ChildAdded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_ChildRemoved(IntPtr L)
	{
		// Same receiver check as the other getters; only the member name in the messages differs.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the child-removed handler that set_event_ChildRemoved stored, whether it came
		// from a Lua function or from a delegate object.
		LuaScriptMgr.Push(L, self.event_ChildRemoved);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_PointerDown(IntPtr L)
	{
		// Receiver lookup and error reporting follow the pattern described at
		// get_event_ChildAdded.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the pointer-down handler currently stored on the node.
		LuaScriptMgr.Push(L, self.event_PointerDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_PointerUp(IntPtr L)
	{
		// Slot 1 must be a DisplayNode for this read to reach the member.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the pointer-up handler; reading it does not change or invoke it.
		LuaScriptMgr.Push(L, self.event_PointerUp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_PointerMove(IntPtr L)
	{
		// Same slot-1 receiver check as every instance getter here.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the pointer-move handler currently stored on the node.
		LuaScriptMgr.Push(L, self.event_PointerMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_PointerClick(IntPtr L)
	{
		// Slot 1 is the node whose click handler is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the click handler; a wrapper built by set_event_PointerClick comes back as a C#
		// delegate, not as the original Lua function.
		LuaScriptMgr.Push(L, self.event_PointerClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_disposed(IntPtr L)
	{
		// Same receiver check; the member name in the messages is event_disposed.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the disposal handler, which takes one argument unlike the two-argument child and
		// pointer handlers.
		LuaScriptMgr.Push(L, self.event_disposed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_RefCount(IntPtr L)
	{
		// RefCount is read as a static member of DisplayNode, so no stack slot is read and no
		// receiver check is done.
		LuaScriptMgr.Push(L, CommonUnity3D.UGUI.DisplayNode.RefCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AliveCount(IntPtr L)
	{
		// AliveCount is also static, so this getter ignores whatever value sits in slot 1.
		LuaScriptMgr.Push(L, CommonUnity3D.UGUI.DisplayNode.AliveCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UnityObject(IntPtr L)
	{
		// Receiver check before the underlying Unity object is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the node's UnityObject with the general Push call.
		LuaScriptMgr.Push(L, self.UnityObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Parent(IntPtr L)
	{
		// Receiver check before the parent node is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Node references such as Parent go through PushObject, the same call used for nodes
		// returned by methods like Clone or GetChildAt.
		LuaScriptMgr.PushObject(L, self.Parent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Transform(IntPtr L)
	{
		// Receiver check before the Transform is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the node's Transform with the general Push call.
		LuaScriptMgr.Push(L, self.Transform);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Root(IntPtr L)
	{
		// Receiver check before the root node is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Root is another node reference and is pushed with PushObject like Parent.
		LuaScriptMgr.PushObject(L, self.Root);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsDispose(IntPtr L)
	{
		// Receiver check; a disposed node still has to be a non-null object in slot 1 for its
		// IsDispose flag to be read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the disposal flag as a Lua boolean.
		LuaScriptMgr.Push(L, self.IsDispose);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_NumChildren(IntPtr L)
	{
		// Receiver check before the child count is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the child count, which scripts can pair with GetChildAt to walk children by
		// index.
		LuaScriptMgr.Push(L, self.NumChildren);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UserData(IntPtr L)
	{
		// Receiver check before UserData is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes UserData; set_UserData stores it from a Lua string.
		LuaScriptMgr.Push(L, self.UserData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_UserTag(IntPtr L)
	{
		// Receiver check before UserTag is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes UserTag, which set_UserTag stores as an int.
		LuaScriptMgr.Push(L, self.UserTag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Tag(IntPtr L)
	{
		// Receiver check before Tag is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Tag holds an arbitrary object, so it goes through PushVarObject, matching GetVarObject
		// in set_Tag.
		LuaScriptMgr.PushVarObject(L, self.Tag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		// Receiver check before Name is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the node name as a string.
		LuaScriptMgr.Push(L, self.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_X(IntPtr L)
	{
		// Receiver check before X is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes X; set_X narrows the Lua number to float before storing it.
		LuaScriptMgr.Push(L, self.X);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Y(IntPtr L)
	{
		// Receiver check before Y is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes Y, the vertical counterpart of X.
		LuaScriptMgr.Push(L, self.Y);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Width(IntPtr L)
	{
		// Receiver check before Width is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes Width; Size2D exposes width and height together as a Vector2.
		LuaScriptMgr.Push(L, self.Width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Height(IntPtr L)
	{
		// Receiver check before Height is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes Height, stored as float by set_Height.
		LuaScriptMgr.Push(L, self.Height);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Visible(IntPtr L)
	{
		// Receiver check before Visible is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the Visible flag as a Lua boolean.
		LuaScriptMgr.Push(L, self.Visible);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_VisibleInParent(IntPtr L)
	{
		// Receiver check before VisibleInParent is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes VisibleInParent, a flag kept apart from Visible on the node.
		LuaScriptMgr.Push(L, self.VisibleInParent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Alpha(IntPtr L)
	{
		// Receiver check before Alpha is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes Alpha, which set_Alpha narrows from a Lua number to float.
		LuaScriptMgr.Push(L, self.Alpha);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsGray(IntPtr L)
	{
		// Receiver check before IsGray is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the IsGray flag.
		LuaScriptMgr.Push(L, self.IsGray);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Scale(IntPtr L)
	{
		// Receiver check before Scale is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes Scale, which set_Scale reads as a Vector2.
		LuaScriptMgr.Push(L, self.Scale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EnableOutMove(IntPtr L)
	{
		// Receiver check before EnableOutMove is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the EnableOutMove flag.
		LuaScriptMgr.Push(L, self.EnableOutMove);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Enable(IntPtr L)
	{
		// Receiver check before Enable is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the Enable flag.
		LuaScriptMgr.Push(L, self.Enable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EnableChildren(IntPtr L)
	{
		// Receiver check before EnableChildren is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the EnableChildren flag.
		LuaScriptMgr.Push(L, self.EnableChildren);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsInteractive(IntPtr L)
	{
		// Receiver check before IsInteractive is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the IsInteractive flag.
		LuaScriptMgr.Push(L, self.IsInteractive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EnableTouchInParents(IntPtr L)
	{
		// Receiver check before EnableTouchInParents is read; this field has no setter in the
		// table.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the EnableTouchInParents value.
		LuaScriptMgr.Push(L, self.EnableTouchInParents);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Bounds2D(IntPtr L)
	{
		// Receiver check before Bounds2D is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Bounds2D is a Rect and is pushed with PushValue, unlike the Vector2 members which use
		// Push.
		LuaScriptMgr.PushValue(L, self.Bounds2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Position2D(IntPtr L)
	{
		// Receiver check before Position2D is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes Position2D as a Vector2.
		LuaScriptMgr.Push(L, self.Position2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Size2D(IntPtr L)
	{
		// Receiver check before Size2D is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes Size2D as a Vector2.
		LuaScriptMgr.Push(L, self.Size2D);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Selectable(IntPtr L)
	{
		// Receiver check before Selectable is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Selectable is pushed with PushObject, the call used here for reference objects.
		LuaScriptMgr.PushObject(L, self.Selectable);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsPressed(IntPtr L)
	{
		// Receiver check before IsPressed is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the IsPressed flag.
		LuaScriptMgr.Push(L, self.IsPressed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AllChildren(IntPtr L)
	{
		// Receiver check before AllChildren is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Pushes the AllChildren collection object itself with PushObject; it is not converted
		// into a Lua table here.
		LuaScriptMgr.PushObject(L, self.AllChildren);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_event_ChildAdded(IntPtr L)
	{
		// Setters run the same slot-1 receiver check as getters before any value is read.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 holds the assigned value, and slot 2 is not read; its Lua type decides how the
		// handler is built.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		// A value that is not a Lua function, such as a delegate object already wrapped for Lua,
		// is converted by GetNetObject and cast to ChildEventHandler.
		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			self.event_ChildAdded = (CommonUnity3D.UGUI.DisplayNode.ChildEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.ChildEventHandler));
		}
		else
		{
			// A Lua function is kept as a LuaFunction reference that the closure below holds for
			// as long as the handler stays assigned.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Plain assignment replaces the stored handler rather than adding to it; each later
			// call runs the Lua function on the state L captured from this setter call.
			self.event_ChildAdded = (param0, param1) =>
			{
				// BeginPCall returns a stack top, which both PCall and EndPCall receive so that
				// the call and its cleanup refer to the same stack position.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				// PCall receives 2 as the argument count because exactly the two handler
				// parameters were pushed.
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// An assignment returns no value to Lua, hence 0 results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_event_ChildRemoved(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 holds the new child-removed handler; its Lua type picks the conversion path.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function values are converted and cast to the same ChildEventHandler type used
			// for event_ChildAdded.
			self.event_ChildRemoved = (CommonUnity3D.UGUI.DisplayNode.ChildEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.ChildEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Wraps the Lua function so both handler arguments are pushed as objects and passed in
			// one protected call.
			self.event_ChildRemoved = (param0, param1) =>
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
	private static int set_event_PointerDown(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 holds the new pointer-down handler.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function values must convert to PointerEventHandler, the delegate type shared by
			// the four pointer events.
			self.event_PointerDown = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Wraps the Lua function; both pointer handler arguments are pushed with PushObject
			// before the call.
			self.event_PointerDown = (param0, param1) =>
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
	private static int set_event_PointerUp(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 holds the new pointer-up handler.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Conversion path for non-function values, cast to PointerEventHandler.
			self.event_PointerUp = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Closure that forwards each pointer-up call to the Lua function with two arguments.
			self.event_PointerUp = (param0, param1) =>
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
	private static int set_event_PointerMove(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 holds the new pointer-move handler.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Conversion path for non-function values, cast to PointerEventHandler.
			self.event_PointerMove = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Closure that forwards each pointer-move call to the Lua function with two arguments.
			self.event_PointerMove = (param0, param1) =>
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
	private static int set_event_PointerClick(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 holds the new click handler.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Conversion path for non-function values, cast to PointerEventHandler.
			self.event_PointerClick = (CommonUnity3D.UGUI.DisplayNode.PointerEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.PointerEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Closure that forwards each click call to the Lua function with two arguments.
			self.event_PointerClick = (param0, param1) =>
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
	private static int set_event_disposed(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 holds the new disposal handler.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			// Non-function values are cast to DiposeEventHandle, the one-parameter delegate type
			// used by this event.
			self.event_disposed = (CommonUnity3D.UGUI.DisplayNode.DiposeEventHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.DiposeEventHandle));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The disposal handler takes one argument, so only param0 is pushed and PCall is told
			// the count is 1.
			self.event_disposed = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UserData(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// The value is read with GetString, so UserData is set from a Lua string.
		self.UserData = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_UserTag(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// The Lua number is truncated toward zero by the int cast, so 3.9 becomes 3 and -2.5
		// becomes -2.
		self.UserTag = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Tag(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// GetVarObject accepts any Lua value as an object, mirroring PushVarObject in get_Tag.
		self.Tag = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Name(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// The name is read from slot 3 as a string.
		self.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_X(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// The Lua number arrives as a double and is narrowed to float, so very precise values
		// round to the nearest float.
		self.X = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Y(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Same double-to-float narrowing as set_X.
		self.Y = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Width(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Width is narrowed to float before it is stored.
		self.Width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Height(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Height is narrowed to float before it is stored.
		self.Height = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Visible(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 is read as a boolean for the Visible flag.
		self.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_VisibleInParent(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 is read as a boolean for VisibleInParent.
		self.VisibleInParent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Alpha(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Alpha is narrowed to float; no range check is made here, so any number reaches the node.
		self.Alpha = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsGray(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 is read as a boolean for IsGray.
		self.IsGray = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Scale(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Scale is read from slot 3 as a Vector2, not as a single number.
		self.Scale = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EnableOutMove(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 is read as a boolean for EnableOutMove.
		self.EnableOutMove = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Enable(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 is read as a boolean for Enable.
		self.Enable = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EnableChildren(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 is read as a boolean for EnableChildren.
		self.EnableChildren = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsInteractive(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Slot 3 is read as a boolean for IsInteractive.
		self.IsInteractive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Bounds2D(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// GetNetObject returns an object that the cast unboxes, so the value in slot 3 has to hold
		// a Rect.
		self.Bounds2D = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Rect));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Position2D(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Position2D is read from slot 3 as a Vector2.
		self.Position2D = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Size2D(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.DisplayNode self = (CommonUnity3D.UGUI.DisplayNode)obj;

		if (self == null)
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

		// Size2D is read from slot 3 as a Vector2, covering width and height in one value.
		self.Size2D = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Dispose(IntPtr L)
	{
		// Method bindings count the receiver as an argument: node:Dispose() puts the node in slot
		// 1 and gives a count of 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf reads the receiver from slot 1 and is also given the type name as text.
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Nothing is pushed afterwards; get_IsDispose is the member that exposes the node's
		// disposal flag.
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The clone is a separate node that is pushed as a new Lua object.
		CommonUnity3D.UGUI.DisplayNode o = obj.Clone();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAnchor(IntPtr L)
	{
		// node:SetAnchor(v) gives a count of 2: the receiver plus one Vector2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The anchor comes from slot 2 as a Vector2.
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		obj.SetAnchor(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Slot 2 must resolve to a System.Type through GetTypeObject.
		System.Type arg0 = LuaScriptMgr.GetTypeObject(L, 2);
		UnityEngine.Component o = obj.AddComponent(arg0);
		// The added component is returned to Lua with the general Push call.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ScreenToLocalPoint2D(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Slot 2 must hold a PointerEventData, which the node converts to a local point.
		UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
		UnityEngine.Vector2 o = obj.ScreenToLocalPoint2D(arg0);
		LuaScriptMgr.Push(L, o);
		// One Vector2 result is pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LocalToGlobal(IntPtr L)
	{
		// Takes only the receiver, so node:LocalToGlobal() is the only accepted form.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		UnityEngine.Vector2 o = obj.LocalToGlobal();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GlobalToLocal(IntPtr L)
	{
		// Three values are needed: the receiver, a Vector2 point and a boolean; omitting the
		// boolean gives a count of 2, which does not match.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The point and flag are forwarded unchanged, and the Vector2 result is pushed.
		UnityEngine.Vector2 o = obj.GlobalToLocal(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsAttribute(IntPtr L)
	{
		// Receiver plus one attribute name string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Pushes whether the node reports the named attribute.
		bool o = obj.IsAttribute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAttribute(IntPtr L)
	{
		// Receiver, name and value make three arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The value may be any Lua value, read through GetVarObject like Tag.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.SetAttribute(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The stored object comes back through PushVarObject, matching how SetAttribute read it.
		object o = obj.GetAttribute(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AsDisplayNode(IntPtr L)
	{
		// AsDisplayNode is static and takes no receiver, so DisplayNode.AsDisplayNode(x) gives a
		// count of 1.
		int count = LuaDLL.lua_gettop(L);

		// A Component argument is tried first; a GameObject is not a Component in Unity, so at
		// most one branch can match.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Component)))
		{
			UnityEngine.Component arg0 = (UnityEngine.Component)LuaScriptMgr.GetLuaObject(L, 1);
			// Calls the Component overload of the static AsDisplayNode.
			CommonUnity3D.UGUI.DisplayNode o = CommonUnity3D.UGUI.DisplayNode.AsDisplayNode(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.GameObject)))
		{
			// Second form: the argument is a GameObject and is passed to the GameObject overload.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaScriptMgr.GetLuaObject(L, 1);
			CommonUnity3D.UGUI.DisplayNode o = CommonUnity3D.UGUI.DisplayNode.AsDisplayNode(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}

		// Any other count or argument type ends in this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.AsDisplayNode");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ContainsChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Slot 2 must hold the candidate child node.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// Pushes whether the node reports the given node as its child.
		bool o = obj.ContainsChild(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddChild(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Slot 2 holds the node to add; AddChild returns nothing, so nothing is pushed.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.AddChild(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddChildAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The Lua index is truncated to int, so 1.9 becomes 1.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Unlike AddChild, this form reports a boolean result, which is pushed.
		bool o = obj.AddChildAt(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveChild(IntPtr L)
	{
		// Three values are required: node:RemoveChild(child, flag); leaving out the flag gives a
		// count of 2 and fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The flag is forwarded unchanged, and the boolean result is pushed.
		bool o = obj.RemoveChild(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveChildByName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// Removal by name hands back a node, which is pushed as a Lua object.
		CommonUnity3D.UGUI.DisplayNode o = obj.RemoveChildByName(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveChildAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The index is truncated to int before the lookup.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The node returned by RemoveChildAt is pushed to Lua.
		CommonUnity3D.UGUI.DisplayNode o = obj.RemoveChildAt(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveChildren(IntPtr L)
	{
		// Receiver, two ints and a boolean make four arguments.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Both numbers are truncated to int, so 0.5 becomes 0 and 3.7 becomes 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		// Nothing is returned to Lua.
		obj.RemoveChildren(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveAllChildren(IntPtr L)
	{
		// Receiver plus one required boolean; node:RemoveAllChildren() alone gives a count of 1
		// and does not pass the check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RemoveAllChildren(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveFromParent(IntPtr L)
	{
		// Receiver plus one required boolean flag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RemoveFromParent(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChildAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The index is truncated to int before the lookup.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CommonUnity3D.UGUI.DisplayNode o = obj.GetChildAt(arg0);
		// The child is pushed with PushObject like other node references.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllChild(IntPtr L)
	{
		// The argument count picks one of two forms.
		int count = LuaDLL.lua_gettop(L);

		// With only the receiver, the enumerable that GetAllChild returns is pushed as one object.
		if (count == 1)
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			System.Collections.Generic.IEnumerable<CommonUnity3D.UGUI.DisplayNode> o = obj.GetAllChild();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			// With two arguments, slot 2 must hold a List of DisplayNode that GetAllChild
			// receives.
			System.Collections.Generic.List<CommonUnity3D.UGUI.DisplayNode> arg0 = (System.Collections.Generic.List<CommonUnity3D.UGUI.DisplayNode>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<CommonUnity3D.UGUI.DisplayNode>));
			obj.GetAllChild(arg0);
			// This form returns no value to Lua; the results are expected in the list the caller
			// passed.
			return 0;
		}

		// Counts other than 1 or 2 end in this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.GetAllChild");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetParentIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The index is truncated to int.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetParentIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetChildIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Slot 2 is the child node and slot 3 is the target index.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The target index is truncated to int.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetChildIndex(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChildIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The index is returned as an int and pushed as a Lua number.
		int o = obj.GetChildIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChildsContentSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Pushes the Vector2 that GetChildsContentSize returns.
		UnityEngine.Vector2 o = obj.GetChildsContentSize();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// Slot 2 must hold an IAction object.
		CommonUnity3D.UGUIAction.IAction arg0 = (CommonUnity3D.UGUIAction.IAction)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIAction.IAction));
		obj.AddAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveAction(IntPtr L)
	{
		// Two three-argument forms exist, so the Lua types of the arguments decide which
		// RemoveAction overload runs.
		int count = LuaDLL.lua_gettop(L);

		// The string form is checked first, starting the type check at slot 1 with the receiver,
		// then the name, then a boolean.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(string), typeof(bool)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// The boolean is read directly with lua_toboolean because CheckTypes has already
			// matched that slot.
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.RemoveAction(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(CommonUnity3D.UGUIAction.IAction), typeof(bool)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			// The action is read with GetLuaObject and cast to IAction.
			CommonUnity3D.UGUIAction.IAction arg0 = (CommonUnity3D.UGUIAction.IAction)LuaScriptMgr.GetLuaObject(L, 2);
			bool arg1 = LuaDLL.lua_toboolean(L, 3);
			obj.RemoveAction(arg0, arg1);
			return 0;
		}

		// Any other count or type pattern ends in this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.RemoveAction");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HasAction(IntPtr L)
	{
		// Like RemoveAction, the type of slot 2 picks the overload.
		int count = LuaDLL.lua_gettop(L);

		// Name form: receiver and string.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(string)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// Pushes whether an action with that name is found on the node.
			bool o = obj.HasAction(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(CommonUnity3D.UGUIAction.IAction)))
		{
			CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
			CommonUnity3D.UGUIAction.IAction arg0 = (CommonUnity3D.UGUIAction.IAction)LuaScriptMgr.GetLuaObject(L, 2);
			// Pushes whether the node holds that action object.
			bool o = obj.HasAction(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		// Any other count or type pattern ends in this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayNode.HasAction");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The action is looked up by a name read with GetLuaString.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUIAction.IAction o = obj.GetAction(arg0);
		// The action is pushed with PushObject.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveAllAction(IntPtr L)
	{
		// Receiver plus one required boolean flag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.RemoveAllAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateAction(IntPtr L)
	{
		// Receiver plus one number.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.DisplayNode obj = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayNode");
		// The number is narrowed from double to float before UpdateAction receives it.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.UpdateAction(arg0);
		return 0;
	}
}
