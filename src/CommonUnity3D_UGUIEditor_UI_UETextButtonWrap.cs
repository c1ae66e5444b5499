/*
 * Exposes the UETextButton UI type to Lua scripts through LuaInterface. Register hands
 * LuaScriptMgr.RegisterLib two static functions, twelve property accessors and the UIComponent
 * base type, all under the type's full dotted name. Each accessor is a native callback that takes
 * the target object from Lua stack slot 1. It raises a Lua error when that slot yields no object,
 * then either pushes one property value (returning 1) or assigns the value in slot 3 (returning
 * 0). Lua code can reach the type by that name only after Register has run.
 */
using System;
using ProtoBuf;
using LuaInterface;
using CommonUI.Data;
using UnityEngine;
using CommonUnity3D.UGUIEditor.UI;

/// <summary>
/// Stateless bridge class: every member that does work is static, and the callbacks receive the Lua
/// state pointer as their only input.
/// </summary>
public class CommonUnity3D_UGUIEditor_UI_UETextButtonWrap
{
	/// <summary>
	/// Has no fields to set up; the static Register and callbacks are used without an instance.
	/// </summary>
	public CommonUnity3D_UGUIEditor_UI_UETextButtonWrap()
	{
	}

	/// <summary>
	/// Set once when the class is first used and returned unchanged by GetClassType, so Lua always
	/// gets the same Type object.
	/// </summary>
	private static System.Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UETextButton);

	/// <summary>
	/// Builds the method and field tables and registers them in a single call; the callback
	/// delegates named here must match the static methods below.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Static functions callable on the type table from Lua, such as UETextButton.New(...) and
		// UETextButton.GetClassType().
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UETextButton),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a property name with a getter and a setter; a null setter, as for
		// IsPressDown and TextSprite, gives Lua no write path for that member.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("LayoutDown", get_LayoutDown, set_LayoutDown),
			new LuaField("IsPressDown", get_IsPressDown, null),
			new LuaField("Text", get_Text, set_Text),
			new LuaField("TextDown", get_TextDown, set_TextDown),
			new LuaField("FontColor", get_FontColor, set_FontColor),
			new LuaField("FocuseFontColor", get_FocuseFontColor, set_FocuseFontColor),
			new LuaField("TextSprite", get_TextSprite, null),
			new LuaField("EditTextAnchor", get_EditTextAnchor, set_EditTextAnchor),
			new LuaField("FontSize", get_FontSize, set_FontSize),
			new LuaField("ImageTextAnchor", get_ImageTextAnchor, set_ImageTextAnchor),
			new LuaField("ImageTextOffset", get_ImageTextOffset, set_ImageTextOffset),
			new LuaField("TextOffset", get_TextOffset, set_TextOffset),
		};

		// The final argument names UIComponent as the base type, which is passed alongside the
		// tables so members registered for the base can be related to this type.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UETextButton", typeof(CommonUnity3D.UGUIEditor.UI.UETextButton), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	/// <summary>
	/// The attribute marks the method as a callback invoked from native Lua code, which
	/// ahead-of-time compiled builds need in order to call a static C# method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UETextButton(IntPtr L)
	{
		// The number of values on the Lua stack equals the number of arguments passed to New, and
		// it selects the constructor overload.
		int count = LuaDLL.lua_gettop(L);

		// With no arguments the parameterless constructor runs; for example UETextButton.New()
		// takes this branch.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UETextButton obj = new CommonUnity3D.UGUIEditor.UI.UETextButton();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// A single argument is read as a boolean and passed to the one-argument constructor;
			// New(true) takes this branch.
			bool arg0 = LuaScriptMgr.GetBoolean(L, 1);
			CommonUnity3D.UGUIEditor.UI.UETextButton obj = new CommonUnity3D.UGUIEditor.UI.UETextButton(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Two or more arguments match no overload, so an error is raised and nothing is
			// pushed, hence the return value of 0.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UETextButton.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type object and reports one result to Lua.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LayoutDown(IntPtr L)
	{
		// Slot 1 holds the receiver, the value on the left of the dot in Lua, for example btn in
		// btn.LayoutDown.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		// A null object means slot 1 did not resolve to a C# instance, and the error text below
		// depends on what the slot actually held.
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A plain Lua table has no C# object behind it, so the member is reported as unknown;
			// any other value, including nil, gets the nil-index message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LayoutDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LayoutDown on a nil value");
			}
		}

		// PushObject is used for reference-typed members such as the layout, while value-typed
		// members below go through Push.
		LuaScriptMgr.PushObject(L, obj.LayoutDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsPressDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsPressDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsPressDown on a nil value");
			}
		}

		// Pushes the boolean press state. With no setter registered, Lua can only read this
		// member.
		LuaScriptMgr.Push(L, obj.IsPressDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Pushes the button's text string; the matching setter later reads its value from slot 3.
		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextDown on a nil value");
			}
		}

		// Pushes the second text string, which has its own setter, set_TextDown.
		LuaScriptMgr.Push(L, obj.TextDown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Pushes the color through the Push overload for colors, so Lua receives a color value
		// instead of a generic object.
		LuaScriptMgr.Push(L, obj.FontColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FocuseFontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FocuseFontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FocuseFontColor on a nil value");
			}
		}

		// Same as FontColor, but for the property named FocuseFontColor, with a matching setter
		// below.
		LuaScriptMgr.Push(L, obj.FocuseFontColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Pushed as an object reference; the field table gives no setter, so Lua can read the
		// sprite but not assign it.
		LuaScriptMgr.PushObject(L, obj.TextSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EditTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// The cast to Enum selects the enum overload of Push, so Lua receives the enum value
		// instead of a boxed object.
		LuaScriptMgr.Push(L, (Enum)obj.EditTextAnchor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Pushes the integer font size as a Lua number.
		LuaScriptMgr.Push(L, obj.FontSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImageTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextAnchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextAnchor on a nil value");
			}
		}

		// Uses the same Enum cast as EditTextAnchor, for the ImageAnchor-typed property.
		LuaScriptMgr.Push(L, (Enum)obj.ImageTextAnchor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ImageTextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextOffset on a nil value");
			}
		}

		// Pushes the offset through the Push overload for two-component vectors.
		LuaScriptMgr.Push(L, obj.ImageTextOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Pushes the text offset vector the same way ImageTextOffset does.
		LuaScriptMgr.Push(L, obj.TextOffset);
		return 1;
	}

	/// <summary>
	/// Setters share the getter's receiver check but read the new value from slot 3, leaving slot 2
	/// unread.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LayoutDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LayoutDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LayoutDown on a nil value");
			}
		}

		// Reads slot 3 as a UILayout object and casts it; whatever that slot yields is assigned
		// directly to the property.
		obj.LayoutDown = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UILayout));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Reads slot 3 as a string and assigns it to Text.
		obj.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TextDown(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextDown");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextDown on a nil value");
			}
		}

		// Reads slot 3 as a string and assigns it to the separate TextDown property.
		obj.TextDown = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Reads slot 3 as a color; the getter pushes the value back through the matching color
		// overload.
		obj.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FocuseFontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FocuseFontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FocuseFontColor on a nil value");
			}
		}

		// Reads and assigns the FocuseFontColor value in the same way as set_FontColor.
		obj.FocuseFontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EditTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Reads slot 3 as the TextAnchor enum type and unboxes it into the property.
		obj.EditTextAnchor = (CommonUI.Data.TextAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// The Lua number comes back as a double, and the int cast drops the fractional part toward
		// zero: 12.9 becomes 12 and -3.7 becomes -3.
		obj.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ImageTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextAnchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextAnchor on a nil value");
			}
		}

		// Reads slot 3 as the ImageAnchor enum type, matching the Enum push in
		// get_ImageTextAnchor.
		obj.ImageTextAnchor = (CommonUI.Data.ImageAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.ImageAnchor));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ImageTextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ImageTextOffset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ImageTextOffset on a nil value");
			}
		}

		// Reads slot 3 as a two-component vector and assigns it to ImageTextOffset.
		obj.ImageTextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextButton obj = (CommonUnity3D.UGUIEditor.UI.UETextButton)o;
		if(obj == null)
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

		// Reads slot 3 as a vector and assigns it to TextOffset; the setter returns 0 because an
		// assignment gives Lua no result.
		obj.TextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}
}
