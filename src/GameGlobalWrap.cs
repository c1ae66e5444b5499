/*
 * Exposes the GameGlobal component to Lua scripts. Register passes a table of callable functions
 * and a table of property accessors to LuaScriptMgr.RegisterLib under the name "GameGlobal", with
 * XMMonoBehaviour given as the base type. Each callback receives the Lua state, reads its
 * arguments from fixed stack slots, calls into GameGlobal, pushes any result and returns how many
 * values it pushed. Instance callbacks expect the GameGlobal object in slot 1. Instance,
 * GetPlatformForAssetBundles, OnlyForGenerateCode and WaitForSeconds read no such object.
 */
using LuaInterface;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds only static callbacks and keeps no state besides the cached Type below.
/// </summary>
public class GameGlobalWrap
{
	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(GameGlobal);

	public static void Register(IntPtr L)
    {
		// Each entry maps a Lua-visible name to a callback. "New" maps to a callback that always
		// raises an error, and "__eq" supplies the equality metamethod.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ResetMemoryWarning", ResetMemoryWarning),
			new LuaMethod("ClearCache", ClearCache),
			new LuaMethod("InitCompment", InitCompment),
			new LuaMethod("InitPlatformMgr", InitPlatformMgr),
			new LuaMethod("InitDebugCompment", InitDebugCompment),
			new LuaMethod("InitBattleSystem", InitBattleSystem),
			new LuaMethod("GetPlatformForAssetBundles", GetPlatformForAssetBundles),
			new LuaMethod("InitLua", InitLua),
			new LuaMethod("OnlyForGenerateCode", OnlyForGenerateCode),
			new LuaMethod("WaitForSeconds", WaitForSeconds),
			new LuaMethod("New", _CreateGameGlobal),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field pairs a getter with a setter. A null setter makes the field read-only from
		// Lua, which is the case for the two cache sizes, Instance, FGCtrl, OverlayEffect and
		// SDKCB.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("AssetCacheSize", get_AssetCacheSize, null),
			new LuaField("BattleNumCacheSize", get_BattleNumCacheSize, null),
			new LuaField("IsBattleSystemLoadOK", get_IsBattleSystemLoadOK, set_IsBattleSystemLoadOK),
			new LuaField("getStaticIdleTime", get_getStaticIdleTime, set_getStaticIdleTime),
			new LuaField("idleTime", get_idleTime, set_idleTime),
			new LuaField("Instance", get_Instance, null),
			new LuaField("FGCtrl", get_FGCtrl, null),
			new LuaField("OverlayEffect", get_OverlayEffect, null),
			new LuaField("SDKCB", get_SDKCB, null),
			new LuaField("LoadingUI", get_LoadingUI, set_LoadingUI),
		};

