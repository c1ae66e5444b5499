/*
 * Exposes a C# voice engine type to Lua scripts through the LuaInterface binding layer, so Lua can
 * create the engine, call its methods and read or replace its completion callbacks. Register
 * builds a name-to-function table and a field table of getter/setter pairs, then hands both to
 * LuaScriptMgr.RegisterLib under the Lua name gcloud_voice.GCloudVoiceEngine. Each function
 * follows the Lua C-function contract: it reads arguments from stack slots starting at 1, pushes
 * its results and returns how many it pushed. Instance methods expect the engine object in slot 1,
 * so Lua calls them with colon syntax. Callback setters wrap a Lua function in a C# delegate that
 * re-enters Lua whenever the engine fires that event.
 */
using System;
using LuaInterface;

/// <summary>
/// All members that Lua reaches are static; the instance constructor below is not referenced
/// anywhere in this file.
/// </summary>
public class gcloud_voice_GCloudVoiceEngineWrap
{
    public gcloud_voice_GCloudVoiceEngineWrap()
    {
    }

    /// <summary>
    /// Cached Type object that GetClassType pushes, so Lua can obtain the reflected type without
    /// another typeof lookup.
    /// </summary>
    private static Type classType = typeof(gcloud_voice.GCloudVoiceEngine);

    /// <summary>
    /// Must run once against a Lua state before any script uses gcloud_voice.GCloudVoiceEngine,
    /// because the functions below exist on the Lua side only after RegisterLib has been given
    /// these tables.
    /// </summary>
    public static void Register(IntPtr L)
    {
        // Each entry pairs the Lua-visible name with a static function in this class. Most names
        // match the engine method they forward to. New maps to the constructor wrapper, and
        // GetClassType returns the cached type.
        LuaMethod[] methods = new LuaMethod[]
        {
            new LuaMethod("SetAppInfo", SetAppInfo),
            new LuaMethod("Init", Init),
            new LuaMethod("SetMode", SetMode),
            new LuaMethod("NoticeMessage_ParseFrom", NoticeMessage_ParseFrom),
            new LuaMethod("Poll", Poll),
            new LuaMethod("Pause", Pause),
            new LuaMethod("Resume", Resume),
            new LuaMethod("JoinTeamRoom", JoinTeamRoom),
            new LuaMethod("JoinNationalRoom", JoinNationalRoom),
            new LuaMethod("QuitRoom", QuitRoom),
            new LuaMethod("OpenMic", OpenMic),
            new LuaMethod("CloseMic", CloseMic),
            new LuaMethod("OpenSpeaker", OpenSpeaker),
            new LuaMethod("CloseSpeaker", CloseSpeaker),
            new LuaMethod("ApplyMessageKey", ApplyMessageKey),
            new LuaMethod("SetMaxMessageLength", SetMaxMessageLength),
            new LuaMethod("StartRecording", StartRecording),
            new LuaMethod("StopRecording", StopRecording),
            new LuaMethod("UploadRecordedFile", UploadRecordedFile),
            new LuaMethod("DownloadRecordedFile", DownloadRecordedFile),
            new LuaMethod("PlayRecordedFile", PlayRecordedFile),
            new LuaMethod("StopPlayFile", StopPlayFile),
            new LuaMethod("SpeechToText", SpeechToText),
            new LuaMethod("ForbidMemberVoice", ForbidMemberVoice),
            new LuaMethod("EnableLog", EnableLog),
            new LuaMethod("GetMicLevel", GetMicLevel),
            new LuaMethod("GetSpeakerLevel", GetSpeakerLevel),
            new LuaMethod("SetSpeakerVolume", SetSpeakerVolume),
            new LuaMethod("TestMic", TestMic),
            new LuaMethod("GetFileParam", GetFileParam),
            new LuaMethod("invoke", invoke),
            new LuaMethod("New", _Creategcloud_voice_GCloudVoiceEngine),
            new LuaMethod("GetClassType", GetClassType),
		};

        // LibName is registered with a null setter, so Lua can read it but has no setter to call.
        // Every other field pairs a getter with a setter for one of the engine's callback
        // delegates.
        LuaField[] fields = new LuaField[]
        {
            new LuaField("LibName", get_LibName, null),
            new LuaField("OnJoinRoomComplete", get_OnJoinRoomComplete, set_OnJoinRoomComplete),
            new LuaField("OnQuitRoomComplete", get_OnQuitRoomComplete, set_OnQuitRoomComplete),
            new LuaField("OnMemberVoice", get_OnMemberVoice, set_OnMemberVoice),
            new LuaField("OnApplyMessageKeyComplete", get_OnApplyMessageKeyComplete, set_OnApplyMessageKeyComplete),
            new LuaField("OnUploadReccordFileComplete", get_OnUploadReccordFileComplete, set_OnUploadReccordFileComplete),
            new LuaField("OnDownloadRecordFileComplete", get_OnDownloadRecordFileComplete, set_OnDownloadRecordFileComplete),
            new LuaField("OnPlayRecordFilComplete", get_OnPlayRecordFilComplete, set_OnPlayRecordFilComplete),
		};

        // The last argument registers IGCloudVoice as the base type, which links the engine's Lua
        // table to that interface's registration.
        LuaScriptMgr.RegisterLib(L, "gcloud_voice.GCloudVoiceEngine", typeof(gcloud_voice.GCloudVoiceEngine), methods, fields, typeof(gcloud_voice.IGCloudVoice));
	}

