/*
 * Exposes the scene manager to Lua. Register builds one table of callable functions and one table
 * of read-only properties, then hands both to LuaScriptMgr.RegisterLib under the name
 * GameSceneMgr. Each callback reads its arguments from the Lua stack, with the manager object
 * itself at index 1. It then calls the matching member and returns the count of values it pushed
 * back. Property getters raise a Lua error when there is no instance behind the receiver. Instance
 * is the one getter that needs no object, and New always raises an error rather than constructing
 * one.
 */
using System;
using LuaInterface;

public class GameSceneMgrWrap
{
	public GameSceneMgrWrap()
    {

	}

    /// <summary>
    /// Pushed back to Lua by GetClassType; set once when the wrapper type is first initialised.
    /// </summary>
    static Type classType = typeof(GameSceneMgr);

	public static void Register(IntPtr L)
	{
		// Each entry pairs the name Lua sees with its callback; the instance methods expect the
		// manager as the first Lua argument, as Lua colon-call syntax supplies it.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("EnterLoginScene", EnterLoginScene),
			new LuaMethod("EnterLoadingScene", EnterLoadingScene),
			new LuaMethod("SetSceneCameraActive", SetSceneCameraActive),
			new LuaMethod("ChangeSceneById", ChangeSceneById),
			new LuaMethod("ChangeSceneByTransport", ChangeSceneByTransport),
			new LuaMethod("HideScene", HideScene),
			new LuaMethod("HideNGUI", HideNGUI),
			new LuaMethod("InitNetWork", InitNetWork),
			new LuaMethod("ExitGame", ExitGame),
			new LuaMethod("OnNetStateChanged", OnNetStateChanged),
			new LuaMethod("OnConnectSuccess", OnConnectSuccess),
			new LuaMethod("OnDisConnect", OnDisConnect),
			new LuaMethod("New", _CreateGameSceneMgr),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter is null, so these names are read-only from Lua; each getter pushes exactly
		// one value.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("SceneInstanceId", get_SceneInstanceId, null),
			new LuaField("SceneLineIndex", get_SceneLineIndex, null),
			new LuaField("ServerTimeSync", get_ServerTimeSync, null),
			new LuaField("SceneCameraNode", get_SceneCameraNode, null),
			new LuaField("SceneCamera", get_SceneCamera, null),
			new LuaField("NGUICamera", get_NGUICamera, null),
			new LuaField("UICamera", get_UICamera, null),
			new LuaField("BattleRun", get_BattleRun, null),
			new LuaField("UGUI", get_UGUI, null),
			new LuaField("FadeEffect", get_FadeEffect, null),
			new LuaField("Instance", get_Instance, null),
			new LuaField("IsFirstEnter", get_IsFirstEnter, null),
		};

