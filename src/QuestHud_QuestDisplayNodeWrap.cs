/*
 * Binds QuestHud.QuestDisplayNode for Lua. Register lists four instance methods, a constructor
 * named New, GetClassType and three read-only fields, and registers them with HZCanvas as the base
 * type. Every instance-method callback first checks the argument count, then takes the node from
 * stack slot 1 and forwards the remaining arguments. Field getters have no setter (null), so
 * scripts can read OFFSET_SPACE, TEXT_SIZE and QuestID but cannot assign them through this
 * binding.
 */
using System;
using UnityEngine;
using LuaInterface;

public class QuestHud_QuestDisplayNodeWrap
{
	public QuestHud_QuestDisplayNodeWrap() { }
	/// <summary>
	/// Cached once and reused by Register and by GetClassType.
	/// </summary>
	static Type classType = typeof(QuestHud.QuestDisplayNode);
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetEffect", SetEffect),
			new LuaMethod("UpdateStatus", UpdateStatus),
			new LuaMethod("ResetSize", ResetSize),
			new LuaMethod("SetQustData", SetQustData),
			new LuaMethod("New", _CreateQuestHud_QuestDisplayNode),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("OFFSET_SPACE", get_OFFSET_SPACE, null),
			new LuaField("TEXT_SIZE", get_TEXT_SIZE, null),
			new LuaField("QuestID", get_QuestID, null),
		};

		// The last argument names the base type CommonUnity3D.UGUIEditor.UI.HZCanvas alongside the
		// methods and fields registered for this class.
		LuaScriptMgr.RegisterLib(L, "QuestHud.QuestDisplayNode", classType, regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.HZCanvas));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateQuestHud_QuestDisplayNode(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only the three-argument form is accepted: a number, then two HZImageBox objects. Any
		// other count raises a Lua error.
		if (count == 3)
		{
			// GetNumber returns a double, which is narrowed to float here because the constructor
			// takes a float QuestID.
			float QuestID = (float)LuaScriptMgr.GetNumber(L, 1);
			CommonUnity3D.UGUIEditor.UI.HZImageBox mStatus = (CommonUnity3D.UGUIEditor.UI.HZImageBox)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUIEditor.UI.HZImageBox));
			CommonUnity3D.UGUIEditor.UI.HZImageBox mType = (CommonUnity3D.UGUIEditor.UI.HZImageBox)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.HZImageBox));
			QuestHud.QuestDisplayNode obj = new QuestHud.QuestDisplayNode(QuestID, mStatus, mType);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error instead of returning normally, so the return below
			// only satisfies the compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: QuestHud.QuestDisplayNode.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OFFSET_SPACE(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestHud.QuestDisplayNode.OFFSET_SPACE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TEXT_SIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, QuestHud.QuestDisplayNode.TEXT_SIZE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_QuestID(IntPtr L)
	{
		// Slot 1 is the node itself. For a null object, the error message tells apart a Lua table
		// lacking this member from an index on nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		QuestHud.QuestDisplayNode obj = (QuestHud.QuestDisplayNode)o;
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name QuestID");
			else
				LuaDLL.luaL_error(L,"attempt to index QuestID on a nil value");
		}
		LuaScriptMgr.Push(L, obj.QuestID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetEffect(IntPtr L)
	{
		// CheckArgsCount counts the node as argument 1, so a call with one real argument passes a
		// count of 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestHud.QuestDisplayNode obj = (QuestHud.QuestDisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestHud.QuestDisplayNode");
		// Argument 2 should be a QuestData.QuestStatus value, as pushed by the QuestStatus
		// wrapper's getters or its IntToEnum.
		QuestData.QuestStatus arg0 = (QuestData.QuestStatus)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData.QuestStatus));
		obj.SetEffect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateStatus(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestHud.QuestDisplayNode obj = (QuestHud.QuestDisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestHud.QuestDisplayNode");
		QuestData arg0 = (QuestData)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData));
		// The bool from UpdateStatus is the single Lua result, unlike SetEffect, ResetSize and
		// SetQustData, which return nothing to Lua.
		bool o = obj.UpdateStatus(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetSize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		QuestHud.QuestDisplayNode obj = (QuestHud.QuestDisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestHud.QuestDisplayNode");
		obj.ResetSize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetQustData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		QuestHud.QuestDisplayNode obj = (QuestHud.QuestDisplayNode)LuaScriptMgr.GetNetObjectSelf(L, 1, "QuestHud.QuestDisplayNode");
		QuestData arg0 = (QuestData)LuaScriptMgr.GetNetObject(L, 2, typeof(QuestData));
		obj.SetQustData(arg0);
		return 0;
	}
}
