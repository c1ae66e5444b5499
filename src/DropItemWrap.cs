/*
 * Exposes the DropItem message type to Lua scripts through LuaInterface, so Lua can construct one,
 * read and assign its fields, clone it and stream it. Register builds two tables of C# callbacks
 * and hands them to LuaScriptMgr.RegisterLib, which must run before any script refers to DropItem.
 * Each callback receives only the Lua state and exchanges values through the Lua stack: field
 * accessors find the DropItem in slot 1, setters read the new value from slot 3, and the return
 * value tells Lua how many results were pushed. The only shared state is the static classType
 * field.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using XmdsCommon.Message;

/// <summary>
/// Stateless bridge class: every member is static, and each DropItem handled lives on the Lua side,
/// passed back into these callbacks through the stack.
/// </summary>
public class DropItemWrap
{
    /// <summary>
    /// Installs the DropItem library into the given Lua state by pairing script-visible names with
    /// the callbacks below; a name missing from either table cannot be reached from Lua even though
    /// its callback exists here.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Methods callable from Lua; "New" is the script name for the zero-argument constructor
        // wrapper _CreateDropItem, so scripts write DropItem.New() rather than calling a
        // constructor directly.
        LuaMethod[] regs = new LuaMethod[]
        {
            new LuaMethod("Clone", Clone),
            new LuaMethod("WriteExternal", WriteExternal),
            new LuaMethod("ReadExternal", ReadExternal),
            new LuaMethod("New", _CreateDropItem),
            new LuaMethod("GetClassType", GetClassType),
        };

        // Property-style fields, each pairing a getter with a setter so Lua can both read and
        // assign every listed member; adding a member to DropItem needs both a new pair of
        // callbacks and an entry here.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("ObjID", get_ObjID, set_ObjID),
            new LuaField("Name", get_Name, set_Name),
            new LuaField("FileName", get_FileName, set_FileName),
            new LuaField("Qty", get_Qty, set_Qty),
            new LuaField("TTL", get_TTL, set_TTL),
            new LuaField("Quality", get_Quality, set_Quality),
            new LuaField("TemplateID", get_TemplateID, set_TemplateID),
            new LuaField("FreezeTime", get_FreezeTime, set_FreezeTime),
            new LuaField("ProtectTime", get_ProtectTime, set_ProtectTime),
            new LuaField("PlayerUUID", get_PlayerUUID, set_PlayerUUID),
            new LuaField("IconName", get_IconName, set_IconName),
            new LuaField("Mode", get_Mode, set_Mode),
            new LuaField("OriginX", get_OriginX, set_OriginX),
            new LuaField("OriginY", get_OriginY, set_OriginY),
        };

        // Registers under the Lua name "DropItem" with System.Object as the base type passed to
        // RegisterLib.
        LuaScriptMgr.RegisterLib(L, "DropItem", typeof(DropItem), regs, fields, typeof(System.Object));
    }

    /// <summary>
    /// Lua-callable constructor; it accepts no arguments, so DropItem.New() yields a default
    /// DropItem while DropItem.New(1) raises an error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateDropItem(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // lua_gettop gives the number of arguments on the stack; only an empty stack takes the
        // constructor path.
        if (count == 0)
        {
            DropItem obj = new DropItem();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // Any argument count other than zero reports a Lua error naming the full .NET type, so
            // script authors can tell which binding rejected the call.
            LuaDLL.luaL_error(L, "invalid arguments to method: XmdsCommon.Message.DropItem.New");
        }

        return 0;
    }

    /// <summary>
    /// Returns the System.Type for DropItem, held in classType, as a single Lua value; it ignores
    /// any arguments.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

    /// <summary>
    /// Getter for ObjID; slot 1 holds the indexed object and the value is pushed as one result. The
    /// other getters below follow the same pattern with a different member.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ObjID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        // A null here means slot 1 did not yield a DropItem; the Lua type of slot 1 then decides
        // the wording of the error.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            // If slot 1 is a Lua table the script indexed a plain table by this name, so the
            // message reports an unknown member; any other type, such as nil, gets the nil-index
            // message.
            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name ObjID");
            else
                LuaDLL.luaL_error(L, "attempt to index ObjID on a nil value");
        }

		// LuaScriptMgr.Push converts the member to a Lua value before returning 1, the count of
		// results left on the stack.
		LuaScriptMgr.Push(L, obj.ObjID);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Name");
            else
                LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
        }

		LuaScriptMgr.Push(L, obj.Name);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FileName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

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
    static int get_Qty(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Qty");
            else
                LuaDLL.luaL_error(L, "attempt to index Qty on a nil value");
        }

		// Qty is read back as a number; a value stored by set_Qty has already lost any fractional
		// part to its integer cast.
		LuaScriptMgr.Push(L, obj.Qty);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TTL(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name TTL");
            else
                LuaDLL.luaL_error(L, "attempt to index TTL on a nil value");
        }

		LuaScriptMgr.Push(L, obj.TTL);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Quality(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Quality");
            else
                LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
        }

		LuaScriptMgr.Push(L, obj.Quality);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TemplateID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name TemplateID");
            else
                LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
        }

		LuaScriptMgr.Push(L, obj.TemplateID);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_FreezeTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name FreezeTime");
            else
                LuaDLL.luaL_error(L, "attempt to index FreezeTime on a nil value");
        }

		LuaScriptMgr.Push(L, obj.FreezeTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ProtectTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name ProtectTime");
            else
                LuaDLL.luaL_error(L, "attempt to index ProtectTime on a nil value");
        }

		LuaScriptMgr.Push(L, obj.ProtectTime);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_PlayerUUID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name PlayerUUID");
            else
                LuaDLL.luaL_error(L, "attempt to index PlayerUUID on a nil value");
        }

		// PlayerUUID uses PushObject instead of Push because the member is a List<string>, which
		// Lua receives as a .NET object rather than a primitive value.
		LuaScriptMgr.PushObject(L, obj.PlayerUUID);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_IconName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name IconName");
            else
                LuaDLL.luaL_error(L, "attempt to index IconName on a nil value");
        }

		LuaScriptMgr.Push(L, obj.IconName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Mode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Mode");
            else
                LuaDLL.luaL_error(L, "attempt to index Mode on a nil value");
        }

		LuaScriptMgr.Push(L, obj.Mode);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OriginX(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name OriginX");
            else
                LuaDLL.luaL_error(L, "attempt to index OriginX on a nil value");
        }

		// OriginX and OriginY come back as floats, so a coordinate assigned from Lua may read back
		// slightly different, for example 0.1 returns as the nearest float to 0.1.
		LuaScriptMgr.Push(L, obj.OriginX);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OriginY(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name OriginY");
            else
                LuaDLL.luaL_error(L, "attempt to index OriginY on a nil value");
        }

		LuaScriptMgr.Push(L, obj.OriginY);
        return 1;
    }

    /// <summary>
    /// Setter for ObjID; slot 1 is the target object and slot 3 the assigned value, while slot 2 is
    /// never read. The other setters follow the same steps and return 0 because they push nothing.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ObjID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name ObjID");
            else
                LuaDLL.luaL_error(L, "attempt to index ObjID on a nil value");
        }

		// ObjID, Name, FileName and IconName all take their value through GetString from slot 3.
		obj.ObjID = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Name(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Name");
            else
                LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
        }

		obj.Name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_FileName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name FileName");
            else
                LuaDLL.luaL_error(L, "attempt to index FileName on a nil value");
        }

		obj.FileName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Qty(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Qty");
            else
                LuaDLL.luaL_error(L, "attempt to index Qty on a nil value");
        }

		// The Lua number is cast to int, which truncates toward zero: 7.9 stores 7 and -7.9 stores
		// -7; a number outside the int range gives an unspecified result because the conversion is
		// unchecked.
		obj.Qty = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TTL(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name TTL");
            else
                LuaDLL.luaL_error(L, "attempt to index TTL on a nil value");
        }

		// TTL uses the same truncating int cast, so a script passing 2.5 stores 2.
		obj.TTL = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Quality(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Quality");
            else
                LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
        }

		// Quality, TemplateID, FreezeTime and ProtectTime are all assigned through this same
		// truncating int cast.
		obj.Quality = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TemplateID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name TemplateID");
            else
                LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
        }

		obj.TemplateID = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_FreezeTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name FreezeTime");
            else
                LuaDLL.luaL_error(L, "attempt to index FreezeTime on a nil value");
        }

		obj.FreezeTime = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ProtectTime(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name ProtectTime");
            else
                LuaDLL.luaL_error(L, "attempt to index ProtectTime on a nil value");
        }

		obj.ProtectTime = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_PlayerUUID(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name PlayerUUID");
            else
                LuaDLL.luaL_error(L, "attempt to index PlayerUUID on a nil value");
        }

		// The assigned value must convert to a List<string> through GetNetObject; the list
		// returned by that call is stored directly on the DropItem.
		obj.PlayerUUID = (List<System.String>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<System.String>));
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_IconName(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name IconName");
            else
                LuaDLL.luaL_error(L, "attempt to index IconName on a nil value");
        }

		obj.IconName = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_Mode(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name Mode");
            else
                LuaDLL.luaL_error(L, "attempt to index Mode on a nil value");
        }

		// Mode is cast to byte, so 3.9 stores 3; values outside 0 to 255 give an unspecified
		// result under the unchecked double-to-byte conversion.
		obj.Mode = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OriginX(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name OriginX");
            else
                LuaDLL.luaL_error(L, "attempt to index OriginX on a nil value");
        }

		// The double from Lua is narrowed to float, trading precision for the member's type; a
		// value such as 12.3456789012 keeps only about seven significant digits.
		obj.OriginX = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OriginY(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        DropItem obj = (DropItem)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
                LuaDLL.luaL_error(L, "unknown member name OriginY");
            else
                LuaDLL.luaL_error(L, "attempt to index OriginY on a nil value");
        }

		obj.OriginY = (float)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

	/// <summary>
	/// Lua-callable Clone; requires exactly one argument, the DropItem itself, as passed by a colon
	/// call such as item:Clone().
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches slot 1 as the receiver; the full type name passed in identifies
		// the expected type.
		DropItem obj = (DropItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.Message.DropItem");
		System.Object o = obj.Clone();
		// DropItem.Clone returns System.Object, so PushVarObject is used to push it without a
		// static type; Lua receives the object that Clone produced.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Lua-callable serializer: slot 1 is the DropItem and slot 2 an IOutputStream, exactly two
	/// arguments, and nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteExternal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DropItem obj = (DropItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.Message.DropItem");
		// The stream argument is fetched by its interface type, so any object implementing
		// IOutputStream can be passed from Lua.
		CommonLang.IO.IOutputStream arg0 = (CommonLang.IO.IOutputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IOutputStream));
		obj.WriteExternal(arg0);
		return 0;
	}

	/// <summary>
	/// Lua-callable deserializer mirroring WriteExternal: exactly two arguments, the DropItem in
	/// slot 1 and an IInputStream in slot 2, and the object is filled in place with nothing pushed
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadExternal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DropItem obj = (DropItem)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.Message.DropItem");
		CommonLang.IO.IInputStream arg0 = (CommonLang.IO.IInputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IInputStream));
		obj.ReadExternal(arg0);
		return 0;
	}

	/// <summary>
	/// Cached Type handed back by GetClassType; as a static field with an initializer it is set
	/// when the class is first used, before any callback can read it.
	/// </summary>
	static Type classType = typeof(DropItem);
}
