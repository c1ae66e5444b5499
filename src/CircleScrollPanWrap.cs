/*
 * Exposes the CircleScrollPan UI panel to Lua scripts by turning each Lua call into a C# call on
 * the panel, reading arguments from the Lua stack and pushing results back onto it. Register must
 * run first: it binds Lua names to the static callbacks here and links the class to its
 * ScrollablePanel base. Property access from Lua goes through the get_/set_ pairs, which take the
 * panel instance from stack slot 1. Method calls go through wrappers that first check the exact
 * argument count, the panel itself included. Every callback returns how many values it left on the
 * stack for Lua.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// Holds no per-instance state: every member is static and works only on the Lua state pointer it
/// is handed, so one set of callbacks serves every panel object.
/// </summary>
public class CircleScrollPanWrap
{
    #region Wrap Define
    /// <summary>
    /// Cached Type object that GetClassType hands to Lua, so scripts can get the .NET type without
    /// a reflection lookup on each call.
    /// </summary>
    static Type classType = typeof(CircleScrollPan);

    /// <summary>
    /// Builds the method and property tables for CircleScrollPan and registers them with the Lua
    /// state; the other callbacks in this class are only reachable from Lua after this has run on
    /// that state.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Each entry pairs a Lua-visible name with a static callback; these strings are the exact
        // keys scripts use, so renaming one breaks any script calling the old name. "New" is
        // routed to _CreateCircleScrollPan rather than to a method of the same name.
        LuaMethod[] regs = new LuaMethod[]
        {
            #region Method
             new LuaMethod("MoveContainerL", MoveContainerL),
             new LuaMethod("MoveContainerV", MoveContainerV),
             new LuaMethod("AddChild", AddChild),
             new LuaMethod("getChatDisplayNode", getChatDisplayNode),
             new LuaMethod("RemoveScrollPanChild", RemoveScrollPanChild),
             new LuaMethod("ClearRecord", ClearRecord),
             new LuaMethod("GetRecordList", GetRecordList),
             new LuaMethod("OnEndDrag", OnEndDrag),
             new LuaMethod("New", _CreateCircleScrollPan),
             new LuaMethod("GetClassType", GetClassType),
            #endregion
        };

        // Each entry gives a Lua property name, its getter, and its setter; CircleContainer has a
        // null setter, which makes it readable but not assignable from Lua.
        LuaField[] fields = new LuaField[]
        {
            #region Field
             new LuaField("LerpSpeed", get_LerpSpeed, set_LerpSpeed),
             new LuaField("DockDistance", get_DockDistance, set_DockDistance),
             new LuaField("CircleContainer", get_CircleContainer, null),
             new LuaField("CircleDir", get_CircleDir, set_CircleDir),
             new LuaField("AutoAddjust", get_AutoAddjust, set_AutoAddjust),
             new LuaField("IsCountUnVisibleNode", get_IsCountUnVisibleNode, set_IsCountUnVisibleNode),
             new LuaField("IsChildCanBeReUsed", get_IsChildCanBeReUsed, set_IsChildCanBeReUsed),
             new LuaField("IsAutoScroll", get_IsAutoScroll, set_IsAutoScroll),
             new LuaField("CacheRecordNum", get_CacheRecordNum, set_CacheRecordNum),
             new LuaField("Gap", get_Gap, set_Gap),
             new LuaField("CircleRadius", get_CircleRadius, set_CircleRadius),
             new LuaField("StartOffset", get_StartOffset, set_StartOffset),
            #endregion
        };

        // Passing ScrollablePanel as the base type is what lets Lua code reach members inherited
        // from that class, which are not listed in the tables above.
        LuaScriptMgr.RegisterLib(L, "CircleScrollPan", typeof(CircleScrollPan), regs, fields, typeof(CommonUnity3D.UGUI.ScrollablePanel));
    }

    #endregion

    #region Lua Class

    /// <summary>
    /// The attribute marks this static method as a native callback, which ahead-of-time compiled
    /// Mono builds need before the method can be handed to the Lua library as a function pointer.
    /// Backs CircleScrollPan.New(luaPath, content) and returns one value, the new panel.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateCircleScrollPan(IntPtr L)
    {
        // lua_gettop gives the number of values on the stack, which here equals the number of
        // arguments passed from Lua.
        int count = LuaDLL.lua_gettop(L);

        // Only the exact two-argument form is accepted; a call with one or three arguments goes to
        // the error below rather than to a partial match.
        if (count == 2)
        {
            string luaPath = LuaScriptMgr.GetLuaString(L, 1);
            // Slot 2 is fetched with DisplayNode as the expected type, so the content node must be
            // a DisplayNode instance exposed to Lua.
            CommonUnity3D.UGUI.DisplayNode content = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
            CircleScrollPan obj = new CircleScrollPan(luaPath, content);
            // The panel is pushed as an object so scripts receive a handle whose members resolve
            // through the tables built in Register.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // Reached for any argument count other than two; luaL_error raises a Lua error carrying
        // this message.
        LuaDLL.luaL_error(L, "invalid arguments to method: CircleScrollPan.New");
        return 0;
    }

    /// <summary>
    /// Pushes the cached classType so scripts can pass the .NET type of CircleScrollPan on to other
    /// APIs.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    #endregion

    #region Register LuaField

    /// <summary>
    /// Property getter used by Lua's field lookup, with the panel in slot 1. Every get_ method
    /// below follows this same pattern and differs only in the member read and in how it is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_LerpSpeed(IntPtr L)
    {
        // GetLuaObject resolves the value in slot 1 to the C# object it wraps; the cast then types
        // it as the panel.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            // When no panel was found, the Lua type of slot 1 selects the error message: a table
            // means the key was looked up on a plain table with no such member, and anything else
            // is reported as indexing a nil value.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name LerpSpeed");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index LerpSpeed on a nil value");
            }
        }

        // Push with a float value hands the property to Lua as a number.
        LuaScriptMgr.Push(L, obj.LerpSpeed);
        // One return value: the property pushed just above.
        return 1;
    }

    /// <summary>
    /// Same lookup and error handling as get_LerpSpeed; returns the DockDistance number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_DockDistance(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name DockDistance");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index DockDistance on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.DockDistance);
        return 1;
    }

    /// <summary>
    /// Uses PushObject instead of Push because the container is a .NET object rather than a number
    /// or boolean. With no matching setter registered, Lua can read it but cannot assign it.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CircleContainer(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CircleContainer");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CircleContainer on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.CircleContainer);
        return 1;
    }

    /// <summary>
    /// CircleDir is pushed as an integer value, which arrives in Lua as a number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CircleDir(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CircleDir");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CircleDir on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.CircleDir);
        return 1;
    }

    /// <summary>
    /// Pushes a boolean, so Lua sees true or false rather than a number.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_AutoAddjust(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name AutoAddjust");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index AutoAddjust on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.AutoAddjust);
        return 1;
    }

    /// <summary>
    /// Boolean property, read and pushed the same way as AutoAddjust.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsCountUnVisibleNode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsCountUnVisibleNode");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsCountUnVisibleNode on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsCountUnVisibleNode);
        return 1;
    }

    /// <summary>
    /// Boolean property; same lookup and error handling as the other getters.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsChildCanBeReUsed(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsChildCanBeReUsed");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsChildCanBeReUsed on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsChildCanBeReUsed);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IsAutoScroll(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsAutoScroll");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsAutoScroll on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.IsAutoScroll);
        return 1;
    }

    /// <summary>
    /// Integer property, pushed as a Lua number like CircleDir.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CacheRecordNum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CacheRecordNum");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CacheRecordNum on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.CacheRecordNum);
        return 1;
    }

    /// <summary>
    /// Float property; same lookup and error handling as get_LerpSpeed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Gap(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Gap");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Gap on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.Gap);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CircleRadius(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CircleRadius");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CircleRadius on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.CircleRadius);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_StartOffset(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name StartOffset");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index StartOffset on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.StartOffset);
        return 1;
    }

    /// <summary>
    /// Property setter used by Lua's field assignment. Lua passes the object, the key, and the new
    /// value, so the object is in slot 1 and the value in slot 3. Every set_ method below follows
    /// this pattern.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_LerpSpeed(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name LerpSpeed");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index LerpSpeed on a nil value");
            }
        }

        // Lua numbers are doubles, so the value is narrowed to float and can lose precision; for
        // example, 0.1 becomes the nearest float, about 0.100000001.
        obj.LerpSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
        // Returns zero because an assignment gives nothing back to Lua.
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_DockDistance(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name DockDistance");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index DockDistance on a nil value");
            }
        }

        obj.DockDistance = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Same setter pattern as set_LerpSpeed, but the target is an int.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CircleDir(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CircleDir");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CircleDir on a nil value");
            }
        }

        // The cast truncates toward zero, so 2.9 is stored as 2 and -1.5 as -1. A double outside
        // the int range gives a result the language leaves unspecified in an unchecked context.
        obj.CircleDir = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    /// <summary>
    /// Boolean setter; the value in slot 3 is read with GetBoolean instead of GetNumber.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_AutoAddjust(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name AutoAddjust");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index AutoAddjust on a nil value");
            }
        }

        // Stores the flag read from slot 3.
        obj.AutoAddjust = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IsCountUnVisibleNode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsCountUnVisibleNode");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsCountUnVisibleNode on a nil value");
            }
        }

        // Same boolean read from slot 3 as set_AutoAddjust.
        obj.IsCountUnVisibleNode = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IsChildCanBeReUsed(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsChildCanBeReUsed");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsChildCanBeReUsed on a nil value");
            }
        }

        // Same boolean read from slot 3.
        obj.IsChildCanBeReUsed = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IsAutoScroll(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name IsAutoScroll");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index IsAutoScroll on a nil value");
            }
        }

        // Same boolean read from slot 3.
        obj.IsAutoScroll = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CacheRecordNum(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CacheRecordNum");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CacheRecordNum on a nil value");
            }
        }

        // Truncated to int the same way as CircleDir, so assigning 10.7 from Lua stores 10.
        obj.CacheRecordNum = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Gap(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name Gap");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index Gap on a nil value");
            }
        }

        // Narrowed from double to float, like LerpSpeed.
        obj.Gap = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_CircleRadius(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CircleRadius");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CircleRadius on a nil value");
            }
        }

        // Narrowed from double to float, like LerpSpeed.
        obj.CircleRadius = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_StartOffset(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CircleScrollPan obj = (CircleScrollPan)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name StartOffset");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index StartOffset on a nil value");
            }
        }

        // Narrowed from double to float, like LerpSpeed.
        obj.StartOffset = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    #endregion
    #region Register LuaMethod

    /// <summary>
    /// Method wrapper for panel:MoveContainerL(). The count of one is the panel itself, so the Lua
    /// call must pass no extra arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveContainerL(IntPtr L)
    {
        // CheckArgsCount checks for an exact count, so a call with too many arguments is rejected
        // as well as one with too few.
        LuaScriptMgr.CheckArgsCount(L, 1);
        // GetNetObjectSelf takes the receiver from slot 1 and uses the class name given to
        // describe it when that slot does not hold the expected object.
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
                         obj.MoveContainerL();
        return 0;
    }

    /// <summary>
    /// Same shape as MoveContainerL: only the panel is passed, and nothing is returned to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveContainerV(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
                         obj.MoveContainerV();
        return 0;
    }

    /// <summary>
    /// Wrapper for panel:AddChild(node); the count of two covers the panel and the node to add.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AddChild(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
        CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
                         obj.AddChild(arg0);
        return 0;
    }

    /// <summary>
    /// Wrapper that takes a DisplayNode and returns the CircleNode the panel gives for it, pushed
    /// as an object; one value is returned to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int getChatDisplayNode(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
        CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
        CircleNode o =                   obj.getChatDisplayNode(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// Wrapper for panel:RemoveScrollPanChild(node, flag). Three stack values are required: the
    /// panel, the node, and a boolean. The boolean result is passed back to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveScrollPanChild(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
        CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
        // Slot 3 is read as a boolean and passed as the second argument to RemoveScrollPanChild.
        System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
        System.Boolean o =                   obj.RemoveScrollPanChild(arg0,arg1);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    /// <summary>
    /// Wrapper for panel:ClearRecord(); takes only the panel and returns nothing to Lua.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearRecord(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
                         obj.ClearRecord();
        return 0;
    }

    /// <summary>
    /// Wrapper that pushes the List&lt;CircleNode&gt; from GetRecordList as a single object value.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRecordList(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
        List<CircleNode> o =                   obj.GetRecordList();
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// Wrapper that lets a Lua script forward an end-of-drag event: it takes the panel, a
    /// DisplayNode and a PointerEventData, and returns nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnEndDrag(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        CircleScrollPan obj = (CircleScrollPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CircleScrollPan");
        CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
        // Slot 3 is fetched with PointerEventData as the expected type, so the script must pass
        // the event object it received.
        UnityEngine.EventSystems.PointerEventData arg1 = (UnityEngine.EventSystems.PointerEventData)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.EventSystems.PointerEventData));
                         obj.OnEndDrag(arg0,arg1);
        return 0;
    }

    #endregion
}
