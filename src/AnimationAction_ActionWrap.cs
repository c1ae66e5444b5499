/*
 * Exposes the AnimationAction.Action enum to Lua scripts as a library table named
 * "AnimationAction.Action". Register hands the enums array to LuaScriptMgr.RegisterLib, so each
 * entry name becomes a Lua function bound to a static C# callback. Each member callback pushes one
 * fixed enum value onto the Lua stack. IntToEnum and EnumToInt convert between Lua numbers and
 * enum values in each direction. Register must run against a live Lua state before any script uses
 * the table.
 */
using System;
using LuaInterface;

public class AnimationAction_ActionWrap
{
	public AnimationAction_ActionWrap() {}

	/// <summary>
	/// Name-to-callback table for RegisterLib, with one getter per enum member plus the two
	/// converters. A member added to AnimationAction.Action stays invisible to Lua until both a
	/// getter and an entry here exist.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NMOVE", GetNMOVE),
		new LuaMethod("FMOVE", GetFMOVE),
		new LuaMethod("FIDLE", GetFIDLE),
		new LuaMethod("NIDLE", GetNIDLE),
		new LuaMethod("STUN", GetSTUN),
		new LuaMethod("FBIRTH", GetFBIRTH),
		new LuaMethod("NBIRTH", GetNBIRTH),
		new LuaMethod("FHURT", GetFHURT),
		new LuaMethod("DEAD", GetDEAD),
		new LuaMethod("DOWN", GetDOWN),
		new LuaMethod("FFLY", GetFFLY),
		new LuaMethod("SITUP", GetSITUP),
		new LuaMethod("MAX_COUNT", GetMAX_COUNT),
		new LuaMethod("AVATAR_BEGIN", GetAVATAR_BEGIN),
		new LuaMethod("AVATAR_END", GetAVATAR_END),
		new LuaMethod("LEISURE", GetLEISURE),
		new LuaMethod("INTERACTIVE", GetINTERACTIVE),
		new LuaMethod("SPECIAL1", GetSPECIAL1),
		new LuaMethod("SPECIAL2", GetSPECIAL2),
		new LuaMethod("RIDE1", GetRIDE1),
		new LuaMethod("RIDE2", GetRIDE2),
		new LuaMethod("STANDPICK", GetSTANDPICK),
		new LuaMethod("SQUATPICK1", GetSQUATPICK1),
		new LuaMethod("SQUATPICK2", GetSQUATPICK2),
		new LuaMethod("SQUATPICK3", GetSQUATPICK3),
		new LuaMethod("NSHOW", GetNSHOW),
		new LuaMethod("IntToEnum", IntToEnum),	
		new LuaMethod("EnumToInt", EnumToInt),
	};

	/// <summary>
	/// L is the native Lua state pointer. Every callback registered through it receives that same
	/// state when Lua calls it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The typeof argument ties the library to the enum type, while the string sets the name
		// scripts use to reach it.
		LuaScriptMgr.RegisterLib(L, "AnimationAction.Action", typeof(AnimationAction.Action), enums);
	}

	/// <summary>
	/// The MonoPInvokeCallback attribute lets this static method be handed to native Lua code as a
	/// LuaCSFunction under ahead-of-time compilation. Every getter below follows this pattern: push
	/// one value, then return 1, the number of results Lua should take from the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNMOVE(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.NMOVE);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFMOVE(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.FMOVE);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFIDLE(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.FIDLE);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNIDLE(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.NIDLE);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTUN(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.STUN);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFBIRTH(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.FBIRTH);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNBIRTH(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.NBIRTH);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFHURT(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.FHURT);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDEAD(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.DEAD);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetDOWN(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.DOWN);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetFFLY(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.FFLY);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSITUP(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.SITUP);
        return 1;
    }

	/// <summary>
	/// Exposed like the other members. Its value comes from the enum definition, not from this
	/// wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetMAX_COUNT(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.MAX_COUNT);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAVATAR_BEGIN(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.AVATAR_BEGIN);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetAVATAR_END(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.AVATAR_END);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetLEISURE(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.LEISURE);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetINTERACTIVE(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.INTERACTIVE);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSPECIAL1(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.SPECIAL1);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSPECIAL2(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.SPECIAL2);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRIDE1(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.RIDE1);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetRIDE2(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.RIDE2);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSTANDPICK(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.STANDPICK);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSQUATPICK1(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.SQUATPICK1);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSQUATPICK2(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.SQUATPICK2);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetSQUATPICK3(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.SQUATPICK3);
        return 1;
    }

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetNSHOW(IntPtr L)
    {
		LuaScriptMgr.Push(L, AnimationAction.Action.NSHOW);
        return 1;
    }
	
	/// <summary>
	/// Converts a Lua number, read from the first argument, into an enum value that scripts can
	/// compare with the values returned by the getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and the int cast truncates toward zero, so 3.9 becomes 3
		// and -2.5 becomes -2. A non-numeric argument reads as 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast checks no range, so an integer matching no named member still produces an
		// Action holding that raw value.
		AnimationAction.Action o = (AnimationAction.Action)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Inverse of IntToEnum. It reads an enum value pushed earlier from the first argument and
	/// returns its underlying integer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// The object on the stack is unboxed straight to Action. Any argument that is not a boxed
		// Action makes this cast throw instead of returning a value.
		AnimationAction.Action arg0 = (AnimationAction.Action)LuaScriptMgr.GetVarObject(L, 1);
		// Casting to int yields the member's underlying number, which is widened to long for the
		// push, so Lua receives a plain number.
		LuaScriptMgr.Push(L, (long)(int)arg0);
		return 1;
	}
}
