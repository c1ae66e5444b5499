/*
 * Publishes the TeamData.NotiFyStatus enum to Lua as the library "TeamData.NotiFyStatus", with one
 * callback per member that pushes that member. Two helpers, IntToEnum and EnumToInt, convert
 * between numbers and enum values.
 */
using System;
using XmdsCommon;
using LuaInterface;

public class TeamData_NotiFyStatusWrap
{
	public static void Register(IntPtr L)
	{
        LuaScriptMgr.RegisterLib(L, "TeamData.NotiFyStatus", typeof(TeamData.NotiFyStatus), enums);
	}

    /// <summary>
    /// The static table is built before Register runs, so the array is ready as soon as the class
    /// is first used.
    /// </summary>
    private static LuaMethod[] enums = new LuaMethod[]{
        new LuaMethod("TeamUpdate", GetTeamUpdate),
        new LuaMethod("MemberUpdate", GetMemberUpdate),
        new LuaMethod("TeamJoinOrLeave", GetTeamJoinOrLeave),
        new LuaMethod("ALL", GetALL),
        new LuaMethod("IntToEnum", IntToEnum),
        new LuaMethod("EnumToInt", EnumToInt),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamUpdate(IntPtr L)
	{
        LuaScriptMgr.Push(L, TeamData.NotiFyStatus.TeamUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMemberUpdate(IntPtr L)
	{
        LuaScriptMgr.Push(L, TeamData.NotiFyStatus.MemberUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamJoinOrLeave(IntPtr L)
	{
        LuaScriptMgr.Push(L, TeamData.NotiFyStatus.TeamJoinOrLeave);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetALL(IntPtr L)
	{
        LuaScriptMgr.Push(L, TeamData.NotiFyStatus.ALL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{        
		// lua_tonumber reads slot 1 without a type check, and a C# cast to the enum accepts any
		// long, including values that match no named member.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		TeamData.NotiFyStatus o = (TeamData.NotiFyStatus)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// The unboxing cast only succeeds if GetVarObject returns a boxed long.
		TeamData.NotiFyStatus arg0 = (TeamData.NotiFyStatus)(long)LuaScriptMgr.GetVarObject(L, 1);
		long o = (long)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
