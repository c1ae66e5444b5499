/*
 * Publishes the MessageData.NotiFyStatus enum to Lua as the table "MessageData.NotiFyStatus". It
 * offers getters for AddMsg, RemoveMsg and ALL, plus number and enum conversions.
 */
using System;
using LuaInterface;

public class MessageData_NotiFyStatusWrap
{
	public MessageData_NotiFyStatusWrap()
	{
	}
	
	private static LuaMethod[] enums = new LuaMethod[] { 
		new LuaMethod("AddMsg",GetAddMsg),
		new LuaMethod("RemoveMsg",GetRemoveMsg),
		new LuaMethod("ALL",GetALL),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
		};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MessageData.NotiFyStatus", typeof(MessageData.NotiFyStatus), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAddMsg(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.NotiFyStatus.AddMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRemoveMsg(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.NotiFyStatus.RemoveMsg);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetALL(IntPtr L)
	{
		LuaScriptMgr.Push(L, MessageData.NotiFyStatus.ALL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Truncates the Lua number to long and casts it with no range check, so values outside the
		// named members still convert.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		MessageData.NotiFyStatus o = (MessageData.NotiFyStatus)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		MessageData.NotiFyStatus arg0 = (MessageData.NotiFyStatus)LuaScriptMgr.GetVarObject(L, 1);
		// Casts the boxed enum straight to long before pushing it back to Lua.
		long o = (long)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