		// Both tables are registered with object as the base type; Register has to run before any
		// Lua script uses GameSceneMgr.
		LuaScriptMgr.RegisterLib(L, "GameSceneMgr", typeof(GameSceneMgr), regs, fields, typeof(object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as callable from native Lua code, which
	/// ahead-of-time compiled Mono platforms require for reverse callbacks.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameSceneMgr(IntPtr L)
	{
		// Construction from Lua is refused outright; luaL_error raises a Lua error, so the return
		// value only fills the signature.
		LuaDLL.luaL_error(L, "GameSceneMgr class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneInstanceId(IntPtr L)
	{
		// Index 1 holds the receiver, the object the property is read from; a null here means
		// there is no manager behind it.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			// The Lua type of the receiver picks the message: a table means the name was looked up
			// on a table lacking this member, anything else is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SceneInstanceId");
			else
				LuaDLL.luaL_error(L, "attempt to index SceneInstanceId on a nil value");
		}
		// Reached only with a non-null obj, because luaL_error raises a Lua error and does not
		// return normally.
		LuaScriptMgr.Push(L, obj.SceneInstanceId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneLineIndex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SceneLineIndex");
			else
				LuaDLL.luaL_error(L, "attempt to index SceneLineIndex on a nil value");
		}
		LuaScriptMgr.Push(L, obj.SceneLineIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ServerTimeSync(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ServerTimeSync");
			else
				LuaDLL.luaL_error(L, "attempt to index ServerTimeSync on a nil value");
		}
		LuaScriptMgr.PushObject(L, obj.ServerTimeSync);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneCameraNode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SceneCameraNode");
			else
				LuaDLL.luaL_error(L, "attempt to index SceneCameraNode on a nil value");
		}
		LuaScriptMgr.Push(L, obj.SceneCameraNode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name SceneCamera");
			else
				LuaDLL.luaL_error(L, "attempt to index SceneCamera on a nil value");
		}
		LuaScriptMgr.Push(L, obj.SceneCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NGUICamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name NGUICamera");
			else
				LuaDLL.luaL_error(L, "attempt to index NGUICamera on a nil value");
		}
		LuaScriptMgr.Push(L, obj.NGUICamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UICamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UICamera");
			else
				LuaDLL.luaL_error(L, "attempt to index UICamera on a nil value");
		}
		LuaScriptMgr.Push(L, obj.UICamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BattleRun(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name BattleRun");
			else
				LuaDLL.luaL_error(L, "attempt to index BattleRun on a nil value");
		}
		LuaScriptMgr.Push(L, obj.BattleRun);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UGUI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name UGUI");
			else
				LuaDLL.luaL_error(L, "attempt to index UGUI on a nil value");
		}
		LuaScriptMgr.Push(L, obj.UGUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FadeEffect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FadeEffect");
			else
				LuaDLL.luaL_error(L, "attempt to index FadeEffect on a nil value");
		}
		LuaScriptMgr.Push(L, obj.FadeEffect);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// Static read: nothing is taken from the stack, so this works as GameSceneMgr.Instance
		// without a receiver, and the value is pushed with no null check.
		LuaScriptMgr.PushObject(L, GameSceneMgr.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFirstEnter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameSceneMgr obj = (GameSceneMgr)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if(types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsFirstEnter");
			else
				LuaDLL.luaL_error(L, "attempt to index IsFirstEnter on a nil value");
		}
		LuaScriptMgr.Push(L, obj.IsFirstEnter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterLoginScene(IntPtr L)
	{
		// The count includes the receiver at index 1, so 1 means no further arguments; these
		// methods return 0 because they push no results.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		obj.EnterLoginScene();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterLoadingScene(IntPtr L)
	{
		// Two slots, the receiver plus one boolean read from index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.EnterLoadingScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSceneCameraActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetSceneCameraActive(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeSceneById(IntPtr L)
	{
		// Four slots: receiver, two numbers and a boolean; Lua numbers arrive as double and the
		// int cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ChangeSceneById(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeSceneByTransport(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		// The transport argument is read from index 2 as a Lua string.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ChangeSceneByTransport(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideScene(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideNGUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideNGUI(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitNetWork(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		obj.InitNetWork();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		// Index 2 is read as a plain object and forwarded untyped to ExitGame.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		obj.ExitGame(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnNetStateChanged(IntPtr L)
	{
		// Three slots: the receiver followed by two enum values.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		// Each enum argument is fetched as an object of its enum type, unboxed to int and cast
		// back to the enum, so the manager receives the same numeric value Lua passed.
		XmdsNetManage.SocketType arg0 = (XmdsNetManage.SocketType)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(XmdsNetManage.SocketType));
		Pomelo.DotNetClient.NetWorkState arg1 = (Pomelo.DotNetClient.NetWorkState)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(Pomelo.DotNetClient.NetWorkState));
		obj.OnNetStateChanged(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnConnectSuccess(IntPtr L)
	{
		// Lets Lua scripts invoke the connection callback directly; only the receiver is expected,
		// so any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		obj.OnConnectSuccess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDisConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameSceneMgr obj = (GameSceneMgr)LuaScriptMgr.GetNetObjectSelf(L, 1, "GameSceneMgr");
		obj.OnDisConnect();
		return 0;
	}
}
