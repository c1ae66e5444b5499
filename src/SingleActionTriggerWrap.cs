/// <summary>
/// Exposes SingleActionTrigger to Lua with a no-argument constructor and wrappers for OnEnter and
/// Trigger, registered on top of SingleAction. A script calls Trigger to finish the waiting step
/// with success. If the step is executing, it exits at once; if Trigger came first, the next
/// OnEnter exits immediately.
/// </summary>
public class SingleActionTriggerWrap
{
	public SingleActionTriggerWrap()
	{
	}

	private static System.Type classType = typeof(SingleActionTrigger);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("Trigger", new LuaInterface.LuaCSFunction(Trigger)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionTrigger)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "SingleActionTrigger", typeof(SingleActionTrigger), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionTrigger(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// New accepts no arguments; any argument count above zero raises a Lua error.
		if (count == 0)
		{
			SingleActionTrigger obj = new SingleActionTrigger();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionTrigger.New");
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
		// A script can call OnEnter directly; when Trigger already ran, this exits the step at
		// once with true.
		SingleActionTrigger obj = (SingleActionTrigger)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionTrigger");
		obj.OnEnter();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Trigger(System.IntPtr L)
	{
		// One slot, the trigger itself; Trigger takes no value and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleActionTrigger obj = (SingleActionTrigger)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionTrigger");
		obj.Trigger();
		return 0;
	}
}
