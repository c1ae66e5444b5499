/*
 * Exposes UnityEngine.ParticleSystem.MinMaxCurve to Lua. Register publishes a constructor, a type
 * query and six property getter/setter pairs under the table name
 * UnityEngine.ParticleSystem.MinMaxCurve. Every accessor follows the same path: it fetches the
 * boxed struct from stack slot 1, raises a Lua error if none is there, then reads or changes one
 * member. Because the struct is unboxed into a local copy, each setter must write that copy back
 * into slot 1 with SetValueObject, or the assignment would be lost. Getters leave one result on
 * the stack and setters leave none.
 */
using System;
using LuaInterface;

public class ParticleSystem_MinMaxCurveWrap
{
	/// <summary>
	/// Builds two tables for RegisterLib: the methods array holds the callable functions, and the
	/// fields array pairs each property name with its getter and setter callbacks.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		var methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateParticleSystem_MinMaxCurve),
			new LuaMethod("GetClassType", GetClassType),
		};

		var fields = new LuaField[]
		{
			new LuaField("mode", get_mode, set_mode),
			new LuaField("curveScalar", get_curveScalar, set_curveScalar),
			new LuaField("curveMax", get_curveMax, set_curveMax),
			new LuaField("curveMin", get_curveMin, set_curveMin),
			new LuaField("constantMax", get_constantMax, set_constantMax),
			new LuaField("constantMin", get_constantMin, set_constantMin),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystem.MinMaxCurve", typeof(UnityEngine.ParticleSystem.MinMaxCurve), methods, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateParticleSystem_MinMaxCurve(IntPtr L)
	{
		// Overloads are chosen by argument count alone. Where two overloads share a count,
		// CheckTypes tests the arguments starting at slot 1.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// The one-argument form has no type check. GetNumber's double is narrowed to float, so
			// New(5) builds a curve from the constant 5.
			System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.ParticleSystem.MinMaxCurve obj = new UnityEngine.ParticleSystem.MinMaxCurve(arg0);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Single), typeof(System.Single)))
		{
			// New(1, 2) matches here. This branch is tested before the number/curve branch, and
			// both have count 2, so their order decides which constructor runs.
			System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 2);
			UnityEngine.ParticleSystem.MinMaxCurve obj = new UnityEngine.ParticleSystem.MinMaxCurve(arg0, arg1);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Single), typeof(UnityEngine.AnimationCurve)))
		{
			// New(2, someCurve) reaches this branch: its second slot fails the float test above
			// but passes as an AnimationCurve.
			System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.AnimationCurve arg1 = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.AnimationCurve));
			UnityEngine.ParticleSystem.MinMaxCurve obj = new UnityEngine.ParticleSystem.MinMaxCurve(arg0, arg1);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// The three-argument form makes no CheckTypes call. Slot 1 is read as a number and
			// slots 2 and 3 as curves, with conversion left to GetNumber and GetNetObject.
			System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
			UnityEngine.AnimationCurve arg1 = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.AnimationCurve));
			UnityEngine.AnimationCurve arg2 = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.AnimationCurve));
			UnityEngine.ParticleSystem.MinMaxCurve obj = new UnityEngine.ParticleSystem.MinMaxCurve(arg0, arg1, arg2);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 0)
		{
			// New() with no arguments yields the struct's default value.
			UnityEngine.ParticleSystem.MinMaxCurve obj = new UnityEngine.ParticleSystem.MinMaxCurve();
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		// Any count other than 0 to 3, or a two-argument call matching neither type pair, ends
		// here with a Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: ParticleSystem.MinMaxCurve.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType field so Lua scripts can obtain the System.Type of the
		// wrapped struct.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mode(IntPtr L)
	{
		// Slot 1 holds the receiver. A null result means no .NET object could be obtained for that
		// slot.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// The error text separates two cases: a plain Lua table is reported as lacking the
			// member, and nil or other values are reported as an index on nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mode");
			else
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
		}

		// Unboxing copies the struct, which is harmless for a read. The mode is cast to Enum so
		// that the enum overload of Push is chosen.
		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
        LuaScriptMgr.Push(L, (Enum)obj.mode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curveScalar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curveScalar");
			else
				LuaDLL.luaL_error(L, "attempt to index curveScalar on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
        LuaScriptMgr.Push(L, obj.curveScalar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curveMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curveMax");
			else
				LuaDLL.luaL_error(L, "attempt to index curveMax on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
        // curveMax is an AnimationCurve reference, so it goes through PushObject rather than the
        // value Push used for the float members.
        LuaScriptMgr.PushObject(L, obj.curveMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_curveMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curveMin");
			else
				LuaDLL.luaL_error(L, "attempt to index curveMin on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
        LuaScriptMgr.PushObject(L, obj.curveMin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_constantMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name constantMax");
			else
				LuaDLL.luaL_error(L, "attempt to index constantMax on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
        // Float members are returned through Push as plain Lua numbers.
        LuaScriptMgr.Push(L, obj.constantMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_constantMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name constantMin");
			else
				LuaDLL.luaL_error(L, "attempt to index constantMin on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
        LuaScriptMgr.Push(L, obj.constantMin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mode");
			else
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
		// Every setter takes the new value from slot 3; slot 2 is never read here. GetNetObject's
		// result is cast to ParticleSystemCurveMode.
		obj.mode = (UnityEngine.ParticleSystemCurveMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.ParticleSystemCurveMode));
        // obj is an unboxed copy, so the changed struct has to be stored back into slot 1. Without
        // this line, the new mode would never reach the value Lua holds.
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curveScalar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curveScalar");
			else
				LuaDLL.luaL_error(L, "attempt to index curveScalar on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
		// The number in slot 3 is narrowed from double to float before it is stored in the copy.
		obj.curveScalar = (float)LuaScriptMgr.GetNumber(L, 3);
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curveMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curveMax");
			else
				LuaDLL.luaL_error(L, "attempt to index curveMax on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
		// The curve reference from slot 3 is placed in the local copy, which is then written back
		// just as in the float setters.
		obj.curveMax = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.AnimationCurve));
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_curveMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name curveMin");
			else
				LuaDLL.luaL_error(L, "attempt to index curveMin on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
		obj.curveMin = (UnityEngine.AnimationCurve)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.AnimationCurve));
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_constantMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name constantMax");
			else
				LuaDLL.luaL_error(L, "attempt to index constantMax on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
		obj.constantMax = (float)LuaScriptMgr.GetNumber(L, 3);
        // Same write-back as the other setters. Skipping it would discard the new constantMax.
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_constantMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name constantMin");
			else
				LuaDLL.luaL_error(L, "attempt to index constantMin on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxCurve obj = (UnityEngine.ParticleSystem.MinMaxCurve)o;
		obj.constantMin = (float)LuaScriptMgr.GetNumber(L, 3);
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Type handle returned by GetClassType. It is initialized before GetClassType first reads it,
	/// so its position at the end of the class does not matter.
	/// </summary>
	static Type classType = typeof(UnityEngine.ParticleSystem.MinMaxCurve);
}
