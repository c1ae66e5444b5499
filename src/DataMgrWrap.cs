/*
 * Exposes the DataMgr class to Lua scripts through the LuaInterface binding layer. Register builds
 * a table of callable functions and a table of property accessors and hands both to
 * LuaScriptMgr.RegisterLib under the Lua name "DataMgr". Each callback reads its arguments from
 * the Lua stack at L, converts them to CLR values, calls the matching DataMgr member and pushes
 * any result back. Its int return value is the number of values it left on the stack. The instance
 * accessors take the target object from stack slot 1 and raise a Lua error when it cannot be
 * resolved.
 */
using System;
using LuaInterface;

public class DataMgrWrap
{
	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible function name to its callback; Lua code creates objects through
		// "New", which is backed by _CreateDataMgr rather than a constructor name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitNetWork", InitNetWork),
			new LuaMethod("Update", Update),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateDataMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Getter and setter pairs for Lua field access; only PetAutoSettingData has a setter, and
		// every other entry passes null in the setter slot.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Instance", get_Instance, null),
			new LuaField("AccountData", get_AccountData, null),
			new LuaField("LoginData", get_LoginData, null),
			new LuaField("UserData", get_UserData, null),
			new LuaField("QuestManager", get_QuestManager, null),
			new LuaField("RegionManager", get_RegionManager, null),
			new LuaField("NPCManager", get_NPCManager, null),
			new LuaField("FlagPushData", get_FlagPushData, null),
			new LuaField("TeamData", get_TeamData, null),
			new LuaField("MessageData", get_MessageData, null),
			new LuaField("AutoSettingData", get_AutoSettingData, null),
			new LuaField("PetAutoSettingData", get_PetAutoSettingData, set_PetAutoSettingData),
		};

		// Publishes both tables under the name "DataMgr" with typeof(object) given as the parent
		// type, so this must run before any Lua script refers to DataMgr.
		LuaScriptMgr.RegisterLib(L, "DataMgr", typeof(DataMgr), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDataMgr(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed, so New accepts only an empty call;
		// DataMgr.New(1), for example, sees a count of 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			DataMgr obj = new DataMgr();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// luaL_error raises a Lua error and does not return normally, so the return below only
		// satisfies the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: DataMgr.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type from the static field below, so every call yields the same Type
		// object.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	static Type classType = typeof(DataMgr);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Instance is static on DataMgr, so no self argument is read from the stack.
		LuaScriptMgr.PushObject(L, DataMgr.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AccountData(IntPtr L)
	{
		// Slot 1 holds the object being indexed; GetLuaObject maps it back to its CLR object, and
		// anything other than a DataMgr makes the cast throw.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		// A null here separates two Lua-side mistakes: indexing a plain table that lacks this
		// member, or indexing nil. Because luaL_error does not return, the push below runs only
		// when obj is non-null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AccountData");
			else
				LuaDLL.luaL_error(L, "attempt to index AccountData on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.AccountData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginData(IntPtr L)
	{
		// Same lookup and error handling as get_AccountData, for LoginData.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LoginData");
			else
				LuaDLL.luaL_error(L, "attempt to index LoginData on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.LoginData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UserData");
			else
				LuaDLL.luaL_error(L, "attempt to index UserData on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.UserData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QuestManager(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name QuestManager");
			else
				LuaDLL.luaL_error(L, "attempt to index QuestManager on a nil value");
		}


		// Same pattern again; each getter differs only in the member pushed and the name in its
		// messages.
		LuaScriptMgr.PushObject(L, obj.QuestManager);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RegionManager(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name RegionManager");
			else
				LuaDLL.luaL_error(L, "attempt to index RegionManager on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.RegionManager);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NPCManager(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NPCManager");
			else
				LuaDLL.luaL_error(L, "attempt to index NPCManager on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.NPCManager);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FlagPushData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FlagPushData");
			else
				LuaDLL.luaL_error(L, "attempt to index FlagPushData on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.FlagPushData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TeamData");
			else
				LuaDLL.luaL_error(L, "attempt to index TeamData on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.TeamData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MessageData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name MessageData");
			else
				LuaDLL.luaL_error(L, "attempt to index MessageData on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.MessageData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoSettingData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name AutoSettingData");
			else
				LuaDLL.luaL_error(L, "attempt to index AutoSettingData on a nil value");
		}


		// AutoSettingData is read-only from Lua, while PetAutoSettingData below can also be
		// assigned.
		LuaScriptMgr.PushObject(L, obj.AutoSettingData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetAutoSettingData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PetAutoSettingData");
			else
				LuaDLL.luaL_error(L, "attempt to index PetAutoSettingData on a nil value");
		}


		LuaScriptMgr.PushObject(L, obj.PetAutoSettingData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PetAutoSettingData(IntPtr L)
	{
		// The setter resolves its target from slot 1 exactly as the getters do, with the same two
		// error messages.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		DataMgr obj = (DataMgr)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PetAutoSettingData");
			else
				LuaDLL.luaL_error(L, "attempt to index PetAutoSettingData on a nil value");
		}

		// The new value is read from slot 3 and slot 2 is not used here; GetNetObject converts it
		// to an AutoSettingData. Nothing is pushed, so the callback returns 0.
		obj.PetAutoSettingData = (AutoSettingData)LuaScriptMgr.GetNetObject(L, 3, typeof(AutoSettingData));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitNetWork(IntPtr L)
	{
		// Exactly one argument, the DataMgr itself, is expected, so Lua must call this with colon
		// syntax, as in mgr:InitNetWork().
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf checks slot 1 against the type name given, which it uses in its error
		// message.
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		obj.InitNetWork();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		// Lua numbers arrive as double and are narrowed to float here, so very small differences
		// in the delta value can be lost.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Takes two arguments: the DataMgr in slot 1 and a boolean flag in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		DataMgr obj = (DataMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "DataMgr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
