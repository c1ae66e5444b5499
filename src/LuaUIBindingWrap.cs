/*
 * Publishes the static helpers of LuaUIBinding to Lua under the name LuaUIBinding, with object as
 * the base type and no fields. Most bindings take one Lua function from slot 1, let LuaUIBinding
 * turn it into a specific C# delegate type, and push that delegate back. This gives the script a
 * value of the delegate type to pass to C# code. Three bindings differ in shape:
 * HZPointerEventHandler takes a table, GetRichTextBox takes a text-box object, and TryCatch takes
 * a function, and only GetRichTextBox of the three returns a value. Register must run on a state
 * before scripts use these names.
 */
using LuaInterface;
using System;

public class LuaUIBindingWrap
{
  /// <summary>
  /// Type object returned to Lua by GetClassType.
  /// </summary>
  private static Type classType = typeof(LuaUIBinding);

  public static void Register(IntPtr L)
  {
    // Every entry except New and GetClassType forwards to a static method on LuaUIBinding, so
    // scripts call them on the library without any instance.
    LuaMethod[] regs = new LuaMethod[]
    {
      new LuaMethod("InitEventHandler", InitEventHandler),
      new LuaMethod("UploadDoneCallBack", UploadDoneCallBack),
      new LuaMethod("UnityAction", UnityAction),
      new LuaMethod("InputValueChangedHandler", InputValueChangedHandler),
      new LuaMethod("HZItemsContainerCallBackHandle", HZItemsContainerCallBackHandle),
      new LuaMethod("ItemPackCheckValidItem", ItemPackCheckValidItem),
      new LuaMethod("HZScrollPanUpdateHandler", HZScrollPanUpdateHandler),
      new LuaMethod("HZTrusteeshipChildInit", HZTrusteeshipChildInit),
      new LuaMethod("ScrollEventHandler", ScrollEventHandler),
      new LuaMethod("CreatePageItemHandler", CreatePageItemHandler),
      new LuaMethod("HZPointerEventHandler", HZPointerEventHandler),
      new LuaMethod("GetRichTextBox", GetRichTextBox),
      new LuaMethod("TryCatch", TryCatch),
      new LuaMethod("New", _CreateLuaUIBinding),
      new LuaMethod("GetClassType", GetClassType),
    };

    // No fields are exposed, but the empty array is still passed to RegisterLib.
    LuaField[] fields = new LuaField[]
    {
    };

    LuaScriptMgr.RegisterLib(L, "LuaUIBinding", typeof(LuaUIBinding), regs, fields, typeof(object));
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int _CreateLuaUIBinding(IntPtr L)
  {
    int count = LuaDLL.lua_gettop(L);

    // Construction takes no arguments, and passing even one value to New raises the error below.
    if (count == 0)
    {
      LuaUIBinding obj = new LuaUIBinding();
      LuaScriptMgr.PushObject(L, obj);
      return 1;
    }

    LuaDLL.luaL_error(L, "invalid arguments to method: LuaUIBinding.New");
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int GetClassType(IntPtr L)
  {
    LuaScriptMgr.Push(L, classType);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int InitEventHandler(IntPtr L)
  {
    // Exactly one value is required, and GetLuaFunction reads it from slot 1 as a LuaFunction
    // handle.
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    // LuaUIBinding builds a ChatDisplayNode.InitEventHandler around the function, and Push returns
    // that delegate to the script as the single result.
    ChatDisplayNode.InitEventHandler o = LuaUIBinding.InitEventHandler(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int UploadDoneCallBack(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    FileSave.UploadDoneCallBack o = LuaUIBinding.UploadDoneCallBack(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int UnityAction(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    // Same pattern, producing a UnityEngine.Events.UnityAction, the delegate type that Unity event
    // listeners take.
    UnityEngine.Events.UnityAction o = LuaUIBinding.UnityAction(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int InputValueChangedHandler(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    CommonUnity3D.UGUIEditor.UI.UETextInput.InputValueChangedHandler o = LuaUIBinding.InputValueChangedHandler(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int HZItemsContainerCallBackHandle(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    // The delegate type here is nested in HZItemsContainer; the wrapper only reads, forwards and
    // pushes, and the conversion itself happens inside LuaUIBinding.
    HZItemsContainer.CallBackDelegate o = LuaUIBinding.HZItemsContainerCallBackHandle(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int ItemPackCheckValidItem(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    ItemPack.CheckValidItem o = LuaUIBinding.ItemPackCheckValidItem(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int HZScrollPanUpdateHandler(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    CommonUnity3D.UGUIEditor.UI.HZScrollPan.ScrollPanUpdateHandler o = LuaUIBinding.HZScrollPanUpdateHandler(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int HZTrusteeshipChildInit(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    CommonUnity3D.UGUIEditor.UI.HZScrollPan.TrusteeshipChildInit o = LuaUIBinding.HZTrusteeshipChildInit(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int ScrollEventHandler(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    CommonUnity3D.UGUI.ScrollablePanel.ScrollEventHandler o = LuaUIBinding.ScrollEventHandler(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int CreatePageItemHandler(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    CommonUnity3D.UGUI.PagedScrollablePanel.CreatePageItemHandler o = LuaUIBinding.CreatePageItemHandler(arg0);
    LuaScriptMgr.Push(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int HZPointerEventHandler(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    // Unlike the delegate builders, this binding takes a table and pushes nothing, so the script
    // gets no result back.
    LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
    LuaUIBinding.HZPointerEventHandler(arg0);
    return 0;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int GetRichTextBox(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    // Slot 1 must convert to UETextBoxBase through GetNetObject. The RichTextBox returned by
    // LuaUIBinding is pushed with PushObject, the same call used for constructed instances, rather
    // than with Push.
    CommonUnity3D.UGUIEditor.UI.UETextBoxBase arg0 = (CommonUnity3D.UGUIEditor.UI.UETextBoxBase)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUIEditor.UI.UETextBoxBase));
    CommonUnity3D.UGUI.RichTextBox o = LuaUIBinding.GetRichTextBox(arg0);
    LuaScriptMgr.PushObject(L, o);
    return 1;
  }

  [MonoPInvokeCallback(typeof(LuaCSFunction))]
  static int TryCatch(IntPtr L)
  {
    LuaScriptMgr.CheckArgsCount(L, 1);
    // The function is handed to LuaUIBinding.TryCatch, and nothing is pushed, so the Lua caller
    // receives no results.
    LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
    LuaUIBinding.TryCatch(arg0);
    return 0;
  }
}
