/*
 * Exposes BattleRun to Lua. Register builds tables of methods and fields and registers them under
 * the name "BattleRun", with MonoBehaviour as the base type. Each binding is a static callback
 * that reads its arguments from the Lua stack, calls the matching BattleRun member and returns how
 * many values it pushed. Instance getters and setters check that stack slot 1 holds a BattleRun
 * and raise a Lua error naming the member when it does not. Three getters read static members and
 * need no object, and New only raises an error, so scripts cannot create a BattleRun.
 */
using System;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Lua bindings for BattleRun, the object GameSceneMgr.BattleRun hands to scripts: its scene and
/// loading state, the battle client it runs, and the debug camera steps.
/// </summary>
public class BattleRunWrap
{
	/// <summary>
	/// The cached type that GetClassType pushes.
	/// </summary>
	private static Type classType = typeof(BattleRun);

	public static void Register(IntPtr L)
	{
		// Scripts call members by the names in this table. New maps to the constructor stub, and
		// __eq makes == in Lua compare the two Unity objects.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ReloadScene", ReloadScene),
			new LuaMethod("Clear", Clear),
			new LuaMethod("DoNear", DoNear),
			new LuaMethod("DoFar", DoFar),
			new LuaMethod("DoSub_H", DoSub_H),
			new LuaMethod("DoAdd_H", DoAdd_H),
			new LuaMethod("DoSub_RX", DoSub_RX),
			new LuaMethod("DoAdd_RX", DoAdd_RX),
			new LuaMethod("DoSub_RY", DoSub_RY),
			new LuaMethod("DoAdd_RY", DoAdd_RY),
			new LuaMethod("ShowBodySize", ShowBodySize),
			new LuaMethod("ShowGuard", ShowGuard),
			new LuaMethod("ShowAttack", ShowAttack),
			new LuaMethod("New", _CreateBattleRun),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Constants and read-only properties have no setter.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("InitBattleResource", get_InitBattleResource, null),
			new LuaField("InitBattleClient", get_InitBattleClient, null),
			new LuaField("InitFinish", get_InitFinish, null),
			new LuaField("SceneID", get_SceneID, set_SceneID),
			new LuaField("ActorTemplateID", get_ActorTemplateID, set_ActorTemplateID),
			new LuaField("DATAFOLDER", get_DATAFOLDER, set_DATAFOLDER),
			new LuaField("RESFOLDER", get_RESFOLDER, set_RESFOLDER),
			new LuaField("COMMONRESFOLDER", get_COMMONRESFOLDER, set_COMMONRESFOLDER),
			new LuaField("BattleClient", get_BattleClient, null),
			new LuaField("InitSceneOk", get_InitSceneOk, set_InitSceneOk),
			new LuaField("InitProcess", get_InitProcess, null),
		};

