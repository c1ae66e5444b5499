/*
 * Exposes XmdsSoundManager to Lua scripts through LuaInterface. Register publishes a table of
 * static C# callbacks and two fields under the global name XmdsSoundManager. Each callback reads
 * its arguments off the Lua stack, forwards the call to the manager, pushes any result and returns
 * how many values it pushed. Instance methods expect the manager in slot 1, which a colon call
 * supplies. Static members such as Init, Update and the two instance getters take no arguments.
 * Scripts must get an instance from GetXmdsInstance or TryGetXmdsInstance before they use the
 * instance calls.
 */
using System;
using LuaInterface;

public class XmdsSoundManagerWrap
{
	public XmdsSoundManagerWrap()
	{
	}
	/// <summary>
	/// Cached once, so each GetClassType call pushes the same Type object.
	/// </summary>
	private static Type classType = typeof(XmdsSoundManager);
	
	/// <summary>
	/// The strings in these tables are the names Lua scripts use. Renaming a C# method does not
	/// rename it for scripts, and odd names such as GetGetEffectMute are exposed exactly as
	/// spelled. Register must run before any script touches these names.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Init", new LuaCSFunction(Init)),
			new LuaMethod("GetXmdsInstance", new LuaCSFunction(GetXmdsInstance)),
			new LuaMethod("TryGetXmdsInstance", new LuaCSFunction(TryGetXmdsInstance)),
			new LuaMethod("GrabAudioSource", new LuaCSFunction(GrabAudioSource)),
			new LuaMethod("ReleaseAudioSource", new LuaCSFunction(ReleaseAudioSource)),
			new LuaMethod("PlaySoundReturnKey", new LuaCSFunction(PlaySoundReturnKey)),
			new LuaMethod("Update", new LuaCSFunction(Update)),
			new LuaMethod("UpdateInternal", new LuaCSFunction(UpdateInternal)),
			new LuaMethod("PlaySound", new LuaCSFunction(PlaySound)),
			new LuaMethod("PlaySoundByKey", new LuaCSFunction(PlaySoundByKey)),
			new LuaMethod("Play3DSound", new LuaCSFunction(Play3DSound)),
			new LuaMethod("PlayCurrentBGM", new LuaCSFunction(PlayCurrentBGM)),
			new LuaMethod("PlayBGM", new LuaCSFunction(PlayBGM)),
			new LuaMethod("GetDefaultBtnSound", new LuaCSFunction(GetDefaultBtnSound)),
			new LuaMethod("StopBGM", new LuaCSFunction(StopBGM)),
			new LuaMethod("PauseBGM", new LuaCSFunction(PauseBGM)),
			new LuaMethod("CleanResourceMap", new LuaCSFunction(CleanResourceMap)),
			new LuaMethod("ReleaseClipSourceUsingPool", new LuaCSFunction(ReleaseClipSourceUsingPool)),
			new LuaMethod("SetBGMVolume", new LuaCSFunction(SetBGMVolume)),
			new LuaMethod("SetEffectVolume", new LuaCSFunction(SetEffectVolume)),
			new LuaMethod("GetBGMVolume", new LuaCSFunction(GetBGMVolume)),
			new LuaMethod("GetEffectVolume", new LuaCSFunction(GetEffectVolume)),
			new LuaMethod("GetBGMMute", new LuaCSFunction(GetBGMMute)),
			new LuaMethod("SetBGMMute", new LuaCSFunction(SetBGMMute)),
			new LuaMethod("GetGetEffectMute", new LuaCSFunction(GetGetEffectMute)),
			new LuaMethod("SetGetEffectMute", new LuaCSFunction(SetGetEffectMute)),
			new LuaMethod("New", new LuaCSFunction(_CreateXmdsSoundManager)),
			new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		};
		
		// Each field pairs a getter with a setter. CurrentBGMName has a null setter, so scripts
		// can read it but not assign it. DEFAULT_BGM is static and writable.
		LuaField[] fields = new LuaField[] 
		{ 
			new LuaField("DEFAULT_BGM", new LuaCSFunction(get_DEFAULT_BGM), new LuaCSFunction(set_DEFAULT_BGM)), 
			new LuaField("CurrentBGMName", new LuaCSFunction(get_CurrentBGMName), null), 
		};
		
		// SoundManager is passed as the base type of the library registered under the name
		// XmdsSoundManager.
		LuaScriptMgr.RegisterLib(L, "XmdsSoundManager", typeof(XmdsSoundManager), methods, fields, typeof(CommonUI.Sound.SoundManager));
	}
	
	/// <summary>
	/// Backs the Lua name New and always raises a Lua error, so scripts cannot construct a manager.
	/// They must use GetXmdsInstance or TryGetXmdsInstance instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateXmdsSoundManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "XmdsSoundManager class does not have a constructor function");
		return 0;
	}
	
	/// <summary>
	/// Pushes the cached Type as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Reads the static field, so whatever table or instance the lookup came through is ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DEFAULT_BGM(IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsSoundManager.DEFAULT_BGM);
		return 1;
	}
	
	/// <summary>
	/// Slot 1 is the receiver of the field read. If it does not resolve to a manager, the Lua type
	/// of slot 1 picks the error text. A table receiver reports an unknown member, and anything
	/// else, such as nil, reports indexing a nil value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentBGMName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name CurrentBGMName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentBGMName on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.CurrentBGMName);
		return 1;
	}
	
	/// <summary>
	/// The new value is read from slot 3 because a field assignment arrives as (table, key, value),
	/// so slots 1 and 2 are not used here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DEFAULT_BGM(IntPtr L)
	{
		XmdsSoundManager.DEFAULT_BGM = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Exactly zero arguments are required. A colon call such as XmdsSoundManager:Init() passes the
	/// table as one argument and fails the count check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		XmdsSoundManager.Init();
		return 0;
	}
	
	/// <summary>
	/// The returned manager is pushed with PushObject as a CLR object reference. Scripts then call
	/// instance methods on it with colon syntax.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetXmdsInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		XmdsSoundManager o = XmdsSoundManager.GetXmdsInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryGetXmdsInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		XmdsSoundManager o = XmdsSoundManager.TryGetXmdsInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// The AudioSource comes back as a Unity object. ReleaseAudioSource is the counterpart that
	/// takes one back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GrabAudioSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		UnityEngine.AudioSource o = obj.GrabAudioSource();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Slot 2 is fetched as an AudioSource through the Unity-object path, so the script must pass
	/// the object it got, not a name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseAudioSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		UnityEngine.AudioSource arg0 = (UnityEngine.AudioSource)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.AudioSource));
		obj.ReleaseAudioSource(arg0);
		return 0;
	}
	
	/// <summary>
	/// Four slots: the manager, the sound name, a Vector3 position and a flag. The
	/// AudioSourceReturnKey result goes to Lua as an object reference the script can keep.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySoundReturnKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		XmdsSoundManager.AudioSourceReturnKey o = obj.PlaySoundReturnKey(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Static and argument-free, unlike UpdateInternal below, which needs a manager in slot 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Update(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		XmdsSoundManager.Update();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateInternal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		obj.UpdateInternal();
		return 0;
	}
	
	/// <summary>
	/// The overload is chosen only by argument count, and the count includes the manager. For
	/// example, mgr:PlaySound("click") gives 2 and calls PlaySound(string). mgr:PlaySound("click",
	/// true, false) gives 4 and calls the three-parameter form. Three or five arguments reach the
	/// error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySound(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);//参数数量
		
		#region objcount:2,
		if (count == 2)
		{
			XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.PlaySound(arg0);
			return 0;
		}
		#endregion
		
		#region objcount:4,
		else if (count == 4)
		{
			XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
			System.String sArg0 = LuaScriptMgr.GetLuaString(L, 2);
			bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
			bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
			obj.PlaySound(sArg0, arg1, arg2);
			return 0;
		}
		#endregion
		
		#region invalid arguments
		LuaDLL.luaL_error(L, "invalid arguments to method: XmdsSoundManager.PlaySound");
		#endregion
		
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySoundByKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.PlaySoundByKey(arg0);
		return 0;
	}
	
	/// <summary>
	/// Both overloads take six slots, so CheckTypes decides, and the first branch is tested first.
	/// mgr:Play3DSound("hit", 1, 2, 3, true) has numbers in slots 3 to 5 and matches the float
	/// form. mgr:Play3DSound("hit", target, true, false, true) fails the float check at slot 4 and
	/// falls to the object form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play3DSound(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);//参数数量
		
		#region _self:table,objcount:6,String,Single,Single,Single,Boolean,
		if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(XmdsSoundManager), typeof(string), typeof(float), typeof(float), typeof(float), typeof(bool)))
		{
			XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			// The raw lua_tonumber and lua_toboolean conversions rely on CheckTypes having already
			// confirmed the slot types.
			float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
			float arg2 = (float)LuaDLL.lua_tonumber(L, 4);
			float arg3 = (float)LuaDLL.lua_tonumber(L, 5);
			bool arg4 = LuaDLL.lua_toboolean(L, 6);
			obj.Play3DSound(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		#endregion
		
		#region _self:table,objcount:6,String,Object,Boolean,Boolean,Boolean,
		else if (count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(XmdsSoundManager), typeof(string), typeof(object), typeof(bool), typeof(bool), typeof(bool)))
		{
			XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
			System.String sArg0 = LuaScriptMgr.GetString(L, 2);
			// GetVarObject hands over slot 3 as whatever CLR object the Lua value maps to,
			// matching the object parameter of this overload.
			System.Object sArg1 = LuaScriptMgr.GetVarObject(L, 3);
			bool arg2 = LuaDLL.lua_toboolean(L, 4);
			bool arg3 = LuaDLL.lua_toboolean(L, 5);
			bool arg4 = LuaDLL.lua_toboolean(L, 6);
			obj.Play3DSound(sArg0, sArg1, arg2, arg3, arg4);
			return 0;
		}
		#endregion

		#region invalid arguments
		LuaDLL.luaL_error(L, "invalid arguments to method: XmdsSoundManager.Play3DSound");
		#endregion

		return 0;
	}

	/// <summary>
	/// Takes only the manager and forwards with no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayCurrentBGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		obj.PlayCurrentBGM();
		return 0;
	}

	/// <summary>
	/// Slot 2 is the BGM name passed through as a string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayBGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.PlayBGM(arg0);
		return 0;
	}

	/// <summary>
	/// Pushes the manager's string result as the single return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDefaultBtnSound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		string o = obj.GetDefaultBtnSound();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopBGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		obj.StopBGM();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PauseBGM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		obj.PauseBGM();
		return 0;
	}

	/// <summary>
	/// The two flags in slots 2 and 3 map, in the same order, to the two boolean parameters of
	/// CleanResourceMap.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanResourceMap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.CleanResourceMap(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseClipSourceUsingPool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		obj.ReleaseClipSourceUsingPool();
		return 0;
	}

	/// <summary>
	/// Lua numbers arrive as double and are narrowed to float before reaching the manager. The same
	/// narrowing happens in SetEffectVolume.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBGMVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetBGMVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEffectVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetEffectVolume(arg0);
		return 0;
	}

	/// <summary>
	/// Returns one number, the float widened back to a Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBGMVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		float o = obj.GetBGMVolume();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEffectVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		float o = obj.GetEffectVolume();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetBGMMute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		bool o = obj.GetBGMMute();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The manager's boolean return is pushed, so the script gets one value back from the setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetBGMMute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.SetBGMMute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGetEffectMute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		bool o = obj.GetGetEffectMute();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Mirrors SetBGMMute for the effect channel under the doubled-Get name exposed to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGetEffectMute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsSoundManager obj = (XmdsSoundManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "XmdsSoundManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.SetGetEffectMute(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
