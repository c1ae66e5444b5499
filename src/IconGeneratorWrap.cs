/// <summary>
/// Exposes the IconGenerator component to Lua scripts through the LuaScriptMgr binding. Register
/// builds name-to-function tables for 22 methods and 10 fields and hands them to
/// LuaScriptMgr.RegisterLib. Each entry is a static LuaCSFunction that takes the Lua state pointer,
/// reads its arguments from fixed stack slots (slot 1 is the IconGenerator itself for instance
/// members), forwards them to the component, pushes any results back and returns how many values it
/// pushed. Overloaded members pick a branch by argument count and, where counts collide, by
/// CheckTypes on each slot. Lua functions passed as callbacks are wrapped in the matching C#
/// delegate, which calls back into Lua later through the captured state and function.
/// </summary>
public class IconGeneratorWrap {
  public IconGeneratorWrap() {
  }
  /// <summary>
  /// Cached once so that GetClassType can push the same System.Type on every call.
  /// </summary>
  private static System.Type classType = typeof(IconGenerator);
  public static void Register(System.IntPtr L) {
    // Lua-visible names map to the static bridge functions below. "New" and "__eq" are included so
    // that construction attempts and == comparisons from Lua also land in this class. Any name
    // added here needs a matching function with the int(IntPtr) LuaCSFunction shape.
    LuaMethod[] methods = new LuaMethod[]{new LuaMethod("Reset", new LuaInterface.LuaCSFunction(Reset)), new LuaMethod("GetTexture", new LuaInterface.LuaCSFunction(GetTexture)), new LuaMethod("GenerateTexture", new LuaInterface.LuaCSFunction(GenerateTexture)), new LuaMethod("SetCameraParam", new LuaInterface.LuaCSFunction(SetCameraParam)), new LuaMethod("SetModelPos", new LuaInterface.LuaCSFunction(SetModelPos)), new LuaMethod("SetLoadOKCallback", new LuaInterface.LuaCSFunction(SetLoadOKCallback)), new LuaMethod("SetModelScale", new LuaInterface.LuaCSFunction(SetModelScale)), new LuaMethod("ChangeAvatar", new LuaInterface.LuaCSFunction(ChangeAvatar)), new LuaMethod("SetLayerRecursively", new LuaInterface.LuaCSFunction(SetLayerRecursively)), new LuaMethod("ReleaseTexture", new LuaInterface.LuaCSFunction(ReleaseTexture)), new LuaMethod("SetRotate", new LuaInterface.LuaCSFunction(SetRotate)), new LuaMethod("UpdateAvatar", new LuaInterface.LuaCSFunction(UpdateAvatar)), new LuaMethod("IsAnimationPlaying", new LuaInterface.LuaCSFunction(IsAnimationPlaying)), new LuaMethod("PlayAnimation", new LuaInterface.LuaCSFunction(PlayAnimation)), new LuaMethod("GotoLastFrame", new LuaInterface.LuaCSFunction(GotoLastFrame)), new LuaMethod("PlayUnitAnimation", new LuaInterface.LuaCSFunction(PlayUnitAnimation)), new LuaMethod("SetUnitGray", new LuaInterface.LuaCSFunction(SetUnitGray)), new LuaMethod("GetGameObject", new LuaInterface.LuaCSFunction(GetGameObject)), new LuaMethod("SetGray", new LuaInterface.LuaCSFunction(SetGray)), new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateIconGenerator)), new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)), new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq))};
    // Each field pairs a getter with a setter. The static instance field uses the same table as
    // the instance fields, but its two functions never read slot 1.
    LuaField[] fields = new LuaField[]{new LuaField("targetTextureWidth", new LuaInterface.LuaCSFunction(get_targetTextureWidth), new LuaInterface.LuaCSFunction(set_targetTextureWidth)), new LuaField("targetTextureHeight", new LuaInterface.LuaCSFunction(get_targetTextureHeight), new LuaInterface.LuaCSFunction(set_targetTextureHeight)), new LuaField("targetTextureDepth", new LuaInterface.LuaCSFunction(get_targetTextureDepth), new LuaInterface.LuaCSFunction(set_targetTextureDepth)), new LuaField("targetTextureAntiAliasing", new LuaInterface.LuaCSFunction(get_targetTextureAntiAliasing), new LuaInterface.LuaCSFunction(set_targetTextureAntiAliasing)), new LuaField("targetPosition", new LuaInterface.LuaCSFunction(get_targetPosition), new LuaInterface.LuaCSFunction(set_targetPosition)), new LuaField("orthographicSize", new LuaInterface.LuaCSFunction(get_orthographicSize), new LuaInterface.LuaCSFunction(set_orthographicSize)), new LuaField("rotateSpeed", new LuaInterface.LuaCSFunction(get_rotateSpeed), new LuaInterface.LuaCSFunction(set_rotateSpeed)), new LuaField("swipeSpeed", new LuaInterface.LuaCSFunction(get_swipeSpeed), new LuaInterface.LuaCSFunction(set_swipeSpeed)), new LuaField("count", new LuaInterface.LuaCSFunction(get_count), new LuaInterface.LuaCSFunction(set_count)), new LuaField("instance", new LuaInterface.LuaCSFunction(get_instance), new LuaInterface.LuaCSFunction(set_instance))};
    // MonoBehaviour is passed as the base type of the registered IconGenerator library.
    LuaScriptMgr.RegisterLib(L, "IconGenerator", typeof(IconGenerator), methods, fields, typeof(UnityEngine.MonoBehaviour));
  }
  /// <summary>
  /// MonoPInvokeCallback marks each bridge so that it can be handed to native Lua as a callback
  /// under ahead-of-time compilation. Every function below carries it for the same reason.
  /// </summary>
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int _CreateIconGenerator(System.IntPtr L) {
    // This always raises a Lua error, so Lua code cannot create the component and can only reach
    // existing ones, for example through the static instance field.
    LuaInterface.LuaDLL.luaL_error(L, "IconGenerator class does not have a constructor function");
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int GetClassType(System.IntPtr L) {
    // One value is pushed, so the function returns 1.
    LuaScriptMgr.Push(L, classType);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_targetTextureWidth(System.IntPtr L) {
    // This is the getter pattern shared by every instance field. Slot 1 holds the value being
    // indexed, and GetLuaObject returns the C# object bound to it, which the cast expects to be an
    // IconGenerator.
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    // The comparison goes through UnityEngine.Object's overloaded ==. A generator whose native
    // object has been destroyed therefore counts as null, just like a true null.
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      // A Lua table in slot 1 means a plain Lua table was indexed rather than a bound object. The
      // message then reports an unknown member instead of a nil index.
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureWidth");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureWidth on a nil value");
      }
    }
    // luaL_error raises a Lua error instead of returning normally, so this push is reached only
    // with a live generator.
    LuaScriptMgr.Push(L, generator.targetTextureWidth);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_targetTextureHeight(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    // This uses the same guard as the width getter. Only the member name in the messages and the
    // pushed field differ.
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureHeight");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureHeight on a nil value");
      }
    }
    LuaScriptMgr.Push(L, generator.targetTextureHeight);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_targetTextureDepth(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureDepth");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureDepth on a nil value");
      }
    }
    // The int field is pushed as a Lua number.
    LuaScriptMgr.Push(L, generator.targetTextureDepth);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_targetTextureAntiAliasing(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureAntiAliasing");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureAntiAliasing on a nil value");
      }
    }
    // This is the same guard and push pattern, for the anti-aliasing setting stored as an int.
    LuaScriptMgr.Push(L, generator.targetTextureAntiAliasing);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_targetPosition(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetPosition");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetPosition on a nil value");
      }
    }
    // Push is chosen by the field's static type, here the Vector3 overload.
    LuaScriptMgr.Push(L, generator.targetPosition);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_orthographicSize(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name orthographicSize");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index orthographicSize on a nil value");
      }
    }
    // This float field is widened to a Lua number when it is pushed.
    LuaScriptMgr.Push(L, generator.orthographicSize);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_rotateSpeed(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name rotateSpeed");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index rotateSpeed on a nil value");
      }
    }
    LuaScriptMgr.Push(L, generator.rotateSpeed);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_swipeSpeed(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name swipeSpeed");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index swipeSpeed on a nil value");
      }
    }
    // The float swipe speed is pushed the same way as rotateSpeed.
    LuaScriptMgr.Push(L, generator.swipeSpeed);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_count(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name count");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index count on a nil value");
      }
    }
    // The int count field is returned as one Lua number.
    LuaScriptMgr.Push(L, generator.count);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int get_instance(System.IntPtr L) {
    // This is a static field, so no object is read from slot 1 and no null guard runs. Whatever
    // IconGenerator.instance holds, including null, is passed straight to Push.
    LuaScriptMgr.Push(L, (UnityEngine.Object)IconGenerator.instance);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_targetTextureWidth(System.IntPtr L) {
    // Setters share the getters' guard on slot 1. The new value is then read from slot 3, and slot
    // 2 is left unread; in the usual object, key, value layout of an assignment, slot 2 holds the
    // field name.
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureWidth");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureWidth on a nil value");
      }
    }
    // The Lua number arrives as a double, and the cast truncates toward zero. For example, 512.9
    // stores 512 and -1.5 stores -1.
    generator.targetTextureWidth = (int)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_targetTextureHeight(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureHeight");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureHeight on a nil value");
      }
    }
    // Height uses the same truncating conversion as width, so 256.0 stores 256.
    generator.targetTextureHeight = (int)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_targetTextureDepth(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureDepth");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureDepth on a nil value");
      }
    }
    // The depth value is also truncated to an int before it is stored.
    generator.targetTextureDepth = (int)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_targetTextureAntiAliasing(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetTextureAntiAliasing");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetTextureAntiAliasing on a nil value");
      }
    }
    // The anti-aliasing value is truncated to an int in the same way.
    generator.targetTextureAntiAliasing = (int)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_targetPosition(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetPosition");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetPosition on a nil value");
      }
    }
    // GetVector3 reads slot 3 as a Vector3, and the struct is stored by value, so later changes to
    // the Lua-side value do not reach the field.
    generator.targetPosition = LuaScriptMgr.GetVector3(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_orthographicSize(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name orthographicSize");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index orthographicSize on a nil value");
      }
    }
    // The double is narrowed to float. For example, 2.5 is kept exactly, while values with more
    // precision lose their lower digits.
    generator.orthographicSize = (float)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_rotateSpeed(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name rotateSpeed");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index rotateSpeed on a nil value");
      }
    }
    // The rotation speed is narrowed from double to float before it is stored.
    generator.rotateSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_swipeSpeed(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name swipeSpeed");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index swipeSpeed on a nil value");
      }
    }
    // The swipe speed goes through the same double-to-float narrowing.
    generator.swipeSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_count(System.IntPtr L) {
    object obj = LuaScriptMgr.GetLuaObject(L, 1);
    IconGenerator generator = (IconGenerator)obj;
    if ((UnityEngine.Object)generator == (UnityEngine.Object)null) {
      LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 1);
      if (luaType == LuaInterface.LuaTypes.LUA_TTABLE) {
        LuaInterface.LuaDLL.luaL_error(L, "unknown member name count");
      }
      else {
        LuaInterface.LuaDLL.luaL_error(L, "attempt to index count on a nil value");
      }
    }
    // The count is truncated toward zero like the other int setters, so 3.7 stores 3.
    generator.count = (int)LuaScriptMgr.GetNumber(L, 3);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int set_instance(System.IntPtr L) {
    // This is a static setter, so slot 1 is not checked. Slot 3 is read as a Unity object of type
    // IconGenerator, and the result replaces the shared instance for every later get_instance.
    IconGenerator.instance = (IconGenerator)(object)LuaScriptMgr.GetUnityObject(L, 3, typeof(IconGenerator));
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int Reset(System.IntPtr L) {
    // Exactly one value, the generator in slot 1, is accepted.
    LuaScriptMgr.CheckArgsCount(L, 1);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    generator.Reset();
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int GetTexture(System.IntPtr L) {
    // GetTexture has four C# overloads. The branch is chosen by how many values Lua passed, with
    // the generator and the placeholder slot both counted.
    int argCount = LuaInterface.LuaDLL.lua_gettop(L);
    // With four values, slot 1 is the generator, slot 2 stands for the out texture and is not
    // read, slot 3 is the key and slot 4 is the flag. No CheckTypes runs in this branch.
    if (argCount == 4) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      // This variable is filled by the out parameter of the C# call and returned to Lua as the
      // second result.
      UnityEngine.RenderTexture texture = null;
      string key = LuaScriptMgr.GetLuaString(L, 3);
      bool flag = LuaScriptMgr.GetBoolean(L, 4);
      string result = generator.GetTexture(out texture, key, flag);
      // Results go back in order, string first and texture second, which matches the return value
      // of 2.
      LuaScriptMgr.Push(L, result);
      LuaScriptMgr.Push(L, (UnityEngine.Object)texture);
      return 2;
    }
    else if (argCount == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(IconGenerator), (System.Type)null, typeof(string), typeof(System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>), typeof(bool))) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      UnityEngine.RenderTexture texture = null;
      string key = LuaScriptMgr.GetString(L, 3);
      // CheckTypes has already confirmed that slot 4 holds the list type, so the bound object is
      // cast directly.
      System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo> avatars = (System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>)LuaScriptMgr.GetLuaObject(L, 4);
      // lua_toboolean reads slot 5 by Lua truthiness, and CheckTypes has already required a
      // boolean there.
      bool flag = LuaInterface.LuaDLL.lua_toboolean(L, 5);
      string result = generator.GetTexture(out texture, key, avatars, flag);
      LuaScriptMgr.Push(L, result);
      LuaScriptMgr.Push(L, (UnityEngine.Object)texture);
      return 2;
    }
    else if (argCount == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(IconGenerator), (System.Type)null, typeof(string), typeof(string), typeof(bool))) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      UnityEngine.RenderTexture texture = null;
      string key = LuaScriptMgr.GetString(L, 3);
      string modelName = LuaScriptMgr.GetString(L, 4);
      bool flag = LuaInterface.LuaDLL.lua_toboolean(L, 5);
      string result = generator.GetTexture(out texture, key, modelName, flag);
      LuaScriptMgr.Push(L, result);
      LuaScriptMgr.Push(L, (UnityEngine.Object)texture);
      return 2;
    }
    else if (argCount == 7) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      UnityEngine.RenderTexture texture = null;
      string key = LuaScriptMgr.GetLuaString(L, 3);
      string modelName = LuaScriptMgr.GetLuaString(L, 4);
      // GetNetObject is given the list type for slot 5, unlike the five-value branch, which used
      // GetLuaObject after CheckTypes.
      System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo> avatars = (System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>));
      bool firstFlag = LuaScriptMgr.GetBoolean(L, 6);
      bool secondFlag = LuaScriptMgr.GetBoolean(L, 7);
      string result = generator.GetTexture(out texture, key, modelName, avatars, firstFlag, secondFlag);
      LuaScriptMgr.Push(L, result);
      LuaScriptMgr.Push(L, (UnityEngine.Object)texture);
      return 2;
    }
    // Any other count, or five values matching neither type pattern, ends here with a Lua error.
    // The return 0 after it is not used as a result when the error propagates.
    LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: IconGenerator.GetTexture");
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int GenerateTexture(System.IntPtr L) {
    // Five values are required: the generator, an unread slot 2 standing for the out texture, the
    // key, the model name and the avatar list. This matches GetTexture's seven-value form without
    // its two flags.
    LuaScriptMgr.CheckArgsCount(L, 5);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    UnityEngine.RenderTexture texture = null;
    string key = LuaScriptMgr.GetLuaString(L, 3);
    string modelName = LuaScriptMgr.GetLuaString(L, 4);
    System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo> avatars = (System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>)LuaScriptMgr.GetNetObject(L, 5, typeof(System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>));
    // As in GetTexture, the string result is pushed first and the out texture second.
    string result = generator.GenerateTexture(out texture, key, modelName, avatars);
    LuaScriptMgr.Push(L, result);
    LuaScriptMgr.Push(L, (UnityEngine.Object)texture);
    return 2;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetCameraParam(System.IntPtr L) {
    // Here the key is in slot 2 because this method has no out parameter. Three numbers follow in
    // slots 3 to 5, and each is narrowed from double to float.
    LuaScriptMgr.CheckArgsCount(L, 5);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    float firstValue = (float)LuaScriptMgr.GetNumber(L, 3);
    float secondValue = (float)LuaScriptMgr.GetNumber(L, 4);
    float thirdValue = (float)LuaScriptMgr.GetNumber(L, 5);
    generator.SetCameraParam(key, firstValue, secondValue, thirdValue);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetModelPos(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    // The position comes from slot 3 as a Vector3 and is passed by value together with the key.
    UnityEngine.Vector3 position = LuaScriptMgr.GetVector3(L, 3);
    generator.SetModelPos(key, position);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetLoadOKCallback(System.IntPtr L) {
    // Three values are required: the generator, the key and the callback in slot 3.
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    IconGenerator.OnLoadCallBack callback = null;
    // Slot 3 may be a Lua function or anything GetNetObject can turn into an OnLoadCallBack. The
    // lua_type test picks between the two.
    LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 3);
    if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
      // Values that are not functions, such as a C# delegate already bound to Lua, are converted
      // directly to the delegate type.
      callback = (IconGenerator.OnLoadCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(IconGenerator.OnLoadCallBack));
    }
    else {
      // The closure captures this LuaFunction reference and the state L. It outlives this call and
      // runs whenever IconGenerator invokes the callback.
      LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
      callback = (string param0) => {
        // BeginPCall records the stack top, one string is pushed, PCall runs the function with
        // that one argument, and EndPCall restores the stack to oldTop. Repeated callbacks
        // therefore leave the stack height unchanged.
        int oldTop = func.BeginPCall();
        LuaScriptMgr.Push(L, param0);
        func.PCall(oldTop, 1);
        func.EndPCall(oldTop);
      }
      ;
    }
    generator.SetLoadOKCallback(key, callback);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetModelScale(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    // The scale is read from slot 3 as a Vector3, in the same way SetModelPos reads its position.
    UnityEngine.Vector3 scale = LuaScriptMgr.GetVector3(L, 3);
    generator.SetModelScale(key, scale);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int ChangeAvatar(System.IntPtr L) {
    // Both overloads take three values, so CheckTypes on slot 3 decides. A string is tested first,
    // then the avatar list.
    int argCount = LuaInterface.LuaDLL.lua_gettop(L);
    if (argCount == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(IconGenerator), typeof(string), typeof(string))) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      string key = LuaScriptMgr.GetString(L, 2);
      string modelName = LuaScriptMgr.GetString(L, 3);
      generator.ChangeAvatar(key, modelName);
      return 0;
    }
    else if (argCount == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(IconGenerator), typeof(string), typeof(System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>))) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      string key = LuaScriptMgr.GetString(L, 2);
      // CheckTypes has confirmed that slot 3 is the list, so the bound object is cast without any
      // further conversion.
      System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo> avatars = (System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>)LuaScriptMgr.GetLuaObject(L, 3);
      generator.ChangeAvatar(key, avatars);
      return 0;
    }
    // This is reached when three values match neither pattern, or when the count is not three.
    LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: IconGenerator.ChangeAvatar");
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetLayerRecursively(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 2);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    // Slot 2 is read as a Unity object of type GameObject. Only that object is passed on; no key
    // is involved.
    UnityEngine.GameObject target = (UnityEngine.GameObject)(object)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.GameObject));
    generator.SetLayerRecursively(target);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int ReleaseTexture(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 2);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    // The boolean result of the C# call becomes the single Lua return value.
    bool released = generator.ReleaseTexture(key);
    LuaScriptMgr.Push(L, released);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetRotate(System.IntPtr L) {
    // SetRotate has three overloads. A Lua table in slot 3 is read as a Vector3, a number in slot
    // 3 as a single angle, and four values as a key plus two flags.
    int argCount = LuaInterface.LuaDLL.lua_gettop(L);
    // A Vector3 arrives from Lua as a table, which is why LuaTable is the type checked for slot 3
    // before GetVector3 reads it.
    if (argCount == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(IconGenerator), typeof(string), typeof(LuaInterface.LuaTable))) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      string key = LuaScriptMgr.GetString(L, 2);
      UnityEngine.Vector3 rotation = LuaScriptMgr.GetVector3(L, 3);
      generator.SetRotate(key, rotation);
      return 0;
    }
    if (argCount == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(IconGenerator), typeof(string), typeof(float))) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      string key = LuaScriptMgr.GetString(L, 2);
      // CheckTypes has already accepted slot 3 as a number, so lua_tonumber reads it directly; for
      // example, 90 becomes 90f.
      float angle = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
      generator.SetRotate(key, angle);
      return 0;
    }
    // The four-value form is selected by count alone, and slots 3 and 4 are read as booleans.
    if (argCount == 4) {
      IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
      string key = LuaScriptMgr.GetLuaString(L, 2);
      bool firstFlag = LuaScriptMgr.GetBoolean(L, 3);
      bool secondFlag = LuaScriptMgr.GetBoolean(L, 4);
      generator.SetRotate(key, firstFlag, secondFlag);
      return 0;
    }
    // This is reached by any count other than three or four, or by three values whose slot 3 is
    // neither a table nor a number.
    LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: IconGenerator.SetRotate");
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int UpdateAvatar(System.IntPtr L) {
    // Five values are required: the generator, the key, two name strings and a handler in slot 5.
    LuaScriptMgr.CheckArgsCount(L, 5);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    string firstName = LuaScriptMgr.GetLuaString(L, 3);
    string secondName = LuaScriptMgr.GetLuaString(L, 4);
    IconGenerator.InitEventHandler handler = null;
    // As in SetLoadOKCallback, a Lua function is wrapped in a closure and any other value is
    // converted through GetNetObject.
    LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 5);
    if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
      handler = (IconGenerator.InitEventHandler)LuaScriptMgr.GetNetObject(L, 5, typeof(IconGenerator.InitEventHandler));
    }
    else {
      LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
      // The handler forwards the GameObject and the string to Lua as two arguments, inside the
      // same BeginPCall/EndPCall pair used by the load callback, so the stack top is restored
      // after each call.
      handler = (UnityEngine.GameObject param0, string param1) => {
        int oldTop = func.BeginPCall();
        LuaScriptMgr.Push(L, (UnityEngine.Object)param0);
        LuaScriptMgr.Push(L, param1);
        func.PCall(oldTop, 2);
        func.EndPCall(oldTop);
      }
      ;
    }
    generator.UpdateAvatar(key, firstName, secondName, handler);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int IsAnimationPlaying(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    string animationName = LuaScriptMgr.GetLuaString(L, 3);
    // Whether the named animation is playing for the model under this key is returned as one
    // boolean.
    bool playing = generator.IsAnimationPlaying(key, animationName);
    LuaScriptMgr.Push(L, playing);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int PlayAnimation(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    // Slot 3 is fetched through GetNetObject with AnimationAction.Action as the target type, then
    // cast to it.
    AnimationAction.Action action = (AnimationAction.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(AnimationAction.Action));
    generator.PlayAnimation(key, action);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int GotoLastFrame(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    string animationName = LuaScriptMgr.GetLuaString(L, 3);
    // The boolean returned by the C# call is pushed as the single result.
    bool done = generator.GotoLastFrame(key, animationName);
    LuaScriptMgr.Push(L, done);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int PlayUnitAnimation(System.IntPtr L) {
    // Nine values are required in a fixed order: the generator, the key, the animation name, the
    // wrap mode, three numbers, a callback and a final number.
    LuaScriptMgr.CheckArgsCount(L, 9);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    string animationName = LuaScriptMgr.GetLuaString(L, 3);
    // WrapMode is an enum, so the object returned by GetNetObject is unboxed by the cast.
    UnityEngine.WrapMode wrapMode = (UnityEngine.WrapMode)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.WrapMode));
    float firstValue = (float)LuaScriptMgr.GetNumber(L, 5);
    float secondValue = (float)LuaScriptMgr.GetNumber(L, 6);
    float thirdValue = (float)LuaScriptMgr.GetNumber(L, 7);
    UnitAnimationActionLayer.AnimationInfo.AnimationCallBack callback = null;
    // As in the other callback bridges, slot 8 is either a Lua function to wrap or a value
    // GetNetObject converts to AnimationCallBack.
    LuaInterface.LuaTypes luaType = LuaInterface.LuaDLL.lua_type(L, 8);
    if (luaType != LuaInterface.LuaTypes.LUA_TFUNCTION)  {
      callback = (UnitAnimationActionLayer.AnimationInfo.AnimationCallBack)LuaScriptMgr.GetNetObject(L, 8, typeof(UnitAnimationActionLayer.AnimationInfo.AnimationCallBack));
    }
    else {
      LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 8);
      callback = (UnitAnimationActionLayer.AnimationInfo param0) => {
        int oldTop = func.BeginPCall();
        // AnimationInfo is pushed with PushObject as a bound C# object, so Lua receives a
        // reference to it rather than a copy of its fields.
        LuaScriptMgr.PushObject(L, param0);
        func.PCall(oldTop, 1);
        func.EndPCall(oldTop);
      }
      ;
    }
    // The last number is read from slot 9 after the callback, matching its position at the end of
    // the C# signature.
    float fourthValue = (float)LuaScriptMgr.GetNumber(L, 9);
    bool played = generator.PlayUnitAnimation(key, animationName, wrapMode, firstValue, secondValue, thirdValue, callback, fourthValue);
    LuaScriptMgr.Push(L, played);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetUnitGray(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    // The gray flag comes from slot 3 and applies to the model under the key in slot 2.
    bool gray = LuaScriptMgr.GetBoolean(L, 3);
    generator.SetUnitGray(key, gray);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int GetGameObject(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 2);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    string key = LuaScriptMgr.GetLuaString(L, 2);
    UnityEngine.GameObject gameObject = generator.GetGameObject(key);
    // The GameObject found by key is pushed as a UnityEngine.Object, giving one result.
    LuaScriptMgr.Push(L, (UnityEngine.Object)gameObject);
    return 1;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int SetGray(System.IntPtr L) {
    LuaScriptMgr.CheckArgsCount(L, 3);
    IconGenerator generator = (IconGenerator)LuaScriptMgr.GetUnityObjectSelf(L, 1, "IconGenerator");
    // Slot 2 is a RawImage rather than a key, so this call acts on a UI element passed in directly
    // instead of on a model looked up by key.
    UnityEngine.UI.RawImage image = (UnityEngine.UI.RawImage)(object)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.UI.RawImage));
    bool gray = LuaScriptMgr.GetBoolean(L, 3);
    generator.SetGray(image, gray);
    return 0;
  }
  [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
  private static int Lua_Eq(System.IntPtr L) {
    // This handles == between two bound objects, which are read from slots 1 and 2.
    LuaScriptMgr.CheckArgsCount(L, 2);
    // The as cast yields null for any value that is not a UnityEngine.Object, so two such values
    // compare as equal below.
    UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
    UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
    // Unity's overloaded == is used here, so a destroyed object compares equal to null and to
    // other destroyed objects.
    bool equal = left == right;
    LuaScriptMgr.Push(L, equal);
    return 1;
  }
}