		LuaScriptMgr.RegisterLib(L, "BattleRun", typeof(BattleRun), methods, fields, typeof(MonoBehaviour));
	}

	/// <summary>
	/// MonoPInvokeCallback lets each static method be handed to native Lua as a callback on
	/// ahead-of-time platforms.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleRun(IntPtr L)
	{
		// GameSceneMgr makes the BattleRun; scripts cannot construct one.
		LuaDLL.luaL_error(L, "BattleRun class does not have a constructor function");
		// luaL_error raises a Lua error and does not return normally, so Lua never uses this
		// value.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		// Each binding returns the number of results it left on the stack: one for getters and
		// value-returning calls, zero for setters and void calls.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitBattleResource(IntPtr L)
	{
		// InitBattleResource, InitBattleClient and InitFinish are static members of BattleRun, so
		// these three getters read no object from the stack.
		LuaScriptMgr.Push(L, BattleRun.InitBattleResource);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitBattleClient(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleRun.InitBattleClient);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitFinish(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleRun.InitFinish);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneID(IntPtr L)
	{
		// Slot 1 holds the object being indexed. GetLuaObject gives null when that slot is not a
		// live C# object, and the cast then yields null too.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 is a Lua value that lacks this member, so the message names the
			// member; anything else, such as nil, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				// luaL_error does not return, so the Push below is reached only with a BattleRun
				// in hand.
				LuaDLL.luaL_error(L, "unknown member name SceneID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SceneID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActorTemplateID(IntPtr L)
	{
		// Same check as get_SceneID; only the member named in the messages and the member pushed
		// differ.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActorTemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActorTemplateID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ActorTemplateID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DATAFOLDER(IntPtr L)
	{
		// The three folder getters share this shape and push the folder value of the object in
		// slot 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DATAFOLDER");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DATAFOLDER on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.DATAFOLDER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RESFOLDER(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RESFOLDER");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RESFOLDER on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.RESFOLDER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_COMMONRESFOLDER(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name COMMONRESFOLDER");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index COMMONRESFOLDER on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.COMMONRESFOLDER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleClient(IntPtr L)
	{
		// BattleClient can only be read from Lua; it gets the same nil check as the other getters.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BattleClient");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BattleClient on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BattleClient);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitSceneOk(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// InitSceneOk is both readable and writable from Lua, unlike the three static init flags.
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitSceneOk");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitSceneOk on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InitSceneOk);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InitProcess(IntPtr L)
	{
		// InitProcess is read like the other instance getters, from the object in slot 1.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitProcess");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitProcess on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.InitProcess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SceneID(IntPtr L)
	{
		// Setters get self in slot 1, the member name in slot 2 and the new value in slot 3, in
		// the order Lua's __newindex passes them.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneID on a nil value");
			}
		}

		// The Lua number is cast to int, which drops any fraction toward zero: 2.9 sets 2 and -2.9
		// sets -2.
		obj.SceneID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActorTemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ActorTemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ActorTemplateID on a nil value");
			}
		}

		// The template id is truncated the same way as SceneID.
		obj.ActorTemplateID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DATAFOLDER(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DATAFOLDER");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DATAFOLDER on a nil value");
			}
		}

		// The three folder setters read the new value from slot 3 as a string.
		obj.DATAFOLDER = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RESFOLDER(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RESFOLDER");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RESFOLDER on a nil value");
			}
		}

		obj.RESFOLDER = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_COMMONRESFOLDER(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name COMMONRESFOLDER");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index COMMONRESFOLDER on a nil value");
			}
		}

		obj.COMMONRESFOLDER = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_InitSceneOk(IntPtr L)
	{
		// Setters use the getters' self check, so writing to a nil value raises the same messages
		// as reading from it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleRun obj = (BattleRun)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InitSceneOk");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InitSceneOk on a nil value");
			}
		}

		// The value in slot 3 is read as a Lua boolean.
		obj.InitSceneOk = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReloadScene(IntPtr L)
	{
		// The count includes self, so ReloadScene and the camera step calls take no further
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetUnityObjectSelf fetches slot 1 as the BattleRun named in its last argument.
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		bool o = obj.ReloadScene();
		// ReloadScene's bool result goes back to the script as the call's single value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoNear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		// DoNear, DoFar and the DoSub_ and DoAdd_ calls share this shape: only self, nothing
		// pushed, zero returned.
		obj.DoNear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoFar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		obj.DoFar();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoSub_H(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		obj.DoSub_H();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoAdd_H(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		obj.DoAdd_H();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoSub_RX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		obj.DoSub_RX();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoAdd_RX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		obj.DoAdd_RX();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoSub_RY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		obj.DoSub_RY();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoAdd_RY(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		obj.DoAdd_RY();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Two arguments: self, and one flag read from slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowBodySize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// ShowBodySize, ShowGuard and ShowAttack follow the same shape as Clear, each passing one
		// boolean.
		obj.ShowBodySize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowGuard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ShowGuard(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAttack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleRun obj = (BattleRun)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleRun");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ShowAttack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Both sides of == arrive in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's == treats a destroyed object as equal to null, so a destroyed BattleRun compares
		// equal to nil here.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
