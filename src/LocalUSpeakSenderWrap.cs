/*
 * Exposes the LocalUSpeakSender MonoBehaviour to Lua as "LocalUSpeakSender", with methods,
 * read/write fields and an __eq metamethod. Field getters take the object from stack slot 1.
 * Setters find the new value at slot 3, after the object and the member name. Method callbacks
 * read self at slot 1 and their arguments from slot 2 on. Four fields (localFileName,
 * romoteFileName, role_id, clone) are static in C#, so their accessors ignore slot 1 and all
 * instances share one value. Instances must come from the C# side, because New only raises an
 * error.
 */
using System;
using UnityEngine;
using LuaInterface;

public class LocalUSpeakSenderWrap
{
	public LocalUSpeakSenderWrap() {}
	static Type classType = typeof(LocalUSpeakSender);

	public static void Register(IntPtr L)
	{
		// The "__eq" entry routes Lua's == on these objects to Lua_Eq.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("USpeakOnSerializeAudio", USpeakOnSerializeAudio),
			new LuaMethod("yeildUpLoad", yeildUpLoad),
			new LuaMethod("downloadAndSpeak", downloadAndSpeak),
			new LuaMethod("stopSpeaks", stopSpeaks),
			new LuaMethod("stopAllSpeaks", stopAllSpeaks),
			new LuaMethod("getVoiceTime", getVoiceTime),
			new LuaMethod("USpeakInitializeSettings", USpeakInitializeSettings),
			new LuaMethod("New", _CreateLocalUSpeakSender),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Every field here has both a getter and a setter, so Lua can overwrite all ten, including
		// the static ones.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IsSend", get_IsSend, set_IsSend),
			new LuaField("IsYeildSend", get_IsYeildSend, set_IsYeildSend),
			new LuaField("yeild_date", get_yeild_date, set_yeild_date),
			new LuaField("localFileName", get_localFileName, set_localFileName),
			new LuaField("romoteFileName", get_romoteFileName, set_romoteFileName),
			new LuaField("fileTime", get_fileTime, set_fileTime),
			new LuaField("role_id", get_role_id, set_role_id),
			new LuaField("uspeak", get_uspeak, set_uspeak),
			new LuaField("clone", get_clone, set_clone),
			new LuaField("makePersistent", get_makePersistent, set_makePersistent),
		};

		// MonoBehaviour is given as the base type here, whereas LocalStore is registered with
		// object.
		LuaScriptMgr.RegisterLib(L, "LocalUSpeakSender", typeof(LocalUSpeakSender), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLocalUSpeakSender(IntPtr L)
	{
		// Any Lua call to LocalUSpeakSender.New ends here with a Lua error.
		LuaDLL.luaL_error(L, "LocalUSpeakSender class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSend(IntPtr L)
	{
		// GetLuaObject resolves slot 1 to its C# object. The direct cast means that an object of
		// another type throws InvalidCastException instead of reaching the null branch.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		// A null object produces one of two messages. A Lua table at slot 1 is reported as a
		// missing member, and anything else as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSend on a nil value");
			}
		}

		// Pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.IsSend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsYeildSend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsYeildSend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsYeildSend on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsYeildSend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_yeild_date(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name yeild_date");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index yeild_date on a nil value");
			}
		}

