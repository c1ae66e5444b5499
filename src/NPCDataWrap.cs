/*
 * Exposes NPCData to Lua as the library "NPCData". It offers a constructor with two overloads
 * chosen by argument count, quest methods that take QuestData objects, parameter lookups by string
 * key, and five properties. Only mLocalData is writable; TempalteID, ObjID, Level and Name have a
 * null setter and are read-only from Lua. Property callbacks take the instance from stack slot 1
 * and raise a Lua error naming the member when it is absent. Method callbacks first check the
 * exact argument count, including the receiver. They then fetch the receiver and typed arguments
 * by stack position, call the NPCData method and push its result when there is one.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class NPCDataWrap
{
	private static System.Type classType = typeof(NPCData);

	public static void Register(System.IntPtr L)
	{

		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddQuest", AddQuest),
			new LuaMethod("RemoveQuest", RemoveQuest),
			new LuaMethod("Notify", Notify),
			new LuaMethod("BeforeDetach", BeforeDetach),
			new LuaMethod("BeforeAttach", BeforeAttach),
			new LuaMethod("GetQuests", GetQuests),
			new LuaMethod("GetIntParam", GetIntParam),
			new LuaMethod("GetStringParam", GetStringParam),
			new LuaMethod("New", _CreateNPCData),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("mLocalData", get_mLocalData, set_mLocalData),
			new LuaField("TempalteID", get_TempalteID, null),
			new LuaField("ObjID", get_ObjID, null),
			new LuaField("Level", get_Level, null),
			new LuaField("Name", get_Name, null),
		};

		LuaScriptMgr.RegisterLib(L, "NPCData", typeof(NPCData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNPCData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The overload is picked only by how many arguments were passed, not by their types.
		// NPCData.New(7) takes this branch, NPCData.New(7, 9, 2, "x") takes the next, and two or
		// three arguments fall through to the error.
		if (count == 1)
		{
			// The Lua number is cast to int, so 7.9 becomes 7.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			NPCData obj = new NPCData(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			// Arguments are read in stack order 1 to 4 and passed in that order to the
			// four-argument constructor; only the second is cast to uint.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			string arg3 = LuaScriptMgr.GetString(L, 4);
			NPCData obj = new NPCData(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: NPCData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mLocalData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NPCData obj = (NPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLocalData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLocalData on a nil value");
			}
		}

		// mLocalData goes out through PushObject, the same call used to return newly built
		// instances.
		LuaScriptMgr.PushObject(L, obj.mLocalData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TempalteID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NPCData obj = (NPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TempalteID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TempalteID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TempalteID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObjID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NPCData obj = (NPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ObjID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Level(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NPCData obj = (NPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Level on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NPCData obj = (NPCData)o;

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

		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mLocalData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NPCData obj = (NPCData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLocalData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLocalData on a nil value");
			}
		}

		// Slot 3 is checked against Dictionary<string, object> by GetNetObject before the cast and
		// assignment.
		obj.mLocalData = (Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<string, object>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddQuest(IntPtr L)
	{
		// Two arguments, the receiver plus one QuestData; RemoveQuest, BeforeDetach and
		// BeforeAttach use the same shape and return nothing.
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		QuestData arg0 = (QuestData)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData));
		obj.AddQuest(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveQuest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		QuestData arg0 = (QuestData)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData));
		obj.RemoveQuest(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		// The first argument arrives as a Lua number and is cast to long, dropping any fraction,
		// for example 12.5 becomes 12.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		QuestData arg1 = (QuestData)LuaScriptMgr.GetNetObject(L, 3, typeof(QuestData));
		bool o = obj.Notify(arg0, arg1);
		// Notify's bool is the single value returned to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeDetach(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		QuestData arg0 = (QuestData)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData));
		obj.BeforeDetach(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeAttach(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		QuestData arg0 = (QuestData)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData));
		obj.BeforeAttach(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQuests(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		List<QuestData> o = obj.GetQuests();
		// The list returned by GetQuests is pushed as one object through PushObject.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIntParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		// The key at slot 2 is passed straight to GetIntParam, and the int it returns is pushed as
		// the only result.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.GetIntParam(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStringParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCData obj = (NPCData)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCData");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Same lookup pattern as GetIntParam, except that the result pushed back is a string.
		string o = obj.GetStringParam(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
