/*
 * Registers CommonUI.Display.FontStyle with Lua as a library called FontStyle, built the same way
 * as the layout-style binding. Each of the eight STYLE getters pushes a single constant. IntToEnum
 * and EnumToInt move a style between its numeric form and the enum, so a script can save a style
 * as a number and restore it later.
 */
using System;
using LuaInterface;

public class CommonUI_Display_FontStyleWrap
{
    /// <summary>
    /// Order here has no effect on lookup. Each entry is found by its string key once RegisterLib
    /// has installed the table.
    /// </summary>
    private static LuaMethod[] enums = new LuaMethod[]
    {
        new LuaMethod("STYLE_PLAIN", GetSTYLE_PLAIN),
        new LuaMethod("STYLE_BOLD", GetSTYLE_BOLD),
        new LuaMethod("STYLE_ITALIC", GetSTYLE_ITALIC),
        new LuaMethod("STYLE_UNDERLINED", GetSTYLE_UNDERLINED),
        new LuaMethod("STYLE_BOLD_UNDERLINED", GetSTYLE_BOLD_UNDERLINED),
        new LuaMethod("STYLE_ITALIC_UNDERLINED", GetSTYLE_ITALIC_UNDERLINED),
        new LuaMethod("STYLE_BOLD_ITALIC", GetSTYLE_BOLD_ITALIC),
        new LuaMethod("STYLE_BOLD_ITALIC_UNDERLINED", GetSTYLE_BOLD_ITALIC_UNDERLINED),
        new LuaMethod("IntToEnum", IntToEnum),
        new LuaMethod("EnumToInt", EnumToInt),
    };

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "FontStyle", typeof(CommonUI.Display.FontStyle), enums);
    }

    /// <summary>
    /// Returning 1 tells Lua that exactly one value, the pushed enum constant, is the call's
    /// result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_PLAIN(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_PLAIN);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_BOLD(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_BOLD);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_ITALIC(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_ITALIC);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_UNDERLINED(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_UNDERLINED);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_BOLD_UNDERLINED(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_BOLD_UNDERLINED);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_ITALIC_UNDERLINED(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_ITALIC_UNDERLINED);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_BOLD_ITALIC(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_BOLD_ITALIC);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTYLE_BOLD_ITALIC_UNDERLINED(IntPtr L)
    {
        LuaScriptMgr.Push(L, CommonUI.Display.FontStyle.STYLE_BOLD_ITALIC_UNDERLINED);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // Fractions are dropped by the long cast, so 1.99 maps to 1. Any non-member integer is
        // still accepted by the enum cast that follows.
        long number = (long)LuaDLL.lua_tonumber(L, 1);
        CommonUI.Display.FontStyle style = (CommonUI.Display.FontStyle)(int)number;
        LuaScriptMgr.Push(L, style);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnumToInt(IntPtr L)
    {
        // The first stack slot must hold a FontStyle pushed from C#, because the cast unboxes it
        // to that enum type before it is converted to a number.
        CommonUI.Display.FontStyle style = (CommonUI.Display.FontStyle)LuaScriptMgr.GetVarObject(L, 1);
        long value = (int)style;
        LuaScriptMgr.Push(L, value);
        return 1;
    }
}