		// The byte[] goes out through PushArray, and the setter reads it back with
		// GetArrayNumber<byte>, so both directions treat it as an array of numbers.
		LuaScriptMgr.PushArray(L, obj.yeild_date);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_localFileName(IntPtr L)
	{
		// This is a static field, so slot 1 is never read and no null check is made.
		LuaScriptMgr.Push(L, LocalUSpeakSender.localFileName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_romoteFileName(IntPtr L)
	{
		// Static, like localFileName: every instance reads the same value.
		LuaScriptMgr.Push(L, LocalUSpeakSender.romoteFileName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fileTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fileTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fileTime on a nil value");
			}
		}

		// The float field reaches Lua as a number.
		LuaScriptMgr.Push(L, obj.fileTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_role_id(IntPtr L)
	{
		// Static field: the object at slot 1 plays no part.
		LuaScriptMgr.Push(L, LocalUSpeakSender.role_id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uspeak(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uspeak");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uspeak on a nil value");
			}
		}

		// Pushes the USpeaker component reference held by this instance.
		LuaScriptMgr.Push(L, obj.uspeak);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clone(IntPtr L)
	{
		// Static GameObject shared by every LocalUSpeakSender.
		LuaScriptMgr.Push(L, LocalUSpeakSender.clone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_makePersistent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name makePersistent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index makePersistent on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.makePersistent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSend on a nil value");
			}
		}

		// Slot 3 holds the assigned value, because slots 1 and 2 are the object and the member
		// name.
		obj.IsSend = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsYeildSend(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsYeildSend");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsYeildSend on a nil value");
			}
		}

		obj.IsYeildSend = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_yeild_date(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name yeild_date");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index yeild_date on a nil value");
			}
		}

		// The Lua array is converted into a byte[] that replaces the field.
		obj.yeild_date = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_localFileName(IntPtr L)
	{
		// Static setter: assigning through any instance changes the value seen by all of them.
		LocalUSpeakSender.localFileName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_romoteFileName(IntPtr L)
	{
		LocalUSpeakSender.romoteFileName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fileTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fileTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fileTime on a nil value");
			}
		}

		// Narrowed from the Lua double to float, so digits beyond about seven significant places
		// are lost.
		obj.fileTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_role_id(IntPtr L)
	{
		// Static setter: the role_id is shared across all instances.
		LocalUSpeakSender.role_id = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uspeak(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uspeak");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uspeak on a nil value");
			}
		}

		// GetUnityObject reads slot 3 as a USpeaker component before it is stored.
		obj.uspeak = (USpeaker)LuaScriptMgr.GetUnityObject(L, 3, typeof(USpeaker));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_clone(IntPtr L)
	{
		// Replaces the shared static GameObject. No instance is looked up, so slot 1 is ignored.
		LocalUSpeakSender.clone = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_makePersistent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name makePersistent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index makePersistent on a nil value");
			}
		}

		// Slot 3 is read as a Lua boolean.
		obj.makePersistent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int USpeakOnSerializeAudio(IntPtr L)
	{
		// Expects two slots: the sender at 1 (colon syntax) and the audio bytes at 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUSpeakSender obj = (LocalUSpeakSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LocalUSpeakSender");
		// The Lua array becomes a byte[] before it is handed to USpeakOnSerializeAudio.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		obj.USpeakOnSerializeAudio(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int yeildUpLoad(IntPtr L)
	{
		// Only self is expected. Nothing is pushed back, so the Lua call yields no values.
		LuaScriptMgr.CheckArgsCount(L, 1);
		LocalUSpeakSender obj = (LocalUSpeakSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LocalUSpeakSender");
		obj.yeildUpLoad();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int downloadAndSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUSpeakSender obj = (LocalUSpeakSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LocalUSpeakSender");
		// The string at slot 2 is passed unchanged to downloadAndSpeak.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.downloadAndSpeak(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int stopSpeaks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes self only and returns no values to Lua.
		LocalUSpeakSender obj = (LocalUSpeakSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LocalUSpeakSender");
		obj.stopSpeaks();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int stopAllSpeaks(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes self only and returns no values to Lua.
		LocalUSpeakSender obj = (LocalUSpeakSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LocalUSpeakSender");
		obj.stopAllSpeaks();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int getVoiceTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUSpeakSender obj = (LocalUSpeakSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LocalUSpeakSender");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The float result is pushed as the single Lua return value.
		float o = obj.getVoiceTime(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int USpeakInitializeSettings(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		LocalUSpeakSender obj = (LocalUSpeakSender)LuaScriptMgr.GetUnityObjectSelf(L, 1, "LocalUSpeakSender");
		// Truncated toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.USpeakInitializeSettings(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Each side is converted with "as", so an operand that is not a UnityEngine.Object becomes
		// null.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses Unity's overloaded == for UnityEngine.Object, so a destroyed sender compared
		// with nil yields true.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
