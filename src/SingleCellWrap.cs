/*
 * Exposes SingleCell to Lua under that name: one registration call lists the methods and fields,
 * and each static callback below bridges one of them. Field getters and setters first resolve the
 * cell from slot 1 and raise a Lua error naming the field when no cell is there; setters then read
 * the new value from slot 3 and narrow Lua numbers to float or int. Method wrappers check the
 * argument count, unpack slot 2 onward, call the cell and push at most one result. MoveTo,
 * PlayEffect and ChangeAnimation pick an overload by argument count or by argument types.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using XmdsCommon.Plugin;

public class SingleCellWrap
{
    public SingleCellWrap() { }

    /// <summary>
    /// GetClassType pushes this System.Type, letting scripts refer to the C# type without holding a
    /// cell.
    /// </summary>
    static Type classType = typeof(SingleCell);

    /// <summary>
    /// The base of SingleUnit and SingleSpell: its members are found on both through their base.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Every entry pairs the name scripts call with a static callback in this class; New and
        // GetClassType read no cell from the stack.
        LuaMethod[] methods = new LuaMethod[] {
        new LuaMethod("Dispose", Dispose),
        new LuaMethod("SetWorld", SetWorld),
        new LuaMethod("NotifyToWorld", NotifyToWorld),
        new LuaMethod("AddAction", AddAction),
        new LuaMethod("DirectionChange", DirectionChange),
        new LuaMethod("MoveToTunning", MoveToTunning),
        new LuaMethod("MoveTo", MoveTo),
        new LuaMethod("PlayEffect", PlayEffect),
        new LuaMethod("LaunchBuffer", LaunchBuffer),
        new LuaMethod("CleanEffect", CleanEffect),
        new LuaMethod("ChangeName", ChangeName),
        new LuaMethod("Load", Load),
        new LuaMethod("FaceTo", FaceTo),
        new LuaMethod("ChangeAnimation", ChangeAnimation),
        new LuaMethod("IsPlaying", IsPlaying),
        new LuaMethod("SendMessageToAction", SendMessageToAction),
        new LuaMethod("Update", Update),
        new LuaMethod("LoadByTemplate", LoadByTemplate),
        new LuaMethod("PlaySpawnEffect", PlaySpawnEffect),
        new LuaMethod("New", _CreateSingleCell),
        new LuaMethod("GetClassType", GetClassType),
    };

        // IsLoadOk and Unit pass null as setter, so Lua can read them but not assign them; the
        // other seven fields are read-write.
        LuaField[] fields = new LuaField[] {
        new LuaField("IsLoadOk", get_IsLoadOk, null),
        new LuaField("Height", get_Height, set_Height),
        new LuaField("Pos", get_Pos, set_Pos),
        new LuaField("Unit", get_Unit, null),
        new LuaField("X", get_X, set_X),
        new LuaField("Y", get_Y, set_Y),
        new LuaField("Name", get_Name, set_Name),
        new LuaField("ID", get_ID, set_ID),
        new LuaField("Direction", get_Direction, set_Direction),
    };

        // The base type given is object, unlike the action steps, which name another action type
        // as their base.
        LuaScriptMgr.RegisterLib(L, "SingleCell", typeof(SingleCell), methods, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateSingleCell(IntPtr L)
    {
        // lua_gettop counts every value passed, and only a call with none builds a cell.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            SingleCell obj = new SingleCell();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error and does not return normally, so the return 0 only
            // satisfies the compiler.
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleCell.New");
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
    static int get_IsLoadOk(IntPtr L)
    {
        // GetLuaObject resolves slot 1 to the backing C# object; it is null when the slot holds no
        // wrapped object.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // A table in slot 1 means the name was looked up on something that is not a cell, so
            // the error calls the member unknown; any other non-object, such as nil, gets the
            // nil-index message.
            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsLoadOk");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsLoadOk on a nil value");
            }
        }

        // A bool pushed as a Lua boolean; with no setter registered, scripts can only read the
        // load state.
        LuaScriptMgr.Push(L, obj.IsLoadOk);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Height(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Height");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
            }
        }

        // Height, like X, Y and Direction, is a float and reaches Lua as a number.
        LuaScriptMgr.Push(L, obj.Height);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Pos(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Pos");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Pos on a nil value");
            }
        }

        // The setter fills Pos from GetVector2, so a value read here can be handed back to Pos
        // unchanged.
        LuaScriptMgr.Push(L, obj.Pos);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Unit(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Unit");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Unit on a nil value");
            }
        }

        // Unit is pushed as an object reference; no setter exists, so scripts see it but cannot
        // replace it.
        LuaScriptMgr.PushObject(L, obj.Unit);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_X(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name X");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index X on a nil value");
            }
        }

        // X is pushed as a number; set_X narrows it back to float when written.
        LuaScriptMgr.Push(L, obj.X);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Y(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Y");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Y on a nil value");
            }
        }

        // Y mirrors X: pushed as a number, narrowed to float by set_Y.
        LuaScriptMgr.Push(L, obj.Y);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Name");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }
        }

        // Name is pushed as a Lua string; set_Name reads slot 3 with GetString, while ChangeName
        // is a separate method taking the new name as its argument.
        LuaScriptMgr.Push(L, obj.Name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }
        }

        // ID is pushed as a number; the setter truncates any fraction when writing it back.
        LuaScriptMgr.Push(L, obj.ID);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Direction(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Direction");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Direction on a nil value");
            }
        }

        // Direction is read as a float; set_Direction stores any value without bounding it.
        LuaScriptMgr.Push(L, obj.Direction);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Height(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Height");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Height on a nil value");
            }
        }

        // Slot 3 holds the assigned value; the Lua number arrives as a double and is narrowed to
        // float, so precision beyond about seven digits is lost.
        obj.Height = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Pos(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Pos");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Pos on a nil value");
            }
        }

        // GetVector2 reads slot 3 as a Vector2, and Pos is replaced as a whole rather than per
        // component.
        obj.Pos = LuaScriptMgr.GetVector2(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_X(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name X");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index X on a nil value");
            }
        }

        // Same narrowing to float as Height.
        obj.X = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Y(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Y");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Y on a nil value");
            }
        }

        // Narrowed to float, like X.
        obj.Y = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Name");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
            }
        }

        // GetString reads slot 3 as a string, unlike the methods below, which use GetLuaString for
        // their string arguments.
        obj.Name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ID");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }
        }

        // The cast to int truncates toward zero, so 3.9 stores 3 and -3.9 stores -3.
        obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Direction(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        SingleCell obj = (SingleCell)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Direction");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Direction on a nil value");
            }
        }

        // Direction is stored as given, narrowed to float; no range is enforced here.
        obj.Direction = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Dispose(IntPtr L)
    {
        // Takes only the cell itself and returns nothing to Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        obj.Dispose();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetWorld(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // Two slots, the cell and a SingleWorld; nothing is pushed back.
        SingleWorld arg0 = (SingleWorld)LuaScriptMgr.GetNetObject(L, 2, typeof(SingleWorld));
        obj.SetWorld(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NotifyToWorld(IntPtr L)
    {
        // Three slots: the cell, a message name and a dictionary.
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // Slot 3 must convert to a Dictionary<string, object>; SingleActionParams.New can wrap the
        // same kind of dictionary.
        Dictionary<string, object> arg1 = (Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<string, object>));
        object[] o = obj.NotifyToWorld(arg0, arg1);
        // The returned object array is pushed as one Lua value, so the wrapper reports a single
        // result.
        LuaScriptMgr.PushArray(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddAction(IntPtr L)
    {
        // Two slots: the cell and the action to add.
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // GetNetObject is asked for SingleAction, so any subclass such as SingleActionTrigger or
        // SingleActionLaunchSpell passes the cast.
        SingleAction arg0 = (SingleAction)LuaScriptMgr.GetNetObject(L, 2, typeof(SingleAction));
        obj.AddAction(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int DirectionChange(IntPtr L)
    {
        // Five slots: the cell and four numbers, each narrowed to float; the float result is
        // pushed as one number.
        LuaScriptMgr.CheckArgsCount(L, 5);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
        float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
        float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
        float o = obj.DirectionChange(arg0, arg1, arg2, arg3);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveToTunning(IntPtr L)
    {
        // Six slots: the cell and five numbers; the bool result from MoveToTunning is pushed back.
        LuaScriptMgr.CheckArgsCount(L, 6);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
        float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
        float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
        float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
        bool o = obj.MoveToTunning(arg0, arg1, arg2, arg3, arg4);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveTo(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // The two overloads differ in their count: a point, speed and delta, or a direction,
        // speed and delta.
        if (count == 4)
        {
            // Four slots mean the cell and three numbers; this overload returns nothing, so no
            // result is pushed.
            SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            obj.MoveTo(arg0, arg1, arg2);
            return 0;
        }
        else if (count == 5)
        {
            // Five slots mean the cell and four numbers; this overload returns a bool, pushed as
            // one result.
            SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
            float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
            float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
            float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
            float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
            bool o = obj.MoveTo(arg0, arg1, arg2, arg3);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else
        {
            // Any other count, for example a call with only two numbers, raises the error.
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleCell.MoveTo");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlayEffect(IntPtr L)
    {
        // PlayEffect picks its overload by count alone, without checking the argument types.
        int count = LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            // Two slots: the cell and a CleanLaunchEffect object.
            SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
            CleanLaunchEffect arg0 = (CleanLaunchEffect)LuaScriptMgr.GetNetObject(L, 2, typeof(CleanLaunchEffect));
            int o = obj.PlayEffect(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 4)
        {
            // Four slots: the cell, a string, a bool and a string; a three-slot call matches
            // neither overload and falls to the error.
            SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
            string arg2 = LuaScriptMgr.GetLuaString(L, 4);
            int o = obj.PlayEffect(arg0, arg1, arg2);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleCell.PlayEffect");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LaunchBuffer(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // The number is truncated to int, so 12.7 passes 12; the int the cell returns is pushed
        // back.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        int o = obj.LaunchBuffer(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CleanEffect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // Truncated to int the same way; CleanEffect returns nothing.
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        obj.CleanEffect(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ChangeName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        obj.ChangeName(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Load(IntPtr L)
    {
        // Three slots: the cell, a string from slot 2 and the avatar list.
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // Slot 3 must convert to List<XmdsAvatarInfo>, the same list type LoadByTemplate takes.
        List<XmdsAvatarInfo> arg1 = (List<XmdsAvatarInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<XmdsAvatarInfo>));
        obj.Load(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int FaceTo(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // Two numbers after the cell, both narrowed to float.
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
        obj.FaceTo(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ChangeAnimation(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // Both overloads take three slots: a clip name, or an AnimationAction.Action value.
        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(SingleCell), typeof(string), typeof(bool)))
        {
            // The string form is tested first, checking the types of slots 1 to 3 in order; a
            // value that passes as a string never reaches the enum branch.
            SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
            string arg0 = LuaScriptMgr.GetString(L, 2);
            bool arg1 = LuaDLL.lua_toboolean(L, 3);
            bool o = obj.ChangeAnimation(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(SingleCell), typeof(AnimationAction.Action), typeof(bool)))
        {
            // The enum form reads slot 2 as an AnimationAction.Action object.
            SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
            AnimationAction.Action arg0 = (AnimationAction.Action)LuaScriptMgr.GetNetObject(L, 2, typeof(AnimationAction.Action));
            bool arg1 = LuaDLL.lua_toboolean(L, 3);
            bool o = obj.ChangeAnimation(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else
        {
            // Three slots with other types, or any other count, end here.
            LuaDLL.luaL_error(L, "invalid arguments to method: SingleCell.ChangeAnimation");
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsPlaying(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // Takes a name string and pushes the bool from IsPlaying.
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool o = obj.IsPlaying(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SendMessageToAction(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // TryOnReciveMessage on SingleActionKeyFrame takes the same string and SingleActionParams
        // pair that is forwarded here.
        SingleActionParams arg1 = (SingleActionParams)LuaScriptMgr.GetNetObject(L, 3, typeof(SingleActionParams));
        obj.SendMessageToAction(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Update(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // Slot 2 is a number narrowed to float and passed as Update's only argument.
        float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
        obj.Update(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int LoadByTemplate(IntPtr L)
    {
        // Three slots: the cell, a number and the avatar list.
        LuaScriptMgr.CheckArgsCount(L, 3);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        List<XmdsAvatarInfo> arg1 = (List<XmdsAvatarInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<XmdsAvatarInfo>));
        // The number is truncated to int before the call, and the returned string is pushed back.
        string o = obj.LoadByTemplate(arg0, arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PlaySpawnEffect(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        SingleCell obj = (SingleCell)LuaScriptMgr.GetNetObjectSelf(L, 1, "SingleCell");
        // No arguments beyond the cell; the float PlaySpawnEffect returns is pushed as one number.
        float o = obj.PlaySpawnEffect();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
