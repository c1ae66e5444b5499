/*
 * Exposes the PlayDirection enum to Lua as the table uTools.PlayDirection. Three getters push the
 * enum members, and two functions convert between the enum and its integer value. Register must be
 * called on the Lua state before scripts can use the table.
 */
using System;
using LuaInterface;
using uTools;

public class uTools_PlayDirectionWrap
{
    static LuaMethod[] enums = new LuaMethod[]
    {
        new LuaMethod("Reverse", GetReverse),
        new LuaMethod("Toggle", GetToggle),
        new LuaMethod("Forward", GetForward),
        new LuaMethod("IntToEnum", IntToEnum),
        new LuaMethod("EnumToInt", EnumToInt),
    };

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "uTools.PlayDirection", typeof(PlayDirection), enums);
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetReverse(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PlayDirection.Reverse);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetToggle(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PlayDirection.Toggle);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetForward(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PlayDirection.Forward);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // The Lua number is truncated toward zero through long and then int, so 1.7 gives 1
        // (Forward) and -1.5 gives -1 (Reverse); an integer such as 5 still casts, yielding a
        // PlayDirection with no named member.
        long number = (long)LuaDLL.lua_tonumber(L, 1);
        PlayDirection direction = (PlayDirection)(int)number;
        LuaScriptMgr.Push(L, (Enum)direction);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int EnumToInt(IntPtr L)
    {
        // The object in slot 1 is unboxed to int and recast, so Reverse comes back to Lua as -1
        // and Toggle as 0.
        PlayDirection direction = (PlayDirection)(int)LuaScriptMgr.GetVarObject(L, 1);
        long number = (int)direction;
        LuaScriptMgr.Push(L, number);
        return 1;
    }
}
