/*
 * Exposes the HZItemShow UI component to Lua scripts through LuaScriptMgr. Register pairs each
 * Lua-visible name with a static callback here and hands both tables to RegisterLib, with
 * UIComponent as the base type. Each callback reads its arguments from the Lua stack L by position
 * and converts them to .NET values. It then calls the matching HZItemShow member, pushes any
 * result and returns how many values it pushed. Instance property callbacks find the object at
 * stack index 1, and setters read the new value at index 3. Method callbacks check the exact
 * argument count first, and instance methods count the object itself as argument 1.
 */
using System;
using LuaInterface;
using UnityEngine;
using CommonUnity3D.UGUIEditor;
using CommonUnity3D.UGUIEditor.UI;

public class HZItemShowWrap
{
	public HZItemShowWrap() { }

	/// <summary>
	/// Cached type handed back to Lua by GetClassType, so every call returns the same Type object.
	/// </summary>
	private static Type classType = typeof(HZItemShow);

	/// <summary>
	/// Must run against a live Lua state before any script touches HZItemShow. The strings in both
	/// arrays are the exact names scripts use, so renaming one breaks every Lua caller that uses
	/// it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "New" is routed to _CreateHZItemShow, so scripts build instances with
		// HZItemShow.New(...) instead of calling a constructor directly.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("SelectSizeToBodySize", SelectSizeToBodySize),
			new LuaMethod("GetAliasPath", GetAliasPath),
			new LuaMethod("GetAliasTitleID", GetAliasTitleID),
			new LuaMethod("SetNodeConfig", SetNodeConfig),
			new LuaMethod("RemoveNodeConfig", RemoveNodeConfig),
			new LuaMethod("GetNodeConfig", GetNodeConfig),
			new LuaMethod("VisibleConfigNode", VisibleConfigNode),
			new LuaMethod("SetNodeConfigVal", SetNodeConfigVal),
			new LuaMethod("GetNodeConfigVal", GetNodeConfigVal),
			new LuaMethod("SetCustomAttribute", SetCustomAttribute),
			new LuaMethod("RemoveCustomAttribute", RemoveCustomAttribute),
			new LuaMethod("ContainCustomAttribute", ContainCustomAttribute),
			new LuaMethod("GetCustomAttribute", GetCustomAttribute),
			new LuaMethod("ClearCustomAttribute", ClearCustomAttribute),
			new LuaMethod("ClearExternChildren", ClearExternChildren),
			new LuaMethod("Copy", Copy),
			new LuaMethod("SetItemData", SetItemData),
			new LuaMethod("New", _CreateHZItemShow),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Entries with a null setter are read-only from Lua. The first five read static members of
		// HZItemShow and need no instance, while the rest read or write a specific instance.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("BACKGROUND_LOCKUNLOCK", get_BACKGROUND_LOCKUNLOCK, null),
			new LuaField("BACKGROUND_NONE", get_BACKGROUND_NONE, null),
			new LuaField("MaxStarNum", get_MaxStarNum, null),
			new LuaField("DefaultSize", get_DefaultSize, null),
			new LuaField("DefaultSelectSize", get_DefaultSelectSize, null),
			new LuaField("ClickSound", get_ClickSound, set_ClickSound),
			new LuaField("IsShowBackground", get_IsShowBackground, set_IsShowBackground),
			new LuaField("LastItemData", get_LastItemData, null),
			new LuaField("Status", get_Status, set_Status),
			new LuaField("EnableTouch", get_EnableTouch, set_EnableTouch),
			new LuaField("Quality", get_Quality, set_Quality),
			new LuaField("Star", get_Star, set_Star),
			new LuaField("IsNew", get_IsNew, set_IsNew),
			new LuaField("IsShowEquipBag", get_IsShowEquipBag, set_IsShowEquipBag),
			new LuaField("IsSelected", get_IsSelected, set_IsSelected),
			new LuaField("StrengthenLv", get_StrengthenLv, set_StrengthenLv),
			new LuaField("Num", get_Num, set_Num),
			new LuaField("ForceNum", get_ForceNum, set_ForceNum),
			new LuaField("IsShowRedPoint", get_IsShowRedPoint, set_IsShowRedPoint),
			new LuaField("IconID", get_IconID, set_IconID),
			new LuaField("EffectPath", get_EffectPath, set_EffectPath),
			new LuaField("TouchClick", get_TouchClick, set_TouchClick),
		};

		LuaScriptMgr.RegisterLib(L, "HZItemShow", typeof(HZItemShow), methods, fields, typeof(UIComponent));
	}

	/// <summary>
	/// The attribute lets this static method be handed to native Lua as a callback on ahead-of-time
	/// compiled platforms. Every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHZItemShow(IntPtr L)
	{
		// The number of arguments picks the constructor overload. For example, HZItemShow.New()
		// gives count 0 and calls the parameterless constructor. HZItemShow.New(100, 120) gives
		// count 2, with a = 100 and b = 120. A call with 1 or 3 arguments falls through to the
		// error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			HZItemShow obj = new HZItemShow();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// GetNumber yields a double, so the cast to float can drop precision for very large or
			// very precise values.
			float a = (float)LuaScriptMgr.GetNumber(L, 1);
			float b = (float)LuaScriptMgr.GetNumber(L, 2);
			HZItemShow obj = new HZItemShow(a, b);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally; the return 0 after it
			// only satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: HZItemShow.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of HZItemShow, which lets Lua code pass the type to APIs that
		// expect a Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Static value: no instance is read from the stack, so this works on the class table itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BACKGROUND_LOCKUNLOCK(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.BACKGROUND_LOCKUNLOCK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BACKGROUND_NONE(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.BACKGROUND_NONE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MaxStarNum(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.MaxStarNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultSize(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.DefaultSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DefaultSelectSize(IntPtr L)
	{
		LuaScriptMgr.Push(L, HZItemShow.DefaultSelectSize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClickSound(IntPtr L)
	{
		// Every instance getter and setter begins the same way. It takes the value at index 1 and
		// casts it to HZItemShow, and a .NET object of another type makes the cast throw
		// InvalidCastException. A null result is turned into a Lua error before the member is
		// touched.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means the access was on a plain Lua table rather than a wrapped
			// object, so the member name is reported as unknown. Anything else, such as nil, is
			// reported as indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClickSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClickSound on a nil value");
			}
		}

		// luaL_error does not return, so execution reaches this dereference only when self is
		// non-null.
		LuaScriptMgr.Push(L, self.ClickSound);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowBackground(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowBackground");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowBackground on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.IsShowBackground);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastItemData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastItemData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastItemData on a nil value");
			}
		}

		// LastItemData is pushed with PushObject as a .NET object reference, so Lua receives a
		// handle to the same object rather than a converted value.
		LuaScriptMgr.PushObject(L, self.LastItemData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Status(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Status");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Status on a nil value");
			}
		}

		// Status is an HZItemShow.ItemStatus enum value. It is pushed through the general Push
		// overload, and set_Status reads it back through GetNetObject.
		LuaScriptMgr.Push(L, self.Status);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnableTouch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableTouch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableTouch on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.EnableTouch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.Quality);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.Star);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.IsNew);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowEquipBag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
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

		LuaScriptMgr.Push(L, self.IsShowEquipBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsSelected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSelected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSelected on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.IsSelected);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrengthenLv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StrengthenLv");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StrengthenLv on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.StrengthenLv);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Num");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Num on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.Num);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ForceNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ForceNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ForceNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.ForceNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsShowRedPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowRedPoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowRedPoint on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.IsShowRedPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IconID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.IconID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EffectPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectPath on a nil value");
			}
		}

		LuaScriptMgr.Push(L, self.EffectPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TouchClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TouchClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TouchClick on a nil value");
			}
		}

		// Pushes the delegate currently stored in TouchClick, which may be one that set_TouchClick
		// built around a Lua function.
		LuaScriptMgr.Push(L, self.TouchClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClickSound(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ClickSound");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ClickSound on a nil value");
			}
		}

		// For a Lua assignment such as item.ClickSound = "x", the new value sits at stack index 3,
		// after the object at index 1. Each setter below reads from that index.
		self.ClickSound = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowBackground(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowBackground");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowBackground on a nil value");
			}
		}

		// GetBoolean converts the Lua value at index 3 into the bool stored on the component.
		self.IsShowBackground = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Status(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Status");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Status on a nil value");
			}
		}

		// The enum is fetched through GetNetObject with ItemStatus as the expected type and then
		// cast. A value of another .NET type makes the cast throw.
		self.Status = (HZItemShow.ItemStatus)LuaScriptMgr.GetNetObject(L, 3, typeof(HZItemShow.ItemStatus));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnableTouch(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnableTouch");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnableTouch on a nil value");
			}
		}

		self.EnableTouch = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Quality(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Quality");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Quality on a nil value");
			}
		}

		// Casting the double to int truncates toward zero, so 3.7 stores 3 and -1.5 stores -1. The
		// same truncation applies to Star, StrengthenLv, Num and ForceNum.
		self.Quality = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Star(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Star");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Star on a nil value");
			}
		}

		self.Star = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsNew(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsNew");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsNew on a nil value");
			}
		}

		self.IsNew = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowEquipBag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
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

		self.IsShowEquipBag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsSelected(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsSelected");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsSelected on a nil value");
			}
		}

		self.IsSelected = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StrengthenLv(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StrengthenLv");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StrengthenLv on a nil value");
			}
		}

		self.StrengthenLv = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Num");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Num on a nil value");
			}
		}

		self.Num = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ForceNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ForceNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ForceNum on a nil value");
			}
		}

		self.ForceNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsShowRedPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsShowRedPoint");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsShowRedPoint on a nil value");
			}
		}

		self.IsShowRedPoint = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IconID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IconID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IconID on a nil value");
			}
		}

		// IconID is stored as a string, not a number, so numeric icon ids from Lua go through
		// GetString's conversion.
		self.IconID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EffectPath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EffectPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EffectPath on a nil value");
			}
		}

		self.EffectPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TouchClick(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HZItemShow self = (HZItemShow)o;

		if (self == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TouchClick");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TouchClick on a nil value");
			}
		}

		// The new handler is chosen by the Lua type of the value at index 3. A non-function value
		// is treated as an existing TouchClickHandle delegate object and cast. A Lua function is
		// wrapped in a C# lambda instead.
		LuaTypes funcType = LuaDLL.lua_type(L, 3);

		if (funcType != LuaTypes.LUA_TFUNCTION)
		{
			 self.TouchClick = (TouchClickHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(TouchClickHandle));
		}
		else
		{
			// The wrapper captures both func and the state L from this setter call, and every
			// later invocation runs on that state. Assigning replaces any earlier handler rather
			// than adding to it.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			self.TouchClick = (param0) =>
			{
				// BeginPCall records the stack top. The handler's single argument is pushed, PCall
				// runs the function with 1 argument, and EndPCall restores the stack to the
				// recorded top so repeated clicks do not leave values behind.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectSizeToBodySize(IntPtr L)
	{
		// Static method, so exactly one argument is expected, with no object. A different count is
		// rejected by CheckArgsCount before anything is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The Lua value at index 1 is converted to a Vector2, and the Vector2 that
		// HZItemShow.SelectSizeToBodySize computes is pushed back as the single result.
		Vector2 arg0 = LuaScriptMgr.GetVector2(L, 1);
		Vector2 o = HZItemShow.SelectSizeToBodySize(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAliasPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The component type arrives as an HZItemShow.CompType enum object fetched through
		// GetNetObject. GetAliasTitleID below reads it the same way.
		HZItemShow.CompType arg0 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 1, typeof(HZItemShow.CompType));
		string o = HZItemShow.GetAliasPath(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAliasTitleID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemShow.CompType arg0 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 1, typeof(HZItemShow.CompType));
		int o = HZItemShow.GetAliasTitleID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNodeConfig(IntPtr L)
	{
		// Called from Lua as item:SetNodeConfig(compType, config), so the count of 3 includes the
		// object at index 1.
		LuaScriptMgr.CheckArgsCount(L, 3);
		// GetNetObjectSelf fetches the object at index 1, given the class name "HZItemShow" for
		// its error handling. Every instance method below starts this way.
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		HZItemShow.CompType arg0 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.CompType));
		HZItemShow.NodeConfig arg1 = (HZItemShow.NodeConfig)LuaScriptMgr.GetNetObject(L, 3, typeof(HZItemShow.NodeConfig));
		obj.SetNodeConfig(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveNodeConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		HZItemShow.CompType arg0 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.CompType));
		obj.RemoveNodeConfig(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNodeConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		HZItemShow.CompType arg0 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.CompType));
		HZItemShow.NodeConfig o = obj.GetNodeConfig(arg0);
		// The NodeConfig is pushed as an object reference, so changes Lua makes to it act on the
		// same object the component holds.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VisibleConfigNode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		HZItemShow.NodeConfig arg0 = (HZItemShow.NodeConfig)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.NodeConfig));
		// The bool at index 3 is passed to VisibleConfigNode together with the NodeConfig object
		// from index 2.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.VisibleConfigNode(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetNodeConfigVal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		HZItemShow.CompType arg0 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.CompType));
		// GetVarObject accepts any Lua value and boxes it as object, so numbers, strings, booleans
		// and .NET objects can all be stored for a component type.
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.SetNodeConfigVal(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNodeConfigVal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		HZItemShow.CompType arg0 = (HZItemShow.CompType)LuaScriptMgr.GetNetObject(L, 2, typeof(HZItemShow.CompType));
		object o = obj.GetNodeConfigVal(arg0);
		// PushVarObject converts the stored object back to a matching Lua value, so a value set
		// through SetNodeConfigVal can be read back in kind.
		LuaScriptMgr.PushVarObject(L, o);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		// Both the attribute key and its value are read as strings from indexes 2 and 3.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetCustomAttribute(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RemoveCustomAttribute(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Returns a Lua boolean saying whether the key read from index 2 is present.
		bool o = obj.ContainCustomAttribute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCustomAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string returned for the key is pushed to Lua as the single result.
		string o = obj.GetCustomAttribute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCustomAttribute(IntPtr L)
	{
		// Only the object itself is expected; any extra argument is rejected by CheckArgsCount.
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		obj.ClearCustomAttribute();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearExternChildren(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		obj.ClearExternChildren();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Copy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		// The HZItemShow returned by Copy is pushed as its own object reference, and Lua receives
		// it as the result.
		HZItemShow o = obj.Copy();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetItemData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HZItemShow obj = (HZItemShow)LuaScriptMgr.GetNetObjectSelf(L, 1, "HZItemShow");
		// Argument 2 must be an ItemData object, fetched by type and cast before it is handed to
		// SetItemData.
		ItemData arg0 = (ItemData)LuaScriptMgr.GetNetObject(L, 2, typeof(ItemData));
		obj.SetItemData(arg0);
		return 0;
	}
}
