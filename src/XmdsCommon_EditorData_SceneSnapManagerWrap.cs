/*
 * Exposes SceneSnapManager's static operations to Lua under the name SceneSnapManager, with no
 * fields and no way to construct an instance. SaveAllSceneSnap takes editor template data and a
 * target directory. LoadSceneSnapData turns a scene id into a SceneSnapData that scripts then use
 * through that type's own wrapper.
 */
using System;
using XmdsCommon.EditorData;
using LuaInterface;

public class XmdsCommon_EditorData_SceneSnapManagerWrap
{
	static Type classType = typeof(SceneSnapManager);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SaveAllSceneSnap", SaveAllSceneSnap),
			new LuaMethod("LoadSceneSnapData", LoadSceneSnapData),
			new LuaMethod("New", _CreateXmdsCommon_EditorData_SceneSnapManager),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaScriptMgr.RegisterLib(L, "SceneSnapManager", regs);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateXmdsCommon_EditorData_SceneSnapManager(IntPtr L)
	{
		// New always raises a Lua error, so scripts can only use the static methods.
		LuaDLL.luaL_error(L, "XmdsCommon.EditorData.SceneSnapManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveAllSceneSnap(IntPtr L)
	{
		// Arguments are taken by position with no self: first the EditorTemplatesData, then the
		// DirectoryInfo to save into.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonAI.Zone.ZoneEditor.EditorTemplatesData _EditorTemplatesData = (CommonAI.Zone.ZoneEditor.EditorTemplatesData)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonAI.Zone.ZoneEditor.EditorTemplatesData));
		System.IO.DirectoryInfo _sceneSnapDir = (System.IO.DirectoryInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(System.IO.DirectoryInfo));
		SceneSnapManager.SaveAllSceneSnap(_EditorTemplatesData,_sceneSnapDir);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSceneSnapData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua number is truncated to int, so 12.0 and 12.5 both look up scene 12.
		int sceneId = (int)LuaScriptMgr.GetNumber(L, 1);
		SceneSnapData o = SceneSnapManager.LoadSceneSnapData(sceneId);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
