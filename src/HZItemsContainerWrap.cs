/*
 * Exposes the HZItemsContainer type to Lua scripts through LuaInterface. Register builds one table
 * of method callbacks and one table of field accessors and hands both to LuaScriptMgr.RegisterLib
 * under the Lua name "HZItemsContainer". Each callback reads its arguments from the Lua stack L,
 * converts them to .NET values, calls the matching HZItemsContainer member, pushes any result and
 * returns how many values it pushed. Instance accessors find the container at stack index 1, and
 * setters read the new value at index 3. Wherever a HZItemsContainer.CallBackDelegate is expected,
 * a Lua function is accepted and wrapped in a closure that calls it back with the delegate's two
 * arguments.
 */
using LuaInterface;
using System;
public class HZItemsContainerWrap
{
	public HZItemsContainerWrap() {}

	/// <summary>
	/// Cached once so that GetClassType can push the Type without calling typeof on every request.
	/// </summary>
	static Type classType = typeof(HZItemsContainer);

	/// <summary>
	/// Must run against a Lua state before any script refers to HZItemsContainer. The string in
	/// each entry is the only name Lua sees, so changing a string changes the script-facing API
	/// even when the C# member keeps its name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each entry pairs a Lua-visible name with its callback. The strings are matched exactly,
		// so Lua must use these spellings (for example ContainInitHanle and CreateItemshow). "New"
		// is routed to the constructor wrapper rather than to a member of the same name.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AddItemShowInitHandle", AddItemShowInitHandle),
			new LuaMethod("ContainInitHanle", ContainInitHanle),
			new LuaMethod("RemoveItemShowInit", RemoveItemShowInit),
			new LuaMethod("EnableItemShowInit", EnableItemShowInit),
			new LuaMethod("ForEachAllItemShow", ForEachAllItemShow),
			new LuaMethod("OpenSelectMode", OpenSelectMode),
			new LuaMethod("CloseSelectMode", CloseSelectMode),
			new LuaMethod("ClearAllSelect", ClearAllSelect),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("RegisterNotifyAction", RegisterNotifyAction),
			new LuaMethod("UnregisterNotifyAction", UnregisterNotifyAction),
			new LuaMethod("ClearNotifyAction", ClearNotifyAction),
			new LuaMethod("GetItemShowAt", GetItemShowAt),
			new LuaMethod("FindItemShow", FindItemShow),
			new LuaMethod("FindFirstDataItemShow", FindFirstDataItemShow),
			new LuaMethod("GetIndex", GetIndex),
			new LuaMethod("SetSelectItem", SetSelectItem),
			new LuaMethod("AddNode", AddNode),
			new LuaMethod("SetItemShowParent", SetItemShowParent),
			new LuaMethod("CreateItemshow", CreateItemshow),
			new LuaMethod("ClearAllItemShow", ClearAllItemShow),
			new LuaMethod("Notify", Notify),
			new LuaMethod("New", _CreateHZItemsContainer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes the field read-only from Lua: AllItemShow, SelectPack, InSelectMode
		// and ShowCount can be read but not assigned. CacheParent is static on HZItemsContainer,
		// so its accessors ignore whichever object the script indexes.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("CacheParent", get_CacheParent, set_CacheParent),
			new LuaField("AllItemShow", get_AllItemShow, null),
			new LuaField("OnItemClik", get_OnItemClik, set_OnItemClik),
			new LuaField("DontUpdate", get_DontUpdate, set_DontUpdate),
			new LuaField("ItemPack", get_ItemPack, set_ItemPack),
			new LuaField("Filter", get_Filter, set_Filter),
			new LuaField("IsShowLockUnlock", get_IsShowLockUnlock, set_IsShowLockUnlock),
			new LuaField("IsShowAnim", get_IsShowAnim, set_IsShowAnim),
			new LuaField("IsShowEquipBag", get_IsShowEquipBag, set_IsShowEquipBag),
			new LuaField("IsShowNew", get_IsShowNew, set_IsShowNew),
			new LuaField("IsShowStrengthenLv", get_IsShowStrengthenLv, set_IsShowStrengthenLv),
			new LuaField("LockEmptyItem", get_LockEmptyItem, set_LockEmptyItem),
			new LuaField("SelectPack", get_SelectPack, null),
			new LuaField("InSelectMode", get_InSelectMode, null),
			new LuaField("ShowCount", get_ShowCount, null),
			new LuaField("CellSize", get_CellSize, set_CellSize),
		};

