/*
 * Exposes SceneSnapData to Lua scripts: Register builds a table of callable methods and a table of
 * field accessors, then hands both to LuaScriptMgr.RegisterLib under the Lua name SceneSnapData.
 * Each callback receives the Lua state, reads its arguments from the Lua stack and converts them
 * to .NET values. It then calls into SceneSnapData, pushes any result back and returns how many
 * values it left on the stack. The getters and setters for id, name, width, height and regions
 * share one pattern: resolve the object at stack index 1, raise a Lua error if it cannot be
 * resolved, then read or write the field. Register must run on a state before scripts can use
 * these names.
 */
using System;
using System.Collections.Generic;
using XmdsCommon.EditorData;
using LuaInterface;

public class XmdsCommon_EditorData_SceneSnapDataWrap
{
	/// <summary>
	/// Cached type handed back by GetClassType, so scripts can get the Type object without naming
	/// the type themselves.
	/// </summary>
	static Type classType = typeof(SceneSnapData);

	public static void Register(IntPtr L)
	{
		// The names on the left are what scripts call; New is the constructor entry, and its
		// callback picks an overload by argument count.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ReadExternal", ReadExternal),
			new LuaMethod("WriteExternal", WriteExternal),
			new LuaMethod("New", _CreateXmdsCommon_EditorData_SceneSnapData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter callback, so all five fields can be both read
		// and assigned from Lua.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("id", get_id, set_id),
			new LuaField("name", get_name, set_name),
			new LuaField("width", get_width, set_width),
			new LuaField("height", get_height, set_height),
			new LuaField("regions", get_regions, set_regions),
		};

		// typeof(object) is passed as the parent type, so no other wrapped base type is named for
		// SceneSnapData.
		LuaScriptMgr.RegisterLib(L, "SceneSnapData", typeof(SceneSnapData), regs, fields, typeof(object));	
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateXmdsCommon_EditorData_SceneSnapData(IntPtr L)
	{
		// The number of stack arguments picks the constructor: SceneSnapData.New() uses the
		// parameterless one, SceneSnapData.New(sceneData) uses the one taking a SceneData, and any
		// other count, such as two arguments, raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			SceneSnapData obj = new SceneSnapData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The single argument is converted to a CommonAI.Zone.ZoneEditor.SceneData before it
			// is handed to the constructor.
			CommonAI.Zone.ZoneEditor.SceneData _SceneData = (CommonAI.Zone.ZoneEditor.SceneData)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonAI.Zone.ZoneEditor.SceneData));
			SceneSnapData obj = new SceneSnapData(_SceneData);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: XmdsCommon.EditorData.SceneSnapData.New");
		}

		return 0;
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
		// Index 1 holds the object being indexed; when it does not resolve to a SceneSnapData, the
		// error text tells a plain Lua table (an unknown member) apart from any other value, such
		// as nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name id");
			else
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
		}

		// Returning 1 tells Lua that exactly one value, the id, was pushed.
		LuaScriptMgr.Push(L, obj.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name name");
			else
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
		}

		LuaScriptMgr.Push(L, obj.name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name width");
			else
				LuaDLL.luaL_error(L, "attempt to index width on a nil value");
		}

		LuaScriptMgr.Push(L, obj.width);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name height");
			else
				LuaDLL.luaL_error(L, "attempt to index height on a nil value");
		}

		LuaScriptMgr.Push(L, obj.height);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_regions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name regions");
			else
				LuaDLL.luaL_error(L, "attempt to index regions on a nil value");
		}

		// regions is a List of RegionSnapData, so it goes through PushObject like other .NET
		// objects, not through Push as the number and string fields do.
		LuaScriptMgr.PushObject(L, obj.regions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name id");
			else
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
		}

		// The new value sits at stack index 3, after the object and the field name; the Lua number
		// is cast to Int32, which truncates toward zero, so assigning 7.9 stores 7.
		obj.id = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name name");
			else
				LuaDLL.luaL_error(L, "attempt to index name on a nil value");
		}

		// GetString converts the value at index 3 to a .NET string for the name field.
		obj.name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_width(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name width");
			else
				LuaDLL.luaL_error(L, "attempt to index width on a nil value");
		}

		// The Lua number is narrowed to float, so digits beyond float precision are lost.
		obj.width = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_height(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name height");
			else
				LuaDLL.luaL_error(L, "attempt to index height on a nil value");
		}

		obj.height = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_regions(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SceneSnapData obj = (SceneSnapData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name regions");
			else
				LuaDLL.luaL_error(L, "attempt to index regions on a nil value");
		}

		// The value at index 3 must convert to a List of RegionSnapData; the field is replaced by
		// that object, not filled element by element.
		obj.regions = (System.Collections.Generic.List<XmdsCommon.EditorData.RegionSnapData>)LuaScriptMgr.GetNetObject(L, 3, typeof(List<RegionSnapData>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadExternal(IntPtr L)
	{
		// Two stack values are required: the SceneSnapData as self, as a colon call like
		// snap:ReadExternal(stream) supplies it, and then the input stream.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneSnapData obj = (SceneSnapData)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.EditorData.SceneSnapData");
		CommonLang.IO.IInputStream _is = (CommonLang.IO.IInputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IInputStream));
		// The reading itself is done by SceneSnapData.ReadExternal; nothing is pushed, so the call
		// returns no values to Lua.
		obj.ReadExternal(_is);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteExternal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SceneSnapData obj = (SceneSnapData)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsCommon.EditorData.SceneSnapData");
		CommonLang.IO.IOutputStream _os = (CommonLang.IO.IOutputStream)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonLang.IO.IOutputStream));
		// Mirror of ReadExternal: SceneSnapData.WriteExternal writes the object's data to the
		// given IOutputStream.
		obj.WriteExternal(_os);
		return 0;
	}
}
