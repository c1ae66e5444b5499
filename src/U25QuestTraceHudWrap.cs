/*
 * Exposes U25QuestTraceHud to Lua. Register gathers method and field callbacks and hands them to
 * LuaScriptMgr.RegisterLib under the name U25QuestTraceHud, with DisplayNode given as the base
 * type. Each callback takes the instance from stack slot 1 and any arguments from the slots after
 * it, converting them to .NET types. It then calls the matching instance member, pushes any
 * result, and returns how many values it pushed. Register must run on a Lua state before scripts
 * can call New or any member. Beyond the cached Type, the wrapper keeps no state of its own.
 */
using System;
using LuaInterface;

public class U25QuestTraceHudWrap
{
	/// <summary>
	/// Cached so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(U25QuestTraceHud);
    
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("UpdatePrompt", UpdatePrompt),
			new LuaMethod("BeforeDetach", BeforeDetach),
			new LuaMethod("BeforeAttach", BeforeAttach),
			new LuaMethod("Notify", Notify),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateU25QuestTraceHud),
			new LuaMethod("GetClassType", GetClassType),
		};

		// URoot gets a null setter, so Lua can read it but not assign it, while mRoot has both a
		// getter and a setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mRoot", get_mRoot, set_mRoot),
			new LuaField("URoot", get_URoot, null),
		};

		LuaScriptMgr.RegisterLib(L, "U25QuestTraceHud", typeof(U25QuestTraceHud), methods, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateU25QuestTraceHud(IntPtr L)
	{
		// New accepts only an empty argument list, so a call such as New(x) falls through to the
		// error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			U25QuestTraceHud obj = new U25QuestTraceHud();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: U25QuestTraceHud.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_mRoot(IntPtr L)
	{
		// GetLuaObject yields null when slot 1 is not a wrapped instance, and the cast keeps that
		// null for the check below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		U25QuestTraceHud obj = (U25QuestTraceHud)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain table in slot 1 means Lua asked for a key this type does not carry, so the
			// message names the member; a nil or any other value gets the wording about indexing a
			// nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRoot on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mRoot);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_URoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		U25QuestTraceHud obj = (U25QuestTraceHud)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name URoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index URoot on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.URoot);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_mRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		U25QuestTraceHud obj = (U25QuestTraceHud)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mRoot on a nil value");
			}
		}

		// The value sits in slot 3 because a field assignment arrives as object, key, value, with
		// the key in slot 2.
		obj.mRoot = (CommonUnity3D.UGUIEditor.UI.HZRoot)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.HZRoot));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdatePrompt(IntPtr L)
	{
		// Requires exactly two stack slots: self and the quest data.
		LuaScriptMgr.CheckArgsCount(L, 2);
		U25QuestTraceHud obj = (U25QuestTraceHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "U25QuestTraceHud");
		QuestData arg0 = (QuestData)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData));
		obj.UpdatePrompt(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BeforeDetach(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Two overloads share this Lua name, so the arguments are checked against each signature
		// in turn, QuestManager first. The first match wins, and a call that matches neither ends
		// at the error below.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(U25QuestTraceHud), typeof(QuestManager)))
		{
			U25QuestTraceHud obj = (U25QuestTraceHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "U25QuestTraceHud");
			QuestManager arg0 = (QuestManager)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeDetach(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(U25QuestTraceHud), typeof(UserData)))
		{
			U25QuestTraceHud obj = (U25QuestTraceHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "U25QuestTraceHud");
			UserData arg0 = (UserData)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeDetach(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: U25QuestTraceHud.BeforeDetach");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int BeforeAttach(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Uses the same overload order as BeforeDetach, checking QuestManager before UserData.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(U25QuestTraceHud), typeof(QuestManager)))
		{
			U25QuestTraceHud obj = (U25QuestTraceHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "U25QuestTraceHud");
			QuestManager arg0 = (QuestManager)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeAttach(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(U25QuestTraceHud), typeof(UserData)))
		{
			U25QuestTraceHud obj = (U25QuestTraceHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "U25QuestTraceHud");
			UserData arg0 = (UserData)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeAttach(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: U25QuestTraceHud.BeforeAttach");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		U25QuestTraceHud obj = (U25QuestTraceHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "U25QuestTraceHud");
		// Lua numbers arrive as doubles, so the cast to long drops any fraction, e.g. 12.9 becomes
		// 12.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		QuestManager arg1 = (QuestManager)LuaScriptMgr.GetNetObject(L, 3, typeof(QuestManager));
		bool o = obj.Notify(arg0,arg1);
		// The boolean from Notify is the one value handed back to Lua, which is why the callback
		// returns 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		U25QuestTraceHud obj = (U25QuestTraceHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "U25QuestTraceHud");
		// Two slots are expected: self, and the flag that is passed straight to Clear.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
