/*
 * Exposes TeamQuestHud to Lua under the name "TeamQuestHud" and registers DisplayNode as its base
 * type. As a result, members registered for DisplayNode are also reachable from Lua. Method
 * callbacks take the instance from slot 1, convert the other arguments to .NET types, call through
 * and push any result. The three read-only properties hand back the objects they hold as
 * references.
 */
using System;
using XmdsCommon;
using LuaInterface;
using CommonUnity3D.UGUI;

public class TeamQuestHudWrap
{
	public TeamQuestHudWrap()
	{
	}

	/// <summary>
	/// Computed once when the class is initialized and pushed by GetClassType.
	/// </summary>
	private static Type classType = typeof(TeamQuestHud);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
            new LuaMethod("OnOpenFuncEntryMenu", OnOpenFuncEntryMenu),
			new LuaMethod("OnCloseFuncEntryMenu", OnCloseFuncEntryMenu),
			new LuaMethod("Notify", Notify),
			new LuaMethod("BeforeDetach", BeforeDetach),
			new LuaMethod("BeforeAttach", BeforeAttach),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateTeamQuestHud),
			new LuaMethod("GetClassType", GetClassType),
		};

		// With a null setter in each entry, Root, Team and Quest can be read from Lua but not
		// assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Root", get_Root, null),
			new LuaField("Team", get_Team, null),
			new LuaField("Quest", get_Quest, null),
		};

		// Passing typeof(DisplayNode) as the base links this library to DisplayNode's
		// registration, so a member not found here can be resolved from DisplayNode.
		LuaScriptMgr.RegisterLib(L, "TeamQuestHud", typeof(TeamQuestHud), regs, fields, typeof(DisplayNode));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTeamQuestHud(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only TeamQuestHud.New() with no arguments creates an instance; any other count raises
		// the Lua error below.
		if (count == 0)
		{
			TeamQuestHud obj = new TeamQuestHud();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: TeamQuestHud.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Root(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamQuestHud target = (TeamQuestHud)obj;

		// Casting to object forces a plain reference comparison, so any == operator defined on
		// TeamQuestHud or its bases is bypassed.
		if ((object)target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table means a missing member name on a Lua-side object; any other type is reported
			// as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Root");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Root on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, target.Root);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Team(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamQuestHud target = (TeamQuestHud)obj;

		if ((object)target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Team");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Team on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, target.Team);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Quest(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamQuestHud target = (TeamQuestHud)obj;

		if ((object)target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quest");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quest on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, target.Quest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnOpenFuncEntryMenu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamQuestHud obj = (TeamQuestHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamQuestHud");
		// The second argument must be an EventManager.ResponseData object from C#, because Lua
		// values are not converted into this type.
		EventManager.ResponseData arg0 = (EventManager.ResponseData)LuaScriptMgr.GetNetObject(L, 2, typeof(EventManager.ResponseData));
		obj.OnOpenFuncEntryMenu(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnCloseFuncEntryMenu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamQuestHud obj = (TeamQuestHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamQuestHud");
		EventManager.ResponseData arg0 = (EventManager.ResponseData)LuaScriptMgr.GetNetObject(L, 2, typeof(EventManager.ResponseData));
		obj.OnCloseFuncEntryMenu(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Notify(IntPtr L)
	{
		// Expects self, a numeric status code and a UserData payload.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TeamQuestHud obj = (TeamQuestHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamQuestHud");
		// The Lua number is truncated to long before it is passed on.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		UserData arg1 = (UserData)LuaScriptMgr.GetNetObject(L, 3, typeof(UserData));
		// Notify's bool result is the only value returned to Lua by this method callback.
		bool o = obj.Notify(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeforeDetach(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamQuestHud obj = (TeamQuestHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamQuestHud");
		// BeforeDetach and BeforeAttach both take a single UserData argument from slot 2.
		UserData arg0 = (UserData)LuaScriptMgr.GetNetObject(L, 2, typeof(UserData));
		obj.BeforeDetach(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeforeAttach(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamQuestHud obj = (TeamQuestHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamQuestHud");
		UserData arg0 = (UserData)LuaScriptMgr.GetNetObject(L, 2, typeof(UserData));
		obj.BeforeAttach(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamQuestHud obj = (TeamQuestHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamQuestHud");
		// The flag from slot 2 is forwarded unchanged to TeamQuestHud.Clear.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
