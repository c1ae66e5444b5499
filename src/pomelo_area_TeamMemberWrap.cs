/*
 * Exposes pomelo.area.TeamMember to Lua scripts. Register passes RegisterLib a method table (New,
 * GetClassType) and seven field entries, each pairing a getter with a setter. Every accessor
 * resolves the object from stack slot 1 and raises a Lua error when that yields null. A getter
 * pushes one value and returns 1; a setter reads slot 3 and returns 0. id and name are stored as
 * strings, while pro, level, isLeader, status and areaId are read as Lua numbers and cast to int.
 */
using LuaInterface;

public class pomelo_area_TeamMemberWrap
{
	public pomelo_area_TeamMemberWrap() {}
	
	/// <summary>
	/// Cached Type returned by GetClassType, computed once by the static initializer.
	/// </summary>
	static System.Type classType = typeof(pomelo.area.TeamMember);

	/// <summary>
	/// Each LuaField joins a getter and setter under the Lua key named in its first argument. Any
	/// member added to the type needs both callbacks and one entry here to be visible from Lua.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _Createpomelo_area_TeamMember),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("pro", get_pro, set_pro),
			new LuaField("name", get_name, set_name),
			new LuaField("level", get_level, set_level),
			new LuaField("isLeader", get_isLeader, set_isLeader),
			new LuaField("status", get_status, set_status),
			new LuaField("areaId", get_areaId, set_areaId),
		};

		LuaScriptMgr.RegisterLib(L, "pomelo.area.TeamMember", typeof(pomelo.area.TeamMember), regs, fields, typeof(object));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createpomelo_area_TeamMember(System.IntPtr L)
	{
		// New accepts no arguments. A count of 0 pushes a fresh TeamMember, and any other count
		// reaches the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			pomelo.area.TeamMember obj = new pomelo.area.TeamMember();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// luaL_error does not return normally in the Lua C API; the return 0 satisfies the C#
		// compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: pomelo.area.TeamMember.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(System.IntPtr L)
	{
		// Slot 1 is the indexed object. A null from GetLuaObject goes to the error branch, and an
		// object of some other type makes this cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		// A plain Lua table in slot 1 reports an unknown member, and any other type reports
		// indexing a nil value.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
			}
		}

		// One value is pushed, so the method returns 1.
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pro(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pro on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.pro);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		// name uses the same null check; the doubled word in its messages is the member name
		// itself.
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index level on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.level);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isLeader(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isLeader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isLeader on a nil value");
			}
		}

		// isLeader is pushed as stored, so Lua sees whatever set_isLeader last wrote through its
		// int cast.
		LuaScriptMgr.Push(L, obj.isLeader);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_status(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name status");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index status on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.status);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_areaId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaId on a nil value");
			}
		}

		// Last getter; the same null handling applies as in get_id.
		LuaScriptMgr.Push(L, obj.areaId);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
			}
		}

		// id is read from slot 3 as a string, unlike most setters here, which take numbers. Slot 2
		// is never read.
		obj.id = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pro(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pro on a nil value");
			}
		}

		// The int cast truncates, so assigning 3.7 stores 3 and -3.7 stores -3.
		obj.pro = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		// name is the other string field and, like id, uses GetString.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index level on a nil value");
			}
		}

		// level is truncated like pro: 12.9 stores 12.
		obj.level = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isLeader(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isLeader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isLeader on a nil value");
			}
		}

		// isLeader goes through the same int cast as the numeric fields, so it is written from a
		// Lua number: 1 stores 1 and 0.9 stores 0.
		obj.isLeader = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_status(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name status");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index status on a nil value");
			}
		}

		// status follows the same slot-3 read and truncating cast.
		obj.status = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_areaId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.area.TeamMember obj = (pomelo.area.TeamMember)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name areaId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index areaId on a nil value");
			}
		}

		// areaId is the last setter and uses the same truncating cast, so 7.2 stores 7.
		obj.areaId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
