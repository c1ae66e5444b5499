/*
 * Binds HZImageBox to Lua with a constructor, a type accessor, a DestroyMetaContent method and a
 * read/write TouchClick property, registered with UEImageBox as its base type. The property
 * callbacks take the target object from stack slot 1. The setter reads the new value from slot 3,
 * and when that value is a Lua function it wraps it in a C# TouchClickHandle delegate, so C# code
 * can call back into Lua through the ordinary delegate.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZImageBoxWrap
{
	public CommonUnity3D_UGUIEditor_UI_HZImageBoxWrap()
	{
	}
    static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZImageBox);

    public static void Register(IntPtr L)
    {
        LuaMethod[] regs = new LuaMethod[]
        {
			new LuaMethod("DestroyMetaContent", DestroyMetaContent),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZImageBox),
			new LuaMethod("GetClassType", GetClassType),
        };
		
        // TouchClick pairs a getter callback and a setter callback, and Lua reads and writes of
        // that member go through them.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("TouchClick", get_TouchClick, set_TouchClick),
        };

        LuaScriptMgr.RegisterLib(L, "HZImageBox", typeof(CommonUnity3D.UGUIEditor.UI.HZImageBox), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UEImageBox));
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZImageBox(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZImageBox obj = new CommonUnity3D.UGUIEditor.UI.HZImageBox();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZImageBox.New");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		
		return 1;
	}
	
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_TouchClick(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUIEditor.UI.HZImageBox obj = (CommonUnity3D.UGUIEditor.UI.HZImageBox)o;

        // A null object means slot 1 did not hold an HZImageBox. A Lua table is reported as
        // lacking the member, and any other value as an attempt to index nil.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);
		
            if (types == LuaTypes.LUA_TTABLE)
            {
				LuaDLL.luaL_error(L, "unknown member name TouchClick");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TouchClick on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.TouchClick);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_TouchClick(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CommonUnity3D.UGUIEditor.UI.HZImageBox obj = (CommonUnity3D.UGUIEditor.UI.HZImageBox)o;

        if (obj == null)
        {
			LuaTypes types = LuaDLL.lua_type(L, 1);
		
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TouchClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TouchClick on a nil value");
			}
        }

        CommonUnity3D.UGUIEditor.UI.TouchClickHandle arg0 = null;
        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        // A value that is not a Lua function, such as a delegate already held as a C# object, is
        // converted directly by GetNetObject.
        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
            arg0 = (CommonUnity3D.UGUIEditor.UI.TouchClickHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.TouchClickHandle));
        }    
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // The delegate captures func and L. Each invocation pushes param0 as the single
            // argument and calls the Lua function in protected mode, with BeginPCall and EndPCall
            // bracketing the call around the saved stack top.
            arg0 = (param0) => 
			{				
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
        }
        
        obj.TouchClick = arg0;
        return 0;
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DestroyMetaContent(IntPtr L)
	{
		// Exactly one argument, the instance itself, is required, as in a Lua call written
		// box:DestroyMetaContent().
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZImageBox obj = (CommonUnity3D.UGUIEditor.UI.HZImageBox)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZImageBox");
		obj.DestroyMetaContent();
		return 0;
	}
}
