/// <summary>
/// Exposes SingleActionComposite to Lua scripts. Register builds tables of method and field
/// callbacks and passes them to LuaScriptMgr.RegisterLib, naming SingleAction as the base type.
/// Each callback reads its arguments from the Lua stack and converts them to .NET values. It then
/// calls the matching instance member and returns how many results it pushed back onto the stack.
/// </summary>
public class SingleActionCompositeWrap
{
	public SingleActionCompositeWrap()
	{
	}

	/// <summary>
	/// Cached once, so GetClassType pushes the same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(SingleActionComposite);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddChild", new LuaInterface.LuaCSFunction(AddChild)),
			new LuaMethod("TryOnReciveMessage", new LuaInterface.LuaCSFunction(TryOnReciveMessage)),
			new LuaMethod("OnLoopStart", new LuaInterface.LuaCSFunction(OnLoopStart)),
			new LuaMethod("Dispose", new LuaInterface.LuaCSFunction(Dispose)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateSingleActionComposite)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
		};

		// The null setter leaves Op readable but not assignable from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Op", new LuaInterface.LuaCSFunction(get_Op), null),
		};

		// SingleAction is given as the parent type, unlike SingleActionWrap, which names object.
		LuaScriptMgr.RegisterLib(L, "SingleActionComposite", typeof(SingleActionComposite), regs, fields, typeof(SingleAction));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateSingleActionComposite(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		// New takes exactly one argument, the operation type. Any other count, including zero,
		// raises a Lua error instead of constructing.
		if (count == 1)
		{
			// The boxed argument is unboxed to int and then cast to OPType.
			SingleActionComposite.OPType arg0 = (SingleActionComposite.OPType)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(SingleActionComposite.OPType));
			SingleActionComposite obj = new SingleActionComposite(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SingleActionComposite.New");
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
	private static int get_Op(System.IntPtr L)
	{
		// Slot 1 holds the receiver. A null object raises one of two errors: if slot 1 is a table,
		// an unknown member is reported; otherwise, for example nil, indexing a nil value is
		// reported.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SingleActionComposite obj = (SingleActionComposite)o;

		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Op");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Op on a nil value");
			}

			return 0;
		}

		// The cast to System.Enum makes Push receive the value as an enum.
		LuaScriptMgr.Push(L, (System.Enum)obj.Op);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddChild(System.IntPtr L)
	{
		// Slot 1 is the receiver and slot 2 the child action, so exactly two stack entries are
		// required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SingleActionComposite obj = (SingleActionComposite)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionComposite");
		SingleAction arg0 = (SingleAction)LuaScriptMgr.GetNetObject(L, 2, typeof(SingleAction));
		obj.AddChild(arg0);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TryOnReciveMessage(System.IntPtr L)
	{
		// Three entries are required: the receiver, the message name string and the
		// SingleActionParams argument.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SingleActionComposite obj = (SingleActionComposite)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionComposite");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		SingleActionParams arg1 = (SingleActionParams)LuaScriptMgr.GetNetObject(L, 3, typeof(SingleActionParams));
		obj.TryOnReciveMessage(arg0, arg1);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnLoopStart(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// OnLoopStart and Dispose take only the receiver, so each requires exactly one stack
		// entry.
		SingleActionComposite obj = (SingleActionComposite)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionComposite");
		obj.OnLoopStart();
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Dispose(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SingleActionComposite obj = (SingleActionComposite)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleActionComposite");
		obj.Dispose();
		return 0;
	}
}
