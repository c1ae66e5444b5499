/*
 * Exposes the RichTextBox UI widget to Lua scripts. Register builds one table of callable methods
 * and one of property accessors, then registers both under the type's dotted name with
 * ScrollablePanel as the base type. Each callback takes its arguments from the Lua stack and
 * returns how many values it pushed back. Property callbacks find the target object through
 * CheckSelf at stack slot 1, and setters read the new value from slot 3. Method callbacks check
 * the argument count first and fetch self through GetNetObjectSelf.
 */
using System;
using UnityEngine;
using LuaInterface;
using CommonUI.Display.Text;
using CommonUnity3D.UGUI;

public class CommonUnity3D_UGUI_RichTextBoxWrap
{
    /// <summary>
    /// Cached once so GetClassType can push the same Type object on every call.
    /// </summary>
    private static Type classType = typeof(RichTextBox);

    public static void Register(IntPtr L)
    {
        // Each entry maps the name Lua uses to the callback that runs it; "New" is the
        // constructor, so Lua calls RichTextBox.New(name, flag) rather than a C# constructor.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("TestClick", TestClick),
            new LuaMethod("SetBorder", SetBorder),
            new LuaMethod("SetShadow", SetShadow),
            new LuaMethod("SetFont", SetFont),
            new LuaMethod("New", _CreateCommonUnity3D_UGUI_RichTextBox),
            new LuaMethod("GetClassType", GetClassType),
        };

        // A null getter makes a property write-only from Lua (XmlText, UnityRichText), and a null
        // setter makes it read-only (Binding, PreferredSize and others).
        LuaField[] fields = new LuaField[]
        {
            new LuaField("Binding", get_Binding, null),
            new LuaField("RichTextLayer", get_RichTextLayer, null),
            new LuaField("AText", get_AText, set_AText),
            new LuaField("XmlText", null, set_XmlText),
            new LuaField("UnityRichText", null, set_UnityRichText),
            new LuaField("IsNeedScroll", get_IsNeedScroll, null),
            new LuaField("Scrollable", get_Scrollable, set_Scrollable),
            new LuaField("Text", get_Text, set_Text),
            new LuaField("FontSize", get_FontSize, set_FontSize),
            new LuaField("FontColor", get_FontColor, set_FontColor),
            new LuaField("Style", get_Style, set_Style),
            new LuaField("IsUnderline", get_IsUnderline, set_IsUnderline),
            new LuaField("TextOffset", get_TextOffset, set_TextOffset),
            new LuaField("Anchor", get_Anchor, set_Anchor),
            new LuaField("PreferredSize", get_PreferredSize, null),
            new LuaField("LastCaretPosition", get_LastCaretPosition, null),
        };

