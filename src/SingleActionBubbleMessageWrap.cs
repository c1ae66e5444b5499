/// <summary>
/// Shows "message" in a bubble over a unit owner; "offsetX" in its Params is optional.
/// </summary>
public class SingleActionBubbleMessageWrap
{
	public SingleActionBubbleMessageWrap()
	{
	}

	private static System.Type classType = typeof(SingleActionBubbleMessage);

	public static void Register(System.IntPtr L)
	{
		// Only OnEnter, New and GetClassType are exposed here. Other calls depend on what the base
		// type's registration provides.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionBubbleMessage)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// SingleAction is given as the base type of the Lua table SingleActionBubbleMessage.
		LuaScriptMgr.RegisterLib(L, "SingleActionBubbleMessage", typeof(SingleActionBubbleMessage), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionBubbleMessage(System.IntPtr L)
	{
		// New must be called with no arguments, otherwise a Lua error is raised.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionBubbleMessage obj = new SingleActionBubbleMessage();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionBubbleMessage.New");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the Type object as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEnter(System.IntPtr L)
	{
		// Exactly one argument, the instance, is allowed. It is resolved from stack slot 1 before
		// OnEnter runs.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleActionBubbleMessage obj = (SingleActionBubbleMessage)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionBubbleMessage");
		obj.OnEnter();
		return 0;
	}
}
