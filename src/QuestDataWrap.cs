/*
 * Makes QuestData usable from Lua: Register builds a method table and a field table and passes
 * both to LuaScriptMgr.RegisterLib under the global name "QuestData". Each callback reads its
 * arguments from the Lua stack, with the QuestData instance in slot 1, calls the matching
 * QuestData member, pushes any result and returns how many values it pushed. Field getters and
 * setters fetch the instance with GetLuaObject and raise a Lua error themselves when slot 1 holds
 * no QuestData. Method callbacks instead check the argument count first and then unwrap slot 1
 * with GetNetObjectSelf. None of these callbacks can be reached from Lua until Register has run on
 * that state.
 */
using LuaInterface;
using Pomelo.DotNetClient;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class QuestDataWrap
{
	/// <summary>
	/// Cached once and handed back unchanged by every GetClassType call.
	/// </summary>
	private static Type classType = typeof(QuestData);

	public static void Register(IntPtr L)
	{
		// The strings are the names Lua code sees; "New" is routed to _CreateQuestData, and
		// "GetClassType" has no QuestData counterpart.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("UpdateTask", new LuaCSFunction(QuestDataWrap.UpdateTask)),
			new LuaMethod("GetIntParam", new LuaCSFunction(QuestDataWrap.GetIntParam)),
			new LuaMethod("GetStringParam", new LuaCSFunction(QuestDataWrap.GetStringParam)),
			new LuaMethod("IsSeekable", new LuaCSFunction(QuestDataWrap.IsSeekable)),
			new LuaMethod("Seek", new LuaCSFunction(QuestDataWrap.Seek)),
			new LuaMethod("GetTargetString", new LuaCSFunction(QuestDataWrap.GetTargetString)),
			new LuaMethod("GetBeforePromptString", new LuaCSFunction(QuestDataWrap.GetBeforePromptString)),
			new LuaMethod("IsInterActiveNpc", new LuaCSFunction(QuestDataWrap.IsInterActiveNpc)),
			new LuaMethod("GetFormatProgress", new LuaCSFunction(QuestDataWrap.GetFormatProgress)),
			new LuaMethod("AttachObserver", new LuaCSFunction(QuestDataWrap.AttachObserver)),
			new LuaMethod("DetachObserver", new LuaCSFunction(QuestDataWrap.DetachObserver)),
			new LuaMethod("DetachAllObserver", new LuaCSFunction(QuestDataWrap.DetachAllObserver)),
			new LuaMethod("Notify", new LuaCSFunction(QuestDataWrap.Notify)),
			new LuaMethod("AttachLuaObserver", new LuaCSFunction(QuestDataWrap.AttachLuaObserver)),
			new LuaMethod("DetachLuaObserver", new LuaCSFunction(QuestDataWrap.DetachLuaObserver)),
			new LuaMethod("New", new LuaCSFunction(QuestDataWrap._CreateQuestData)),
			new LuaMethod("GetClassType", new LuaCSFunction(QuestDataWrap.GetClassType))
		};
		// A null second callback means no setter is registered, so of these fields only mLocalData
		// and TempSeekInfo get a write function from this table.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("mLocalData", new LuaCSFunction(QuestDataWrap.get_mLocalData), new LuaCSFunction(QuestDataWrap.set_mLocalData)),
			new LuaField("Type", new LuaCSFunction(QuestDataWrap.get_Type), null),
			new LuaField("SubType", new LuaCSFunction(QuestDataWrap.get_SubType), null),
			new LuaField("State", new LuaCSFunction(QuestDataWrap.get_State), null),
			new LuaField("PreState", new LuaCSFunction(QuestDataWrap.get_PreState), null),
			new LuaField("Progress", new LuaCSFunction(QuestDataWrap.get_Progress), null),
			new LuaField("LeftTime", new LuaCSFunction(QuestDataWrap.get_LeftTime), null),
			new LuaField("TemplateID", new LuaCSFunction(QuestDataWrap.get_TemplateID), null),
			new LuaField("TempSeekInfo", new LuaCSFunction(QuestDataWrap.get_TempSeekInfo), new LuaCSFunction(QuestDataWrap.set_TempSeekInfo)),
			new LuaField("SubmitNpcId", new LuaCSFunction(QuestDataWrap.get_SubmitNpcId), null),
			new LuaField("AcceptNpcId", new LuaCSFunction(QuestDataWrap.get_AcceptNpcId), null),
			new LuaField("TargetId", new LuaCSFunction(QuestDataWrap.get_TargetId), null),
			new LuaField("Name", new LuaCSFunction(QuestDataWrap.get_Name), null),
			new LuaField("IsFightQuest", new LuaCSFunction(QuestDataWrap.get_IsFightQuest), null)
		};
		// typeof(object) is passed as the last argument alongside the QuestData type and both
		// tables.
		LuaScriptMgr.RegisterLib(L, "QuestData", typeof(QuestData), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateQuestData(IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack, and only exactly one is
		// accepted; zero or two arguments fall through to the error.
		int num = LuaDLL.lua_gettop(L);
		if (num == 1)
		{
			// GetNumber returns a double, so the cast truncates toward zero: 1001.7 becomes
			// template ID 1001.
			int templateID = (int)LuaScriptMgr.GetNumber(L, 1);
			QuestData obj = new QuestData(templateID);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// luaL_error raises a Lua error; the return 0 that follows reports no results.
		LuaDLL.luaL_error(L, "invalid arguments to method: QuestData.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mLocalData(IntPtr L)
	{
		// Slot 1 holds the object being indexed; GetLuaObject's result is cast to QuestData, and a
		// null result selects one of the two error messages below.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			// A Lua table with no QuestData behind it is reported as an unknown member, while nil
			// or any other value is reported as indexing a nil value.
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLocalData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLocalData on a nil value");
			}
		}
		// PushObject rather than Push is used here because mLocalData is a Dictionary and is
		// handed to Lua as an object reference.
		LuaScriptMgr.PushObject(L, questData.mLocalData);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Type(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Type on a nil value");
			}
		}
		// Which Push overload runs is chosen at compile time from the static type of the property
		// being pushed.
		LuaScriptMgr.Push(L, questData.Type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SubType(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SubType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SubType on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.SubType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_State(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name State");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index State on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.State);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_PreState(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PreState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PreState on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.PreState);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Progress(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Progress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Progress on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.Progress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LeftTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeftTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeftTime on a nil value");
			}
		}
		// Same lookup and error handling as get_Type; only the member name and the pushed property
		// differ.
		LuaScriptMgr.Push(L, questData.LeftTime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TemplateID(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TemplateID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TemplateID on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.TemplateID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TempSeekInfo(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TempSeekInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TempSeekInfo on a nil value");
			}
		}
		// Reads the same property that set_TempSeekInfo below assigns.
		LuaScriptMgr.Push(L, questData.TempSeekInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SubmitNpcId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SubmitNpcId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SubmitNpcId on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.SubmitNpcId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_AcceptNpcId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AcceptNpcId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AcceptNpcId on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.AcceptNpcId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TargetId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TargetId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TargetId on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.TargetId);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Name");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Name on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.Name);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsFightQuest(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsFightQuest");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsFightQuest on a nil value");
			}
		}
		LuaScriptMgr.Push(L, questData.IsFightQuest);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mLocalData(IntPtr L)
	{
		// Setters check slot 1 with the same two error messages as the getters before touching the
		// instance.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mLocalData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mLocalData on a nil value");
			}
		}
		// The new value is read from slot 3 and slot 2 is never read; GetNetObject is asked for a
		// Dictionary<string, object>, and the result is cast to that type.
		questData.mLocalData = (Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 3, typeof(Dictionary<string, object>));
		// A setter pushes nothing, so it reports zero results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TempSeekInfo(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		QuestData questData = (QuestData)luaObject;
		if (questData == null)
		{
			if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TempSeekInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TempSeekInfo on a nil value");
			}
		}
		// The string for the new value also comes from slot 3, matching set_mLocalData.
		questData.TempSeekInfo = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateTask(IntPtr L)
	{
		// The count includes the instance itself, so 5 means self plus four arguments, such as
		// q:UpdateTask(a, b, c, true) from Lua.
		LuaScriptMgr.CheckArgsCount(L, 5);
		// GetNetObjectSelf is given the name "QuestData" when it unwraps slot 1.
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// The three numbers are truncated to int and passed, together with the boolean from slot
		// 5, in stack order to QuestData.UpdateTask.
		int value = (int)LuaScriptMgr.GetNumber(L, 2);
		int value2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int value3 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool value4 = LuaScriptMgr.GetBoolean(L, 5);
		questData.UpdateTask(value, value2, value3, value4);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetIntParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// The key is read as a Lua string from slot 2 and passed unchanged to GetIntParam; its int
		// result is the single value returned to Lua.
		string key = LuaScriptMgr.GetLuaString(L, 2);
		int intParam = questData.GetIntParam(key);
		LuaScriptMgr.Push(L, intParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStringParam(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		string key = LuaScriptMgr.GetLuaString(L, 2);
		// Same key handling as GetIntParam, but the lookup result is pushed as a string.
		string stringParam = questData.GetStringParam(key);
		LuaScriptMgr.Push(L, stringParam);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsSeekable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// A count of 1 means the call takes no arguments beyond the instance, as in
		// q:IsSeekable().
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		bool flag = questData.IsSeekable();
		LuaScriptMgr.Push(L, flag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Seek(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// Seek's effects happen on the C# side only; nothing is pushed back, so Lua receives no
		// results.
		questData.Seek();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetTargetString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		string targetString = questData.GetTargetString();
		LuaScriptMgr.Push(L, targetString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBeforePromptString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		string beforePromptString = questData.GetBeforePromptString();
		LuaScriptMgr.Push(L, beforePromptString);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsInterActiveNpc(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// The NPC id is truncated from a Lua number to int before the check, so 42.5 is tested as
		// 42.
		int npcId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = questData.IsInterActiveNpc(npcId);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFormatProgress(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// The formatted progress text is built by QuestData itself; this callback only forwards it
		// as one string result.
		string formatProgress = questData.GetFormatProgress();
		LuaScriptMgr.Push(L, formatProgress);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AttachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// The observer must arrive as a C# object that GetNetObject can return as
		// IObserver<QuestData>; a plain Lua table is not what this call expects, which is what
		// AttachLuaObserver takes.
		IObserver<QuestData> observer = (IObserver<QuestData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<QuestData>));
		questData.AttachObserver(observer);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetachObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// Takes the observer object from slot 2 the same way AttachObserver does before handing it
		// to DetachObserver.
		IObserver<QuestData> ob = (IObserver<QuestData>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<QuestData>));
		questData.DetachObserver(ob);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetachAllObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// No argument beyond the instance; the instance's DetachAllObserver method decides what is
		// removed.
		questData.DetachAllObserver();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Notify(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// The id is read as a double and cast to long; doubles hold every integer exactly only up
		// to 2^53, so larger ids reach Notify rounded.
		long notificationId = (long)LuaScriptMgr.GetNumber(L, 2);
		questData.Notify(notificationId);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AttachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// The int from slot 2 is passed as the first argument to AttachLuaObserver, and the Lua
		// table from slot 3 is passed as the second.
		int typ = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetLuaTable wraps the table in slot 3 as a LuaTable before it is passed to QuestData.
		LuaTable luaTable = LuaScriptMgr.GetLuaTable(L, 3);
		questData.AttachLuaObserver(typ, luaTable);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DetachLuaObserver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestData questData = (QuestData)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestData");
		// Only the int from slot 2 is passed, under the name npcId, with no table; it is truncated
		// from the Lua number like the other ids.
		int npcId = (int)LuaScriptMgr.GetNumber(L, 2);
		questData.DetachLuaObserver(npcId);
		return 0;
	}
}