        // Passing ScrollablePanel as the base type registers RichTextBox as a subtype of
        // ScrollablePanel, so its table holds only the members declared in these two arrays.
        LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.RichTextBox", typeof(RichTextBox), regs, fields, typeof(ScrollablePanel));
    }

    /// <summary>
    /// Shared by every property accessor; the member name is used only to build the error text.
    /// </summary>
    private static RichTextBox CheckSelf(IntPtr L, string member)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        // A null value passes this cast, and the null check below handles it; a non-null object of
        // another type makes the cast throw InvalidCastException before that check.
        RichTextBox obj = (RichTextBox)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // The message depends on what sits in slot 1: a table that did not map to a
            // RichTextBox reads as an unknown member, and anything else reads as indexing a nil
            // value.
            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }

        return obj;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int _CreateCommonUnity3D_UGUI_RichTextBox(IntPtr L)
    {
        // The constructor is chosen by argument count alone, so New("panel", true) builds an
        // object, while New("panel") or a call with three arguments falls through to the error
        // below.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            string name = LuaScriptMgr.GetLuaString(L, 1);
            // The second argument is passed to the RichTextBox constructor unchanged, as a
            // boolean.
            bool flag = LuaScriptMgr.GetBoolean(L, 2);
            RichTextBox obj = new RichTextBox(name, flag);
            LuaScriptMgr.PushObject(L, obj);
            // The new object is the single value returned to Lua.
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.RichTextBox.New");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        // Lets scripts get the RichTextBox Type, for example to pass it to C# calls that take a
        // Type argument.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_Binding(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Binding");
        // Binding is passed to PushObject like any other object reference.
        LuaScriptMgr.PushObject(L, obj.Binding);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_RichTextLayer(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "RichTextLayer");
        LuaScriptMgr.PushObject(L, obj.RichTextLayer);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_AText(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "AText");
        LuaScriptMgr.PushObject(L, obj.AText);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_IsNeedScroll(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "IsNeedScroll");
        // Booleans and numbers use Push, while object-typed members such as Binding and AText use
        // PushObject.
        LuaScriptMgr.Push(L, obj.IsNeedScroll);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_Scrollable(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Scrollable");
        LuaScriptMgr.Push(L, obj.Scrollable);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_Text(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Text");
        LuaScriptMgr.Push(L, obj.Text);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_FontSize(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "FontSize");
        LuaScriptMgr.Push(L, obj.FontSize);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_FontColor(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "FontColor");
        LuaScriptMgr.Push(L, obj.FontColor);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_Style(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Style");
        LuaScriptMgr.Push(L, obj.Style);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_IsUnderline(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "IsUnderline");
        LuaScriptMgr.Push(L, obj.IsUnderline);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_TextOffset(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "TextOffset");
        LuaScriptMgr.Push(L, obj.TextOffset);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_Anchor(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Anchor");
        LuaScriptMgr.Push(L, obj.Anchor);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_PreferredSize(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "PreferredSize");
        LuaScriptMgr.Push(L, obj.PreferredSize);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int get_LastCaretPosition(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "LastCaretPosition");
        // Unlike the other getters, this one pushes through PushValue.
        LuaScriptMgr.PushValue(L, obj.LastCaretPosition);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_AText(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "AText");
        // Slot 3 holds the assigned value, because a Lua assignment obj.AText = v reaches the
        // setter with the table, the key and the value in that order.
        obj.AText = (AttributedString)LuaScriptMgr.GetNetObject(L, 3, typeof(AttributedString));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_XmlText(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "XmlText");
        // XmlText and UnityRichText have no getter, so Lua can assign text in these formats but
        // cannot read it back through these names; reading goes through Text or AText.
        obj.XmlText = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_UnityRichText(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "UnityRichText");
        obj.UnityRichText = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_Scrollable(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Scrollable");
        obj.Scrollable = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_Text(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Text");
        obj.Text = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_FontSize(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "FontSize");
        // Lua numbers arrive as doubles, and the int cast truncates toward zero, so 12.9 becomes
        // 12 and -3.7 becomes -3.
        obj.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_FontColor(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "FontColor");
        // The Lua value is converted to a UnityEngine Color by GetColor before assignment.
        obj.FontColor = LuaScriptMgr.GetColor(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_Style(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Style");
        // The boxed result of GetNetObject is unboxed to CommonUI.Data.FontStyle here, not
        // UnityEngine.FontStyle.
        obj.Style = (CommonUI.Data.FontStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.FontStyle));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_IsUnderline(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "IsUnderline");
        obj.IsUnderline = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_TextOffset(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "TextOffset");
        // TextOffset takes a Vector2 built from the Lua value at slot 3.
        obj.TextOffset = LuaScriptMgr.GetVector2(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int set_Anchor(IntPtr L)
    {
        RichTextBox obj = CheckSelf(L, "Anchor");
        // The CommonUI.Data.TextAnchor qualifier keeps this cast separate from
        // UnityEngine.TextAnchor, which the UnityEngine using directive also brings into scope.
        obj.Anchor = (CommonUI.Data.TextAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int TestClick(IntPtr L)
    {
        // Any call whose argument count is not three raises a Lua error before self is read.
        LuaScriptMgr.CheckArgsCount(L, 3);
        RichTextBox obj = (RichTextBox)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextBox");
        Vector2 pointerPos = LuaScriptMgr.GetVector2(L, 2);
        RichTextClickInfo info;
        // The pointer position at slot 2 is hit-tested, and the click details come back through
        // the out parameter.
        bool result = obj.TestClick(pointerPos, out info);
        LuaScriptMgr.Push(L, result);
        // Info is pushed even when result is false, so Lua always receives two values: the hit
        // flag first, then the click info.
        LuaScriptMgr.PushValue(L, info);
        return 2;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int SetBorder(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        // Self comes from slot 1, and the type name is used for the error reported when slot 1 is
        // not a RichTextBox.
        RichTextBox obj = (RichTextBox)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextBox");
        Color color = LuaScriptMgr.GetColor(L, 2);
        // Slot 2 gives the border colour and slot 3 the offset, in the same order as the SetBorder
        // parameters.
        Vector2 distance = LuaScriptMgr.GetVector2(L, 3);
        obj.SetBorder(color, distance);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int SetShadow(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        RichTextBox obj = (RichTextBox)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextBox");
        Color color = LuaScriptMgr.GetColor(L, 2);
        Vector2 distance = LuaScriptMgr.GetVector2(L, 3);
        // SetShadow reads the same colour-and-offset argument layout as SetBorder.
        obj.SetShadow(color, distance);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    private static int SetFont(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        RichTextBox obj = (RichTextBox)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextBox");
        // The font is read as a Unity object of type Font from slot 2 and passed straight to
        // SetFont.
        Font font = (Font)LuaScriptMgr.GetUnityObject(L, 2, typeof(Font));
        obj.SetFont(font);
        return 0;
    }
}
