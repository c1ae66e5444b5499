/*
 * Exposes HZCanvas to Lua with UECanvas as base. Besides a no-argument New, it offers three
 * instance methods that set up grid or content-size layout, and one TouchClick field that Lua can
 * both read and write. The TouchClick setter accepts either an existing TouchClickHandle object or
 * a Lua function. A Lua function is wrapped in a C# delegate that calls back into Lua each time
 * the handler fires. The instance methods expect the canvas in slot 1, as a colon call supplies
 * it, followed by their arguments.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_HZCanvasWrap
{
	static System.Type classType = typeof(CommonUnity3D.UGUIEditor.UI.HZCanvas);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("SetGridLayout", SetGridLayout),
			new LuaMethod("SetContentSizeFitter", SetContentSizeFitter),
			new LuaMethod("SetFlexibleGridLayout", SetFlexibleGridLayout),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_HZCanvas),
			new LuaMethod("GetClassType", GetClassType),
		};
		
		LuaField[] fields = new LuaField[]
		{
			new LuaField("TouchClick", get_TouchClick, set_TouchClick),
		};

		// Unlike the full names used by the other wrappers, this type is registered under the bare
		// name HZCanvas.
		LuaScriptMgr.RegisterLib(L, "HZCanvas", typeof(CommonUnity3D.UGUIEditor.UI.HZCanvas), regs, fields, typeof(CommonUnity3D.UGUIEditor.UI.UECanvas));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_HZCanvas(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// As with UILayout, only a call with no arguments creates an instance; any argument leads
		// to the Lua error below.
		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.HZCanvas obj = new CommonUnity3D.UGUIEditor.UI.HZCanvas();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.HZCanvas.New");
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
	static int get_TouchClick(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZCanvas o = (CommonUnity3D.UGUIEditor.UI.HZCanvas)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TouchClick");
			else
				LuaDLL.luaL_error(L, "attempt to index TouchClick on a nil value");
		}
		LuaScriptMgr.Push(L, o.TouchClick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TouchClick(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.HZCanvas o = (CommonUnity3D.UGUIEditor.UI.HZCanvas)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name TouchClick");
			else
				LuaDLL.luaL_error(L, "attempt to index TouchClick on a nil value");
		}

		// The Lua type of the assigned value in slot 3 decides how it becomes a TouchClickHandle.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			// A value that is not a Lua function is fetched as a .NET TouchClickHandle and cast to
			// that type.
			o.TouchClick = (CommonUnity3D.UGUIEditor.UI.TouchClickHandle)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UI.TouchClickHandle));
		}
		else
		{
			// The Lua function is kept as a LuaFunction and captured, together with L, by the
			// delegate below, so it can still be called after this setter returns.
			LuaFunction func = LuaScriptMgr.ToLuaFunction(L, 3);
			o.TouchClick = (param0) =>
			{
				// BeginPCall records the stack top, and the handler's single argument is then
				// pushed. PCall invokes the function with that one argument, and EndPCall restores
				// the stack to the recorded top. Nothing the function returns is used.
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				func.EndPCall(top);
			};
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetGridLayout(IntPtr L)
	{
		// Six stack values are required: the canvas, then two Vector2 values, a RectOffset, a
		// GridLayoutGroup.Constraint and an int, passed on to SetGridLayout in that order.
		LuaScriptMgr.CheckArgsCount(L, 6);
		// GetNetObjectSelf reads the receiving canvas instance from slot 1.
		CommonUnity3D.UGUIEditor.UI.HZCanvas obj = (CommonUnity3D.UGUIEditor.UI.HZCanvas)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZCanvas");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		UnityEngine.RectOffset arg2 = (UnityEngine.RectOffset)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.RectOffset));
		// The enum is read with GetNetObject as a .NET object and unboxed by the cast.
		UnityEngine.UI.GridLayoutGroup.Constraint arg3 = (UnityEngine.UI.GridLayoutGroup.Constraint)LuaScriptMgr.GetNetObject(L, 5, typeof(UnityEngine.UI.GridLayoutGroup.Constraint));
		// The cast to int truncates, so a Lua value of 2.5 becomes 2.
		int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
		obj.SetGridLayout(arg0,arg1,arg2,arg3,arg4);
		// Returns 0 because the wrapped method has no result to push.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetContentSizeFitter(IntPtr L)
	{
		// Three stack values are required: the canvas and two FitMode enum objects, which are
		// handed on in slot order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UI.HZCanvas obj = (CommonUnity3D.UGUIEditor.UI.HZCanvas)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZCanvas");
		UnityEngine.UI.ContentSizeFitter.FitMode arg0 = (UnityEngine.UI.ContentSizeFitter.FitMode)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.UI.ContentSizeFitter.FitMode));
		UnityEngine.UI.ContentSizeFitter.FitMode arg1 = (UnityEngine.UI.ContentSizeFitter.FitMode)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.UI.ContentSizeFitter.FitMode));
		obj.SetContentSizeFitter(arg0,arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetFlexibleGridLayout(IntPtr L)
	{
		// Same as SetGridLayout without the constraint arguments: the canvas, two Vector2 values
		// and a RectOffset.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUIEditor.UI.HZCanvas obj = (CommonUnity3D.UGUIEditor.UI.HZCanvas)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UI.HZCanvas");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		UnityEngine.RectOffset arg2 = (UnityEngine.RectOffset)LuaScriptMgr.GetNetObject(L, 4, typeof(UnityEngine.RectOffset));
		obj.SetFlexibleGridLayout(arg0,arg1,arg2);
		return 0;
	}
}
