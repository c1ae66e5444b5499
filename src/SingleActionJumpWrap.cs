/// <summary>
/// A jump of the owner: "speed" (required) and "gravity" (optional) in its Params.
/// </summary>
public class SingleActionJumpWrap
{
	public SingleActionJumpWrap()
	{
	}

	private static System.Type classType = typeof(SingleActionJump);

	public static void Register(System.IntPtr L)
	{
		// New creates the jump, and OnEnter and GetClassType work on it or on its type.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionJump)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Registers SingleActionJump as a Lua library deriving from SingleAction.
		LuaScriptMgr.RegisterLib(L, "SingleActionJump", typeof(SingleActionJump), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionJump(System.IntPtr L)
	{
		// With no arguments New builds and pushes one object. Otherwise it raises an error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionJump obj = new SingleActionJump();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionJump.New");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnEnter(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Only the instance is passed from Lua. OnEnter is called on it and no values are
		// returned.
		SingleActionJump obj = (SingleActionJump)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionJump");
		obj.OnEnter();
		return 0;
	}
}
