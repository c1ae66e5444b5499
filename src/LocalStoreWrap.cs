/*
 * Exposes the LocalStore class to Lua as a library named "LocalStore". Register builds a method
 * table and a read-only field table and hands both to LuaScriptMgr.RegisterLib. Each callback then
 * reads its arguments from fixed Lua stack slots, calls LocalStore, pushes the result and returns
 * how many values it pushed. Scripts obtain the object through Instance, not New, and pass that
 * object back as the first argument of every Save/Get call.
 */
using System;
using UnityEngine;
using LuaInterface;

public class LocalStoreWrap
{
	public LocalStoreWrap() {}
	static Type classType = typeof(LocalStore);

	public static void Register(IntPtr L)
	{
		// Each Lua-visible name is paired with a static callback below. "New" points at a function
		// that only raises an error, so scripts cannot construct a LocalStore directly.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Instance", Instance),
			new LuaMethod("SaveIntWithKey", SaveIntWithKey),
			new LuaMethod("GetIntForKey", GetIntForKey),
			new LuaMethod("SaveFloatWithKey", SaveFloatWithKey),
			new LuaMethod("GetFloatForKey", GetFloatForKey),
			new LuaMethod("SaveStringWithKey", SaveStringWithKey),
			new LuaMethod("GetStringForKey", GetStringForKey),
			new LuaMethod("New", _CreateLocalStore),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The null setters make these three fields read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BGM", get_BGM, null),
			new LuaField("EFFECT", get_EFFECT, null),
			new LuaField("QUALITY", get_QUALITY, null),
		};

		LuaScriptMgr.RegisterLib(L, "LocalStore", typeof(LocalStore), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLocalStore(IntPtr L)
	{
		// Any Lua call to LocalStore.New ends here with a Lua error.
		LuaDLL.luaL_error(L, "LocalStore class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BGM(IntPtr L)
	{
		// Pushes a constant string rather than anything read from LocalStore.
		LuaScriptMgr.Push(L, "gs_music");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EFFECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, "gs_effect");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QUALITY(IntPtr L)
	{
		LuaScriptMgr.Push(L, "gs_quality");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Instance(IntPtr L)
	{
		// Zero arguments are expected. Colon syntax (LocalStore:Instance()) passes the table as an
		// argument and so fails this count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LocalStore obj = LocalStore.Instance();
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveIntWithKey(IntPtr L)
	{
		// The three slots are 1 for the LocalStore object (so the call needs colon syntax), 2 for
		// the key and 3 for the value. The bool from SaveIntWithKey is the only result returned to
		// Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalStore obj = (LocalStore)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalStore");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Lua numbers arrive as doubles, and this cast truncates toward zero: 3.9 is saved as 3
		// and -2.7 as -2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.SaveIntWithKey(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIntForKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalStore obj = (LocalStore)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalStore");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The third argument is truncated the same way before it reaches GetIntForKey.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.GetIntForKey(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveFloatWithKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalStore obj = (LocalStore)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalStore");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Narrowing the double to float keeps about seven significant digits, so 0.1 arrives as
		// roughly 0.100000001.
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		bool o = obj.SaveFloatWithKey(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFloatForKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalStore obj = (LocalStore)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalStore");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float o = obj.GetFloatForKey(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveStringWithKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalStore obj = (LocalStore)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalStore");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		bool o = obj.SaveStringWithKey(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStringForKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LocalStore obj = (LocalStore)LuaScriptMgr.GetNetObjectSelf(L, 1, "LocalStore");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The second string goes straight to GetStringForKey, and whatever string comes back is
		// pushed to Lua.
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.GetStringForKey(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
