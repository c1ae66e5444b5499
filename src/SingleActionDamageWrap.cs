/// <summary>
/// The owner takes the CleanAttackProp "attack" in its Params.
/// </summary>
public class SingleActionDamageWrap
{
	public SingleActionDamageWrap()
	{
	}

	private static System.Type classType = typeof(SingleActionDamage);

	public static void Register(System.IntPtr L)
	{
		// Three functions are exposed. The object is built and entered from Lua through New and
		// OnEnter.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionDamage)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Registers the SingleActionDamage table with SingleAction as its base type.
		LuaScriptMgr.RegisterLib(L, "SingleActionDamage", typeof(SingleActionDamage), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionDamage(System.IntPtr L)
	{
		// The argument count decides the outcome: zero builds the object, anything else errors.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionDamage obj = new SingleActionDamage();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionDamage.New");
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
		// The instance is read from the first stack slot after the count check, and OnEnter runs
		// without arguments.
		SingleActionDamage obj = (SingleActionDamage)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionDamage");
		obj.OnEnter();
		return 0;
	}
}
