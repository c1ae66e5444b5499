/*
 * Exposes SortedList<int, ItemData> to Lua scripts through LuaInterface. Register builds a table
 * of method callbacks and a table of property callbacks, then passes both to
 * LuaScriptMgr.RegisterLib under the Lua name "SortedListintItemData". Each callback takes its
 * arguments from the Lua stack of L, with the list itself at index 1 for instance members. It
 * calls the matching SortedList member, pushes any results and returns how many values it pushed.
 * Register must run before scripts can reach "New" or any member, and the only shared state is the
 * static classType.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class SortedListintItemDataWrap
{
	public SortedListintItemDataWrap()
	{
	}

	/// <summary>
	/// Type handed back to Lua by GetClassType; it is set once and never reassigned here.
	/// </summary>
	private static Type classType = typeof(SortedList<int, ItemData>);

	public static void Register(System.IntPtr L)
	{
		// The first string of each entry is the name Lua code calls, so "New" reaches the
		// constructor dispatcher rather than a method named New.
		LuaMethod[] array = new LuaMethod[]
		{
			new LuaMethod("get_Item", new LuaCSFunction(SortedListintItemDataWrap.get_Item)),
			new LuaMethod("set_Item", new LuaCSFunction(SortedListintItemDataWrap.set_Item)),
			new LuaMethod("Add", new LuaCSFunction(SortedListintItemDataWrap.Add)),
			new LuaMethod("ContainsKey", new LuaCSFunction(SortedListintItemDataWrap.ContainsKey)),
			new LuaMethod("GetEnumerator", new LuaCSFunction(SortedListintItemDataWrap.GetEnumerator)),
			new LuaMethod("Remove", new LuaCSFunction(SortedListintItemDataWrap.Remove)),
			new LuaMethod("Clear", new LuaCSFunction(SortedListintItemDataWrap.Clear)),
			new LuaMethod("RemoveAt", new LuaCSFunction(SortedListintItemDataWrap.RemoveAt)),
			new LuaMethod("IndexOfKey", new LuaCSFunction(SortedListintItemDataWrap.IndexOfKey)),
			new LuaMethod("IndexOfValue", new LuaCSFunction(SortedListintItemDataWrap.IndexOfValue)),
			new LuaMethod("ContainsValue", new LuaCSFunction(SortedListintItemDataWrap.ContainsValue)),
			new LuaMethod("TrimExcess", new LuaCSFunction(SortedListintItemDataWrap.TrimExcess)),
			new LuaMethod("TryGetValue", new LuaCSFunction(SortedListintItemDataWrap.TryGetValue)),
			new LuaMethod("New", new LuaCSFunction(SortedListintItemDataWrap._CreateSortedListintItemData)),
			new LuaMethod("GetClassType", new LuaCSFunction(SortedListintItemDataWrap.GetClassType))
		};
		// Each entry pairs a getter with a setter, and a null setter leaves the property read-only
		// from Lua; Capacity is the only writable one.
		LuaField[] array2 = new LuaField[]
		{
			new LuaField("Count", new LuaCSFunction(SortedListintItemDataWrap.get_Count), null),
			new LuaField("Capacity", new LuaCSFunction(SortedListintItemDataWrap.get_Capacity), new LuaCSFunction(SortedListintItemDataWrap.set_Capacity)),
			new LuaField("Keys", new LuaCSFunction(SortedListintItemDataWrap.get_Keys), null),
			new LuaField("Values", new LuaCSFunction(SortedListintItemDataWrap.get_Values), null),
			new LuaField("Comparer", new LuaCSFunction(SortedListintItemDataWrap.get_Comparer), null)
		};
		// Binds both tables to the SortedList<int, ItemData> type under the given Lua name,
		// passing typeof(object) as the final type argument.
		LuaScriptMgr.RegisterLib(L, "SortedListintItemData", typeof(SortedList<int, ItemData>), array, array2, typeof(object));
	}

	/// <summary>
	/// Marks the method as a callback that native Lua code invokes, like every other callback
	/// registered above.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateSortedListintItemData(IntPtr L)
	{
		// The number of Lua arguments picks the constructor overload. With one argument the checks
		// run in order: comparer, then dictionary, then number. For example, New(16) misses the
		// first two checks and builds an empty list with capacity 16, while New() takes the
		// default comparer and capacity.
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			SortedList<int, ItemData> obj = new SortedList<int, ItemData>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		if (num == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IComparer<int>)))
		{
			IComparer<int> comparer = (IComparer<int>)LuaScriptMgr.GetNetObject(L, 1, typeof(IComparer<int>));
			SortedList<int, ItemData> obj2 = new SortedList<int, ItemData>(comparer);
			LuaScriptMgr.PushObject(L, obj2);
			return 1;
		}
		if (num == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, ItemData>)))
		{
			IDictionary<int, ItemData> dictionary = (IDictionary<int, ItemData>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, ItemData>));
			SortedList<int, ItemData> obj3 = new SortedList<int, ItemData>(dictionary);
			LuaScriptMgr.PushObject(L, obj3);
			return 1;
		}
		if (num == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(int)))
		{
			int num2 = (int)LuaScriptMgr.GetNumber(L, 1);
			SortedList<int, ItemData> obj4 = new SortedList<int, ItemData>(num2);
			LuaScriptMgr.PushObject(L, obj4);
			return 1;
		}
		// Two arguments: either a dictionary whose entries are copied and sorted with the given
		// comparer, or an initial capacity plus a comparer.
		if (num == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(IDictionary<int, ItemData>), typeof(IComparer<int>)))
		{
			IDictionary<int, ItemData> dictionary2 = (IDictionary<int, ItemData>)LuaScriptMgr.GetNetObject(L, 1, typeof(IDictionary<int, ItemData>));
			IComparer<int> comparer2 = (IComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IComparer<int>));
			SortedList<int, ItemData> obj5 = new SortedList<int, ItemData>(dictionary2, comparer2);
			LuaScriptMgr.PushObject(L, obj5);
			return 1;
		}
		if (num == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(int), typeof(IComparer<int>)))
		{
			int num3 = (int)LuaScriptMgr.GetNumber(L, 1);
			IComparer<int> comparer3 = (IComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(IComparer<int>));
			SortedList<int, ItemData> obj6 = new SortedList<int, ItemData>(num3, comparer3);
			LuaScriptMgr.PushObject(L, obj6);
			return 1;
		}
		// Reached for any other argument count or for types matching no overload; nothing is
		// pushed, so the result count is 0 if control comes back here.
		LuaDLL.luaL_error(L, "invalid arguments to method: SortedList<int,ItemData>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself, not an instance, so scripts can compare or reflect on the
		// wrapped type.
		LuaScriptMgr.Push(L, SortedListintItemDataWrap.classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Count(IntPtr L)
	{
		// Property getters fetch the target through GetLuaObject instead of GetNetObjectSelf. When
		// it is null, the error text depends on what sits at index 1: a Lua table gets "unknown
		// member name", and anything else is reported as indexing a nil value.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)luaObject;
		if (sortedList == null)
		{
			LuaTypes result_type = LuaDLL.lua_type(L, 1);
			if (result_type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}
		// Count is the number of stored pairs, which can be lower than Capacity.
		LuaScriptMgr.Push(L, sortedList.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Capacity(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)luaObject;
		if (sortedList == null)
		{
			LuaTypes result_type = LuaDLL.lua_type(L, 1);
			if (result_type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}
		// Capacity is the size of the internal arrays, which is at least Count.
		LuaScriptMgr.Push(L, sortedList.Capacity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Keys(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)luaObject;
		if (sortedList == null)
		{
			LuaTypes result_type = LuaDLL.lua_type(L, 1);
			if (result_type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Keys");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Keys on a nil value");
			}
		}
		// SortedList.Keys is a live view in ascending key order, so later changes to the list show
		// through the pushed object.
		LuaScriptMgr.PushObject(L, sortedList.Keys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Values(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)luaObject;
		if (sortedList == null)
		{
			LuaTypes result_type = LuaDLL.lua_type(L, 1);
			if (result_type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Values");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Values on a nil value");
			}
		}
		// Values is likewise a live view, ordered by key rather than by value.
		LuaScriptMgr.PushObject(L, sortedList.Values);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Comparer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)luaObject;
		if (sortedList == null)
		{
			LuaTypes result_type = LuaDLL.lua_type(L, 1);
			if (result_type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Comparer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Comparer on a nil value");
			}
		}
		// When no comparer was given at construction, this is the default integer comparer.
		LuaScriptMgr.PushObject(L, sortedList.Comparer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Capacity(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)luaObject;
		if (sortedList == null)
		{
			LuaTypes result_type = LuaDLL.lua_type(L, 1);
			if (result_type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}
		// The new value is read from stack index 3, not 2. SortedList throws if the capacity is
		// set below the current Count.
		sortedList.Capacity = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Item(IntPtr L)
	{
		// Expects exactly the list and a key. The indexer throws KeyNotFoundException for a
		// missing key, so TryGetValue is the non-throwing path.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int num = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData obj = sortedList[num];
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int num = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData value = (ItemData)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemData));
		// Assigning through the indexer replaces the value of an existing key or inserts a new
		// pair, whereas Add rejects a key that is already present.
		sortedList[num] = value;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData value = (ItemData)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemData));
		// Throws ArgumentException if the key already exists, and the insert keeps the keys
		// sorted.
		sortedList.Add(key, value);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ContainsKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		bool value = sortedList.ContainsKey(key);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		// The generic enumerator is pushed as a non-generic IEnumerator, so each element Lua sees
		// is a boxed KeyValuePair<int, ItemData>. Changing the list while iterating makes the next
		// MoveNext throw.
		IEnumerator<KeyValuePair<int, ItemData>> enumerator = sortedList.GetEnumerator();
		LuaScriptMgr.Push(L, (System.Collections.IEnumerator)enumerator);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		// Pushes false instead of raising an error when the key is absent.
		bool value = sortedList.Remove(key);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		sortedList.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		// The index is a zero-based position in key order, not a key. For example, with keys 5 and
		// 9, RemoveAt(1) removes key 9, and an index of 2 or more throws.
		sortedList.RemoveAt(index);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IndexOfKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		// A binary search over the sorted keys; it pushes -1 when the key is absent.
		int value = sortedList.IndexOfKey(key);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IndexOfValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		ItemData value2 = (ItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemData));
		// A linear scan that compares values with the default equality comparer for ItemData; it
		// pushes the position of the first match or -1.
		int value = sortedList.IndexOfValue(value2);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ContainsValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		ItemData value2 = (ItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemData));
		// Also a linear scan, so its cost grows with Count, unlike ContainsKey.
		bool value = sortedList.ContainsValue(value2);
		LuaScriptMgr.Push(L, value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TrimExcess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		// Sets the capacity to Count when the unused space exceeds about ten percent, and
		// otherwise leaves it unchanged.
		sortedList.TrimExcess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TryGetValue(IntPtr L)
	{
		// Pushes two results: the found flag first, then the item. The item is the default for
		// ItemData, which is null for a reference type, when the key is missing. Only the key at
		// index 2 is read from the arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SortedList<int, ItemData> sortedList = (SortedList<int, ItemData>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,ItemData>");
		int key = (int)LuaScriptMgr.GetNumber(L, 2);
		ItemData value2;
		bool value = sortedList.TryGetValue(key, out value2);
		LuaScriptMgr.Push(L, value);
		LuaScriptMgr.PushObject(L, value2);
		return 2;
	}
}
