/*
 * Exposes DramaUIManage to Lua by registering a library of C# callbacks under the name
 * "DramaUIManage". Register pairs each Lua-visible name with a static callback and each field name
 * with a getter and setter, then passes both tables to LuaScriptMgr.RegisterLib with MonoBehaviour
 * as the base type. Each callback reads its arguments from the Lua stack, calls the matching
 * DramaUIManage member and pushes any result. It returns how many values it pushed. The field
 * accessors share GetTarget to resolve the instance in stack slot 1, while the methods resolve it
 * through GetUnityObjectSelf.
 */
using System;
using UnityEngine;
using LuaInterface;

public class DramaUIManageWrap {

	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua receives the same Type object on every call.
	/// </summary>
	private static Type classType = typeof(DramaUIManage);

	public static void Register(IntPtr L) {
		// "New" is bound to a callback that only raises an error, and "__eq" is registered as the
		// Lua equality metamethod rather than as a callable method.
		LuaMethod[] methods = new LuaMethod[] {
			new LuaMethod("Init", Init),
			new LuaMethod("ShowSideTool", ShowSideTool),
			new LuaMethod("CloseSideTool", CloseSideTool),
			new LuaMethod("FadeOutBackImg", FadeOutBackImg),
			new LuaMethod("FadeInBackImg", FadeInBackImg),
			new LuaMethod("CloseCaption", CloseCaption),
			new LuaMethod("AddCaption", AddCaption),
			new LuaMethod("RemoveCaption", RemoveCaption),
			new LuaMethod("AddDramaUI", AddDramaUI),
			new LuaMethod("Test1", Test1),
			new LuaMethod("New", _CreateDramaUIManage),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// A null setter, as for Instance, leaves that field read-only from Lua.
		LuaField[] fields = new LuaField[] {
			new LuaField("SideTool", get_SideTool, set_SideTool),
			new LuaField("Caption", get_Caption, set_Caption),
			new LuaField("TweenAlpha", get_TweenAlpha, set_TweenAlpha),
			new LuaField("GuideMask", get_GuideMask, set_GuideMask),
			new LuaField("Instance", get_Instance, null),
		};

		LuaScriptMgr.RegisterLib(L, "DramaUIManage", typeof(DramaUIManage), methods, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateDramaUIManage(IntPtr L) {
		// luaL_error raises a Lua error and does not return normally, so the return statement only
		// satisfies the callback signature.
		LuaDLL.luaL_error(L, "DramaUIManage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Slot 1 holds the object being indexed. When it resolves to null, a table there reports an
	/// unknown member, and anything else, such as nil, reports an index on a nil value.
	/// </summary>
	private static DramaUIManage GetTarget(IntPtr L, string memberName) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The cast runs before the null check, so slot 1 must hold a DramaUIManage or nothing.
		DramaUIManage obj = (DramaUIManage)o;
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name " + memberName);
			} else {
				LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
			}
		}
		// Reached with a non-null obj only, because the error calls above do not return.
		return obj;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_SideTool(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "SideTool");
		LuaScriptMgr.Push(L, obj.SideTool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Caption(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "Caption");
		LuaScriptMgr.Push(L, obj.Caption);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_TweenAlpha(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "TweenAlpha");
		LuaScriptMgr.Push(L, obj.TweenAlpha);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_GuideMask(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "GuideMask");
		LuaScriptMgr.Push(L, obj.GuideMask);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L) {
		// Static, so slot 1 is never read and this works even when indexed through the class
		// table.
		LuaScriptMgr.Push(L, DramaUIManage.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_SideTool(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "SideTool");
		// Setters take the value from slot 3 because assignment passes the object, the field name
		// and then the value.
		obj.SideTool = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Caption(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "Caption");
		obj.Caption = (GameObject)LuaScriptMgr.GetUnityObject(L, 3, typeof(GameObject));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_TweenAlpha(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "TweenAlpha");
		obj.TweenAlpha = (uTools.uTweenAlpha)LuaScriptMgr.GetUnityObject(L, 3, typeof(uTools.uTweenAlpha));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_GuideMask(IntPtr L) {
		DramaUIManage obj = GetTarget(L, "GuideMask");
		obj.GuideMask = (GuideHighlightMask)LuaScriptMgr.GetUnityObject(L, 3, typeof(GuideHighlightMask));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L) {
		// Init is static, so slot 1 is the parent DisplayNode and not a DramaUIManage instance.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode parent = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));
		DramaUIManage.Init(parent);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowSideTool(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// GetUnityObjectSelf checks that slot 1 is a DramaUIManage instance before any member is
		// called.
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		Action callback = null;
		LuaTypes funcType = LuaDLL.lua_type(L, 2);

		// A Lua function is wrapped in a closure that calls it with no arguments. Any other value,
		// nil included, is converted by GetNetObject as an existing C# Action.
		if (funcType != LuaTypes.LUA_TFUNCTION) {
			callback = (Action)LuaScriptMgr.GetNetObject(L, 2, typeof(Action));
		} else {
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			callback = () => {
				func.Call();
			};
		}

		obj.ShowSideTool(callback);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseSideTool(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		obj.CloseSideTool();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FadeOutBackImg(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		// Lua numbers arrive as double and are narrowed to float, so a duration such as 0.3 may
		// lose precision.
		float duration = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.FadeOutBackImg(duration);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FadeInBackImg(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		float duration = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.FadeInBackImg(duration);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseCaption(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		obj.CloseCaption();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCaption(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		// The caption must be a CaptionInfo object already known to C#. A plain Lua table is not
		// converted field by field.
		DramaCaptionU.CaptionInfo info = (DramaCaptionU.CaptionInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(DramaCaptionU.CaptionInfo));
		obj.AddCaption(info);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveCaption(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		DramaCaptionU.CaptionInfo info = (DramaCaptionU.CaptionInfo)LuaScriptMgr.GetNetObject(L, 2, typeof(DramaCaptionU.CaptionInfo));
		obj.RemoveCaption(info);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddDramaUI(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		string uiName = LuaScriptMgr.GetLuaString(L, 2);
		// The HZRoot returned by AddDramaUI is pushed back, which makes this the only method here
		// that returns a value to Lua.
		CommonUnity3D.UGUIEditor.UI.HZRoot root = obj.AddDramaUI(uiName);
		LuaScriptMgr.PushObject(L, root);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Test1(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		DramaUIManage obj = (DramaUIManage)LuaScriptMgr.GetUnityObjectSelf(L, 1, "DramaUIManage");
		obj.Test1();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any non-Unity object into null, so two such operands compare equal.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's == operator, so a destroyed Unity object compares equal
		// to null.
		bool equal = left == right;
		LuaScriptMgr.Push(L, equal);
		return 1;
	}
}
