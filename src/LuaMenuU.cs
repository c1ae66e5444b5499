/*
 * Builds a menu whose layout can come from an XML file and whose behaviour is wired from Lua. Lua
 * registers pointer handlers by component name, and each pointer event is passed to
 * EventManager.Fire under the event name given at subscription, with an empty value map. The load,
 * enter, exit and destroy hooks run Lua functions added through the Subscrib methods. OnInit must
 * run before any subscription because it creates the lookup dictionary; both Create factories call
 * it.
 */
using System;
using System.Collections.Generic;
using CommonUnity3D.UGUI;
using UnityEngine.EventSystems;
using CommonUnity3D.UGUIEditor;
using LuaInterface;

public class LuaMenuU : MenuBaseU
{

    /// <summary>
    /// The constructor increments this and the finalizer decrements it, so the count falls only
    /// after garbage collection, not when the menu closes.
    /// </summary>
    public static long s_RefCount = 0;
    
    public delegate void OnDestroyEventHandler();

    public event OnDestroyEventHandler OnDestroyEvent;

    public delegate void OnLoadEventHandler();
    public delegate void OnEnterEventHandler();
    public delegate void OnExitEventHandler();

    public event OnLoadEventHandler OnLoadEvent;
    public event OnEnterEventHandler OnEnterEvent;
    public event OnExitEventHandler OnExitEvent;

    public static LuaMenuU Create(int uiTag)
    {
        var menu = new LuaMenuU(string.Empty, uiTag);
        // Returns null only when OnInit reports failure.
        if (menu != null && menu.OnInit())
        {
            return menu;
        }
        return null;
    }

    public static LuaMenuU Create(string xml, int uiTag)
    {
        var menu = new LuaMenuU(xml, uiTag);
        if (menu != null && menu.OnInit())
        {
            return menu;
        }
        return null;
    }

    private string fileName;
    /// <summary>
    /// Keys are the component name plus a handler suffix, for example "OkBtn" + "OnPointerClick"
    /// gives "OkBtnOnPointerClick". The values are the event names passed to EventManager.Fire.
    /// </summary>
    private Dictionary<string, string> mEventDics;
    public Action OnLoadCallback;

    public LuaMenuU(string xml, int uiTag)
        : base(uiTag)
    {
        fileName = xml;
        Tag = uiTag;
        s_RefCount++;
    }

    ~LuaMenuU()
    {
        s_RefCount--;
    }

    /// <summary>
    /// The key is rebuilt from the sender's EditName, so it only resolves when that name equals the
    /// compName used at subscription. Otherwise this throws.
    /// </summary>
    private void OnPointerClick(DisplayNode sender, PointerEventData e)
    {
        var com = sender as UIComponent;
        var eventKey = com.EditName + "OnPointerClick";
        if (!mEventDics.ContainsKey(eventKey))
            throw new Exception("[LuaMenu.OnTouchClick]not subscrib event");

        Dictionary<string, string> values = new Dictionary<string, string>();

        EventManager.Fire(mEventDics[eventKey], values);
    }

    private void OnPointerDown(DisplayNode sender, PointerEventData e)
    {
        var com = sender as UIComponent;
        var eventKey = com.EditName + "OnPointerDown";
        if (!mEventDics.ContainsKey(eventKey))
            throw new Exception("[LuaMenu.OnPointerDown]not subscrib event");

        Dictionary<string, string> values = new Dictionary<string, string>();

        EventManager.Fire(mEventDics[eventKey], values);
    }

    private void OnPointerUp(DisplayNode sender, PointerEventData e)
    {
        var com = sender as UIComponent;
        var eventKey = com.EditName + "OnPointerUp";
        if (!mEventDics.ContainsKey(eventKey))
            throw new Exception("[LuaMenu.OnPointerUp]not subscrib event");

        Dictionary<string, string> values = new Dictionary<string, string>();

        EventManager.Fire(mEventDics[eventKey], values);
    }

    public void SubscribOnTouchClick(string compName, string eventName)
    {
        // The duplicate check runs before the handler is attached, so each component gets at most
        // one click handler from this class.
        var eventKey = compName + "OnPointerClick";
        if (mEventDics.ContainsKey(eventKey))
            throw new Exception("[LuaMenu.SubscribOnTouchClick]dumplicate subscrib event");

        this.GetComponent(compName).PointerClick += new DisplayNode.PointerEventHandler(OnPointerClick);
        mEventDics[eventKey] = eventName;
    }

    public void SubscribOnTouchBegin(string compName, string eventName)
    {
        var eventKey = compName + "OnPointerDown";
        if (mEventDics.ContainsKey(eventKey))
            throw new Exception("[LuaMenu.SubscribOnTouchBegin]dumplicate subscrib event");

        this.GetComponent(compName).PointerDown += new DisplayNode.PointerEventHandler(OnPointerDown);
        mEventDics[eventKey] = eventName;
    }

    public void SubscribOnTouchEnd(string compName, string eventName)
    {
        var eventKey = compName + "OnPointerUp";
        if (mEventDics.ContainsKey(eventKey))
            throw new Exception("[LuaMenu.SubscribOnTouchEnd]dumplicate subscrib event");

        this.GetComponent(compName).PointerUp += new DisplayNode.PointerEventHandler(OnPointerUp);
        mEventDics[eventKey] = eventName;
    }

    public void Close()
    {
        base.Close();
    }

    public void SubscribOnDestory(LuaFunction func)
    {
        OnDestroyEventHandler handle = () => func.Call();
        OnDestroyEvent += handle;
    }

    public void SubscribOnLoad(LuaFunction func)
    {
        // The lambda reads OnLoadCallback when it is invoked, so Lua receives the callback that
        // OnLoad stored just before raising the event.
        OnLoadEventHandler handle = () => func.Call(OnLoadCallback);
        OnLoadEvent += handle;
    }

    public void SubscribOnEnter(LuaFunction func)
    {
        OnEnterEventHandler handle = () => func.Call();
        OnEnterEvent += handle;
    }

    public void SubscribOnExit(LuaFunction func)
    {
        OnExitEventHandler handle = () => func.Call();
        OnExitEvent += handle;
    }

    protected override bool OnInit()
    {
        // A null or empty name skips the XML layout. Create(int) passes string.Empty.
        if (!string.IsNullOrEmpty(fileName))
        {
            InitWithXml(fileName);
        }

        // A new dictionary is created on each OnInit call, which drops any earlier subscriptions.
        mEventDics = new Dictionary<string, string>();
        return true;
    }

    protected override void OnDestory()
    {
        // The base teardown runs before the Lua destroy handlers.
        base.OnDestory();

        if (OnDestroyEvent != null)
            OnDestroyEvent();
    }

    protected override void OnLoad(Action callback)
    {
        // With no Lua handler, loading completes at once. Otherwise the callback is stored and
        // runs only when Lua calls it. Every handler receives the same callback.
        if (OnLoadEvent != null)
        {
            OnLoadCallback = callback;

            OnLoadEvent();
        }
        else
        {
            callback();
        }
    }

    protected override void OnEnter()
    {
        // The base enter logic runs before the Lua handlers.
        base.OnEnter();

        if (OnEnterEvent != null)
            OnEnterEvent();
    }

    protected override void OnExit()
    {
        // Exit follows the same order: base first, then Lua.
        base.OnExit();
        if (OnExitEvent != null)
            OnExitEvent();
    }

}
