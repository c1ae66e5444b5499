/*
 * Exposes the static members of PublicConst to Lua. Register builds a table of callable methods
 * and a table of field accessors and hands both to LuaScriptMgr.RegisterLib under the name
 * "PublicConst". Each callback reads its arguments from the Lua stack by slot number, calls the
 * matching PublicConst member and pushes any result. It then returns how many values it pushed, as
 * the Lua C function convention requires. Getters and setters take no instance and work on
 * PublicConst's static members directly.
 */
using System;
using LuaInterface;

public class PublicConstWrap
{
    /// <summary>
    /// Cached Type handed back by GetClassType, so Lua code can obtain the reflected type of
    /// PublicConst.
    /// </summary>
    private static Type classType = typeof(PublicConst);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetMainPro", GetMainPro),
            new LuaMethod("GetProName", GetProName),
            new LuaMethod("GetProIcon", GetProIcon),
            new LuaMethod("SceneTypeInt2Enum", SceneTypeInt2Enum),
            new LuaMethod("New", _CreatePublicConst),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Each accessor pairs a getter with a setter. The last five pass null as setter, so only
        // ClientVersion, SVNVersion, LogicVersion and ClientRegion get a write callback.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("ClientVersion", get_ClientVersion, set_ClientVersion),
            new LuaField("SVNVersion", get_SVNVersion, set_SVNVersion),
            new LuaField("LogicVersion", get_LogicVersion, set_LogicVersion),
            new LuaField("ClientRegion", get_ClientRegion, set_ClientRegion),
            new LuaField("AccountLength", get_AccountLength, null),
            new LuaField("PasswordLength", get_PasswordLength, null),
            new LuaField("RoleNameLength", get_RoleNameLength, null),
            new LuaField("Instance", get_Instance, null),
            new LuaField("OSType", get_OSType, null),
        };

        LuaScriptMgr.RegisterLib(L, "PublicConst", typeof(PublicConst), regs, fields, typeof(object));
    }

    /// <summary>
    /// MonoPInvokeCallback marks a static method as callable back from native Lua code, which
    /// ahead-of-time compiled Mono targets require. Every callback in these wrappers carries it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreatePublicConst(IntPtr L)
    {
        // lua_gettop gives the number of arguments on the stack. PublicConst.New() creates and
        // pushes one new instance, while PublicConst.New(1) falls through to the error below.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            PublicConst obj = new PublicConst();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // Any argument count other than zero raises a Lua error, and the 0 return means nothing is
        // pushed.
        LuaDLL.luaL_error(L, "invalid arguments to method: PublicConst.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ClientVersion(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.ClientVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_SVNVersion(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.SVNVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_LogicVersion(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.LogicVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ClientRegion(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.ClientRegion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_AccountLength(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.AccountLength);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_PasswordLength(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.PasswordLength);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_RoleNameLength(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.RoleNameLength);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Instance(IntPtr L)
    {
        // Instance goes through PushObject, as New does, instead of the Push overloads used for
        // the other static fields.
        LuaScriptMgr.PushObject(L, PublicConst.Instance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_OSType(IntPtr L)
    {
        LuaScriptMgr.Push(L, PublicConst.OSType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ClientVersion(IntPtr L)
    {
        // Static setters take the new value from stack slot 3; slots 1 and 2 are not read.
        PublicConst.ClientVersion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_SVNVersion(IntPtr L)
    {
        PublicConst.SVNVersion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_LogicVersion(IntPtr L)
    {
        // The int cast truncates toward zero, so assigning 2.9 stores 2 and -2.9 stores -2.
        PublicConst.LogicVersion = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ClientRegion(IntPtr L)
    {
        PublicConst.ClientRegion = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetMainPro(IntPtr L)
    {
        // The argument count is checked against 1 before slot 1 is read as a number and truncated,
        // so 3.0 and 3.7 both pass pro = 3.
        LuaScriptMgr.CheckArgsCount(L, 1);
        int pro = (int)LuaScriptMgr.GetNumber(L, 1);
        int mainPro = PublicConst.GetMainPro(pro);
        LuaScriptMgr.Push(L, mainPro);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetProName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int pro = (int)LuaScriptMgr.GetNumber(L, 1);
        string proName = PublicConst.GetProName(pro);
        LuaScriptMgr.Push(L, proName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetProIcon(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int pro = (int)LuaScriptMgr.GetNumber(L, 1);
        string proIcon = PublicConst.GetProIcon(pro);
        LuaScriptMgr.Push(L, proIcon);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SceneTypeInt2Enum(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        int type = (int)LuaScriptMgr.GetNumber(L, 1);
        PublicConst.SceneType sceneType = PublicConst.SceneTypeInt2Enum(type);
        // The cast to Enum makes the compiler pick Push's Enum overload for the SceneType result.
        LuaScriptMgr.Push(L, (Enum)sceneType);
        return 1;
    }
}
