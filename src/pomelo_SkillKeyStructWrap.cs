/*
 * Exposes pomelo.SkillKeyStruct to Lua scripts. Register hands RegisterLib a method table (New,
 * GetClassType) and seven field entries, each pairing a getter with a setter. Every accessor is a
 * static Lua callback that resolves the target object from stack slot 1 and raises a Lua error if
 * that yields null. A getter then pushes the field and returns one result; a setter stores the
 * value from slot 3 and returns none. icon and name are read as strings, and the other five fields
 * are read as Lua numbers and cast to int.
 */
using LuaInterface;

public class pomelo_SkillKeyStructWrap
{
	public pomelo_SkillKeyStructWrap() {}
	
	/// <summary>
	/// Cached Type that GetClassType pushes; the static initializer computes it once, not on every
	/// call.
	/// </summary>
	static System.Type classType = typeof(pomelo.SkillKeyStruct);

	/// <summary>
	/// Builds both tables and passes them to RegisterLib under the Lua-visible name. A new field
	/// needs a getter, a setter and one LuaField entry here.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _Createpomelo_SkillKeyStruct),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("keyPos", get_keyPos, set_keyPos),
			new LuaField("baseSkillId", get_baseSkillId, set_baseSkillId),
			new LuaField("advancedSkillId", get_advancedSkillId, set_advancedSkillId),
			new LuaField("icon", get_icon, set_icon),
			new LuaField("flag", get_flag, set_flag),
			new LuaField("unlockLevel", get_unlockLevel, set_unlockLevel),
			new LuaField("name", get_name, set_name),
		};

		LuaScriptMgr.RegisterLib(L, "pomelo.SkillKeyStruct", typeof(pomelo.SkillKeyStruct), regs, fields, typeof(object));
	}
	
	/// <summary>
	/// MonoPInvokeCallback lets this static method serve as a native callback under ahead-of-time
	/// compilation. A LuaCSFunction returns how many values it pushed onto the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createpomelo_SkillKeyStruct(System.IntPtr L)
	{
		// lua_gettop counts the arguments passed from Lua. New() gives 0 and builds an instance,
		// while New(x) gives 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			pomelo.SkillKeyStruct obj = new pomelo.SkillKeyStruct();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// In the Lua C API luaL_error does not return normally; the return 0 below keeps the C#
		// method well-formed.
		LuaDLL.luaL_error(L, "invalid arguments to method: pomelo.SkillKeyStruct.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_keyPos(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed. GetLuaObject maps it to the C# instance or null,
		// and a non-null object of another type makes this cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		// A null result is split by the Lua type of slot 1. A plain table gets the unknown-member
		// message, and anything else, such as nil, gets the nil-index message.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name keyPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index keyPos on a nil value");
			}
		}

		// Pushes exactly one value, matching the returned count of 1.
		LuaScriptMgr.Push(L, obj.keyPos);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_baseSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name baseSkillId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index baseSkillId on a nil value");
			}
		}

		// Same lookup and error split as get_keyPos; only the field and message text differ.
		LuaScriptMgr.Push(L, obj.baseSkillId);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_advancedSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name advancedSkillId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index advancedSkillId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.advancedSkillId);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		// icon is one of the two string fields; set_icon writes it with GetString rather than
		// GetNumber.
		LuaScriptMgr.Push(L, obj.icon);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_flag(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name flag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index flag on a nil value");
			}
		}

		// Pushes flag as stored; any int cast happens only in set_flag.
		LuaScriptMgr.Push(L, obj.flag);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_unlockLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name unlockLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index unlockLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.unlockLevel);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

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

		// The doubled word in the messages above comes from the member itself being called name.
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_keyPos(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name keyPos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index keyPos on a nil value");
			}
		}

		// The new value comes from slot 3, and slot 2 is never read here. The int cast drops any
		// fraction, so assigning 4.8 from Lua stores 4 and -4.8 stores -4.
		obj.keyPos = (int)LuaScriptMgr.GetNumber(L, 3);
		// An assignment leaves nothing on the stack, hence 0 results.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_baseSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name baseSkillId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index baseSkillId on a nil value");
			}
		}

		// Same slot-3 read and truncating int cast as set_keyPos.
		obj.baseSkillId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_advancedSkillId(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name advancedSkillId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index advancedSkillId on a nil value");
			}
		}

		obj.advancedSkillId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_icon(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name icon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index icon on a nil value");
			}
		}

		// icon is taken from slot 3 as a string, with no numeric cast.
		obj.icon = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_flag(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name flag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index flag on a nil value");
			}
		}

		// flag is truncated the same way, so 2.9 stores 2.
		obj.flag = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_unlockLevel(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name unlockLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index unlockLevel on a nil value");
			}
		}

		// unlockLevel follows the same truncation: assigning 10.5 stores 10.
		obj.unlockLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		pomelo.SkillKeyStruct obj = (pomelo.SkillKeyStruct)o;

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

		// name is the second string field and, like icon, is stored through GetString.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
}
