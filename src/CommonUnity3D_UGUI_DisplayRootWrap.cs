/// <summary>
/// Exposes CommonUnity3D.UGUI.DisplayRoot to Lua. Register gives LuaScriptMgr.RegisterLib a method
/// table and a field table, and Lua calls then reach the static callbacks below. Each callback
/// takes the Lua state pointer, reads its inputs from the Lua stack by slot, and returns how many
/// values it pushed. The two property getters share one null-object error path, and the only state
/// kept is the cached Type.
/// </summary>
public class CommonUnity3D_UGUI_DisplayRootWrap
{
    public CommonUnity3D_UGUI_DisplayRootWrap()
    {
    }

    /// <summary>
    /// Set once and pushed by GetClassType on every call.
    /// </summary>
    private static System.Type classType = typeof(CommonUnity3D.UGUI.DisplayRoot);

    public static void Register(System.IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("OnRectTransformDimensionsChange", new LuaInterface.LuaCSFunction(OnRectTransformDimensionsChange)),
            new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateCommonUnity3D_UGUI_DisplayRoot)),
            new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType))
        };
        // Both fields pass null as the setter, so RootCanvas and Canvas are registered with a
        // getter only.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("RootCanvas", new LuaInterface.LuaCSFunction(get_RootCanvas), null),
            new LuaField("Canvas", new LuaInterface.LuaCSFunction(get_Canvas), null)
        };
        // DisplayNode's Type is passed as the final argument after the two tables.
        LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.DisplayRoot", typeof(CommonUnity3D.UGUI.DisplayRoot), regs, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateCommonUnity3D_UGUI_DisplayRoot(System.IntPtr L)
    {
        int count = LuaInterface.LuaDLL.lua_gettop(L);

        // Only exactly two arguments build an object. New(canvas, "x") gives a count of 2 and
        // constructs, while a call with one or three arguments falls through to the error.
        if (count == 2)
        {
            UnityEngine.Canvas arg0 = (UnityEngine.Canvas)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Canvas));
            string arg1 = LuaScriptMgr.GetLuaString(L, 2);
            CommonUnity3D.UGUI.DisplayRoot obj = new CommonUnity3D.UGUI.DisplayRoot(arg0, arg1);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.DisplayRoot.New");
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_RootCanvas(System.IntPtr L)
    {
        // Slot 1 holds the indexed object. A null result still passes the cast and is handled by
        // the check below.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayRoot obj = (CommonUnity3D.UGUI.DisplayRoot)o;

        if (obj == null)
        {
            // A table in slot 1 is reported as an unknown member, and any other value as indexing
            // a nil value.
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name RootCanvas");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index RootCanvas on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.RootCanvas);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Canvas(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayRoot obj = (CommonUnity3D.UGUI.DisplayRoot)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Canvas");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Canvas on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Canvas);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int OnRectTransformDimensionsChange(System.IntPtr L)
    {
        // Only the instance itself is accepted, read from slot 1. The callback returns 0 because
        // nothing is pushed.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CommonUnity3D.UGUI.DisplayRoot obj = (CommonUnity3D.UGUI.DisplayRoot)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayRoot");
        obj.OnRectTransformDimensionsChange();
        return 0;
    }
}
