/*
 * Exposes the C# type SDK.PayParams to Lua scripts as a library named "PayParams". Register builds
 * one table of callable methods and one table of fields with a getter and setter each, then hands
 * both to LuaScriptMgr.RegisterLib. Every callback takes the Lua state pointer, reads its
 * arguments from the Lua stack, and returns how many results it pushed back. Field getters and
 * setters look up the PayParams instance at stack slot 1 each time they run, so they hold no state
 * between calls. The only shared state is the cached Type object.
 */
using System;
using LuaInterface;

public class PayParamsWrap
{
	public PayParamsWrap()
	{ }

	/// <summary>
	/// Cached Type handed back to Lua by GetClassType and reused on each call instead of calling
	/// typeof again.
	/// </summary>
	private static Type classType = typeof(SDK.PayParams);

	/// <summary>
	/// Must run once against a live Lua state before any script uses PayParams; until then none of
	/// the callbacks below can be reached from Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs the Lua-visible name with its callback; "New" is the Lua constructor
		// name and is backed by _CreatePayParams.
		LuaMethod[] members = new LuaMethod[]
		{
			new LuaMethod("toJsonString", toJsonString),
			new LuaMethod("GetData", GetData),
			new LuaMethod("New", _CreatePayParams),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field name is bound to a getter that pushes one value and a setter that pushes
		// nothing. Renaming a string here changes the Lua-side name but not the C# member it reads
		// or writes.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("productId", get_productId, set_productId),
			new LuaField("productName", get_productName, set_productName),
			new LuaField("productFullName", get_productFullName, set_productFullName),
			new LuaField("sdkUserID", get_sdkUserID, set_sdkUserID),
			new LuaField("price", get_price, set_price),
			new LuaField("buyNum", get_buyNum, set_buyNum),
			new LuaField("coinNum", get_coinNum, set_coinNum),
			new LuaField("serverId", get_serverId, set_serverId),
			new LuaField("serverName", get_serverName, set_serverName),
			new LuaField("roleId", get_roleId, set_roleId),
			new LuaField("roleName", get_roleName, set_roleName),
			new LuaField("roleLevel", get_roleLevel, set_roleLevel),
			new LuaField("vip", get_vip, set_vip),
			new LuaField("extension", get_extension, set_extension),
		};