	/// <summary>
	/// Backs Lua's New. It accepts only an empty argument list. For example, New() builds one
	/// engine and returns 1 for the one pushed object, while New(5) has a count of 1 and goes to
	/// the error call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Creategcloud_voice_GCloudVoiceEngine(IntPtr L)
	{
		// lua_gettop gives the number of values on this call's stack, which equals the number of
		// arguments passed from Lua.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			gcloud_voice.GCloudVoiceEngine obj = new gcloud_voice.GCloudVoiceEngine();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Any argument count other than zero ends up here, and the message names the Lua-side
		// method so a script author can find the failing call.
		LuaDLL.luaL_error(L, "invalid arguments to method: gcloud_voice.GCloudVoiceEngine.New");
		return 0;
	}

	/// <summary>
	/// Pushes the cached classType and reports one result. It reads nothing from the stack, so any
	/// arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Pushes a constant string without reading slot 1, so it works whether or not an engine
	/// instance is supplied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LibName(IntPtr L)
	{
		LuaScriptMgr.Push(L, "GCloudVoice");
		return 1;
	}

    /// <summary>
    /// Getter pattern shared by every callback field: take slot 1 as the engine, raise a Lua error
    /// if it is not one, and otherwise push the current delegate as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnJoinRoomComplete(IntPtr L)
    {
        // GetLuaObject returns whatever object slot 1 maps to. The explicit cast that follows
        // throws InvalidCastException in C# if that object is of some other non-null type.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            // The Lua type of slot 1 selects the message. A table in slot 1 means a name this
            // binding does not know, and anything else is reported as indexing a nil value.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnJoinRoomComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnJoinRoomComplete on a nil value");
            }
        }

        // The cast to Delegate picks the Delegate overload of Push, so the callback arrives in Lua
        // as a delegate value rather than as a generic object.
        LuaScriptMgr.Push(L, (Delegate)obj.OnJoinRoomComplete);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnQuitRoomComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnQuitRoomComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnQuitRoomComplete on a nil value");
            }
        }

        LuaScriptMgr.Push(L, (Delegate)obj.OnQuitRoomComplete);
        return 1;
    }

    /// <summary>
    /// Same getter pattern as the others, applied to the member-voice delegate, whose Lua-built
    /// wrapper takes two parameters instead of three.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnMemberVoice(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnMemberVoice");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnMemberVoice on a nil value");
            }
        }

        LuaScriptMgr.Push(L, (Delegate)obj.OnMemberVoice);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnApplyMessageKeyComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnApplyMessageKeyComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnApplyMessageKeyComplete on a nil value");
            }
        }

        LuaScriptMgr.Push(L, (Delegate)obj.OnApplyMessageKeyComplete);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnUploadReccordFileComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnUploadReccordFileComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnUploadReccordFileComplete on a nil value");
            }
        }

        LuaScriptMgr.Push(L, (Delegate)obj.OnUploadReccordFileComplete);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnDownloadRecordFileComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnDownloadRecordFileComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnDownloadRecordFileComplete on a nil value");
            }
        }

        LuaScriptMgr.Push(L, (Delegate)obj.OnDownloadRecordFileComplete);
        return 1;
    }

    /// <summary>
    /// Last of the getters. It follows the same pattern for the play-completion delegate.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_OnPlayRecordFilComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnPlayRecordFilComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnPlayRecordFilComplete on a nil value");
            }
        }

        LuaScriptMgr.Push(L, (Delegate)obj.OnPlayRecordFilComplete);
        return 1;
    }

    /// <summary>
    /// Setter pattern shared by every callback field. Slot 1 must be the engine, and the new value
    /// is read from slot 3; slot 2 is not read. A Lua function is wrapped in a new delegate, and
    /// any other value is converted to the handler type directly.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnJoinRoomComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnJoinRoomComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnJoinRoomComplete on a nil value");
            }
        }

        // Only the Lua type of slot 3 decides which branch runs. The value itself is read
        // afterwards by the chosen branch.
        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
             // Used for non-function values, for example a C# delegate of the handler type that
             // was passed back from Lua. GetNetObject performs the conversion to
             // JoinRoomCompleteHandler.
             obj.OnJoinRoomComplete = (gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.IGCloudVoice.JoinRoomCompleteHandler));
        }
        else
        {
            // Keeps a LuaFunction reference so the Lua closure stays reachable after this setter
            // returns and can be called later from C#.
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // The lambda captures both func and this call's state pointer L. Every later callback
            // therefore pushes onto the state that was current when the handler was assigned, not
            // the state active when the event fires.
            obj.OnJoinRoomComplete = (param0, param1, param2) =>
            {
                // The top value from BeginPCall marks where this call's frame starts. The same
                // value must reach both PCall and EndPCall, or the stack will not be restored to
                // its prior depth.
                int top = func.BeginPCall();
                // The cast to Enum selects the enum overload of Push for the first handler
                // parameter. The remaining two parameters use whatever Push overload matches their
                // declared types.
                LuaScriptMgr.Push(L, (Enum)param0);
                LuaScriptMgr.Push(L, param1);
                LuaScriptMgr.Push(L, param2);
                // The argument count passed to PCall must equal the number of values pushed above,
                // which is 3 here. If a handler gains or loses a parameter, both the pushes and
                // this count must change together.
                func.PCall(top, 3);
                // Always paired with BeginPCall, so the stack depth goes back to where it was
                // before the callback began.
                func.EndPCall(top);
            };
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnQuitRoomComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnQuitRoomComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnQuitRoomComplete on a nil value");
            }
        }

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
             obj.OnQuitRoomComplete = (gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.IGCloudVoice.QuitRoomCompleteHandler));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // Identical wrapping to the join handler: one enum followed by two further values, and
            // a PCall count of 3.
            obj.OnQuitRoomComplete = (param0, param1, param2) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, (Enum)param0);
                LuaScriptMgr.Push(L, param1);
                LuaScriptMgr.Push(L, param2);
                func.PCall(top, 3);
                func.EndPCall(top);
            };
        }

        return 0;
    }

    /// <summary>
    /// Differs from the other setters in two ways. The handler has two parameters, and the first is
    /// an array that goes through PushArray rather than Push.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnMemberVoice(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnMemberVoice");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnMemberVoice on a nil value");
            }
        }

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
             obj.OnMemberVoice = (gcloud_voice.IGCloudVoice.MemberVoiceHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.IGCloudVoice.MemberVoiceHandler));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnMemberVoice = (param0, param1) =>
            {
                int top = func.BeginPCall();
                // PushArray hands the first handler parameter to Lua as an array value instead of
                // as a single scalar.
                LuaScriptMgr.PushArray(L, param0);
                LuaScriptMgr.Push(L, param1);
                // Two values were pushed, so the PCall count here is 2.
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }

        return 0;
    }

    /// <summary>
    /// The wrapper for this handler forwards a single enum argument, so its PCall count is 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnApplyMessageKeyComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnApplyMessageKeyComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnApplyMessageKeyComplete on a nil value");
            }
        }

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
             obj.OnApplyMessageKeyComplete = (gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.IGCloudVoice.ApplyMessageKeyCompleteHandler));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnApplyMessageKeyComplete = (param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, (Enum)param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnUploadReccordFileComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnUploadReccordFileComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnUploadReccordFileComplete on a nil value");
            }
        }

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
             obj.OnUploadReccordFileComplete = (gcloud_voice.IGCloudVoice.UploadReccordFileCompletehandler)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.IGCloudVoice.UploadReccordFileCompletehandler));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            // The upload completion handler takes three parameters. The first is pushed as an enum
            // and the next two use their own Push overloads.
            obj.OnUploadReccordFileComplete = (param0, param1, param2) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, (Enum)param0);
                LuaScriptMgr.Push(L, param1);
                LuaScriptMgr.Push(L, param2);
                func.PCall(top, 3);
                func.EndPCall(top);
            };
        }

        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnDownloadRecordFileComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnDownloadRecordFileComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnDownloadRecordFileComplete on a nil value");
            }
        }

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
             obj.OnDownloadRecordFileComplete = (gcloud_voice.IGCloudVoice.DownloadRecordFileCompletehandler)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.IGCloudVoice.DownloadRecordFileCompletehandler));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnDownloadRecordFileComplete = (param0, param1, param2) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, (Enum)param0);
                LuaScriptMgr.Push(L, param1);
                LuaScriptMgr.Push(L, param2);
                func.PCall(top, 3);
                func.EndPCall(top);
            };
        }

        return 0;
    }

    /// <summary>
    /// The play completion handler takes two parameters, so the wrapper pushes an enum and one more
    /// value and calls PCall with a count of 2.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_OnPlayRecordFilComplete(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name OnPlayRecordFilComplete");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index OnPlayRecordFilComplete on a nil value");
            }
        }

        LuaTypes funcType = LuaDLL.lua_type(L, 3);

        if (funcType != LuaTypes.LUA_TFUNCTION)
        {
             obj.OnPlayRecordFilComplete = (gcloud_voice.IGCloudVoice.PlayRecordFilCompletehandler)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.IGCloudVoice.PlayRecordFilCompletehandler));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
            obj.OnPlayRecordFilComplete = (param0, param1) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, (Enum)param0);
                LuaScriptMgr.Push(L, param1);
                func.PCall(top, 2);
                func.EndPCall(top);
            };
        }

        return 0;
    }

	/// <summary>
	/// Method-forwarding pattern shared by every wrapper below: check the exact argument count,
	/// take the engine from slot 1, convert the remaining slots in order, call the engine, and push
	/// its int return code as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAppInfo(IntPtr L)
	{
		// The count includes the engine itself. SetAppInfo therefore needs 4 values, which are the
		// engine and three strings, as in engine:SetAppInfo(a, b, c).
		LuaScriptMgr.CheckArgsCount(L, 4);
		// Slot 1 is resolved as the receiver. Each later slot maps to the next parameter, so slot
		// 2 becomes the first string.
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		int o = obj.SetAppInfo(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.Init();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// The mode arrives as an enum value on the Lua side and is converted to GCloudVoiceMode by
		// GetNetObject, not read as a plain number.
		gcloud_voice.GCloudVoiceMode arg0 = (gcloud_voice.GCloudVoiceMode)LuaScriptMgr.GetNetObject(L, 2, typeof(gcloud_voice.GCloudVoiceMode));
		int o = obj.SetMode(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NoticeMessage_ParseFrom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// The Lua array in slot 2 is converted element by element to bytes. The int in slot 3 is
		// passed alongside it unchanged.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		// Lua numbers are doubles, and the (int) cast truncates toward zero. For example, 12.9
		// becomes 12 and -3.7 becomes -3. This applies to every numeric argument read this way
		// below.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		gcloud_voice.GCloudVoiceEngine.NoticeMessage o = obj.NoticeMessage_ParseFrom(arg0, arg1);
		// The result is a NoticeMessage object rather than an int, so PushObject hands Lua a
		// reference to it instead of a numeric return code.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Poll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// Poll takes no arguments beyond the engine, so the required count is 1.
		int o = obj.Poll();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.Pause();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Resume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.Resume();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JoinTeamRoom(IntPtr L)
	{
		// Three values are required: the engine, a string in slot 2 and an int in slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.JoinTeamRoom(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JoinNationalRoom(IntPtr L)
	{
		// JoinNationalRoom needs 4 values. Its third slot is a GCloudVoiceRole enum converted
		// through GetNetObject, and the int comes last in slot 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		gcloud_voice.GCloudVoiceRole arg1 = (gcloud_voice.GCloudVoiceRole)LuaScriptMgr.GetNetObject(L, 3, typeof(gcloud_voice.GCloudVoiceRole));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int o = obj.JoinNationalRoom(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int QuitRoom(IntPtr L)
	{
		// Requires the same shape as JoinTeamRoom: the engine, a string and a truncated int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.QuitRoom(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenMic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.OpenMic();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseMic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.CloseMic();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenSpeaker(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.OpenSpeaker();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseSpeaker(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.CloseSpeaker();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ApplyMessageKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// The single numeric argument is truncated to int before it is forwarded, so fractional
		// values from Lua are cut off.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.ApplyMessageKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMaxMessageLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// SetMaxMessageLength also passes one truncated int and pushes the engine's int result.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.SetMaxMessageLength(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartRecording(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// StartRecording takes a single string from slot 2, so its required count is 2.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.StartRecording(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopRecording(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.StopRecording();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UploadRecordedFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.UploadRecordedFile(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DownloadRecordedFile(IntPtr L)
	{
		// DownloadRecordedFile needs 4 values: the engine, two strings in slots 2 and 3, and a
		// truncated int in slot 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int o = obj.DownloadRecordedFile(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayRecordedFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// PlayRecordedFile forwards one string argument and returns the engine's int result.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int o = obj.PlayRecordedFile(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopPlayFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.StopPlayFile();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SpeechToText(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// SpeechToText reads a string and then a truncated int, in that order.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = obj.SpeechToText(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ForbidMemberVoice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// ForbidMemberVoice reads an int from slot 2 and a boolean from slot 3. GetBoolean handles
		// the Lua boolean conversion.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int o = obj.ForbidMemberVoice(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnableLog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// EnableLog takes one boolean, so its required count is 2.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		int o = obj.EnableLog(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMicLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// GetMicLevel takes no arguments beyond the engine. The level it returns is pushed as a
		// Lua number.
		int o = obj.GetMicLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpeakerLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.GetSpeakerLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetSpeakerVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// The volume value is truncated to int like the other numeric arguments.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.SetSpeakerVolume(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TestMic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		int o = obj.TestMic();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFileParam(IntPtr L)
	{
		// GetFileParam needs 4 values: a string in slot 2, a Lua array of ints in slot 3 and a Lua
		// array of floats in slot 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Both array arguments are built as new C# arrays from the Lua tables. Nothing here copies
		// their contents back into Lua after the engine call.
		int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
		float[] arg2 = LuaScriptMgr.GetArrayNumber<float>(L, 4);
		int o = obj.GetFileParam(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The only wrapper that takes five values: the engine, three unsigned numbers and an unsigned
	/// array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int invoke(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		gcloud_voice.GCloudVoiceEngine obj = (gcloud_voice.GCloudVoiceEngine)LuaScriptMgr.GetNetObjectSelf(L, 1, "gcloud_voice.GCloudVoiceEngine");
		// Each Lua number is cast straight to uint. The three scalars are passed in slot order 2,
		// 3 and 4.
		uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
		// The fifth slot is read as a Lua array and converted element by element to a uint array.
		uint[] arg3 = LuaScriptMgr.GetArrayNumber<uint>(L, 5);
		int ret = obj.invoke(arg0, arg1, arg2, arg3);
		// Like the other wrappers, it pushes the engine's int return value and reports one result.
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
}
