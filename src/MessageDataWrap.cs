/*
 * Lets Lua scripts create and drive a MessageData object. Register builds a table that pairs Lua
 * names with static callbacks and passes it to LuaScriptMgr.RegisterLib under "MessageData". Every
 * callback except New and GetClassType takes the MessageData instance from the first stack slot as
 * self and reads the remaining arguments from the Lua stack of L. It then calls the C# method of
 * the same name and returns how many values it pushed back. RequestMessageResult is the one
 * callback that turns a Lua function into a C# Action, so results can flow back into script.
 */
using System;
using LuaInterface;
public class MessageDataWrap
{
    public MessageDataWrap()
    {
    }
    /// <summary>
    /// Cached once per AppDomain; GetClassType pushes this Type to Lua.
    /// </summary>
    private static Type classType = typeof(MessageData);
    public static void Register(IntPtr L)
    {
        // Each entry binds a Lua-visible name to one static callback below. "New" maps to
        // _CreateMessageData, and the other names match MessageData methods.
        LuaMethod[] functionRegs = {
        new LuaMethod("InitNetWork",InitNetWork),
        new LuaMethod("AddSimulationMessage",AddSimulationMessage),
        new LuaMethod("RemoveMessage",RemoveMessage),
        new LuaMethod("RemoveList",RemoveList),
        new LuaMethod("GetMessageCount",GetMessageCount),
        new LuaMethod("GetTeamMesCount",GetTeamMesCount),
        new LuaMethod("GetFriendMesCount",GetFriendMesCount),
        new LuaMethod("GetMailMesCount",GetMailMesCount),
        new LuaMethod("GetLegionMesCount",GetLegionMesCount),
        new LuaMethod("ShowSimpleAlert",ShowSimpleAlert),
        new LuaMethod("ShowTeamAlert",ShowTeamAlert),
        new LuaMethod("RequestMessageResult",RequestMessageResult),
        new LuaMethod("AttachObserver",AttachObserver),
        new LuaMethod("DetachObserver",DetachObserver),
        new LuaMethod("AttachLuaObserver",AttachLuaObserver),
        new LuaMethod("DetachLuaObserver",DetachLuaObserver),
        new LuaMethod("Notify",Notify),
        new LuaMethod("Update",Update),
        new LuaMethod("Clear",Clear),
        new LuaMethod("New",_CreateMessageData),
        new LuaMethod("GetClassType", GetClassType),
        };

        // Empty, so no fields or properties of MessageData are readable from Lua; only the
        // functions above are exposed.
        LuaField[] fields = new LuaField[]{
        };

        // System.Object is given as the base type passed alongside the MessageData registration.
        LuaScriptMgr.RegisterLib(L, "MessageData", typeof(MessageData), functionRegs, fields, typeof(System.Object));
    }

