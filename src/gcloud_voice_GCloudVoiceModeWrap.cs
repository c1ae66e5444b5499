/*
 * Registers the three GCloudVoiceMode values, RealTime, Messages and Translation, with Lua as
 * gcloud_voice.GCloudVoiceMode. It uses the same getter-plus-conversion table as the error-code
 * wrapper, and Register must be called on a Lua state before scripts see these names.
 */
using System;
using gcloud_voice;
using LuaInterface;

public class gcloud_voice_GCloudVoiceModeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("RealTime", GetRealTime),
		new LuaMethod("Messages", GetMessages),
		new LuaMethod("Translation", GetTranslation),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "gcloud_voice.GCloudVoiceMode", typeof(GCloudVoiceMode), enums);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRealTime(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceMode.RealTime);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMessages(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceMode.Messages);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTranslation(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceMode.Translation);
		return 1;
	}

	/// <summary>
	/// The number is truncated to a long and cast without checking, so 2.8 becomes 2, and an
	/// unmatched number still yields a GCloudVoiceMode.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		GCloudVoiceMode o = (GCloudVoiceMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnumToInt(System.IntPtr L)
	{
		GCloudVoiceMode arg0 = (GCloudVoiceMode)LuaScriptMgr.GetVarObject(L, 1);
		long o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
