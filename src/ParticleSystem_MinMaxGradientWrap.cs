/*
 * Exposes UnityEngine.ParticleSystem.MinMaxGradient to Lua using the same scheme as the
 * MinMaxCurve wrapper. Register publishes New, GetClassType and five property getter/setter pairs.
 * Colors cross the boundary as Lua tables converted by GetColor, while gradients travel as .NET
 * object references. Each setter edits an unboxed copy of the struct taken from slot 1 and writes
 * it back with SetValueObject, so those two steps must stay together.
 */
using System;
using LuaInterface;

public class ParticleSystem_MinMaxGradientWrap
{
	/// <summary>
	/// Pairs each property name with its getter and setter, and registers them together with the
	/// two methods under the struct's full Lua name.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		var methods = new LuaMethod[]
		{
			new LuaMethod("New", _CreateParticleSystem_MinMaxGradient),
			new LuaMethod("GetClassType", GetClassType),
		};

		var fields = new LuaField[]
		{
			new LuaField("mode", get_mode, set_mode),
			new LuaField("gradientMax", get_gradientMax, set_gradientMax),
			new LuaField("gradientMin", get_gradientMin, set_gradientMin),
			new LuaField("colorMax", get_colorMax, set_colorMax),
			new LuaField("colorMin", get_colorMin, set_colorMin),
		};

		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystem.MinMaxGradient", typeof(UnityEngine.ParticleSystem.MinMaxGradient), methods, fields, null);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateParticleSystem_MinMaxGradient(IntPtr L)
	{
		// For one argument, Gradient is tested before LuaTable; for two, the Gradient pair is
		// tested before the table pair. A call gets the first signature its argument types fit.
		int count = LuaDLL.lua_gettop(L);

		if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Gradient)))
		{
			UnityEngine.Gradient arg0 = (UnityEngine.Gradient)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Gradient));
			UnityEngine.ParticleSystem.MinMaxGradient obj = new UnityEngine.ParticleSystem.MinMaxGradient(arg0);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 1 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable)))
		{
			// A single Lua table is converted by GetColor into a Color and passed to the Color
			// overload of the constructor.
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 1);
			UnityEngine.ParticleSystem.MinMaxGradient obj = new UnityEngine.ParticleSystem.MinMaxGradient(arg0);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.Gradient), typeof(UnityEngine.Gradient)))
		{
			// Two Gradient objects select the two-gradient constructor.
			UnityEngine.Gradient arg0 = (UnityEngine.Gradient)LuaScriptMgr.GetNetObject(L, 1, typeof(UnityEngine.Gradient));
			UnityEngine.Gradient arg1 = (UnityEngine.Gradient)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Gradient));
			UnityEngine.ParticleSystem.MinMaxGradient obj = new UnityEngine.ParticleSystem.MinMaxGradient(arg0, arg1);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaTable), typeof(LuaTable)))
		{
			// Two tables are each converted by GetColor, giving the two-color constructor.
			UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 1);
			UnityEngine.Color arg1 = LuaScriptMgr.GetColor(L, 2);
			UnityEngine.ParticleSystem.MinMaxGradient obj = new UnityEngine.ParticleSystem.MinMaxGradient(arg0, arg1);
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		else if (count == 0)
		{
			// New() with no arguments yields the struct's default value.
			UnityEngine.ParticleSystem.MinMaxGradient obj = new UnityEngine.ParticleSystem.MinMaxGradient();
			LuaScriptMgr.PushValue(L, obj);
			return 1;
		}
		// There is no three-argument form. Mixed pairs, such as a Gradient with a table, match
		// neither two-argument branch, so they also end here.
		LuaDLL.luaL_error(L, "invalid arguments to method: ParticleSystem.MinMaxGradient.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Gives Lua the System.Type stored in classType.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mode(IntPtr L)
	{
		// The receiver comes from slot 1. If it cannot be resolved, the error below reports either
		// an unknown member (for a table) or an index on nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mode");
			else
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
        // The copy is only read, so no write-back is needed. The mode is cast to Enum to select
        // the enum overload of Push.
        LuaScriptMgr.Push(L, (Enum)obj.mode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gradientMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gradientMax");
			else
				LuaDLL.luaL_error(L, "attempt to index gradientMax on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
        // Gradient is a reference type, so it is pushed with PushObject.
        LuaScriptMgr.PushObject(L, obj.gradientMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gradientMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gradientMin");
			else
				LuaDLL.luaL_error(L, "attempt to index gradientMin on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
        LuaScriptMgr.PushObject(L, obj.gradientMin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_colorMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name colorMax");
			else
				LuaDLL.luaL_error(L, "attempt to index colorMax on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
        // The Color is pushed through Push, not PushObject, matching how the color setters read
        // colors back with GetColor.
        LuaScriptMgr.Push(L, obj.colorMax);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_colorMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name colorMin");
			else
				LuaDLL.luaL_error(L, "attempt to index colorMin on a nil value");
		}

		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
        LuaScriptMgr.Push(L, obj.colorMin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name mode");
			else
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
		// The new mode is read from slot 3 and cast to ParticleSystemGradientMode. Slot 2 is not
		// read.
		obj.mode = (UnityEngine.ParticleSystemGradientMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.ParticleSystemGradientMode));
        // The struct was unboxed into a copy, so it must be written back into slot 1, or the
        // change is lost.
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gradientMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gradientMax");
			else
				LuaDLL.luaL_error(L, "attempt to index gradientMax on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
		// The Gradient reference from slot 3 is stored in the copy before the write-back.
		obj.gradientMax = (UnityEngine.Gradient)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Gradient));
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gradientMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name gradientMin");
			else
				LuaDLL.luaL_error(L, "attempt to index gradientMin on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
		obj.gradientMin = (UnityEngine.Gradient)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.Gradient));
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_colorMax(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name colorMax");
			else
				LuaDLL.luaL_error(L, "attempt to index colorMax on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
		// GetColor reads slot 3, so Lua supplies a color in the same table form the constructor
		// accepts.
		obj.colorMax = LuaScriptMgr.GetColor(L, 3);
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_colorMin(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name colorMin");
			else
				LuaDLL.luaL_error(L, "attempt to index colorMin on a nil value");
		}
		UnityEngine.ParticleSystem.MinMaxGradient obj = (UnityEngine.ParticleSystem.MinMaxGradient)o;
		obj.colorMin = LuaScriptMgr.GetColor(L, 3);
        // Writes the copy back into slot 1. Without this step, the new colorMin would not reach
        // the value Lua holds.
        LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	/// <summary>
	/// Type handle returned by GetClassType. It is initialized before that method first reads it.
	/// </summary>
	static Type classType = typeof(UnityEngine.ParticleSystem.MinMaxGradient);
}
