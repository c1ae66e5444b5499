/*
 * Exposes the AttributedString text type to Lua scripts through LuaInterface. Register builds a
 * table of static callbacks plus one read-only field and hands them to LuaScriptMgr.RegisterLib
 * under the Lua name "AttributedString". Each callback reads its arguments from the Lua stack,
 * with the receiver at index 1, calls the matching .NET member, pushes the result and returns how
 * many values it pushed. Overloads are chosen by argument count, and for Append also by argument
 * type; an unmatched call raises a Lua error. Methods that return an AttributedString push that
 * returned object, so Lua code can chain calls.
 */
using System;
using LuaInterface;

public class AttributedStringWrap
{
	public AttributedStringWrap()
	{
	}

    /// <summary>
    /// Cached once so GetClassType can push the same Type object on every call.
    /// </summary>
    static Type classType = typeof(CommonUI.Display.Text.AttributedString);

	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback; "New" is the constructor entry
		// and "__tostring" is the metamethod Lua uses when converting the object to text.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Clone", Clone),
			new LuaMethod("Equals", Equals),
			new LuaMethod("GetHashCode", GetHashCode),
			new LuaMethod("SetAttribute", SetAttribute),
			new LuaMethod("AddAttribute", AddAttribute),
			new LuaMethod("Append", Append),
			new LuaMethod("DeleteString", DeleteString),
			new LuaMethod("ClearString", ClearString),
			new LuaMethod("ToString", ToString),
			new LuaMethod("GetChar", GetChar),
			new LuaMethod("GetAttribute", GetAttribute),
			new LuaMethod("New", _CreateAttributedString),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__tostring", Lua_ToString),
		};

		// Length is exposed read-only: the setter slot is null, so only get_Length is wired.
		LuaField[] fields = new LuaField[]
		{
            new LuaField("Length", get_Length, null),
		};

		// Registers the library with System.Object as the base type.
		LuaScriptMgr.RegisterLib(L, "AttributedString", typeof(CommonUI.Display.Text.AttributedString), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// The attribute marks this static method as a LuaCSFunction that native Lua code calls back
	/// into, as with every callback below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAttributedString(IntPtr L)
	{
		// The stack height is the argument count, so New() gives 0 and New("abc", attr) gives 2.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUI.Display.Text.AttributedString obj = new CommonUI.Display.Text.AttributedString();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// The two-argument form builds the string from a text value and one TextAttribute
			// taken from slot 2.
			string arg0 = LuaScriptMgr.GetString(L, 1);
			CommonUI.Display.Text.TextAttribute arg1 = (CommonUI.Display.Text.TextAttribute)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Display.Text.TextAttribute));
			CommonUI.Display.Text.AttributedString obj = new CommonUI.Display.Text.AttributedString(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Any other count, such as 1 or 3, raises a Lua error; the return 0 afterwards only
		// satisfies the C# signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Display.Text.AttributedString.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Length(IntPtr L)
	{
		// GetLuaObject yields null when slot 1 holds no mapped AttributedString, and the cast then
		// leaves o null.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUI.Display.Text.AttributedString o = (CommonUI.Display.Text.AttributedString)obj;

		if (o == null)
		{
			// The error text depends on the Lua type: a table means an unknown member was read,
			// while anything else is reported as a nil index.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				return LuaDLL.luaL_error(L, "unknown member name Length");
			else
				return LuaDLL.luaL_error(L, "attempt to index Length on a nil value");
		}

		LuaScriptMgr.Push(L, o.Length);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// For a slot without a .NET object, such as the class table itself, a fixed label is
		// returned instead of calling ToString.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: AttributedString");

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clone(IntPtr L)
	{
		// The required count includes the receiver, so Clone takes exactly one stack value and
		// fails otherwise.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		object o = obj.Clone();
		// Clone returns object, so PushVarObject is used to push it by its runtime type.
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Equals(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-cast turns a receiver of another type into null instead of throwing, so the
		// result is then true only when the second argument is also null.
		CommonUI.Display.Text.AttributedString obj = LuaScriptMgr.GetVarObject(L, 1) as CommonUI.Display.Text.AttributedString;

		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj !=null ? obj.Equals(arg0) : arg0 == null;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHashCode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		int o = obj.GetHashCode();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		// Lua numbers arrive as doubles and the cast truncates them, so 2.9 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CommonUI.Display.Text.TextAttribute arg2 = (CommonUI.Display.Text.TextAttribute)LuaScriptMgr.GetNetObject(L, 4, typeof(CommonUI.Display.Text.TextAttribute));
		// The bool result of SetAttribute is handed back to Lua unchanged.
		bool o = obj.SetAttribute(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAttribute(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Counts include the receiver: 3 means attribute and flag, while 5 means attribute, two
		// integers and flag.
		if (count == 3)
		{
			CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
			CommonUI.Display.Text.TextAttribute arg0 = (CommonUI.Display.Text.TextAttribute)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Display.Text.TextAttribute));
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			CommonUI.Display.Text.AttributedString o = obj.AddAttribute(arg0,arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 5)
		{
			CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
			CommonUI.Display.Text.TextAttribute arg0 = (CommonUI.Display.Text.TextAttribute)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Display.Text.TextAttribute));
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
			CommonUI.Display.Text.AttributedString o = obj.AddAttribute(arg0,arg1,arg2,arg3);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Display.Text.AttributedString.AddAttribute");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Append(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both two-argument overloads share a count, so CheckTypes, starting at slot 1, tells a
		// string argument from an AttributedString one; the string case is tested first.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Display.Text.AttributedString), typeof(string)))
		{
			CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			CommonUI.Display.Text.AttributedString o = obj.Append(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Display.Text.AttributedString), typeof(CommonUI.Display.Text.AttributedString)))
		{
			CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
			// This branch reads the argument with GetLuaObject and casts it, since CheckTypes has
			// already matched the type.
			CommonUI.Display.Text.AttributedString arg0 = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetLuaObject(L, 2);
			CommonUI.Display.Text.AttributedString o = obj.Append(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			CommonUI.Display.Text.TextAttribute arg1 = (CommonUI.Display.Text.TextAttribute)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Display.Text.TextAttribute));
			CommonUI.Display.Text.AttributedString o = obj.Append(arg0,arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		// A two-argument call that fails both type checks reaches this error too.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Display.Text.AttributedString.Append");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		// Both integers go straight to DeleteString after truncation, with no range check in this
		// wrapper.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		CommonUI.Display.Text.AttributedString o = obj.DeleteString(arg0,arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		// ClearString's returned object is pushed, so Lua receives an AttributedString rather than
		// nothing.
		CommonUI.Display.Text.AttributedString o = obj.ClearString();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Unlike __tostring, this requires a real AttributedString receiver and calls its own
		// ToString.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		// The index is truncated like the other numeric arguments before GetChar reads that
		// position.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		char o = obj.GetChar(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Display.Text.AttributedString obj = (CommonUI.Display.Text.AttributedString)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Display.Text.AttributedString");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The TextAttribute at the given position is pushed as a .NET object for further use in
		// Lua.
		CommonUI.Display.Text.TextAttribute o = obj.GetAttribute(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
