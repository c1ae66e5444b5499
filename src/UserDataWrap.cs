/*
 * Exposes the C# UserData class to Lua scripts as a library named UserData. Register builds a
 * table of callable methods and a table of property accessors, then installs both on a Lua state.
 * Each entry is a static callback that takes the Lua state L and finds the UserData instance at
 * stack index 1. It reads any further arguments from the stack, converts them to C# types, calls
 * the matching UserData member and pushes any result, returning how many values it pushed.
 * Property getters and setters share one guard that raises a Lua error when index 1 holds no
 * UserData. Methods with several C# overloads pick one by argument count and Lua types, tried in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using XmdsCommon.Message;
using XmdsCommon.Plugin;
using LuaInterface;
using pomelo;
using pomelo.player;

/// <summary>
/// A static bridge between Lua and UserData. The instance constructor sets no state, and every
/// callback works on the object that Lua passes in at index 1.
/// </summary>
public class UserDataWrap
{
	public UserDataWrap() {}
	/// <summary>
	/// Cached Type that GetClassType hands back to Lua on each call.
	/// </summary>
	private static Type classType = typeof(UserData);

	/// <summary>
	/// Must run on a Lua state before scripts call any UserData member or field through the names
	/// registered here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Each LuaMethod pairs the name Lua scripts call with a static callback below. The name
		// "New" maps to _CreateUserData rather than to a UserData member, and GetClassType returns
		// the cached Type instead of calling into an instance.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CanUseAgent", CanUseAgent),
			new LuaMethod("PlayCrossServerRequest", PlayCrossServerRequest),
			new LuaMethod("DamageRankInfoRequest", DamageRankInfoRequest),
			new LuaMethod("GetPKLv", GetPKLv),
			new LuaMethod("SetAutoFight", SetAutoFight),
			new LuaMethod("InitNetWork", InitNetWork),
			new LuaMethod("Clear", Clear),
			new LuaMethod("MockItem", MockItem),
			new LuaMethod("GetPro", GetPro),
			new LuaMethod("GetProAvatarImage", GetProAvatarImage),
			new LuaMethod("GetProIcon", GetProIcon),
			new LuaMethod("GetAttribute", GetAttribute),
			new LuaMethod("StatusToKey", StatusToKey),
			new LuaMethod("Key2Status", Key2Status),
			new LuaMethod("TryToGetIntAttribute", TryToGetIntAttribute),
			new LuaMethod("TryToGetLongAttribute", TryToGetLongAttribute),
			new LuaMethod("SetAttribute", SetAttribute),
			new LuaMethod("ContainsKey", ContainsKey),
			new LuaMethod("CheckSeek", CheckSeek),
			new LuaMethod("StartSeek", StartSeek),
			new LuaMethod("StartSeekAfterChangeScene", StartSeekAfterChangeScene),
			new LuaMethod("StopSeek", StopSeek),
			new LuaMethod("Seek", Seek),
			new LuaMethod("IsSeekState", IsSeekState),
			new LuaMethod("ShowDeadLastWords", ShowDeadLastWords),
			new LuaMethod("OnReceivePlayerBattlePropsChangeEventB2C", OnReceivePlayerBattlePropsChangeEventB2C),
			new LuaMethod("GetItemPackByType", GetItemPackByType),
			new LuaMethod("ReadPlayerInfo", ReadPlayerInfo),
			new LuaMethod("GetClientConfig", GetClientConfig),
			new LuaMethod("SetClientConfig", SetClientConfig),
			new LuaMethod("SetModelData", SetModelData),
			new LuaMethod("SetActorTestament", SetActorTestament),
			new LuaMethod("pickUpDropItem", pickUpDropItem),
			new LuaMethod("AttachObserver", AttachObserver),
			new LuaMethod("DetachObserver", DetachObserver),
			new LuaMethod("AttachLuaObserver", AttachLuaObserver),
			new LuaMethod("DetachLuaObserver", DetachLuaObserver),
			new LuaMethod("Notify", Notify),
			new LuaMethod("OpenBagGrid", OpenBagGrid),
			new LuaMethod("BagPackUp", BagPackUp),
			new LuaMethod("DiscardBagItem", DiscardBagItem),
			new LuaMethod("EquipItem", EquipItem),
			new LuaMethod("UnEquipItem", UnEquipItem),
			new LuaMethod("New", _CreateUserData),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a property name with a getter and a setter. A null setter leaves no
		// write path from Lua for that field; this applies to MapID, the five bag fields, Actor,
		// Position, Direction, Guild and ShowUnitScene.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("seekPathChange", get_seekPathChange, set_seekPathChange),
			new LuaField("ObjectId", get_ObjectId, set_ObjectId),
			new LuaField("RoleID", get_RoleID, set_RoleID),
			new LuaField("UserId", get_UserId, set_UserId),
			new LuaField("Name", get_Name, set_Name),
			new LuaField("Pro", get_Pro, set_Pro),
			new LuaField("Force", get_Force, set_Force),
			new LuaField("SceneId", get_SceneId, set_SceneId),
			new LuaField("SceneType", get_SceneType, set_SceneType),
			new LuaField("MapID", get_MapID, null),
			new LuaField("SceneName", get_SceneName, set_SceneName),
			new LuaField("SceneUseAgent", get_SceneUseAgent, set_SceneUseAgent),
			new LuaField("SceneCanRide", get_SceneCanRide, set_SceneCanRide),
			new LuaField("ChangePkType", get_ChangePkType, set_ChangePkType),
			new LuaField("PetHP", get_PetHP, set_PetHP),
			new LuaField("Avt", get_Avt, set_Avt),
			new LuaField("AvatarList", get_AvatarList, set_AvatarList),
			new LuaField("RoleBag", get_RoleBag, null),
			new LuaField("StoreBag", get_StoreBag, null),
			new LuaField("RoleEquipBag", get_RoleEquipBag, null),
			new LuaField("SaleItemBag", get_SaleItemBag, null),
			new LuaField("TalismanBag", get_TalismanBag, null),
			new LuaField("Actor", get_Actor, null),
			new LuaField("Position", get_Position, null),
			new LuaField("Direction", get_Direction, null),
			new LuaField("AutoFight", get_AutoFight, set_AutoFight),
			new LuaField("RidingMount", get_RidingMount, set_RidingMount),
			new LuaField("Guild", get_Guild, null),
			new LuaField("Seekpath", get_Seekpath, set_Seekpath),
			new LuaField("ShowUnitNum", get_ShowUnitNum, set_ShowUnitNum),
			new LuaField("ShowUnitScene", get_ShowUnitScene, null),
		};

		// Installs both tables under the Lua name UserData, bound to typeof(UserData), with
		// System.Object given as the base type.
		LuaScriptMgr.RegisterLib(L, "UserData", typeof(UserData), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// MonoPInvokeCallback marks each static method as a LuaCSFunction that native Lua can call
	/// back into. This one backs UserData.New, which accepts no arguments at all.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUserData(IntPtr L)
	{
		// lua_gettop gives the number of values Lua passed. UserData.New() passes none, so count
		// is 0.
		int count = LuaDLL.lua_gettop(L);

		// Only the empty call builds an object; there is no overload that takes constructor
		// arguments.
		if (count == 0)
		{
			// A fresh UserData from its parameterless constructor, pushed as Lua userdata;
			// returning 1 tells Lua one result is waiting on the stack.
			UserData obj = new UserData();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any argument, for example UserData.New(5) with count 1, raises a Lua error.
			// luaL_error does not return normally, so the return 0 after it only completes the
			// method's int signature.
			LuaDLL.luaL_error(L, "invalid arguments to method: UserData.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type as the single result.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters are reached when Lua reads obj.field, so index 1 holds the object being indexed.
	/// Every getter below has this shape and differs only in the member it reads and the push call
	/// it uses.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_seekPathChange(IntPtr L)
	{
		// GetLuaObject maps the Lua value at index 1 back to its C# object. The null branch
		// handles values that carry no wrapped object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			// The Lua type picks the message: a table at index 1 means a script indexed a table
			// lacking this member, and any other value is reported as indexing nil.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// luaL_error raises a Lua error and does not return, so when obj is null the
				// member read below is never reached.
				LuaDLL.luaL_error(L, "unknown member name seekPathChange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index seekPathChange on a nil value");
			}
		}

		// Pushes the delegate currently held in seekPathChange; set_seekPathChange is the only
		// path here that assigns it.
		LuaScriptMgr.Push(L, obj.seekPathChange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ObjectId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectId on a nil value");
			}
		}

		// ObjectId is stored as uint. set_ObjectId fills it from a Lua number with the fraction
		// dropped.
		LuaScriptMgr.Push(L, obj.ObjectId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleID on a nil value");
			}
		}

		// RoleID goes out as a string, matching set_RoleID, which reads it with GetString.
		LuaScriptMgr.Push(L, obj.RoleID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UserId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserId on a nil value");
			}
		}

		// UserId is likewise a string and is paired with set_UserId.
		LuaScriptMgr.Push(L, obj.UserId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name is read as it stands; set_Name writes it from the string at index 3.
		LuaScriptMgr.Push(L, obj.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Pro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Pro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Pro on a nil value");
			}
		}

		// Pro is an int here, while the GetPro method further down returns a string, so the field
		// and the method are separate reads.
		LuaScriptMgr.Push(L, obj.Pro);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Force(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Force");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Force on a nil value");
			}
		}

		// Force is pushed as an int and written back by set_Force with truncation.
		LuaScriptMgr.Push(L, obj.Force);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneId on a nil value");
			}
		}

		// SceneId is paired with set_SceneId, which stores an int.
		LuaScriptMgr.Push(L, obj.SceneId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneType on a nil value");
			}
		}

		// SceneType is an int and can be replaced from Lua through set_SceneType.
		LuaScriptMgr.Push(L, obj.SceneType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MapID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				// MapID has no setter registered, so this getter is its only Lua entry point.
				LuaDLL.luaL_error(L, "unknown member name MapID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MapID on a nil value");
			}
		}

		// Pushes MapID as a read-only value for Lua.
		LuaScriptMgr.Push(L, obj.MapID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneName on a nil value");
			}
		}

		// SceneName is a string with a matching setter.
		LuaScriptMgr.Push(L, obj.SceneName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneUseAgent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneUseAgent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneUseAgent on a nil value");
			}
		}

		// SceneUseAgent is stored as an int, and set_SceneUseAgent truncates the incoming number
		// to fit.
		LuaScriptMgr.Push(L, obj.SceneUseAgent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneCanRide(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneCanRide");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneCanRide on a nil value");
			}
		}

		// SceneCanRide is also an int, not a boolean, so Lua sees a number here.
		LuaScriptMgr.Push(L, obj.SceneCanRide);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChangePkType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangePkType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangePkType on a nil value");
			}
		}

		// ChangePkType is pushed as an int.
		LuaScriptMgr.Push(L, obj.ChangePkType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PetHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PetHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PetHP on a nil value");
			}
		}

		// PetHP is an int; a setter call with 99.6 stores 99.
		LuaScriptMgr.Push(L, obj.PetHP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Avt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Avt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Avt on a nil value");
			}
		}

		// Avt is a string field with a string setter.
		LuaScriptMgr.Push(L, obj.Avt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AvatarList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AvatarList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AvatarList on a nil value");
			}
		}

		// AvatarList uses PushObject, so Lua receives the list as userdata rather than as a Lua
		// table of entries.
		LuaScriptMgr.PushObject(L, obj.AvatarList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleBag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleBag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleBag on a nil value");
			}
		}

		// RoleBag, like the other bag getters that follow, uses PushObject and has no setter
		// registered in Register.
		LuaScriptMgr.PushObject(L, obj.RoleBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StoreBag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StoreBag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StoreBag on a nil value");
			}
		}

		// StoreBag is read-only from Lua.
		LuaScriptMgr.PushObject(L, obj.StoreBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleEquipBag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleEquipBag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleEquipBag on a nil value");
			}
		}

		// RoleEquipBag is read-only from Lua.
		LuaScriptMgr.PushObject(L, obj.RoleEquipBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SaleItemBag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SaleItemBag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SaleItemBag on a nil value");
			}
		}

		// SaleItemBag is read-only from Lua.
		LuaScriptMgr.PushObject(L, obj.SaleItemBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TalismanBag(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TalismanBag");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TalismanBag on a nil value");
			}
		}

		// TalismanBag is read-only from Lua and is the last of the five bag fields.
		LuaScriptMgr.PushObject(L, obj.TalismanBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Actor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Actor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Actor on a nil value");
			}
		}

		// Actor is pushed as an object and cannot be assigned from Lua.
		LuaScriptMgr.PushObject(L, obj.Actor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Position(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Position");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Position on a nil value");
			}
		}

		// Position uses Push rather than PushObject, and it has no setter in the field table.
		LuaScriptMgr.Push(L, obj.Position);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Direction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Direction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Direction on a nil value");
			}
		}

		// Direction is pushed with Push and has no setter either.
		LuaScriptMgr.Push(L, obj.Direction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AutoFight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoFight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoFight on a nil value");
			}
		}

		// AutoFight as a property is pushed as a boolean. The SetAutoFight method is a separate
		// way to change it and takes an extra string.
		LuaScriptMgr.Push(L, obj.AutoFight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RidingMount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RidingMount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RidingMount on a nil value");
			}
		}

		// RidingMount is a boolean with a boolean setter.
		LuaScriptMgr.Push(L, obj.RidingMount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Guild(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Guild");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Guild on a nil value");
			}
		}

		// Guild is read-only from Lua and pushed with Push.
		LuaScriptMgr.Push(L, obj.Guild);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Seekpath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Seekpath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Seekpath on a nil value");
			}
		}

		// Seekpath is a List<Vector2>, pushed as userdata.
		LuaScriptMgr.PushObject(L, obj.Seekpath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowUnitNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowUnitNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowUnitNum on a nil value");
			}
		}

		// ShowUnitNum is an int with a matching setter.
		LuaScriptMgr.Push(L, obj.ShowUnitNum);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ShowUnitScene(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowUnitScene");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowUnitScene on a nil value");
			}
		}

		// ShowUnitScene is read-only from Lua and pushed as an object.
		LuaScriptMgr.PushObject(L, obj.ShowUnitScene);
		return 1;
	}

	/// <summary>
	/// Setters are reached by obj.field = value, so the stack holds the object at 1, the field name
	/// at 2 and the new value at 3. Every setter below reads index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_seekPathChange(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		// The same null guard as the getters: an error is raised before obj is written.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name seekPathChange");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index seekPathChange on a nil value");
			}
		}

		// A Lua function at index 3 is wrapped in a new delegate. Any other value, such as an
		// existing C# OnSeekpathChange delegate, is converted directly by GetNetObject.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 obj.seekPathChange = (UserData.OnSeekpathChange)LuaScriptMgr.GetNetObject(L, 3, typeof(UserData.OnSeekpathChange));
		}
		else
		{
			// The Lua function at index 3 is captured by the lambda below and called each time the
			// delegate fires.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			// The wrapper pushes the path list as one userdata argument and calls the Lua function
			// in protected mode. BeginPCall records the stack top and EndPCall restores it, so
			// each callback leaves the stack as it found it; no return value is read.
			obj.seekPathChange = (System.Collections.Generic.List<UnityEngine.Vector2> param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				// The 1 passed to PCall matches the single argument pushed just before.
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		// Setters push nothing, so they return 0.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ObjectId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ObjectId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ObjectId on a nil value");
			}
		}

		// Lua numbers arrive as doubles, and the cast drops the fraction, so assigning 42.9 stores
		// 42.
		obj.ObjectId = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RoleID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleID on a nil value");
			}
		}

		// GetString reads index 3 as the new RoleID.
		obj.RoleID = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UserId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name UserId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index UserId on a nil value");
			}
		}

		// UserId is replaced with the string at index 3.
		obj.UserId = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Name(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}

		// Name is replaced with the string at index 3.
		obj.Name = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Pro(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Pro");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Pro on a nil value");
			}
		}

		// The (int) cast truncates toward zero: 2.7 gives 2 and -2.7 gives -2.
		obj.Pro = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Force(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Force");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Force on a nil value");
			}
		}

		// Force is truncated the same way as Pro.
		obj.Force = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SceneId(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneId on a nil value");
			}
		}

		// SceneId takes the truncated number at index 3.
		obj.SceneId = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SceneType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneType on a nil value");
			}
		}

		// SceneType takes the truncated number at index 3.
		obj.SceneType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SceneName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneName on a nil value");
			}
		}

		// SceneName is replaced with the string at index 3.
		obj.SceneName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SceneUseAgent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneUseAgent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneUseAgent on a nil value");
			}
		}

		// SceneUseAgent takes an int, so a Lua boolean here is not the expected input.
		obj.SceneUseAgent = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SceneCanRide(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SceneCanRide");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SceneCanRide on a nil value");
			}
		}

		// SceneCanRide takes an int, truncated like the other number setters.
		obj.SceneCanRide = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ChangePkType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChangePkType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChangePkType on a nil value");
			}
		}

		// ChangePkType takes an int, truncated like the other number setters.
		obj.ChangePkType = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PetHP(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PetHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PetHP on a nil value");
			}
		}

		// PetHP takes an int; 150.8 stores 150.
		obj.PetHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Avt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Avt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Avt on a nil value");
			}
		}

		// Avt is replaced with the string at index 3.
		obj.Avt = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AvatarList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AvatarList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AvatarList on a nil value");
			}
		}

		// GetNetObject converts the value at index 3 to List<XmdsAvatarInfo>, and the cast assigns
		// the result as the new AvatarList.
		obj.AvatarList = (System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AutoFight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AutoFight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AutoFight on a nil value");
			}
		}

		// Writes the AutoFight property directly, with no second argument, which is unlike the
		// SetAutoFight method.
		obj.AutoFight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RidingMount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RidingMount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RidingMount on a nil value");
			}
		}

		// RidingMount takes the boolean at index 3.
		obj.RidingMount = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Seekpath(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Seekpath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Seekpath on a nil value");
			}
		}

		// Replaces the whole Seekpath list with the List<Vector2> converted from index 3.
		obj.Seekpath = (System.Collections.Generic.List<UnityEngine.Vector2>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Vector2>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ShowUnitNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		UserData obj = (UserData)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ShowUnitNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ShowUnitNum on a nil value");
			}
		}

		// ShowUnitNum takes the truncated number at index 3.
		obj.ShowUnitNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Method wrappers are called as obj:Method(...). The colon puts the object at index 1, and
	/// CheckArgsCount includes it, so ud:CanUseAgent() is one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CanUseAgent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf fetches the receiver at index 1 as a UserData.
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		System.Boolean o = obj.CanUseAgent();
		// Pushes the boolean result for Lua to test.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayCrossServerRequest(IntPtr L)
	{
		// Takes only the receiver; nothing is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		obj.PlayCrossServerRequest();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DamageRankInfoRequest(IntPtr L)
	{
		// Takes only the receiver, calls DamageRankInfoRequest and returns no values.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		obj.DamageRankInfoRequest();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPKLv(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		XmdsCommon.Plugin.PKInfo.PKLevel o = obj.GetPKLv();
		// The PKLevel enum value is pushed as the single result.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAutoFight(IntPtr L)
	{
		// ud:SetAutoFight(true, "s") passes ud, the boolean and the string, which is the 3 values
		// checked here.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetAutoFight(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitNetWork(IntPtr L)
	{
		// InitNetWork takes only the receiver and returns nothing to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		obj.InitNetWork();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// The receiver plus one boolean, which is forwarded to Clear.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Clear(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MockItem(IntPtr L)
	{
		// The receiver plus two numbers, each truncated to int before MockItem runs; MockItem(7.9,
		// 2) passes 7 and 2.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.MockItem(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPro(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// GetPro returns a string, separate from the int Pro field.
		System.String o = obj.GetPro();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetProAvatarImage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Pushes the string that GetProAvatarImage returns.
		System.String o = obj.GetProAvatarImage();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetProIcon(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Pushes the string that GetProIcon returns.
		System.String o = obj.GetProIcon();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAttribute(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Picks an overload by the type at index 2. With 2 values, a string selects
		// GetAttribute(string), and that test runs first. Otherwise a NotiFyStatus value selects
		// GetAttribute(NotiFyStatus).
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(string)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.String arg0 = LuaScriptMgr.GetString(L, 2);
			System.Object o = obj.GetAttribute(arg0);
			// The attribute is typed only as object, so PushVarObject chooses how to push it from
			// its runtime value.
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(UserData.NotiFyStatus)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			// In this branch the enum is fetched with GetLuaObject and cast, while the
			// NotiFyStatus readers further down use GetNetObject with the enum type.
			UserData.NotiFyStatus arg0 = (UserData.NotiFyStatus)LuaScriptMgr.GetLuaObject(L, 2);
			System.Object o = obj.GetAttribute(arg0);
			LuaScriptMgr.PushVarObject(L, o);
			return 1;
		}
		else
		{
			// Any other count or type mix, such as a number at index 2, raises a Lua error naming
			// GetAttribute.
			LuaDLL.luaL_error(L, "invalid arguments to method: UserData.GetAttribute");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StatusToKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// GetNetObject converts index 2 to NotiFyStatus before StatusToKey runs; the string result
		// is pushed.
		UserData.NotiFyStatus arg0 = (UserData.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(UserData.NotiFyStatus));
		System.String o = obj.StatusToKey(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Key2Status(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The reverse direction: the string at index 2 goes in and the NotiFyStatus that
		// Key2Status returns is pushed.
		UserData.NotiFyStatus o = obj.Key2Status(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryToGetIntAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// The receiver, a NotiFyStatus and an int are all required, which makes 3 values.
		UserData.NotiFyStatus arg0 = (UserData.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(UserData.NotiFyStatus));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Both arguments are forwarded in order, and the int result is pushed.
		System.Int32 o = obj.TryToGetIntAttribute(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryToGetLongAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		UserData.NotiFyStatus arg0 = (UserData.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(UserData.NotiFyStatus));
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Same argument shape as TryToGetIntAttribute, but the result is an Int64.
		System.Int64 o = obj.TryToGetLongAttribute(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetAttribute(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Four values are required: the receiver, the status, a value and a boolean flag.
		UserData.NotiFyStatus arg0 = (UserData.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(UserData.NotiFyStatus));
		// GetVarObject reads index 3 without a fixed target type, so the value reaches
		// SetAttribute as a plain object.
		System.Object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		// SetAttribute returns an Int64, and this is pushed back as the single result.
		System.Int64 o = obj.SetAttribute(arg0,arg1,arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		UserData.NotiFyStatus arg0 = (UserData.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(UserData.NotiFyStatus));
		// Two NotiFyStatus values, from indexes 2 and 3, are passed to ContainsKey in that order.
		UserData.NotiFyStatus arg1 = (UserData.NotiFyStatus)LuaScriptMgr.GetNetObject(L, 3, typeof(UserData.NotiFyStatus));
		System.Boolean o = obj.ContainsKey(arg0,arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckSeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// CheckSeek takes only the receiver and returns nothing.
		obj.CheckSeek();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartSeek(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overloads are tried in order. With 5 values, a string at index 3 selects StartSeek(int,
		// string, int, string), as in ud:StartSeek(10, "a", 2, "b"). Moving the branches would
		// change which overload a call reaches.
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(System.Int32), typeof(string), typeof(System.Int32), typeof(string)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			// Once CheckTypes has passed, lua_tonumber reads the numbers directly, and the int
			// cast drops any fraction.
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.String arg1 = LuaScriptMgr.GetString(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.String arg3 = LuaScriptMgr.GetString(L, 5);
			obj.StartSeek(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(System.Int32), typeof(System.Int32), typeof(System.Int32), typeof(string)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.String arg3 = LuaScriptMgr.GetString(L, 5);
			obj.StartSeek(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 6)
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
			// The sixth value must convert to Dictionary<string,string>; GetNetObject does that
			// conversion.
			System.Collections.Generic.Dictionary<string, string> arg4 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Collections.Generic.Dictionary<string, string>));
			obj.StartSeek(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		else
		{
			// Any other count, or a 5-value call that matches neither pattern, raises a Lua error
			// naming StartSeek.
			LuaDLL.luaL_error(L, "invalid arguments to method: UserData.StartSeek");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartSeekAfterChangeScene(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Four values select the (int, float, float) overload without a type check. The numbers at
		// indexes 3 and 4 are narrowed from double to float.
		if (count == 4)
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			obj.StartSeekAfterChangeScene(arg0,arg1,arg2);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(System.Int32), typeof(string), typeof(System.Int32), typeof(string)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.String arg1 = LuaScriptMgr.GetString(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.String arg3 = LuaScriptMgr.GetString(L, 5);
			obj.StartSeekAfterChangeScene(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(System.Int32), typeof(System.Int32), typeof(System.Int32), typeof(string)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			System.Int32 arg2 = (int)LuaDLL.lua_tonumber(L, 4);
			System.String arg3 = LuaScriptMgr.GetString(L, 5);
			obj.StartSeekAfterChangeScene(arg0,arg1,arg2,arg3);
			return 0;
		}
		else if (count == 6)
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			System.String arg3 = LuaScriptMgr.GetLuaString(L, 5);
			System.Collections.Generic.Dictionary<string, string> arg4 = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 6, typeof(System.Collections.Generic.Dictionary<string, string>));
			obj.StartSeekAfterChangeScene(arg0,arg1,arg2,arg3,arg4);
			return 0;
		}
		else
		{
			// Counts other than 4, 5 or 6, or a 5-value call that fails both checks, end here with
			// a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: UserData.StartSeekAfterChangeScene");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StopSeek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// StopSeek takes only the receiver.
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		obj.StopSeek();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Seek(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With three values, a string at index 3 selects Seek(int, string), for example ud:Seek(3,
		// "x"). Otherwise two numbers select Seek(int, int), for example ud:Seek(3, 8).
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(System.Int32), typeof(string)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.String arg1 = LuaScriptMgr.GetString(L, 3);
			obj.Seek(arg0,arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(UserData), typeof(System.Int32), typeof(System.Int32)))
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			System.Int32 arg1 = (int)LuaDLL.lua_tonumber(L, 3);
			obj.Seek(arg0,arg1);
			return 0;
		}
		else if (count == 4)
		{
			UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
			System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
			obj.Seek(arg0,arg1,arg2);
			return 0;
		}
		else
		{
			// Other counts, or three values that match neither pattern, raise a Lua error naming
			// Seek.
			LuaDLL.luaL_error(L, "invalid arguments to method: UserData.Seek");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsSeekState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Pushes the boolean that IsSeekState returns.
		System.Boolean o = obj.IsSeekState();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowDeadLastWords(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// ShowDeadLastWords takes only the receiver.
		obj.ShowDeadLastWords();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnReceivePlayerBattlePropsChangeEventB2C(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Index 2 must convert to PlayerBattlePropChangeEventB2C, and index 3 is truncated from a
		// Lua number to long.
		XmdsCommon.Message.PlayerBattlePropChangeEventB2C arg0 = (XmdsCommon.Message.PlayerBattlePropChangeEventB2C)LuaScriptMgr.GetNetObject(L, 2, typeof(XmdsCommon.Message.PlayerBattlePropChangeEventB2C));
		System.Int64 arg1 = (long)LuaScriptMgr.GetNumber(L, 3);
		obj.OnReceivePlayerBattlePropsChangeEventB2C(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetItemPackByType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Index 2 is truncated to int as the pack type, and the returned ItemPack is pushed as
		// userdata.
		ItemPack o = obj.GetItemPackByType(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadPlayerInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Six values: the receiver, then a pomelo.player.Player at index 2.
		pomelo.player.Player arg0 = (pomelo.player.Player)LuaScriptMgr.GetNetObject(L, 2, typeof(pomelo.player.Player));
		// Then four numbers at indexes 3 to 6, each truncated to int and forwarded in stack order.
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Int32 arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		System.Int32 arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.ReadPlayerInfo(arg0,arg1,arg2,arg3,arg4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClientConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// The string at index 2 is passed in, and the string that GetClientConfig returns is
		// pushed.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String o = obj.GetClientConfig(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetClientConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// The receiver, two strings and a boolean, which are forwarded to SetClientConfig in stack
		// order.
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.SetClientConfig(arg0,arg1,arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetModelData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// The number at index 2 is truncated to int for SetModelData.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetModelData(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetActorTestament(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// SetActorTestament takes only the receiver.
		obj.SetActorTestament();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int pickUpDropItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // arg1 starts null and is then filled from index 3 by one of the two routes below.
        UserData.OnDropItemPicked arg1 = null;
        LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

        // A non-function value at index 3 is converted as an existing OnDropItemPicked delegate; a
        // Lua function is wrapped instead.
        if (funcType3 != LuaTypes.LUA_TFUNCTION)
        {
            arg1 = (UserData.OnDropItemPicked)LuaScriptMgr.GetNetObject(L, 3, typeof(UserData.OnDropItemPicked));
        }
        else
        {
            LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
            // The wrapper pushes the string it is given as the single argument and calls the Lua
            // function in protected mode. BeginPCall and EndPCall keep the stack top where it was.
            arg1 = (string param0) =>
            {
                int top = func.BeginPCall();
                LuaScriptMgr.Push(L, param0);
                func.PCall(top, 1);
                func.EndPCall(top);
            };
        }

        // The delegate is built before this call, so pickUpDropItem receives a ready callback
        // together with the string from index 2.
        obj.pickUpDropItem(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Index 2 must convert to a C# IObserver<UserData>, which is passed to AttachObserver.
		IObserver<UserData> arg0 = (IObserver<UserData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<UserData>));
		obj.AttachObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// The same conversion as AttachObserver, but the observer is passed to DetachObserver.
		IObserver<UserData> arg0 = (IObserver<UserData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<UserData>));
		obj.DetachObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AttachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// The int at index 2 and the Lua table at index 3 are both passed to AttachLuaObserver.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		obj.AttachLuaObserver(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DetachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// DetachLuaObserver receives only the int at index 2, not a table.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.DetachLuaObserver(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// The Lua number is truncated to long before Notify is called.
		System.Int64 arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.Notify(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenBagGrid(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Two numbers, each truncated to int, are passed to OpenBagGrid in order.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OpenBagGrid(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int BagPackUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// One number, truncated to int, is passed to BagPackUp.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.BagPackUp(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DiscardBagItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// Two numbers, each truncated to int, are passed to DiscardBagItem in order.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DiscardBagItem(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EquipItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// One number, truncated to int, is passed to EquipItem.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.EquipItem(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnEquipItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UserData obj = (UserData)LuaScriptMgr.GetNetObjectSelf(L, 1, "UserData");
		// One number, truncated to int, is passed to UnEquipItem.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.UnEquipItem(arg0);
		return 0;
	}
}
