/*
 * Exposes the GCloudVoiceErr enum to Lua scripts through LuaInterface. A static table pairs
 * Lua-facing names with static native callbacks, and Register hands that table to
 * LuaScriptMgr.RegisterLib under the dotted name gcloud_voice.GCloudVoiceErr; nothing here is
 * reachable from Lua until Register has been called on a state. Each named getter pushes one fixed
 * enum value. IntToEnum and EnumToInt convert between plain Lua numbers and enum values, so a
 * script can compare a numeric result code against a named constant.
 */
using System;
using gcloud_voice;
using LuaInterface;

public class gcloud_voice_GCloudVoiceErrWrap
{
	/// <summary>
	/// Pairs each Lua-facing name with the static function that serves it; the strings match the C#
	/// member names, so scripts use the same spelling. Renaming a string changes only what Lua
	/// sees. Adding an enum member needs both a new entry here and a matching getter below. The
	/// last two entries are conversions, not constants.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("GCLOUD_VOICE_SUCC", GetGCLOUD_VOICE_SUCC),
		new LuaMethod("GCLOUD_VOICE_PARAM_NULL", GetGCLOUD_VOICE_PARAM_NULL),
		new LuaMethod("GCLOUD_VOICE_NEED_SETAPPINFO", GetGCLOUD_VOICE_NEED_SETAPPINFO),
		new LuaMethod("GCLOUD_VOICE_INIT_ERR", GetGCLOUD_VOICE_INIT_ERR),
		new LuaMethod("GCLOUD_VOICE_RECORDING_ERR", GetGCLOUD_VOICE_RECORDING_ERR),
		new LuaMethod("GCLOUD_VOICE_POLL_BUFF_ERR", GetGCLOUD_VOICE_POLL_BUFF_ERR),
		new LuaMethod("GCLOUD_VOICE_MODE_STATE_ERR", GetGCLOUD_VOICE_MODE_STATE_ERR),
		new LuaMethod("GCLOUD_VOICE_PARAM_INVALID", GetGCLOUD_VOICE_PARAM_INVALID),
		new LuaMethod("GCLOUD_VOICE_OPENFILE_ERR", GetGCLOUD_VOICE_OPENFILE_ERR),
		new LuaMethod("GCLOUD_VOICE_NEED_INIT", GetGCLOUD_VOICE_NEED_INIT),
		new LuaMethod("GCLOUD_VOICE_ENGINE_ERR", GetGCLOUD_VOICE_ENGINE_ERR),
		new LuaMethod("GCLOUD_VOICE_POLL_MSG_PARSE_ERR", GetGCLOUD_VOICE_POLL_MSG_PARSE_ERR),
		new LuaMethod("GCLOUD_VOICE_POLL_MSG_NO", GetGCLOUD_VOICE_POLL_MSG_NO),
		new LuaMethod("GCLOUD_VOICE_REALTIME_STATE_ERR", GetGCLOUD_VOICE_REALTIME_STATE_ERR),
		new LuaMethod("GCLOUD_VOICE_JOIN_ERR", GetGCLOUD_VOICE_JOIN_ERR),
		new LuaMethod("GCLOUD_VOICE_QUIT_ROOMNAME_ERR", GetGCLOUD_VOICE_QUIT_ROOMNAME_ERR),
		new LuaMethod("GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR", GetGCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR),
		new LuaMethod("GCLOUD_VOICE_AUTHKEY_ERR", GetGCLOUD_VOICE_AUTHKEY_ERR),
		new LuaMethod("GCLOUD_VOICE_PATH_ACCESS_ERR", GetGCLOUD_VOICE_PATH_ACCESS_ERR),
		new LuaMethod("GCLOUD_VOICE_PERMISSION_MIC_ERR", GetGCLOUD_VOICE_PERMISSION_MIC_ERR),
		new LuaMethod("GCLOUD_VOICE_NEED_AUTHKEY", GetGCLOUD_VOICE_NEED_AUTHKEY),
		new LuaMethod("GCLOUD_VOICE_UPLOAD_ERR", GetGCLOUD_VOICE_UPLOAD_ERR),
		new LuaMethod("GCLOUD_VOICE_HTTP_BUSY", GetGCLOUD_VOICE_HTTP_BUSY),
		new LuaMethod("GCLOUD_VOICE_DOWNLOAD_ERR", GetGCLOUD_VOICE_DOWNLOAD_ERR),
		new LuaMethod("GCLOUD_VOICE_SPEAKER_ERR", GetGCLOUD_VOICE_SPEAKER_ERR),
		new LuaMethod("GCLOUD_VOICE_TVE_PLAYSOUND_ERR", GetGCLOUD_VOICE_TVE_PLAYSOUND_ERR),
		new LuaMethod("GCLOUD_VOICE_INTERNAL_TVE_ERR", GetGCLOUD_VOICE_INTERNAL_TVE_ERR),
		new LuaMethod("GCLOUD_VOICE_INTERNAL_VISIT_ERR", GetGCLOUD_VOICE_INTERNAL_VISIT_ERR),
		new LuaMethod("GCLOUD_VOICE_INTERNAL_USED", GetGCLOUD_VOICE_INTERNAL_USED),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	/// <summary>
	/// L is the raw Lua state pointer. The library name mirrors the namespace and type name, and
	/// typeof(GCloudVoiceErr) is passed to RegisterLib alongside the table.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "gcloud_voice.GCloudVoiceErr", typeof(GCloudVoiceErr), enums);
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback that native code may invoke,
	/// which ahead-of-time compiled Mono and IL2CPP builds require for static methods handed to C.
	/// The return value follows the Lua C function convention: it is the count of results left on
	/// the stack, here the single enum value. Every getter below repeats this shape, differing only
	/// in the member pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_SUCC(System.IntPtr L)
	{
		// The argument stack is never read, so any arguments Lua passes are ignored.
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_PARAM_NULL(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_PARAM_NULL);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_NEED_SETAPPINFO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_NEED_SETAPPINFO);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_INIT_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_INIT_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_RECORDING_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_RECORDING_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_POLL_BUFF_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_POLL_BUFF_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_MODE_STATE_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_MODE_STATE_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_PARAM_INVALID(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_PARAM_INVALID);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_OPENFILE_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_OPENFILE_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_NEED_INIT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_NEED_INIT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_ENGINE_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_ENGINE_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_POLL_MSG_PARSE_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_POLL_MSG_PARSE_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_POLL_MSG_NO(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_POLL_MSG_NO);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_REALTIME_STATE_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_REALTIME_STATE_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_JOIN_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_JOIN_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_QUIT_ROOMNAME_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_QUIT_ROOMNAME_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_OPENMIC_NOTANCHOR_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_AUTHKEY_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_AUTHKEY_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_PATH_ACCESS_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_PATH_ACCESS_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_PERMISSION_MIC_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_PERMISSION_MIC_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_NEED_AUTHKEY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_NEED_AUTHKEY);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_UPLOAD_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_UPLOAD_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_HTTP_BUSY(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_HTTP_BUSY);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_DOWNLOAD_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_DOWNLOAD_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_SPEAKER_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_SPEAKER_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_TVE_PLAYSOUND_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_TVE_PLAYSOUND_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_INTERNAL_TVE_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_INTERNAL_TVE_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_INTERNAL_VISIT_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_INTERNAL_VISIT_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGCLOUD_VOICE_INTERNAL_USED(System.IntPtr L)
	{
		// Like the other getters, this passes Push the enum value itself; a script that needs its
		// number passes the result to EnumToInt.
		LuaScriptMgr.Push(L, GCloudVoiceErr.GCLOUD_VOICE_INTERNAL_USED);
		return 1;
	}

	/// <summary>
	/// Converts a Lua number into a GCloudVoiceErr. lua_tonumber yields a double from stack slot 1,
	/// and the cast to long drops any fraction toward zero, so 3.9 becomes 3 and -1.5 becomes -1.
	/// The enum cast does no range check: a number with no matching member still produces a
	/// GCloudVoiceErr holding that raw value rather than failing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		GCloudVoiceErr o = (GCloudVoiceErr)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Reverse of IntToEnum. Stack slot 1 is read as an object and unboxed to GCloudVoiceErr, so
	/// the argument should be a value this class pushed, such as a getter's result. The value goes
	/// through int and then widens to long, so a member whose value is 5 is pushed as the number 5,
	/// and EnumToInt(IntToEnum(5)) gives back 5.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnumToInt(System.IntPtr L)
	{
		GCloudVoiceErr arg0 = (GCloudVoiceErr)LuaScriptMgr.GetVarObject(L, 1);
		// Passing a long rather than the enum gives Push a plain integer for the script.
		long o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
