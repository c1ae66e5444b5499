/*
 * Exposes QuestManager to Lua scripts through static callbacks that the LuaInterface bridge
 * invokes. Register builds a table of names and callbacks plus one read-only field, then passes
 * both to LuaScriptMgr.RegisterLib under the name QuestManager. Every instance callback follows
 * the same path: check the exact argument count, take the QuestManager from stack slot 1, convert
 * the remaining slots to .NET types, call the matching QuestManager method, and push any result.
 * The integer each callback returns is the number of values it left on the Lua stack for the
 * caller.
 */
using System;

using System.Collections.Generic;

using pomelo.task;

using LuaInterface;



/// <summary>
/// Holds no instance state; all bridging happens in static members, and the public constructor does
/// nothing.
/// </summary>
public class QuestManagerWrap

{

	public QuestManagerWrap()

	{

	}



	/// <summary>
	/// Computed once and pushed by GetClassType, so Lua can get the QuestManager Type object.
	/// </summary>
	static Type classType = typeof(QuestManager);

	public static void Register(IntPtr L)

	{

		// Each entry pairs the name Lua code calls with a static callback below; "New" maps to
		// _CreateQuestManager, so Lua constructs instances with QuestManager.New().
		LuaMethod[] regs = new LuaMethod[]

		{

			new LuaMethod("AttachObserver", AttachObserver),

			new LuaMethod("DetachObserver", DetachObserver),

			new LuaMethod("DetachAllObserver", DetachAllObserver),

			new LuaMethod("AttachLuaObserver", AttachLuaObserver),

			new LuaMethod("DetachLuaObserver", DetachLuaObserver),

			new LuaMethod("Notify", Notify),

			new LuaMethod("UpdateQuestMock", UpdateQuestMock),

			new LuaMethod("GetTrunkQuest", GetTrunkQuest),

			new LuaMethod("GetAllQuest", GetAllQuest),

			new LuaMethod("GetAcceptedList", GetAcceptedList),

			new LuaMethod("CleanTempQuestSeek", CleanTempQuestSeek),

			new LuaMethod("CheckQuestItem", CheckQuestItem),

			new LuaMethod("GetInteractiveNpcQuest", GetInteractiveNpcQuest),

			new LuaMethod("GetQuest", GetQuest),

			new LuaMethod("GetCurrentRefineSoulQuest", GetCurrentRefineSoulQuest),

			new LuaMethod("NotifyAll", NotifyAll),

			new LuaMethod("InitNetWork", InitNetWork),

			new LuaMethod("Clear", Clear),

			new LuaMethod("AttachAIItem", AttachAIItem),

			new LuaMethod("AttachAIUnit", AttachAIUnit),

			new LuaMethod("GetNpcBehavior", GetNpcBehavior),

			new LuaMethod("GetQuestByTypeAndTargetId", GetQuestByTypeAndTargetId),

			new LuaMethod("ReadTasks", ReadTasks),

			new LuaMethod("DiscardRequest", DiscardRequest),

			new LuaMethod("New", _CreateQuestManager),

			new LuaMethod("GetClassType", GetClassType),

		};



		// InNotifyAll gets a getter and a null setter, so Lua can read it but has no registered
		// way to assign it.
		LuaField[] fields = new LuaField[]

		{

			new LuaField("InNotifyAll", get_InNotifyAll, null),

		};



		LuaScriptMgr.RegisterLib(L, "QuestManager", typeof(QuestManager), regs, fields, typeof(System.Object));

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int _CreateQuestManager(IntPtr L)

	{

		// On entry to a callback the stack holds only its arguments, so the top index equals the
		// argument count.
		int count = LuaDLL.lua_gettop(L);



		// Only the no-argument form is accepted; QuestManager.New(x) falls through to the error.
		if (count == 0)

		{

			QuestManager obj = new QuestManager();

			LuaScriptMgr.PushObject(L, obj);

			return 1;

		}



		// luaL_error raises a Lua error and does not return normally, so the return below is not
		// reached in practice.
		LuaDLL.luaL_error(L, "invalid arguments to method: QuestManager.New");

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetClassType(IntPtr L)

	{

		LuaScriptMgr.Push(L, classType);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int get_InNotifyAll(IntPtr L)

	{

		// Slot 1 holds the value the field is read from; in Lua, qm.InNotifyAll puts qm here.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		QuestManager obj = (QuestManager)o;



		// A null result is explained by the Lua type of slot 1: a table means the name was looked
		// up on something lacking this member, and anything else means a nil value was indexed.
		if (obj == null)

		{

			LuaTypes types = LuaDLL.lua_type(L, 1);



			if (types == LuaTypes.LUA_TTABLE)

			{

				LuaDLL.luaL_error(L, "unknown member name InNotifyAll");

			}

			else

			{

				LuaDLL.luaL_error(L, "attempt to index InNotifyAll on a nil value");

			}

		}



		// Reached only with a non-null object, because both error branches above raise a Lua
		// error.
		LuaScriptMgr.Push(L, obj.InNotifyAll);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int AttachObserver(IntPtr L)

	{

		// The count includes self, so 2 means self plus one observer, as in qm:AttachObserver(o).
		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// GetNetObject fetches slot 2 as a .NET object of type IObserver<QuestManager>.
		IObserver<QuestManager> arg0 = (IObserver<QuestManager>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<QuestManager>));

		obj.AttachObserver(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int DetachObserver(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		IObserver<QuestManager> arg0 = (IObserver<QuestManager>)LuaScriptMgr.GetNetObject(L, 2, typeof(IObserver<QuestManager>));

		obj.DetachObserver(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int DetachAllObserver(IntPtr L)

	{

		// Only self is expected; a call with any extra argument fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		obj.DetachAllObserver();

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int AttachLuaObserver(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 3);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// Lua numbers arrive as double; the int cast truncates toward zero, so 2.9 becomes 2 and
		// -2.9 becomes -2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		// The table is held through a LuaTable reference rather than converted to a .NET
		// collection.
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);

		obj.AttachLuaObserver(arg0, arg1);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int DetachLuaObserver(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// Only the integer is passed to detach, not the table given when attaching.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		obj.DetachLuaObserver(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Notify(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// Cast to long rather than int, so a value such as 3000000000 keeps its whole part instead
		// of overflowing int.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);

		obj.Notify(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int UpdateQuestMock(IntPtr L)

	{

		// Five slots: self plus four integers, each truncated from the Lua double and passed in
		// stack order.
		LuaScriptMgr.CheckArgsCount(L, 5);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);

		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);

		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);

		obj.UpdateQuestMock(arg0, arg1, arg2, arg3);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetTrunkQuest(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		QuestData o = obj.GetTrunkQuest();

		// PushObject hands the returned QuestData to Lua, and returning 1 reports that single
		// result.
		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetAllQuest(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// The list is pushed with PushObject, the same way as the single-quest getters.
		List<QuestData> o = obj.GetAllQuest();

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetAcceptedList(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		List<QuestData> o = obj.GetAcceptedList();

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int CleanTempQuestSeek(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		obj.CleanTempQuestSeek();

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int CheckQuestItem(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		bool o = obj.CheckQuestItem(arg0);

		// Bool and int results go through Push rather than PushObject, giving Lua plain boolean or
		// number values.
		LuaScriptMgr.Push(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetInteractiveNpcQuest(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		List<QuestData> o = obj.GetInteractiveNpcQuest(arg0);

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetQuest(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		QuestData o = obj.GetQuest(arg0);

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetCurrentRefineSoulQuest(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		QuestData o = obj.GetCurrentRefineSoulQuest();

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int NotifyAll(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		obj.NotifyAll();

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int InitNetWork(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 1);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		obj.InitNetWork();

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int Clear(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// The flag is required: with the count fixed at 2, qm:Clear() without an argument is
		// rejected.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);

		obj.Clear(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int AttachAIItem(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		ComAIItem arg0 = (ComAIItem)LuaScriptMgr.GetNetObject(L, 2, typeof(ComAIItem));

		obj.AttachAIItem(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int AttachAIUnit(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		ComAIUnit arg0 = (ComAIUnit)LuaScriptMgr.GetNetObject(L, 2, typeof(ComAIUnit));

		obj.AttachAIUnit(arg0);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetNpcBehavior(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// Slot 2 is read as a string, and the int result is pushed back as a Lua number.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);

		int o = obj.GetNpcBehavior(arg0);

		LuaScriptMgr.Push(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int GetQuestByTypeAndTargetId(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 3);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);

		QuestData o = obj.GetQuestByTypeAndTargetId(arg0, arg1);

		LuaScriptMgr.PushObject(L, o);

		return 1;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int ReadTasks(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 3);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// The list is fetched from slot 2 by GetNetObject with the exact type List<Task>, and the
		// boolean follows in slot 3.
		List<Task> arg0 = (List<Task>)LuaScriptMgr.GetNetObject(L, 2, typeof(List<Task>));

		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);

		obj.ReadTasks(arg0, arg1);

		return 0;

	}



	[MonoPInvokeCallback(typeof(LuaCSFunction))]

	static int DiscardRequest(IntPtr L)

	{

		LuaScriptMgr.CheckArgsCount(L, 2);

		QuestManager obj = (QuestManager)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestManager");

		// A single integer after self, truncated from the Lua double like the other numeric
		// arguments.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);

		obj.DiscardRequest(arg0);

		return 0;

	}

}
