/// <summary>
/// Plays the clip "name" on the owner; "loop" and "totalSec" in its Params are optional.
/// </summary>
public class SingleActionAnimationWrap
{
	public SingleActionAnimationWrap()
	{
	}

	/// <summary>
	/// GetClassType hands this Type back to Lua.
	/// </summary>
	private static System.Type classType = typeof(SingleActionAnimation);

	public static void Register(System.IntPtr L)
	{
		// Each LuaMethod pairs a Lua-side name with the static function below. That function reads
		// its arguments from the Lua stack L.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("Pause", new LuaInterface.LuaCSFunction(Pause)),
			new LuaMethod("Play", new LuaInterface.LuaCSFunction(Play)),
			new LuaMethod("OnExit", new LuaInterface.LuaCSFunction(OnExit)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionAnimation)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// Registers the Lua table SingleActionAnimation with these functions, no fields, and
		// SingleAction as its base type.
		LuaScriptMgr.RegisterLib(L, "SingleActionAnimation", typeof(SingleActionAnimation), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionAnimation(System.IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack. New accepts none.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionAnimation obj = new SingleActionAnimation();
			LuaScriptMgr.PushObject(L, obj);
			// Returning 1 tells Lua that one value, the new object, was pushed.
			return 1;
		}
		else
		{
			// Any argument count other than zero raises a Lua error.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionAnimation.New");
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
		// Argument 1 is the object itself, as a colon call passes it. GetNetObjectSelf resolves it
		// to the C# instance.
		SingleActionAnimation obj = (SingleActionAnimation)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionAnimation");
		obj.OnEnter();
		// Returning 0 tells Lua that nothing was pushed.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Pause(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleActionAnimation obj = (SingleActionAnimation)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionAnimation");
		obj.Pause();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Play(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleActionAnimation obj = (SingleActionAnimation)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionAnimation");
		obj.Play();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnExit(System.IntPtr L)
	{
		// OnExit expects self plus one boolean, so two arguments are checked and the flag is read
		// from position 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SingleActionAnimation obj = (SingleActionAnimation)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionAnimation");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnExit(arg0);
		return 0;
	}
}
