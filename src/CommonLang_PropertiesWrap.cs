/*
 * Binds CommonLang.Properties for Lua under the name CommonLang.Properties, registering
 * HashMap<string, string> as its parent type so it builds on the map binding. Most callbacks take
 * the Properties instance from argument 1, pass the remaining stack values to the member of the
 * same name, and push a result when there is one. LoadFromResource, SaveStaticFieldsToFile and
 * LoadStaticFieldsFromFile call static members instead, so their first argument is data rather
 * than self and Lua calls them with a dot. Only a parameterless New is offered.
 */
using System;
using LuaInterface;

public class CommonLang_PropertiesWrap
{
	public CommonLang_PropertiesWrap()
	{
	}

	static Type classType = typeof(CommonLang.Properties);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("LoadFromResource", LoadFromResource),
			new LuaMethod("AddAll", AddAll),
			new LuaMethod("ParseText", ParseText),
			new LuaMethod("ParseLines", ParseLines),
			new LuaMethod("ParseLine", ParseLine),
			new LuaMethod("ToParseString", ToParseString),
			new LuaMethod("LoadFields", LoadFields),
			new LuaMethod("SaveFields", SaveFields),
			new LuaMethod("LoadStaticFields", LoadStaticFields),
			new LuaMethod("SaveStaticFields", SaveStaticFields),
			new LuaMethod("SubProperties", SubProperties),
			new LuaMethod("SaveStaticFieldsToFile", SaveStaticFieldsToFile),
			new LuaMethod("LoadStaticFieldsFromFile", LoadStaticFieldsFromFile),
			new LuaMethod("New", _CreateCommonLang_Properties),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]{
		};

		// The parent type argument ties this library to the one registered for HashMap<string,
		// string>.
		LuaScriptMgr.RegisterLib(L, "CommonLang.Properties", typeof(CommonLang.Properties), regs, fields, typeof(CommonLang.HashMap<string, string>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonLang_Properties(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the empty constructor is bound; passing any argument reaches the luaL_error below,
		// which raises a Lua error instead of returning.
		if (count == 0)
		{
			CommonLang.Properties obj = new CommonLang.Properties();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonLang.Properties.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFromResource(IntPtr L)
	{
		// Static call: the two arguments are the path and the OFF_GAME string, with no instance on
		// the stack.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		string OFF_GAME = LuaScriptMgr.GetLuaString(L, 2);
		CommonLang.Properties o = CommonLang.Properties.LoadFromResource(path, OFF_GAME);
		// The Properties object that LoadFromResource returns is pushed as the one result.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		// The source collection is fetched as a NameValueCollection; AddAll gives Lua nothing
		// back, hence the return of 0.
		System.Collections.Specialized.NameValueCollection p = (System.Collections.Specialized.NameValueCollection)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Specialized.NameValueCollection));
		obj.AddAll(p);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseText(IntPtr L)
	{
		// Three values are required: self, the text and OFF_GAME; the int that ParseText returns
		// is pushed unchanged.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		string text = LuaScriptMgr.GetLuaString(L, 2);
		string OFF_GAME = LuaScriptMgr.GetLuaString(L, 3);
		int o = obj.ParseText(text, OFF_GAME);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseLines(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		// GetArrayString converts argument 2 into a string array before ParseLines sees it.
		string[] lines = LuaScriptMgr.GetArrayString(L, 2);
		string OFF_GAME = LuaScriptMgr.GetLuaString(L, 3);
		int o = obj.ParseLines(lines, OFF_GAME);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseLine(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		string line = LuaScriptMgr.GetLuaString(L, 2);
		string OFF_GAME = LuaScriptMgr.GetLuaString(L, 3);
		// Unlike ParseText and ParseLines, ParseLine yields a bool, which is pushed as the result.
		bool o = obj.ParseLine(line, OFF_GAME);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToParseString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		// Beyond self, only OFF_GAME is read, and the string ToParseString builds is pushed back.
		string OFF_GAME = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.ToParseString(OFF_GAME);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadFields(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		// GetVarObject accepts any value, so the target object is not type-checked here;
		// SaveFields below has the same shape, and neither returns anything to Lua.
		object o = LuaScriptMgr.GetVarObject(L, 2);
		obj.LoadFields(o);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveFields(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		object o = LuaScriptMgr.GetVarObject(L, 2);
		obj.SaveFields(o);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadStaticFields(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		// GetTypeObject reads argument 2 as a System.Type, the class whose static fields
		// LoadStaticFields works on; SaveStaticFields reads it the same way.
		System.Type clazz = LuaScriptMgr.GetTypeObject(L, 2);
		obj.LoadStaticFields(clazz);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveStaticFields(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		System.Type clazz = LuaScriptMgr.GetTypeObject(L, 2);
		obj.SaveStaticFields(clazz);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SubProperties(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonLang.Properties obj = (CommonLang.Properties)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonLang.Properties");
		string _prefix = LuaScriptMgr.GetLuaString(L, 2);
		// The Properties object that SubProperties returns for _prefix is pushed as the result.
		CommonLang.Properties o = obj.SubProperties(_prefix);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveStaticFieldsToFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Static: argument 1 is the file path and argument 2 the Type, so no instance is involved.
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		System.Type clazz = LuaScriptMgr.GetTypeObject(L, 2);
		CommonLang.Properties.SaveStaticFieldsToFile(filePath, clazz);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadStaticFieldsFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string filePath = LuaScriptMgr.GetLuaString(L, 1);
		System.Type clazz = LuaScriptMgr.GetTypeObject(L, 2);
		// Uses the same argument order as SaveStaticFieldsToFile: file path first, then the Type.
		CommonLang.Properties.LoadStaticFieldsFromFile(filePath, clazz);
		return 0;
	}
}
