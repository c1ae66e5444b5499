/*
 * Exposes TeamData to Lua scripts through LuaScriptMgr by registering a library of static
 * callbacks under the name "TeamData". Each method callback checks the argument count, takes the
 * TeamData instance from stack slot 1, converts the remaining Lua values to .NET types, forwards
 * the call and pushes any result back. Property getters likewise read the instance from slot 1,
 * but raise a Lua error when it cannot be resolved. Lua may only read the five properties, because
 * no setters are registered. Register must run against a Lua state before scripts can use any of
 * this.
 */
using System;
using XmdsCommon;
using LuaInterface;

public class TeamDataWrap
{
	public TeamDataWrap()
	{
	}

	/// <summary>
	/// Computed once when the class is initialized and returned unchanged by every GetClassType
	/// call.
	/// </summary>
	private static Type classType = typeof(TeamData);

	public static void Register(IntPtr L)
	{
		// Maps each Lua-visible name to its callback; "New" is bound to _CreateTeamData, so
		// scripts construct instances with TeamData.New().
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("InitNetWork", InitNetWork),
			new LuaMethod("RequestLeaveTeam", RequestLeaveTeam),
			new LuaMethod("IsLeader", IsLeader),
			new LuaMethod("IsTeamMember", IsTeamMember),
			new LuaMethod("AttachObserver", AttachObserver),
			new LuaMethod("DetachObserver", DetachObserver),
			new LuaMethod("AttachLuaObserver", AttachLuaObserver),
			new LuaMethod("DetachLuaObserver", DetachLuaObserver),
			new LuaMethod("Notify", Notify),
			new LuaMethod("Update", Update),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateTeamData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The third argument of each LuaField is the setter; passing null makes every one of these
		// properties read-only from Lua.
		LuaField[] fields = new LuaField[] 
		{
            new LuaField("HasTeam", get_HasTeam, null),
			new LuaField("TeamId", get_TeamId, null),
			new LuaField("MemberCount", get_MemberCount, null),
			new LuaField("IsTeamFull", get_IsTeamFull, null),
			new LuaField("TeamList", get_TeamList, null),
		};

		// Registers the library with System.Object as the base type, so no inherited members
		// beyond Object's are linked in.
		LuaScriptMgr.RegisterLib(L, "TeamData", typeof(TeamData), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateTeamData(IntPtr L)
	{
		// lua_gettop returns how many values the caller passed, which is the only check this
		// constructor makes.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless form is supported; TeamData.New(x) with any argument falls
		// through to the error below.
		if (count == 0)
		{
			TeamData obj = new TeamData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: TeamData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_HasTeam(IntPtr L)
	{
		// Getters are called with the indexed object in slot 1; a value that does not resolve to
		// an object gives null here.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamData target = (TeamData)obj;

		if (target == null)
		{
			// A table in slot 1 means a Lua-side object was indexed with a name it lacks, while
			// any other type is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HasTeam");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HasTeam on a nil value");
			}
		}

        LuaScriptMgr.Push(L, target.HasTeam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TeamId(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamData target = (TeamData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.TeamId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_MemberCount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamData target = (TeamData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MemberCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MemberCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, target.MemberCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsTeamFull(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamData target = (TeamData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsTeamFull");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsTeamFull on a nil value");
			}
		}

        LuaScriptMgr.Push(L, target.IsTeamFull);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TeamList(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		TeamData target = (TeamData)obj;

		if (target == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamList on a nil value");
			}
		}

        // PushObject is used instead of Push because TeamList is passed to Lua as an object
        // reference rather than as a primitive value.
        LuaScriptMgr.PushObject(L, target.TeamList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitNetWork(IntPtr L)
	{
		// The count includes self, so InitNetWork takes no arguments beyond the instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		obj.InitNetWork();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RequestLeaveTeam(IntPtr L)
	{
		// Expects self plus one callback.
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
        Action<pomelo.area.LeaveTeamResponse> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		// Anything other than a Lua function is fetched as an existing .NET delegate of the
		// matching type.
		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (Action<pomelo.area.LeaveTeamResponse>)LuaScriptMgr.GetNetObject(L, 2, typeof(Action<pomelo.area.LeaveTeamResponse>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
            // Wraps the Lua function so that TeamData can call it as an ordinary Action; the
            // lambda keeps both func and L from this call.
            arg0 = (param0) =>
            {
                // BeginPCall records the stack top, the response is pushed as one argument, PCall
                // runs the function with that single argument, and EndPCall restores the stack to
                // the recorded top.
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
		}

		obj.RequestLeaveTeam(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsLeader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		bool o = obj.IsLeader();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsTeamMember(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		// The member is looked up by a string key taken from slot 2.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsTeamMember(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AttachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
        // The observer must already be a .NET object implementing IObserverExt<TeamData>; a plain
        // Lua table is passed through AttachLuaObserver instead.
        IObserverExt<TeamData> arg0 = (IObserverExt<TeamData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserverExt<TeamData>));
		obj.AttachObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
        IObserverExt<TeamData> arg0 = (IObserverExt<TeamData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserverExt<TeamData>));
		obj.DetachObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AttachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		// The Lua number is truncated toward zero by the int cast, so a key of 2.9 becomes 2;
		// DetachLuaObserver must pass the same integer to remove the observer.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		obj.AttachLuaObserver(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DetachLuaObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		// The status code arrives as a Lua number and is truncated to long, so 3.7 becomes 3.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		// GetVarObject accepts a value of any Lua type, so the payload can be a table, a string, a
		// number or a .NET object.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.Notify(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		// Lua numbers are doubles, and this cast narrows the value to float precision before
		// Update is called.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.Update(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		TeamData obj = (TeamData)LuaScriptMgr.GetNetObjectSelf(L, 1, "TeamData");
		// The flag from slot 2 is passed unchanged to TeamData.Clear.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
