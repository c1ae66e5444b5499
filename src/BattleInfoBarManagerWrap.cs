/*
 * Binds the BattleInfoBarManager component to Lua: the manager's static methods for adding info
 * bars and hiding HP bars, titles, names and guild labels, and access to one instance field and
 * several static fields. Register builds a method table and a field table and passes both to
 * RegisterLib with MonoBehaviour as the base. Each method callback reads its arguments from the
 * Lua stack by position, calls the matching static member, and pushes its result if there is one.
 * The prefab getter and setter are the only callbacks that need a manager instance; the other
 * field accessors read or write static state on the class directly.
 */
using LuaInterface;
using System;
using UnityEngine;

public class BattleInfoBarManagerWrap {
	/// <summary>
	/// Cached Type returned by GetClassType, so scripts can obtain the C# type without reflection
	/// on each call.
	/// </summary>
	static Type classType = typeof(BattleInfoBarManager);
	public static void Register(IntPtr L) {
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("AddInfoBar", AddInfoBar),
			new LuaMethod("ScreenPointToNGUIInScreenWithoutAnchor", ScreenPointToNGUIInScreenWithoutAnchor),
			new LuaMethod("ChangeShowHpCtrl", ChangeShowHpCtrl),
			new LuaMethod("HideAllHPBar", HideAllHPBar),
			new LuaMethod("HideAllTitleButMy", HideAllTitleButMy),
			new LuaMethod("HideMyTitle", HideMyTitle),
			new LuaMethod("HideAllName", HideAllName),
			new LuaMethod("HideAllGuild", HideAllGuild),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateBattleInfoBarManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each field maps a Lua key to a getter and setter pair; prefab is per instance while the
		// others are static on BattleInfoBarManager.
		LuaField[] fields = new LuaField[]{
			new LuaField("prefab", get_prefab, set_prefab),
			new LuaField("mShowNode", get_mShowNode, set_mShowNode),
			new LuaField("mCacheNode", get_mCacheNode, set_mCacheNode),
			new LuaField("uiCamera", get_uiCamera, set_uiCamera),
			new LuaField("ActorInfoBar", get_ActorInfoBar, set_ActorInfoBar),
		};

		// Passing typeof(MonoBehaviour) as the base lets Lua reach inherited MonoBehaviour members
		// through this binding.
		LuaScriptMgr.RegisterLib(L, "BattleInfoBarManager", typeof(BattleInfoBarManager), regs, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleInfoBarManager(IntPtr L) {
		// Lua scripts cannot create a manager with New; calling it raises a Lua error, and the 0
		// return is only reached if luaL_error does not unwind.
		LuaDLL.luaL_error(L, "BattleInfoBarManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_prefab(IntPtr L) {
		// Stack index 1 holds the manager instance; the cast yields null when the slot holds nil
		// or a plain table.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleInfoBarManager obj = (BattleInfoBarManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means a script used a Lua table in place of a manager, so the
			// message names an unknown member instead of a nil index.
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name prefab");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index prefab on a nil value");
			}
		}

		// luaL_error does not return normally, so this dereference runs only when obj is a
		// manager.
		LuaScriptMgr.Push(L, obj.prefab);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mShowNode(IntPtr L) {
		// Static field read: the object at index 1 is never inspected, so this works whether it is
		// called on an instance or on the class table.
		LuaScriptMgr.Push(L, BattleInfoBarManager.mShowNode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mCacheNode(IntPtr L) {
		LuaScriptMgr.Push(L, BattleInfoBarManager.mCacheNode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiCamera(IntPtr L) {
		LuaScriptMgr.Push(L, BattleInfoBarManager.uiCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ActorInfoBar(IntPtr L) {
		LuaScriptMgr.Push(L, BattleInfoBarManager.ActorInfoBar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_prefab(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleInfoBarManager obj = (BattleInfoBarManager)o;

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name prefab");
			}
			else {
				LuaDLL.luaL_error(L, "attempt to index prefab on a nil value");
			}
		}

		// The new value is read from index 3, and index 2 is not read; a value that is not a
		// GameObject goes through GetUnityObject's type check before being stored.
		obj.prefab = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mShowNode(IntPtr L) {
		// Static assignment: changing this from any Lua reference changes it for all code using
		// BattleInfoBarManager.
		BattleInfoBarManager.mShowNode = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mCacheNode(IntPtr L) {
		BattleInfoBarManager.mCacheNode = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiCamera(IntPtr L) {
		BattleInfoBarManager.uiCamera = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ActorInfoBar(IntPtr L) {
		BattleInfoBarManager.ActorInfoBar = (BattleInfoBarU)LuaScriptMgr.GetUnityObject(L, 3, typeof(BattleInfoBarU));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddInfoBar(IntPtr L) {
		// Arguments are positional: player transform, bar transform, a local offset Vector3 and
		// the actor flag, in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		Transform tplayerTrans = (Transform)LuaScriptMgr.GetUnityObject(L, 1, typeof(Transform));
		Transform thpTrans = (Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(Transform));
		Vector3 localOffset = LuaScriptMgr.GetVector3(L, 3);
		bool bActor = LuaScriptMgr.GetBoolean(L, 4);
		// The created BattleInfoBarU is pushed so the script can keep a handle to the new bar.
		BattleInfoBarU o = BattleInfoBarManager.AddInfoBar(tplayerTrans,thpTrans,localOffset,bActor);
        LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ScreenPointToNGUIInScreenWithoutAnchor(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Vector3 screenPos = LuaScriptMgr.GetVector3(L, 1);
		Vector3 o = BattleInfoBarManager.ScreenPointToNGUIInScreenWithoutAnchor(screenPos);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeShowHpCtrl(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool bOpen = LuaScriptMgr.GetBoolean(L, 1);
		BattleInfoBarManager.ChangeShowHpCtrl(bOpen);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAllHPBar(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool bHide = LuaScriptMgr.GetBoolean(L, 1);
		BattleInfoBarManager.HideAllHPBar(bHide);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAllTitleButMy(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool bHide = LuaScriptMgr.GetBoolean(L, 1);
		BattleInfoBarManager.HideAllTitleButMy(bHide);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideMyTitle(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool bHide = LuaScriptMgr.GetBoolean(L, 1);
		BattleInfoBarManager.HideMyTitle(bHide);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAllName(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool bHide = LuaScriptMgr.GetBoolean(L, 1);
		BattleInfoBarManager.HideAllName(bHide);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAllGuild(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		bool bHide = LuaScriptMgr.GetBoolean(L, 1);
		BattleInfoBarManager.HideAllGuild(bHide);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 0);
		BattleInfoBarManager.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as casts turn any non-Unity value into null, so comparing two non-Unity values
		// yields true.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == treats a destroyed object as equal to null, so a destroyed manager
		// compared with nil-backed input returns true.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
