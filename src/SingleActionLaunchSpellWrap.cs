/// <summary>
/// Launches "spellId" on a spell owner from "startX", "startY" along "direction"; "sender" is the launching unit.
/// </summary>
public class SingleActionLaunchSpellWrap
{
	public SingleActionLaunchSpellWrap()
	{
	}

	/// <summary>
	/// Returned by GetClassType as the C# type behind the Lua name SingleActionLaunchSpell.
	/// </summary>
	private static System.Type classType = typeof(SingleActionLaunchSpell);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("OnExit", new LuaInterface.LuaCSFunction(OnExit)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionLaunchSpell)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The base type given here is SingleActionKeyFrame, not SingleAction, so this class sits
		// one level below the key-frame step in the Lua registration.
		LuaScriptMgr.RegisterLib(L, "SingleActionLaunchSpell", typeof(SingleActionLaunchSpell), regs, fields, typeof(SingleActionKeyFrame));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionLaunchSpell(System.IntPtr L)
	{
		// New takes no arguments; any count other than zero reaches the error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionLaunchSpell obj = new SingleActionLaunchSpell();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises the error and does not return normally; the return 0 after it is
			// only for the compiler.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionLaunchSpell.New");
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
		// Only the object itself is read; OnEnter takes no further arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleActionLaunchSpell obj = (SingleActionLaunchSpell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionLaunchSpell");
		obj.OnEnter();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnExit(System.IntPtr L)
	{
		// Two slots, the object and a boolean; the flag goes straight to OnExit, and
		// SingleActionTrigger calls OnExit(true) when it succeeds.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SingleActionLaunchSpell obj = (SingleActionLaunchSpell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionLaunchSpell");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnExit(arg0);
		return 0;
	}
}
