/// <summary>
/// Shows the info bar of a unit owner with "force" in its Params, or hides it without one.
/// </summary>
public class SingleActionInfoBarWrap
{
	public SingleActionInfoBarWrap()
	{
	}

	private static System.Type classType = typeof(SingleActionInfoBar);

	public static void Register(System.IntPtr L)
	{
		// Lists the names Lua can call on SingleActionInfoBar and the functions behind them.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionInfoBar)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Registers with an empty field list and SingleAction as the base type.
		LuaScriptMgr.RegisterLib(L, "SingleActionInfoBar", typeof(SingleActionInfoBar), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionInfoBar(System.IntPtr L)
	{
		// New takes nothing from the stack. Passing any argument raises a Lua error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionInfoBar obj = new SingleActionInfoBar();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionInfoBar.New");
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
		// Takes the instance from slot 1. Nothing is pushed back, so the call yields no results.
		SingleActionInfoBar obj = (SingleActionInfoBar)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionInfoBar");
		obj.OnEnter();
		return 0;
	}
}
