/*
 * Exposes three UI classes, HZTextButton, HZTextInput and HZToggleButton, to Lua scripts through
 * LuaInterface by registering a table of static callbacks for each one. Each Register call builds
 * arrays of named methods and of named fields with getter and setter callbacks, then hands them to
 * LuaScriptMgr.RegisterLib together with a second type for that class. Each field callback first
 * resolves the target object from stack slot 1 through its class's GetTarget helper. Setters read
 * the new value from slot 3. Delegate-typed fields accept either a .NET delegate or a plain Lua
 * function, which is wrapped in a delegate that calls back into Lua. Every callback returns the
 * number of values it pushed for Lua to receive.
 */
using System;
using LuaInterface;
using CommonUI.Cell;
using CommonUI.Data;
using CommonUI_Unity3D.Impl;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;

/// <summary>
/// Lua binding for HZTextButton. It covers sound, layout and image setters, two factory forms, and
/// the click, sound and press-down fields.
/// </summary>
public class CommonUnity3D_UGUIEditor_UI_HZTextButtonWrap
{
    /// <summary>
    /// Qualified name used in argument-error messages and passed to GetNetObjectSelf when checking
    /// the self argument.
    /// </summary>
    private const string FullName = "CommonUnity3D.UGUIEditor.UI.HZTextButton";

    /// <summary>
    /// Cached once and returned by GetClassType, so Lua gets the same Type object on every call.
    /// </summary>
    private static Type classType = typeof(HZTextButton);

