/*
 * Exposes UnityEngine.WaitWhile to Lua through LuaScriptMgr. Register installs a constructor, a
 * class-type getter and a read-only keepWaiting property under "UnityEngine.WaitWhile", with
 * CustomYieldInstruction as its base. Each callback reads its arguments from the Lua stack and
 * returns how many values it pushed.
 */
using LuaInterface;

public class WaitWhileWrap
{
    static System.Type classType = typeof(UnityEngine.WaitWhile);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateWaitWhile),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("keepWaiting", get_keepWaiting, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.WaitWhile", typeof(UnityEngine.WaitWhile), regs, fields, typeof(UnityEngine.CustomYieldInstruction));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateWaitWhile(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.Func<bool> arg0 = null;
			LuaTypes funcType3 = LuaDLL.lua_type(L, 1);

			// A non-function argument is read as an existing .NET Func<bool>. A Lua function is
			// wrapped so that each predicate check calls it.
			if (funcType3 != LuaTypes.LUA_TFUNCTION)
			{
				 arg0 = (System.Func<bool>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Func<bool>));
			}
			else
			{
				LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
				arg0 = () =>
				{
					object[] objs = func.Call();
					// The first value the Lua function returns decides whether waiting continues.
					return (bool)objs[0];
				};
			}

			UnityEngine.WaitWhile obj = new UnityEngine.WaitWhile(arg0);
			LuaScriptMgr.Push(L, obj);
			return 1;
		}
		else
		{
			// Any argument count other than one raises a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: WaitWhile.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_keepWaiting(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UnityEngine.WaitWhile obj = (UnityEngine.WaitWhile)o;

		// When no object is found at index 1, a table receiver is reported as an unknown member
		// and any other value as a nil index.
		if(obj == null)
		{
			LuaTypes typeInfo1 = LuaDLL.lua_type(L, 1);

			if (typeInfo1 == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name keepWaiting");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index keepWaiting on a nil value");
			}
		}

        LuaScriptMgr.Push(L, obj.keepWaiting);
        return 1;
	}
}
