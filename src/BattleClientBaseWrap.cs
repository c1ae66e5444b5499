/*
 * Exposes BattleClientBase to Lua scripts through a set of static callbacks. Register builds one
 * table of method callbacks and one of field getter and setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib under the name "BattleClientBase". Each callback reads its arguments
 * from the Lua stack L, converts them to C# types, calls the matching static or instance member,
 * pushes any result and returns how many values it pushed. Instance callbacks find the object at
 * stack index 1, so their arguments start at index 2, while static callbacks read from index 1.
 * Field callbacks follow the indexing layout where index 1 is the object and index 3 is the value
 * being assigned.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds only static members: the cached type and the callbacks handed to Lua by Register.
/// </summary>
public class BattleClientBaseWrap
{
	/// <summary>
	/// Cached Type object, pushed by GetClassType so the same Type is returned on every call.
	/// </summary>
	private static Type classType = typeof(BattleClientBase);

	/// <summary>
	/// Must run against the Lua state before any script refers to BattleClientBase, since the
	/// method and field tables only become reachable from Lua through the RegisterLib call at the
	/// end.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback; "New" is bound to the constructor wrapper
		// rather than to a same-named method, so scripts create objects with
		// BattleClientBase.New(x).
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetCurPingValue", GetCurPingValue),
			new LuaMethod("GetShowUnitSize", GetShowUnitSize),
			new LuaMethod("UnLoadAllUnit", UnLoadAllUnit),
			new LuaMethod("LoadAllUnit", LoadAllUnit),
			new LuaMethod("GetUnitById", GetUnitById),
			new LuaMethod("GetAllUnits", GetAllUnits),
			new LuaMethod("GetEffectPlayer", GetEffectPlayer),
			new LuaMethod("GetActor", GetActor),
			new LuaMethod("FindNearUnitByTempleateID", FindNearUnitByTempleateID),
			new LuaMethod("FindUnitsByTempleateID", FindUnitsByTempleateID),
			new LuaMethod("FindItemsByTemplateID", FindItemsByTemplateID),
			new LuaMethod("CheckHideType", CheckHideType),
			new LuaMethod("HasHideType", HasHideType),
			new LuaMethod("AppendUnitHideType", AppendUnitHideType),
			new LuaMethod("CutUnitHideType", CutUnitHideType),
			new LuaMethod("SetUnitHideTypeXOR", SetUnitHideTypeXOR),
			new LuaMethod("UnitType2EffectHideType", UnitType2EffectHideType),
			new LuaMethod("UnitType2HideType", UnitType2HideType),
			new LuaMethod("CheckHideTypeHasChange", CheckHideTypeHasChange),
			new LuaMethod("SetUnitHideType", SetUnitHideType),
			new LuaMethod("CheckNpc", CheckNpc),
			new LuaMethod("ShowNpcTalk", ShowNpcTalk),
			new LuaMethod("UpdateLayer", UpdateLayer),
			new LuaMethod("UpdateTargetSkill", UpdateTargetSkill),
			new LuaMethod("Update", Update),
			new LuaMethod("GetEnvironmentVar", GetEnvironmentVar),
			new LuaMethod("SendDramaEnd", SendDramaEnd),
			new LuaMethod("GetYaoGanPos", GetYaoGanPos),
			new LuaMethod("LoadOk", LoadOk),
			new LuaMethod("StartSeek", StartSeek),
			new LuaMethod("StopSeek", StopSeek),
			new LuaMethod("ActorLoadOk", ActorLoadOk),
			new LuaMethod("GetPlayerUnitByUUID", GetPlayerUnitByUUID),
			new LuaMethod("GetZoneLayer", GetZoneLayer),
			new LuaMethod("SetFxEnable", SetFxEnable),
			new LuaMethod("ChangeTarget", ChangeTarget),
			new LuaMethod("OnAutoFightSwitch", OnAutoFightSwitch),
			new LuaMethod("SendAction", SendAction),
			new LuaMethod("Destroy", Destroy),
			new LuaMethod("New", _CreateBattleClientBase),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter; HideType, NetClient, battleManager, DecoMgr and
		// Interective are registered with a null setter, so only their getters are bound.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("ShowUnitSize", get_ShowUnitSize, set_ShowUnitSize),
			new LuaField("CurPingValue", get_CurPingValue, set_CurPingValue),
			new LuaField("CameraHeight", get_CameraHeight, set_CameraHeight),
			new LuaField("navi", get_navi, set_navi),
			new LuaField("HideType", get_HideType, null),
			new LuaField("NetClient", get_NetClient, null),
			new LuaField("battleManager", get_battleManager, null),
			new LuaField("DecoMgr", get_DecoMgr, null),
			new LuaField("ShowGuard", get_ShowGuard, set_ShowGuard),
			new LuaField("ShowBodySize", get_ShowBodySize, set_ShowBodySize),
			new LuaField("ShowAttack", get_ShowAttack, set_ShowAttack),
			new LuaField("Interective", get_Interective, null),
		};

		// The Lua name given here is the same string the instance callbacks pass to
		// GetNetObjectSelf and repeat in their error messages.
		LuaScriptMgr.RegisterLib(L, "BattleClientBase", typeof(BattleClientBase), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute lets Mono build a native entry point for this static method on AOT platforms;
	/// every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleClientBase(IntPtr L)
	{
		// Lua calls carry no static signature, so the constructor overload is picked from the
		// stack size and the runtime type of the argument.
		int count = LuaDLL.lua_gettop(L);

		// Checked before BattleLoader, so an argument that passes this test is never tried against
		// the second constructor.
		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(XmdsBattleClientBot.XmdsBot.XmdsNetClient)))
		{
			XmdsBattleClientBot.XmdsBot.XmdsNetClient arg0 = (XmdsBattleClientBot.XmdsBot.XmdsNetClient)LuaScriptMgr.GetNetObject(L, 1, typeof(XmdsBattleClientBot.XmdsBot.XmdsNetClient));
			BattleClientBase obj = new BattleClientBase(arg0);
			LuaScriptMgr.PushObject(L, obj);
			// One value, the new object, is left on the stack for Lua.
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(BattleLoader)))
		{
			BattleLoader arg0 = (BattleLoader)LuaScriptMgr.GetNetObject(L, 1, typeof(BattleLoader));
			BattleClientBase obj = new BattleClientBase(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Reached with no arguments, more than one, or a single argument of neither type;
		// luaL_error raises a Lua error instead of returning normally.
		LuaDLL.luaL_error(L, "invalid arguments to method: BattleClientBase.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns one value to Lua: the cached Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowUnitSize(IntPtr L)
	{
		// Static member, so whatever sits at index 1 is ignored and every instance, like the class
		// table, reads the same value.
		LuaScriptMgr.Push(L, BattleClientBase.ShowUnitSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurPingValue(IntPtr L)
	{
		LuaScriptMgr.Push(L, BattleClientBase.CurPingValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CameraHeight(IntPtr L)
	{
		// A null here makes the cast give null and enters the error branch, while a non-null
		// object of another type makes the cast throw InvalidCastException instead.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			// The message depends on what was indexed: a table at index 1 is reported as an
			// unknown member lookup, anything else as indexing nil.
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CameraHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CameraHeight on a nil value");
			}
		}
		// Reached only with a non-null self, because luaL_error above raises a Lua error.
		LuaScriptMgr.Push(L, self.CameraHeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_navi(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name navi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index navi on a nil value");
			}
		}
		// Same null check as CameraHeight; navi is pushed with Push, while the object-valued
		// members below use PushObject.
		LuaScriptMgr.Push(L, self.navi);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HideType(IntPtr L)
	{
		// Static like ShowUnitSize and registered without a setter.
		LuaScriptMgr.Push(L, BattleClientBase.HideType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NetClient(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NetClient");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NetClient on a nil value");
			}
		}
		// NetClient has no registered setter, so this getter is its only access from Lua.
		LuaScriptMgr.PushObject(L, self.NetClient);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_battleManager(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name battleManager");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index battleManager on a nil value");
			}
		}
		// Same guard as the other instance getters; the manager is pushed as a wrapped object.
		LuaScriptMgr.PushObject(L, self.battleManager);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DecoMgr(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DecoMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DecoMgr on a nil value");
			}
		}
		// Read-only from the field table, like battleManager.
		LuaScriptMgr.PushObject(L, self.DecoMgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowGuard(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowGuard");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowGuard on a nil value");
			}
		}
		// ShowGuard, ShowBodySize and ShowAttack are per-instance bools, pushed as Lua booleans.
		LuaScriptMgr.Push(L, self.ShowGuard);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowBodySize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowBodySize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowBodySize on a nil value");
			}
		}
		LuaScriptMgr.Push(L, self.ShowBodySize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowAttack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowAttack on a nil value");
			}
		}
		// Same layout as ShowGuard; the setter further down writes the matching flag.
		LuaScriptMgr.Push(L, self.ShowAttack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Interective(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Interective");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Interective on a nil value");
			}
		}
		// Interective is pushed with PushObject and has no registered setter.
		LuaScriptMgr.PushObject(L, self.Interective);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowUnitSize(IntPtr L)
	{
		// Lua passes object, key and value to a setter, so the new value is at index 3; the (int)
		// cast truncates toward zero, e.g. 12.7 becomes 12 and -12.7 becomes -12.
		BattleClientBase.ShowUnitSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurPingValue(IntPtr L)
	{
		// Same static layout as set_ShowUnitSize; a Lua value of 80.9 is stored as 80.
		BattleClientBase.CurPingValue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CameraHeight(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CameraHeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CameraHeight on a nil value");
			}
		}
		// The Lua number is a double and is narrowed to float here, so a value such as 0.1 is
		// stored as the nearest float.
		self.CameraHeight = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_navi(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name navi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index navi on a nil value");
			}
		}
        // The value at index 3 is fetched as a Unity object of type NaviLine and assigned straight
        // to the instance field.
        self.navi = (NaviLine)LuaScriptMgr.GetUnityObject(L, 3, typeof(NaviLine));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowGuard(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowGuard");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowGuard on a nil value");
			}
		}
		// The new flag is read with GetBoolean from index 3, after the same self check as the
		// getter.
		self.ShowGuard = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowBodySize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowBodySize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowBodySize on a nil value");
			}
		}
		// Same pattern as set_ShowGuard for the body size flag.
		self.ShowBodySize = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowAttack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BattleClientBase self = (BattleClientBase)obj;
		if (self == null)
		{
			LuaTypes errorType = LuaDLL.lua_type(L, 1);
			if (errorType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowAttack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowAttack on a nil value");
			}
		}
		// Same pattern as set_ShowGuard for the attack flag.
		self.ShowAttack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurPingValue(IntPtr L)
	{
		// Static call with no self on the stack, so exactly zero Lua arguments are accepted;
		// calling it with colon syntax pushes the object and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = BattleClientBase.GetCurPingValue();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetShowUnitSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		int o = BattleClientBase.GetShowUnitSize();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLoadAllUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Returns 0, so Lua receives no value from this call.
		BattleClientBase.UnLoadAllUnit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAllUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Takes no arguments, like UnLoadAllUnit, and pushes nothing.
		BattleClientBase.LoadAllUnit();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUnitById(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is cast to uint, so a fractional id such as 7.9 becomes 7.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
		ComAICell o = BattleClientBase.GetUnitById(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllUnits(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// The whole map is pushed as one object through PushObject; this wrapper does not copy its
		// entries into a Lua table.
		CommonLang.HashMap<uint, ComAICell> o = BattleClientBase.GetAllUnits();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectPlayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		ComAIEffectPlayer o = BattleClientBase.GetEffectPlayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		ComAIActor o = BattleClientBase.GetActor();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindNearUnitByTempleateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The template id at index 1 and a Vector2 at index 2 go straight to the static search.
		Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
		ComAIUnit o = BattleClientBase.FindNearUnitByTempleateID(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindUnitsByTempleateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The List is pushed as one object; this wrapper does not convert it element by element.
		List<ComAIUnit> o = BattleClientBase.FindUnitsByTempleateID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindItemsByTemplateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Same shape as FindUnitsByTempleateID but returns items rather than units.
		List<ComAIItem> o = BattleClientBase.FindItemsByTemplateID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHideType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// The enum is fetched with GetNetObject and unboxed, unlike the int at index 1, which is
		// read as a number; unboxing a null result throws NullReferenceException.
		BattleClientBase.UnitHideType arg1 = (BattleClientBase.UnitHideType)LuaScriptMgr.GetNetObject(L, 2, typeof(BattleClientBase.UnitHideType));
		bool o = BattleClientBase.CheckHideType(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HasHideType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Single enum argument and no self, since the method is static.
		BattleClientBase.UnitHideType arg0 = (BattleClientBase.UnitHideType)LuaScriptMgr.GetNetObject(L, 1, typeof(BattleClientBase.UnitHideType));
		bool o = BattleClientBase.HasHideType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AppendUnitHideType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The value arrives as a Lua number and is truncated to int before the static call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		BattleClientBase.AppendUnitHideType(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CutUnitHideType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Same int argument handling as AppendUnitHideType.
		BattleClientBase.CutUnitHideType(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUnitHideTypeXOR(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Same int argument handling as AppendUnitHideType; nothing is returned to Lua.
		BattleClientBase.SetUnitHideTypeXOR(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnitType2EffectHideType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The UnitType enum is fetched as a boxed object and unboxed, as with UnitHideType above.
		CommonAI.Zone.UnitInfo.UnitType arg0 = (CommonAI.Zone.UnitInfo.UnitType)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonAI.Zone.UnitInfo.UnitType));
		BattleClientBase.UnitHideType o = BattleClientBase.UnitType2EffectHideType(arg0);
		// The resulting enum is pushed with Push, the same call used for the int and bool results.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnitType2HideType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonAI.Zone.UnitInfo.UnitType arg0 = (CommonAI.Zone.UnitInfo.UnitType)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonAI.Zone.UnitInfo.UnitType));
		BattleClientBase.UnitHideType o = BattleClientBase.UnitType2HideType(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHideTypeHasChange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Argument order is the int at index 1, then the enum at index 2, matching CheckHideType.
		BattleClientBase.UnitHideType arg1 = (BattleClientBase.UnitHideType)LuaScriptMgr.GetNetObject(L, 2, typeof(BattleClientBase.UnitHideType));
		bool o = BattleClientBase.CheckHideTypeHasChange(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUnitHideType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		// Same int argument handling as AppendUnitHideType.
		BattleClientBase.SetUnitHideType(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckNpc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Instance call: GetNetObjectSelf takes the object at index 1, so CheckArgsCount(L, 2)
		// means self plus one argument, as in obj:CheckNpc(layer).
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		CommonAI.ZoneClient.ZoneLayer arg0 = (CommonAI.ZoneClient.ZoneLayer)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonAI.ZoneClient.ZoneLayer));
		obj.CheckNpc(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowNpcTalk(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		// Read with GetNetObject as Dictionary<string, string>; no conversion from a Lua table
		// happens in this wrapper.
		Dictionary<string, string> arg1 = (Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<string, string>));
		obj.ShowNpcTalk(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		CommonAI.ZoneClient.ZoneLayer arg0 = (CommonAI.ZoneClient.ZoneLayer)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonAI.ZoneClient.ZoneLayer));
		// Same self-plus-layer layout as CheckNpc.
		obj.UpdateLayer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateTargetSkill(IntPtr L)
	{
		// A count of 1 is self alone.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		obj.UpdateTargetSkill();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// Update takes an int, so a Lua value of 33.3 arrives as 33.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnvironmentVar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object o = obj.GetEnvironmentVar(arg0);
		// PushVarObject is used because the result is typed object and may hold a value of any
		// type.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendDramaEnd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string argument sits at index 2, after self.
		obj.SendDramaEnd(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetYaoGanPos(IntPtr L)
	{
		// Both floats go in by ref and are pushed back after the call, so Lua receives the
		// possibly changed pair as two results, e.g. local x, y = obj:GetYaoGanPos(0, 0).
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.GetYaoGanPos(ref arg0, ref arg1);
		LuaScriptMgr.Push(L, arg0);
		LuaScriptMgr.Push(L, arg1);
		// Returning 2 tells Lua to take both pushed numbers.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadOk(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// Pushes the bool result as the single return value.
		bool o = obj.LoadOk();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartSeek(IntPtr L)
	{
		// Seven slots in this order: self, three numbers, one value of any type, and two booleans.
		LuaScriptMgr.CheckArgsCount(L, 7);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		// Slot 5 accepts any Lua value, passed through unchanged as object.
		object arg3 = LuaScriptMgr.GetVarObject(L, 5);
		bool arg4 = LuaScriptMgr.GetBoolean(L, 6);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		obj.StartSeek(arg0, arg1, arg2, arg3, arg4, arg5);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopSeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// Self only; nothing is returned.
		obj.StopSeek();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ActorLoadOk(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// Self only; nothing is returned.
		obj.ActorLoadOk();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPlayerUnitByUUID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// The UUID is read as a Lua string and the ZoneUnit result is pushed with PushObject.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonAI.ZoneClient.ZoneUnit o = obj.GetPlayerUnitByUUID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetZoneLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// Self only; the layer is pushed as a wrapped object.
		CommonAI.ZoneClient.ZoneLayer o = obj.GetZoneLayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFxEnable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// One boolean after self.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetFxEnable(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeTarget(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// The id is cast to uint, so 5.6 becomes 5; the boolean at index 3 follows it.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.ChangeTarget(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAutoFightSwitch(IntPtr L)
	{
		// Two overloads, chosen only by stack size: 2 for self plus a bool, 3 for self, bool and
		// string; argument types are not checked before the choice.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			bool o = obj.OnAutoFightSwitch(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
			bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			bool o = obj.OnAutoFightSwitch(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Any other count, such as obj:OnAutoFightSwitch() with only self, raises this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: BattleClientBase.OnAutoFightSwitch");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// The action at index 2 is fetched with GetNetObject and cast to CommonAI.Zone.Action.
		CommonAI.Zone.Action arg0 = (CommonAI.Zone.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonAI.Zone.Action));
		obj.SendAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleClientBase obj = (BattleClientBase)LuaScriptMgr.GetNetObjectSelf(L, 1, "BattleClientBase");
		// Only forwards to the instance Destroy; the Lua-side reference is left as it is by this
		// wrapper.
		obj.Destroy();
		return 0;
	}
}