    /// <summary>
    /// Must run against a live Lua state before any script uses the global name "HZTextButton".
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("SetSound", new LuaCSFunction(SetSound)),
            new LuaMethod("SetLayout", new LuaCSFunction(SetLayout)),
            new LuaMethod("SetImageText", new LuaCSFunction(SetImageText)),
            new LuaMethod("SetAtlasImageText", new LuaCSFunction(SetAtlasImageText)),
            new LuaMethod("CreateTextButton", new LuaCSFunction(CreateTextButton)),
            new LuaMethod("New", new LuaCSFunction(_CreateCommonUnity3D_UGUIEditor_UI_HZTextButton)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        };
        // IsPressDown is registered with a null setter, so Lua can read it but has no callback for
        // assigning it.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("TouchClick", new LuaCSFunction(get_TouchClick), new LuaCSFunction(set_TouchClick)),
            new LuaField("ClickSound", new LuaCSFunction(get_ClickSound), new LuaCSFunction(set_ClickSound)),
            new LuaField("SetPressDown", new LuaCSFunction(get_SetPressDown), new LuaCSFunction(set_SetPressDown)),
            new LuaField("IsPressDown", new LuaCSFunction(get_IsPressDown), null),
        };
        // UETextButton is passed as the second type for this class, while the toggle-button
        // binding below passes HZTextButton in the same position.
        LuaScriptMgr.RegisterLib(L, "HZTextButton", typeof(HZTextButton), methods, fields, typeof(UETextButton));
    }

    /// <summary>
    /// Shared by every field getter and setter. It converts slot 1 to the button, and the member
    /// name only serves to build the error text.
    /// </summary>
    private static HZTextButton GetTarget(IntPtr L, string member)
    {
        HZTextButton button = (HZTextButton)LuaScriptMgr.GetLuaObject(L, 1);
        // A null result becomes a Lua error instead of a .NET null reference. A table in slot 1 is
        // reported as an unknown member, and anything else is reported as indexing a nil value.
        if ((object)button == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }
        return button;
    }

    /// <summary>
    /// Lua-side constructor. It accepts no arguments and pushes one new button, and any argument at
    /// all raises an error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateCommonUnity3D_UGUIEditor_UI_HZTextButton(IntPtr L)
    {
        if (LuaDLL.lua_gettop(L) == 0)
        {
            LuaScriptMgr.PushObject(L, new HZTextButton());
            return 1;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: " + FullName + ".New");
        return 0;
    }

    /// <summary>
    /// Pushes the cached Type object, which gives scripts a handle to the .NET class.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Pushes the current TouchClick delegate cast to Delegate, so the handler passes through the
    /// Push overload for delegates.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_TouchClick(IntPtr L)
    {
        HZTextButton button = GetTarget(L, "TouchClick");
        LuaScriptMgr.Push(L, (Delegate)button.TouchClick);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ClickSound(IntPtr L)
    {
        HZTextButton button = GetTarget(L, "ClickSound");
        LuaScriptMgr.Push(L, button.ClickSound);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_SetPressDown(IntPtr L)
    {
        HZTextButton button = GetTarget(L, "SetPressDown");
        LuaScriptMgr.Push(L, (Delegate)button.SetPressDown);
        return 1;
    }

    /// <summary>
    /// Pushes the button's current pressed state. The field has no setter, so the value can only
    /// change on the .NET side.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_IsPressDown(IntPtr L)
    {
        HZTextButton button = GetTarget(L, "IsPressDown");
        LuaScriptMgr.Push(L, button.IsPressDown);
        return 1;
    }

    /// <summary>
    /// Assigns the click handler from stack slot 3 and returns 0 because nothing is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_TouchClick(IntPtr L)
    {
        HZTextButton button = GetTarget(L, "TouchClick");
        // Any value that is not a Lua function is converted as a .NET TouchClickHandle object, so
        // a delegate obtained earlier from the getter can be assigned back.
        if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
        {
            button.TouchClick = (TouchClickHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(TouchClickHandle));
        }
        else
        {
            // A Lua function is wrapped in a closure that captures both the LuaFunction and the
            // state L from this setter call.
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            button.TouchClick = new TouchClickHandle((UIComponent sender) =>
            {
                // BeginPCall returns a stack top, the sender is pushed as the only argument, PCall
                // is told to expect 1 argument from that top, and EndPCall restores the stack to
                // it. Any value returned by Lua is not used.
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, sender);
                func.PCall(top, 1);
                func.EndPCall(top);
            });
        }
        return 0;
    }

    /// <summary>
    /// Stores the string at slot 3 directly as the button's click sound.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ClickSound(IntPtr L)
    {
        HZTextButton button = GetTarget(L, "ClickSound");
        button.ClickSound = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    /// <summary>
    /// Same dual handling as set_TouchClick, but the delegate takes no arguments and returns a
    /// bool.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_SetPressDown(IntPtr L)
    {
        HZTextButton button = GetTarget(L, "SetPressDown");
        if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
        {
            button.SetPressDown = (HZTextButton.SetPressDownHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(HZTextButton.SetPressDownHandle));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            button.SetPressDown = new HZTextButton.SetPressDownHandle(() =>
            {
                // The Lua function is called with no arguments, and its first return value is cast
                // to bool. It therefore has to return a boolean as its first result.
                object[] results = func.Call();
                return (bool)results[0];
            });
        }
        return 0;
    }

    /// <summary>
    /// The count of 2 includes the button as self, so the Lua call is button:SetSound(path).
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetSound(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        HZTextButton button = (HZTextButton)LuaScriptMgr.GetNetObjectSelf(L, 1, FullName);
        string path = LuaScriptMgr.GetLuaString(L, 2);
        button.SetSound(path);
        return 0;
    }

    /// <summary>
    /// Self plus two layouts. The layout at slot 2 and the one at slot 3 go to the two SetLayout
    /// parameters in that order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetLayout(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        HZTextButton button = (HZTextButton)LuaScriptMgr.GetNetObjectSelf(L, 1, FullName);
        UILayout layout = (UILayout)LuaScriptMgr.GetNetObject(L, 2, typeof(UILayout));
        UILayout realSizeLayout = (UILayout)LuaScriptMgr.GetNetObject(L, 3, typeof(UILayout));
        button.SetLayout(layout, realSizeLayout);
        return 0;
    }

    /// <summary>
    /// Self plus a normal-state image and a pressed-state image, in that order.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetImageText(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        HZTextButton button = (HZTextButton)LuaScriptMgr.GetNetObjectSelf(L, 1, FullName);
        UnityImage normalImage = (UnityImage)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityImage));
        UnityImage pressImage = (UnityImage)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityImage));
        button.SetImageText(normalImage, pressImage);
        return 0;
    }

    /// <summary>
    /// Overloaded by argument types. Both forms need exactly 5 values, counting the button at slot
    /// 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetAtlasImageText(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);
        // The integer-index form is tested before the name form, so when the first check passes
        // the string form is never tried.
        if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(HZTextButton), typeof(CPJAtlas), typeof(int), typeof(CPJAtlas), typeof(int)))
        {
            HZTextButton button = (HZTextButton)LuaScriptMgr.GetNetObjectSelf(L, 1, FullName);
            CPJAtlas normalAtlas = (CPJAtlas)LuaScriptMgr.GetLuaObject(L, 2);
            // lua_tonumber yields a double, and the int cast truncates it, so an index of 2.7
            // becomes 2.
            int normalIndex = (int)LuaDLL.lua_tonumber(L, 3);
            CPJAtlas pressAtlas = (CPJAtlas)LuaScriptMgr.GetLuaObject(L, 4);
            int pressIndex = (int)LuaDLL.lua_tonumber(L, 5);
            button.SetAtlasImageText(normalAtlas, normalIndex, pressAtlas, pressIndex);
            return 0;
        }
        // Name form, where each atlas is followed by a string naming an image instead of a numeric
        // index.
        if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(HZTextButton), typeof(CPJAtlas), typeof(string), typeof(CPJAtlas), typeof(string)))
        {
            HZTextButton button = (HZTextButton)LuaScriptMgr.GetNetObjectSelf(L, 1, FullName);
            CPJAtlas normalAtlas = (CPJAtlas)LuaScriptMgr.GetLuaObject(L, 2);
            string normalName = LuaScriptMgr.GetString(L, 3);
            CPJAtlas pressAtlas = (CPJAtlas)LuaScriptMgr.GetLuaObject(L, 4);
            string pressName = LuaScriptMgr.GetString(L, 5);
            button.SetAtlasImageText(normalAtlas, normalName, pressAtlas, pressName);
            return 0;
        }
        // Reached when the count is not 5 or the types match neither form.
        LuaDLL.luaL_error(L, "invalid arguments to method: " + FullName + ".SetAtlasImageText");
        return 0;
    }

    /// <summary>
    /// Static factory dispatched on argument count. No arguments calls the default
    /// CreateTextButton, and one argument is converted to UETextButtonMeta and passed on.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CreateTextButton(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);
        if (count == 0)
        {
            LuaScriptMgr.PushObject(L, HZTextButton.CreateTextButton());
            return 1;
        }
        if (count == 1)
        {
            UETextButtonMeta meta = (UETextButtonMeta)LuaScriptMgr.GetNetObject(L, 1, typeof(UETextButtonMeta));
            LuaScriptMgr.PushObject(L, HZTextButton.CreateTextButton(meta));
            return 1;
        }
        // Two or more arguments match no overload and raise a Lua error.
        LuaDLL.luaL_error(L, "invalid arguments to method: " + FullName + ".CreateTextButton");
        return 0;
    }
}