		// System.Object is registered as the base type, so lookups that miss here resolve only
		// against that type's members.
		LuaScriptMgr.RegisterLib(L, "HZItemsContainer", typeof(HZItemsContainer), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHZItemsContainer(IntPtr L)
	{
		// The stack height is the number of arguments the script passed to HZItemsContainer.New.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is exposed. New() with zero arguments succeeds, while
		// New(x) with any argument goes to the error branch.
		if (count == 0)
		{
			HZItemsContainer obj = new HZItemsContainer();
			// PushObject places the new container on the stack as userdata, and returning 1 tells
			// Lua there is one result.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error in the calling script. The return after it exists only
			// so every C# path yields a value.
			LuaDLL.luaL_error(L, "invalid arguments to method: HZItemsContainer.New");
		}

		return 0;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Lets scripts get the System.Type for HZItemsContainer, for example to pass into
        // CheckTypes-style comparisons on the Lua side.
        LuaScriptMgr.Push(L, classType);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CacheParent(IntPtr L)
	{
		// Reads the static field directly and touches no stack argument, so the call works even
		// when the indexed object is nil.
		LuaScriptMgr.Push(L, HZItemsContainer.CacheParent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllItemShow(IntPtr L)
	{
		// This is the pattern every instance accessor below repeats. The indexed object is at
		// index 1, and a null after the cast means no usable container was supplied.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			// The Lua type picks the message. A table at index 1 means the script indexed a plain
			// Lua table with a key it does not have, while anything else, usually nil, is reported
			// as indexing a nil value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllItemShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllItemShow on a nil value");
			}
		}

		// The collection is pushed by reference with PushObject, so Lua receives the container's
		// own collection object and no snapshot of its items.
		LuaScriptMgr.PushObject(L, arg0.AllItemShow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnItemClik(IntPtr L)
	{
		// Same null check as AllItemShow, for the click callback.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnItemClik");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnItemClik on a nil value");
			}
		}

		// The stored delegate is pushed as it is. A callback that was assigned from a Lua function
		// comes back as the C# wrapper closure built in set_OnItemClik, not as the original Lua
		// function.
		LuaScriptMgr.Push(L, arg0.OnItemClik);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DontUpdate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DontUpdate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DontUpdate on a nil value");
			}
		}

		// The bool is pushed with Push, so Lua receives a native boolean.
		LuaScriptMgr.Push(L, arg0.DontUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ItemPack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemPack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemPack on a nil value");
			}
		}

