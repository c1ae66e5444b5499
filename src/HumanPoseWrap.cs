/*
 * Exposes the Unity HumanPose struct to Lua as "UnityEngine.HumanPose", with New, GetClassType and
 * three fields whose getters and setters run when a script reads or writes bodyPosition,
 * bodyRotation or muscles. Every accessor takes the pose from stack slot 1 and rejects a missing
 * object with a Lua error whose wording depends on whether slot 1 held a table. Because the pose
 * is a value type, setters modify an unboxed copy and must store it back with SetValueObject, or
 * the write would be lost.
 */
using System;
using LuaInterface;

public class HumanPoseWrap
{
	public HumanPoseWrap() { }
	static Type classType = typeof(UnityEngine.HumanPose);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateHumanPose),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("bodyPosition", get_bodyPosition, set_bodyPosition),
			new LuaField("bodyRotation", get_bodyRotation, set_bodyRotation),
			new LuaField("muscles", get_muscles, set_muscles),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.HumanPose", typeof(UnityEngine.HumanPose), regs, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHumanPose(IntPtr L)
	{
		// Takes no arguments; the pose starts with default field values and is pushed as a value
		// rather than as a reference.
		LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.HumanPose obj = new UnityEngine.HumanPose();
        LuaScriptMgr.PushValue(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bodyPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// A table in slot 1 that maps to no pose means the member name is unknown to it; any other
		// value, such as nil, is reported as indexing a nil value.
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bodyPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bodyPosition on a nil value");
			}
		}

		UnityEngine.HumanPose obj = (UnityEngine.HumanPose)o;
        LuaScriptMgr.Push(L, obj.bodyPosition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bodyRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bodyRotation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bodyRotation on a nil value");
			}
		}

		UnityEngine.HumanPose obj = (UnityEngine.HumanPose)o;
        LuaScriptMgr.Push(L, obj.bodyRotation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_muscles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name muscles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index muscles on a nil value");
			}
		}

		UnityEngine.HumanPose obj = (UnityEngine.HumanPose)o;
        // muscles is a float array, so it goes out through PushArray rather than Push.
        LuaScriptMgr.PushArray(L, obj.muscles);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bodyPosition(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bodyPosition");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bodyPosition on a nil value");
			}
		}

		UnityEngine.HumanPose obj = (UnityEngine.HumanPose)o;
		// The new value is read from slot 3; slot 2 is not read here.
		obj.bodyPosition = LuaScriptMgr.GetVector3(L, 3);
        // The cast above unboxed a copy, so the assignment only changed the local; writing it back
        // into slot 1 makes the change visible to the script.
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bodyRotation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bodyRotation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bodyRotation on a nil value");
			}
		}

		UnityEngine.HumanPose obj = (UnityEngine.HumanPose)o;
		obj.bodyRotation = LuaScriptMgr.GetQuaternion(L, 3);
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_muscles(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name muscles");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index muscles on a nil value");
			}
		}

		UnityEngine.HumanPose obj = (UnityEngine.HumanPose)o;
        // GetArrayNumber<float> converts the Lua value in slot 3 into a float array for the
        // muscles field.
        obj.muscles = LuaScriptMgr.GetArrayNumber<float>(L, 3);
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}
}
