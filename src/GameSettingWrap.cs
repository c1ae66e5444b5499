/*
 * Exposes GameSetting to Lua as a library of static members. Register hands LuaScriptMgr a method
 * table and a read-only field table. Getters push the current value of each static GameSetting
 * member. GetValue, AddDiskKey and SetValue forward string keys and integer values straight to the
 * matching static calls. Unlike the scene manager wrapper, New does construct an object, but only
 * when called with no arguments.
 */
using System;
using LuaInterface;

public class GameSettingWrap
{
	public GameSettingWrap()
    {

	}

    /// <summary>
    /// Pushed back to Lua by GetClassType; set once when the wrapper type is first initialised.
    /// </summary>
    static Type classType = typeof(GameSetting);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("GetValue", GetValue),
			new LuaMethod("AddDiskKey", AddDiskKey),
			new LuaMethod("SetValue", SetValue),
			new LuaMethod("New", _CreateGameSetting),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Every setter is null, so these static names are read-only from Lua; no receiver is read
		// from the stack for any of them.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("MUSIC", get_MUSIC, null),
			new LuaField("SOUND", get_SOUND, null),
			new LuaField("BLOOD", get_BLOOD, null),
			new LuaField("ALL_MUTE", get_ALL_MUTE, null),
			new LuaField("TITLE_OTHERS", get_TITLE_OTHERS, null),
			new LuaField("TITLE_SELF", get_TITLE_SELF, null),
			new LuaField("MAPS", get_MAPS, null),
			new LuaField("LIGHT", get_LIGHT, null),
			new LuaField("PARTICLE", get_PARTICLE, null),
			new LuaField("EFFECT", get_EFFECT, null),
			new LuaField("QUALITY", get_QUALITY, null),
			new LuaField("FX", get_FX, null),
			new LuaField("SKILL_FX", get_SKILL_FX, null),
			new LuaField("VISUAL_RANGE", get_VISUAL_RANGE, null),
			new LuaField("ROLE_NUM", get_ROLE_NUM, null),
			new LuaField("GUILD", get_GUILD, null),
			new LuaField("NAME", get_NAME, null),
		};

		LuaScriptMgr.RegisterLib(L, "GameSetting", typeof(GameSetting), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameSetting(IntPtr L)
	{
		// lua_gettop gives the number of arguments passed; any count other than zero falls through
		// to the Lua error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			GameSetting obj = new GameSetting();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: GameSetting.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MUSIC(IntPtr L)
	{
		// The static value is read at call time, so Lua sees the current value rather than one
		// captured at registration.
		LuaScriptMgr.Push(L, GameSetting.MUSIC);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SOUND(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.SOUND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BLOOD(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.BLOOD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ALL_MUTE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.ALL_MUTE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TITLE_OTHERS(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.TITLE_OTHERS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TITLE_SELF(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.TITLE_SELF);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAPS(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.MAPS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LIGHT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.LIGHT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PARTICLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.PARTICLE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EFFECT(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.EFFECT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QUALITY(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.QUALITY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FX(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.FX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SKILL_FX(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.SKILL_FX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VISUAL_RANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.VISUAL_RANGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ROLE_NUM(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.ROLE_NUM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GUILD(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.GUILD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameSetting.NAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetValue(IntPtr L)
	{
		// Static call: the key sits at index 1 with no receiver, so Lua must call it with a dot; a
		// colon call would put the table at index 1, make the count 2 and fail this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int o = GameSetting.GetValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDiskKey(IntPtr L)
	{
		// Same dot-call rule as GetValue: one string key at index 1, and nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		GameSetting.AddDiskKey(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The value arrives as a Lua number and is truncated toward zero, so 0.5 is stored as 0.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		GameSetting.SetValue(arg0, arg1);
		return 0;
	}
}
