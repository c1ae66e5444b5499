/*
 * Lets Lua scripts act as C# UI callbacks by wrapping a LuaInterface LuaFunction in each delegate
 * type the UI components expect. Each wrapper captures the function in a closure, packs the
 * delegate's arguments into an object array in their declared order, and passes that array to
 * func.Call. Only two wrappers use what Lua returns: the item-pack check reads a bool, and the
 * page factory reads a DisplayNode. HZPointerEventHandler sets up to four pointer handlers on a
 * node from one Lua table. Dict gives Lua typed string and number access to a string-keyed object
 * dictionary.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using CommonUnity3D.UGUI;
using System.Collections.Generic;
using UnityEngine.Events;
using CommonUnity3D.UGUIEditor.UI;
using LuaInterface;
using CommonUnity3D.UGUIEditor;
using CommonUI.Data;
using CommonUI;
using CommonUI_Unity3D.Impl;

/// <summary>
/// Values are stored as object, so the typed getters only work for values written with the matching
/// setter.
/// </summary>
public class Dict{
    public Dict(){
        this.Value = new Dictionary<string, object>();
    }

    /// <summary>
    /// Stores the caller's dictionary reference rather than a copy, so writes through this Dict
    /// show up in the caller's dictionary and the reverse.
    /// </summary>
    public Dict(ref Dictionary<string, object> o)
    {
        this.Value = o;
    }

    public Dictionary<string, object> Value{ get; set;}
    public void SetString(string key, string value){
        this.Value[key] = value;
    }
    public void SetNumber(string key, float value){
        this.Value[key] = value;
    }
    public string GetString (string key){
        // The indexer throws KeyNotFoundException for an absent key, and the cast throws
        // InvalidCastException when the stored value is not a string.
        return (string)this.Value[key];
    }
    public float GetNumber (string key){
        // This unboxes to float exactly, so a value stored as another numeric type, such as a
        // double or int, throws instead of converting. Values written by SetNumber are always
        // floats.
        return (float)this.Value[key];
    }
    public void Remove(string key, object value){
        // Removes by key alone. Dictionary.Remove returns false for an absent key without
        // throwing, and that result is dropped.
        this.Value.Remove(key);
    }

    public bool ContainsKey(string key){
        return this.Value.ContainsKey(key);
    }
    public void Clear(){
        this.Value.Clear();
    }
}



/// <summary>
/// Every factory returns a new delegate that holds a reference to the LuaFunction, so the Lua
/// function stays reachable for as long as the component keeps the delegate.
/// </summary>
public class LuaUIBinding
{
    public static ChatDisplayNode.InitEventHandler InitEventHandler(LuaFunction func)
    {
        ChatDisplayNode.InitEventHandler action = new ChatDisplayNode.InitEventHandler((sender) =>
        {
            object[] param = new object[] { sender };
            func.Call(param);
        });
        return action;
    }

    public static FileSave.UploadDoneCallBack UploadDoneCallBack(LuaFunction func)
    {
        FileSave.UploadDoneCallBack action = new FileSave.UploadDoneCallBack((sender) =>
        {
            object[] param = new object[] { sender };
            func.Call(param);
        });
        return action;
    }

    public static UnityAction UnityAction(LuaFunction func)
    {
        UnityAction action = new UnityAction(() =>
        {

            // An empty array calls the Lua function with no arguments.
            object[] param = new object[] { };
            func.Call(param);
        });
        return action;
    }

    public static CommonUnity3D.UGUIEditor.UI.UETextInput.InputValueChangedHandler InputValueChangedHandler(LuaFunction func)
    {
        UETextInput.InputValueChangedHandler action = new UETextInput.InputValueChangedHandler((sender, arg) =>
        {
            object[] param = new object[] { sender, arg };
            func.Call(param);
        });
        return action;
    }

    public static HZItemsContainer.CallBackDelegate HZItemsContainerCallBackHandle(LuaFunction func)
    {
        HZItemsContainer.CallBackDelegate action = new HZItemsContainer.CallBackDelegate((me, item) =>
        {
            object[] param = new object[] { me, item };
            func.Call(param);
        });
        return action;
    }

    public static ItemPack.CheckValidItem ItemPackCheckValidItem(LuaFunction func)
    {
        ItemPack.CheckValidItem action = new ItemPack.CheckValidItem((item) =>
        {
            object[] param = new object[] { item };
            object[] arg = func.Call(param);
            // Only the first return value is read. Nothing checks it first, so if Lua returns no
            // value or a non-boolean, an exception reaches the caller of the check.
            return (bool)arg[0];
        });

        return action;
    }

    public static HZScrollPan.ScrollPanUpdateHandler HZScrollPanUpdateHandler(LuaFunction func)
    {
        HZScrollPan.ScrollPanUpdateHandler action = new HZScrollPan.ScrollPanUpdateHandler((gx, gy, obj) =>
        {
            object[] param = new object[] { gx, gy, obj };
            func.Call(param);
        });
        return action;
    }

    public static HZScrollPan.TrusteeshipChildInit HZTrusteeshipChildInit(LuaFunction func)
    {
        HZScrollPan.TrusteeshipChildInit action = new HZScrollPan.TrusteeshipChildInit((sender) =>
        {
            object[] param = new object[] { sender };
            func.Call(param);
        });
        return action;
    }

    public static CommonUnity3D.UGUI.ScrollablePanel.ScrollEventHandler ScrollEventHandler(LuaFunction func)
    {
        ScrollablePanel.ScrollEventHandler action = new ScrollablePanel.ScrollEventHandler((sender, eventData) =>
        {
            object[] param = new object[] { sender, eventData };
            func.Call(param);
        });
        return action;
    }

    public static CommonUnity3D.UGUI.PagedScrollablePanel.CreatePageItemHandler CreatePageItemHandler(LuaFunction func)
    {
        PagedScrollablePanel.CreatePageItemHandler action = new PagedScrollablePanel.CreatePageItemHandler((panel, index) =>
        {
            object[] param = new object[] { panel ,index};
            object[] arg = func.Call(param);
            // Lua may return nothing or some other type; in those cases the panel gets null for
            // this index instead of an exception.
            if (arg != null && arg.Length > 0 && arg[0] is DisplayNode)
            {
                return (DisplayNode)arg[0];
            }
            return null;
        });
        return action;
    }

    /// <summary>
    /// Reads the keys node, click, down, up and move. The call does nothing when node is missing or
    /// is not a DisplayNode, and a handler key that is missing or not a function is skipped. Each
    /// handler is set with plain assignment, so it replaces whatever handler the node already had
    /// for that event instead of adding to it.
    /// </summary>
    public static void HZPointerEventHandler(LuaInterface.LuaTable t)
    {
        DisplayNode node = t["node"] as DisplayNode;
        if (node != null)
        {
            LuaFunction click = t["click"] as LuaFunction;
            if (click != null)
            {
                DisplayNode.PointerEventHandler action = (sender, eventData) =>
                {
                    object[] param = new object[] { sender, eventData };
                    click.Call(param);
                };
                node.event_PointerClick = action;
            }
            LuaFunction down = t["down"] as LuaFunction;
            if (down != null)
            {
                DisplayNode.PointerEventHandler action = (sender, eventData) =>
                {
                    object[] param = new object[] { sender, eventData };
                    down.Call(param);
                };
                node.event_PointerDown = action;
            }
            LuaFunction up = t["up"] as LuaFunction;
            if (up != null)
            {
                DisplayNode.PointerEventHandler action = (sender, eventData) =>
                {
                    object[] param = new object[] { sender, eventData };
                    up.Call(param);
                };
                node.event_PointerUp = action;
            }
            LuaFunction move = t["move"] as LuaFunction;
            if (move != null)
            {
                DisplayNode.PointerEventHandler action = (sender, eventData) =>
                {
                    object[] param = new object[] { sender, eventData };
                    move.Call(param);
                };
                node.event_PointerMove = action;
            }
        }
    }

    public static RichTextBox GetRichTextBox(CommonUnity3D.UGUIEditor.UI.UETextBoxBase textBox)
    {
        // The as cast yields null when the text component is not a RichTextBox.
        return textBox.TextComponent as RichTextBox;
    }

    /// <summary>
    /// Any exception thrown during the Lua call is logged with its message and stack trace and then
    /// swallowed, so the C# caller goes on as if the call had succeeded.
    /// </summary>
    public static void TryCatch(LuaFunction func)
    {
        try
        {
            func.Call();
        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log("[TryCatch]" + ex.Message + "\n" + ex.StackTrace);
        }
    }

}
