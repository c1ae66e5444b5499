/*
 * Exposes SDK.SDKWrapper to Lua scripts. Register builds one table of method bindings and one of
 * field accessor pairs, then hands both to LuaScriptMgr.RegisterLib under the global name
 * SDKWrapper. Each binding is a static callback that reads its arguments from the Lua stack (the
 * receiver sits in slot 1), calls the matching member on that instance, pushes any result, and
 * returns how many values it pushed. Field getters and setters share a nil-receiver check that
 * only picks the error text. Delegate setters wrap Lua functions into C# delegates so the SDK can
 * call back into script.
 */
using System;
using LuaInterface;

public class SDKWrapperWrap
{
	public SDKWrapperWrap()
	{
	}

	/// <summary>
	/// Computed once so GetClassType pushes the same Type object on every call instead of
	/// evaluating typeof each time.
	/// </summary>
	static Type classType = typeof(SDK.SDKWrapper);

	/// <summary>
	/// Must run against a Lua state before any script touches SDKWrapper, because until then the
	/// global name and its members are not bound in that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The string in each entry is the name scripts call, and the delegate is the callback that
		// runs. Renaming only one side leaves Lua pointing at the old name. Every name matches its
		// callback except New, which maps to _CreateSDKWrapper.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("IsNeedOrderID", IsNeedOrderID),
			new LuaMethod("load", load),
			new LuaMethod("init", init),
			new LuaMethod("Login", Login),
			new LuaMethod("LoginCustom", LoginCustom),
			new LuaMethod("SwitchAccount", SwitchAccount),
			new LuaMethod("HasAccountCenter", HasAccountCenter),
			new LuaMethod("ShowAccountCenter", ShowAccountCenter),
			new LuaMethod("SubmitExtraData", SubmitExtraData),
			new LuaMethod("supportShare", supportShare),
			new LuaMethod("shareTo", shareTo),
			new LuaMethod("share", share),
			new LuaMethod("Logout", Logout),
			new LuaMethod("Pay", Pay),
			new LuaMethod("Exit", Exit),
			new LuaMethod("SessionOpen", SessionOpen),
			new LuaMethod("SessionClose", SessionClose),
			new LuaMethod("CompleteTransaction", CompleteTransaction),
			new LuaMethod("startPush", startPush),
			new LuaMethod("getChannel", getChannel),
			new LuaMethod("getChannelName", getChannelName),
			new LuaMethod("OpenURL", OpenURL),
			new LuaMethod("NativeLog", NativeLog),
			new LuaMethod("Reboot", Reboot),
			new LuaMethod("SetDebugMode", SetDebugMode),
			new LuaMethod("HasPluginVoice", HasPluginVoice),
			new LuaMethod("JoinVoiceChannel", JoinVoiceChannel),
			new LuaMethod("LeaveVoiceChannel", LeaveVoiceChannel),
			new LuaMethod("IsEnableVoiceLocalAudio", IsEnableVoiceLocalAudio),
			new LuaMethod("IsEnableVoiceRemoteAudio", IsEnableVoiceRemoteAudio),
			new LuaMethod("SetEnableVoiceLocalAudio", SetEnableVoiceLocalAudio),
			new LuaMethod("SetEnableVoiceRemoteAudio", SetEnableVoiceRemoteAudio),
			new LuaMethod("New", _CreateSDKWrapper),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry pairs a getter with a setter for one member name. AppId, Channel, MacAddr,
		// IsUseSDKExit and Instance are given null as their setter, so these five have no write
		// callback registered here.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("onInitFailed", get_onInitFailed, set_onInitFailed),
			new LuaField("onInitSuccess", get_onInitSuccess, set_onInitSuccess),
			new LuaField("onLoginSuccess", get_onLoginSuccess, set_onLoginSuccess),
			new LuaField("onLoginFailed", get_onLoginFailed, set_onLoginFailed),
			new LuaField("sdkInterface", get_sdkInterface, set_sdkInterface),
			new LuaField("checkAppUpdateResult", get_checkAppUpdateResult, set_checkAppUpdateResult),
			new LuaField("channelUsername", get_channelUsername, set_channelUsername),
			new LuaField("sdkChannelId", get_sdkChannelId, set_sdkChannelId),
			new LuaField("AppId", get_AppId, null),
			new LuaField("Channel", get_Channel, null),
			new LuaField("MacAddr", get_MacAddr, null),
			new LuaField("IsUseSDKExit", get_IsUseSDKExit, null),
			new LuaField("SDKUserID", get_SDKUserID, set_SDKUserID),
			new LuaField("LoginType", get_LoginType, set_LoginType),
			new LuaField("Instance", get_Instance, null),
		};

		// The second type argument is passed as the base type, System.Object, alongside the
		// wrapped SDK.SDKWrapper type and both tables built above.
		LuaScriptMgr.RegisterLib(L, "SDKWrapper", typeof(SDK.SDKWrapper), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Backs SDKWrapper.New. The MonoPInvokeCallback attribute on this and every other callback
	/// lets ahead-of-time compiled Mono runtimes hand the static method to native Lua as a function
	/// pointer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateSDKWrapper(IntPtr L)
	{
		// lua_gettop gives the number of values Lua passed. A method-style call such as
		// SDKWrapper:New() also passes the library table as an extra argument.
		int count = LuaDLL.lua_gettop(L);

		// Only an argument-free call is accepted. With SDKWrapper.New() the count is 0 and a fresh
		// instance is pushed as one result. With SDKWrapper:New() or SDKWrapper.New(x) the count
		// is 1 and the call falls through to the error.
		if (count == 0)
		{
			SDK.SDKWrapper obj = new SDK.SDKWrapper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// The returned 0 tells Lua that no values were pushed.
		LuaDLL.luaL_error(L, "invalid arguments to method: SDK.SDKWrapper.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type, so scripts can pass the wrapped class to C# APIs that expect a
		// System.Type.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Handles reads of onInitFailed on an instance. Every instance getter below follows this same
	/// shape: fetch the receiver from slot 1, report a nil receiver, then push the member and
	/// return 1 for one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onInitFailed(IntPtr L)
	{
		// Slot 1 holds the object being indexed. The cast yields null when GetLuaObject finds no
		// wrapped object there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		// This branch only chooses the error message. A table in slot 1 means Lua looked up a name
		// that is not one of the registered members. Any other type means the script indexed a nil
		// value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onInitFailed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onInitFailed on a nil value");
			}
		}

		// The delegate currently stored in the field is pushed as it is, so Lua receives the C#
		// delegate itself rather than any Lua function that was assigned to it.
		LuaScriptMgr.Push(L, obj.onInitFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onInitSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onInitSuccess");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onInitSuccess on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.onInitSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onLoginSuccess");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLoginSuccess on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.onLoginSuccess);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onLoginFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onLoginFailed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLoginFailed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.onLoginFailed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sdkInterface(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name sdkInterface");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sdkInterface on a nil value");
			}
		}

		// sdkInterface is pushed with PushObject, like Instance, while the other getters use Push
		// for their member values.
		LuaScriptMgr.PushObject(L, obj.sdkInterface);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_checkAppUpdateResult(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name checkAppUpdateResult");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index checkAppUpdateResult on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.checkAppUpdateResult);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_channelUsername(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name channelUsername");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index channelUsername on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.channelUsername);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sdkChannelId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name sdkChannelId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sdkChannelId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.sdkChannelId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AppId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name AppId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AppId on a nil value");
			}
		}

		// AppId is read-only from Lua because its field entry registers no setter.
		LuaScriptMgr.Push(L, obj.AppId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Channel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name Channel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Channel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Channel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MacAddr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name MacAddr");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MacAddr on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.MacAddr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsUseSDKExit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name IsUseSDKExit");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsUseSDKExit on a nil value");
			}
		}

		// IsUseSDKExit is another read-only member. This getter is the only path Lua has to it.
		LuaScriptMgr.Push(L, obj.IsUseSDKExit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDKUserID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name SDKUserID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SDKUserID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SDKUserID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoginType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name LoginType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoginType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.LoginType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		// A static member, so no receiver is read from slot 1. It works the same whether it is
		// called on the class table or on an instance, and it pushes whatever SDKWrapper.Instance
		// currently holds.
		LuaScriptMgr.PushObject(L, SDK.SDKWrapper.Instance);
		return 1;
	}

	/// <summary>
	/// Setters follow the Lua assignment convention obj.name = value: slot 1 is the object, slot 2
	/// the member name, slot 3 the new value. That is why every setter reads index 3 and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onInitFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onInitFailed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onInitFailed on a nil value");
			}
		}

		// Only the type of slot 3 decides how the delegate is built, so a Lua function and a C#
		// delegate object can both be assigned.
		LuaTypes types0 = LuaDLL.lua_type(L, 3);

		// Any value that is not a Lua function is converted by GetNetObject to the delegate type.
		// This covers a delegate previously read through the getter and passed back.
		if (types0 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.onInitFailed = (SDK.SDKWrapper.DelegateFail)LuaScriptMgr.GetNetObject(L, 3, typeof(SDK.SDKWrapper.DelegateFail));
		}
		else
		{
			 // A Lua function cannot be stored in the field directly. It is held as a LuaFunction
			 // and wrapped in a C# lambda of the delegate's shape.
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 // The lambda captures both func and L, so the SDK's later callback runs on the Lua
			 // state that made the assignment.
			 obj.onInitFailed = (param0) =>
			 {
				  // The value returned by BeginPCall is handed to PCall and EndPCall. The 1 in
				  // PCall is the number of arguments pushed between BeginPCall and PCall, here
				  // just param0.
				  int error = func.BeginPCall();
				  LuaScriptMgr.Push(L, param0);
				  func.PCall(error, 1);
				  func.EndPCall(error);
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onInitSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onInitSuccess");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onInitSuccess on a nil value");
			}
		}

		LuaTypes types0 = LuaDLL.lua_type(L, 3);

		if (types0 != LuaTypes.LUA_TFUNCTION)
		{
			 // As with the other delegate setters, a non-function value goes through GetNetObject
			 // with the exact delegate type of the field.
			 obj.onInitSuccess = (SDK.SDKWrapper.DelegateInitSuccess)LuaScriptMgr.GetNetObject(L, 3, typeof(SDK.SDKWrapper.DelegateInitSuccess));
		}
		else
		{
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 // This callback takes no parameters, so the wrapper uses the plain Call path instead
			 // of the BeginPCall, push, PCall sequence used by the one-argument callbacks.
			 obj.onInitSuccess = () =>
			 {
				  func.Call();
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onLoginSuccess(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onLoginSuccess");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLoginSuccess on a nil value");
			}
		}

		LuaTypes types0 = LuaDLL.lua_type(L, 3);

		if (types0 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.onLoginSuccess = (SDK.SDKWrapper.DelegateLoginSuccess)LuaScriptMgr.GetNetObject(L, 3, typeof(SDK.SDKWrapper.DelegateLoginSuccess));
		}
		else
		{
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 // Same wrapping as onInitFailed, but with a one-parameter login-success delegate
			 // type.
			 obj.onLoginSuccess = (param0) =>
			 {
				  int error = func.BeginPCall();
				  // PushObject is used here where the failure callbacks use Push, so the success
				  // argument reaches Lua through the object-pushing path.
				  LuaScriptMgr.PushObject(L, param0);
				  func.PCall(error, 1);
				  func.EndPCall(error);
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onLoginFailed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name onLoginFailed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index onLoginFailed on a nil value");
			}
		}

		LuaTypes types0 = LuaDLL.lua_type(L, 3);

		if (types0 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.onLoginFailed = (SDK.SDKWrapper.DelegateFail)LuaScriptMgr.GetNetObject(L, 3, typeof(SDK.SDKWrapper.DelegateFail));
		}
		else
		{
			 LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			 // Shares the DelegateFail type with onInitFailed, so one C# delegate value can be
			 // assigned to either field.
			 obj.onLoginFailed = (param0) =>
			 {
				  int error = func.BeginPCall();
				  LuaScriptMgr.Push(L, param0);
				  func.PCall(error, 1);
				  func.EndPCall(error);
			 };
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sdkInterface(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name sdkInterface");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sdkInterface on a nil value");
			}
		}

		// Slot 3 is converted with GetNetObject to SDK.SDKInterface, and the result is stored as
		// the instance's interface object.
		obj.sdkInterface = (SDK.SDKInterface)LuaScriptMgr.GetNetObject(L, 3, typeof(SDK.SDKInterface));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_checkAppUpdateResult(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name checkAppUpdateResult");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index checkAppUpdateResult on a nil value");
			}
		}

		// GetString reads slot 3 as a string for this plain string member. The same call backs
		// channelUsername, sdkChannelId and SDKUserID.
		obj.checkAppUpdateResult = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_channelUsername(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name channelUsername");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index channelUsername on a nil value");
			}
		}

		obj.channelUsername = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sdkChannelId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name sdkChannelId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sdkChannelId on a nil value");
			}
		}

		obj.sdkChannelId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SDKUserID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name SDKUserID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SDKUserID on a nil value");
			}
		}

		obj.SDKUserID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LoginType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name LoginType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoginType on a nil value");
			}
		}

		// Lua numbers arrive as double, and the cast truncates toward zero: 2.9 is stored as 2 and
		// -1.5 as -1.
		obj.LoginType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// The method bindings below share one shape: check the argument count, fetch the receiver,
	/// convert any remaining slots, call the instance method, then push a result only if it returns
	/// one.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsNeedOrderID(IntPtr L)
	{
		// The count includes the receiver, so a colon call sdk:IsNeedOrderID() passes exactly 1.
		// Calling sdk.IsNeedOrderID() with a dot leaves slot 1 empty and fails here or when
		// fetching self.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The type name string is used to check that slot 1 holds an SDK.SDKWrapper before the
		// cast.
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// The bool result is pushed back and the callback returns 1, so Lua sees a single boolean
		// return value.
		bool o = obj.IsNeedOrderID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int load(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// Returns nothing to Lua. Whatever load changes is seen only through later reads of the
		// wrapped instance.
		obj.load();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.init();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.Login();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoginCustom(IntPtr L)
	{
		// Two slots: the receiver plus one string, so sdk:LoginCustom(s) is the only accepted
		// form.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.LoginCustom(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SwitchAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.SwitchAccount();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasAccountCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		bool o = obj.HasAccountCenter();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowAccountCenter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.ShowAccountCenter();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SubmitExtraData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// The second slot must hold an SDK.UserExtraData object created on the C# side;
		// GetNetObject converts it with that expected type.
		SDK.UserExtraData arg0 = (SDK.UserExtraData)LuaScriptMgr.GetNetObject(L, 2, typeof(SDK.UserExtraData));
		obj.SubmitExtraData(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int supportShare(IntPtr L)
	{
		// Takes the receiver plus one string and returns one boolean to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.supportShare(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int shareTo(IntPtr L)
	{
		// Three slots: the receiver and two strings, which are passed to shareTo in stack order as
		// arg0 and arg1.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.shareTo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int share(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.share(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.Logout();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// The payment parameters arrive as an SDK.PayParams object in slot 2, converted by
		// GetNetObject in the same way as UserExtraData above.
		SDK.PayParams arg0 = (SDK.PayParams)LuaScriptMgr.GetNetObject(L, 2, typeof(SDK.PayParams));
		obj.Pay(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Exit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.Exit();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SessionOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.SessionOpen();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SessionClose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.SessionClose();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CompleteTransaction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// The string in slot 2 is the only argument forwarded to CompleteTransaction.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.CompleteTransaction(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int startPush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.startPush(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getChannel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// The int result is pushed as a Lua number, so one value is returned to the script.
		int arg0 = obj.getChannel();
		LuaScriptMgr.Push(L, arg0);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int getChannelName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// The channel name string is pushed as the single return value.
		string arg0 = obj.getChannelName();
		LuaScriptMgr.Push(L, arg0);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OpenURL(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OpenURL(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NativeLog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.NativeLog(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Reboot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.Reboot();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetDebugMode(IntPtr L)
	{
		// Three slots are required: receiver, a boolean in slot 2 and a number in slot 3.
		LuaScriptMgr.CheckArgsCount(L, 3);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		// The number is truncated toward zero before the call, as with LoginType: 3.7 becomes 3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.SetDebugMode(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasPluginVoice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		bool o = obj.HasPluginVoice();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int JoinVoiceChannel(IntPtr L)
	{
		// Four slots: the receiver and three strings, forwarded in stack order as arg0, arg1 and
		// arg2, for example sdk:JoinVoiceChannel(a, b, c).
		LuaScriptMgr.CheckArgsCount(L, 4);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.JoinVoiceChannel(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LeaveVoiceChannel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		obj.LeaveVoiceChannel();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsEnableVoiceLocalAudio(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// The query result becomes the single boolean returned to Lua. IsEnableVoiceRemoteAudio
		// below works the same way.
		bool o = obj.IsEnableVoiceLocalAudio();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsEnableVoiceRemoteAudio(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		bool o = obj.IsEnableVoiceRemoteAudio();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetEnableVoiceLocalAudio(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// GetBoolean reads slot 2 as the flag passed to SetEnableVoiceLocalAudio.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetEnableVoiceLocalAudio(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetEnableVoiceRemoteAudio(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		SDK.SDKWrapper obj = (SDK.SDKWrapper)LuaScriptMgr.GetNetObjectSelf(L, 1, "SDK.SDKWrapper");
		// Mirrors the local-audio setter, reading the flag from slot 2 and returning no values.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetEnableVoiceRemoteAudio(arg0);
		return 0;
	}
}
