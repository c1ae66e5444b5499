/*
 * Exposes the EaseType enum to Lua as a library named "EaseType". Register hands the enums table
 * to LuaScriptMgr.RegisterLib, which binds each Lua-side name to the static callback paired with
 * it. Every getter pushes one fixed enum value onto the Lua stack. IntToEnum and EnumToInt convert
 * in both directions between plain Lua numbers and enum values. The class holds no state beyond
 * that static table, so each callback depends only on the Lua state pointer it receives.
 */
using System;
using CommonUnity3D.UGUIAction;
using LuaInterface;

/// <summary>
/// Stateless wrapper: every callback is static and reads or writes only the Lua stack of the state
/// it is given.
/// </summary>
public class EaseTypeWrap
{
	/// <summary>
	/// Has no effect, because Register and all callbacks are static and no instance is needed to
	/// use them.
	/// </summary>
	public EaseTypeWrap()
	{
	}

	/// <summary>
	/// Binds each Lua-visible name to its callback; a string here is the key that scripts use, so
	/// renaming one changes the script-side API even if the enum member keeps its name. A new
	/// EaseType member is reachable through this library only after it has both a getter and an
	/// entry in this array.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("none", new LuaCSFunction(EaseTypeWrap.Getnone)),
		new LuaMethod("easeInQuad", new LuaCSFunction(EaseTypeWrap.GeteaseInQuad)),
		new LuaMethod("easeOutQuad", new LuaCSFunction(EaseTypeWrap.GeteaseOutQuad)),
		new LuaMethod("easeInOutQuad", new LuaCSFunction(EaseTypeWrap.GeteaseInOutQuad)),
		new LuaMethod("easeInCubic", new LuaCSFunction(EaseTypeWrap.GeteaseInCubic)),
		new LuaMethod("easeOutCubic", new LuaCSFunction(EaseTypeWrap.GeteaseOutCubic)),
		new LuaMethod("easeInOutCubic", new LuaCSFunction(EaseTypeWrap.GeteaseInOutCubic)),
		new LuaMethod("easeInQuart", new LuaCSFunction(EaseTypeWrap.GeteaseInQuart)),
		new LuaMethod("easeOutQuart", new LuaCSFunction(EaseTypeWrap.GeteaseOutQuart)),
		new LuaMethod("easeInOutQuart", new LuaCSFunction(EaseTypeWrap.GeteaseInOutQuart)),
		new LuaMethod("easeInQuint", new LuaCSFunction(EaseTypeWrap.GeteaseInQuint)),
		new LuaMethod("easeOutQuint", new LuaCSFunction(EaseTypeWrap.GeteaseOutQuint)),
		new LuaMethod("easeInOutQuint", new LuaCSFunction(EaseTypeWrap.GeteaseInOutQuint)),
		new LuaMethod("easeInSine", new LuaCSFunction(EaseTypeWrap.GeteaseInSine)),
		new LuaMethod("easeOutSine", new LuaCSFunction(EaseTypeWrap.GeteaseOutSine)),
		new LuaMethod("easeInOutSine", new LuaCSFunction(EaseTypeWrap.GeteaseInOutSine)),
		new LuaMethod("easeInExpo", new LuaCSFunction(EaseTypeWrap.GeteaseInExpo)),
		new LuaMethod("easeOutExpo", new LuaCSFunction(EaseTypeWrap.GeteaseOutExpo)),
		new LuaMethod("easeInOutExpo", new LuaCSFunction(EaseTypeWrap.GeteaseInOutExpo)),
		new LuaMethod("easeInCirc", new LuaCSFunction(EaseTypeWrap.GeteaseInCirc)),
		new LuaMethod("easeOutCirc", new LuaCSFunction(EaseTypeWrap.GeteaseOutCirc)),
		new LuaMethod("easeInOutCirc", new LuaCSFunction(EaseTypeWrap.GeteaseInOutCirc)),
		new LuaMethod("linear", new LuaCSFunction(EaseTypeWrap.Getlinear)),
		new LuaMethod("spring", new LuaCSFunction(EaseTypeWrap.Getspring)),
		new LuaMethod("easeInBounce", new LuaCSFunction(EaseTypeWrap.GeteaseInBounce)),
		new LuaMethod("easeOutBounce", new LuaCSFunction(EaseTypeWrap.GeteaseOutBounce)),
		new LuaMethod("easeInOutBounce", new LuaCSFunction(EaseTypeWrap.GeteaseInOutBounce)),
		new LuaMethod("easeInBack", new LuaCSFunction(EaseTypeWrap.GeteaseInBack)),
		new LuaMethod("easeOutBack", new LuaCSFunction(EaseTypeWrap.GeteaseOutBack)),
		new LuaMethod("easeInOutBack", new LuaCSFunction(EaseTypeWrap.GeteaseInOutBack)),
		new LuaMethod("easeInElastic", new LuaCSFunction(EaseTypeWrap.GeteaseInElastic)),
		new LuaMethod("easeOutElastic", new LuaCSFunction(EaseTypeWrap.GeteaseOutElastic)),
		new LuaMethod("easeInOutElastic", new LuaCSFunction(EaseTypeWrap.GeteaseInOutElastic)),
		new LuaMethod("punch", new LuaCSFunction(EaseTypeWrap.Getpunch)),
		new LuaMethod("IntToEnum", new LuaCSFunction(EaseTypeWrap.IntToEnum)),
		new LuaMethod("EnumToInt", new LuaCSFunction(EaseTypeWrap.EnumToInt))
	};

	/// <summary>
	/// Takes the raw Lua state pointer and installs the whole table in a single call; scripts can
	/// use "EaseType" in that state only once this has run.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Passes typeof(EaseType) together with the name, so the library is tied to this enum type
		// rather than being a bare table of functions.
		LuaScriptMgr.RegisterLib(L, "EaseType", typeof(EaseType), EaseTypeWrap.enums);
	}

	/// <summary>
	/// The attribute marks each callback as a LuaCSFunction target that is called back from native
	/// Lua code; it is repeated on every method handed to LuaMethod.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getnone(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.none);
		// The return value is the number of results left on the Lua stack: exactly one, the enum
		// value just pushed.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInCubic(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutCubic(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutCubic(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInQuart(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInQuart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutQuart(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutQuart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutQuart(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutQuart);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInQuint(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInQuint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutQuint(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutQuint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutQuint(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutQuint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInSine(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInSine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutSine(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutSine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutSine(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutSine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInExpo(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInExpo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutExpo(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutExpo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutExpo(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutExpo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInCirc(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInCirc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutCirc(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutCirc);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutCirc(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutCirc);
		return 1;
	}

	/// <summary>
	/// Like the other getters, this pushes the enum value itself rather than its integer, so
	/// scripts that need the number pass the result to EnumToInt.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getlinear(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.linear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getspring(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.spring);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInBounce(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInBounce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutBounce(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutBounce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutBounce(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutBounce);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutBack(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInElastic(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInElastic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseOutElastic(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeOutElastic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GeteaseInOutElastic(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.easeInOutElastic);
		return 1;
	}

	/// <summary>
	/// Last named getter; its entry sits just before the two conversion helpers at the end of
	/// enums.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Getpunch(IntPtr L)
	{
		LuaScriptMgr.Push(L, EaseType.punch);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// Reads argument 1 as a double and truncates it toward zero, so 2.9 becomes 2 and -1.5
		// becomes -1. A Lua value that is not a number reads as 0, because lua_tonumber returns 0
		// when it cannot convert.
		long num = (long)LuaDLL.lua_tonumber(L, 1);
		// The narrowing to int and the enum cast do no range check, so a number that matches no
		// EaseType member still yields an EaseType holding that raw value, with no error raised.
		EaseType o = (EaseType)((int)num);
		// The enum value goes back to Lua, so IntToEnum(EnumToInt(x)) returns the same value that
		// x holds.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// Argument 1 is taken as a boxed object and unboxed with an int cast. That cast succeeds
		// only when the box holds an int, or an enum whose underlying type is int. Any other box
		// throws InvalidCastException, and a null reference throws NullReferenceException.
		EaseType easeType = (EaseType)((int)LuaScriptMgr.GetVarObject(L, 1));
		// Pushes the value as a plain int so Lua receives an ordinary number, the reverse of
		// IntToEnum. For example, a value produced by IntToEnum(3) comes back as 3.
		LuaScriptMgr.Push(L, (int)easeType);
		return 1;
	}
}
