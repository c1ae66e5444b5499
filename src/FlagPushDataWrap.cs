/*
 * Exposes FlagPushData to Lua. Register builds two arrays and hands both to
 * LuaScriptMgr.RegisterLib under the name FlagPushData: one holds method wrappers, the other holds
 * read-only constant getters. Each wrapper is a static callback that reads its arguments off the
 * Lua stack, where the FlagPushData instance sits at index 1 for instance methods. It then calls
 * the matching FlagPushData member, pushes any result and returns how many values it pushed. Lua
 * code obtains instances through New and calls the other wrappers on them. Apart from the cached
 * Type, the wrappers hold no state of their own.
 */
using System;
using LuaInterface;

public class FlagPushDataWrap
{
	/// <summary>
	/// The strings in these arrays are the exact keys Lua scripts look up, so renaming a string
	/// here breaks callers. Renaming the C# callback only needs this reference updated.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// New maps to _CreateFlagPushData and GetClassType to the cached Type. Every other entry
		// forwards to the FlagPushData member of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitNetWork", InitNetWork),
			new LuaMethod("SetAttribute", SetAttribute),
			new LuaMethod("GetFlagState", GetFlagState),
			new LuaMethod("AttachObserver", AttachObserver),
			new LuaMethod("DetachObserver", DetachObserver),
			new LuaMethod("AttachLuaObserver", AttachLuaObserver),
			new LuaMethod("DetachLuaObserver", DetachLuaObserver),
			new LuaMethod("Notify", Notify),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateFlagPushData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field gets a getter and a null setter, so Lua can read these constants but has no
		// setter to assign them. Adding a constant to FlagPushData needs both an entry here and a
		// matching get_ callback below.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("FLAG_MAIL", get_FLAG_MAIL, null),
			new LuaField("FLAG_SIGN", get_FLAG_SIGN, null),
			new LuaField("FLAG_ACTIVITY_CENTER", get_FLAG_ACTIVITY_CENTER, null),
			new LuaField("FLAG_MASTERY", get_FLAG_MASTERY, null),
			new LuaField("FLAG_MASTERY_RING", get_FLAG_MASTERY_RING, null),
			new LuaField("FLAG_SHOPMALL", get_FLAG_SHOPMALL, null),
			new LuaField("FLAG_ATTRIBUTE", get_FLAG_ATTRIBUTE, null),
			new LuaField("FLAG_ACHIEVEMENT", get_FLAG_ACHIEVEMENT, null),
			new LuaField("FLAG_GUILD", get_FLAG_GUILD, null),
			new LuaField("FLAG_ALLY", get_FLAG_ALLY, null),
			new LuaField("FLAG_JJC_ENTER", get_FLAG_JJC_ENTER, null),
			new LuaField("FLAG_JJC_REWARD", get_FLAG_JJC_REWARD, null),
			new LuaField("FLAG_SOLO", get_FLAG_SOLO, null),
			new LuaField("FLAG_SOLO_TIME", get_FLAG_SOLO_TIME, null),
			new LuaField("FLAG_MEDAL", get_FLAG_MEDAL, null),
			new LuaField("FLAG_MOUNT", get_FLAG_MOUNT, null),
			new LuaField("FLAG_ALLY_FIGHT", get_FLAG_ALLY_FIGHT, null),
			new LuaField("FLAG_VIP", get_FLAG_VIP, null),
			new LuaField("FLAG_WING", get_FLAG_WING, null),
			new LuaField("FLAG_SKILL", get_FLAG_SKILL, null),
			new LuaField("FLAG_CROSS_SERVER", get_FLAG_CROSS_SERVER, null),
			new LuaField("FLAG_PET", get_FLAG_PET, null),
			new LuaField("FLAG_DUNGEON_SUPPER", get_FLAG_DUNGEON_SUPPER, null),
			new LuaField("FLAG_DUNGEON_SUPPER_NORMAL", get_FLAG_DUNGEON_SUPPER_NORMAL, null),
			new LuaField("FLAG_DUNGEON_SUPPER_ELITE", get_FLAG_DUNGEON_SUPPER_ELITE, null),
			new LuaField("FLAG_DUNGEON_SUPPER_HERO", get_FLAG_DUNGEON_SUPPER_HERO, null),
			new LuaField("FLAG_DAILY_VITALITY", get_FLAG_DAILY_VITALITY, null),
			new LuaField("FLAG_DAILY_TASK", get_FLAG_DAILY_TASK, null),
			new LuaField("FLAG_FIRST_PAY", get_FLAG_FIRST_PAY, null),
			new LuaField("FLAG_DAILY_PAY", get_FLAG_DAILY_PAY, null),
			new LuaField("FLAG_EQUIP_LEVEL_UP", get_FLAG_EQUIP_LEVEL_UP, null),
			new LuaField("FLAG_EQUIP_COLOR_UP", get_FLAG_EQUIP_COLOR_UP, null),
			new LuaField("FLAG_COMBINE", get_FLAG_COMBINE, null),
			new LuaField("FLAG_BOSS_HOME", get_FLAG_BOSS_HOME, null),
			new LuaField("FLAG_JWBZ", get_FLAG_JWBZ, null),
			new LuaField("FLAG_OFFLINE", get_FLAG_OFFLINE, null),
		};

		// The base type passed here is System.Object, so FlagPushData is registered with the root
		// object as its parent.
		LuaScriptMgr.RegisterLib(L, "FlagPushData", typeof(FlagPushData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFlagPushData(IntPtr L)
	{
		// For a fresh call, lua_gettop gives the number of arguments. New() yields 0 and builds an
		// object, while New(x) yields 1 and is rejected.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FlagPushData obj = new FlagPushData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 after it
			// only gives this path a value.
			LuaDLL.luaL_error(L, "invalid arguments to method: FlagPushData.New");
		}

		return 0;
	}

	/// <summary>
	/// This is evaluated once when the class is initialised; GetClassType pushes this same
	/// reference on every call.
	/// </summary>
	static Type classType = typeof(FlagPushData);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Each get_ callback pushes one static member of FlagPushData and reports one result. None of
	/// them reads anything from the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_MAIL(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_MAIL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_SIGN(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_SIGN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_ACTIVITY_CENTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_ACTIVITY_CENTER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_MASTERY(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_MASTERY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_MASTERY_RING(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_MASTERY_RING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_SHOPMALL(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_SHOPMALL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_ATTRIBUTE(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_ATTRIBUTE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_ACHIEVEMENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_ACHIEVEMENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_GUILD(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_GUILD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_ALLY(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_ALLY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_JJC_ENTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_JJC_ENTER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_JJC_REWARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_JJC_REWARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_SOLO(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_SOLO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_SOLO_TIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_SOLO_TIME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_MEDAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_MEDAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_MOUNT(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_MOUNT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_ALLY_FIGHT(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_ALLY_FIGHT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_VIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_VIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_WING(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_WING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_SKILL(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_SKILL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_CROSS_SERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_CROSS_SERVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_PET(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_PET);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_DUNGEON_SUPPER(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_DUNGEON_SUPPER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_DUNGEON_SUPPER_NORMAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_DUNGEON_SUPPER_NORMAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_DUNGEON_SUPPER_ELITE(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_DUNGEON_SUPPER_ELITE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_DUNGEON_SUPPER_HERO(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_DUNGEON_SUPPER_HERO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_DAILY_VITALITY(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_DAILY_VITALITY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_DAILY_TASK(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_DAILY_TASK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_FIRST_PAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_FIRST_PAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_DAILY_PAY(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_DAILY_PAY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_EQUIP_LEVEL_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_EQUIP_LEVEL_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_EQUIP_COLOR_UP(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_EQUIP_COLOR_UP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_COMBINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_COMBINE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_BOSS_HOME(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_BOSS_HOME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_JWBZ(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_JWBZ);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FLAG_OFFLINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, FlagPushData.FLAG_OFFLINE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitNetWork(IntPtr L)
	{
		// The only argument is the instance itself, so a call written with a dot and no argument
		// fails the count check before GetNetObjectSelf runs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		obj.InitNetWork();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		// The Int32 cast truncates toward zero, so 2.9 passed from Lua arrives as 2 and -2.9
		// arrives as -2. The same applies to slot 3.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		// The Int64 result is pushed back as the single value Lua receives.
		System.Int64 o = obj.SetAttribute(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFlagState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 o = obj.GetFlagState(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		// Slot 2 is fetched as a CLR object of type IObserver<FlagPushData>. AttachLuaObserver, by
		// contrast, takes a Lua table.
		IObserver<FlagPushData> arg0 = (IObserver<FlagPushData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<FlagPushData>));
		obj.AttachObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		IObserver<FlagPushData> arg0 = (IObserver<FlagPushData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<FlagPushData>));
		obj.DetachObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachLuaObserver(IntPtr L)
	{
		// Three slots are read: the instance, a number truncated to Int32, and a Lua table fetched
		// with GetLuaTable and passed on as a LuaTable reference.
		LuaScriptMgr.CheckArgsCount(L, 3);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		obj.AttachLuaObserver(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		// Only the number reaches DetachLuaObserver, with no table, so detaching is requested by
		// the same kind of integer that AttachLuaObserver takes first.
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		obj.DetachLuaObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		// This is cast to Int64 rather than Int32, the same width as SetAttribute's return value.
		// Fractional parts are still dropped by the cast.
		System.Int64 arg0 = (System.Int64)LuaScriptMgr.GetNumber(L, 2);
		obj.Notify(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		FlagPushData obj = (FlagPushData)LuaScriptMgr.GetNetObjectSelf(L, 1, "FlagPushData");
		// Two slots are read: the instance and a boolean. Nothing is pushed back, so Lua receives
		// no return value.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
