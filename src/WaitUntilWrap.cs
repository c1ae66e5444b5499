/*
 * Exposes UnityEngine.WaitUntil to Lua. Register installs a constructor, a class-type getter and a
 * read-only keepWaiting field under "UnityEngine.WaitUntil", with CustomYieldInstruction as the
 * base type. Each callback reads its argument from Lua stack index 1 and returns how many values
 * it pushed.
 */
using System;
using LuaInterface;

public class WaitUntilWrap
{

    public WaitUntilWrap()
    { }

    private static Type classType = typeof(UnityEngine.WaitUntil);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("New", _CreateWaitUntil),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("keepWaiting", get_keepWaiting, null),
        };

        LuaScriptMgr.RegisterLib(L, "UnityEngine.WaitUntil", typeof(UnityEngine.WaitUntil), regs, fields, typeof(UnityEngine.CustomYieldInstruction));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateWaitUntil(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only a single argument is accepted; any other count raises a Lua error.
        if (count == 1)
        {
            System.Func<bool> arg0 = null;
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A value that is not a Lua function is converted as a .NET Func<bool>.
            if (types != LuaTypes.LUA_TFUNCTION)
            {
                arg0 = (System.Func<bool>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Func<bool>));
            }
            else
            {
                LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 1);
                // Wraps the Lua function so that the predicate calls it with no arguments and
                // casts its first return value to bool.
                arg0 = () =>
                {
                    object[] objs = func.Call();
                    return (bool)objs[0];
                };
            }

            UnityEngine.WaitUntil obj = new UnityEngine.WaitUntil(arg0);
            LuaScriptMgr.Push(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: WaitUntil.New");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_keepWaiting(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        UnityEngine.WaitUntil self = (UnityEngine.WaitUntil)o;

        // When the target is not a WaitUntil, a table argument is reported as an unknown member
        // and anything else as indexing nil.
        if (self == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name keepWaiting");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index keepWaiting on a nil value");
            }
        }

        LuaScriptMgr.Push(L, self.keepWaiting);
        return 1;
    }
}
