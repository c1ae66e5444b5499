/*
 * Exposes Unity's CircleCollider2D to Lua as UnityEngine.CircleCollider2D, with Collider2D
 * registered as its base type. Register lists a constructor, GetClassType, an __eq metamethod and
 * the radius field. Each callback reads the Lua stack, acts on the component and returns the
 * number of values it pushed.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CircleCollider2DWrap
{
	public CircleCollider2DWrap() { }
	private static System.Type classType = typeof(CircleCollider2D);
	
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
		new LuaMethod("New", _CreateCircleCollider2D),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
		};

		LuaField[] fields = new LuaField[]
		{
		new LuaField("radius", get_radius, set_radius),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.CircleCollider2D", typeof(CircleCollider2D), regs, fields, typeof(Collider2D));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateCircleCollider2D(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		// Only a call with no arguments builds a collider, and any argument leads to the error
		// below.
		if (count == 0)
		{
			CircleCollider2D obj = new CircleCollider2D();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CircleCollider2D.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
    
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_radius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CircleCollider2D o = (CircleCollider2D)obj;
		
		// The object is missing when this is null. A Lua table gets the unknown-member message,
		// and any other value gets the nil-index message.
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name radius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index radius on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.radius);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_radius(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CircleCollider2D o = (CircleCollider2D)obj;
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name radius");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index radius on a nil value");
			}
		}
		
		// Lua numbers arrive as double and are narrowed to float here, so a value like 0.1 is
		// stored as the nearest float.
		o.radius = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Backs Lua's == for these colliders. The as casts turn any value that is not a
	/// UnityEngine.Object into null, and Unity's overloaded == then compares the two. For example,
	/// two arguments that are both plain Lua numbers both become null and compare true.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object lhs = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object rhs = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool result = (lhs == rhs);
		LuaScriptMgr.Push(L, result);
		return 1;
	}
}
