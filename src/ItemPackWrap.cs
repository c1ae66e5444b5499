/*
 * Exposes the ItemPack class to Lua scripts. Register hands a method table and a property table to
 * LuaScriptMgr.RegisterLib under the global name "ItemPack", with System.Object as the base type.
 * Each callback reads its arguments from the Lua stack, with the instance in slot 1, then calls
 * the matching ItemPack member, pushes any result and returns the number of values pushed. The
 * property accessors share one guard that raises a Lua error when slot 1 holds no ItemPack. New,
 * UpdateItemWithNet and InitData pick an overload by argument count and types, and two methods
 * wrap a Lua function in a C# delegate so ItemPack can call back into Lua.
 */
using System;
using UnityEngine;
using System.Collections;
using LuaInterface;
using System.Collections.Generic;
using pomelo.item;

public class ItemPackWrap
{
	/// <summary>
	/// Cached Type that GetClassType pushes to Lua, so scripts can get the C# type without calling
	/// typeof.
	/// </summary>
	private static Type classType = typeof(ItemPack);

	/// <summary>
	/// Must run on a Lua state before any script uses ItemPack. The string in each entry is the
	/// name Lua sees, so the C# constructor is reached from Lua as ItemPack.New.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetCustomAttribute", SetCustomAttribute),
			new LuaMethod("RemoveCustomAttribute", RemoveCustomAttribute),
			new LuaMethod("ContainCustomAttribute", ContainCustomAttribute),
			new LuaMethod("GetCustomAttribute", GetCustomAttribute),
			new LuaMethod("ClearCustomAttribute", ClearCustomAttribute),
			new LuaMethod("UpdateItem", UpdateItem),
			new LuaMethod("UpdateItemWithNet", UpdateItemWithNet),
			new LuaMethod("FindItem", FindItem),
			new LuaMethod("FindItemDataAs", FindItemDataAs),
			new LuaMethod("AttachPack", AttachPack),
			new LuaMethod("DetachPack", DetachPack),
			new LuaMethod("UpdateFromPack", UpdateFromPack),
			new LuaMethod("GetTemplateItem", GetTemplateItem),
			new LuaMethod("GetTemplateItemCount", GetTemplateItemCount),
			new LuaMethod("GetItemAt", GetItemAt),
			new LuaMethod("IsExist", IsExist),
			new LuaMethod("GetItemsByTemplateID", GetItemsByTemplateID),
			new LuaMethod("MergerListTemplateItem", MergerListTemplateItem),
			new LuaMethod("MergerTemplateItem", MergerTemplateItem),
			new LuaMethod("InitData", InitData),
			new LuaMethod("Resize", Resize),
			new LuaMethod("TrimShowData", TrimShowData),
			new LuaMethod("AddFilter", AddFilter),
			new LuaMethod("IsContainFilter", IsContainFilter),
			new LuaMethod("RemoveFilter", RemoveFilter),
			new LuaMethod("RemoveFilterByHandle", RemoveFilterByHandle),
			new LuaMethod("RemoveAllFilter", RemoveAllFilter),
			new LuaMethod("ClearData", ClearData),
			new LuaMethod("New", _CreateItemPack),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries with a null setter are read-only from Lua. Only sAllItemPack, MaxLimitSize,
		// PackType and UnitDimond can be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("sAllItemPack", get_sAllItemPack, set_sAllItemPack),
			new LuaField("AllData", get_AllData, null),
			new LuaField("LimitSize", get_LimitSize, null),
			new LuaField("EmptyGrid", get_EmptyGrid, null),
			new LuaField("IsFull", get_IsFull, null),
			new LuaField("MaxLimitSize", get_MaxLimitSize, set_MaxLimitSize),
			new LuaField("ID", get_ID, null),
			new LuaField("PackType", get_PackType, set_PackType),
			new LuaField("UnitDimond", get_UnitDimond, set_UnitDimond),
		};

		LuaScriptMgr.RegisterLib(L, "ItemPack", typeof(ItemPack), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateItemPack(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			ItemPack obj = new ItemPack();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObject(L, 1, typeof(ItemPack));
			ItemPack ret = new ItemPack(obj);
			LuaScriptMgr.PushObject(L, ret);
			return 1;
		}
		// luaL_error raises a Lua error and does not return, so the return below exists only
		// because C# requires one.
		LuaDLL.luaL_error(L, "invalid arguments to method: ItemPack.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sAllItemPack(IntPtr L)
	{
		// A static member, so there is no instance to check. The current list reference is pushed,
		// whatever was last assigned through set_sAllItemPack.
		LuaScriptMgr.PushObject(L, ItemPack.sAllItemPack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllData(IntPtr L)
	{
		// Accessor pattern shared by every instance getter and setter below: slot 1 holds the
		// indexed value, and GetLuaObject yields the C# object behind it. The direct cast throws
		// InvalidCastException if that object is some other C# type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			// A null object gets one of two messages. A plain Lua table was indexed with a name it
			// lacks, so it reports an unknown member. Anything else, such as nil, reports indexing
			// a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name AllData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllData on a nil value");
			}
		}
		// Reached only with a non-null obj, because luaL_error does not return. The List or
		// collection object itself is pushed to Lua, not a Lua table copy.
		LuaScriptMgr.PushObject(L, obj.AllData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LimitSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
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
		// Read-only from Lua, like EmptyGrid, IsFull and ID below. Their values can change only
		// through ItemPack's own methods, such as Resize or InitData.
		LuaScriptMgr.Push(L, obj.LimitSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EmptyGrid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name EmptyGrid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EmptyGrid on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.EmptyGrid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsFull(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name IsFull");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFull on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.IsFull);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxLimitSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name MaxLimitSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxLimitSize on a nil value");
			}
		}
		// MaxLimitSize is readable here and writable through set_MaxLimitSize, unlike LimitSize,
		// which has no setter.
		LuaScriptMgr.Push(L, obj.MaxLimitSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name ID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PackType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name PackType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PackType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.PackType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnitDimond(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name UnitDimond");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnitDimond on a nil value");
			}
		}
		LuaScriptMgr.Push(L, obj.UnitDimond);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sAllItemPack(IntPtr L)
	{
		// In a property assignment the new value arrives in slot 3, after the table and the key.
		// This member is static, so the first two slots are ignored. Passing anything other than a
		// SortedList<int, WeakReference> makes the cast fail.
		ItemPack.sAllItemPack = (SortedList<int, WeakReference>)LuaScriptMgr.GetNetObject(L, 3, typeof(SortedList<int, WeakReference>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MaxLimitSize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name MaxLimitSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MaxLimitSize on a nil value");
			}
		}
		// GetNumber yields a double, and the int cast truncates toward zero, so 12.9 stores 12 and
		// -1.5 stores -1. PackType and UnitDimond below use the same conversion.
		obj.MaxLimitSize = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PackType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name PackType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PackType on a nil value");
			}
		}
		obj.PackType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnitDimond(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ItemPack obj = (ItemPack)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{				
				LuaDLL.luaL_error(L, "unknown member name UnitDimond");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UnitDimond on a nil value");
			}
		}
		obj.UnitDimond = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCustomAttribute(IntPtr L)
	{
		// Expects exactly self, key and value. The receiver comes from slot 1, so Lua must call
		// with colon syntax, pack:SetCustomAttribute(k, v), which places pack there. Every
		// instance method below relies on the same convention.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetCustomAttribute(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RemoveCustomAttribute(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The C# bool becomes a Lua boolean, so scripts can test it directly.
		bool o = obj.ContainCustomAttribute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetCustomAttribute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// Takes only the receiver, so the argument count is 1.
		obj.ClearCustomAttribute();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// Slot 2 is a number truncated to int and slot 3 must be a C# ItemData userdata, not a Lua
		// table.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData arg1 = (ItemData)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemData));
		obj.UpdateItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateItemWithNet(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The overloads are tested in this order, so an argument in slot 3 that passes the
		// LuaTable check never reaches the pomelo.item.Item branch.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ItemPack), typeof(int), typeof(LuaTable)))
		{
			ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
			// CheckTypes has already confirmed the types, so the raw lua_tonumber is enough here,
			// with the same truncation to int.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			LuaTable data = LuaScriptMgr.ToLuaTable(L, 3);
			obj.UpdateItemWithNet(arg0, data);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ItemPack), typeof(int), typeof(pomelo.item.Item)))
		{
			ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			// GetLuaObject returns the object behind the userdata, and the preceding type check
			// makes the cast to Item valid.
			pomelo.item.Item arg1 = (pomelo.item.Item)LuaScriptMgr.GetLuaObject(L, 3);
			obj.UpdateItemWithNet(arg0, arg1);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: ItemPack.UpdateItemWithNet");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Looks up by a string key from slot 2 and pushes the ItemData found, if any, back to Lua.
		ItemData o = obj.FindItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindItemDataAs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		Predicate<ItemData> arg0 = null;
		// Slot 2 can be either an existing C# Predicate<ItemData> passed through from Lua, or a
		// Lua function that must be wrapped.
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (Predicate<ItemData>)LuaScriptMgr.GetNetObject(L, 2, typeof(Predicate<ItemData>));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// The wrapper runs the Lua function each time ItemPack invokes the predicate.
			// BeginPCall records the stack top, the item is pushed as the single argument, PCall
			// runs with one argument, PopValues collects the results above the recorded top, and
			// EndPCall restores the stack. The first result is turned into a bool with
			// Convert.ChangeType, so a Lua true, or a number such as 1, counts as a match.
			arg0 = (ItemData param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				return (bool)Convert.ChangeType(objs[0], typeof(System.Boolean));
			};
		}

		ItemData o = obj.FindItemDataAs(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachPack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// The second pack comes from slot 2 as a C# ItemPack. DetachPack and UpdateFromPack below
		// read their argument the same way.
		ItemPack arg0 = (ItemPack)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack));
		obj.AttachPack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachPack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		ItemPack arg0 = (ItemPack)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack));
		obj.DetachPack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateFromPack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		ItemPack arg0 = (ItemPack)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack));
		obj.UpdateFromPack(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTemplateItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Takes a template key string and returns the pushed ItemData. GetTemplateItemCount next
		// uses the same key form but returns an int.
		ItemData o = obj.GetTemplateItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTemplateItemCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.GetTemplateItemCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// The position is truncated to int. Whether it counts from 0 or 1 is up to
		// ItemPack.GetItemAt.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData o = obj.GetItemAt(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsExist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		ItemData arg0 = (ItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemData));
		bool o = obj.IsExist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemsByTemplateID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The C# List is pushed as a userdata, so Lua scripts use its .NET members rather than Lua
		// table indexing.
		List<ItemData> o = obj.GetItemsByTemplateID(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MergerListTemplateItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// Needs a C# List<ItemData>, such as one returned by GetItemsByTemplateID. A Lua table
		// does not pass this conversion.
		List<ItemData> arg0 = (List<ItemData>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<ItemData>));
		ItemData o = obj.MergerListTemplateItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MergerTemplateItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		ItemData o = obj.MergerTemplateItem(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both overloads take three values, with an int in slot 3. A C# List<Grid> in slot 2 is
		// checked first, and a Lua table is accepted second. Any other combination reaches the
		// error below.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ItemPack), typeof(List<pomelo.item.Grid>), typeof(int)))
		{
			ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
			List<pomelo.item.Grid> arg0 = (List<pomelo.item.Grid>)LuaScriptMgr.GetLuaObject(L, 2);
			// Already type-checked, so the number is read directly and truncated to int.
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			obj.InitData(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(ItemPack), typeof(LuaTable), typeof(int)))
		{
			ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
			// ToLuaTable wraps the table in slot 2 so ItemPack can read its fields.
			LuaTable arg0 = LuaScriptMgr.ToLuaTable(L, 2);
			int arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			obj.InitData(arg0, arg1);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: ItemPack.InitData");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Resize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.Resize(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TrimShowData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// The filter must already be a C# FilterInfo object. AddFilter, IsContainFilter and
		// RemoveFilter below take the same argument.
		ItemPack.FilterInfo arg0 = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack.FilterInfo));
		obj.TrimShowData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFilter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		ItemPack.FilterInfo arg0 = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack.FilterInfo));
		obj.AddFilter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsContainFilter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		ItemPack.FilterInfo arg0 = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack.FilterInfo));
		bool o = obj.IsContainFilter(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveFilter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		ItemPack.FilterInfo arg0 = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack.FilterInfo));
		obj.RemoveFilter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveFilterByHandle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// As in FindItemDataAs, slot 2 may be an existing NotifyHandle delegate or a Lua function
		// to wrap.
		ItemPack.NotifyHandle arg0 = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (ItemPack.NotifyHandle)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack.NotifyHandle));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Each call builds a new wrapper around the Lua function. When invoked, it pushes the
			// pack, the status and the int, runs the function with three arguments, reads no
			// results and restores the stack with EndPCall.
			arg0 = (ItemPack param0, ItemPack.NotiFyStatus param1, int param2) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
		}

		obj.RemoveFilterByHandle(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAllFilter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// Takes only the receiver. It removes every filter at once, rather than one FilterInfo or
		// handle as the two methods above do.
		obj.RemoveAllFilter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ItemPack obj = (ItemPack)LuaScriptMgr.GetNetObjectSelf(L, 1, "ItemPack");
		// Takes only the receiver and passes the call straight to ItemPack.ClearData with no
		// return value.
		obj.ClearData();
		return 0;
	}
}
