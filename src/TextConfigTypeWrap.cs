/*
 * Exposes the members of the TextConfig.Type enum to Lua as a library table named TextConfig.Type.
 * The static enums table pairs each Lua-visible name with a callback, and Register hands that
 * table to LuaScriptMgr.RegisterLib. Each named getter pushes one fixed enum value onto the Lua
 * stack. IntToEnum and EnumToInt convert between a Lua number and the enum in either direction. No
 * state is kept beyond the static table, which is built once when the class is first used.
 */
using System;
using LuaInterface;

public class TextConfigTypeWrap
{
	/// <summary>
	/// Instances carry no state; every member used from Lua is static.
	/// </summary>
	public TextConfigTypeWrap()
	{
	}

	/// <summary>
	/// Registration table handed to RegisterLib. The string in each entry, not the C# method name,
	/// is the key Lua sees, so "TEST" is served by GetTEST. A new enum member needs both a getter
	/// below and an entry here to be reachable by name, although IntToEnum can still produce it
	/// from its number.
	/// </summary>
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("TEST", GetTEST),
		new LuaMethod("SCENEEVENT", GetSCENEEVENT),
		new LuaMethod("LOGIN", GetLOGIN),
		new LuaMethod("PUBLICCFG", GetPUBLICCFG),
		new LuaMethod("QUEST", GetQUEST),
		new LuaMethod("OFFLINEUP", GetOFFLINEUP),
		new LuaMethod("SKILL", GetSKILL),
		new LuaMethod("ITEM", GetITEM),
		new LuaMethod("VALKYRIE", GetVALKYRIE),
		new LuaMethod("INTERACTIVE", GetINTERACTIVE),
		new LuaMethod("CARD", GetCARD),
		new LuaMethod("CHAT", GetCHAT),
		new LuaMethod("SIGN", GetSIGN),
		new LuaMethod("INVITATION", GetINVITATION),
		new LuaMethod("DEMUTATION", GetDEMUTATION),
		new LuaMethod("FRIEND", GetFRIEND),
		new LuaMethod("SUIT", GetSUIT),
		new LuaMethod("MEDAL", GetMEDAL),
		new LuaMethod("ATTRIBUTE", GetATTRIBUTE),
		new LuaMethod("EQUIPATTRIBUTEMAP", GetEQUIPATTRIBUTEMAP),
		new LuaMethod("SKILLDATA", GetSKILLDATA),
		new LuaMethod("MOUNT", GetMOUNT),
		new LuaMethod("MAIL", GetMAIL),
		new LuaMethod("TEAM", GetTEAM),
		new LuaMethod("MAGICRING", GetMAGICRING),
		new LuaMethod("TITLE", GetTITLE),
		new LuaMethod("ACHIEVEMENT", GetACHIEVEMENT),
		new LuaMethod("TITLE_ATTRIBUTE", GetTITLE_ATTRIBUTE),
		new LuaMethod("UPSTAIRS", GetUPSTAIRS),
		new LuaMethod("CHANGE", GetCHANGE),
		new LuaMethod("FUBEN", GetFUBEN),
		new LuaMethod("PK", GetPK),
		new LuaMethod("MAP", GetMAP),
		new LuaMethod("PET", GetPET),
		new LuaMethod("TALISMAN", GetTALISMAN),
		new LuaMethod("SOUND", GetSOUND),
		new LuaMethod("SOLO", GetSOLO),
		new LuaMethod("VIP", GetVIP),
		new LuaMethod("VS", GetVS),
		new LuaMethod("TRANSACTION", GetTRANSACTION),
		new LuaMethod("SOS", GetSOS),
		new LuaMethod("SHOP", GetSHOP),
		new LuaMethod("LEADERBOARD", GetLEADERBOARD),
		new LuaMethod("RECHARGE", GetRECHARGE),
		new LuaMethod("ACTIVITY", GetACTIVITY),
		new LuaMethod("GUILD", GetGUILD),
		new LuaMethod("ALLY", GetALLY),
		new LuaMethod("GUIDE", GetGUIDE),
		new LuaMethod("CROSS_SERVER", GetCROSS_SERVER),
		new LuaMethod("BOSSHOME", GetBOSSHOME),
		new LuaMethod("REWARDPK", GetREWARDPK),
		new LuaMethod("DAILY_THING", GetDAILY_THING),
		new LuaMethod("LIMIT", GetLIMIT),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	/// <summary>
	/// Call this with the target Lua state. The enum's System.Type is passed along with the table,
	/// so the registered names are tied to TextConfig.Type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "TextConfig.Type", typeof(TextConfig.Type), enums);
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code may invoke, which
	/// ahead-of-time compiled builds need for delegates passed to native code. Every callback in
	/// this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTEST(IntPtr L)
	{
		// Getters ignore any arguments on the stack. They push one value on top, and the return of
		// 1 tells Lua to take just that topmost value as the single result.
		LuaScriptMgr.Push(L, TextConfig.Type.TEST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSCENEEVENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SCENEEVENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLOGIN(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPUBLICCFG(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.PUBLICCFG);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQUEST(IntPtr L)
	{
		// This has the same shape as GetTEST; only the pushed constant differs. If an entry name
		// and the constant pushed here ever disagree, Lua gets that constant under the entry's
		// name.
		LuaScriptMgr.Push(L, TextConfig.Type.QUEST);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOFFLINEUP(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.OFFLINEUP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSKILL(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SKILL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetITEM(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.ITEM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVALKYRIE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.VALKYRIE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetINTERACTIVE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.INTERACTIVE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.CARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCHAT(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.CHAT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSIGN(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SIGN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetINVITATION(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.INVITATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDEMUTATION(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.DEMUTATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFRIEND(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.FRIEND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSUIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SUIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMEDAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.MEDAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetATTRIBUTE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.ATTRIBUTE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEQUIPATTRIBUTEMAP(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.EQUIPATTRIBUTEMAP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSKILLDATA(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SKILLDATA);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMOUNT(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.MOUNT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMAIL(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.MAIL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTEAM(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.TEAM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMAGICRING(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.MAGICRING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTITLE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.TITLE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetACHIEVEMENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.ACHIEVEMENT);
		return 1;
	}

	/// <summary>
	/// The underscore is kept in the table entry too, so the Lua-side key matches the C# member
	/// name exactly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTITLE_ATTRIBUTE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.TITLE_ATTRIBUTE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUPSTAIRS(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.UPSTAIRS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCHANGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.CHANGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFUBEN(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.FUBEN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPK(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.PK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMAP(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.MAP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPET(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.PET);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTALISMAN(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.TALISMAN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSOUND(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SOUND);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSOLO(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SOLO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.VIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetVS(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.VS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTRANSACTION(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.TRANSACTION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSOS(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SOS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSHOP(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.SHOP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLEADERBOARD(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.LEADERBOARD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRECHARGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.RECHARGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetACTIVITY(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.ACTIVITY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGUILD(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.GUILD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetALLY(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.ALLY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetGUIDE(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.GUIDE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCROSS_SERVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.CROSS_SERVER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBOSSHOME(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.BOSSHOME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetREWARDPK(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.REWARDPK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDAILY_THING(IntPtr L)
	{
		LuaScriptMgr.Push(L, TextConfig.Type.DAILY_THING);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLIMIT(IntPtr L)
	{
		// This is the last named getter. The conversion helpers that follow are entries in the
		// same table, so Lua finds them beside the enum names.
		LuaScriptMgr.Push(L, TextConfig.Type.LIMIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives a double, and a non-numeric argument yields 0, which maps to
		// whichever member has value 0, if any. The cast to long truncates toward zero, so 3.9
		// becomes 3 and -2.5 becomes -2.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		// C# enum casts do not check range, so a number with no named member still yields a
		// TextConfig.Type, and it is pushed as is.
		TextConfig.Type o = (TextConfig.Type)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		// The object at slot 1 is unboxed as int. It therefore has to be a boxed int or an
		// int-backed value of this enum, such as one pushed by the getters or by IntToEnum.
		TextConfig.Type arg0 = (TextConfig.Type)((int)LuaScriptMgr.GetVarObject(L, 1));
		// The value is widened to long so the long overload of Push is chosen. For example, a
		// member with value 7 comes back to Lua as 7.
		long o = (long)((int)arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
