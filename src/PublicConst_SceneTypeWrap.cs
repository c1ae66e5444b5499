/*
 * Publishes the PublicConst.SceneType enum to Lua as a library of functions. There is one getter
 * per named member, each pushing that member boxed as Enum. IntToEnum and EnumToInt convert
 * between numbers and enum values. The static enums array is built when the class initializes, and
 * Register passes it to RegisterLib under the name "PublicConst.SceneType".
 */
using System;
using LuaInterface;

public class PublicConst_SceneTypeWrap
{
    /// <summary>
    /// Nine member getters followed by the two conversion functions. No field table exists, so
    /// RegisterLib receives only this array.
    /// </summary>
    private static LuaMethod[] enums = new LuaMethod[]
    {
        new LuaMethod("Normal", GetNormal),
        new LuaMethod("Dungeon", GetDungeon),
        new LuaMethod("SOLO", GetSOLO),
        new LuaMethod("ARENA", GetARENA),
        new LuaMethod("CrossServer", GetCrossServer),
        new LuaMethod("AllyWar", GetAllyWar),
        new LuaMethod("GuildDungeon", GetGuildDungeon),
        new LuaMethod("WorldBoss", GetWorldBoss),
        new LuaMethod("Story", GetStory),
        new LuaMethod("IntToEnum", IntToEnum),
        new LuaMethod("EnumToInt", EnumToInt),
    };

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "PublicConst.SceneType", typeof(PublicConst.SceneType), enums);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetNormal(IntPtr L)
    {
        // Boxing through Enum selects Push's enum overload; every getter below does the same with
        // its own member.
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.Normal);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetDungeon(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.Dungeon);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetSOLO(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.SOLO);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetARENA(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.ARENA);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetCrossServer(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.CrossServer);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetAllyWar(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.AllyWar);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetGuildDungeon(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.GuildDungeon);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetWorldBoss(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.WorldBoss);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetStory(IntPtr L)
    {
        LuaScriptMgr.Push(L, (Enum)PublicConst.SceneType.Story);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int IntToEnum(IntPtr L)
    {
        // lua_tonumber yields a double, which is truncated to long and then narrowed to int, so
        // 4.8 becomes 4. Any integer is accepted, and one matching no named member still yields a
        // SceneType with that underlying value.
        long value = (long)LuaDLL.lua_tonumber(L, 1);
        PublicConst.SceneType sceneType = (PublicConst.SceneType)(int)value;
        LuaScriptMgr.Push(L, (Enum)sceneType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int EnumToInt(IntPtr L)
    {
        // The unboxing cast needs slot 1 to hold a boxed SceneType. The value is then widened to
        // long for Push, so EnumToInt(IntToEnum(4)) returns 4.
        PublicConst.SceneType sceneType = (PublicConst.SceneType)LuaScriptMgr.GetVarObject(L, 1);
        long value = (int)sceneType;
        LuaScriptMgr.Push(L, value);
        return 1;
    }
}
