/*
 * Exposes CpjAnimeHelper to Lua through LuaInterface. Register builds a table of static callbacks
 * and registers it as the Lua library "CpjAnimeHelper". Each callback reads its arguments from the
 * Lua stack by position, with slot 1 holding the helper instance for instance methods. It then
 * calls the matching CpjAnimeHelper method, pushes any result, and returns how many values it
 * pushed. The two play callbacks also turn a Lua function in slot 8 into a CSpriteEventHandler
 * delegate.
 */
using System;
using LuaInterface;

public class CpjAnimeHelperWrap
{
	public CpjAnimeHelperWrap()
	{
	}
	

	/// <summary>
	/// Cached once per process and pushed as-is by GetClassType.
	/// </summary>
	private static Type classType = typeof(CpjAnimeHelper);

	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with a callback. "New" maps to the constructor
		// wrapper rather than to a helper method.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("PlayCpjAnime", PlayCpjAnime),
			new LuaMethod("PlayCacheCpjAnime", PlayCacheCpjAnime),
			new LuaMethod("CreateCpjAnime", CreateCpjAnime),
			new LuaMethod("IsAnimePlaying", IsAnimePlaying),
			new LuaMethod("StopCpjAnime", StopCpjAnime),
			new LuaMethod("StopAllCpjAnime", StopAllCpjAnime),
			new LuaMethod("ClearCacheAnime", ClearCacheAnime),
			new LuaMethod("ClearAllCacheAnime", ClearAllCacheAnime),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateCpjAnimeHelper),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The library exposes no fields, so the array is empty.
		LuaField[] fields = new LuaField[]
		{
		};

		// Passes typeof(object) as the base type alongside the method table.
		LuaScriptMgr.RegisterLib(L, "CpjAnimeHelper", typeof(CpjAnimeHelper), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCpjAnimeHelper(IntPtr L)
	{
		// New accepts no arguments. Any argument count other than zero raises a Lua error naming
		// CpjAnimeHelper.New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CpjAnimeHelper obj = new CpjAnimeHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CpjAnimeHelper.New");
		}

		return 0;
	}

	/// <summary>
	/// Get the type of CpjAnimeHelper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayCpjAnime(IntPtr L)
	{
		// Expects eight stack slots: the instance, a DisplayNode, two strings, two floats, an int
		// and a callback. Any other count is reported as an error to Lua.
		LuaScriptMgr.CheckArgsCount(L, 8);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		// The Lua number is truncated toward zero by the cast, so 2.9 becomes 2.
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		CommonUI.Cell.Game.CSpriteEventHandler arg6 = null;
		// Slot 8 is either a Lua function, which gets wrapped, or a value fetched as a
		// CSpriteEventHandler object.
		LuaTypes funcType8 = LuaDLL.lua_type(L, 8);

		if (funcType8 != LuaTypes.LUA_TFUNCTION)
		{
			arg6 = (CommonUI.Cell.Game.CSpriteEventHandler)LuaScriptMgr.GetNetObject(L, 8, typeof(CommonUI.Cell.Game.CSpriteEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
			// The closure captures func and L. On each event it pushes the single event argument
			// and calls the Lua function with it. BeginPCall and EndPCall bracket the call so the
			// stack top is restored afterwards.
			arg6 = (param0) =>
			{
				int funcTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(funcTop, 1);
				func.EndPCall(funcTop);
			};
		}

		string o = obj.PlayCpjAnime(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		// Pushes the string returned by the helper back to Lua as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayCacheCpjAnime(IntPtr L)
	{
		// Same argument layout and callback adaptation as PlayCpjAnime; only the helper method
		// called differs.
		LuaScriptMgr.CheckArgsCount(L, 8);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		int arg5 = (int)LuaScriptMgr.GetNumber(L, 7);
		CommonUI.Cell.Game.CSpriteEventHandler arg6 = null;
		LuaTypes funcType8 = LuaDLL.lua_type(L, 8);

		if (funcType8 != LuaTypes.LUA_TFUNCTION)
		{
			arg6 = (CommonUI.Cell.Game.CSpriteEventHandler)LuaScriptMgr.GetNetObject(L, 8, typeof(CommonUI.Cell.Game.CSpriteEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
			arg6 = (param0) =>
			{
				int funcTop = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(funcTop, 1);
				func.EndPCall(funcTop);
			};
		}

		string o = obj.PlayCacheCpjAnime(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateCpjAnime(IntPtr L)
	{
		// Expects seven slots: the instance, a DisplayNode, two strings, two floats and a boolean.
		// Unlike the play methods, it takes no callback.
		LuaScriptMgr.CheckArgsCount(L, 7);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
		float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
		bool arg5 = LuaScriptMgr.GetBoolean(L, 7);
		CommonUnity3D.UGUIEditor.UIComponent o = obj.CreateCpjAnime(arg0, arg1, arg2, arg3, arg4, arg5);
		// The created UIComponent goes back to Lua through PushObject.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsAnimePlaying(IntPtr L)
	{
		// Takes the instance plus one string; the helper's boolean answer is pushed as the result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.IsAnimePlaying(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopCpjAnime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.StopCpjAnime(arg0);
		// Returns 0 because nothing is pushed back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopAllCpjAnime(IntPtr L)
	{
		// Only the instance is expected; one slot in total.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		obj.StopAllCpjAnime();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCacheAnime(IntPtr L)
	{
		// Takes the instance plus one string, which is passed to ClearCacheAnime.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ClearCacheAnime(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllCacheAnime(IntPtr L)
	{
		// Only the instance is expected; it clears every cached entry the helper holds.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		obj.ClearAllCacheAnime();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Takes the instance plus a boolean flag, which is passed unchanged to the helper's Clear.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CpjAnimeHelper obj = (CpjAnimeHelper)LuaScriptMgr.GetNetObjectSelf(L, 1, "CpjAnimeHelper");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
