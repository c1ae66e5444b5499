/// <summary>
/// Renames the owner to "name" in its Params.
/// </summary>
public class SingleActionChangeNameWrap
{
	public SingleActionChangeNameWrap()
	{
	}

	private static System.Type classType = typeof(SingleActionChangeName);

	public static void Register(System.IntPtr L)
	{
		// The Lua name of each entry is how scripts call it. The paired function does the argument
		// unpacking.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionChangeName)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Registers under the name SingleActionChangeName with no fields, deriving from
		// SingleAction.
		LuaScriptMgr.RegisterLib(L, "SingleActionChangeName", typeof(SingleActionChangeName), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionChangeName(System.IntPtr L)
	{
		// Counts the arguments passed to New. Only a call without any creates an object.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionChangeName obj = new SingleActionChangeName();
			LuaScriptMgr.PushObject(L, obj);
			// The created object is pushed and reported as one result.
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionChangeName.New");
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
		// Slot 1 must hold the SingleActionChangeName instance. OnEnter gets no other input from
		// Lua.
		SingleActionChangeName obj = (SingleActionChangeName)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionChangeName");
		obj.OnEnter();
		return 0;
	}
}
