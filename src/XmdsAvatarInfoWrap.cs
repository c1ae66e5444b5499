/*
 * Exposes XmdsAvatarInfo and its nested XmdsAvatar enum to Lua scripts through LuaScriptMgr.
 * Register builds a method table and a field table whose entries point at the static callbacks
 * below, and hands both to RegisterLib under the Lua name XmdsAvatarInfo. The enum wrapper
 * registers its own table under XmdsAvatarInfo.XmdsAvatar. Each callback reads its arguments from
 * the Lua stack L, pushes any results and returns how many values it pushed. Field getters find
 * the object at stack slot 1 and setters take the new value from slot 3, while the serialization
 * methods take the object and a stream as their only two arguments.
 */
using UnityEngine;
using CommonLang.IO;
using XmdsCommon.Plugin;
using LuaInterface;
using System;

/// <summary>
/// Holds no state of its own: the constructor is empty and every member Lua can reach is a static
/// callback bound in Register.
/// </summary>
public class XmdsAvatarInfoWrap
{
    public XmdsAvatarInfoWrap()
    {
    }
    /// <summary>
    /// Evaluated once when the wrapper type is initialized, so GetClassType pushes the same Type
    /// object on every call.
    /// </summary>
    static Type classType = typeof(XmdsCommon.Plugin.XmdsAvatarInfo);
    /// <summary>
    /// Must run against a live Lua state before scripts use XmdsAvatarInfo. Each of the three
    /// fields gets both a getter and a setter, so all three are readable and writable from Lua, and
    /// typeof(object) is passed as the base type.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("WriteExternal", WriteExternal),
            new LuaMethod("ReadExternal", ReadExternal),
            new LuaMethod("New", _CreateXmdsAvatarInfo),
            new LuaMethod("GetClassType", GetClassType),
        };

        LuaField[] fields = new LuaField[]
        {
            new LuaField("PartTag", get_PartTag, set_PartTag),
            new LuaField("FileName", get_FileName, set_FileName),
            new LuaField("EffectType", get_EffectType, set_EffectType),
        };

        // The string is the name scripts see, so a script call such as XmdsAvatarInfo.New()
        // reaches _CreateXmdsAvatarInfo through the regs table bound here.
        LuaScriptMgr.RegisterLib(L, "XmdsAvatarInfo", typeof(XmdsCommon.Plugin.XmdsAvatarInfo), regs, fields, typeof(object));
    }

    /// <summary>
    /// MonoPInvokeCallback lets AOT-compiled Mono or IL2CPP builds hand this static method to
    /// native Lua as a C function pointer. Every callback in this file carries it for that reason.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateXmdsAvatarInfo(IntPtr L)
    {
        // lua_gettop is the number of arguments Lua passed. A call such as New(1) gives a count of
        // 1 and is rejected, because only the parameterless constructor is wrapped.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            XmdsCommon.Plugin.XmdsAvatarInfo obj = new XmdsCommon.Plugin.XmdsAvatarInfo();
            LuaScriptMgr.PushObject(L, obj);
            // Returning 1 tells Lua that one value, the new object, is the result of the call.
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: XmdsCommon.Plugin.XmdsAvatarInfo.New");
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
    static int get_PartTag(IntPtr L)
    {
        // When Lua reads obj.PartTag, slot 1 holds the indexed value. If GetLuaObject returns
        // null, obj is null and the branch below raises a Lua error.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)o;
        if (obj == null)
        {
            // The message depends on the Lua type in slot 1. A table means a key was looked up on
            // a plain table, and anything else is reported as indexing nil.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name PartTag");
            else
                LuaDLL.luaL_error(L, "attempt to index PartTag on a nil value");
        }
        // PartTag is pushed as an XmdsAvatar value, which scripts can compare with the
        // XmdsAvatarInfo.XmdsAvatar constants or turn into a number with EnumToInt.
        LuaScriptMgr.Push(L, obj.PartTag);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FileName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name FileName");
            else
                LuaDLL.luaL_error(L, "attempt to index FileName on a nil value");
        }
        LuaScriptMgr.Push(L, obj.FileName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_EffectType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name EffectType");
            else
                LuaDLL.luaL_error(L, "attempt to index EffectType on a nil value");
        }
        // EffectType is pushed as its stored byte value, in the range 0 to 255.
        LuaScriptMgr.Push(L, obj.EffectType);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PartTag(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name PartTag");
            else
                LuaDLL.luaL_error(L, "attempt to index PartTag on a nil value");
        }
        // For an assignment obj.PartTag = v, Lua passes the object, the key and the value in slots
        // 1 to 3, so the value is read from slot 3. It is fetched for the XmdsAvatar type, unboxed
        // as int and cast back to the enum before it is stored.
        obj.PartTag = (XmdsAvatarInfo.XmdsAvatar)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_FileName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name FileName");
            else
                LuaDLL.luaL_error(L, "attempt to index FileName on a nil value");
        }
        // Slot 3 holds the assigned value here as well, following the same convention as
        // set_PartTag.
        obj.FileName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_EffectType(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)o;
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name EffectType");
            else
                LuaDLL.luaL_error(L, "attempt to index EffectType on a nil value");
        }
        // Lua numbers arrive as double and the byte cast drops the fraction, so assigning 3.7
        // stores 3.
        obj.EffectType = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int WriteExternal(IntPtr L)
    {
        // Exactly two arguments are required: the receiver, which obj:WriteExternal(stream) places
        // in slot 1, and the output stream. CheckArgsCount rejects any other count.
        LuaScriptMgr.CheckArgsCount(L, 2);
        // GetNetObjectSelf resolves slot 1 as the receiver and is given the full type name it
        // expects.
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.Plugin.XmdsAvatarInfo");
        var arg0 = (CommonLang.IO.IOutputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IOutputStream));
        // The serialization itself is done by XmdsAvatarInfo. This wrapper only forwards the
        // stream and returns 0, because it pushes nothing back to Lua.
        obj.WriteExternal(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ReadExternal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        XmdsCommon.Plugin.XmdsAvatarInfo obj = (XmdsCommon.Plugin.XmdsAvatarInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.Plugin.XmdsAvatarInfo");
        var arg0 = (CommonLang.IO.IInputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IInputStream));
        // Mirrors WriteExternal: the existing object in slot 1 fills its own fields from the input
        // stream in slot 2, and nothing is pushed back.
        obj.ReadExternal(arg0);
        return 0;
    }
}
/// <summary>
/// Exposes the XmdsAvatar enum to Lua as a set of constant getters plus two conversion functions.
/// </summary>
public class XmdsAvatarInfoXmdsAvatarWrap
{
    public XmdsAvatarInfoXmdsAvatarWrap() { }
    /// <summary>
    /// Built once during type initialization, so Register can bind it to a Lua state without
    /// rebuilding the table. Each name maps to a getter that pushes the matching enum member.
    /// </summary>
    static LuaMethod[] enums = new LuaMethod[]
    {
        new LuaMethod("None", GetNone),
        new LuaMethod("R_Hand_Weapon", GetR_Hand_Weapon),
        new LuaMethod("R_Hand_Buff", GetR_Hand_Buff),
        new LuaMethod("L_Hand_Weapon", GetL_Hand_Weapon),
        new LuaMethod("L_Hand_Buff", GetL_Hand_Buff),
        new LuaMethod("Head_Equipment", GetHead_Equipment),
        new LuaMethod("Head_Buff", GetHead_Buff),
        new LuaMethod("Chest_Equipment", GetChest_Equipment),
        new LuaMethod("Chest_Buff", GetChest_Buff),
        new LuaMethod("Rear_Equipment", GetRear_Equipment),
        new LuaMethod("Rear_Buff", GetRear_Buff),
        new LuaMethod("Foot_Equipment", GetFoot_Equipment),
        new LuaMethod("Foot_Buff", GetFoot_Buff),
        new LuaMethod("Tail_Equipment", GetTail_Equipment),
        new LuaMethod("Tail_Buff", GetTail_Buff),
        new LuaMethod("Avatar_Body", GetAvatar_Body),
        new LuaMethod("Ride_Equipment", GetRide_Equipment),
        new LuaMethod("IntToEnum", IntToEnum),
        new LuaMethod("EnumToInt", EnumToInt),
    };
    public static void Register(IntPtr L)
    {
        // Unlike the class wrapper, this call passes no field table and no base type. The dotted
        // name matches the nesting of the C# type.
        LuaScriptMgr.RegisterLib(L, "XmdsAvatarInfo.XmdsAvatar", typeof(XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar), enums);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNone(IntPtr L)
    {
        // Each Get function ignores the stack contents, pushes one enum member and returns 1 for
        // that single result.
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.None);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetR_Hand_Weapon(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.R_Hand_Weapon);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetR_Hand_Buff(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.R_Hand_Buff);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetL_Hand_Weapon(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.L_Hand_Weapon);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetL_Hand_Buff(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.L_Hand_Buff);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetHead_Equipment(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Head_Equipment);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetHead_Buff(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Head_Buff);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetChest_Equipment(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Chest_Equipment);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetChest_Buff(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Chest_Buff);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRear_Equipment(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Rear_Equipment);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRear_Buff(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Rear_Buff);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFoot_Equipment(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Foot_Equipment);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFoot_Buff(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Foot_Buff);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTail_Equipment(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Tail_Equipment);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetTail_Buff(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Tail_Buff);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAvatar_Body(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Avatar_Body);
        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRide_Equipment(IntPtr L)
    {
        LuaScriptMgr.Push(L, XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar.Ride_Equipment);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IntToEnum(IntPtr L)
    {
        // The cast to long drops the fraction of the Lua number, so 5.9 becomes 5, and the result
        // is then narrowed to int and cast to the enum. A C# enum cast accepts any int, so a
        // number that matches no named member still produces an XmdsAvatar value.
        long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
        XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar o = (XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar)(int)arg0;
        LuaScriptMgr.Push(L, o);        
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int EnumToInt(IntPtr L)
    {
        // Slot 1 must hold an XmdsAvatar value. GetVarObject returns it as object and the cast
        // unboxes it, and the underlying int is then pushed as the single result.
        XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar arg0 = (XmdsCommon.Plugin.XmdsAvatarInfo.XmdsAvatar)LuaScriptMgr.GetVarObject(L, 1);
        int o = (int)arg0;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
