/*
 * Exposes SingleWorld to Lua. New builds a world from a Lua function, and PushMessage forwards a
 * string, a SingleCell and a dictionary to the world and returns its object array. Seven read-only
 * fields supply fixed strings. Each callback reads its arguments from the stack and returns the
 * count of values it pushed.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class SingleWorldWrap
{
    public SingleWorldWrap() { }

    static Type classType = typeof(SingleWorld);

    public static void Register(IntPtr L)
    {
        LuaMethod[] methods = new LuaMethod[] {
        new LuaMethod("PushMessage", PushMessage),
        new LuaMethod("New", _CreateSingleWorld),
        new LuaMethod("GetClassType", GetClassType),
    };

        // All seven fields are read-only: each getter pushes a fixed string and none has a setter,
        // so Lua code can use SingleWorld.CREATE_SPELL and the others in place of the literal
        // strings.
        LuaField[] fields = new LuaField[] {
        new LuaField("CREATE_SPELL", get_CREATE_SPELL, null),
        new LuaField("REMOVE_UNIT", get_REMOVE_UNIT, null),
        new LuaField("SPELL_REMOVED", get_SPELL_REMOVED, null),
        new LuaField("REQUEST_SPELL_TARGET", get_REQUEST_SPELL_TARGET, null),
        new LuaField("ATTACK_PROP", get_ATTACK_PROP, null),
        new LuaField("REQUEST_SKILL_TARGET", get_REQUEST_SKILL_TARGET, null),
        new LuaField("CANCEL_SKILL", get_CANCEL_SKILL, null),
    };

        // Unlike the spell and unit wrappers, which pass SingleCell, this library is registered
        // with object as its base type.
        LuaScriptMgr.RegisterLib(L, "SingleWorld", typeof(SingleWorld), methods, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSingleWorld(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // New requires exactly one argument, which is read as a LuaFunction and handed to the
        // SingleWorld constructor; zero or two arguments raise the invalid-arguments error.
        if (count == 1)
        {
            LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 1);
            SingleWorld obj = new SingleWorld(arg0);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleWorld.New");
            return 0;
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CREATE_SPELL(IntPtr L)
    {
        LuaScriptMgr.Push(L, "Spell.Create");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_REMOVE_UNIT(IntPtr L)
    {
        LuaScriptMgr.Push(L, "Unit.Remove");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_SPELL_REMOVED(IntPtr L)
    {
        LuaScriptMgr.Push(L, "Spell.Removed");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_REQUEST_SPELL_TARGET(IntPtr L)
    {
        LuaScriptMgr.Push(L, "Spell.Request.Target");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ATTACK_PROP(IntPtr L)
    {
        LuaScriptMgr.Push(L, "AttckProp");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_REQUEST_SKILL_TARGET(IntPtr L)
    {
        LuaScriptMgr.Push(L, "Skill.Target");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CANCEL_SKILL(IntPtr L)
    {
        LuaScriptMgr.Push(L, "Skill.Cancel");
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PushMessage(IntPtr L)
    {
        // Four stack slots are expected: the world at index 1, then a string, a SingleCell and a
        // Dictionary<string, object>, as in world:PushMessage(SingleWorld.CREATE_SPELL, cell,
        // data).
        LuaScriptMgr.CheckArgsCount(L, 4);
        SingleWorld obj = (SingleWorld)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleWorld");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        SingleCell arg1 = (SingleCell)LuaScriptMgr.GetNetObject(L, 3, typeof(SingleCell));
        Dictionary<string, object> arg2 = (Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 4, typeof(Dictionary<string, object>));
        object[] o = obj.PushMessage(arg0, arg1, arg2);
        // The object[] result goes back as one Lua array value, so the callback reports one result
        // whatever the array length.
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }
}
