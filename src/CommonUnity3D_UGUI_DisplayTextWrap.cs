/// <summary>
/// Exposes CommonUnity3D.UGUI.DisplayText to Lua through the same RegisterLib scheme, with
/// DisplayNode's Type passed as the last argument. Scripts get three instance methods, a New entry
/// that always raises an error, GetClassType, and ten properties, seven of them writable. Every
/// property callback follows one pattern. It fetches the instance from stack slot 1 and raises a
/// Lua error when that is null. It then either pushes the value and returns 1 for a getter, or
/// assigns from slot 3 and returns 0 for a setter. The wrapper keeps no state beyond the cached
/// Type.
/// </summary>
public class CommonUnity3D_UGUI_DisplayTextWrap
{
    public CommonUnity3D_UGUI_DisplayTextWrap()
    {
    }

    /// <summary>
    /// GetClassType pushes this unchanged.
    /// </summary>
    private static System.Type classType = typeof(CommonUnity3D.UGUI.DisplayText);

    public static void Register(System.IntPtr L)
    {
        // SetBorder, SetShadow and SetFont expect the instance in slot 1 and read their own
        // arguments from slot 2 on.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("SetBorder", new LuaInterface.LuaCSFunction(SetBorder)),
            new LuaMethod("SetShadow", new LuaInterface.LuaCSFunction(SetShadow)),
            new LuaMethod("SetFont", new LuaInterface.LuaCSFunction(SetFont)),
            new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateCommonUnity3D_UGUI_DisplayText)),
            new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType))
        };
        // Binding, PreferredSize and LastCaretPosition register a null setter, so only reading
        // them is wired up. The other seven pair a getter with a set_ callback.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Binding", new LuaInterface.LuaCSFunction(get_Binding), null),
            new LuaField("Text", new LuaInterface.LuaCSFunction(get_Text), new LuaInterface.LuaCSFunction(set_Text)),
            new LuaField("FontSize", new LuaInterface.LuaCSFunction(get_FontSize), new LuaInterface.LuaCSFunction(set_FontSize)),
            new LuaField("FontColor", new LuaInterface.LuaCSFunction(get_FontColor), new LuaInterface.LuaCSFunction(set_FontColor)),
            new LuaField("TextOffset", new LuaInterface.LuaCSFunction(get_TextOffset), new LuaInterface.LuaCSFunction(set_TextOffset)),
            new LuaField("Anchor", new LuaInterface.LuaCSFunction(get_Anchor), new LuaInterface.LuaCSFunction(set_Anchor)),
            new LuaField("Style", new LuaInterface.LuaCSFunction(get_Style), new LuaInterface.LuaCSFunction(set_Style)),
            new LuaField("IsUnderline", new LuaInterface.LuaCSFunction(get_IsUnderline), new LuaInterface.LuaCSFunction(set_IsUnderline)),
            new LuaField("PreferredSize", new LuaInterface.LuaCSFunction(get_PreferredSize), null),
            new LuaField("LastCaretPosition", new LuaInterface.LuaCSFunction(get_LastCaretPosition), null)
        };
        // Registered under the same dotted name that the error messages in this class quote.
        LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.DisplayText", typeof(CommonUnity3D.UGUI.DisplayText), regs, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int _CreateCommonUnity3D_UGUI_DisplayText(System.IntPtr L)
    {
        // No constructor is exposed. Calling New from Lua raises this error whatever the
        // arguments, because the argument count is never examined.
        LuaInterface.LuaDLL.luaL_error(L, "CommonUnity3D.UGUI.DisplayText class does not have a constructor function");
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int GetClassType(System.IntPtr L)
    {
        // Reads no arguments and pushes one result, the cached Type.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Binding(System.IntPtr L)
    {
        // The instance comes from slot 1. A null result still passes the cast and is caught by the
        // check below.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            // The message depends on the type in slot 1. A Lua table gets "unknown member name",
            // and any other value, nil included, gets "attempt to index ... on a nil value". Every
            // getter and setter below repeats these two messages with its own member name.
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Binding");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Binding on a nil value");
            }
        }

        // Binding goes through PushObject, the helper the DisplayRoot wrapper also uses for its
        // constructed object, rather than Push.
        LuaScriptMgr.PushObject(L, obj.Binding);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Text(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Text");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
            }
        }

        // Push is overloaded, so the overload is picked at compile time from the static type of
        // Text. The same holds for every Push call below.
        LuaScriptMgr.Push(L, obj.Text);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_FontSize(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name FontSize");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
            }
        }

        // FontSize leaves as the int the property holds. Values written back go through the
        // truncating cast in set_FontSize.
        LuaScriptMgr.Push(L, obj.FontSize);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_FontColor(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name FontColor");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.FontColor);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_TextOffset(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name TextOffset");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.TextOffset);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Anchor(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Anchor");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
            }
        }

        // Anchor and Style are pushed as their enum values. Their setters expect the same enum
        // types back in slot 3.
        LuaScriptMgr.Push(L, obj.Anchor);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_Style(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Style");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Style);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_IsUnderline(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsUnderline");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsUnderline);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_PreferredSize(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name PreferredSize");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index PreferredSize on a nil value");
            }
        }

        // PreferredSize has no setter, so this getter is the only way scripts see it.
        LuaScriptMgr.Push(L, obj.PreferredSize);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int get_LastCaretPosition(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name LastCaretPosition");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index LastCaretPosition on a nil value");
            }
        }

        // LastCaretPosition is the only value in this class sent through PushValue instead of Push
        // or PushObject.
        LuaScriptMgr.PushValue(L, obj.LastCaretPosition);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_Text(System.IntPtr L)
    {
        // Setters repeat the getter's null check, so assigning on a nil or plain-table receiver
        // fails before slot 3 is read.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Text");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
            }
        }

        // The new value is taken from slot 3. Slot 2 is not read by this or any other setter here.
        obj.Text = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_FontSize(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name FontSize");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
            }
        }

        // The Lua number is read as a double, and the cast truncates toward zero, so 12.7 becomes
        // 12 and -1.5 becomes -1.
        obj.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_FontColor(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name FontColor");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
            }
        }

        // GetColor converts slot 3 to the UnityEngine.Color type that SetBorder and SetShadow also
        // take.
        obj.FontColor = LuaScriptMgr.GetColor(L, 3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_TextOffset(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name TextOffset");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
            }
        }

        // Slot 3 is read as a UnityEngine.Vector2, the same conversion the Set* methods use for
        // their offset argument.
        obj.TextOffset = LuaScriptMgr.GetVector2(L, 3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_Anchor(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Anchor");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
            }
        }

        // GetNetObject returns an object for the CommonUI.Data.TextAnchor type. The cast unboxes
        // it into the enum before assignment.
        obj.Anchor = (CommonUI.Data.TextAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_Style(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name Style");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
            }
        }

        // Same unboxing pattern as set_Anchor, here for CommonUI.Data.FontStyle.
        obj.Style = (CommonUI.Data.FontStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.FontStyle));
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int set_IsUnderline(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsUnderline");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
            }
        }

        // GetBoolean converts slot 3 before it is stored in IsUnderline.
        obj.IsUnderline = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetBorder(System.IntPtr L)
    {
        // Three values are required: the instance, a color and an offset. CheckArgsCount rejects
        // any other count before anything is read.
        LuaScriptMgr.CheckArgsCount(L, 3);
        // Unlike the property callbacks, the instance is fetched through GetNetObjectSelf, which
        // is given the dotted type name.
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayText");
        // The color comes from slot 2 and the Vector2 from slot 3, in the order SetBorder takes
        // them.
        UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
        UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
        obj.SetBorder(arg0, arg1);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetShadow(System.IntPtr L)
    {
        // Uses the same argument layout as SetBorder: instance, color in slot 2, and Vector2 in
        // slot 3. Only the target method differs.
        LuaScriptMgr.CheckArgsCount(L, 3);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayText");
        UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
        UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
        obj.SetShadow(arg0, arg1);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    static int SetFont(System.IntPtr L)
    {
        // Two values are required: the instance and the font.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CommonUnity3D.UGUI.DisplayText obj = (CommonUnity3D.UGUI.DisplayText)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.DisplayText");
        // Slot 2 is read as a Unity object of type UnityEngine.Font and then cast.
        UnityEngine.Font arg0 = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Font));
        obj.SetFont(arg0);
        // Nothing is pushed back, so the callback reports 0 results.
        return 0;
    }
}
