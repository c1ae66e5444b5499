/*
 * Exposes HudManagerU to Lua scripts through the LuaInterface binding layer. Register builds
 * tables of method and field callbacks and passes them to LuaScriptMgr.RegisterLib under the Lua
 * name HudManagerU, with DisplayNode given as the base type. Each callback follows the Lua
 * C-function convention: it reads arguments from the stack of state L, with an instance method's
 * self at index 1, calls into HudManagerU, pushes any result and returns the number of values it
 * pushed. The two Subscrib wrappers can turn a Lua function into a ChildEventHandler that calls
 * back into Lua with two DisplayNode arguments.
 */
using System;
using LuaInterface;

public class HudManagerUWrap
{
	/// <summary>
	/// Cached type object that GetClassType pushes, so Lua can obtain the System.Type without a
	/// reflection lookup per call.
	/// </summary>
	private static System.Type classType = typeof(HudManagerU);

	public static void Register(System.IntPtr L)
	{
		// The strings are the keys Lua scripts index by, so renaming one changes the Lua-facing
		// API even though the C# callback keeps its name; "New" is bound to the constructor
		// wrapper rather than to a HudManagerU method.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("InitHud", InitHud),
			new LuaMethod("SubscribHudRemoved", SubscribHudRemoved),
			new LuaMethod("UnSubscribHudRemoved", UnSubscribHudRemoved),
			new LuaMethod("SubscribHudAdded", SubscribHudAdded),
			new LuaMethod("UnSubscribHudAdded", UnSubscribHudAdded),
			new LuaMethod("AddHudUI", AddHudUI),
			new LuaMethod("GetHudUI", GetHudUI),
			new LuaMethod("FindByXmlName", FindByXmlName),
			new LuaMethod("HideAllHud", HideAllHud),
			new LuaMethod("InitAnchorWithNode", InitAnchorWithNode),
			new LuaMethod("Clear", Clear),
			new LuaMethod("CreateHudUIFromFile", CreateHudUIFromFile),
			new LuaMethod("New", _CreateHudManagerU),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every field passes null as its setter, so all of these are read-only from Lua. HUD_TOP,
		// HUD_LEFT, HUD_BOTTOM, HUD_RIGHT and Instance read statics and ignore the stack, while
		// the rest read from the instance at stack index 1.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("HUD_TOP", get_HUD_TOP, null),
			new LuaField("HUD_LEFT", get_HUD_LEFT, null),
			new LuaField("HUD_BOTTOM", get_HUD_BOTTOM, null),
			new LuaField("HUD_RIGHT", get_HUD_RIGHT, null),
			new LuaField("HeroInfo", get_HeroInfo, null),
			new LuaField("SmallMap", get_SmallMap, null),
			new LuaField("Interactive", get_Interactive, null),
			new LuaField("U25", get_U25, null),
			new LuaField("TeamQuest", get_TeamQuest, null),
			new LuaField("Rocker", get_Rocker, null),
			new LuaField("SkillBar", get_SkillBar, null),
			new LuaField("BuffUIMgr", get_BuffUIMgr, null),
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "HudManagerU", typeof(HudManagerU), methods, fields, typeof(CommonUnity3D.UGUI.DisplayNode));
	}

	/// <summary>
	/// Only the parameterless form is accepted: HudManagerU.New() sees a stack count of 0, pushes
	/// one new object and returns 1, while HudManagerU.New(x) sees a count of 1 and takes the error
	/// branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHudManagerU(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			HudManagerU obj = new HudManagerU();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message, so the caller gets an error naming
			// HudManagerU.New instead of a value.
			LuaDLL.luaL_error(L, "invalid arguments to method: HudManagerU.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The HUD_* getters read static members of HudManagerU, so they take nothing from the stack
	/// and push one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HUD_TOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, HudManagerU.HUD_TOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HUD_LEFT(IntPtr L)
	{
		LuaScriptMgr.Push(L, HudManagerU.HUD_LEFT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HUD_BOTTOM(IntPtr L)
	{
		LuaScriptMgr.Push(L, HudManagerU.HUD_BOTTOM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HUD_RIGHT(IntPtr L)
	{
		LuaScriptMgr.Push(L, HudManagerU.HUD_RIGHT);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every instance getter below: the object is read from stack index 1, and
	/// when it is null the message depends on that slot's Lua type. A table at index 1 produces an
	/// unknown-member error; any other type is reported as indexing a nil value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroInfo on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.HeroInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SmallMap(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SmallMap");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SmallMap on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.SmallMap);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Interactive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Interactive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Interactive on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.Interactive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_U25(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name U25");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index U25 on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.U25);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TeamQuest(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TeamQuest");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TeamQuest on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.TeamQuest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Rocker(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Rocker");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Rocker on a nil value");
			}
		}

		// Rocker, SkillBar and BuffUIMgr use Push rather than PushObject, so which Push overload
		// runs follows the compile-time type of each property.
		LuaScriptMgr.Push(L, obj.Rocker);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SkillBar(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SkillBar");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SkillBar on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SkillBar);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BuffUIMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		HudManagerU obj = (HudManagerU)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BuffUIMgr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BuffUIMgr on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BuffUIMgr);
		return 1;
	}

	/// <summary>
	/// Instance is static, so this getter reads nothing from the stack and can be used before any
	/// object exists on the Lua side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, HudManagerU.Instance);
		return 1;
	}

	/// <summary>
	/// The count of 1 includes only self; GetNetObjectSelf reads index 1 as a HudManagerU and uses
	/// the given name when it reports a wrong self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitHud(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		obj.InitHud();
		return 0;
	}

	/// <summary>
	/// Expects three stack values: self, a string key at index 2 and a handler at index 3, so Lua
	/// calls look like mgr:SubscribHudRemoved(key, handler).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SubscribHudRemoved(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUI.DisplayNode.ChildEventHandler arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// A value at index 3 that is not a Lua function is taken as a .NET object and cast to
		// ChildEventHandler, so a delegate already held on the Lua side can be passed straight
		// through.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (CommonUnity3D.UGUI.DisplayNode.ChildEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.ChildEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The lambda captures L and func, and each invocation runs BeginPCall, pushes the two
			// nodes in order, calls with an argument count of 2 and ends with EndPCall. The pushes
			// must come after BeginPCall and before PCall so that the Lua function receives param0
			// and param1 as its two arguments.
			arg1 = (CommonUnity3D.UGUI.DisplayNode param0, CommonUnity3D.UGUI.DisplayNode param1) =>
			{
			    int err = func.BeginPCall();
			    LuaScriptMgr.PushObject(L, param0);
			    LuaScriptMgr.PushObject(L, param1);
			    func.PCall(err, 2);
			    func.EndPCall(err);
				return;
			};
		}

		obj.SubscribHudRemoved(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Unsubscribing takes only self and the string key, so the handler is not passed back; which
	/// handler is removed is decided by HudManagerU from the key alone.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnSubscribHudRemoved(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UnSubscribHudRemoved(arg0);
		return 0;
	}

	/// <summary>
	/// Same argument layout and function-to-delegate conversion as SubscribHudRemoved, but it
	/// forwards to SubscribHudAdded.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SubscribHudAdded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUI.DisplayNode.ChildEventHandler arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (CommonUnity3D.UGUI.DisplayNode.ChildEventHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode.ChildEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (CommonUnity3D.UGUI.DisplayNode param0, CommonUnity3D.UGUI.DisplayNode param1) =>
			{
			    int err = func.BeginPCall();
			    LuaScriptMgr.PushObject(L, param0);
			    LuaScriptMgr.PushObject(L, param1);
			    func.PCall(err, 2);
			    func.EndPCall(err);
				return;
			};
		}

		obj.SubscribHudAdded(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnSubscribHudAdded(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.UnSubscribHudAdded(arg0);
		return 0;
	}

	/// <summary>
	/// Lua argument order is self, then an HZRoot at index 2, then a string at index 3, so the call
	/// reads mgr:AddHudUI(root, name).
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddHudUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		CommonUnity3D.UGUIEditor.UI.HZRoot arg0 = (CommonUnity3D.UGUIEditor.UI.HZRoot)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIEditor.UI.HZRoot));
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.AddHudUI(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Whatever GetHudUI returns for the key is pushed, so the wrapper reports one result on every
	/// call that gets this far.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHudUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUIEditor.UI.HZRoot o = obj.GetHudUI(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as GetHudUI, looking up an HZRoot through FindByXmlName with the string at index
	/// 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindByXmlName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUIEditor.UI.HZRoot o = obj.FindByXmlName(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The flag at index 2 is read as a Lua boolean and passed unchanged to HideAllHud.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideAllHud(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideAllHud(arg0);
		return 0;
	}

	/// <summary>
	/// The number at index 3 is a Lua double that the C# cast truncates toward zero, so passing 2.9
	/// gives 2 and -1.5 gives -1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitAnchorWithNode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.InitAnchorWithNode(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Takes self plus one boolean, and the flag is forwarded unchanged to Clear.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		HudManagerU obj = (HudManagerU)LuaScriptMgr.GetNetObjectSelf(L, 1, "HudManagerU");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}

	/// <summary>
	/// CreateHudUIFromFile is static, so index 1 holds the file string rather than self and the
	/// count of 1 covers only that string; the UERoot it returns is pushed as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateHudUIFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CommonUnity3D.UGUIEditor.UI.UERoot o = HudManagerU.CreateHudUIFromFile(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
