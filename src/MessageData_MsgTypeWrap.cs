/*
 * Publishes the MessageData.MsgType enum to Lua as the table "MessageData.MsgType". Each named
 * entry is a callback that pushes the matching enum value. IntToEnum and EnumToInt convert between
 * Lua numbers and those values in both directions.
 */
using System;
using LuaInterface;

public class MessageData_MsgTypeWrap
{
	public MessageData_MsgTypeWrap()
	{
	}
	
	/// <summary>
	/// Shared static table that Register passes to RegisterLib. Each enum member maps to a getter,
	/// plus the two conversion helpers at the end.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[] { 
		new LuaMethod("MailReceive",GetMailReceive),
		new LuaMethod("TeamInvite",GetTeamInvite),
		new LuaMethod("TeamApply",GetTeamApply),
		new LuaMethod("FriendInvite",GetFriendInvite),
		new LuaMethod("FubenFriendInvite",GetFubenFriendInvite),
		new LuaMethod("TradeInvite",GetTradeInvite),
		new LuaMethod("AllyInvite",GetAllyInvite),
		new LuaMethod("LegionApply",GetLegionApply),
		new LuaMethod("TeamChatMsg",GetTeamChatMsg),
		new LuaMethod("LegionChatMsg",GetLegionChatMsg),
		new LuaMethod("AllyChatMsg",GetAllyChatMsg),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
		};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MessageData.MsgType", typeof(MessageData.MsgType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMailReceive(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.MailReceive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamInvite(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.TeamInvite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamApply(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.TeamApply);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFriendInvite(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.FriendInvite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFubenFriendInvite(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.FubenFriendInvite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTradeInvite(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.TradeInvite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllyInvite(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.AllyInvite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLegionApply(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.LegionApply);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTeamChatMsg(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.TeamChatMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLegionChatMsg(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.LegionChatMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllyChatMsg(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.MsgType.AllyChatMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua number is truncated to long and then cast to MsgType without a range check. So
		// 2.7 yields the enum value 2, and a number with no named member still produces an enum
		// value.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		MessageData.MsgType o = (MessageData.MsgType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// Slot 1 must hold a boxed MsgType, such as one pushed by the getters above.
		MessageData.MsgType arg0 = (MessageData.MsgType)LuaScriptMgr.GetVarObject(L, 1);
		// Cast through int and then widened to long before being pushed back as a Lua number.
		long o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
