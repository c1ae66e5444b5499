/*
 * Exposes XmdsNetClient to Lua: scripts construct one with a boolean and read three fields through
 * getters. Through it they also create a battle client and send battle actions. RegisterLib is
 * given the generic BaseNetClient over GateSocket, GameSocket and XmdsBattleClient as the parent
 * type. Each callback keeps the same stack discipline as the other wrappers: read arguments by
 * index, call the .NET member, push any results and return their count.
 */
using System;
using XmdsBattleClient.Battle;
using LuaInterface;
using Pomelo.DotNetClient;
using XmdsBattleClientBot.XmdsBot;

public class XmdsNetClientWrap
{
	static Type classType = typeof(XmdsNetClient);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateBattle", CreateBattle),
			new LuaMethod("SendBattleMessage", SendBattleMessage),
			new LuaMethod("New", _CreateXmdsNetClient),
			new LuaMethod("GetClassType", GetClassType),
		};

		// All three fields are read-only from Lua, since each setter is null.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("LoginHandler", get_LoginHandler, null),
			new LuaField("DataRoot", get_DataRoot, null),
			new LuaField("EntryServerElapsedMS", get_EntryServerElapsedMS, null),
		};

		LuaScriptMgr.RegisterLib(L, "XmdsNetClient", typeof(XmdsNetClient), regs, fields, typeof(Pomelo.DotNetClient.NetClient.BaseNetClient<Pomelo.DotNetClient.GateSocket, Pomelo.DotNetClient.GameSocket, XmdsBattleClient.Battle.XmdsBattleClient>));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateXmdsNetClient(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			// Exactly one argument is accepted, read as a boolean for the constructor's
			// shortConnId parameter; zero or two arguments raise the invalid-arguments error.
			bool shortConnId = LuaScriptMgr.GetBoolean(L, 1);
			XmdsNetClient obj = new XmdsNetClient(shortConnId);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: XmdsBattleClientBot.XmdsBot.XmdsNetClient.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginHandler(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetClient obj = (XmdsNetClient)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LoginHandler");
			else
				LuaDLL.luaL_error(L, "attempt to index LoginHandler on a nil value");
		}

		// LoginHandler and DataRoot are pushed as wrapped objects, while EntryServerElapsedMS goes
		// through Push as a plain value.
		LuaScriptMgr.PushObject(L, obj.LoginHandler);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DataRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetClient obj = (XmdsNetClient)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name DataRoot");
			else
				LuaDLL.luaL_error(L, "attempt to index DataRoot on a nil value");
		}

		LuaScriptMgr.PushObject(L, obj.DataRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EntryServerElapsedMS(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsNetClient obj = (XmdsNetClient)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name EntryServerElapsedMS");
			else
				LuaDLL.luaL_error(L, "attempt to index EntryServerElapsedMS on a nil value");
		}

		LuaScriptMgr.Push(L, obj.EntryServerElapsedMS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateBattle(IntPtr L)
	{
		// Only self is expected, so scripts call client:CreateBattle(); the new XmdsBattleClient
		// is pushed as the one result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsNetClient obj = (XmdsNetClient)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsBattleClientBot.XmdsBot.XmdsNetClient");
		XmdsBattleClient.Battle.XmdsBattleClient o = obj.CreateBattle();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendBattleMessage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsNetClient obj = (XmdsNetClient)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsBattleClientBot.XmdsBot.XmdsNetClient");
		// The second argument must convert to a CommonAI.Zone.Action; nothing is pushed, so the
		// call returns no values to Lua.
		CommonAI.Zone.Action o = (CommonAI.Zone.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonAI.Zone.Action));
		obj.SendBattleMessage(o);
		return 0;
	}
}
