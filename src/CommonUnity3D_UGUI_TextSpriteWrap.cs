/*
 * Exposes CommonUnity3D.UGUI.TextSprite to Lua scripts. Register builds a table of callable
 * methods and a table of property accessors, then passes both to LuaScriptMgr.RegisterLib under
 * the type's full name, with DisplayText as the base type. Each callback gets only the Lua state
 * pointer, reads its arguments from the Lua stack by position, calls the matching TextSprite
 * member and returns how many values it pushed. Property accessors take the target from stack slot
 * 1 and raise a Lua error when it is not a TextSprite. Method callbacks check the argument count
 * first and then fetch self with GetNetObjectSelf.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_TextSpriteWrap
{
	public CommonUnity3D_UGUI_TextSpriteWrap()
	{
	}

	/// <summary>
	/// Cached Type that GetClassType pushes, so each call does not repeat the typeof lookup.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUI.TextSprite);

	/// <summary>
	/// Must run once for a given Lua state before scripts touch CommonUnity3D.UGUI.TextSprite,
	/// since the methods and fields exist on the Lua side only after RegisterLib has added them.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Lua-visible method names mapped to the static callbacks below; "New" is the constructor
		// entry and does not share the name of its callback.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddBorder", AddBorder),
			new LuaMethod("AddShadow", AddShadow),
			new LuaMethod("SetTextFont", SetTextFont),
			new LuaMethod("SetBorder", SetBorder),
			new LuaMethod("SetShadow", SetShadow),
			new LuaMethod("SetFont", SetFont),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_TextSprite),
			new LuaMethod("GetClassType", GetClassType)
		};
		
		// Each field pairs a getter with a setter. Graphics, PreferredSize and LastCaretPosition
		// pass null as the setter, so Lua can read them but gets no assignment callback from this
		// table.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Graphics", get_Graphics, null),
			new LuaField("Text", get_Text, set_Text),
			new LuaField("FontSize", get_FontSize, set_FontSize),
			new LuaField("FontColor", get_FontColor, set_FontColor),
			new LuaField("Anchor", get_Anchor, set_Anchor),
			new LuaField("TextOffset", get_TextOffset, set_TextOffset),
			new LuaField("Style", get_Style, set_Style),
			new LuaField("IsUnderline", get_IsUnderline, set_IsUnderline),
			new LuaField("PreferredSize", get_PreferredSize, null),
			new LuaField("LastCaretPosition", get_LastCaretPosition, null),
		};

		// DisplayText is passed as the base type, so members not listed here are looked up through
		// what is registered for that type.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.TextSprite", typeof(CommonUnity3D.UGUI.TextSprite), regs, fields, typeof(CommonUnity3D.UGUI.DisplayText));
	}

	/// <summary>
	/// Constructor callback. The only accepted form is a single string, for example
	/// TextSprite.New("title"), which pushes one new object and returns 1. Any other argument
	/// count, including zero or two, goes to the error branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_TextSprite(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string name = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.TextSprite obj = new CommonUnity3D.UGUI.TextSprite(name);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// The return 0 after the error call only satisfies the compiler's need for an int result.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.TextSprite.New");
		return 0;
	}
	
	/// <summary>
	/// Pushes the cached System.Type and reports one result, which gives Lua code a handle to the
	/// CLR type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Every getter follows the same pattern: convert slot 1 to a TextSprite, check it for null,
	/// push the property value and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Graphics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		// Null here means slot 1 did not hold a TextSprite object.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			// When slot 1 is a plain Lua table, the message says the member is unknown; for nil or
			// any other value, it says a nil value was indexed.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Graphics");
			else
				LuaDLL.luaL_error(L, "attempt to index Graphics on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Graphics);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Text");
			else
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			else
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.FontSize);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			else
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.FontColor);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Anchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Anchor");
			else
				LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Anchor);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TextOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.TextOffset);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Style(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Style");
			else
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.Style);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUnderline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsUnderline");
			else
				LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.IsUnderline);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreferredSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name PreferredSize");
			else
				LuaDLL.luaL_error(L, "attempt to index PreferredSize on a nil value");
		}
		
		LuaScriptMgr.Push(L, obj.PreferredSize);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastCaretPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name LastCaretPosition");
			else
				LuaDLL.luaL_error(L, "attempt to index LastCaretPosition on a nil value");
		}
		
		// This getter pushes its value with PushValue, where the other getters call Push.
		LuaScriptMgr.PushValue(L, obj.LastCaretPosition);
		return 1;
	}
	
	/// <summary>
	/// The setters run the same null check as the getters on slot 1. The new value is read from
	/// slot 3 and slot 2 is skipped, which matches the object, key, value order Lua uses for an
	/// assignment. Each setter returns 0 because it pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Text");
			else
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
		}
		
		obj.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			else
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
		}
		
		// The cast truncates toward zero, so assigning 12.7 sets FontSize to 12 and assigning -3.9
		// sets it to -3.
		obj.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			else
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
		}
		
		obj.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Anchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Anchor");
			else
				LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
		}
		
		// Anchor takes a CommonUI.Data.TextAnchor value, fetched as a .NET object of that enum
		// type and then unboxed.
		obj.Anchor = (CommonUI.Data.TextAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TextOffset");
			else
				LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
		}
		
		obj.TextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Style(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Style");
			else
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
		}
		
		// This is CommonUI.Data.FontStyle, a different type from the UnityEngine.FontStyle that
		// SetTextFont takes.
		obj.Style = (CommonUI.Data.FontStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.FontStyle));
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsUnderline(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)o;
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name IsUnderline");
			else
				LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
		}
		
		obj.IsUnderline = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// AddBorder must be called as obj:AddBorder(color, offset). The count of 3 includes self at
	/// slot 1, followed by the color at slot 2 and the Vector2 at slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBorder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.TextSprite");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		// The Outline returned by TextSprite.AddBorder is pushed back, so the script gets one
		// result.
		UnityEngine.UI.Outline o = obj.AddBorder(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	/// <summary>
	/// Takes the same color and offset arguments as AddBorder, but hands back the Shadow that
	/// AddShadow returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddShadow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.TextSprite");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		UnityEngine.UI.Shadow o = obj.AddShadow(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTextFont(IntPtr L)
	{
		// Four stack values: self, a UnityEngine.Font, a numeric size and a UnityEngine.FontStyle.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.TextSprite");
		UnityEngine.Font arg0 = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Font));
		// The size is truncated like FontSize, so 14.9 becomes 14.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.FontStyle arg2 = (UnityEngine.FontStyle)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.FontStyle));
		obj.SetTextFont(arg0, arg1, arg2);
		return 0;
	}
	/// <summary>
	/// Takes the same arguments as AddBorder but returns 0, so the Lua call yields no value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBorder(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.TextSprite");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.SetBorder(arg0, arg1);
		return 0;
	}
	/// <summary>
	/// Takes the same arguments as AddShadow; nothing is pushed, so the Lua call returns no value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShadow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.TextSprite");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.SetShadow(arg0, arg1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFont(IntPtr L)
	{
		// The count of 2 covers self plus the Font. Only the font is passed on, unlike
		// SetTextFont, which also takes a size and a style.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.TextSprite obj = (CommonUnity3D.UGUI.TextSprite)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.TextSprite");
		UnityEngine.Font arg0 = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Font));
		obj.SetFont(arg0);
		return 0;
	}
}
