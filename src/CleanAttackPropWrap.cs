/*
 * Exposes CleanAttackProp to Lua scripts through LuaInterface. Register builds one table of static
 * functions (New, GetClassType) and one of field accessors, then passes both to
 * LuaScriptMgr.RegisterLib under the Lua name "CleanAttackProp". Each accessor is a native
 * callback that first resolves the instance at stack slot 1 through GetTarget. A getter then
 * pushes one property value and returns 1, while a setter reads the new value from slot 3, assigns
 * it and returns 0. Scalars move through Push, GetNumber, GetString and GetBoolean, while nested
 * objects such as effects, spell, move and sub-attacks move through PushObject and GetNetObject.
 */
using System;
using LuaInterface;

public class CleanAttackPropWrap
{
	/// <summary>
	/// Cached Type object that GetClassType hands back to Lua.
	/// </summary>
	private static Type classType = typeof(CleanAttackProp);

	public static void Register(IntPtr L)
	{
		// Static entries reachable on the library table itself: New wraps the constructor and
		// GetClassType returns classType.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCleanAttackProp),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs the name scripts index with its getter and setter; the same name
		// strings are passed to GetTarget so error messages match what the script wrote.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Attack", get_Attack, set_Attack),
			new LuaField("BuffId", get_BuffId, set_BuffId),
			new LuaField("CrushPercent", get_CrushPercent, set_CrushPercent),
			new LuaField("DamageActionName", get_DamageActionName, set_DamageActionName),
			new LuaField("HitMoveBodyAttackSize", get_HitMoveBodyAttackSize, set_HitMoveBodyAttackSize),
			new LuaField("HitMoveMType", get_HitMoveMType, set_HitMoveMType),
			new LuaField("IsDamageProtect", get_IsDamageProtect, set_IsDamageProtect),
			new LuaField("KnockOutTimeMS", get_KnockOutTimeMS, set_KnockOutTimeMS),
			new LuaField("MaskDamage", get_MaskDamage, set_MaskDamage),
			new LuaField("MaskHitFly", get_MaskHitFly, set_MaskHitFly),
			new LuaField("MaskKnockDown", get_MaskKnockDown, set_MaskKnockDown),
			new LuaField("MaskMustCritical", get_MaskMustCritical, set_MaskMustCritical),
			new LuaField("MaskMustHit", get_MaskMustHit, set_MaskMustHit),
			new LuaField("Weight", get_Weight, set_Weight),
			new LuaField("CrushEffect", get_CrushEffect, set_CrushEffect),
			new LuaField("Effect", get_Effect, set_Effect),
			new LuaField("FlyFallenDownAttack", get_FlyFallenDownAttack, set_FlyFallenDownAttack),
			new LuaField("HitMoveBodyAttack", get_HitMoveBodyAttack, set_HitMoveBodyAttack),
			new LuaField("Spell", get_Spell, set_Spell),
			new LuaField("HitMove", get_HitMove, set_HitMove),
		};

