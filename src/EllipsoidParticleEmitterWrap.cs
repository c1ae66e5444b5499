/// <summary>
/// Exposes UnityEngine.EllipsoidParticleEmitter to Lua through LuaScriptMgr, registered with
/// ParticleEmitter as its base type and no fields. Lua code cannot construct it, but can fetch its
/// System.Type and compare two instances with ==.
/// </summary>
public class EllipsoidParticleEmitterWrap {
    public EllipsoidParticleEmitterWrap() {
    }
    /// <summary>
    /// Cached Type that GetClassType pushes to Lua.
    /// </summary>
    private static System.Type classType = typeof(UnityEngine.EllipsoidParticleEmitter);
    public static void Register(System.IntPtr L) {
        LuaMethod[] methods = new LuaMethod[]{new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateEllipsoidParticleEmitter)), new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)), new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq))};
        LuaField[] fields = new LuaField[0];
        LuaScriptMgr.RegisterLib(L, "UnityEngine.EllipsoidParticleEmitter", typeof(UnityEngine.EllipsoidParticleEmitter), methods, fields, typeof(UnityEngine.ParticleEmitter));
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateEllipsoidParticleEmitter(System.IntPtr L) {
        // Calling New from Lua raises a Lua error instead of creating an instance.
        LuaInterface.LuaDLL.luaL_error(L, "EllipsoidParticleEmitter class does not have a constructor function");
        return 0;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(System.IntPtr L) {
        LuaScriptMgr.Push(L, classType);
        // Each callback returns how many values it pushed onto the Lua stack.
        return 1;
    }
    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Lua_Eq(System.IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as-casts give null for arguments that are not Unity objects, so two such arguments
        // compare equal, and Unity's == also counts a destroyed object as equal to null.
        UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
        bool isEqual = left == right;
        LuaScriptMgr.Push(L, isEqual);
        return 1;
    }
}