		// ItemPack is a reference type pushed with PushObject, so scripts share the same instance
		// the container holds.
		LuaScriptMgr.PushObject(L, arg0.ItemPack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Filter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Filter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Filter on a nil value");
			}
		}

		// Returns the FilterInfo currently assigned to the container; set_Filter replaces it with
		// whatever the script supplies.
		LuaScriptMgr.PushObject(L, arg0.Filter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowLockUnlock(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowLockUnlock");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowLockUnlock on a nil value");
			}
		}

		// Each IsShow flag and LockEmptyItem getter below pushes a plain boolean with Push, just
		// like DontUpdate.
		LuaScriptMgr.Push(L, arg0.IsShowLockUnlock);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowAnim(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowAnim");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowAnim on a nil value");
			}
		}

		// Reads the IsShowAnim flag of the instance at index 1.
		LuaScriptMgr.Push(L, arg0.IsShowAnim);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowEquipBag(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowEquipBag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowEquipBag on a nil value");
			}
		}

		// Reads the IsShowEquipBag flag of the instance at index 1.
		LuaScriptMgr.Push(L, arg0.IsShowEquipBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowNew(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowNew on a nil value");
			}
		}

		// Reads the IsShowNew flag of the instance at index 1.
		LuaScriptMgr.Push(L, arg0.IsShowNew);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowStrengthenLv(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowStrengthenLv");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowStrengthenLv on a nil value");
			}
		}

		// Reads the IsShowStrengthenLv flag of the instance at index 1.
		LuaScriptMgr.Push(L, arg0.IsShowStrengthenLv);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LockEmptyItem(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockEmptyItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockEmptyItem on a nil value");
			}
		}

		// Reads the LockEmptyItem flag of the instance at index 1.
		LuaScriptMgr.Push(L, arg0.LockEmptyItem);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SelectPack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SelectPack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SelectPack on a nil value");
			}
		}

		// Read-only from Lua because its field entry has no setter. The object is pushed by
		// reference, so scripts see its later contents.
		LuaScriptMgr.PushObject(L, arg0.SelectPack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_InSelectMode(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name InSelectMode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index InSelectMode on a nil value");
			}
		}

		// Read-only from Lua. It reports the container's current selection state, which
		// OpenSelectMode and CloseSelectMode change.
		LuaScriptMgr.Push(L, arg0.InSelectMode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowCount(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowCount on a nil value");
			}
		}

		// Read-only from Lua. The value is pushed with Push as a native Lua value.
		LuaScriptMgr.Push(L, arg0.ShowCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CellSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CellSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CellSize on a nil value");
			}
		}

		// The vector is pushed with Push, converting the container's CellSize into a Lua-side
		// value.
		LuaScriptMgr.Push(L, arg0.CellSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CacheParent(IntPtr L)
	{
		// The value is read from index 3 because an assignment arrives as target, key and value.
		// GetUnityObject converts it to a Transform for the static CacheParent field.
		HZItemsContainer.CacheParent = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnItemClik(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name OnItemClik");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index OnItemClik on a nil value");
			}
		}

		// The value's Lua type decides how it is converted: a Lua function is wrapped, and
		// anything else goes through GetNetObject as a CallBackDelegate.
		LuaTypes funcType1 = LuaDLL.lua_type(L, 3);

		if (funcType1 != LuaTypes.LUA_TFUNCTION)
		{
			 // This branch handles a .NET delegate already wrapped as userdata, or nil to clear
			 // the callback.
			 arg0.OnItemClik = (HZItemsContainer.CallBackDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(HZItemsContainer.CallBackDelegate));
		}
		else
		{
			// Uses ToLuaFunction, whereas the method wrappers below use GetLuaFunction. Both yield
			// a LuaFunction reference held by the closure.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The closure captures func and L, so each later click calls back into this same Lua
			// state. BeginPCall records the stack top, both arguments are pushed as objects, PCall
			// runs the function with 2 arguments, and EndPCall restores the stack to the recorded
			// top.
			arg0.OnItemClik = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
			LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DontUpdate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name DontUpdate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index DontUpdate on a nil value");
			}
		}

		// GetBoolean reads the assigned value at index 3. Every flag setter below follows this
		// form.
		arg0.DontUpdate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ItemPack(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemPack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemPack on a nil value");
			}
		}

		// The value is converted from index 3 through GetNetObject and cast to ItemPack before it
		// is stored.
		arg0.ItemPack = (ItemPack)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemPack));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Filter(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Filter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Filter on a nil value");
			}
		}

		// Stores a FilterInfo nested in ItemPack, converted the same way as ItemPack.
		arg0.Filter = (ItemPack.FilterInfo)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemPack.FilterInfo));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowLockUnlock(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowLockUnlock");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowLockUnlock on a nil value");
			}
		}

		// Writes the IsShowLockUnlock flag from the value at index 3.
		arg0.IsShowLockUnlock = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowAnim(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowAnim");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowAnim on a nil value");
			}
		}

		// Writes the IsShowAnim flag from the value at index 3.
		arg0.IsShowAnim = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowEquipBag(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowEquipBag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowEquipBag on a nil value");
			}
		}

		// Writes the IsShowEquipBag flag from the value at index 3.
		arg0.IsShowEquipBag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowNew(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowNew on a nil value");
			}
		}

		// Writes the IsShowNew flag from the value at index 3.
		arg0.IsShowNew = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowStrengthenLv(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowStrengthenLv");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowStrengthenLv on a nil value");
			}
		}

		// Writes the IsShowStrengthenLv flag from the value at index 3.
		arg0.IsShowStrengthenLv = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LockEmptyItem(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LockEmptyItem");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LockEmptyItem on a nil value");
			}
		}

		// Writes the LockEmptyItem flag from the value at index 3.
		arg0.LockEmptyItem = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CellSize(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemsContainer arg0 = (HZItemsContainer)obj;

		if (arg0 == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CellSize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CellSize on a nil value");
			}
		}

		// GetVector2 converts the value at index 3 into the container's CellSize.
		arg0.CellSize = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddItemShowInitHandle(IntPtr L)
	{
		// Method wrappers count self as an argument, so 3 means the container, a string key and a
		// callback. A call with any other count is rejected by CheckArgsCount before conversion.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf fetches the container at index 1. The type name is passed so that a
		// wrong self value is reported under HZItemsContainer.
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		HZItemsContainer.CallBackDelegate arg1 = null;
		// The callback may be a Lua function or a .NET delegate. Only a real Lua function goes
		// down the wrapping branch.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (HZItemsContainer.CallBackDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(HZItemsContainer.CallBackDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Same wrapper shape as set_OnItemClik: two objects pushed, PCall with 2 arguments,
			// then the stack restored. The handler registered under arg0 therefore calls the Lua
			// function for as long as the container keeps it.
			arg1 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
			LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.AddItemShowInitHandle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainInitHanle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Checks for a handler under the same string key used by AddItemShowInitHandle, and pushes
		// the bool result.
		bool o = obj.ContainInitHanle(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveItemShowInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Removes by the same string key that AddItemShowInitHandle registered under.
		obj.RemoveItemShowInit(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableItemShowInit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// Turns the handler registered under the key on or off according to the boolean at index
		// 3.
		obj.EnableItemShowInit(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForEachAllItemShow(IntPtr L)
	{
		// Here the callback is at index 2 because the only argument besides self is the delegate.
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		HZItemsContainer.CallBackDelegate arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			arg0 = (HZItemsContainer.CallBackDelegate)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemsContainer.CallBackDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			arg0 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
			LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		// The wrapped callback is passed to the container, which decides when and how often it is
		// invoked.
		obj.ForEachAllItemShow(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenSelectMode(IntPtr L)
	{
		// Five arguments in order: self, two booleans, another HZItemsContainer at index 4 and a
		// callback at index 5. They are passed through in the same order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The container at index 4 is converted with GetNetObject, unlike self, which uses
		// GetNetObjectSelf.
		HZItemsContainer arg2 = (HZItemsContainer)LuaScriptMgr.GetNetObject(L, 4, typeof(HZItemsContainer));
		HZItemsContainer.CallBackDelegate arg3 = null;
		LuaTypes funcType5 = LuaDLL.lua_type(L, 5);

		if (funcType5 != LuaTypes.LUA_TFUNCTION)
		{
			arg3 = (HZItemsContainer.CallBackDelegate)LuaScriptMgr.GetNetObject(L, 5, typeof(HZItemsContainer.CallBackDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 5);
			arg3 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
			LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.OpenSelectMode(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseSelectMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Takes only self. InSelectMode afterwards reflects whatever state the container sets.
		obj.CloseSelectMode();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllSelect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Takes only self and delegates entirely to the container.
		obj.ClearAllSelect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Takes only self. The Lua-side userdata still refers to the same object after the call.
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterNotifyAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// The status at index 2 is converted with GetNetObject and cast to ItemPack.NotiFyStatus.
		// It is the key that UnregisterNotifyAction later uses to remove the callback.
		ItemPack.NotiFyStatus arg0 = (ItemPack.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack.NotiFyStatus));
		HZItemsContainer.CallBackDelegate arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			arg1 = (HZItemsContainer.CallBackDelegate)LuaScriptMgr.GetNetObject(L, 3, typeof(HZItemsContainer.CallBackDelegate));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Wrapped like the other callbacks, so the container can invoke the Lua function with
			// two arguments whenever it dispatches that status.
			arg1 = (param0, param1) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
			LuaScriptMgr.PushObject(L, param1);
				func.PCall(top, 2);
				func.EndPCall(top);
			};
		}

		obj.RegisterNotifyAction(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnregisterNotifyAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Uses the same NotiFyStatus conversion as RegisterNotifyAction, so the value must match
		// the one registered.
		ItemPack.NotiFyStatus arg0 = (ItemPack.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack.NotiFyStatus));
		obj.UnregisterNotifyAction(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearNotifyAction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Takes only self and delegates to the container's ClearNotifyAction.
		obj.ClearNotifyAction();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemShowAt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Lua numbers are cast to int, which truncates toward zero: 2.7 selects index 2 and -0.5
		// becomes 0.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		HZItemShow o = obj.GetItemShowAt(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindItemShow(IntPtr L)
	{
		// FindItemShow has two overloads, so the wrapper dispatches by hand on the argument count
		// and the types.
		int count = LuaDLL.lua_gettop(L);

		// CheckTypes starts at index 1 and matches self plus one argument. The ItemData overload
		// is tried first, and the string overload only when that check fails.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HZItemsContainer), typeof(ItemData)))
		{
			HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
			// GetLuaObject returns the raw object at index 2, and the earlier CheckTypes call is
			// what makes the cast to ItemData expected to hold.
			ItemData arg0 = (ItemData)LuaScriptMgr.GetLuaObject(L, 2);
			HZItemShow o = obj.FindItemShow(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(HZItemsContainer), typeof(string)))
		{
			HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
			// GetString reads index 2 as the lookup key for the string overload.
			string arg0 = LuaScriptMgr.GetString(L, 2);
			HZItemShow o = obj.FindItemShow(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Reached for any count other than 2 or a second argument that is neither ItemData nor
			// a string.
			LuaDLL.luaL_error(L, "invalid arguments to method: HZItemsContainer.FindItemShow");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindFirstDataItemShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Takes only self and pushes the HZItemShow the container returns.
		HZItemShow o = obj.FindFirstDataItemShow();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		HZItemShow arg0 = (HZItemShow)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow));
		// The container's int result is pushed back to Lua as a number.
		int o = obj.GetIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSelectItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		HZItemShow arg0 = (HZItemShow)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow));
		// The second number is truncated to int in the same way as in GetItemShowAt.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetSelectItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddNode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// The DisplayNode at index 2 is converted with GetNetObject, and the number at index 3 is
		// truncated to int.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.AddNode(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemShowParent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Same argument shape as AddNode: a DisplayNode followed by an int.
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetItemShowParent(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateItemshow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// The int argument is truncated from the Lua number, and the created HZItemShow is pushed
		// by reference.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		HZItemShow o = obj.CreateItemshow(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearAllItemShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		// Takes only self and delegates to the container's ClearAllItemShow.
		obj.ClearAllItemShow();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		// Four arguments in order: self, an ItemPack, a NotiFyStatus and an int, each converted by
		// position before the call.
		LuaScriptMgr.CheckArgsCount(L, 4);
		HZItemsContainer obj = (HZItemsContainer)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemsContainer");
		ItemPack arg0 = (ItemPack)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemPack));
		ItemPack.NotiFyStatus arg1 = (ItemPack.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 3, typeof(ItemPack.NotiFyStatus));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.Notify(arg0, arg1, arg2);
		return 0;
	}
}