		// typeof(object) goes in the base-type argument, so this library is registered without
		// another wrapped class as its parent.
		LuaScriptMgr.RegisterLib(L, "CleanAttackProp", typeof(CleanAttackProp), regs, fields, typeof(object));
	}

	/// <summary>
	/// The attribute lets native Lua code call this method back under ahead-of-time compilation;
	/// every Lua callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateCleanAttackProp(IntPtr L)
	{
		// lua_gettop returns how many arguments the script passed, since the stack holds only this
		// call's arguments.
		int count = LuaDLL.lua_gettop(L);

		// Only the one-argument form is supported: CleanAttackProp.New(p) gives count 1 and wraps
		// p, while New() or New(p, x) falls through to the error below.
		if (count == 1)
		{
			// GetNetObject fetches slot 1 as a CommonAI.Zone.AttackProp, the source the new
			// wrapper is built from.
			CommonAI.Zone.AttackProp arg0 = (CommonAI.Zone.AttackProp)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonAI.Zone.AttackProp));
			CleanAttackProp obj = new CleanAttackProp(arg0);
			// The new instance goes back to Lua as an object, and returning 1 tells Lua there is
			// one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error in the calling script; the return 0 gives the C# method a
		// value on every path.
		LuaDLL.luaL_error(L, "invalid arguments to method: CleanAttackProp.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// One result: the cached Type, for scripts that need the C# type of this class.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Shared by every getter and setter: slot 1 holds the object being indexed, and member is used
	/// only to build the error message.
	/// </summary>
	private static CleanAttackProp GetTarget(IntPtr L, string member)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CleanAttackProp obj = (CleanAttackProp)o;

		// A null result means slot 1 maps to no C# object, and the message depends on what the
		// script actually indexed.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 is reported as an unknown member, and anything else is reported as
			// indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + member);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
			}
		}

		// Callers dereference the result straight away, so on a null target the error raised above
		// is what stops them.
		return obj;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Attack(IntPtr L)
	{
		// Getter pattern used by all getters below: resolve the target, push one value, return 1
		// as the result count.
		CleanAttackProp obj = GetTarget(L, "Attack");
		LuaScriptMgr.Push(L, obj.Attack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_BuffId(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "BuffId");
		LuaScriptMgr.Push(L, obj.BuffId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_CrushPercent(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "CrushPercent");
		LuaScriptMgr.Push(L, obj.CrushPercent);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DamageActionName(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "DamageActionName");
		LuaScriptMgr.Push(L, obj.DamageActionName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_HitMoveBodyAttackSize(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMoveBodyAttackSize");
		LuaScriptMgr.Push(L, obj.HitMoveBodyAttackSize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_HitMoveMType(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMoveMType");
		LuaScriptMgr.Push(L, obj.HitMoveMType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_IsDamageProtect(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "IsDamageProtect");
		LuaScriptMgr.Push(L, obj.IsDamageProtect);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_KnockOutTimeMS(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "KnockOutTimeMS");
		LuaScriptMgr.Push(L, obj.KnockOutTimeMS);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_MaskDamage(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskDamage");
		LuaScriptMgr.Push(L, obj.MaskDamage);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_MaskHitFly(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskHitFly");
		LuaScriptMgr.Push(L, obj.MaskHitFly);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_MaskKnockDown(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskKnockDown");
		LuaScriptMgr.Push(L, obj.MaskKnockDown);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_MaskMustCritical(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskMustCritical");
		LuaScriptMgr.Push(L, obj.MaskMustCritical);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_MaskMustHit(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskMustHit");
		LuaScriptMgr.Push(L, obj.MaskMustHit);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Weight(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "Weight");
		LuaScriptMgr.Push(L, obj.Weight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_CrushEffect(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "CrushEffect");
		LuaScriptMgr.PushObject(L, obj.CrushEffect);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Effect(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "Effect");
		LuaScriptMgr.PushObject(L, obj.Effect);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_FlyFallenDownAttack(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "FlyFallenDownAttack");
		LuaScriptMgr.PushObject(L, obj.FlyFallenDownAttack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_HitMoveBodyAttack(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMoveBodyAttack");
		LuaScriptMgr.PushObject(L, obj.HitMoveBodyAttack);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Spell(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "Spell");
		LuaScriptMgr.PushObject(L, obj.Spell);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_HitMove(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMove");
		LuaScriptMgr.PushObject(L, obj.HitMove);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Attack(IntPtr L)
	{
		// Setter pattern used by all setters below: the assigned value sits at slot 3, and
		// returning 0 means no results go back to Lua.
		CleanAttackProp obj = GetTarget(L, "Attack");
		// Lua numbers arrive as double, and the cast to int truncates toward zero: 12.7 becomes 12
		// and -3.9 becomes -3.
		obj.Attack = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_BuffId(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "BuffId");
		// Same truncation as Attack, so a fractional id such as 4.5 is stored as 4.
		obj.BuffId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_CrushPercent(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "CrushPercent");
		// The double is narrowed to float, so values may lose precision beyond about seven
		// significant digits.
		obj.CrushPercent = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_DamageActionName(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "DamageActionName");
		// GetString reads slot 3 as the new action name.
		obj.DamageActionName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_HitMoveBodyAttackSize(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMoveBodyAttackSize");
		obj.HitMoveBodyAttackSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_HitMoveMType(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMoveMType");
		// Truncated to int like the other integer fields.
		obj.HitMoveMType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_IsDamageProtect(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "IsDamageProtect");
		// GetBoolean reads slot 3 as the new flag value; the Mask setters below follow the same
		// pattern.
		obj.IsDamageProtect = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_KnockOutTimeMS(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "KnockOutTimeMS");
		// Truncated to int, so 1500.9 is stored as 1500.
		obj.KnockOutTimeMS = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_MaskDamage(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskDamage");
		obj.MaskDamage = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_MaskHitFly(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskHitFly");
		obj.MaskHitFly = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_MaskKnockDown(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskKnockDown");
		obj.MaskKnockDown = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_MaskMustCritical(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskMustCritical");
		obj.MaskMustCritical = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_MaskMustHit(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "MaskMustHit");
		obj.MaskMustHit = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Weight(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "Weight");
		// Truncated to int like Attack.
		obj.Weight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_CrushEffect(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "CrushEffect");
		// GetNetObject asks for a CleanLaunchEffect at slot 3 and the result is cast to that type
		// before it is stored.
		obj.CrushEffect = (CleanLaunchEffect)LuaScriptMgr.GetNetObject(L, 3, typeof(CleanLaunchEffect));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Effect(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "Effect");
		obj.Effect = (CleanLaunchEffect)LuaScriptMgr.GetNetObject(L, 3, typeof(CleanLaunchEffect));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_FlyFallenDownAttack(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "FlyFallenDownAttack");
		// Takes another CleanAttackProp, so one attack can carry a nested attack that scripts
		// reach and edit through the same accessors.
		obj.FlyFallenDownAttack = (CleanAttackProp)LuaScriptMgr.GetNetObject(L, 3, typeof(CleanAttackProp));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_HitMoveBodyAttack(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMoveBodyAttack");
		// Same nested CleanAttackProp form as FlyFallenDownAttack.
		obj.HitMoveBodyAttack = (CleanAttackProp)LuaScriptMgr.GetNetObject(L, 3, typeof(CleanAttackProp));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Spell(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "Spell");
		// Slot 3 must hold a CleanLaunchSpell, fetched the same way as the effects.
		obj.Spell = (CleanLaunchSpell)LuaScriptMgr.GetNetObject(L, 3, typeof(CleanLaunchSpell));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_HitMove(IntPtr L)
	{
		CleanAttackProp obj = GetTarget(L, "HitMove");
		// Slot 3 must hold a CleanStartMove; this is the last object-valued setter and follows the
		// same pattern.
		obj.HitMove = (CleanStartMove)LuaScriptMgr.GetNetObject(L, 3, typeof(CleanStartMove));
		return 0;
	}
}