    /// <summary>
    /// Marks the static method as a native-callable entry point, which Mono needs on ahead-of-time
    /// compiled targets to call it from the Lua runtime.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateMessageData(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Only a call with no arguments constructs an object. Any other argument count falls
        // through to the Lua error below.
        if (count == 0)
        {
            MessageData obj = new MessageData();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // luaL_error raises an error inside the Lua state. The return 0 after it only satisfies
        // the C# signature.
        LuaDLL.luaL_error(L, "invalid arguments to method: MessageData.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitNetWork(IntPtr L)
    {
        // The count includes self, so the colon call obj:InitNetWork() supplies exactly 1. Any
        // other count is rejected before the instance is read.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Fetches the C# MessageData bound to the userdata in slot 1.
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        obj.InitNetWork();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddSimulationMessage(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        // The type argument is read as a C# object and unboxed as MsgType. It should therefore be
        // a value pushed by the MessageData.MsgType table rather than a bare number.
        MessageData.MsgType arg0 = (MessageData.MsgType)LuaScriptMgr.GetNetObject(L, 2, typeof(MessageData.MsgType));
        obj.AddSimulationMessage(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveMessage(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // GetNumber yields a Lua number, and the int cast truncates toward zero, so 3.9 becomes 3.
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        obj.RemoveMessage(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        MessageData.MsgType arg0 = (MessageData.MsgType)LuaScriptMgr.GetNetObject(L, 2, typeof(MessageData.MsgType));
        obj.RemoveList(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMessageCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        MessageData.MsgType arg0 = (MessageData.MsgType)LuaScriptMgr.GetNetObject(L, 2, typeof(MessageData.MsgType));
        // The count is pushed as a Lua number, and returning 1 tells Lua there is one result.
        int o = obj.GetMessageCount(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTeamMesCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        int o = obj.GetTeamMesCount();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFriendMesCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        int o = obj.GetFriendMesCount();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMailMesCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        int o = obj.GetMailMesCount();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetLegionMesCount(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        int o = obj.GetLegionMesCount();
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowSimpleAlert(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        MessageData.MsgType arg0 = (MessageData.MsgType)LuaScriptMgr.GetNetObject(L, 2, typeof(MessageData.MsgType));
        obj.ShowSimpleAlert(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowTeamAlert(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        obj.ShowTeamAlert();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RequestMessageResult(IntPtr L)
    {
        // Expects five slots: self, a string, two integers, and a callback in slot 5.
        LuaScriptMgr.CheckArgsCount(L, 5);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
        int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
        Action<global::pomelo.area.HandleMessageResponse> arg3 = null;
        // The callback may be either a C# Action object already wrapped for Lua or a plain Lua
        // function. The type of slot 5 decides which path builds arg3.
        LuaTypes funcType4 = LuaDLL.lua_type(L, 5);
        if (funcType4 != LuaTypes.LUA_TFUNCTION)
        {
            arg3 = (Action<global::pomelo.area.HandleMessageResponse>)LuaScriptMgr.GetNetObject(L, 5, typeof(Action<global::pomelo.area.HandleMessageResponse>));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
            // Adapts the Lua function to Action<HandleMessageResponse>. On each invocation
            // BeginPCall records the stack top, the response object is pushed as the single
            // argument, and PCall runs the function with 1 argument. EndPCall then restores the
            // stack. The lambda captures both func and this call's L, so it runs against that same
            // Lua state.
            arg3 = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.PushObject(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        obj.RequestMessageResult(arg0, arg1, arg2, arg3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AttachObserver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        // The observer must be a C# object implementing IObserver<MessageData>. Lua tables are
        // attached through AttachLuaObserver instead.
        IObserver<MessageData> arg0 = (IObserver<MessageData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<MessageData>));
        obj.AttachObserver(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DetachObserver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        IObserver<MessageData> arg0 = (IObserver<MessageData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<MessageData>));
        obj.DetachObserver(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AttachLuaObserver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        // The integer key given here is the same value DetachLuaObserver takes to remove the table
        // again.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        LuaInterface.LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
        obj.AttachLuaObserver(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DetachLuaObserver(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.DetachLuaObserver(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Notify(IntPtr L)
    {
        // Notify is overloaded, so the overload is chosen by argument count. Two slots (self, id)
        // call Notify(long), and four slots (self, id, TeamData, value) call Notify(long,
        // TeamData, object). Any other count, including 3, raises a Lua error.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
            // The Lua number is converted to long with its fraction dropped, so 12.8 becomes 12.
            long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
            obj.Notify(arg0);
            return 0;
        }
        else if (count == 4)
        {
            MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
            long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
            TeamData arg1 = (TeamData)LuaScriptMgr.GetNetObject(L, 3, typeof(TeamData));
            // GetVarObject accepts any Lua value as the untyped third argument of the
            // four-argument overload.
            object arg2 = LuaScriptMgr.GetVarObject(L, 4);
            obj.Notify(arg0, arg1, arg2);
            return 0;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: MessageData.Notify");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Update(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        // The Lua number is narrowed to float before reaching Update, so very precise values lose
        // digits.
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.Update(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Clear(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        MessageData obj = (MessageData)LuaScriptMgr.GetNetObjectSelf(L, 1, "MessageData");
        // The boolean in slot 2 is the only argument Clear receives besides self.
        bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
        obj.Clear(arg0);
        return 0;
    }
}
