/*
 * Exposes HeroInfoHudU to Lua scripts through LuaInterface. Register builds a table of named
 * callbacks and one getter-only field, then hands them to LuaScriptMgr.RegisterLib under the name
 * "HeroInfoHudU", with DisplayNode passed as the base type. Each callback reads values from the
 * Lua stack of state L, where slot 1 is the HUD object and later slots are the arguments. It
 * forwards them to the instance method of the same name, pushes any result, and returns the number
 * of values pushed. Notify, BeforeDetach and BeforeAttach choose a C# overload from the argument
 * count and runtime types, and raise a Lua error when no branch matches.
 */
using System;
using LuaInterface;

public class HeroInfoHudUWrap
{
	/// <summary>
	/// Must run on a Lua state before scripts can call HeroInfoHudU methods. It only builds and
	/// registers tables and keeps no state of its own.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The Lua-visible names match the C# method names, except "New", which maps to
		// _CreateHeroInfoHudU.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnCloseFuncEntryMenu", OnCloseFuncEntryMenu),
			new LuaMethod("OnOpenFuncEntryMenu", OnOpenFuncEntryMenu),
			new LuaMethod("OnClosePKSelectMenu", OnClosePKSelectMenu),
			new LuaMethod("Notify", Notify),
			new LuaMethod("BeforeDetach", BeforeDetach),
			new LuaMethod("BeforeAttach", BeforeAttach),
			new LuaMethod("SetUserHP", SetUserHP),
			new LuaMethod("SetUserMP", SetUserMP),
			new LuaMethod("SetTargetHP", SetTargetHP),
			new LuaMethod("SetTargetMP", SetTargetMP),
			new LuaMethod("SetTargetSkillVisible", SetTargetSkillVisible),
			new LuaMethod("SetTargetSkillProgress", SetTargetSkillProgress),
			new LuaMethod("SetTargetShieldVisible", SetTargetShieldVisible),
			new LuaMethod("SetTargetShieldProgress", SetTargetShieldProgress),
			new LuaMethod("SetSkillShieldPos", SetSkillShieldPos),
			new LuaMethod("ChangeTarget", ChangeTarget),
			new LuaMethod("ChangeTargetHeir", ChangeTargetHeir),
			new LuaMethod("ChangeTargetFrame", ChangeTargetFrame),
			new LuaMethod("RemoveTarget", RemoveTarget),
			new LuaMethod("ShowAttackerInfo", ShowAttackerInfo),
			new LuaMethod("HideAttackerInfo", HideAttackerInfo),
			new LuaMethod("Clear", Clear),
			new LuaMethod("ShowHeroInfo", ShowHeroInfo),
			new LuaMethod("New", _CreateHeroInfoHudU),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Root gets a getter but a null setter, so this wrapper supplies no way to assign Root
		// from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Root", get_Root, null),
		};

		// The final argument registers DisplayNode as the base type of HeroInfoHudU for the Lua
		// binding.
		LuaScriptMgr.RegisterLib(L, "HeroInfoHudU", typeof(HeroInfoHudU), regs, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	/// <summary>
	/// Only the zero-argument form is accepted. HeroInfoHudU.New() sees count 0, pushes one new
	/// object and returns 1. Any argument at all falls through to the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHeroInfoHudU(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			HeroInfoHudU obj = new HeroInfoHudU();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error. The following return only satisfies the int signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: HeroInfoHudU.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached classType field rather than computing typeof on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Root(IntPtr L)
	{
		// Slot 1 is the receiver of the field access.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HeroInfoHudU obj = (HeroInfoHudU)o;

		if (obj == null)
		{
			// A null receiver is reported two ways. A Lua table in slot 1 means Root was looked up
			// on something that is not a HeroInfoHudU. Any other type is treated as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Root");
			else
				LuaDLL.luaL_error(L, "attempt to index Root on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.Root);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCloseFuncEntryMenu(IntPtr L)
	{
		// Two slots: the HUD object plus one ResponseData. The open-menu and PK-select callbacks
		// below use the same shape.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		EventManager.ResponseData arg0 = (EventManager.ResponseData)LuaScriptMgr.GetNetObject(L, 2, typeof(EventManager.ResponseData));
		obj.OnCloseFuncEntryMenu(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnOpenFuncEntryMenu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		EventManager.ResponseData arg0 = (EventManager.ResponseData)LuaScriptMgr.GetNetObject(L, 2, typeof(EventManager.ResponseData));
		obj.OnOpenFuncEntryMenu(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnClosePKSelectMenu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		EventManager.ResponseData arg0 = (EventManager.ResponseData)LuaScriptMgr.GetNetObject(L, 2, typeof(EventManager.ResponseData));
		obj.OnClosePKSelectMenu(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes starts at slot 1, so it checks the receiver, a number for the long and a
		// UserData for slot 3. The UserData branch is tried before the FlagPushData branch, so an
		// argument that passes both checks goes to the UserData overload.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroInfoHudU), typeof(long), typeof(UserData)))
		{
			HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
			// The type check has already passed, so the number is read directly. The cast
			// truncates toward zero, so 12.9 becomes 12.
			long arg0 = (long)LuaDLL.lua_tonumber(L, 2);
			UserData arg1 = (UserData)LuaScriptMgr.GetLuaObject(L, 3);
			bool o = obj.Notify(arg0, arg1);
			// This overload's bool is pushed, so Lua gets one return value.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroInfoHudU), typeof(long), typeof(FlagPushData)))
		{
			HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
			long arg0 = (long)LuaDLL.lua_tonumber(L, 2);
			FlagPushData arg1 = (FlagPushData)LuaScriptMgr.GetLuaObject(L, 3);
			bool o = obj.Notify(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
			long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
			TeamData arg1 = (TeamData)LuaScriptMgr.GetNetObject(L, 3, typeof(TeamData));
			object arg2 = LuaScriptMgr.GetVarObject(L, 4);
			obj.Notify(arg0, arg1, arg2);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: HeroInfoHudU.Notify");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeDetach(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overload chosen by the runtime type of slot 2, with UserData tested first and
		// FlagPushData second. Anything else, or a count other than 2, ends in the error below.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroInfoHudU), typeof(UserData)))
		{
			HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
			UserData arg0 = (UserData)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeDetach(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroInfoHudU), typeof(FlagPushData)))
		{
			HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
			FlagPushData arg0 = (FlagPushData)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeDetach(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: HeroInfoHudU.BeforeDetach");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BeforeAttach(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Same dispatch as BeforeDetach: UserData is checked before FlagPushData, and any other
		// shape raises an error.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroInfoHudU), typeof(UserData)))
		{
			HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
			UserData arg0 = (UserData)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeAttach(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HeroInfoHudU), typeof(FlagPushData)))
		{
			HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
			FlagPushData arg0 = (FlagPushData)LuaScriptMgr.GetLuaObject(L, 2);
			obj.BeforeAttach(arg0);
			return 0;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: HeroInfoHudU.BeforeAttach");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUserHP(IntPtr L)
	{
		// Needs exactly four slots: the receiver and three numbers. Each number is cast to int, so
		// 99.7 arrives as 99.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetUserHP(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetUserMP(IntPtr L)
	{
		// Same four-slot, three-int shape as SetUserHP, with the same truncation.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetUserMP(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTargetHP(IntPtr L)
	{
		// Same shape as SetUserHP, but forwarded to SetTargetHP.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetTargetHP(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTargetMP(IntPtr L)
	{
		// Same shape again, forwarded to SetTargetMP.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.SetTargetMP(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTargetSkillVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		// Slot 2 is read as a Lua boolean.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetTargetSkillVisible(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTargetSkillProgress(IntPtr L)
	{
		// Three slots. The number is narrowed to float and the string comes from slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetTargetSkillProgress(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTargetShieldVisible(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetTargetShieldVisible(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTargetShieldProgress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		// Both numbers are truncated to int before the call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetTargetShieldProgress(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSkillShieldPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetSkillShieldPos(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeTarget(IntPtr L)
	{
		// Eleven slots: the receiver plus ten arguments. Argument k is read from slot k + 2, so
		// arg0 comes from slot 2 and arg9 from slot 11. Adding or reordering a parameter means
		// changing this count and every slot index below.
		LuaScriptMgr.CheckArgsCount(L, 11);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		int arg6 = (int)LuaScriptMgr.GetNumber(L, 8);
		int arg7 = (int)LuaScriptMgr.GetNumber(L, 9);
		int arg8 = (int)LuaScriptMgr.GetNumber(L, 10);
		// The last argument must be a HeirInfo object. GetNetObject is asked for exactly that
		// type.
		XmdsCommon.Message.MonsterVisibleDataB2C.HeirInfo arg9 = (XmdsCommon.Message.MonsterVisibleDataB2C.HeirInfo)LuaScriptMgr.GetNetObject(L, 11, typeof(XmdsCommon.Message.MonsterVisibleDataB2C.HeirInfo));
		obj.ChangeTarget(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8, arg9);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeTargetHeir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		// Takes only the HeirInfo part that ChangeTarget also receives in slot 11.
		XmdsCommon.Message.MonsterVisibleDataB2C.HeirInfo arg0 = (XmdsCommon.Message.MonsterVisibleDataB2C.HeirInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(XmdsCommon.Message.MonsterVisibleDataB2C.HeirInfo));
		obj.ChangeTargetHeir(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeTargetFrame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		// A single number, truncated to int.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeTargetFrame(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveTarget(IntPtr L)
	{
		// Takes no arguments beyond the receiver, so a call with any extra value fails the count
		// check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		obj.RemoveTarget();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAttackerInfo(IntPtr L)
	{
		// Slot order is number, string, number. Both numbers are truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.ShowAttackerInfo(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAttackerInfo(IntPtr L)
	{
		// Receiver only, like RemoveTarget.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		obj.HideAttackerInfo();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Two slots: the receiver and one boolean flag passed straight to Clear.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowHeroInfo(IntPtr L)
	{
		// Two slots: the receiver and one boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HeroInfoHudU obj = (HeroInfoHudU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HeroInfoHudU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ShowHeroInfo(arg0);
		return 0;
	}

	/// <summary>
	/// Cached Type object pushed by GetClassType.
	/// </summary>
	static Type classType = typeof(HeroInfoHudU);
}
