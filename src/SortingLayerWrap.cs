/*
 * Exposes UnityEngine.SortingLayer to Lua under that full name. It provides static lookups that
 * convert between sorting layer names, ids and ordering values, along with instance field getters
 * and the static layers array. Register must run first and passes the method and field tables to
 * LuaScriptMgr.RegisterLib with no base type. Each callback reads its arguments from the Lua stack
 * and returns the number of results it pushed.
 */
using System;
using LuaInterface;

public class SortingLayerWrap
{
	public SortingLayerWrap() {}
	/// <summary>
	/// Type handed back to scripts by GetClassType.
	/// </summary>
	static Type classType = typeof(UnityEngine.SortingLayer);

	public static void Register(System.IntPtr L)
	{
		LuaMethod[] funcs =
		{
			new LuaMethod("GetLayerValueFromID", GetLayerValueFromID),
			new LuaMethod("GetLayerValueFromName", GetLayerValueFromName),
			new LuaMethod("NameToID", NameToID),
			new LuaMethod("IDToName", IDToName),
			new LuaMethod("IsValid", IsValid),
			new LuaMethod("New", _CreateSortingLayer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field gets a null setter, so this type has getters only.
		LuaField[] fields =
		{
			new LuaField("id", get_id, null),
			new LuaField("name", get_name, null),
			new LuaField("value", get_value, null),
			new LuaField("layers", get_layers, null),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.SortingLayer", typeof(UnityEngine.SortingLayer), funcs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSortingLayer(IntPtr L)
	{
		// New takes no arguments and pushes a default SortingLayer struct through PushValue rather
		// than PushObject.
		LuaScriptMgr.CheckArgsCount(L, 0);
		LuaScriptMgr.PushValue(L, new UnityEngine.SortingLayer());
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// Instance getters take the layer from slot 1; when it is null, the error names an unknown
		// member if slot 1 is a table and an index on nil otherwise.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
			}
		}

		// The null check has to come before this cast, because unboxing null into a struct throws.
		UnityEngine.SortingLayer obj = (UnityEngine.SortingLayer)o;
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
			}
		}

		UnityEngine.SortingLayer obj = (UnityEngine.SortingLayer)o;
		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_value(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name value");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index value on a nil value");
			}
		}

		UnityEngine.SortingLayer obj = (UnityEngine.SortingLayer)o;
		LuaScriptMgr.Push(L, obj.value);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_layers(IntPtr L)
	{
		// Static: no instance is read from the stack, and the current layers are pushed as an
		// array.
		LuaScriptMgr.PushArray(L, UnityEngine.SortingLayer.layers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLayerValueFromID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// Converts a layer id into that layer's ordering value.
		System.Int32 o = UnityEngine.SortingLayer.GetLayerValueFromID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLayerValueFromName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.Int32 o = UnityEngine.SortingLayer.GetLayerValueFromName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NameToID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// An unknown name yields whatever Unity returns here rather than a Lua error from this
		// wrapper.
		System.Int32 o = UnityEngine.SortingLayer.NameToID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IDToName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		string o = UnityEngine.SortingLayer.IDToName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsValid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Int32 arg0 = (System.Int32)LuaScriptMgr.GetNumber(L, 1);
		// IsValid takes a layer id, not a name or an ordering value.
		System.Boolean o = UnityEngine.SortingLayer.IsValid(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
