/*
 * Binds SoundManager to Lua under the table name CommonUI.Sound.SoundManager so scripts can reach
 * the shared instance and play sounds. Register passes an empty field array, so only the listed
 * methods are exposed. Scripts call GetInstance first and pass the returned object as self to the
 * instance methods, which read it back from slot 1 with GetNetObjectSelf. GetInstance and Dispose
 * are static and take no arguments. New always raises a Lua error, so the object can't be built
 * from script.
 */
using System;
using LuaInterface;
using CommonUI.Sound;

public class CommonUI_Sound_SoundManagerWrap
{
    static Type classType = typeof(SoundManager);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("GetInstance", GetInstance),
            new LuaMethod("Dispose", Dispose),
            new LuaMethod("PlaySound", PlaySound),
            new LuaMethod("Play3DSound", Play3DSound),
            new LuaMethod("PlaySoundByKey", PlaySoundByKey),
            new LuaMethod("GetDefaultBtnSound", GetDefaultBtnSound),
            new LuaMethod("New", _CreateCommonUI_Sound_SoundManager),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[0];

        LuaScriptMgr.RegisterLib(L, "CommonUI.Sound.SoundManager", typeof(SoundManager), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateCommonUI_Sound_SoundManager(IntPtr L)
    {
        LuaDLL.luaL_error(L, "CommonUI.Sound.SoundManager class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetInstance(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        SoundManager manager = SoundManager.GetInstance();
        LuaScriptMgr.PushObject(L, manager);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 0);
        SoundManager.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySound(IntPtr L)
    {
        // The count includes self, so a call such as manager:PlaySound(name) supplies exactly 2
        // arguments. Any other count is caught before the manager is fetched.
        LuaScriptMgr.CheckArgsCount(L, 2);
        SoundManager manager = (SoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Sound.SoundManager");
        string audio = LuaScriptMgr.GetLuaString(L, 2);
        manager.PlaySound(audio);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Play3DSound(IntPtr L)
    {
        // There are five slots: self, the clip name, then x, y and z. Lua numbers are doubles and
        // are narrowed to float here, so a value like 1.5 passes unchanged but very precise
        // coordinates lose digits.
        LuaScriptMgr.CheckArgsCount(L, 5);
        SoundManager manager = (SoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Sound.SoundManager");
        string audio = LuaScriptMgr.GetLuaString(L, 2);
        float x = (float)LuaScriptMgr.GetNumber(L, 3);
        float y = (float)LuaScriptMgr.GetNumber(L, 4);
        float z = (float)LuaScriptMgr.GetNumber(L, 5);
        manager.Play3DSound(audio, x, y, z);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySoundByKey(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SoundManager manager = (SoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Sound.SoundManager");
        string key = LuaScriptMgr.GetLuaString(L, 2);
        manager.PlaySoundByKey(key);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDefaultBtnSound(IntPtr L)
    {
        // Only self is expected. The string result is pushed, which is why this returns 1 where
        // the void play calls return 0.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SoundManager manager = (SoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Sound.SoundManager");
        string sound = manager.GetDefaultBtnSound();
        LuaScriptMgr.Push(L, sound);
        return 1;
    }
}
