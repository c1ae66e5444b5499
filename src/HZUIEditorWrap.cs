/*
 * Exposes HZUIEditor to Lua scripts through LuaInterface. Register builds a table of named C#
 * callbacks and hands it to LuaScriptMgr.RegisterLib under the name "HZUIEditor", with UIEditor
 * given as the base type. Each callback reads its arguments from the Lua stack by position, calls
 * the matching editor method and pushes any result. For instance methods, position 1 holds the
 * editor itself. Each callback returns how many values it pushed. Register must run on a Lua state
 * before scripts can call HZUIEditor.New or any other method.
 */
using System;
using LuaInterface;
using UnityEngine;
using CommonUI.Data;

public class HZUIEditorWrap
{
    /// <summary>
    /// Type object that GetClassType pushes to Lua.
    /// </summary>
    private static Type classType = typeof(HZUIEditor);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("SetDefaultFont", new LuaCSFunction(SetDefaultFont)),
            new LuaMethod("GetMeta", new LuaCSFunction(GetMeta)),
            new LuaMethod("GetMetaKey", new LuaCSFunction(GetMetaKey)),
            new LuaMethod("ReleaseTextureExt", new LuaCSFunction(ReleaseTextureExt)),
            new LuaMethod("ReleaseDynamicTexture", new LuaCSFunction(ReleaseDynamicTexture)),
            new LuaMethod("FindChildMetaByEditName", new LuaCSFunction(FindChildMetaByEditName)),
            new LuaMethod("CreateFont", new LuaCSFunction(CreateFont)),
            new LuaMethod("New", new LuaCSFunction(_CreateHZUIEditor)),
            new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        };
        // No fields are exposed, so an empty array is passed rather than null.
        LuaField[] fields = new LuaField[0];
        LuaScriptMgr.RegisterLib(L, "HZUIEditor", typeof(HZUIEditor), methods, fields, typeof(CommonUnity3D.UGUIEditor.UIEditor));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _CreateHZUIEditor(IntPtr L)
    {
        int argCount = LuaDLL.lua_gettop(L);
        // Only the one-argument form, a UI file name string, is supported; any other count,
        // including zero, raises a Lua error naming HZUIEditor.New.
        if (argCount == 1)
        {
            string uiFileName = LuaScriptMgr.GetLuaString(L, 1);
            HZUIEditor editor = new HZUIEditor(uiFileName);
            LuaScriptMgr.PushObject(L, editor);
            // Returning 1 tells Lua that one value, the new editor, is on the stack.
            return 1;
        }
        LuaDLL.luaL_error(L, "invalid arguments to method: HZUIEditor.New");
        // luaL_error raises the error in Lua; this return value only satisfies the method
        // signature.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetDefaultFont(IntPtr L)
    {
        // Position 1 is the editor, as with colon call syntax, and position 2 is the Font, so
        // exactly two values must be on the stack.
        LuaScriptMgr.CheckArgsCount(L, 2);
        HZUIEditor editor = (HZUIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZUIEditor");
        Font font = (Font)LuaScriptMgr.GetUnityObject(L, 2, typeof(Font));
        editor.SetDefaultFont(font);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetMeta(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        HZUIEditor editor = (HZUIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZUIEditor");
        string key = LuaScriptMgr.GetLuaString(L, 2);
        // Whatever GetMeta returns for the key, including for an unknown key, is pushed to Lua
        // unchanged.
        UIComponentMeta meta = editor.GetMeta(key);
        LuaScriptMgr.PushObject(L, meta);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetMetaKey(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        HZUIEditor editor = (HZUIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZUIEditor");
        UIComponentMeta meta = (UIComponentMeta)LuaScriptMgr.GetNetObject(L, 2, typeof(UIComponentMeta));
        // Does the reverse of GetMeta: it maps a meta object back to its key string.
        string key = editor.GetMetaKey(meta);
        LuaScriptMgr.Push(L, key);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ReleaseTextureExt(IntPtr L)
    {
        // Takes the editor plus three strings, which are passed on in stack order 2, 3, 4.
        LuaScriptMgr.CheckArgsCount(L, 4);
        HZUIEditor editor = (HZUIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZUIEditor");
        string first = LuaScriptMgr.GetLuaString(L, 2);
        string second = LuaScriptMgr.GetLuaString(L, 3);
        string third = LuaScriptMgr.GetLuaString(L, 4);
        editor.ReleaseTextureExt(first, second, third);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ReleaseDynamicTexture(IntPtr L)
    {
        // Only the editor is expected, and nothing is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        HZUIEditor editor = (HZUIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZUIEditor");
        editor.ReleaseDynamicTexture();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int FindChildMetaByEditName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        HZUIEditor editor = (HZUIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZUIEditor");
        UIComponentMeta parent = (UIComponentMeta)LuaScriptMgr.GetNetObject(L, 2, typeof(UIComponentMeta));
        string editName = LuaScriptMgr.GetLuaString(L, 3);
        // Passes the parent meta and name from positions 2 and 3; the result goes back to Lua
        // unchanged.
        UIComponentMeta child = editor.FindChildMetaByEditName(parent, editName);
        LuaScriptMgr.PushObject(L, child);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int CreateFont(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        HZUIEditor editor = (HZUIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZUIEditor");
        string fontName = LuaScriptMgr.GetLuaString(L, 2);
        Font font = editor.CreateFont(fontName);
        // The cast to UnityEngine.Object selects the Push overload for Unity objects.
        LuaScriptMgr.Push(L, (UnityEngine.Object)font);
        return 1;
    }
}
