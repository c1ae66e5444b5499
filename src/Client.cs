using System;
using UnityEngine;

/// <summary>
/// The Lua client that GameGlobal.InitLua adds: it makes the Lua state, binds every registered wrap
/// and runs the Lua entry file. Each frame it calls the script's global Update, if there is one;
/// an Update that returns false asks the application to quit.
/// </summary>
public class Client : MonoBehaviour
{
    /// <summary>The Lua entry file; the start sets it from its command line.</summary>
    public static string EntryFile;

    public LuaScriptMgr LuaMgr { get; private set; }

    LuaInterface.LuaFunction updateFunc;

    void Awake()
    {
        LuaMgr = new LuaScriptMgr();
        LuaBinder.Bind(LuaMgr.L);
    }

    void Start()
    {
        if (!string.IsNullOrEmpty(EntryFile))
            LuaMgr.DoFile(EntryFile);
        updateFunc = LuaMgr.GetLuaFunction("Update");
    }

    void Update()
    {
        if (updateFunc == null)
            return;
        object[] ret = updateFunc.Call(Time.deltaTime, Time.unscaledDeltaTime);
        if (ret.Length > 0 && ret[0] is bool go && !go)
            Application.Quit();
    }

    void OnDestroy()
    {
        if (LuaMgr != null)
            LuaMgr.Destroy();
        LuaMgr = null;
    }
}
