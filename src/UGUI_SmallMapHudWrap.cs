/*
 * Binds UGUI_SmallMapHud into Lua. Register lists the callable methods and the read-only Root
 * field, then registers them under UGUI_SmallMapHud with DisplayNode as the base type. Each method
 * callback checks the argument count, takes the instance from slot 1 and its arguments from the
 * following slots, and forwards them to the instance method. New, GetClassType and the Root getter
 * each push one value. The remaining callbacks return nothing to Lua.
 */
using System;
using LuaInterface;

public class UGUI_SmallMapHudWrap
{
	private static Type classType = typeof(UGUI_SmallMapHud);
    
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("InitSmallMap", InitSmallMap),
			new LuaMethod("ResetTitle", ResetTitle),
			new LuaMethod("AddUnit", AddUnit),
			new LuaMethod("RemoveUnit", RemoveUnit),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateUGUI_SmallMapHud),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("Root", get_Root, null),
		};

		LuaScriptMgr.RegisterLib(L, "UGUI_SmallMapHud", typeof(UGUI_SmallMapHud), methods, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateUGUI_SmallMapHud(IntPtr L)
	{
		// Any argument to New is rejected, and only a bare New() builds an instance.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			UGUI_SmallMapHud obj = new UGUI_SmallMapHud();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UGUI_SmallMapHud.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Root(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UGUI_SmallMapHud obj = (UGUI_SmallMapHud)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// Tells a table that lacks this key apart from a nil receiver, so the Lua error says
			// which of the two happened.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Root");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Root on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Root);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitSmallMap(IntPtr L)
	{
		// Expects three slots in this order: self, the scene data and the region manager.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UGUI_SmallMapHud obj = (UGUI_SmallMapHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "UGUI_SmallMapHud");
		CommonAI.Zone.ZoneEditor.SceneData arg0 = (CommonAI.Zone.ZoneEditor.SceneData)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonAI.Zone.ZoneEditor.SceneData));
		RegionManager arg1 = (RegionManager)LuaScriptMgr.GetNetObject(L, 3, typeof(RegionManager));
		obj.InitSmallMap(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ResetTitle(IntPtr L)
	{
		// Only self is allowed, so any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UGUI_SmallMapHud obj = (UGUI_SmallMapHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "UGUI_SmallMapHud");
		obj.ResetTitle();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UGUI_SmallMapHud obj = (UGUI_SmallMapHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "UGUI_SmallMapHud");
		// AddUnit takes the ComAICell object itself, whereas RemoveUnit below takes a number.
		ComAICell arg0 = (ComAICell)LuaScriptMgr.GetNetObject(L, 2, typeof(ComAICell));
		obj.AddUnit(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveUnit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UGUI_SmallMapHud obj = (UGUI_SmallMapHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "UGUI_SmallMapHud");
		// The argument arrives as a Lua double, and the uint cast drops any fraction, e.g. 5.8 is
		// passed as 5.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveUnit(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UGUI_SmallMapHud obj = (UGUI_SmallMapHud)LuaScriptMgr.GetNetObjectSelf(L, 1, "UGUI_SmallMapHud");
		// The boolean in slot 2 is forwarded unchanged to Clear.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}
}
