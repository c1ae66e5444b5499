/*
 * Exposes CommonUnity3D.UGUI.RichTextPan to Lua scripts through LuaInterface callbacks. Register
 * hands two tables to LuaScriptMgr.RegisterLib: named methods (including New, the constructor) and
 * properties as getter/setter pairs, with DisplayText given as the base type. Every callback takes
 * only the Lua state pointer and reads its arguments from the Lua stack, with the receiver in slot
 * 1. Each callback's return value is the number of results it has pushed back onto the stack.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_RichTextPanWrap {
	public CommonUnity3D_UGUI_RichTextPanWrap()
	{
	}

	/// <summary>
	/// Cached Type object that GetClassType pushes, so Lua code can get the reflected type of
	/// RichTextPan.
	/// </summary>
	private static Type classType = typeof(CommonUnity3D.UGUI.RichTextPan);

	/// <summary>
	/// Must run before Lua code can call any of the bindings below, since they are reachable only
	/// through the tables built here.
	/// </summary>
	public static void Register(IntPtr L) {
		// Names on the left are what Lua code sees; "New" maps to the constructor wrapper instead
		// of a method of the same name.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("TestClick", TestClick),
			new LuaMethod("SetBorder", SetBorder),
			new LuaMethod("SetShadow", SetShadow),
			new LuaMethod("SetFont", SetFont),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_RichTextPan),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null getter makes a property write-only from Lua (XmlText, UnityRichText), and a null
		// setter makes it read-only (RichTextLayer, ContentSize, PreferredSize,
		// LastCaretPosition).
		LuaField[] fields = new LuaField[]{
			new LuaField("RichTextLayer", get_RichTextLayer, null),
			new LuaField("AText", get_AText, set_AText),
			new LuaField("XmlText", null, set_XmlText),
			new LuaField("UnityRichText", null, set_UnityRichText),
			new LuaField("AutoScrollToCaret", get_AutoScrollToCaret, set_AutoScrollToCaret),
			new LuaField("ContentSize", get_ContentSize, null),
			new LuaField("Text", get_Text, set_Text),
			new LuaField("FontSize", get_FontSize, set_FontSize),
			new LuaField("FontColor", get_FontColor, set_FontColor),
			new LuaField("Style", get_Style, set_Style),
			new LuaField("IsUnderline", get_IsUnderline, set_IsUnderline),
			new LuaField("TextOffset", get_TextOffset, set_TextOffset),
			new LuaField("Anchor", get_Anchor, set_Anchor),
			new LuaField("PreferredSize", get_PreferredSize, null),
			new LuaField("LastCaretPosition", get_LastCaretPosition, null),
		};

		// The last argument names DisplayText as the base type, passed alongside the members
		// registered here.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.RichTextPan", typeof(CommonUnity3D.UGUI.RichTextPan), regs, fields, typeof(CommonUnity3D.UGUI.DisplayText));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_RichTextPan(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		// With one or three arguments, for example, nothing is constructed and the error branch
		// below runs.
		if (count == 2)
		{
			System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 1);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
			CommonUnity3D.UGUI.RichTextPan obj = new CommonUnity3D.UGUI.RichTextPan(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			// One result: the new RichTextPan wrapped as a Lua object.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.RichTextPan.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RichTextLayer(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		// The error text depends on what slot 1 holds: a Lua table gets "unknown member name", and
		// any other value, such as nil, gets "attempt to index ... on a nil value".
		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RichTextLayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RichTextLayer on a nil value");
			}
		}

		// PushObject is used for the reference-typed results (the layer and the attributed
		// string), while the plain values further down go through Push.
		LuaScriptMgr.PushObject(L, obj.RichTextLayer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AText(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AText");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
			}
		}

		// Returns the attributed-string form of the content, which set_AText replaces as a whole
		// object.
		LuaScriptMgr.PushObject(L, obj.AText);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoScrollToCaret(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoScrollToCaret");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoScrollToCaret on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.AutoScrollToCaret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ContentSize(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ContentSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ContentSize on a nil value");
			}
		}

		// ContentSize, PreferredSize, TextOffset and the other values below are read fresh from
		// the object on every access.
		LuaScriptMgr.Push(L, obj.ContentSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Text(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		LuaScriptMgr.Push(L, obj.Text);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontSize(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		LuaScriptMgr.Push(L, obj.FontSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FontColor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		LuaScriptMgr.Push(L, obj.FontColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Style(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Style);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUnderline(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUnderline");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsUnderline);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TextOffset(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		LuaScriptMgr.Push(L, obj.TextOffset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Anchor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Anchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Anchor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PreferredSize(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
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

		LuaScriptMgr.Push(L, obj.PreferredSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastCaretPosition(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastCaretPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastCaretPosition on a nil value");
			}
		}

		// LastCaretPosition is the only getter that pushes through PushValue instead of Push or
		// PushObject.
		LuaScriptMgr.PushValue(L, obj.LastCaretPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AText(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AText");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AText on a nil value");
			}
		}

		// GetNetObject is asked for an AttributedString, and the result is cast to that type
		// before assignment.
		obj.AText = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Display.Text.AttributedString));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_XmlText(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name XmlText");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index XmlText on a nil value");
			}
		}

		// XmlText and UnityRichText take strings from Lua and have no getter, so Lua code can set
		// the content in these forms but not read it back through them.
		obj.XmlText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnityRichText(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UnityRichText");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnityRichText on a nil value");
			}
		}

		obj.UnityRichText = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoScrollToCaret(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoScrollToCaret");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoScrollToCaret on a nil value");
			}
		}

		// The Lua value in slot 3 is converted with GetBoolean before assignment.
		obj.AutoScrollToCaret = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Text(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		// Text is readable and writable as a plain string, unlike XmlText and UnityRichText.
		obj.Text = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontSize(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		// GetNumber yields a double, and the cast truncates toward zero: a Lua value of 12.7 sets
		// FontSize to 12, and -3.9 gives -3.
		obj.FontSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_FontColor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		// GetColor turns the Lua value in slot 3 into a UnityEngine.Color.
		obj.FontColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Style(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Style");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Style on a nil value");
			}
		}

		// GetNetObject returns the enum boxed as object; it is unboxed to int first, then
		// converted to CommonUI.Data.FontStyle.
		obj.Style = (CommonUI.Data.FontStyle)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.FontStyle));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsUnderline(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsUnderline");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUnderline on a nil value");
			}
		}

		obj.IsUnderline = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TextOffset(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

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

		// TextOffset is read from Lua as a UnityEngine.Vector2.
		obj.TextOffset = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Anchor(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)o;

		if(obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Anchor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Anchor on a nil value");
			}
		}

		// Same two-step conversion as Style: unbox to int, then cast to CommonUI.Data.TextAnchor.
		obj.Anchor = (CommonUI.Data.TextAnchor)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.TextAnchor));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TestClick(IntPtr L) {
		// The Lua call must supply exactly three stack values, counting the receiver.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Unlike the property callbacks, methods fetch the receiver through GetNetObjectSelf,
		// which is given the full type name.
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextPan");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		CommonUI.Display.Text.RichTextClickInfo arg1;
		System.Boolean o = obj.TestClick(arg0,out arg1);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.PushValue(L, arg1);
		// Two results: the boolean from TestClick, then the RichTextClickInfo filled by the out
		// parameter.
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBorder(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextPan");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.SetBorder(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetShadow(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextPan");
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.SetShadow(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFont(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.RichTextPan obj = (CommonUnity3D.UGUI.RichTextPan)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.RichTextPan");
		// GetUnityObject is asked for a UnityEngine.Font, and the result is cast to Font.
		UnityEngine.Font arg0 = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Font));
		obj.SetFont(arg0);
		return 0;
	}
}
