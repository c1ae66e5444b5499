/*
 * Exposes UETextComponent to Lua scripts through the LuaInterface binding layer. Register builds
 * one table of callable methods and one of property accessors, then passes both to
 * LuaScriptMgr.RegisterLib with UIComponent named as the base type. Every accessor reads the
 * component from Lua stack slot 1 and raises a Lua error when that slot does not hold one.
 * Otherwise a getter pushes one property value, and a setter writes one property from slot 3. Lua
 * scripts cannot create the component; they can only act on instances that already reach the Lua
 * side.
 */
using System;
using LuaInterface;
using UnityEngine;
using UnityEngine.UI;
using CommonUI.Data;
using CommonUnity3D;
using CommonUnity3D.UGUIEditor.UI;

public class CommonUnity3D_UGUIEditor_UI_UETextComponentWrap
{
	/// <summary>
	/// Cached once so that GetClassType can push the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UETextComponent);

	public static void Register(IntPtr L)
	{
		// Method names as Lua sees them. "New" is bound to a function that always raises an error,
		// so a Lua-side constructor call fails instead of making an instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetBorder", SetBorder),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UETextComponent),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a Lua-visible name with its getter and setter. Entries with a null
		// setter (TextSprite, TextGraphics, IsNoLayout, PreferredSize) get no write accessor from
		// this wrap.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("event_TextChanged", get_event_TextChanged, set_event_TextChanged),
			new LuaField("TextSprite", get_TextSprite, null),
			new LuaField("TextGraphics", get_TextGraphics, null),
			new LuaField("IsNoLayout", get_IsNoLayout, null),
			new LuaField("Text", get_Text, set_Text),
			new LuaField("EditTextAnchor", get_EditTextAnchor, set_EditTextAnchor),
			new LuaField("FontSize", get_FontSize, set_FontSize),
			new LuaField("FontColor", get_FontColor, set_FontColor),
			new LuaField("TextOffset", get_TextOffset, set_TextOffset),
			new LuaField("PreferredSize", get_PreferredSize, null),
		};

		// The final argument names UIComponent as the base type in the registration, separate from
		// the members listed here.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UETextComponent", typeof(CommonUnity3D.UGUIEditor.UI.UETextComponent), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateCommonUnity3D_UGUIEditor_UI_UETextComponent(IntPtr L)
	{
		// Raises a Lua error with this message. The zero return is the LuaCSFunction count of
		// pushed results.
		LuaDLL.luaL_error(L, "CommonUnity3D.UGUIEditor.UI.UETextComponent class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself, and the return value 1 tells Lua that one result sits on
		// the stack.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_event_TextChanged(IntPtr L)
	{
		// Field getters receive the indexed object in slot 1. A slot that does not hold a
		// component casts to null here.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			// The Lua type of slot 1 picks the message. A plain table means the member was looked
			// up on a non-component table, and anything else, such as nil, is reported as indexing
			// a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_TextChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_TextChanged on a nil value");
			}
		}

		// Pushes whatever delegate is currently stored, which may be one built by
		// set_event_TextChanged around a Lua function.
		LuaScriptMgr.Push(L, obj.event_TextChanged);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TextSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextSprite");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextSprite on a nil value");
			}
		}

		// Uses PushObject, the general object path, rather than a typed Push overload.
		LuaScriptMgr.PushObject(L, obj.TextSprite);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TextGraphics(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextGraphics");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextGraphics on a nil value");
			}
		}

		// Same object push as TextSprite; the getter returns one result.
		LuaScriptMgr.PushObject(L, obj.TextGraphics);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsNoLayout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNoLayout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNoLayout on a nil value");
			}
		}

		// Read-only from Lua; it has no setter in the field table.
		LuaScriptMgr.Push(L, obj.IsNoLayout);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Text");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
			}
		}

		// Pushes the current string as the single result.
		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EditTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EditTextAnchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EditTextAnchor on a nil value");
			}
		}

		// Pushes the enum value stored on the component.
		LuaScriptMgr.Push(L, obj.EditTextAnchor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
			}
		}

		// The int goes to Lua as a number.
		LuaScriptMgr.Push(L, obj.FontSize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
			}
		}

		// Pushes the Color value.
		LuaScriptMgr.Push(L, obj.FontColor);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
			}
		}

		// Pushes the Vector2 offset; set_TextOffset writes it back from slot 3.
		LuaScriptMgr.Push(L, obj.TextOffset);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PreferredSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreferredSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreferredSize on a nil value");
			}
		}

		// Read-only; it has no setter in the field table.
		LuaScriptMgr.Push(L, obj.PreferredSize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_event_TextChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_TextChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_TextChanged on a nil value");
			}
		}

		// Setters take the assigned value from slot 3, after the object in slot 1 and the key in
		// slot 2. A Lua function is wrapped in a new delegate. Any other value is converted by
		// GetNetObject to the existing handler type, for example a C# delegate already passed into
		// Lua.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			obj.event_TextChanged = (CommonUnity3D.UGUIEditor.UI.UETextComponent.TextChangedHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.UETextComponent.TextChangedHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda captures both the LuaFunction and the Lua state L, so the handler later
			// calls back into the same state with the two event arguments.
			obj.event_TextChanged = (arg0, arg1) =>
			{
				// BeginPCall saves the stack top. PCall(top, 2) runs the function with the two
				// pushed arguments, and EndPCall(top) puts the stack back, so any values the Lua
				// function returns are dropped.
				int top = func.BeginPCall();
				// arg0 goes through PushObject and arg1 through the typed Push overload. The Lua
				// function receives them in that order.
				LuaScriptMgr.PushObject(L, arg0);
				LuaScriptMgr.Push(L, arg1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Text");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
			}
		}

		// Reads the new text from slot 3, the assigned value.
		obj.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EditTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EditTextAnchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EditTextAnchor on a nil value");
			}
		}

		// The fully qualified CommonUI.Data.TextAnchor matters here. UnityEngine is also imported
		// and defines its own TextAnchor, so the bare name would be ambiguous.
		obj.EditTextAnchor = (CommonUI.Data.TextAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
			}
		}

		// GetNumber gives a double, and the cast truncates toward zero: 12.7 becomes 12 and -3.9
		// becomes -3.
		obj.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
			}
		}

		// Converts the Lua value in slot 3 to a UnityEngine.Color.
		obj.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextOffset on a nil value");
			}
		}

		// Converts the Lua value in slot 3 to a Vector2.
		obj.TextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBorder(IntPtr L)
	{
		// Needs exactly three stack values: the component (from a colon call, obj:SetBorder(color,
		// offset)), a color and a Vector2. Any other count raises an error.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Unlike the property accessors, this resolves self through GetNetObjectSelf and gives it
		// the type name.
		CommonUnity3D.UGUIEditor.UI.UETextComponent obj = (CommonUnity3D.UGUIEditor.UI.UETextComponent)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.UETextComponent");
		// Argument order is fixed: the color from slot 2, then the offset from slot 3, forwarded
		// in that order.
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.SetBorder(arg0, arg1);
		// Returns no results to Lua.
		return 0;
	}
}
