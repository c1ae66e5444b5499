/*
 * Exposes the UEGauge UI component to Lua scripts through LuaScriptMgr. Register builds one table
 * of callable methods and one table of property accessors, then passes both to RegisterLib under
 * the gauge's full type name, with UIComponent given as the base type. Each accessor is a static
 * callback on the raw Lua state. Getters read the gauge from stack slot 1 and push one result.
 * Setters read the new value from slot 3, because slot 2 holds the member name, and push nothing.
 * Register must run before any Lua code can reach these names.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UEGaugeWrap
{
	/// <summary>
	/// Built once for the class; GetClassType pushes this same Type object every time it is called.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UEGauge);

	/// <summary>
	/// Builds the name-to-callback tables. The strings are the names Lua code sees, so renaming one
	/// breaks any script that uses the old name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetGaugeMinMax", SetGaugeMinMax),
			new LuaMethod("SetFillMode", SetFillMode),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UEGauge),
			new LuaMethod("GetClassType", GetClassType),
		};
		// Each LuaField pairs a getter with an optional setter. Strip, TextSprite, GaugeMinValue
		// and GaugeMaxValue have a null setter, so Lua can read them but has no assignment path
		// here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("event_ValueChanged", get_event_ValueChanged, set_event_ValueChanged),
			new LuaField("Strip", get_Strip, null),
			new LuaField("StripLayout", get_StripLayout, set_StripLayout),
			new LuaField("TextSprite", get_TextSprite, null),
			new LuaField("Orientation", get_Orientation, set_Orientation),
			new LuaField("Value", get_Value, set_Value),
			new LuaField("ValuePercent", get_ValuePercent, set_ValuePercent),
			new LuaField("IsShowPercent", get_IsShowPercent, set_IsShowPercent),
			new LuaField("Text", get_Text, set_Text),
			new LuaField("FontSize", get_FontSize, set_FontSize),
			new LuaField("FontColor", get_FontColor, set_FontColor),
			new LuaField("EditTextAnchor", get_EditTextAnchor, set_EditTextAnchor),
			new LuaField("TextOffset", get_TextOffset, set_TextOffset),
			new LuaField("GaugeMinValue", get_GaugeMinValue, null),
			new LuaField("GaugeMaxValue", get_GaugeMaxValue, null),
		};

		// The method and field tables are registered under the dotted type name, with UIComponent
		// passed as the base type after the gauge's own type.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UEGauge", typeof(CommonUnity3D.UGUIEditor.UI.UEGauge), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}
	/// <summary>
	/// Backs UEGauge.New in Lua and picks a constructor from the argument count. For example, New()
	/// runs the parameterless constructor, New(true) runs the bool constructor with true, and
	/// New(true, 1) falls through to the error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UEGauge(IntPtr L)
	{
		// lua_gettop returns how many arguments Lua passed, because nothing else is on the stack
		// when the callback starts.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UEGauge obj = new CommonUnity3D.UGUIEditor.UI.UEGauge();
			LuaScriptMgr.PushObject(L, obj);
			// The return value tells Lua how many results were pushed, here the single new gauge.
			return 1;
		}
		else if (count == 1)
		{
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
			CommonUnity3D.UGUIEditor.UI.UEGauge obj = new CommonUnity3D.UGUIEditor.UI.UEGauge(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// luaL_error raises a Lua error in the calling script. The following return 0 only
		// completes the method's int signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UEGauge.New");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Hands Lua the System.Type of UEGauge, for code that needs the .NET type rather than the
		// Lua library table.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	/// <summary>
	/// Pushes the gauge's current ValueChanged delegate. Every getter below follows the same
	/// pattern: fetch slot 1, check it, then push one member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_event_ValueChanged(IntPtr L)
	{
		// Slot 1 is the object being indexed, whether Lua wrote gauge.event_ValueChanged or the
		// metamethod received it directly.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		// A null result is split by the Lua type of slot 1. A table there, such as the library
		// table rather than an instance, gives an unknown-member message. Any other value is
		// reported as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ValueChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ValueChanged on a nil value");
			}
		}
		// The delegate goes through Push. Reference members such as Strip, StripLayout and
		// TextSprite use PushObject instead, so the matching overload must be kept if a member's
		// type changes.
		LuaScriptMgr.Push(L, obj.event_ValueChanged);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Strip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Strip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Strip on a nil value");
			}
		}
		// Read-only from Lua, since the field entry for Strip has no setter.
		LuaScriptMgr.PushObject(L, obj.Strip);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StripLayout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StripLayout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StripLayout on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, obj.StripLayout);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextSprite(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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
		LuaScriptMgr.PushObject(L, obj.TextSprite);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Orientation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Orientation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Orientation on a nil value");
			}
		}
		// Orientation is a CommonUI.Data.GaugeOrientation and is pushed through the general Push
		// overload.
		LuaScriptMgr.Push(L, obj.Orientation);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
			}
		}
		// Value is pushed as read. The matching setter stores a double.
		LuaScriptMgr.Push(L, obj.Value);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ValuePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ValuePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ValuePercent on a nil value");
			}
		}
		// ValuePercent is pushed as read. Its setter narrows incoming numbers to Single, so a
		// value written and read back may differ slightly from the Lua number.
		LuaScriptMgr.Push(L, obj.ValuePercent);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowPercent on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IsShowPercent);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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
		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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
		LuaScriptMgr.Push(L, obj.FontSize);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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
		LuaScriptMgr.Push(L, obj.FontColor);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EditTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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
		LuaScriptMgr.Push(L, obj.EditTextAnchor);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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
		LuaScriptMgr.Push(L, obj.TextOffset);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GaugeMinValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GaugeMinValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GaugeMinValue on a nil value");
			}
		}
		// GaugeMinValue has no Lua setter. Lua changes it only through SetGaugeMinMax.
		LuaScriptMgr.Push(L, obj.GaugeMinValue);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GaugeMaxValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GaugeMaxValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GaugeMaxValue on a nil value");
			}
		}
		// The same rule applies to GaugeMaxValue: it is read here and written only through
		// SetGaugeMinMax.
		LuaScriptMgr.Push(L, obj.GaugeMaxValue);
		return 1;
	}
	/// <summary>
	/// Accepts either a Lua function or an existing .NET ValueChangedHandler in slot 3. Either way,
	/// assignment replaces the gauge's current handler rather than adding to it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_event_ValueChanged(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name event_ValueChanged");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index event_ValueChanged on a nil value");
			}
		}

		// The Lua type of the assigned value decides whether it is converted directly or wrapped
		// in a closure.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			// A non-function value is converted with GetNetObject to the handler delegate type,
			// for example a delegate that earlier came out of the getter.
			obj.event_ValueChanged = (CommonUnity3D.UGUIEditor.UI.UEGauge.ValueChangedHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.UEGauge.ValueChangedHandler));
		}
		else
		{
			// The Lua function is captured by the closure below, together with L, so later calls
			// run on the Lua state that was active at assignment time.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// Each time the gauge fires the handler, the gauge and the double are forwarded to the
			// Lua function. For example, a call with 0.5 reaches Lua as f(gauge, 0.5).
			obj.event_ValueChanged = (CommonUnity3D.UGUIEditor.UI.UEGauge param0, double param1) =>
			{
				// BeginPCall returns a stack marker. PCall's argument count of 2 must match the
				// two pushes that follow it, and EndPCall uses the marker to restore the stack.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			}
			;
		}

		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StripLayout(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StripLayout");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StripLayout on a nil value");
			}
		}

		// Slot 3 is converted to UILayout through GetNetObject before it is assigned.
		obj.StripLayout = (CommonUnity3D.UGUIEditor.UILayout)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UILayout));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Orientation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Orientation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Orientation on a nil value");
			}
		}

		// The enum value from Lua is converted through GetNetObject with its exact type,
		// CommonUI.Data.GaugeOrientation.
		obj.Orientation = (CommonUI.Data.GaugeOrientation)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.GaugeOrientation));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Value on a nil value");
			}
		}

		// A Lua number arrives as a double and is stored in Value without narrowing.
		obj.Value = (System.Double)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ValuePercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ValuePercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ValuePercent on a nil value");
			}
		}

		// Narrowed to float before storing. For example, 0.1 from Lua becomes the nearest Single
		// value.
		obj.ValuePercent = (System.Single)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowPercent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowPercent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowPercent on a nil value");
			}
		}
		// Slot 3 is read as a Lua boolean and stored in IsShowPercent.
		obj.IsShowPercent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Text(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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

		// Slot 3 is read as a string and assigned to Text.
		obj.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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

		// The explicit cast truncates toward zero, so FontSize = 12.9 stores 12 and -3.7 stores
		// -3.
		obj.FontSize = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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

		// Slot 3 is converted to a color through GetColor.
		obj.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EditTextAnchor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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

		// The anchor enum is converted through GetNetObject like the other enum setters.
		obj.EditTextAnchor = (CommonUI.Data.TextAnchor)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TextOffset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)o;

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

		// Slot 3 is converted to a Vector2 for the text offset.
		obj.TextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}
	/// <summary>
	/// Called with colon syntax, so slot 1 is the gauge itself and the count of 3 means self plus
	/// two numbers. For example, gauge:SetGaugeMinMax(0, 100) passes arg0 = 0 and arg1 = 100 in
	/// that order.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGaugeMinMax(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf reads the gauge from slot 1, and the arguments are taken from slots 2
		// and 3.
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.UEGauge");
		System.Double arg0 = (System.Double)LuaScriptMgr.GetNumber(L, 2);
		System.Double arg1 = (System.Double)LuaScriptMgr.GetNumber(L, 3);
		obj.SetGaugeMinMax(arg0, arg1);
		return 0;
	}
	/// <summary>
	/// Requires exactly five stack values: the gauge plus four arguments, in the order fill method,
	/// integer, bool, bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFillMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CommonUnity3D.UGUIEditor.UI.UEGauge obj = (CommonUnity3D.UGUIEditor.UI.UEGauge)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.UEGauge");
		// The fill method is a UnityEngine.UI.Image.FillMethod enum taken from slot 2.
		UnityEngine.UI.Image.FillMethod arg0 = (UnityEngine.UI.Image.FillMethod)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.UI.Image.FillMethod));
		// Unlike the other numeric reads, this uses luaL_checknumber, which raises a Lua error
		// when slot 3 is not a number. The cast to Int32 then truncates any fraction toward zero.
		System.Int32 arg1 = (System.Int32)LuaDLL.luaL_checknumber(L, 3);
		// Slots 4 and 5 are read as booleans and passed positionally as the last two arguments.
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Boolean arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.SetFillMode(arg0, arg1, arg2, arg3);
		return 0;
	}
}
