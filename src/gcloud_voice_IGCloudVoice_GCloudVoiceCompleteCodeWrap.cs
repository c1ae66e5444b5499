/*
 * Makes the completion codes of the nested type IGCloudVoice.GCloudVoiceCompleteCode available to
 * Lua under gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode, a dotted path that follows the
 * namespace, the outer type and the nested enum. The table lists join-room, quit-room,
 * message-key, upload, download and playback outcomes as named getters, plus two converters, and
 * Register passes it to LuaScriptMgr.RegisterLib. Scripts can fetch a code by name, turn a raw
 * number into a code with IntToEnum, and turn it back with EnumToInt. This lets a numeric callback
 * result be compared with a named constant.
 */
using System;
using gcloud_voice;
using LuaInterface;

public class gcloud_voice_IGCloudVoice_GCloudVoiceCompleteCodeWrap
{
	/// <summary>
	/// Order here is only the order of registration. Each value comes from the enum member a getter
	/// pushes, not from its position in the array, so inserting an entry renumbers no code.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("GV_ON_JOINROOM_SUCC", GetGV_ON_JOINROOM_SUCC),
		new LuaMethod("GV_ON_JOINROOM_TIMEOUT", GetGV_ON_JOINROOM_TIMEOUT),
		new LuaMethod("GV_ON_JOINROOM_SVR_ERR", GetGV_ON_JOINROOM_SVR_ERR),
		new LuaMethod("GV_ON_JOINROOM_UNKNOWN", GetGV_ON_JOINROOM_UNKNOWN),
		new LuaMethod("GV_ON_NET_ERR", GetGV_ON_NET_ERR),
		new LuaMethod("GV_ON_QUITROOM_SUCC", GetGV_ON_QUITROOM_SUCC),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_SUCC", GetGV_ON_MESSAGE_KEY_APPLIED_SUCC),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT", GetGV_ON_MESSAGE_KEY_APPLIED_TIMEOUT),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_SVR_ERR", GetGV_ON_MESSAGE_KEY_APPLIED_SVR_ERR),
		new LuaMethod("GV_ON_MESSAGE_KEY_APPLIED_UNKNOWN", GetGV_ON_MESSAGE_KEY_APPLIED_UNKNOWN),
		new LuaMethod("GV_ON_UPLOAD_RECORD_DONE", GetGV_ON_UPLOAD_RECORD_DONE),
		new LuaMethod("GV_ON_UPLOAD_RECORD_ERROR", GetGV_ON_UPLOAD_RECORD_ERROR),
		new LuaMethod("GV_ON_DOWNLOAD_RECORD_DONE", GetGV_ON_DOWNLOAD_RECORD_DONE),
		new LuaMethod("GV_ON_DOWNLOAD_RECORD_ERROR", GetGV_ON_DOWNLOAD_RECORD_ERROR),
		new LuaMethod("GV_ON_PLAYFILE_DONE", GetGV_ON_PLAYFILE_DONE),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	/// <summary>
	/// typeof names the nested type, so the C# path needs the IGCloudVoice qualifier even though
	/// the file imports gcloud_voice.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "gcloud_voice.IGCloudVoice.GCloudVoiceCompleteCode", typeof(IGCloudVoice.GCloudVoiceCompleteCode), enums);
	}

	/// <summary>
	/// Pushes the constant and reports one result; Lua arguments are ignored. Every getter in this
	/// file follows this shape, differing only in the member pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_JOINROOM_SUCC(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_JOINROOM_TIMEOUT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_JOINROOM_SVR_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_SVR_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_JOINROOM_UNKNOWN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_JOINROOM_UNKNOWN);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_NET_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_NET_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_QUITROOM_SUCC(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_QUITROOM_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_MESSAGE_KEY_APPLIED_SUCC(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SUCC);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_MESSAGE_KEY_APPLIED_TIMEOUT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_TIMEOUT);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_MESSAGE_KEY_APPLIED_SVR_ERR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_SVR_ERR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_MESSAGE_KEY_APPLIED_UNKNOWN(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_MESSAGE_KEY_APPLIED_UNKNOWN);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_UPLOAD_RECORD_DONE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_DONE);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_UPLOAD_RECORD_ERROR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_UPLOAD_RECORD_ERROR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_DOWNLOAD_RECORD_DONE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_DONE);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_DOWNLOAD_RECORD_ERROR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_DOWNLOAD_RECORD_ERROR);
		return 1;
	}

	/// <summary>
	/// Pushed as an IGCloudVoice.GCloudVoiceCompleteCode value; EnumToInt turns it into a number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGV_ON_PLAYFILE_DONE(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, IGCloudVoice.GCloudVoiceCompleteCode.GV_ON_PLAYFILE_DONE);
		return 1;
	}

	/// <summary>
	/// Slot 1 is read as a double and cast to long, dropping any fraction toward zero, so 10.6
	/// gives 10. The enum cast then accepts the result even when no member has that value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		IGCloudVoice.GCloudVoiceCompleteCode o = (IGCloudVoice.GCloudVoiceCompleteCode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects a boxed completion code at slot 1, typically one pushed by a getter or by IntToEnum.
	/// The code is narrowed through int and widened to long before Push, so a code equal to 7 comes
	/// back to Lua as the number 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnumToInt(System.IntPtr L)
	{
		IGCloudVoice.GCloudVoiceCompleteCode arg0 = (IGCloudVoice.GCloudVoiceCompleteCode)LuaScriptMgr.GetVarObject(L, 1);
		long o = (int)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
