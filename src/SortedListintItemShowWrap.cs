/*
 * Exposes a sorted list with int keys and HZItemShow values to Lua scripts under the global name
 * SortedListintItemShow. Register builds a table of method callbacks and a table of property
 * accessors, then hands both to LuaScriptMgr.RegisterLib; this must run before any script can call
 * New or the other members. Each callback reads its arguments from the Lua stack, with the
 * receiver in slot 1 for instance members. It then calls the matching SortedList member and
 * returns how many results it pushed back onto the stack.
 */
using System;
using LuaInterface;

public class SortedListintItemShowWrap
{
	public SortedListintItemShowWrap() {}
	/// <summary>
	/// Closed generic type handed back by GetClassType; it is the same type passed to RegisterLib
	/// below.
	/// </summary>
	static Type classType = typeof(System.Collections.Generic.SortedList<int, HZItemShow>);

	public static void Register(System.IntPtr L)
	{
		// Method names as scripts see them; get_Item and set_Item carry the indexer, and New maps
		// to the constructor dispatcher.
		LuaMethod[] funcs =
		{
			new LuaMethod("get_Item", get_Item),
			new LuaMethod("set_Item", set_Item),
			new LuaMethod("Add", Add),
			new LuaMethod("ContainsKey", ContainsKey),
			new LuaMethod("GetEnumerator", GetEnumerator),
			new LuaMethod("Remove", Remove),
			new LuaMethod("Clear", Clear),
			new LuaMethod("RemoveAt", RemoveAt),
			new LuaMethod("IndexOfKey", IndexOfKey),
			new LuaMethod("IndexOfValue", IndexOfValue),
			new LuaMethod("ContainsValue", ContainsValue),
			new LuaMethod("TrimExcess", TrimExcess),
			new LuaMethod("TryGetValue", TryGetValue),
			new LuaMethod("New", _CreateSortedListintItemShow),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Only Capacity is given a setter; the other properties pass null and have getters only.
		LuaField[] fields =
		{
			new LuaField("Count", get_Count, null),
			new LuaField("Capacity", get_Capacity, set_Capacity),
			new LuaField("Keys", get_Keys, null),
			new LuaField("Values", get_Values, null),
			new LuaField("Comparer", get_Comparer, null),
		};

		// System.Object is registered as the base type of this wrapper.
		LuaScriptMgr.RegisterLib(L, "SortedListintItemShow", typeof(System.Collections.Generic.SortedList<int, HZItemShow>), funcs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSortedListintItemShow(IntPtr L)
	{
		// lua_gettop gives the number of arguments on the stack; that count and the runtime type
		// checks below choose which SortedList constructor runs.
		int count = LuaDLL.lua_gettop(L);

		// No arguments gives an empty list that uses the default ascending int ordering.
		if (count == 0)
		{
			System.Collections.Generic.SortedList<int, HZItemShow> obj = new System.Collections.Generic.SortedList<int, HZItemShow>();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IComparer<int>)))
		{
			// A single argument is tested as a comparer first, then as a dictionary, then as an
			// int, and the first type check that passes decides the constructor, so this order
			// matters.
			System.Collections.Generic.IComparer<int> arg0 = (System.Collections.Generic.IComparer<int>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IComparer<int>));
			System.Collections.Generic.SortedList<int, HZItemShow> obj = new System.Collections.Generic.SortedList<int, HZItemShow>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IDictionary<int, HZItemShow>)))
		{
			// The dictionary's entries are copied into the new list and sorted by key.
			System.Collections.Generic.IDictionary<int, HZItemShow> arg0 = (System.Collections.Generic.IDictionary<int, HZItemShow>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IDictionary<int, HZItemShow>));
			System.Collections.Generic.SortedList<int, HZItemShow> obj = new System.Collections.Generic.SortedList<int, HZItemShow>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32)))
		{
			// An int only sets the initial capacity, so New(16) gives an empty list whose Capacity
			// is 16; a negative value makes the constructor throw.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.SortedList<int, HZItemShow> obj = new System.Collections.Generic.SortedList<int, HZItemShow>(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Collections.Generic.IDictionary<int, HZItemShow>), typeof(System.Collections.Generic.IComparer<int>)))
		{
			// Dictionary plus comparer: the copied entries are ordered by the supplied comparer
			// instead of the default one.
			System.Collections.Generic.IDictionary<int, HZItemShow> arg0 = (System.Collections.Generic.IDictionary<int, HZItemShow>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.IDictionary<int, HZItemShow>));
			System.Collections.Generic.IComparer<int> arg1 = (System.Collections.Generic.IComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IComparer<int>));
			System.Collections.Generic.SortedList<int, HZItemShow> obj = new System.Collections.Generic.SortedList<int, HZItemShow>(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.Int32), typeof(System.Collections.Generic.IComparer<int>)))
		{
			// Capacity plus comparer gives an empty, preallocated list ordered by the comparer.
			System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.IComparer<int> arg1 = (System.Collections.Generic.IComparer<int>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.IComparer<int>));
			System.Collections.Generic.SortedList<int, HZItemShow> obj = new System.Collections.Generic.SortedList<int, HZItemShow>(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Reached for any other argument count or types, for example three arguments or a single
		// string; the error is raised into the calling Lua script.
		LuaDLL.luaL_error(L, "invalid arguments to method: SortedList<int,HZItemShow>.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Reads no argument; it only pushes the cached Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		// Every property getter and the Capacity setter follow this pattern: take the object in
		// slot 1 and cast it. When it is null, they report an unknown member if slot 1 is a table
		// and an index on nil otherwise.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		// Count is the number of key/value pairs currently stored, not the capacity.
		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Capacity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}

		// Capacity is the size of the internal arrays and is never below Count.
		LuaScriptMgr.Push(L, obj.Capacity);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Keys(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Keys");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Keys on a nil value");
			}
		}

		// Keys is a live view, not a copy, so later changes to the list show through it in sorted
		// key order.
		LuaScriptMgr.PushObject(L, obj.Keys);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Values(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Values");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Values on a nil value");
			}
		}

		// Values is likewise a live view, ordered by the keys the values belong to.
		LuaScriptMgr.PushObject(L, obj.Values);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Comparer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Comparer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Comparer on a nil value");
			}
		}

		// Returns the comparer chosen at construction, which is the default int comparer when none
		// was given.
		LuaScriptMgr.PushObject(L, obj.Comparer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Capacity(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Capacity");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Capacity on a nil value");
			}
		}

		// The new value is read from slot 3, not slot 2. A value below Count throws
		// ArgumentOutOfRangeException: with 5 entries, setting 3 fails, while setting 5 shrinks
		// the arrays to fit.
		obj.Capacity = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The instance methods from here on take the list in slot 1 and their arguments from slot
		// 2 onward; CheckArgsCount counts the receiver as well, so get_Item expects exactly 2.
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// The indexer throws KeyNotFoundException for an absent key; ContainsKey or TryGetValue
		// check first without throwing.
		HZItemShow o = obj[arg0];
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		HZItemShow arg1 = (HZItemShow)LuaScriptMgr.GetNetObject(L, 3, typeof(HZItemShow));
		// Assignment adds the key when it is absent and replaces the value when it is present,
		// unlike Add.
		obj[arg0] = arg1;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		HZItemShow arg1 = (HZItemShow)LuaScriptMgr.GetNetObject(L, 3, typeof(HZItemShow));
		// Add throws ArgumentException for a key already present. With keys 1 and 5 stored, Add(3,
		// x) inserts at index 1 and shifts the later entry up.
		obj.Add(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		System.Boolean o = obj.ContainsKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnumerator(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		// The enumerator yields KeyValuePair entries in key order; changing the list while it is
		// in use makes its next MoveNext throw InvalidOperationException.
		System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<int, HZItemShow>> o = obj.GetEnumerator();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Pushes true when the key was found and removed, and false when it was absent; an absent
		// key is not an error.
		System.Boolean o = obj.Remove(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		// Empties the list but leaves Capacity unchanged.
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Takes a position in sorted order, from 0 to Count - 1, not a key, and anything outside
		// that range throws. With keys 2, 4 and 9, RemoveAt(1) removes key 4.
		obj.RemoveAt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IndexOfKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		// Returns the zero-based position of the key in sorted order, or -1 if it is missing; with
		// keys 2, 4 and 9, IndexOfKey(9) is 2.
		System.Int32 o = obj.IndexOfKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IndexOfValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		HZItemShow arg0 = (HZItemShow)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow));
		// Values are searched linearly with default equality; the first matching position is
		// returned, or -1.
		System.Int32 o = obj.IndexOfValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		HZItemShow arg0 = (HZItemShow)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow));
		// The same linear search as IndexOfValue, reduced to a boolean.
		System.Boolean o = obj.ContainsValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TrimExcess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		// Shrinks Capacity to Count only when the list fills less than 90 percent of its capacity;
		// otherwise nothing changes.
		obj.TrimExcess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGetValue(IntPtr L)
	{
		// Three slots are required: the list, the key and a placeholder for the out parameter,
		// whose value is never read.
		LuaScriptMgr.CheckArgsCount(L, 3);
		System.Collections.Generic.SortedList<int, HZItemShow> obj = (System.Collections.Generic.SortedList<int, HZItemShow>)LuaScriptMgr.GetNetObjectSelf(L, 1, "SortedList<int,HZItemShow>");
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
		HZItemShow arg1 = null;
		System.Boolean o = obj.TryGetValue(arg0, out arg1);
		LuaScriptMgr.Push(L, o);
		// Two results go back: the found flag first, then the value, which is null when the key is
		// absent.
		LuaScriptMgr.PushObject(L, arg1);
		return 2;
	}
}
