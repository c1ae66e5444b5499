/*
 * Exposes CommonLang.HashMap<string, string> to Lua scripts. Register builds a table of name and
 * callback pairs and hands it to LuaScriptMgr.RegisterLib under the global name
 * CommonLangHashMapstringstring, with Dictionary<string, string> named as the parent type. Each
 * callback follows the Lua C function contract: it reads its arguments from the stack behind L,
 * calls the matching HashMap member, pushes any result, and returns how many values it pushed.
 * Instance methods expect the map itself as argument 1, so Lua calls them with colon syntax, for
 * example map:Get(k).
 */
using System;
using LuaInterface;

public class CommonLangHashMapstringstringWrap
{
	public CommonLangHashMapstringstringWrap()
	{
	}

	/// <summary>
	/// Cached once per class load and pushed back to Lua by GetClassType.
	/// </summary>
	static Type classType = typeof(CommonLang.HashMap<string, string>);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("Get", Get),
			new LuaMethod("Put", Put),
			new LuaMethod("TryAdd", TryAdd),
			new LuaMethod("RemoveByKey", RemoveByKey),
			new LuaMethod("PutAll", PutAll),
			new LuaMethod("New", _CreateCommonLangHashMapstringstring),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
		};

		// Scripts can only reach these names after this runs on their Lua state; the empty fields
		// array means no properties are bound, only the methods listed above.
		LuaScriptMgr.RegisterLib(L, "CommonLangHashMapstringstring", typeof(CommonLang.HashMap<string, string>), regs, fields, typeof(System.Collections.Generic.Dictionary<string, string>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonLangHashMapstringstring(IntPtr L)
	{
		// lua_gettop gives the number of arguments Lua passed, which picks the constructor
		// overload below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonLang.HashMap<string, string> obj = new CommonLang.HashMap<string, string>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IDictionary<string,string>)))
		{
			// One-argument calls are tried as IDictionary first, then IEqualityComparer, then
			// Int32; the first CheckTypes that passes wins, so reordering these branches changes
			// which constructor a given argument reaches.
			System.Collections.Generic.IDictionary<string,string> m = (System.Collections.Generic.IDictionary<string,string>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IDictionary<string,string>));
			CommonLang.HashMap<string, string> obj = new CommonLang.HashMap<string, string>(m);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IEqualityComparer<string>)))
		{
			System.Collections.Generic.IEqualityComparer<string> e = (System.Collections.Generic.IEqualityComparer<string>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IEqualityComparer<string>));
			CommonLang.HashMap<string, string> obj = new CommonLang.HashMap<string, string>(e);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// GetNumber's result is cast to Int32, which drops any fraction, so New(16.9) asks for
			// a capacity of 16.
			System.Int32 capacity = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			CommonLang.HashMap<string, string> obj = new CommonLang.HashMap<string, string>(capacity);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IDictionary<string,string>), typeof(System.Collections.Generic.IEqualityComparer<string>)))
		{
			// Two-argument calls pair either a dictionary or a capacity with a comparer, tried in
			// that order.
			System.Collections.Generic.IDictionary<string,string> m = (System.Collections.Generic.IDictionary<string,string>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IDictionary<string,string>));
			System.Collections.Generic.IEqualityComparer<string> e = (System.Collections.Generic.IEqualityComparer<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IEqualityComparer<string>));
			CommonLang.HashMap<string, string> obj = new CommonLang.HashMap<string, string>(m, e);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(System.Collections.Generic.IEqualityComparer<string>)))
		{
			System.Int32 capacity = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.IEqualityComparer<string> e = (System.Collections.Generic.IEqualityComparer<string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IEqualityComparer<string>));
			CommonLang.HashMap<string, string> obj = new CommonLang.HashMap<string, string>(capacity, e);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Any other count or type combination ends here; luaL_error raises a Lua error, so the
		// return below exists only because the method must return an int.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonLang.HashMap<string,string>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		// Exactly two stack values are required, the map (self) and the key; any other count is
		// rejected before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.HashMap<string, string> obj = (CommonLang.HashMap<string, string>)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.HashMap<string,string>");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		// Whatever HashMap.Get returns for the key is pushed unchanged as the single result.
		string o = obj.Get(key);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Put(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonLang.HashMap<string, string> obj = (CommonLang.HashMap<string, string>)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.HashMap<string,string>");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		string value = LuaScriptMgr.GetLuaString(L, 3);
		// Returning 0 means map:Put(k, v) gives the script no values.
		obj.Put(key, value);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryAdd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonLang.HashMap<string, string> obj = (CommonLang.HashMap<string, string>)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.HashMap<string,string>");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		string value = LuaScriptMgr.GetLuaString(L, 3);
		// The bool from TryAdd is pushed so the script sees its outcome.
		bool o = obj.TryAdd(key, value);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveByKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.HashMap<string, string> obj = (CommonLang.HashMap<string, string>)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.HashMap<string,string>");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		// The string RemoveByKey returns is handed back as the call's one result.
		string o = obj.RemoveByKey(key);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.HashMap<string, string> obj = (CommonLang.HashMap<string, string>)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.HashMap<string,string>");
		// The source map is fetched through GetNetObject as an IDictionary<string, string>, the
		// same way the one-argument dictionary constructor reads it; nothing is returned to Lua.
		System.Collections.Generic.IDictionary<string, string> data = (System.Collections.Generic.IDictionary<string, string>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IDictionary<string, string>));
		obj.PutAll(data);
		return 0;
	}
}