/// <summary>
/// Lua binding for HZTextInput. It exposes only construction, the class type, and the
/// InputTouchClick handler field.
/// </summary>
public class CommonUnity3D_UGUIEditor_UI_HZTextInputWrap
{
    private static Type classType = typeof(HZTextInput);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("New", new LuaCSFunction(_CreateCommonUnity3D_UGUIEditor_UI_HZTextInput)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        };
        LuaField[] fields = new LuaField[]
        {
            new LuaField("InputTouchClick", new LuaCSFunction(get_InputTouchClick), new LuaCSFunction(set_InputTouchClick)),
        };
        // UETextInput is passed as the second type for this class.
        LuaScriptMgr.RegisterLib(L, "HZTextInput", typeof(HZTextInput), methods, fields, typeof(UETextInput));
    }

    /// <summary>
    /// Same lookup and error rules as the button helper, applied to HZTextInput.
    /// </summary>
    private static HZTextInput GetTarget(IntPtr L, string member)
    {
        HZTextInput input = (HZTextInput)LuaScriptMgr.GetLuaObject(L, 1);
        if ((object)input == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }
        return input;
    }

    /// <summary>
    /// Zero-argument constructor. Its error text names the class inline instead of using a FullName
    /// constant.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateCommonUnity3D_UGUIEditor_UI_HZTextInput(IntPtr L)
    {
        if (LuaDLL.lua_gettop(L) == 0)
        {
            LuaScriptMgr.PushObject(L, new HZTextInput());
            return 1;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZTextInput.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_InputTouchClick(IntPtr L)
    {
        HZTextInput input = GetTarget(L, "InputTouchClick");
        LuaScriptMgr.Push(L, (Delegate)input.InputTouchClick);
        return 1;
    }

    /// <summary>
    /// Accepts a .NET TouchClickHandle or a Lua function. The function is wrapped so that it
    /// receives the sender as its single argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_InputTouchClick(IntPtr L)
    {
        HZTextInput input = GetTarget(L, "InputTouchClick");
        if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
        {
            input.InputTouchClick = (TouchClickHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(TouchClickHandle));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            input.InputTouchClick = new TouchClickHandle((UIComponent sender) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, sender);
                func.PCall(top, 1);
                func.EndPCall(top);
            });
        }
        return 0;
    }
}

