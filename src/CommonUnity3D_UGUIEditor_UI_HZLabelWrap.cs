/*
 * Exposes HZLabel to Lua. Register publishes a table with New, a CreateLabel factory and
 * GetClassType, plus the SupportRichtext and FontColorRGBA properties, with UELabel as the base
 * type. Getters push the property value of the object in stack slot 1. Setters read the new value
 * from slot 3 and convert it: to a boolean for SupportRichtext and to an unsigned integer for
 * FontColorRGBA. When slot 1 yields no label, a Lua error is raised, and its message depends on
 * whether slot 1 holds a table.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZLabelWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZLabelWrap()
	{
	}
    static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZLabel);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("CreateLabel", CreateLabel),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZLabel),
			new LuaMethod("GetClassType", GetClassType),
        };
		
        // Each LuaField pairs the member name that Lua uses with its getter and setter callbacks.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("SupportRichtext", get_SupportRichtext, set_SupportRichtext),
            new LuaField("FontColorRGBA", get_FontColorRGBA, set_FontColorRGBA),
        };

        LuaScriptMgr.RegisterLib(L, "HZLabel", typeof(CommonUnity3D.UGUIEditor.UI.HZLabel), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UELabel));
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZLabel(IntPtr L)
	{
		// New takes no arguments; a call such as HZLabel.New(x), with any argument, reaches the
		// error at the end.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZLabel obj = new CommonUnity3D.UGUIEditor.UI.HZLabel();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZLabel.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		
		return 1;
	}
	
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_SupportRichtext(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUIEditor.UI.HZLabel obj = (CommonUnity3D.UGUIEditor.UI.HZLabel)o;

        // Slot 1 did not yield an HZLabel. A Lua table gets the unknown-member message, and any
        // other value gets the nil-index message.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);
		
            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name SupportRichtext");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index SupportRichtext on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.SupportRichtext);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_FontColorRGBA(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUIEditor.UI.HZLabel obj = (CommonUnity3D.UGUIEditor.UI.HZLabel)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);
		
            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name FontColorRGBA");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index FontColorRGBA on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.FontColorRGBA);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_SupportRichtext(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUIEditor.UI.HZLabel obj = (CommonUnity3D.UGUIEditor.UI.HZLabel)o;

        if (obj == null)
        {
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SupportRichtext");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SupportRichtext on a nil value");
			}
        }

        // GetBoolean converts the value in slot 3, which is the right-hand side of an assignment
        // such as label.SupportRichtext = true.
        obj.SupportRichtext = LuaScriptMgr.GetBoolean(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_FontColorRGBA(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUIEditor.UI.HZLabel obj = (CommonUnity3D.UGUIEditor.UI.HZLabel)o;

        if (obj == null)
        {
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontColorRGBA");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontColorRGBA on a nil value");
			}
        }

        // The cast to uint truncates any fraction in the Lua number, so 255.75 is stored as 255.
        obj.FontColorRGBA = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateLabel(IntPtr L)
	{
		// HZLabel.CreateLabel is called as a static method, so the stack holds only its arguments.
		// With no arguments the parameterless factory is used; with one argument, that argument is
		// read as a UETextComponentMeta.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZLabel o = CommonUnity3D.UGUIEditor.UI.HZLabel.CreateLabel();
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 1)
		{
			// GetNetObject converts slot 1 to UETextComponentMeta, and the label the factory
			// returns is pushed as the single result.
			CommonUI.Data.UETextComponentMeta arg0 = (CommonUI.Data.UETextComponentMeta)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Data.UETextComponentMeta));
			CommonUnity3D.UGUIEditor.UI.HZLabel o = CommonUnity3D.UGUIEditor.UI.HZLabel.CreateLabel(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		// Calls with two or more arguments end here with a Lua error.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZLabel.CreateLabel");
		return 0;
	}
}
