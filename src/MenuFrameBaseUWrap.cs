/*
 * Exposes MenuFrameBaseU to Lua scripts. Register pairs each script-visible name with a static
 * callback below and hands the table to LuaScriptMgr.RegisterLib. Each callback reads its
 * arguments from the Lua stack by position, calls the matching constructor or member, pushes any
 * result, and returns how many values it pushed. Instance methods expect the object itself at
 * stack index 1, so Lua calls them with colon syntax, as in frame:Close().
 */
using System;
using LuaInterface;

public class MenuFrameBaseUWrap
{
	private static Type classType = typeof(MenuFrameBaseU);

	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Create", new LuaCSFunction(Create)),
			new LuaMethod("SwitchLabelByUITag", new LuaCSFunction(SwitchLabelByUITag)),
			new LuaMethod("Close", new LuaCSFunction(Close)),
			new LuaMethod("Notify", new LuaCSFunction(Notify)),
			new LuaMethod("BeforeDetach", new LuaCSFunction(BeforeDetach)),
			new LuaMethod("BeforeAttach", new LuaCSFunction(BeforeAttach)),
			new LuaMethod("New", new LuaCSFunction(_CreateMenuFrameBaseU)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		};
		// The empty array means no fields or properties are exposed, only the methods above.
		LuaField[] fields = new LuaField[0];
		// The last argument names MenuBaseU as the base type of the registered library.
		LuaScriptMgr.RegisterLib(L, "MenuFrameBaseU", typeof(MenuFrameBaseU), methods, fields, typeof(MenuBaseU));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMenuFrameBaseU(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		// New takes exactly four arguments, such as New(3, "main", 0, true). Any other count
		// raises a Lua error instead of returning an object.
		if (count == 4)
		{
			// The cast truncates the Lua number toward zero, so 2.7 becomes 2.
			int uiTag = (int)LuaScriptMgr.GetNumber(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			int param = (int)LuaScriptMgr.GetNumber(L, 3);
			bool flag = LuaScriptMgr.GetBoolean(L, 4);
			MenuFrameBaseU obj = new MenuFrameBaseU(uiTag, name, param, flag);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuFrameBaseU.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type cached in classType rather than looking it up on each call.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Create(IntPtr L)
	{
		// Create picks an overload by argument count. Two arguments call Create(uiTag, name),
		// three add param, and four add flag. Any other count raises a Lua error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 2)
		{
			int uiTag = (int)LuaScriptMgr.GetNumber(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			MenuFrameBaseU result = MenuFrameBaseU.Create(uiTag, name);
			LuaScriptMgr.PushObject(L, result);
			return 1;
		}
		if (count == 3)
		{
			int uiTag = (int)LuaScriptMgr.GetNumber(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			int param = (int)LuaScriptMgr.GetNumber(L, 3);
			MenuFrameBaseU result = MenuFrameBaseU.Create(uiTag, name, param);
			LuaScriptMgr.PushObject(L, result);
			return 1;
		}
		if (count == 4)
		{
			int uiTag = (int)LuaScriptMgr.GetNumber(L, 1);
			string name = LuaScriptMgr.GetLuaString(L, 2);
			int param = (int)LuaScriptMgr.GetNumber(L, 3);
			bool flag = LuaScriptMgr.GetBoolean(L, 4);
			MenuFrameBaseU result = MenuFrameBaseU.Create(uiTag, name, param, flag);
			LuaScriptMgr.PushObject(L, result);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: MenuFrameBaseU.Create");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SwitchLabelByUITag(IntPtr L)
	{
		// CheckArgsCount rejects any count but 2. The count includes self at index 1, so a script
		// passes only the uiTag.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuFrameBaseU self = (MenuFrameBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuFrameBaseU");
		int uiTag = (int)LuaScriptMgr.GetNumber(L, 2);
		self.SwitchLabelByUITag(uiTag);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Close(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		MenuFrameBaseU self = (MenuFrameBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuFrameBaseU");
		self.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MenuFrameBaseU self = (MenuFrameBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuFrameBaseU");
		// The Lua number is cast to long. Integers above 2^53 may already have lost precision as
		// doubles.
		long status = (long)LuaScriptMgr.GetNumber(L, 2);
		FlagPushData data = (FlagPushData)LuaScriptMgr.GetNetObject(L, 3, typeof(FlagPushData));
		bool result = self.Notify(status, data);
		// Pushes the boolean from Notify, and returning 1 tells Lua one value is on the stack.
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeforeDetach(IntPtr L)
	{
		// BeforeDetach and BeforeAttach share this shape: self plus one FlagPushData, with nothing
		// returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuFrameBaseU self = (MenuFrameBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuFrameBaseU");
		FlagPushData data = (FlagPushData)LuaScriptMgr.GetNetObject(L, 2, typeof(FlagPushData));
		self.BeforeDetach(data);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BeforeAttach(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		MenuFrameBaseU self = (MenuFrameBaseU)LuaScriptMgr.GetNetObjectSelf(L, 1, "MenuFrameBaseU");
		FlagPushData data = (FlagPushData)LuaScriptMgr.GetNetObject(L, 2, typeof(FlagPushData));
		self.BeforeAttach(data);
		return 0;
	}
}
