/*
 * Exposes the UETextInput UI class to Lua by registering a constructor, a SetFont method, a
 * class-type query and eleven named properties with the Lua bridge. Register must run against a
 * Lua state before scripts can reach any of them. After that, each call from Lua lands in one of
 * the static callbacks below. Each callback reads its arguments from fixed Lua stack slots, acts
 * on the C# object, and returns how many values it pushed back. Getters and setters share one
 * guard that turns a missing target object into a Lua error naming the member. The two event
 * setters wrap a Lua function in a C# delegate, so the input's events can call back into script.
 */
using LuaInterface;
using System;
using UnityEngine;

public class CommonUnity3D_UGUIEditor_UI_UETextInputWrap
{
	/// <summary>
	/// Cached Type handed to Lua by GetClassType, so repeated queries return the same Type object.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UETextInput);

	public static void Register(IntPtr L)
	{
		// Entries callable on the Lua library table. New maps to the constructor callback rather
		// than to a method of UETextInput.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SetFont", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.SetFont)),
			new LuaMethod("New", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap._CreateCommonUnity3D_UGUIEditor_UI_UETextInput)),
			new LuaMethod("GetClassType", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.GetClassType))
		};
		// Each LuaField pairs a getter with a setter. A null setter, as for TextSprite,
		// PlaceHolder and Input, leaves that member read-only from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("event_ValueChanged", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_event_ValueChanged), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_event_ValueChanged)),
			new LuaField("event_endEdit", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_event_endEdit), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_event_endEdit)),
			new LuaField("TextSprite", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_TextSprite), null),
			new LuaField("PlaceHolder", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_PlaceHolder), null),
			new LuaField("Input", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_Input), null),
			new LuaField("BorderSize", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_BorderSize), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_BorderSize)),
			new LuaField("Text", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_Text), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_Text)),
			new LuaField("PlaceHolderText", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_PlaceHolderText), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_PlaceHolderText)),
			new LuaField("FontSize", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_FontSize), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_FontSize)),
			new LuaField("Style", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_Style), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_Style)),
			new LuaField("FontColor", new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.get_FontColor), new LuaCSFunction(CommonUnity3D_UGUIEditor_UI_UETextInputWrap.set_FontColor))
		};
		// Binds everything under the dotted full name and passes UIComponent as the base type, so
		// this binding is registered as deriving from the UIComponent one.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UETextInput", typeof(CommonUnity3D.UGUIEditor.UI.UETextInput), methods, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	/// <summary>
	/// Lua constructor behind New. It returns 1 after pushing the new object, because a Lua C
	/// function's return value is the number of results it left on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCommonUnity3D_UGUIEditor_UI_UETextInput(IntPtr L)
	{
		int result;
		// The overload is picked by argument count alone. Zero arguments call the parameterless
		// constructor. Exactly two read slot 1 as the texture name and slot 2 as the manual-draw
		// flag, so New("frame", true) builds UETextInput("frame", true). Any other count, such as
		// a single argument, raises a Lua error.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UETextInput o = new CommonUnity3D.UGUIEditor.UI.UETextInput();
			LuaScriptMgr.PushObject(L, o);
			result = 1;
		}
		else
		{
			if (count == 2)
			{
				string texName = LuaScriptMgr.GetString(L, 1);
				bool manualDrawText = LuaScriptMgr.GetBoolean(L, 2);
				CommonUnity3D.UGUIEditor.UI.UETextInput o2 = new CommonUnity3D.UGUIEditor.UI.UETextInput(texName, manualDrawText);
				LuaScriptMgr.PushObject(L, o2);
				result = 1;
			}
			else
			{
				LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UETextInput.New");
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Answers GetClassType by pushing the cached Type of UETextInput, not an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUnity3D_UGUIEditor_UI_UETextInputWrap.classType);
		return 1;
	}

	/// <summary>
	/// Property getter called with the target object in stack slot 1. The same guard recurs in
	/// every getter and setter below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_ValueChanged(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		// A null target is reported in one of two ways. If slot 1 is a plain Lua table, the name
		// is reported as an unknown member of it. Otherwise the script indexed something nil, and
		// the message uses the standard Lua wording for that case.
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ValueChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ValueChanged on a nil value");
			}
		}
		// Pushes the currently assigned handler, which may be null when none has been set.
		LuaScriptMgr.Push(L, uETextInput.event_ValueChanged);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_event_endEdit(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_endEdit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_endEdit on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uETextInput.event_endEdit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TextSprite(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TextSprite");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TextSprite on a nil value");
			}
		}
		// TextSprite, PlaceHolder and Input are pushed with PushObject, as the constructor does
		// for new instances. Text, numbers, style and color use the plain Push overload instead.
		LuaScriptMgr.PushObject(L, uETextInput.TextSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlaceHolder(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlaceHolder");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlaceHolder on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, uETextInput.PlaceHolder);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Input(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Input");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Input on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, uETextInput.Input);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BorderSize(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BorderSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BorderSize on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uETextInput.BorderSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Text(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Text");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uETextInput.Text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PlaceHolderText(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlaceHolderText");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlaceHolderText on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uETextInput.PlaceHolderText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FontSize(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uETextInput.FontSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Style(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uETextInput.Style);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_FontColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
			}
		}
		LuaScriptMgr.Push(L, uETextInput.FontColor);
		return 1;
	}

	/// <summary>
	/// Setter for the value-changed handler. In this and every setter, slot 1 is the target, slot 3
	/// holds the assigned value and slot 2 is not read. It returns 0 because nothing is pushed
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_event_ValueChanged(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ValueChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ValueChanged on a nil value");
			}
		}
		// Only an actual Lua function is wrapped. Any other value is fetched as a .NET
		// InputValueChangedHandler, and the as cast leaves the handler null when the fetched
		// object is of another type.
		LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
		if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
		{
			uETextInput.event_ValueChanged = (LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.UETextInput.InputValueChangedHandler)) as CommonUnity3D.UGUIEditor.UI.UETextInput.InputValueChangedHandler);
		}
		else
		{
			// The closure captures this LuaFunction reference, so the function stays held for as
			// long as the delegate remains assigned to the input.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Each time the event fires, the closure pushes the DisplayNode and the string onto
			// the Lua state L captured from this setter call. It then calls the function with
			// those 2 arguments. The value from BeginPCall is passed to both PCall and EndPCall to
			// tie the three calls together.
			uETextInput.event_ValueChanged = delegate(CommonUnity3D.UGUI.DisplayNode param0, string param1)
			{
				int num = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(num, 2);
				func.EndPCall(num);
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_event_endEdit(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_endEdit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_endEdit on a nil value");
			}
		}
		// Same adaptation as the value-changed setter. The end-edit event uses the same
		// InputValueChangedHandler signature, so a Lua callback receives a DisplayNode and a
		// string here too.
		LuaTypes luaTypes2 = LuaDLL.lua_type(L, 3);
		if (luaTypes2 != LuaTypes.LUA_TFUNCTION)
		{
			uETextInput.event_endEdit = (LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.UETextInput.InputValueChangedHandler)) as CommonUnity3D.UGUIEditor.UI.UETextInput.InputValueChangedHandler);
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			uETextInput.event_endEdit = delegate(CommonUnity3D.UGUI.DisplayNode param0, string param1)
			{
				int num = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(num, 2);
				func.EndPCall(num);
			};
		}
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BorderSize(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BorderSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BorderSize on a nil value");
			}
		}
		// The Lua number arrives as a double and is narrowed to float.
		uETextInput.BorderSize = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Text(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Text");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Text on a nil value");
			}
		}
		// The new text is read from slot 3 as a string, as is the placeholder text in the next
		// setter.
		uETextInput.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_PlaceHolderText(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlaceHolderText");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlaceHolderText on a nil value");
			}
		}
		uETextInput.PlaceHolderText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FontSize(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontSize on a nil value");
			}
		}
		// The cast truncates toward zero, so assigning 12.7 from Lua sets a font size of 12, and
		// -3.9 gives -3.
		uETextInput.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Style(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
			}
		}
		// Unlike the as cast in the event setters, this direct cast has no null fallback. An
		// object of another type makes it throw.
		uETextInput.Style = (CommonUI.Data.FontStyle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.FontStyle));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_FontColor(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)luaObject;
		if (uETextInput == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FontColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FontColor on a nil value");
			}
		}
		// GetColor reads slot 3 as a Unity Color.
		uETextInput.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	/// <summary>
	/// Method call checked for two stack values: the instance in slot 1 and a UnityEngine Font in
	/// slot 2. Lua therefore calls it with colon syntax, as in input:SetFont(font).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetFont(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UI.UETextInput uETextInput = (CommonUnity3D.UGUIEditor.UI.UETextInput)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.UETextInput");
		Font font = (Font)((object)LuaScriptMgr.GetUnityObject(L, 2, typeof(Font)));
		uETextInput.SetFont(font);
		return 0;
	}
}
