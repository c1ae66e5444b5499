/*
 * Exposes ItemPack.FilterInfo to Lua scripts through static callbacks that each read their inputs
 * from the Lua stack, call the matching member on the C# object and push any result back. Register
 * gathers the method and field callbacks and hands them to LuaScriptMgr.RegisterLib, so it must
 * run on a state before scripts can use the "ItemPack.FilterInfo" name. Every field getter and
 * setter first takes the instance from stack slot 1 and raises a Lua error when there is none;
 * setters take the new value from slot 3. Delegate-typed fields and predicate arguments accept
 * either a Lua function, which is wrapped in a C# closure that calls back into Lua, or an existing
 * .NET delegate object.
 */
using System;
using LuaInterface;

public class ItemPack_FilterInfoWrap
{
	public ItemPack_FilterInfoWrap()
	{
	}

	/// <summary>
	/// Cached Type object handed back to scripts by GetClassType, so the typeof lookup is not
	/// repeated on each call.
	/// </summary>
	private static System.Type classType = typeof(ItemPack.FilterInfo);

	/// <summary>
	/// Builds the name-to-callback tables below and registers them on state L; scripts then call
	/// these names as methods and fields of ItemPack.FilterInfo.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Lua-visible method names mapped to their callbacks; "New" is served by the constructor
		// wrapper rather than a member of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("Match", Match),
			new LuaMethod("GetIndex", GetIndex),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Clone", Clone),
			new LuaMethod("FindTemplateItem", FindTemplateItem),
			new LuaMethod("FindItemDataAs", FindItemDataAs),
			new LuaMethod("FindIndexAs", FindIndexAs),
			new LuaMethod("GetItemDataAt", GetItemDataAt),
			new LuaMethod("Notify", Notify),
			new LuaMethod("NotifyAll", NotifyAll),
			new LuaMethod("New", _CreateItemPack_FilterInfo),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter; ItemCount has a null setter, so scripts can
		// read it but not assign it.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("Type", get_Type, set_Type),
			new LuaField("SecondType", get_SecondType, set_SecondType),
			new LuaField("CheckHandle", get_CheckHandle, set_CheckHandle),
			new LuaField("CompareHandle", get_CompareHandle, set_CompareHandle),
			new LuaField("MergerSameTemplateID", get_MergerSameTemplateID, set_MergerSameTemplateID),
			new LuaField("IsSequence", get_IsSequence, set_IsSequence),
			new LuaField("UserData", get_UserData, set_UserData),
			new LuaField("ShowData", get_ShowData, set_ShowData),
			new LuaField("NofityCB", get_NofityCB, set_NofityCB),
			new LuaField("LimitSize", get_LimitSize, set_LimitSize),
			new LuaField("ItemCount", get_ItemCount, null),
		};

		// Registers the tables under the dotted name, passing typeof(object) as the final type
		// argument.
		LuaScriptMgr.RegisterLib(L, "ItemPack.FilterInfo", typeof(ItemPack.FilterInfo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateItemPack_FilterInfo(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments Lua passed to New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ItemPack.FilterInfo obj = new ItemPack.FilterInfo();
			// The returned 1 tells Lua that one value, the new object, was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message; the return that follows
			// satisfies the method's int return type.
			LuaDLL.luaL_error(L, "invalid arguments to method: ItemPack.FilterInfo.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// A null o stays null after the cast, which sends control into the error branch below.
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			// The slot's Lua type picks the message: a table there gives "unknown member name",
			// anything else is reported as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Type);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_SecondType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SecondType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SecondType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SecondType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_CheckHandle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckHandle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckHandle on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CheckHandle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_CompareHandle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CompareHandle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CompareHandle on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CompareHandle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_MergerSameTemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MergerSameTemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MergerSameTemplateID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MergerSameTemplateID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_IsSequence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSequence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSequence on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsSequence);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_UserData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserData on a nil value");
			}
		}

		// PushVarObject is used here, matching set_UserData, which reads the value with
		// GetVarObject, so UserData can hold whatever Lua value a script stored.
		LuaScriptMgr.PushVarObject(L, obj.UserData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ShowData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowData on a nil value");
			}
		}

		// ShowData is pushed as a .NET object, so scripts get a handle to the C# list rather than
		// a Lua table copy.
		LuaScriptMgr.PushObject(L, obj.ShowData);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_NofityCB(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NofityCB");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NofityCB on a nil value");
			}
		}

		// Pushes the stored delegate itself; scripts get the delegate object back, not the Lua
		// function that was wrapped when it was set.
		LuaScriptMgr.Push(L, obj.NofityCB);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_LimitSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LimitSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LimitSize on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LimitSize);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ItemCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ItemCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_Type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}

		// The cast truncates the Lua number toward zero, so 2.9 stores 2 and -1.5 stores -1.
		obj.Type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_SecondType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SecondType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SecondType on a nil value");
			}
		}

		obj.SecondType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_CheckHandle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CheckHandle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CheckHandle on a nil value");
			}
		}

		// A non-function value is fetched as a .NET delegate of the target type; a Lua function is
		// wrapped instead.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.CheckHandle = (ItemPack.CheckValidItem)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemPack.CheckValidItem));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure keeps both func and the state L from this call, and uses them whenever
			// CheckHandle runs later.
			obj.CheckHandle = (ItemData param0) =>
			{
				// BeginPCall records the stack top; the item is pushed as the single argument,
				// PopValues collects the results above that mark and EndPCall restores the stack.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// Only the first value returned by the Lua function is used, converted to bool by
				// Convert.ChangeType.
				return (bool)Convert.ChangeType(objs2[0], typeof(bool));
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_CompareHandle(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CompareHandle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CompareHandle on a nil value");
			}
		}

		// Same dual handling as CheckHandle, but for a System.Comparison<ItemData> taking two
		// items.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.CompareHandle = (System.Comparison<ItemData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Comparison<ItemData>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			obj.CompareHandle = (ItemData param0, ItemData param1) =>
			{
				// Both items are pushed in order, so the Lua function receives them as its first
				// and second arguments, and PCall is told there are 2.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// Convert.ChangeType rounds a fractional Lua number instead of truncating it, so
				// 0.5 gives 0 and 1.5 gives 2; the sign gives the order as Comparison expects.
				return (int)Convert.ChangeType(objs2[0], typeof(int));
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_MergerSameTemplateID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MergerSameTemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MergerSameTemplateID on a nil value");
			}
		}

		// GetBoolean reads slot 3 as a Lua boolean.
		obj.MergerSameTemplateID = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_IsSequence(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSequence");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSequence on a nil value");
			}
		}

		obj.IsSequence = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_UserData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserData on a nil value");
			}
		}

		// GetVarObject takes any Lua value in slot 3 as an object, which is why the getter pushes
		// it back with PushVarObject.
		obj.UserData = LuaScriptMgr.GetVarObject(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ShowData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowData on a nil value");
			}
		}

		// Slot 3 must hold a .NET List<ItemData>; the list is stored as passed, not filled from a
		// Lua table.
		obj.ShowData = (System.Collections.Generic.List<ItemData>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<ItemData>));
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_NofityCB(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name NofityCB");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index NofityCB on a nil value");
			}
		}

		// Same dual handling as the other delegate fields, for an ItemPack.NotifyHandle.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.NofityCB = (ItemPack.NotifyHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemPack.NotifyHandle));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper passes the pack, the status and the int in that order as three
			// arguments; it reads no results, since EndPCall restores the stack and the handler
			// returns nothing.
			obj.NofityCB = (ItemPack param0, ItemPack.NotiFyStatus param1, int param2) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_LimitSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LimitSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LimitSize on a nil value");
			}
		}

		// Truncated toward zero like Type, so 10.7 stores 10.
		obj.LimitSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Match(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetNetObjectSelf fetches the instance from slot 1; the type name string is passed along
		// with it.
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		ItemData arg0 = (ItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemData));
		bool o = obj.Match(arg0);
		// The bool from Match is pushed as one Lua boolean.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		ItemData arg0 = (ItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemData));
		// The int result of GetIndex is pushed unchanged as a Lua number.
		int o = obj.GetIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		// A count of 1 means Clear takes only the instance and pushes nothing, hence return 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Clone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		// Whatever object Clone returns is pushed to Lua as a separate object from obj.
		ItemPack.FilterInfo o = obj.Clone();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FindTemplateItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		// The template key is read from slot 2 as a Lua string.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		ItemData o = obj.FindTemplateItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FindItemDataAs(IntPtr L)
	{
		// The predicate in slot 2 may be a Lua function or a .NET Predicate<ItemData>; either way
		// it is passed to FindItemDataAs.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		System.Predicate<ItemData> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<ItemData>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<ItemData>));
		}
		else
		{
			// Unlike the field setters, this uses GetLuaFunction; the wrapper is built on each
			// call and only lives as long as FindItemDataAs keeps it.
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (ItemData param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				// The first Lua return value decides the match after conversion to bool.
				return (bool)Convert.ChangeType(objs2[0], typeof(bool));
			};
		}

		ItemData o = obj.FindItemDataAs(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FindIndexAs(IntPtr L)
	{
		// Same predicate handling as FindItemDataAs, but the int index from FindIndexAs is pushed
		// instead of the item.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		System.Predicate<ItemData> arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (System.Predicate<ItemData>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Predicate<ItemData>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (ItemData param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs2 = func.PopValues(top);
				func.EndPCall(top);
				return (bool)Convert.ChangeType(objs2[0], typeof(bool));
			};
		}

		int o = obj.FindIndexAs(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetItemDataAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		// A fractional index is truncated toward zero before lookup, so 3.8 asks for index 3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData o = obj.GetItemDataAt(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Notify(IntPtr L)
	{
		// Four slots: instance, ItemPack, status and an int, in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		ItemPack arg0 = (ItemPack)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack));
		// The value from GetNetObject is first unboxed as a long, so it must be a boxed long, and
		// only then converted to the enum.
		ItemPack.NotiFyStatus arg1 = (ItemPack.NotiFyStatus)(long)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemPack.NotiFyStatus));
		// The int argument is truncated toward zero like the other numeric reads.
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.Notify(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int NotifyAll(IntPtr L)
	{
		// Instance plus one ItemPack; NotifyAll pushes no result, hence return 0.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack.FilterInfo obj = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack.FilterInfo");
		ItemPack arg0 = (ItemPack)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack));
		obj.NotifyAll(arg0);
		return 0;
	}
}
