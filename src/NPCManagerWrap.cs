/*
 * Exposes NPCManager to Lua scripts. Register builds a table of Lua-callable functions and passes
 * it, with the type and an empty field list, to LuaScriptMgr.RegisterLib under the Lua name
 * "NPCManager". Each callback reads its inputs from the Lua stack, where index 1 is the manager
 * instance (self) and later indices are the arguments. It then calls the matching NPCManager
 * method, pushes any result and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class NPCManagerWrap
{
	/// <summary>
	/// Kept in a field so GetClassType can push the Type object directly.
	/// </summary>
	private static Type classType = typeof(NPCManager);
	public static void Register(IntPtr L)
	{
		// Each entry pairs a script-visible name with a callback; scripts construct a manager
		// through "New", which maps to _CreateNPCManager.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsExist", IsExist),
			new LuaMethod("GetNPCTemplateID", GetNPCTemplateID),
			new LuaMethod("GetNPC", GetNPC),
			new LuaMethod("AddNPC", AddNPC),
			new LuaMethod("RemoveNPC", RemoveNPC),
			new LuaMethod("GetNPCByTemplateID", GetNPCByTemplateID),
			new LuaMethod("RequestAreaData", RequestAreaData),
			new LuaMethod("Clear", Clear),
			new LuaMethod("CheckNpcData", CheckNpcData),
			new LuaMethod("New", _CreateNPCManager),
			new LuaMethod("GetClassType", GetClassType),
		};
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "NPCManager", typeof(NPCManager), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateNPCManager(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds a manager; New(5) has a count of 1 and falls
		// through to the Lua error.
		if (count == 0)
		{
			NPCManager obj = new NPCManager();
			LuaScriptMgr.PushObject(L, obj);
			// The return value tells Lua how many results were pushed, here the new object.
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: NPCManager.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IsExist(IntPtr L)
	{
		// Expects exactly self plus one id; a different count is rejected before self is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		// Lua numbers arrive as doubles, and the cast drops any fraction, so 12.7 becomes id 12.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		
		bool o = obj.IsExist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetNPCTemplateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		
		int o = obj.GetNPCTemplateID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		
		NPCData o = obj.GetNPC(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int AddNPC(IntPtr L)
	{
		// AddNPC has two overloads, so the argument count picks one: 2 means self plus a string
		// array, and 5 means self plus an id, an int and two floats.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
			string[] arg0 = LuaScriptMgr.GetArrayString(L, 2);
			obj.AddNPC(arg0);
			return 0;
		}
		else if (count == 5)
		{
			// For example, AddNPC(1001, 3, 10.5, 20.25) from Lua gives a count of 5 and takes this
			// branch.
			NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
			uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
			obj.AddNPC(arg0, arg1, arg2, arg3);
			return 0;
		}

		// Any other count, such as 3 or 4, ends here.
		LuaDLL.luaL_error(L, "invalid arguments to method: NPCManager.AddNPC");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int RemoveNPC(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		
		obj.RemoveNPC(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetNPCByTemplateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		// The template id is read as an int, while the NPC ids in the other calls are read as
		// uint.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		
		NPCData o = obj.GetNPCByTemplateID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int RequestAreaData(IntPtr L)
	{
		// Takes only self, so a call with any extra argument is rejected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		obj.RequestAreaData();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CheckNpcData(IntPtr L)
	{
		// Needs self plus two arguments: an id read as uint and a value read as int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		NPCManager obj = (NPCManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "NPCManager");
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		
		obj.CheckNpcData(arg0, arg1);
		return 0;
	}
}
