/*
 * Exposes the UserData.NotiFyStatus enum to Lua scripts through the LuaInterface bridge. Register
 * passes a fixed table of name and callback pairs to LuaScriptMgr.RegisterLib, so scripts can
 * reach each enum member by name under that library. Each Get callback ignores its Lua arguments,
 * pushes one enum value onto the Lua stack and returns 1. IntToEnum and EnumToInt convert in both
 * directions between plain Lua numbers and enum values. The only shared state is the static lookup
 * table, which is built once at type initialisation and only read afterwards, so Register must run
 * before any script uses these names.
 */
using System;
using LuaInterface;

/// <summary>
/// Every member that does work is static, so the class acts only as a holder for the callbacks and
/// their registration table.
/// </summary>
public class UserData_NotiFyStatusWrap
{
	/// <summary>
	/// The constructor does nothing; none of the code here creates or needs an instance, because
	/// every callback is static and reached through the registered table.
	/// </summary>
	public UserData_NotiFyStatusWrap()
	{      
	}

	/// <summary>
	/// Lookup table handed to RegisterLib: each entry pairs the name Lua scripts use with the
	/// static callback that serves it. A new enum member becomes visible to Lua only once it has
	/// both an entry here and a getter below. The last two entries are conversion helpers rather
	/// than enum values, yet they share the same set of names as the members, so no enum member may
	/// be called IntToEnum or EnumToInt.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("NULL", GetNULL),
		new LuaMethod("ID", GetID),
		new LuaMethod("USERUD", GetUSERUD),
		new LuaMethod("NAME", GetNAME),
		new LuaMethod("LEVEL", GetLEVEL),
		new LuaMethod("EXP", GetEXP),
		new LuaMethod("NEEDEXP", GetNEEDEXP),
		new LuaMethod("PRO", GetPRO),
		new LuaMethod("SP", GetSP),
		new LuaMethod("RANK", GetRANK),
		new LuaMethod("FAME", GetFAME),
		new LuaMethod("HONOR", GetHONOR),
		new LuaMethod("GODSHIP", GetGODSHIP),
		new LuaMethod("CONTRIBUTION", GetCONTRIBUTION),
		new LuaMethod("GOLD", GetGOLD),
		new LuaMethod("DIAMOND", GetDIAMOND),
		new LuaMethod("VIP", GetVIP),
		new LuaMethod("HP", GetHP),
		new LuaMethod("MAXHP", GetMAXHP),
		new LuaMethod("MP", GetMP),
		new LuaMethod("MAXMP", GetMAXMP),
		new LuaMethod("MINPHY", GetMINPHY),
		new LuaMethod("MAXPHY", GetMAXPHY),
		new LuaMethod("MINMAG", GetMINMAG),
		new LuaMethod("MAXMAG", GetMAXMAG),
		new LuaMethod("RESCRIT", GetRESCRIT),
		new LuaMethod("AC", GetAC),
		new LuaMethod("RESIST", GetRESIST),
		new LuaMethod("IGNORERESIST", GetIGNORERESIST),
		new LuaMethod("CRIT", GetCRIT),
		new LuaMethod("HIT", GetHIT),
		new LuaMethod("DODGE", GetDODGE),
		new LuaMethod("IGNOREAC", GetIGNOREAC),
		new LuaMethod("FIGHTPOWER", GetFIGHTPOWER),
		new LuaMethod("ROLEBAG", GetROLEBAG),
		new LuaMethod("EQUIPBAG", GetEQUIPBAG),
		new LuaMethod("TICKET", GetTICKET),
		new LuaMethod("MASTERYS", GetMASTERYS),
		new LuaMethod("POWERATK", GetPOWERATK),
		new LuaMethod("OFFLINE", GetOFFLINE),
		new LuaMethod("FASHIONS", GetFASHIONS),
		new LuaMethod("CARDLIST", GetCARDLIST),
		new LuaMethod("SETDATA", GetSETDATA),
		new LuaMethod("WELFARE", GetWELFARE),
		new LuaMethod("PLAYER", GetPLAYER),
		new LuaMethod("PRESTIGE", GetPRESTIGE),
		new LuaMethod("PRESTIGENAME", GetPRESTIGENAME),
		new LuaMethod("ENERGY", GetENERGY),
		new LuaMethod("SKILLKEY", GetSKILLKEY),
		new LuaMethod("UPLEVEL", GetUPLEVEL),
		new LuaMethod("NEEDUPLV", GetNEEDUPLV),
		new LuaMethod("PKMODEL", GetPKMODEL),
		new LuaMethod("PKVALUE", GetPKVALUE),
		new LuaMethod("FRIENDLY", GetFRIENDLY),
		new LuaMethod("ZONEID", GetZONEID),
		new LuaMethod("CONSUMEPOINT", GetCONSUMEPOINT),
		new LuaMethod("PETAIMODEL", GetPETAIMODEL),
		new LuaMethod("PAWNGOLD", GetPAWNGOLD),
		new LuaMethod("GUILDPOINT", GetGUILDPOINT),
		new LuaMethod("PETID", GetPETID),
		new LuaMethod("MAPID", GetMAPID),
		new LuaMethod("INSTANCEID", GetINSTANCEID),
		new LuaMethod("TREASUREPOINT", GetTREASUREPOINT),
		new LuaMethod("ALL", GetALL),
		new LuaMethod("IntToEnum", IntToEnum),
		new LuaMethod("EnumToInt", EnumToInt),
	};

	/// <summary>
	/// Takes a raw pointer to a live Lua state, and scripts running in that state can use these
	/// names only after this call.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The dotted string is the library name scripts use, and typeof ties that library to the
		// C# enum type so the bridge can link pushed values back to it.
		LuaScriptMgr.RegisterLib(L, "UserData.NotiFyStatus", typeof(UserData.NotiFyStatus), enums);
	}
        
	/// <summary>
	/// The attribute lets ahead-of-time compiled runtimes such as IL2CPP hand this static method to
	/// native Lua as a function pointer; without it the callback can fail on those platforms even
	/// though it works in the editor.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNULL(IntPtr L)
	{
		// Nothing is read from the Lua stack; the member is pushed as the single result. Every Get
		// method below repeats this pattern with a different member.
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.NULL);
		// Returning 1 follows the Lua C function convention: it is the count of values this call
		// left on the stack for the caller. It must match the number of pushes, or Lua will read
		// the wrong stack slots.
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetID(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.ID);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUSERUD(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.USERUD);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.NAME);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLEVEL(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.LEVEL);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.EXP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNEEDEXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.NEEDEXP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPRO(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PRO);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.SP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRANK(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.RANK);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.FAME);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHONOR(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.HONOR);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGODSHIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.GODSHIP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCONTRIBUTION(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.CONTRIBUTION);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGOLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.GOLD);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDIAMOND(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.DIAMOND);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.VIP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.HP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMAXHP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MAXHP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMAXMP(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MAXMP);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMINPHY(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MINPHY);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMAXPHY(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MAXPHY);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMINMAG(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MINMAG);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMAXMAG(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MAXMAG);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESCRIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.RESCRIT);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAC(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.AC);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetRESIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.RESIST);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIGNORERESIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.IGNORERESIST);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCRIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.CRIT);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetHIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.HIT);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDODGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.DODGE);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIGNOREAC(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.IGNOREAC);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFIGHTPOWER(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.FIGHTPOWER);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetROLEBAG(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.ROLEBAG);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEQUIPBAG(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.EQUIPBAG);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTICKET(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.TICKET);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMASTERYS(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MASTERYS);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPOWERATK(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.POWERATK);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetOFFLINE(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.OFFLINE);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFASHIONS(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.FASHIONS);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCARDLIST(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.CARDLIST);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSETDATA(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.SETDATA);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWELFARE(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.WELFARE);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPLAYER(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PLAYER);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPRESTIGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PRESTIGE);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPRESTIGENAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PRESTIGENAME);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetENERGY(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.ENERGY);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSKILLKEY(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.SKILLKEY);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUPLEVEL(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.UPLEVEL);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNEEDUPLV(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.NEEDUPLV);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPKMODEL(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PKMODEL);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPKVALUE(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PKVALUE);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFRIENDLY(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.FRIENDLY);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetZONEID(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.ZONEID);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCONSUMEPOINT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.CONSUMEPOINT);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPETAIMODEL(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PETAIMODEL);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPAWNGOLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PAWNGOLD);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGUILDPOINT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.GUILDPOINT);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPETID(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.PETID);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMAPID(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.MAPID);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetINSTANCEID(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.ID);
		return 1;
	}
            
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTREASUREPOINT(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.USERUD);
		return 1;
	}
            
	/// <summary>
	/// ALL goes through the same path as the single members; this getter only forwards whatever
	/// numeric value the enum gives it and does no combining of its own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetALL(IntPtr L)
	{
		LuaScriptMgr.Push(L, UserData.NotiFyStatus.ALL);
		return 1;
	}
            
	/// <summary>
	/// Turns a Lua number into a NotiFyStatus value, so scripts holding raw numbers, for example
	/// from network data, can get a typed enum back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, and casting it to long truncates toward zero, so 3.9
		// becomes 3 and -2.5 becomes -2. Under the standard Lua C API, an argument that is neither
		// a number nor a numeric string reads as 0.
		long arg0 = (long)LuaDLL.lua_tonumber(L, 1);
		// C# allows any integer to be cast to an enum, so a number with no matching member still
		// produces a value rather than an error. Range checks are left to the Lua caller.
		UserData.NotiFyStatus o = (UserData.NotiFyStatus)arg0;
		LuaScriptMgr.Push(L, o);
		// Exactly one value, the enum, is left on the stack for Lua.
		return 1;
	}
    
	/// <summary>
	/// The reverse of IntToEnum: it reads an enum value that came from Lua and hands its number
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnumToInt(IntPtr L)
	{
		// GetVarObject returns the first Lua argument as a plain object; the (long) cast unboxes
		// it, and only then is it cast to the enum type.
		UserData.NotiFyStatus arg0 = (UserData.NotiFyStatus)(long)LuaScriptMgr.GetVarObject(L, 1);
		// Casting back to long gives the enum's underlying numeric value. Passing that long to
		// Push sends Lua a number instead of an enum object.
		long o = (long)arg0;
		LuaScriptMgr.Push(L, o);
		// As with the getters, the single pushed number is the only result Lua receives.
		return 1;
	}
}
