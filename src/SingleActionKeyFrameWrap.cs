/// <summary>
/// The base of the key-frame steps; SingleActionLaunchSpell finds its members here.
/// </summary>
public class SingleActionKeyFrameWrap
{
	public SingleActionKeyFrameWrap()
	{
	}

	/// <summary>
	/// GetClassType hands this System.Type to Lua, so scripts can name the C# type without holding
	/// an instance.
	/// </summary>
	private static System.Type classType = typeof(SingleActionKeyFrame);

	public static void Register(System.IntPtr L)
	{
		// Each entry binds a Lua-visible name to a static callback below; "New" maps to the
		// constructor wrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("OnEnter", new LuaInterface.LuaCSFunction(OnEnter)),
			new LuaMethod("TryOnReciveMessage", new LuaInterface.LuaCSFunction(TryOnReciveMessage)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionKeyFrame)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		LuaField[] fields = new LuaField[]
		{
		};

		// The last argument links this library to the SingleAction registration as its base type.
		LuaScriptMgr.RegisterLib(L, "SingleActionKeyFrame", typeof(SingleActionKeyFrame), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionKeyFrame(System.IntPtr L)
	{
		// lua_gettop counts every argument on the stack, and New accepts none, so any argument at
		// all ends in the error branch.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SingleActionKeyFrame obj = new SingleActionKeyFrame();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error instead of returning, so the return 0 below only
			// satisfies the C# compiler.
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionKeyFrame.New");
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
		// Only the object itself is expected, as in a colon call obj:OnEnter().
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleActionKeyFrame obj = (SingleActionKeyFrame)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionKeyFrame");
		obj.OnEnter();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TryOnReciveMessage(System.IntPtr L)
	{
		// Three slots: the object, the message name and a SingleActionParams;
		// SingleCell.SendMessageToAction takes the same name and params pair.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SingleActionKeyFrame obj = (SingleActionKeyFrame)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionKeyFrame");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		SingleActionParams arg1 = (SingleActionParams)LuaScriptMgr.GetNetObject(L, 3, typeof(SingleActionParams));
		obj.TryOnReciveMessage(arg0, arg1);
		return 0;
	}
}
