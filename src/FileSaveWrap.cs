/*
 * Binds the static members of FileSave to Lua under the name FileSave, with object as the base
 * type. Every exposed field is static on FileSave, so the getters and setters read and write it
 * directly without looking up an instance, and all Lua code shares the same values. Method
 * callbacks check the argument count, convert each stack slot to the C# parameter type, call the
 * static FileSave method and push any return value. WriteFile is the only entry that chooses
 * between C# overloads, and CallBack is the only setter that can turn a Lua function into a
 * delegate.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class FileSaveWrap
{
	/// <summary>
	/// Type value that GetClassType pushes back to Lua.
	/// </summary>
	private static Type classType = typeof(FileSave);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateFileSave(IntPtr L)
	{
		// New accepts only an empty argument list. Any argument makes it report a Lua error and
		// push nothing.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			FileSave obj = new FileSave();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FileSave.New");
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
	static int get_voiceLocalFilePath(IntPtr L)
	{
		// No object is read from the stack. The static value is pushed directly, so whatever is in
		// slot 1 is ignored.
		LuaScriptMgr.Push(L, FileSave.voiceLocalFilePath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_test_voice_path(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.test_voice_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_downloadReadCallBackFileName(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.downloadReadCallBackFileName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CallBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.CallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_downloadFile_buffer(IntPtr L)
	{
		// This value is pushed with PushObject rather than Push, as are Headers and Voiceengine,
		// the other object-typed fields.
		LuaScriptMgr.PushObject(L, FileSave.downloadFile_buffer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isDownLoadDone(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.isDownLoadDone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roid_path(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.roid_path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_channel(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.channel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chatContent(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.chatContent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_acceptRoleId(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.acceptRoleId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverData(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.serverData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverId(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.serverId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_appId(IntPtr L)
	{
		LuaScriptMgr.Push(L, FileSave.appId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Headers(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, FileSave.Headers);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Voiceengine(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, FileSave.Voiceengine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_voiceLocalFilePath(IntPtr L)
	{
		// Each setter ignores slots 1 and 2 and reads the new value from slot 3, where the
		// assigned value sits in a field write.
		FileSave.voiceLocalFilePath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_test_voice_path(IntPtr L)
	{
		FileSave.test_voice_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_downloadReadCallBackFileName(IntPtr L)
	{
		FileSave.downloadReadCallBackFileName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CallBack(IntPtr L)
	{
		// A value that is not a Lua function is fetched as an existing UploadDoneCallBack
		// delegate. A Lua function is instead wrapped in a C# lambda, so FileSave can call it like
		// any delegate.
		LuaTypes types = LuaDLL.lua_type(L, 3);

		if (types != LuaTypes.LUA_TFUNCTION)
		{
			FileSave.CallBack = (FileSave.UploadDoneCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(FileSave.UploadDoneCallBack));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The lambda keeps the func and L captured at assignment time and uses them each time
			// the callback fires. BeginPCall records the stack top, param0 is pushed as the single
			// argument, and PCall runs the Lua function. EndPCall is then given the same top to
			// close the call that BeginPCall opened.
			FileSave.CallBack = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_downloadFile_buffer(IntPtr L)
	{
		// Replaces the whole queue object with the value cast from slot 3, rather than adding
		// entries to the current queue.
		FileSave.downloadFile_buffer = (Queue<string>)LuaScriptMgr.GetNetObject(L, 3, typeof(Queue<string>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isDownLoadDone(IntPtr L)
	{
		FileSave.isDownLoadDone = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roid_path(IntPtr L)
	{
		FileSave.roid_path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_channel(IntPtr L)
	{
		FileSave.channel = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chatContent(IntPtr L)
	{
		FileSave.chatContent = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_acceptRoleId(IntPtr L)
	{
		FileSave.acceptRoleId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverData(IntPtr L)
	{
		FileSave.serverData = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverId(IntPtr L)
	{
		FileSave.serverId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_appId(IntPtr L)
	{
		FileSave.appId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Static methods have no self on the stack, so arguments start at slot 1. The byte array
		// that ReadFile returns goes back to Lua through PushArray.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		byte[] o = FileSave.ReadFile(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int reNameFile(IntPtr L)
	{
		// Both paths are read as strings from slots 1 and 2, in the order FileSave.reNameFile
		// takes them.
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		FileSave.reNameFile(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int deleteFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		FileSave.deleteFile(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isFileExist(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		bool o = FileSave.isFileExist(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteFile(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overloads are tried in order, and the first whose types match slots 1 and 2 wins: a byte
		// array, then a List<AudioClip>, then a string, each followed by a string. Any other
		// argument count or types reports a Lua error, and 0 is returned with nothing pushed.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(byte[]), typeof(string)))
		{
			// The bytes are read from slot 1 as an array of numbers, with each element converted
			// to byte.
			byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			FileSave.WriteFile(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(List<AudioClip>), typeof(string)))
		{
			// The list is taken as the object already in slot 1 and cast, unlike the byte branch,
			// which reads element by element.
			List<AudioClip> arg0 = (List<AudioClip>)LuaScriptMgr.GetLuaObject(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			FileSave.WriteFile(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(string)))
		{
			string arg0 = LuaScriptMgr.GetString(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			FileSave.WriteFile(arg0, arg1);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: FileSave.WriteFile");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClipData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Slot 1 is fetched as a Unity object of type AudioClip. The clip's bytes are then pushed
		// back to Lua as an array.
		AudioClip arg0 = (AudioClip)LuaScriptMgr.GetUnityObject(L, 1, typeof(AudioClip));
		byte[] o = FileSave.GetClipData(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int formUpload(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		FileSave.formUpload(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendMsgData(IntPtr L)
	{
		// This call requires an empty argument list and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 0);
		FileSave.SendMsgData();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SendHttpRequest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The request body is read from slot 1 as an array of numbers converted to bytes, as in
		// the first WriteFile branch.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		FileSave.SendHttpRequest(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int downloadFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Three arguments in order: a string, a USpeaker component fetched as a Unity object, and
		// a second string.
		USpeaker arg1 = (USpeaker)LuaScriptMgr.GetUnityObject(L, 2, typeof(USpeaker));
		string arg2 = LuaScriptMgr.GetLuaString(L, 3);
		FileSave.downloadFile(arg0, arg1, arg2);
		return 0;
	}

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("ReadFile", ReadFile),
			new LuaMethod("reNameFile", reNameFile),
			new LuaMethod("deleteFile", deleteFile),
			new LuaMethod("isFileExist", isFileExist),
			new LuaMethod("WriteFile", WriteFile),
			new LuaMethod("GetClipData", GetClipData),
			new LuaMethod("formUpload", formUpload),
			new LuaMethod("SendMsgData", SendMsgData),
			new LuaMethod("SendHttpRequest", SendHttpRequest),
			new LuaMethod("downloadFile", downloadFile),
			new LuaMethod("New", _CreateFileSave),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("voiceLocalFilePath", get_voiceLocalFilePath, set_voiceLocalFilePath),
			new LuaField("test_voice_path", get_test_voice_path, set_test_voice_path),
			new LuaField("downloadReadCallBackFileName", get_downloadReadCallBackFileName, set_downloadReadCallBackFileName),
			new LuaField("CallBack", get_CallBack, set_CallBack),
			new LuaField("downloadFile_buffer", get_downloadFile_buffer, set_downloadFile_buffer),
			new LuaField("isDownLoadDone", get_isDownLoadDone, set_isDownLoadDone),
			new LuaField("roid_path", get_roid_path, set_roid_path),
			new LuaField("channel", get_channel, set_channel),
			new LuaField("chatContent", get_chatContent, set_chatContent),
			new LuaField("acceptRoleId", get_acceptRoleId, set_acceptRoleId),
			new LuaField("serverData", get_serverData, set_serverData),
			new LuaField("serverId", get_serverId, set_serverId),
			new LuaField("appId", get_appId, set_appId),
			new LuaField("Headers", get_Headers, null),
			new LuaField("Voiceengine", get_Voiceengine, null),
		};

		// Headers and Voiceengine are registered with no setter, so Lua can read but not assign
		// them; every other field has both a getter and a setter.
		LuaScriptMgr.RegisterLib(L, "FileSave", typeof(FileSave), regs, fields, typeof(object));
	}
}
