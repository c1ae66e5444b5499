/*
 * Exposes Unity's HumanPoseHandler to Lua scripts. Register installs the table
 * "UnityEngine.HumanPoseHandler" holding five functions, and each callback reads its arguments
 * from the Lua stack, calls the Unity object and returns the number of results it pushed. Scripts
 * build an instance with New, then pass it as the first argument to GetHumanPose, SetHumanPose or
 * Dispose.
 */
using System;
using LuaInterface;

public class HumanPoseHandlerWrap
{
	public HumanPoseHandlerWrap() { }
	/// <summary>
	/// Cached once and handed back to scripts by GetClassType.
	/// </summary>
	static Type classType = typeof(UnityEngine.HumanPoseHandler);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("GetHumanPose", GetHumanPose),
			new LuaMethod("SetHumanPose", SetHumanPose),
			new LuaMethod("New", _CreateHumanPoseHandler),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.HumanPoseHandler", typeof(UnityEngine.HumanPoseHandler), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHumanPoseHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the two-argument form, with an Avatar in slot 1 and a Transform in slot 2, is
		// accepted; any other count falls through to the Lua error below.
		if (count == 2)
		{
			UnityEngine.Avatar arg0 = (UnityEngine.Avatar)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Avatar));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Transform));
			UnityEngine.HumanPoseHandler obj = new UnityEngine.HumanPoseHandler(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: HumanPoseHandler.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.HumanPoseHandler obj = (UnityEngine.HumanPoseHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "HumanPoseHandler");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHumanPose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.HumanPoseHandler obj = (UnityEngine.HumanPoseHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "HumanPoseHandler");
		// HumanPose is a struct, so the ref call fills a local copy and that updated copy is
		// pushed back as this function's single result; the Lua value passed in is not changed.
		UnityEngine.HumanPose arg0 = (UnityEngine.HumanPose)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.HumanPose));
		obj.GetHumanPose(ref arg0);
        LuaScriptMgr.PushValue(L, arg0);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetHumanPose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.HumanPoseHandler obj = (UnityEngine.HumanPoseHandler)LuaScriptMgr.GetNetObjectSelf(L, 1, "HumanPoseHandler");
		UnityEngine.HumanPose arg0 = (UnityEngine.HumanPose)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.HumanPose));
		obj.SetHumanPose(ref arg0);
        LuaScriptMgr.PushValue(L, arg0);
		return 1;
	}
}
