/*
 * Exposes MoveData to Lua as the library "MoveData", with a parameterless New, GetClassType and
 * seven properties. Three of the properties are read-only values pushed as literal numbers. The
 * other four read and write instance members through getter and setter pairs. Those getters and
 * setters take the instance from stack slot 1 and raise a Lua error naming the member when it is
 * absent; setters take the new value from slot 3 and cast numbers to the member's C# type.
 */
using System;
using LuaInterface;

public class MoveDataWrap
{
	private static System.Type classType = typeof(MoveData);

	public static void Register(System.IntPtr L)
	{

		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateMoveData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("MOVE_TYPE_NPCTALK", get_MOVE_TYPE_NPCTALK, null),
			new LuaField("MOVE_TYPE_PICKITEM", get_MOVE_TYPE_PICKITEM, null),
			new LuaField("MOVE_TYPE_ATTACK_MONSTER", get_MOVE_TYPE_ATTACK_MONSTER, null),
			new LuaField("param", get_param, set_param),
			new LuaField("Type", get_Type, set_Type),
			new LuaField("ObjId", get_ObjId, set_ObjId),
			new LuaField("TmpId", get_TmpId, set_TmpId),
		};

		// Passes System.Object as the base type, where the MoveAction wrapper names a wrapped
		// parent class.
		LuaScriptMgr.RegisterLib(L, "MoveData", typeof(MoveData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMoveData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument at all, for example MoveData.New(1), skips this branch and reaches the
		// error.
		if (count == 0)
		{
			MoveData obj = new MoveData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: MoveData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOVE_TYPE_NPCTALK(IntPtr L)
	{
		// Pushes the literal 1 rather than reading MoveData, so this getter needs no instance and
		// its value is fixed in this wrapper.
		LuaScriptMgr.Push(L, 1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOVE_TYPE_PICKITEM(IntPtr L)
	{
		// Same pattern with the literal 2.
		LuaScriptMgr.Push(L, 2);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MOVE_TYPE_ATTACK_MONSTER(IntPtr L)
	{
		// Same pattern with the literal 3.
		LuaScriptMgr.Push(L, 3);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_param(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name param");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index param on a nil value");
			}
		}

		// param goes out through PushVarObject, which takes any object, while the number members
		// use the typed Push overloads.
		LuaScriptMgr.PushVarObject(L, obj.param);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObjId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ObjId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TmpId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TmpId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TmpId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TmpId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_param(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name param");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index param on a nil value");
			}
		}

		// GetVarObject takes whatever Lua passes at slot 3 and stores it in param without a type
		// check in this method.
		obj.param = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// The cast truncates toward zero, so setting Type to 2.7 from Lua stores 2.
		obj.Type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ObjId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjId on a nil value");
			}
		}

		// ObjId is unsigned; a whole non-negative Lua number such as 42 arrives as 42.
		obj.ObjId = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TmpId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MoveData obj = (MoveData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TmpId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TmpId on a nil value");
			}
		}

		// TmpId is cast to int and truncated the same way as Type.
		obj.TmpId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
