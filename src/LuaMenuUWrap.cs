/*
 * Exposes LuaMenuU to Lua scripts as a library named LuaMenuU. Register builds tables of method
 * and field bindings and passes them, with MenuBaseU as the base type, to
 * LuaScriptMgr.RegisterLib; this must run on a state before any script uses the name. Each binding
 * is a static callback that reads its arguments from the Lua stack by slot, with slot 1 holding
 * the menu object for instance members. It forwards them to the matching LuaMenuU member and
 * returns how many values it pushed back. Field bindings come in getter/setter pairs: the
 * OnLoadCallback pair works on one instance, while s_RefCount reads and writes a static value
 * shared by every instance.
 */
using LuaInterface;
using System;

public class LuaMenuUWrap
{
  /// <summary>
  /// Type object that GetClassType hands to Lua, fixed for the life of the wrapper.
  /// </summary>
  private static Type classType = typeof(LuaMenuU);

  public static void Register(IntPtr L)
  {
    // New runs the LuaMenuU constructor and Create runs the static factory LuaMenuU.Create, so
    // they are two separate entry points that happen to take the same two-argument form.
    LuaMethod[] regs = new LuaMethod[]
    {
      new LuaMethod("Create", _Createext_LuaMenuU_Create),
      new LuaMethod("SubscribOnTouchClick", SubscribOnTouchClick),
      new LuaMethod("SubscribOnTouchBegin", SubscribOnTouchBegin),
      new LuaMethod("SubscribOnTouchEnd", SubscribOnTouchEnd),
      new LuaMethod("Close", Close),
      new LuaMethod("SubscribOnDestory", SubscribOnDestory),
      new LuaMethod("SubscribOnLoad", SubscribOnLoad),
      new LuaMethod("SubscribOnEnter", SubscribOnEnter),
      new LuaMethod("SubscribOnExit", SubscribOnExit),
      new LuaMethod("New", _CreateLuaMenuU),
      new LuaMethod("GetClassType", GetClassType),
    };

    // Fields reached with property syntax from Lua, each pairing a getter with a setter;
    // s_RefCount is static, so its accessors never look at an instance.
    LuaField[] fields = new LuaField[]
    {
      new LuaField("OnLoadCallback", get_OnLoadCallback, set_OnLoadCallback),
      new LuaField("s_RefCount", get_s_RefCount, set_s_RefCount),
    };

    LuaScriptMgr.RegisterLib(L, "LuaMenuU", typeof(LuaMenuU), regs, fields, typeof(MenuBaseU));
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int _CreateLuaMenuU(IntPtr L)
  {
    int count = LuaDLL.lua_gettop(L);

    // Only the two-argument form exists, a string and then a number, for example New("a", 2); any
    // other count, including 0 or 3, falls through to the error.
    if (count == 2)
    {
      string arg0 = LuaScriptMgr.GetLuaString(L, 1);
      // The cast to int drops any fraction of the Lua number, so 2.7 becomes 2.
      int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
      LuaMenuU obj = new LuaMenuU(arg0, arg1);
      // PushObject places the new instance on the stack, and the return value 1 is the count of
      // results Lua receives.
      LuaScriptMgr.PushObject(L, obj);
      return 1;
    }

    LuaDLL.luaL_error(L, "invalid arguments to method: LuaMenuU.New");
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int GetClassType(IntPtr L)
  {
    LuaScriptMgr.Push(L, classType);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int get_OnLoadCallback(IntPtr L)
  {
    object o = LuaScriptMgr.GetLuaObject(L, 1);
    LuaMenuU obj = (LuaMenuU)o;

    // A null here means slot 1 held no LuaMenuU; a table in that slot gets the unknown-member
    // message and anything else gets the nil-index message, so the script error shows which
    // mistake was made.
    if (obj == null)
    {
      LuaTypes types = LuaDLL.lua_type(L, 1);

      if (types == LuaTypes.LUA_TTABLE)
        LuaDLL.luaL_error(L, "unknown member name OnLoadCallback");
      else
        LuaDLL.luaL_error(L, "attempt to index OnLoadCallback on a nil value");
    }

    LuaScriptMgr.Push(L, obj.OnLoadCallback);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int get_s_RefCount(IntPtr L)
  {
    // The value is static, so slot 1 is not checked, and every LuaMenuU shares this one count.
    LuaScriptMgr.Push(L, LuaMenuU.s_RefCount);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int set_OnLoadCallback(IntPtr L)
  {
    object o = LuaScriptMgr.GetLuaObject(L, 1);
    LuaMenuU obj = (LuaMenuU)o;

    if (obj == null)
    {
      LuaTypes types = LuaDLL.lua_type(L, 1);

      if (types == LuaTypes.LUA_TTABLE)
        LuaDLL.luaL_error(L, "unknown member name OnLoadCallback");
      else
        LuaDLL.luaL_error(L, "attempt to index OnLoadCallback on a nil value");
    }

    // Slot 1 holds the object and slot 3 the assigned value; slot 2 is not read. Any value that is
    // not a Lua function is converted through GetNetObject as a System.Action, such as a delegate
    // that was already created on the C# side.
    if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
    {
      obj.OnLoadCallback = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
    }
    else
    {
      LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
      // A Lua function is wrapped in a closure that calls it with no arguments and ignores its
      // results; the closure keeps func referenced for as long as the callback stays assigned.
      obj.OnLoadCallback = () => { func.Call(); };
    }

    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int set_s_RefCount(IntPtr L)
  {
    // Assignment from Lua overwrites the shared count directly, and the cast to long drops any
    // fraction, so 4.5 stores 4.
    LuaMenuU.s_RefCount = (long)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int _Createext_LuaMenuU_Create(IntPtr L)
  {
    int count = LuaDLL.lua_gettop(L);

    // The overload is chosen only by argument count: one value calls Create(int) and two values
    // call Create(string, int); argument types are not checked before conversion.
    if (count == 1)
    {
      int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
      LuaMenuU obj = LuaMenuU.Create(arg0);
      LuaScriptMgr.PushObject(L, obj);
      return 1;
    }
    else if (count == 2)
    {
      string arg0 = LuaScriptMgr.GetLuaString(L, 1);
      int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
      LuaMenuU obj = LuaMenuU.Create(arg0, arg1);
      LuaScriptMgr.PushObject(L, obj);
      return 1;
    }

    LuaDLL.luaL_error(L, "invalid arguments to method: LuaMenuU.Create");
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int SubscribOnTouchClick(IntPtr L)
  {
    // The count includes the menu itself, so exactly three values are required: the menu in slot 1
    // and strings in slots 2 and 3.
    LuaScriptMgr.CheckArgsCount(L, 3);
    // Slot 1 must be the LuaMenuU itself; the type name is passed so GetNetObjectSelf can name it
    // in its error.
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    string arg0 = LuaScriptMgr.GetLuaString(L, 2);
    string arg1 = LuaScriptMgr.GetLuaString(L, 3);
    obj.SubscribOnTouchClick(arg0, arg1);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int SubscribOnTouchBegin(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 3);
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    string arg0 = LuaScriptMgr.GetLuaString(L, 2);
    string arg1 = LuaScriptMgr.GetLuaString(L, 3);
    obj.SubscribOnTouchBegin(arg0, arg1);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int SubscribOnTouchEnd(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 3);
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    string arg0 = LuaScriptMgr.GetLuaString(L, 2);
    string arg1 = LuaScriptMgr.GetLuaString(L, 3);
    obj.SubscribOnTouchEnd(arg0, arg1);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int Close(IntPtr L)
  {
    // Takes only the menu itself and pushes nothing back to Lua.
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    obj.Close();
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int SubscribOnDestory(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 2);
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    // The one argument after the menu must be a Lua function. It is handed over as a LuaFunction
    // handle rather than wrapped in an Action, unlike the OnLoadCallback setter.
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
    obj.SubscribOnDestory(arg0);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int SubscribOnLoad(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 2);
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
    obj.SubscribOnLoad(arg0);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int SubscribOnEnter(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 2);
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
    obj.SubscribOnEnter(arg0);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int SubscribOnExit(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 2);
    LuaMenuU obj = (LuaMenuU)LuaScriptMgr.GetNetObjectSelf(L, 1, "LuaMenuU");
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
    obj.SubscribOnExit(arg0);
    return 0;
  }
}
