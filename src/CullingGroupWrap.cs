/*
 * Exposes UnityEngine.CullingGroup to Lua: Register builds a table of method callbacks and a table
 * of property getter/setter pairs and hands both to LuaScriptMgr.RegisterLib under the name
 * "UnityEngine.CullingGroup". Each callback reads its arguments from the Lua stack, with the
 * CullingGroup in slot 1, converts them to .NET types, calls the matching CullingGroup member and
 * pushes any result back. The number it returns is how many values it left on the stack for Lua.
 * Argument-count or type mismatches are reported through luaL_error rather than .NET exceptions.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CullingGroupWrap
{
	public CullingGroupWrap()
	{
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua code can get the System.Type without a lookup
	/// per call.
	/// </summary>
	static Type classType = typeof(CullingGroup);

	/// <summary>
	/// Must run against the Lua state before any script uses UnityEngine.CullingGroup; the string
	/// names here are the exact names Lua code sees.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("SetBoundingSpheres", SetBoundingSpheres),
			new LuaMethod("SetBoundingSphereCount", SetBoundingSphereCount),
			new LuaMethod("EraseSwapBack", EraseSwapBack),
			new LuaMethod("QueryIndices", QueryIndices),
			new LuaMethod("IsVisible", IsVisible),
			new LuaMethod("GetDistance", GetDistance),
			new LuaMethod("SetBoundingDistances", SetBoundingDistances),
			new LuaMethod("SetDistanceReferencePoint", SetDistanceReferencePoint),
			new LuaMethod("New", _CreateCullingGroup),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("onStateChanged", get_onStateChanged, set_onStateChanged),
			new LuaField("enabled", get_enabled, set_enabled),
			new LuaField("targetCamera", get_targetCamera, set_targetCamera),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.CullingGroup", typeof(CullingGroup), methods, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCullingGroup(IntPtr L)
	{
		// Only a call with no arguments is accepted, so CullingGroup.New() builds an instance
		// while CullingGroup.New(x) raises "invalid arguments".
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CullingGroup obj = new CullingGroup();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CullingGroup.New");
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
	static int get_onStateChanged(IntPtr L)
	{
		// Property access errors split on the kind of value in slot 1: a Lua table means the
		// member does not exist on it, anything else is reported as indexing nil. luaL_error does
		// not return, so the dereference below runs only with a non-null group.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CullingGroup obj = (CullingGroup)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onStateChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onStateChanged on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.onStateChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CullingGroup obj = (CullingGroup)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enabled on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.enabled);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CullingGroup obj = (CullingGroup)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetCamera on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.targetCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onStateChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CullingGroup obj = (CullingGroup)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name onStateChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onStateChanged on a nil value");
			}
		}

		// Accepts either an existing .NET StateChanged delegate or a plain Lua function; anything
		// that is not a Lua function goes through GetNetObject as a delegate.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 obj.onStateChanged = (CullingGroup.StateChanged)LuaScriptMgr.GetNetObject(L, 3, typeof(CullingGroup.StateChanged));
		}
		else
		{
			// A Lua function is wrapped in a C# lambda that captures this Lua state and the
			// LuaFunction, so the callback fires into Lua later, whenever the group's state
			// changes.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.onStateChanged = (CullingGroupEvent param0) =>
			{
				// BeginPCall returns the stack top that PCall and EndPCall use to find the call
				// frame and restore the stack; the event is pushed as the single argument, hence
				// the 1 passed to PCall.
				int top = func.BeginPCall();
				LuaScriptMgr.PushValue(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}
		
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enabled(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CullingGroup obj = (CullingGroup)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name enabled");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index enabled on a nil value");
			}
		}

		// The new value is taken from slot 3; slot 1 is the group itself.
		obj.enabled = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CullingGroup obj = (CullingGroup)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetCamera on a nil value");
			}
		}

		// GetUnityObject converts slot 3 to a Camera before it is assigned.
		obj.targetCamera = (Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The type name is passed so a wrong or missing self can be reported by name.
		CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
        obj.Dispose();
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoundingSpheres(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
		// The Lua array is converted into a fresh BoundingSphere[] before it is handed to the
		// group.
		BoundingSphere[] arg0 = LuaScriptMgr.GetArrayObject<BoundingSphere>(L, 2);
		obj.SetBoundingSpheres(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoundingSphereCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
		// The Lua number is cast to int, which truncates toward zero: 3.9 becomes 3 and -1.5
		// becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetBoundingSphereCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EraseSwapBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EraseSwapBack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QueryIndices(IntPtr L)
	{
		// Overloads are chosen by argument count alone, with self counted: 4 selects
		// QueryIndices(int, int[], int) and 5 selects QueryIndices(bool, int, int[], int). Any
		// other count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 4)
		{
			CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			// The int result from the group is the single value pushed back to Lua.
			int o = obj.QueryIndices(arg0,arg1,arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int[] arg2 = LuaScriptMgr.GetArrayNumber<int>(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			int o = obj.QueryIndices(arg0,arg1,arg2,arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CullingGroup.QueryIndices");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsVisible(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDistance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int distance band index is returned to Lua as a number.
		int o = obj.GetDistance(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBoundingDistances(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
		// The Lua array of numbers is converted to float[] before the call.
		float[] arg0 = LuaScriptMgr.GetArrayNumber<float>(L, 2);
		obj.SetBoundingDistances(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetDistanceReferencePoint(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both overloads take two values, so the choice rests on the type of slot 2: a Transform
		// is tried first, then a Lua table, which is read as a Vector3. Any other type or count
		// raises an error.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CullingGroup), typeof(Transform)))
		{
			CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
			Transform arg0 = (Transform)LuaScriptMgr.GetLuaObject(L, 2);
			obj.SetDistanceReferencePoint(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CullingGroup), typeof(LuaTable)))
		{
			CullingGroup obj = (CullingGroup)LuaScriptMgr.GetNetObjectSelf(L, 1, "CullingGroup");
			Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
			obj.SetDistanceReferencePoint(arg0);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CullingGroup.SetDistanceReferencePoint");
		}

		return 0;
	}
}
