// Stand-in for the Lua runtime's native layer that the generated wraps call (LuaInterface.LuaDLL),
// handing on to the KeraLua package (Lua 5.4). Only the calls the wraps make are here.
using System;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8,
    }

    /// <summary>Raised by luaL_error; the call trampoline turns it into a real Lua error.</summary>
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message) { }
    }

    public static class LuaDLL
    {
        internal static Lua State(IntPtr L) => Lua.FromIntPtr(L);

        public static int lua_gettop(IntPtr L) => State(L).GetTop();

        public static LuaTypes lua_type(IntPtr L, int index) => (LuaTypes)(int)State(L).Type(index);

        public static double lua_tonumber(IntPtr L, int index) => State(L).ToNumber(index);

        public static bool lua_toboolean(IntPtr L, int index) => State(L).ToBoolean(index);

        public static void lua_pushinteger(IntPtr L, long value) => State(L).PushInteger(value);

        public static double luaL_checknumber(IntPtr L, int index)
        {
            Lua lua = State(L);
            if (!lua.IsNumber(index))
                luaL_error(L, string.Format("bad argument #{0} (number expected, got {1})", index, lua.TypeName(index)));
            return lua.ToNumber(index);
        }

        /// <summary>Raises a Lua error with the message; it does not return.</summary>
        public static int luaL_error(IntPtr L, string message)
        {
            throw new LuaScriptException(message);
        }
    }
}

public class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}

namespace LuaInterface
{
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}

namespace LuaInterface
{
    /// <summary>The qualified names some wraps use for the runtime's method and field entries.</summary>
    public class LuaMethod : global::LuaMethod
    {
        public LuaMethod(string name, LuaCSFunction func) : base(name, func) { }
    }

    public class LuaField : global::LuaField
    {
        public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter) : base(name, getter, setter) { }
    }
}
