/*
 * Exposes the UILayoutStyle enum to Lua as a library named LayoutStyle. Register passes the enums
 * table to LuaScriptMgr.RegisterLib, which binds each string key to its callback, so Register has
 * to run on a state before scripts can use these names. Each Get callback pushes one fixed enum
 * member. IntToEnum and EnumToInt convert between a Lua number and the enum, so scripts can keep
 * styles as plain numbers and turn them back.
 */
using System;
using LuaInterface;
using CommonUI.Data;

public class CommonUI_Data_UILayoutStyleWrap
{
    /// <summary>
    /// The string on each entry is the name scripts use. Renaming one changes the Lua-facing key
    /// while the enum member stays the same.
    /// </summary>
    private static LuaMethod[] enums = new LuaMethod[]
    {
        new LuaMethod("NULL", GetNULL),
        new LuaMethod("COLOR", GetCOLOR),
        new LuaMethod("SPRITE", GetSPRITE),
        new LuaMethod("IMAGE_STYLE_ALL_8", GetIMAGE_STYLE_ALL_8),
        new LuaMethod("IMAGE_STYLE_ALL_9", GetIMAGE_STYLE_ALL_9),
        new LuaMethod("IMAGE_STYLE_H_012", GetIMAGE_STYLE_H_012),
        new LuaMethod("IMAGE_STYLE_V_036", GetIMAGE_STYLE_V_036),
        new LuaMethod("IMAGE_STYLE_HLM", GetIMAGE_STYLE_HLM),
        new LuaMethod("IMAGE_STYLE_VTM", GetIMAGE_STYLE_VTM),
        new LuaMethod("IMAGE_STYLE_BACK_4", GetIMAGE_STYLE_BACK_4),
        new LuaMethod("IMAGE_STYLE_BACK_4_CENTER", GetIMAGE_STYLE_BACK_4_CENTER),
        new LuaMethod("IntToEnum", IntToEnum),
        new LuaMethod("EnumToInt", EnumToInt),
    };

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "LayoutStyle", typeof(UILayoutStyle), enums);
    }

    /// <summary>
    /// The getters follow the Lua C function contract: push the value, then return 1 to report one
    /// result on the stack.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNULL(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.NULL);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetCOLOR(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.COLOR);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSPRITE(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.SPRITE);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_ALL_8(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_ALL_8);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_ALL_9(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_ALL_9);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_H_012(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_H_012);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_V_036(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_V_036);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_HLM(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_HLM);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_VTM(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_VTM);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_BACK_4(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_BACK_4);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetIMAGE_STYLE_BACK_4_CENTER(IntPtr L)
    {
        LuaScriptMgr.Push(L, UILayoutStyle.IMAGE_STYLE_BACK_4_CENTER);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // lua_tonumber yields a double, and the long cast truncates toward zero, so 2.9 becomes 2
        // and -1.5 becomes -1.
        long number = (long)LuaDLL.lua_tonumber(L, 1);
        // The enum cast does not check membership, so an integer that matches no named member
        // still becomes a UILayoutStyle value.
        UILayoutStyle style = (UILayoutStyle)(int)number;
        LuaScriptMgr.Push(L, style);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnumToInt(IntPtr L)
    {
        // Argument 1 arrives as object and is unboxed to UILayoutStyle. Going through int and then
        // long sends it to Lua as a plain number, the reverse of IntToEnum.
        UILayoutStyle style = (UILayoutStyle)LuaScriptMgr.GetVarObject(L, 1);
        long value = (int)style;
        LuaScriptMgr.Push(L, value);
        return 1;
    }
}