		LuaScriptMgr.RegisterLib(L, "GameGlobal", typeof(GameGlobal), regs, fields, typeof(XMMonoBehaviour));
	}

	/// <summary>
	/// Construction from Lua is refused with a Lua error, so the Instance field is the exposed way
	/// to obtain the object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameGlobal(IntPtr L)
	{
		LuaDLL.luaL_error(L, "GameGlobal class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AssetCacheSize(IntPtr L)
    {
        // Pushes a fixed number without reading slot 1, so the result is 400 no matter which
        // object it is read from.
        LuaScriptMgr.Push(L, 400);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_BattleNumCacheSize(IntPtr L)
    {
        // Also a fixed constant, 100, independent of any object.
        LuaScriptMgr.Push(L, 100);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsBattleSystemLoadOK(IntPtr L)
	{
		// Slot 1 holds the object being indexed.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

        // When there is no object, the error text depends on what slot 1 holds: a table gives
        // "unknown member name", anything else gives "attempt to index ... on a nil value".
        // luaL_error raises a Lua error and does not return, so the push below runs only with a
        // non-null obj. The same guard appears in every instance getter and setter below.
        if (obj == null)
        {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsBattleSystemLoadOK");
			else
				LuaDLL.luaL_error(L, "attempt to index IsBattleSystemLoadOK on a nil value");
		}

		LuaScriptMgr.Push(L, obj.IsBattleSystemLoadOK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_getStaticIdleTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name getStaticIdleTime");
			else
				LuaDLL.luaL_error(L, "attempt to index getStaticIdleTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.getStaticIdleTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_idleTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name idleTime");
			else
				LuaDLL.luaL_error(L, "attempt to index idleTime on a nil value");
		}

		LuaScriptMgr.Push(L, obj.idleTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Reads no stack slot, so it gives the same result whether accessed through the class
		// table or through an object.
		LuaScriptMgr.Push(L, GameGlobal.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FGCtrl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FGCtrl");
			else
				LuaDLL.luaL_error(L, "attempt to index FGCtrl on a nil value");
		}

		LuaScriptMgr.Push(L, obj.FGCtrl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OverlayEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name OverlayEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index OverlayEffect on a nil value");
		}

		LuaScriptMgr.Push(L, obj.OverlayEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKCB(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SDKCB");
			else
				LuaDLL.luaL_error(L, "attempt to index SDKCB on a nil value");
		}

		LuaScriptMgr.Push(L, obj.SDKCB);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoadingUI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LoadingUI");
			else
				LuaDLL.luaL_error(L, "attempt to index LoadingUI on a nil value");
		}

		LuaScriptMgr.Push(L, obj.LoadingUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsBattleSystemLoadOK(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsBattleSystemLoadOK");
			else
				LuaDLL.luaL_error(L, "attempt to index IsBattleSystemLoadOK on a nil value");
		}

		// The new value comes from slot 3, after the object in slot 1. Slot 2 is not read here or
		// in the other setters.
		obj.IsBattleSystemLoadOK = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_getStaticIdleTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name getStaticIdleTime");
			else
				LuaDLL.luaL_error(L, "attempt to index getStaticIdleTime on a nil value");
		}

		// The cast truncates toward zero, so assigning 2.9 stores 2 and -2.9 stores -2.
		obj.getStaticIdleTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_idleTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name idleTime");
			else
				LuaDLL.luaL_error(L, "attempt to index idleTime on a nil value");
		}

		// Narrowed to float, so the stored value keeps only single precision.
		obj.idleTime = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LoadingUI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameGlobal obj = (GameGlobal)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LoadingUI");
			else
				LuaDLL.luaL_error(L, "attempt to index LoadingUI on a nil value");
		}

		// Slot 3 is fetched as a GameLoadScene Unity object, following the same slot-3 rule as the
		// other setters.
		obj.LoadingUI = (GameLoadScene)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameLoadScene));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetMemoryWarning(IntPtr L)
	{
		// The count of 1 is the object alone. Instance methods take their GameGlobal from slot 1
		// and any arguments from slot 2 onward.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameGlobal obj = (GameGlobal)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameGlobal");
		obj.ResetMemoryWarning();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCache(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameGlobal obj = (GameGlobal)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameGlobal");
		obj.ClearCache();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCompment(IntPtr L)
	{
		// Three slots are expected: the object, a boolean in slot 2 and a number in slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameGlobal obj = (GameGlobal)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameGlobal");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// Truncated toward zero, so 5.7 is passed as 5. The int that InitCompment returns is
		// pushed as the single result.
		int o = (int)LuaScriptMgr.GetNumber(L, 3);
		int o1 = obj.InitCompment(arg0, o);
		LuaScriptMgr.Push(L, o1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitPlatformMgr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameGlobal obj = (GameGlobal)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameGlobal");
		obj.InitPlatformMgr();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitDebugCompment(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameGlobal obj = (GameGlobal)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameGlobal");
		obj.InitDebugCompment();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitBattleSystem(IntPtr L)
	{
		// Two slots are expected: the object and one boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameGlobal obj = (GameGlobal)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameGlobal");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.InitBattleSystem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlatformForAssetBundles(IntPtr L)
	{
		// Static, so no arguments are expected. A colon call would add the object as one argument,
		// which does not match the expected count of 0.
		LuaScriptMgr.CheckArgsCount(L, 0);
		string o = GameGlobal.GetPlatformForAssetBundles();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameGlobal obj = (GameGlobal)LuaScriptMgr.GetUnityObjectSelf(L, 1, "GameGlobal");
		obj.InitLua();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnlyForGenerateCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameGlobal.OnlyForGenerateCode();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WaitForSeconds(IntPtr L)
	{
		// Also static: slot 1 is the delay in seconds and slot 2 is the callback.
		LuaScriptMgr.CheckArgsCount(L, 2);
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 1);
		Action arg1 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// A Lua function in slot 2 is wrapped in an Action closure. Any other value is fetched as
		// an existing Action object.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (Action)LuaScriptMgr.GetNetObject(L, 2, typeof(Action));
		}
		else
		{
			// The closure captures the LuaFunction, so the Lua function runs when the Action is
			// invoked, not at this point.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg1 = delegate()
			{
				func.Call();
			};
		}

		// The IEnumerator is pushed to Lua as an object. Nothing here steps it, so the delay and
		// the callback happen only when other code iterates it.
		System.Collections.IEnumerator o = GameGlobal.WaitForSeconds(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any value that is not a UnityEngine.Object into null, so comparing two
		// such values yields true.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object as
		// equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