		// Registers the library with System.Object as its base type, alongside the C# type that
		// the field and method tables describe.
		LuaScriptMgr.RegisterLib(L, "PayParams", typeof(SDK.PayParams), members, fields, typeof(System.Object));
	}

	/// <summary>
	/// Lua constructor PayParams.New(); it accepts only an empty argument list and pushes one new,
	/// default-initialised PayParams.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePayParams(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a zero-argument call is handled. For example, PayParams.New() has count 0, while
		// PayParams.New(x) has count 1 and falls through to the error.
		if (count == 0)
		{
			SDK.PayParams obj = new SDK.PayParams();
			// PushObject wraps the C# instance so Lua holds a reference to it; later field reads
			// and writes act on this same object.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reports a Lua error naming the method. The return of 0 is the value left for the case
		// where control comes back here.
		LuaDLL.luaL_error(L, "invalid arguments to method: SDK.PayParams.New");
		return 0;
	}

	/// <summary>
	/// Takes no arguments and pushes one value, the cached System.Type for SDK.PayParams.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Field getter, called with the object at slot 1 and the key at slot 2. Every get_ method
	/// below follows this shape and differs only in the member it reads and the name in its
	/// messages.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_productId(IntPtr L)
	{
		// Slot 1 holds the receiver. The cast yields null when the slot does not resolve to an
		// object, and that null is what the check below tests.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		// A null receiver is reported as a Lua error instead of being read.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			// A plain Lua table at slot 1 means the key was looked up on a table with no such
			// member. Any other type, such as nil, gets the "index on a nil value" message.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name productId");
			else
				LuaDLL.luaL_error(L, "attempt to index productId on a nil value");
		}

		// Pushes the field's current value as the single result; the pushed Lua type follows the
		// C# type of the field.
		LuaScriptMgr.Push(L, obj.productId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_productName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name productName");
			else
				LuaDLL.luaL_error(L, "attempt to index productName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.productName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_productFullName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name productFullName");
			else
				LuaDLL.luaL_error(L, "attempt to index productFullName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.productFullName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sdkUserID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sdkUserID");
			else
				LuaDLL.luaL_error(L, "attempt to index sdkUserID on a nil value");
		}

		LuaScriptMgr.Push(L, obj.sdkUserID);
		return 1;
	}

	/// <summary>
	/// price is read back as whatever numeric value the object holds; writes go through set_price,
	/// which truncates to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_price(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name price");
			else
				LuaDLL.luaL_error(L, "attempt to index price on a nil value");
		}

		LuaScriptMgr.Push(L, obj.price);
		return 1;
	}

	/// <summary>
	/// buyNum, like coinNum and roleLevel, is stored as an int by its setter, so Lua reads back the
	/// truncated number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_buyNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name buyNum");
			else
				LuaDLL.luaL_error(L, "attempt to index buyNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.buyNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_coinNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name coinNum");
			else
				LuaDLL.luaL_error(L, "attempt to index coinNum on a nil value");
		}

		LuaScriptMgr.Push(L, obj.coinNum);
		return 1;
	}

	/// <summary>
	/// serverId is stored as a string, unlike the numeric fields, so a Lua number assigned to it is
	/// read as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverId");
			else
				LuaDLL.luaL_error(L, "attempt to index serverId on a nil value");
		}

		LuaScriptMgr.Push(L, obj.serverId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverName");
			else
				LuaDLL.luaL_error(L, "attempt to index serverName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.serverName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleId");
			else
				LuaDLL.luaL_error(L, "attempt to index roleId on a nil value");
		}

		LuaScriptMgr.Push(L, obj.roleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleName");
			else
				LuaDLL.luaL_error(L, "attempt to index roleName on a nil value");
		}

		LuaScriptMgr.Push(L, obj.roleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index roleLevel on a nil value");
		}

		LuaScriptMgr.Push(L, obj.roleLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name vip");
			else
				LuaDLL.luaL_error(L, "attempt to index vip on a nil value");
		}

		LuaScriptMgr.Push(L, obj.vip);
		return 1;
	}

	/// <summary>
	/// extension is the last field getter and follows the same pattern as the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_extension(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name extension");
			else
				LuaDLL.luaL_error(L, "attempt to index extension on a nil value");
		}

		LuaScriptMgr.Push(L, obj.extension);
		return 1;
	}

	/// <summary>
	/// Field setter, called as obj.field = value. Every set_ method below validates slot 1 the same
	/// way as the getters and returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_productId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name productId");
			else
				LuaDLL.luaL_error(L, "attempt to index productId on a nil value");
		}

		// The assigned value sits at slot 3, after the object at slot 1 and the key at slot 2;
		// reading slot 2 would store the field name itself.
		obj.productId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_productName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name productName");
			else
				LuaDLL.luaL_error(L, "attempt to index productName on a nil value");
		}

		obj.productName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_productFullName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name productFullName");
			else
				LuaDLL.luaL_error(L, "attempt to index productFullName on a nil value");
		}

		obj.productFullName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sdkUserID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name sdkUserID");
			else
				LuaDLL.luaL_error(L, "attempt to index sdkUserID on a nil value");
		}

		obj.sdkUserID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// The price setter converts Lua's double to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_price(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name price");
			else
				LuaDLL.luaL_error(L, "attempt to index price on a nil value");
		}

		// The cast truncates toward zero: 9.99 becomes 9 and -1.5 becomes -1, so any fractional
		// part given from Lua is dropped.
		obj.price = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_buyNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name buyNum");
			else
				LuaDLL.luaL_error(L, "attempt to index buyNum on a nil value");
		}

		// Same truncation as price: assigning 2.7 stores 2.
		obj.buyNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_coinNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name coinNum");
			else
				LuaDLL.luaL_error(L, "attempt to index coinNum on a nil value");
		}

		obj.coinNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverId");
			else
				LuaDLL.luaL_error(L, "attempt to index serverId on a nil value");
		}

		obj.serverId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverName");
			else
				LuaDLL.luaL_error(L, "attempt to index serverName on a nil value");
		}

		obj.serverName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleId");
			else
				LuaDLL.luaL_error(L, "attempt to index roleId on a nil value");
		}

		obj.roleId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleName");
			else
				LuaDLL.luaL_error(L, "attempt to index roleName on a nil value");
		}

		obj.roleName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleLevel");
			else
				LuaDLL.luaL_error(L, "attempt to index roleLevel on a nil value");
		}

		// roleLevel is stored as an int; a level of 10.9 from Lua becomes 10.
		obj.roleLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_vip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name vip");
			else
				LuaDLL.luaL_error(L, "attempt to index vip on a nil value");
		}

		// vip is read as a string, so numbers and strings from Lua both end up as text in this
		// field.
		obj.vip = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_extension(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.PayParams obj = (SDK.PayParams)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name extension");
			else
				LuaDLL.luaL_error(L, "attempt to index extension on a nil value");
		}

		// extension takes a string from slot 3, in the same way as the other string fields.
		obj.extension = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Method bound as obj:toJsonString(); the colon call passes the object as the one argument
	/// that CheckArgsCount requires.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toJsonString(IntPtr L)
	{
		// Exactly one argument, the receiver, is allowed; calling with a dot and no object, or
		// with extra arguments, fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf resolves slot 1 to the C# receiver; the type name string is used to
		// identify the expected type when resolving it.
		SDK.PayParams obj = (SDK.PayParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.PayParams");
		string o = obj.toJsonString();
		// The JSON string produced by the C# object is the single result pushed back to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Method bound as obj:GetData(); it has the same one-argument rule as toJsonString but returns
	/// the data object instead of its text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.PayParams obj = (SDK.PayParams)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.PayParams");
		SimpleJson.JsonObject o = obj.GetData();
		// PushObject passes the JsonObject to Lua as a wrapped C# reference rather than converting
		// it into a Lua table.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
