/*
 * Exposes the C# enum BattleClientBase.UnitHideType to Lua as a read-only library of named
 * constants, plus two helpers that convert between the enum and plain integers. Register must run
 * against a Lua state before scripts can use the table. Each entry in the enums array pairs a Lua
 * key with a static callback, and the callback pushes exactly one value. No field or instance
 * state exists, so calls may come in any order once registration is done.
 */
using LuaInterface;
using System;
using UnityEngine;

public class BattleClientBase_UnitHideTypeWrap {
	/// <summary>
	/// Lookup table handed to RegisterLib; each string is the key Lua scripts index, so renaming a
	/// string changes the script-visible name even if the C# enum member keeps its name. Entries
	/// here must stay in step with the callbacks below, and a member added to the enum is invisible
	/// to Lua until it gets both an entry and a getter.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[] {
		new LuaMethod("None", GetNone),
		new LuaMethod("Actor", GetActor),
		new LuaMethod("OtherPlayer", GetOtherPlayer),
		new LuaMethod("Npc", GetNpc),
		new LuaMethod("Monster", GetMonster),
		new LuaMethod("Pet", GetPet),
		new LuaMethod("Summon", GetSummon),
		new LuaMethod("Spell", GetSpell),
		new LuaMethod("DropItem", GetDropItem),
		new LuaMethod("ActorEffect", GetActorEffect),
		new LuaMethod("OtherPlayerEffect", GetOtherPlayerEffect),
		new LuaMethod("MonsterEffect", GetMonsterEffect),
		new LuaMethod("NpcEffect", GetNpcEffect),
		new LuaMethod("PetEffect", GetPetEffect),
		new LuaMethod("SummonEffect", GetSummonEffect),
		new LuaMethod("SceneEffect", GetSceneEffect),
		new LuaMethod("ActorInfoBar", GetActorInfoBar),
		new LuaMethod("NonActor_InfoBar", GetNonActor_InfoBar),
		new LuaMethod("ActorText", GetActorText),
		new LuaMethod("NonActor_Text", GetNonActor_Text),
		new LuaMethod("ActorEfx", GetActorEfx),
		new LuaMethod("OtherPlayerEfx", GetOtherPlayerEfx),
		new LuaMethod("AllPlayerEfx", GetAllPlayerEfx),
		new LuaMethod("AllPlayer", GetAllPlayer),
		new LuaMethod("NonPlayer_Unit", GetNonPlayer_Unit),
		new LuaMethod("AllUnit", GetAllUnit),
		new LuaMethod("NonActor_UnitEffect", GetNonActor_UnitEffect),
		new LuaMethod("AllUnitEffect", GetAllUnitEffect),
		new LuaMethod("AllEffect", GetAllEffect),
		new LuaMethod("All", GetAll),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(IntPtr L) {
		// Registers under the dotted name with the enum's Type, so the library's key is the same
		// string that appears in Lua code and is bound to the C# type.
		LuaScriptMgr.RegisterLib(L, "BattleClientBase.UnitHideType", typeof(BattleClientBase.UnitHideType), enums);
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code under AOT
	/// compilation; every callback in this class carries it and keeps the LuaCSFunction signature
	/// of taking the state pointer and returning an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNone(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.None);
		// The return value tells Lua how many results were pushed; returning 1 hands back the
		// single enum value, and every getter below follows the same pattern.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActor(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.Actor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOtherPlayer(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.OtherPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNpc(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.Npc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMonster(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.Monster);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPet(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.Pet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSummon(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.Summon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpell(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.Spell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDropItem(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.DropItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.ActorEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOtherPlayerEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.OtherPlayerEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMonsterEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.MonsterEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNpcEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.NpcEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPetEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.PetEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSummonEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.SummonEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSceneEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.SceneEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorInfoBar(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.ActorInfoBar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNonActor_InfoBar(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.NonActor_InfoBar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorText(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.ActorText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNonActor_Text(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.NonActor_Text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetActorEfx(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.ActorEfx);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOtherPlayerEfx(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.OtherPlayerEfx);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllPlayerEfx(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.AllPlayerEfx);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllPlayer(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.AllPlayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNonPlayer_Unit(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.NonPlayer_Unit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllUnit(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.AllUnit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNonActor_UnitEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.NonActor_UnitEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllUnitEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.AllUnitEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllEffect(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.AllEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAll(IntPtr L) {
		LuaScriptMgr.Push(L, BattleClientBase.UnitHideType.All);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L) {
		// lua_tonumber yields a double, and the cast to int truncates toward zero, so a script
		// passing 3.9 gets 3 and -1.5 gets -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# cast to an enum performs no range check, so any integer is accepted, including ones
		// matching no named member; such a value is pushed back unchanged and compares unequal to
		// every named constant.
		BattleClientBase.UnitHideType o = (BattleClientBase.UnitHideType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L) {
		// Unboxing the stack object straight to int throws InvalidCastException unless it holds a
		// boxed int or an enum whose underlying type is int, so passing a Lua number or string
		// here fails instead of converting.
		BattleClientBase.UnitHideType arg0 = (BattleClientBase.UnitHideType)(int)LuaScriptMgr.GetVarObject(L, 1);
		// The int is widened to long before pushing, so the Lua side receives a numeric value even
		// for negative enum values, which stay negative.
		long o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
