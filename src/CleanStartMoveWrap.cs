/*
 * Exposes CleanStartMove to Lua scripts through LuaInterface. Register installs a constructor, a
 * type accessor and nine get/set field pairs under the Lua name "CleanStartMove". Each callback
 * reads its arguments off the stack of the Lua state L and returns how many values it pushed back.
 * Getters and setters share one pattern: resolve the object at stack slot 1, raise a Lua error
 * when it resolves to null, then read or write a single member.
 */
using System;
using LuaInterface;

public class CleanStartMoveWrap
{
	/// <summary>
	/// Nothing is stored per instance; every member used by Lua is static and passed as a callback.
	/// </summary>
	public CleanStartMoveWrap() {}

	/// <summary>
	/// Cached Type that GetClassType pushes, so the callback does not evaluate typeof on each call.
	/// </summary>
	static Type classType = typeof(CleanStartMove);

	/// <summary>
	/// Builds the method and field tables and hands them, with the Lua state L, to
	/// LuaScriptMgr.RegisterLib so scripts can call CleanStartMove.New and index the fields.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Functions reached on the CleanStartMove table itself: New builds a wrapper around an
		// existing StartMove and GetClassType returns the Type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCleanStartMove),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry maps the string a script indexes with to the getter and setter below;
		// renaming a string changes the script-side name without touching the C# member.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("SpeedSEC", get_SpeedSEC, set_SpeedSEC),
			new LuaField("SpeedAdd", get_SpeedAdd, set_SpeedAdd),
			new LuaField("SpeedAcc", get_SpeedAcc, set_SpeedAcc),
			new LuaField("ZSpeedSEC", get_ZSpeedSEC, set_ZSpeedSEC),
			new LuaField("ZLimit", get_ZLimit, set_ZLimit),
			new LuaField("KeepTimeMS", get_KeepTimeMS, set_KeepTimeMS),
			new LuaField("ArgsFactor", get_ArgsFactor, set_ArgsFactor),
			new LuaField("Direction", get_Direction, set_Direction),
			new LuaField("RotateSpeedSEC", get_RotateSpeedSEC, set_RotateSpeedSEC),
		};

		// Registers under the global name CleanStartMove, with typeof(object) passed as the base
		// type.
		LuaScriptMgr.RegisterLib(L, "CleanStartMove", typeof(CleanStartMove), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCleanStartMove(IntPtr L)
	{
		// lua_gettop returns how many arguments the script passed to New.
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form is accepted: CleanStartMove.New(sm) has count 1 and yields
		// one object, while New() or New(a, b) falls to the error branch.
		if (count == 1)
		{
			// GetNetObject converts stack slot 1 to a CommonAI.Zone.StartMove, which the
			// CleanStartMove constructor then receives.
			CommonAI.Zone.StartMove obj = (CommonAI.Zone.StartMove)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonAI.Zone.StartMove));
			CleanStartMove o = new CleanStartMove(obj);
			LuaScriptMgr.PushObject(L, o);
			// Returning 1 tells Lua that one result, the new object, is on the stack.
			return 1;
		}
		else
		{
			// Any other argument count raises a Lua error carrying this message.
			LuaDLL.luaL_error(L, "invalid arguments to method: CleanStartMove.New");
		}

		// Zero results, since nothing was pushed on this path.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Reading obj.SpeedSEC in Lua arrives here with obj at stack slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedSEC(IntPtr L)
	{
		// GetLuaObject maps slot 1 to the C# object behind it; the result is null when slot 1 does
		// not resolve to one.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		// A null target is reported as a Lua error instead of reading the member.
		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// When slot 1 is a plain Lua table the name is reported as unknown on it; anything
			// else, such as nil, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpeedSEC");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpeedSEC on a nil value");
			}
		}

		// Pushes the current value as the getter's one result.
		LuaScriptMgr.Push(L, v.SpeedSEC);
		return 1;
	}

	/// <summary>
	/// Same null check as get_SpeedSEC, reading SpeedAdd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpeedAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpeedAdd on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.SpeedAdd);
		return 1;
	}

	/// <summary>
	/// Same pattern, reading SpeedAcc.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SpeedAcc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpeedAcc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpeedAcc on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.SpeedAcc);
		return 1;
	}

	/// <summary>
	/// Same pattern, reading ZSpeedSEC.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZSpeedSEC(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZSpeedSEC");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZSpeedSEC on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.ZSpeedSEC);
		return 1;
	}

	/// <summary>
	/// Same pattern, reading ZLimit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZLimit on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.ZLimit);
		return 1;
	}

	/// <summary>
	/// Same pattern, reading KeepTimeMS.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KeepTimeMS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KeepTimeMS");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KeepTimeMS on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.KeepTimeMS);
		return 1;
	}

	/// <summary>
	/// Same pattern, reading ArgsFactor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ArgsFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ArgsFactor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ArgsFactor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.ArgsFactor);
		return 1;
	}

	/// <summary>
	/// Same pattern, reading Direction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Direction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Direction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Direction on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.Direction);
		return 1;
	}

	/// <summary>
	/// Same pattern, reading RotateSpeedSEC.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RotateSpeedSEC(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RotateSpeedSEC");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RotateSpeedSEC on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.RotateSpeedSEC);
		return 1;
	}

	/// <summary>
	/// Assigning obj.SpeedSEC = x in Lua arrives here with obj at slot 1 and the new value at slot
	/// 3; the setter returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpeedSEC(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		// The null check and messages match the getters, so a bad target fails the same way on
		// read and write.
		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpeedSEC");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpeedSEC on a nil value");
			}
		}

		// GetNumber returns the Lua number as a double, narrowed here to float; 2.5 is stored as
		// 2.5f.
		v.SpeedSEC = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern as set_SpeedSEC, writing SpeedAdd as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpeedAdd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpeedAdd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpeedAdd on a nil value");
			}
		}

		v.SpeedAdd = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern, writing SpeedAcc as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SpeedAcc(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SpeedAcc");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SpeedAcc on a nil value");
			}
		}

		v.SpeedAcc = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern, writing ZSpeedSEC as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ZSpeedSEC(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZSpeedSEC");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZSpeedSEC on a nil value");
			}
		}

		v.ZSpeedSEC = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern, writing ZLimit as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ZLimit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZLimit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZLimit on a nil value");
			}
		}

		v.ZLimit = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern, but the target is written as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_KeepTimeMS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KeepTimeMS");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KeepTimeMS on a nil value");
			}
		}

		// The double-to-int cast truncates toward zero, so 1500.9 stores 1500 and -2.7 stores -2.
		v.KeepTimeMS = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern, writing ArgsFactor as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ArgsFactor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ArgsFactor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ArgsFactor on a nil value");
			}
		}

		v.ArgsFactor = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern, writing Direction as float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Direction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Direction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Direction on a nil value");
			}
		}

		v.Direction = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same pattern, writing RotateSpeedSEC as float; slot 2 is not read by any setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RotateSpeedSEC(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanStartMove v = (CleanStartMove)o;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RotateSpeedSEC");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RotateSpeedSEC on a nil value");
			}
		}

		v.RotateSpeedSEC = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