/// <summary>
/// Lua binding for HZToggleButton, with a lock-state method, two factory forms, and the pressed,
/// checked and Selected fields.
/// </summary>
public class CommonUnity3D_UGUIEditor_UI_HZToggleButtonWrap
{
    private const string FullName = "CommonUnity3D.UGUIEditor.UI.HZToggleButton";

    private static Type classType = typeof(HZToggleButton);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("SetBtnLockState", new LuaCSFunction(SetBtnLockState)),
            new LuaMethod("CreateToggleButton", new LuaCSFunction(CreateToggleButton)),
            new LuaMethod("New", new LuaCSFunction(_CreateCommonUnity3D_UGUIEditor_UI_HZToggleButton)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        };
        // Selected holds a TouchClickHandle, the same handler type used for clicks, and
        // IsPressDown is read-only here as well.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("IsPressDown", new LuaCSFunction(get_IsPressDown), null),
            new LuaField("IsChecked", new LuaCSFunction(get_IsChecked), new LuaCSFunction(set_IsChecked)),
            new LuaField("Selected", new LuaCSFunction(get_Selected), new LuaCSFunction(set_Selected)),
        };
        // HZTextButton is passed as the second type, which places this class under the text-button
        // binding registered above.
        LuaScriptMgr.RegisterLib(L, "HZToggleButton", typeof(HZToggleButton), methods, fields, typeof(HZTextButton));
    }

    private static HZToggleButton GetTarget(IntPtr L, string member)
    {
        HZToggleButton button = (HZToggleButton)LuaScriptMgr.GetLuaObject(L, 1);
        if ((object)button == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }
        return button;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateCommonUnity3D_UGUIEditor_UI_HZToggleButton(IntPtr L)
    {
        if (LuaDLL.lua_gettop(L) == 0)
        {
            LuaScriptMgr.PushObject(L, new HZToggleButton());
            return 1;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: " + FullName + ".New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_IsPressDown(IntPtr L)
    {
        HZToggleButton button = GetTarget(L, "IsPressDown");
        LuaScriptMgr.Push(L, button.IsPressDown);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_IsChecked(IntPtr L)
    {
        HZToggleButton button = GetTarget(L, "IsChecked");
        LuaScriptMgr.Push(L, button.IsChecked);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_Selected(IntPtr L)
    {
        HZToggleButton button = GetTarget(L, "Selected");
        LuaScriptMgr.Push(L, (Delegate)button.Selected);
        return 1;
    }

    /// <summary>
    /// GetBoolean reads slot 3 as the new checked state.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_IsChecked(IntPtr L)
    {
        HZToggleButton button = GetTarget(L, "IsChecked");
        button.IsChecked = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    /// <summary>
    /// Uses the same wrapping as the other click handlers, so a Lua function receives the sender as
    /// its only argument.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_Selected(IntPtr L)
    {
        HZToggleButton button = GetTarget(L, "Selected");
        if (LuaDLL.lua_type(L, 3) != LuaTypes.LUA_TFUNCTION)
        {
            button.Selected = (TouchClickHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(TouchClickHandle));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            button.Selected = new TouchClickHandle((UIComponent sender) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, sender);
                func.PCall(top, 1);
                func.EndPCall(top);
            });
        }
        return 0;
    }

    /// <summary>
    /// Self plus one value at slot 2, which is converted to the nested LockState enum before being
    /// applied.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetBtnLockState(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        HZToggleButton button = (HZToggleButton)LuaScriptMgr.GetNetObjectSelf(L, 1, FullName);
        HZToggleButton.LockState state = (HZToggleButton.LockState)LuaScriptMgr.GetNetObject(L, 2, typeof(HZToggleButton.LockState));
        button.SetBtnLockState(state);
        return 0;
    }

    /// <summary>
    /// Mirrors CreateTextButton. The single-argument form also takes a UETextButtonMeta, and the
    /// result is pushed as a toggle button.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CreateToggleButton(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);
        if (count == 0)
        {
            LuaScriptMgr.PushObject(L, HZToggleButton.CreateToggleButton());
            return 1;
        }
        if (count == 1)
        {
            UETextButtonMeta meta = (UETextButtonMeta)LuaScriptMgr.GetNetObject(L, 1, typeof(UETextButtonMeta));
            LuaScriptMgr.PushObject(L, HZToggleButton.CreateToggleButton(meta));
            return 1;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: " + FullName + ".CreateToggleButton");
        return 0;
    }
}
