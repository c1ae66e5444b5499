/*
 * Binds the TextConfig class to Lua as the library TextConfig, exposing a no-argument constructor,
 * a class-type getter and four lookup methods. Each lookup reads the instance, a TextConfig.Type
 * and a string key from the Lua stack. It then calls the same-named instance method and pushes its
 * single result back.
 */
using System;
using LuaInterface;

public class TextConfigWrap
{
	public TextConfigWrap()
	{
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same System.Type object on every call.
	/// </summary>
	private static Type classType = typeof(TextConfig);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetIntByKey", GetIntByKey),
			new LuaMethod("GetTextByKey", GetTextByKey),
			new LuaMethod("GetFullTextByKey", GetFullTextByKey),
			new LuaMethod("GetJsonTxtByKey", GetJsonTxtByKey),
			new LuaMethod("New", _CreateTextConfig),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[0];

		LuaScriptMgr.RegisterLib(L, "TextConfig", typeof(TextConfig), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTextConfig(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a bare New() with no arguments builds an object. Any other argument count raises a
		// Lua error through luaL_error instead of producing a result.
		if (count == 0)
		{
			TextConfig obj = new TextConfig();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: TextConfig.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIntByKey(IntPtr L)
	{
		// Expects a colon call, obj:GetIntByKey(type, key): slot 1 is the instance, slot 2 the
		// enum and slot 3 the key. A count other than 3 is rejected before any slot is read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TextConfig obj = (TextConfig)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextConfig");
		TextConfig.Type arg0 = (TextConfig.Type)LuaScriptMgr.GetNetObject(L, 2, typeof(TextConfig.Type));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int o = obj.GetIntByKey(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTextByKey(IntPtr L)
	{
		// Same stack layout as GetIntByKey; only the method called and the string result differ.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TextConfig obj = (TextConfig)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextConfig");
		TextConfig.Type arg0 = (TextConfig.Type)LuaScriptMgr.GetNetObject(L, 2, typeof(TextConfig.Type));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.GetTextByKey(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFullTextByKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TextConfig obj = (TextConfig)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextConfig");
		TextConfig.Type arg0 = (TextConfig.Type)LuaScriptMgr.GetNetObject(L, 2, typeof(TextConfig.Type));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.GetFullTextByKey(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetJsonTxtByKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TextConfig obj = (TextConfig)LuaScriptMgr.GetNetObjectSelf(L, 1, "TextConfig");
		TextConfig.Type arg0 = (TextConfig.Type)LuaScriptMgr.GetNetObject(L, 2, typeof(TextConfig.Type));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.GetJsonTxtByKey(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
