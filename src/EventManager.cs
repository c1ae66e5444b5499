using System.Collections.Generic;

/// <summary>
/// Named game events: C# handlers subscribe by name, and every fire is also handed to the Lua hook
/// GlobalHooks.FireEvent(name, param) when the running script defines it.
/// </summary>
public static class EventManager
{
    public class ResponseData
    {
        // data[0] is the event name, data[1] the parameter it was fired with.
        public object[] data;
    }

    public delegate void EventHandler(ResponseData res);

    public static readonly Dictionary<string, string> defaultParam = new Dictionary<string, string>();

    private static readonly Dictionary<string, List<EventHandler>> mHandlers = new Dictionary<string, List<EventHandler>>();

    public static void Subscribe(string name, EventHandler handler)
    {
        if (!mHandlers.TryGetValue(name, out var list))
        {
            list = new List<EventHandler>();
            mHandlers.Add(name, list);
        }
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    public static void Unsubscribe(string name, EventHandler handler)
    {
        if (mHandlers.TryGetValue(name, out var list))
        {
            list.Remove(handler);
        }
    }

    public static void Fire(string name, object param)
    {
        if (mHandlers.TryGetValue(name, out var list) && list.Count > 0)
        {
            ResponseData res = new ResponseData { data = new object[] { name, param } };
            // A copy, so handlers may unsubscribe while the event runs.
            foreach (EventHandler handler in list.ToArray())
            {
                handler(res);
            }
        }

        LuaScriptMgr lua = LuaScriptMgr.Instance;
        if (lua != null && lua.IsFuncExists("GlobalHooks.FireEvent"))
        {
            lua.CallLuaFunction("GlobalHooks.FireEvent", name, param);
        }
    }
}
