/*
 * Exposes a BattleCamera component to Lua scripts through LuaScriptMgr. Register lists each
 * binding and registers them under the library name "BattleCamera", with MonoBehaviour as the base
 * type. Each binding is a static callback: it reads the camera from stack index 1, reads the other
 * arguments from the indices after it, and converts them to C# types. It then calls or assigns on
 * the camera and returns how many values it pushed back. The two zoom-listener bindings share the
 * static zoomListeners list. Adding a Lua function records the delegate built for it, and removing
 * that function looks the record up, so the camera gets back the same delegate instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class BattleCameraWrap
{
	/// <summary>
	/// Built once and handed out by GetClassType, so Lua can get the component's Type without a
	/// reflection call each time.
	/// </summary>
	private static Type classType = typeof(BattleCamera);

	/// <summary>
	/// Delegates created for Lua zoom listeners, so that removal can find the one that was added.
	/// </summary>
	private class ZoomListener
	{
		/// <summary>
		/// The camera the handler was added to. Removal compares it by reference, so one Lua
		/// function added to two cameras keeps two separate entries.
		/// </summary>
		public BattleCamera cam;
		/// <summary>
		/// The Lua function the script passed in. Removal finds the entry by comparing this with
		/// the function passed to RemoveZoomEventListener, using the function's Equals.
		/// </summary>
		public LuaFunction func;
		/// <summary>
		/// The exact delegate given to the camera's AddZoomEventListener. A lambda built later
		/// wraps a different closure and is a different delegate, so removal must pass this
		/// instance back.
		/// </summary>
		public BattleCamera.ZoomEventHandler handler;
	}

	/// <summary>
	/// Static and shared by every camera. An entry is added for each Lua function passed to
	/// AddZoomEventListener, duplicates included, and it leaves only when a matching
	/// RemoveZoomEventListener finds it.
	/// </summary>
	private static List<ZoomListener> zoomListeners = new List<ZoomListener>();


	/// <summary>
	/// Call this with the Lua state before scripts touch BattleCamera. The strings in the two
	/// arrays below are the exact names Lua code uses, so renaming one breaks every script that
	/// calls it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// Instance methods here expect colon syntax (cam:Reset()), because each callback treats
		// stack index 1 as the camera. "New" is mapped to a binding that only raises an error, and
		// "__eq" gives Lua equality for two camera values.
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("Reset", Reset),
			new LuaMethod("Rotate180", Rotate180),
			new LuaMethod("Move", Move),
			new LuaMethod("SwitchToNPCShot", SwitchToNPCShot),
			new LuaMethod("RecoverLastShot", RecoverLastShot),
			new LuaMethod("SwitchZoom", SwitchZoom),
			new LuaMethod("AddZoomEventListener", AddZoomEventListener),
			new LuaMethod("RemoveZoomEventListener", RemoveZoomEventListener),
			new LuaMethod("OnPinchMove", OnPinchMove),
			new LuaMethod("OnPinchEnd", OnPinchEnd),
			new LuaMethod("ShowDimmer", ShowDimmer),
			new LuaMethod("HideDimmer", HideDimmer),
			new LuaMethod("Clear", Clear),
			new LuaMethod("New", _CreateBattleCamera),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Each entry pairs a getter and a setter for one member of the camera. Getters read the
		// object at index 1 and push one value. Setters read the new value at index 3 and leave
		// index 2 unread.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("pos", get_pos, set_pos),
			new LuaField("agl", get_agl, set_agl),
			new LuaField("fov", get_fov, set_fov),
			new LuaField("offsetY", get_offsetY, set_offsetY),
			new LuaField("zoomSpeed", get_zoomSpeed, set_zoomSpeed),
			new LuaField("zoomScale", get_zoomScale, set_zoomScale),
			new LuaField("positionNode", get_positionNode, set_positionNode),
			new LuaField("pitchNode", get_pitchNode, set_pitchNode),
			new LuaField("btCamera", get_btCamera, set_btCamera),
			new LuaField("uiCamera", get_uiCamera, set_uiCamera),
			new LuaField("freeZoom", get_freeZoom, set_freeZoom),
			new LuaField("SmallSceneObjectDistance", get_SmallSceneObjectDistance, set_SmallSceneObjectDistance),
			new LuaField("fog", get_fog, set_fog),
			new LuaField("ZoomAmount", get_ZoomAmount, set_ZoomAmount),
		};

		LuaScriptMgr.RegisterLib(L, "BattleCamera", typeof(BattleCamera), methods, fields, typeof(MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBattleCamera(IntPtr L)
	{
		// Scripts cannot create the component this way; they must get an existing BattleCamera
		// from elsewhere.
		LuaDLL.luaL_error(L, "BattleCamera class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the cached Type and reports one return value.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos(IntPtr L)
	{
		// Getters and setters all begin this way. The value at index 1 is resolved and cast, and a
		// null result is reported as a Lua error. The error names the member when index 1 is a
		// table, and otherwise describes the access as indexing a nil value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}

		// The member is an array, so PushArray sends the whole array to Lua. Its element type is
		// Vector2, as set_pos shows.
		LuaScriptMgr.PushArray(L, obj.pos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_agl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name agl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index agl on a nil value");
			}
		}

		// Pushed as an array; set_agl reads it back as float numbers.
		LuaScriptMgr.PushArray(L, obj.agl);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fov(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fov");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fov on a nil value");
			}
		}

		// Pushed as an array; set_fov reads it back as float numbers.
		LuaScriptMgr.PushArray(L, obj.fov);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_offsetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name offsetY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index offsetY on a nil value");
			}
		}

		// A scalar, so plain Push is used rather than PushArray.
		LuaScriptMgr.Push(L, obj.offsetY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zoomSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name zoomSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index zoomSpeed on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.zoomSpeed);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zoomScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name zoomScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index zoomScale on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.zoomScale);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_positionNode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name positionNode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index positionNode on a nil value");
			}
		}

		// Pushes the Transform reference itself, so Lua changes to it affect the live node.
		LuaScriptMgr.Push(L, obj.positionNode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pitchNode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pitchNode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pitchNode on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.pitchNode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_btCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name btCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index btCamera on a nil value");
			}
		}

		// Pushes the Camera component reference.
		LuaScriptMgr.Push(L, obj.btCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uiCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uiCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uiCamera on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.uiCamera);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_freeZoom(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name freeZoom");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index freeZoom on a nil value");
			}
		}

		// Pushed as a Lua boolean.
		LuaScriptMgr.Push(L, obj.freeZoom);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SmallSceneObjectDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SmallSceneObjectDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SmallSceneObjectDistance on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SmallSceneObjectDistance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fog");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fog on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.fog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ZoomAmount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoomAmount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoomAmount on a nil value");
			}
		}

		// Pushed as a number, and set_ZoomAmount narrows it to float.
		LuaScriptMgr.Push(L, obj.ZoomAmount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pos");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
			}
		}

	    // The array read from Lua replaces obj.pos as a whole; no element of the old array is
	    // kept.
	    obj.pos = LuaScriptMgr.GetArrayObject<UnityEngine.Vector2>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_agl(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name agl");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index agl on a nil value");
			}
		}

	    // The Lua array's numbers are converted to floats, and the result replaces the whole agl
	    // array.
	    obj.agl = LuaScriptMgr.GetArrayNumber<System.Single>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fov(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fov");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fov on a nil value");
			}
		}

	    obj.fov = LuaScriptMgr.GetArrayNumber<System.Single>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_offsetY(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name offsetY");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index offsetY on a nil value");
			}
		}

	    // Lua numbers arrive as double and are narrowed to float, so 0.1 is stored as the nearest
	    // float, 0.1f. The other float setters narrow the same way.
	    obj.offsetY = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zoomSpeed(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name zoomSpeed");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index zoomSpeed on a nil value");
			}
		}

	    obj.zoomSpeed = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zoomScale(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name zoomScale");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index zoomScale on a nil value");
			}
		}

	    obj.zoomScale = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_positionNode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name positionNode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index positionNode on a nil value");
			}
		}

	    // The value at index 3 is fetched as a Transform, and the result replaces the whole
	    // positionNode reference.
	    obj.positionNode = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pitchNode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pitchNode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pitchNode on a nil value");
			}
		}

	    obj.pitchNode = (UnityEngine.Transform)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Transform));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_btCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name btCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index btCamera on a nil value");
			}
		}

	    // Read as a Camera component.
	    obj.btCamera = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uiCamera(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name uiCamera");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index uiCamera on a nil value");
			}
		}

	    obj.uiCamera = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Camera));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_freeZoom(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name freeZoom");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index freeZoom on a nil value");
			}
		}

	    // Read with LuaScriptMgr's boolean conversion.
	    obj.freeZoom = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_SmallSceneObjectDistance(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SmallSceneObjectDistance");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SmallSceneObjectDistance on a nil value");
			}
		}

	    obj.SmallSceneObjectDistance = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fog");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fog on a nil value");
			}
		}

	    // The type requested is PostEffectsBase from Unity's standard image effects, not a Camera
	    // or Transform.
	    obj.fog = (UnityStandardAssets.ImageEffects.PostEffectsBase)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityStandardAssets.ImageEffects.PostEffectsBase));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ZoomAmount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		BattleCamera obj = (BattleCamera)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ZoomAmount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ZoomAmount on a nil value");
			}
		}

	    obj.ZoomAmount = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		// The count includes the camera itself, so cam:Reset() passes exactly one value.
		// GetUnityObjectSelf uses the class name for its error message when index 1 is not a
		// BattleCamera.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Rotate180(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		// Two values in all: the camera, then one boolean.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.Rotate180(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Move(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		// The target arrives as a Vector3 at index 2 and the flag at index 3, for a total of three
		// values.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.Move(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchToNPCShot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		System.Boolean arg1 = LuaScriptMgr.GetBoolean(L, 3);
		System.Action arg2 = null;
		// The completion callback at index 4 may be a Lua function or a .NET Action object. Its
		// Lua type picks which way it is read.
		LuaTypes funcType3 = LuaDLL.lua_type(L, 4);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 // Not a Lua function, so the value is read as a System.Action object.
			 arg2 = (System.Action)LuaScriptMgr.GetNetObject(L, 4, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 4);
			// Wraps the Lua function in an Action that calls it with no arguments. The closure
			// holds the LuaFunction for as long as the camera keeps the Action.
			arg2 = () =>
			{
				func.Call();
			};
		}

		obj.SwitchToNPCShot(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RecoverLastShot(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		System.Action arg1 = null;
		// Handles the callback at index 3 the same way as SwitchToNPCShot: a Lua function is
		// wrapped in an argument-less Action, and anything else is read as an Action object.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (System.Action)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Action));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = () =>
			{
				func.Call();
			};
		}

		obj.RecoverLastShot(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SwitchZoom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		// The cast truncates toward zero, so 2.7 becomes 2 and -1.5 becomes -1.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.SwitchZoom(arg0);
		// The camera's boolean result is the single value returned to Lua.
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddZoomEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		BattleCamera.ZoomEventHandler arg0 = null;
		// Only a Lua function gets a new wrapper and a record in zoomListeners. A .NET
		// ZoomEventHandler object is passed through unchanged.
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (BattleCamera.ZoomEventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(BattleCamera.ZoomEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// Each time the camera raises the event, the wrapper pushes its three arguments onto
			// the state captured at registration and makes a protected call. EndPCall then
			// restores the stack to the height saved by BeginPCall.
			arg0 = (param0, param1, param2) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
			// This record is the only link from the Lua function to this wrapper. Without it,
			// RemoveZoomEventListener could not return the delegate the camera holds.
			ZoomListener entry = new ZoomListener();
			entry.cam = obj;
			entry.func = func;
			entry.handler = arg0;
			zoomListeners.Add(entry);
		}

		// Both branches reach here, so the camera sees the same call whether the handler came from
		// Lua or .NET.
		obj.AddZoomEventListener(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveZoomEventListener(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		// Builds the handler the same way as AddZoomEventListener. A Lua function is mapped to the
		// delegate added for it earlier, and anything else is read as a ZoomEventHandler object.
		BattleCamera.ZoomEventHandler arg0 = null;
		LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

		if (funcType2 != LuaTypes.LUA_TFUNCTION)
		{
			 arg0 = (BattleCamera.ZoomEventHandler)LuaScriptMgr.GetNetObject(L, 2, typeof(BattleCamera.ZoomEventHandler));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
			// A fresh wrapper that is used only when the loop below finds no entry for this camera
			// and function. That happens if the function was never added to this camera, or was
			// already removed.
			arg0 = (param0, param1, param2) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
			// Scans from the end, so RemoveAt does not shift entries the loop has yet to visit.
			// The break stops after one match, so each call undoes a single addition. For example,
			// if one function was added twice to one camera, the first removal takes the later
			// entry and one entry remains.
			for (int i = zoomListeners.Count - 1; i >= 0; i--)
			{
				// Both the camera and the function must match, so removing a function from one
				// camera leaves its entries for other cameras alone.
				if (object.ReferenceEquals(zoomListeners[i].cam, obj) && zoomListeners[i].func.Equals(func))
				{
					// Swaps the fresh wrapper for the delegate that was actually added, then drops
					// the record.
					arg0 = zoomListeners[i].handler;
					zoomListeners.RemoveAt(i);
					break;
				}
			}
		}

		// Called on the camera in both branches, including when the loop found no matching entry.
		obj.RemoveZoomEventListener(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPinchMove(IntPtr L)
	{
		// Four values: the camera, two Vector2 values, and a number narrowed to float.
		LuaScriptMgr.CheckArgsCount(L, 4);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		System.Single arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.OnPinchMove(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPinchEnd(IntPtr L)
	{
		// Three values: the camera and two Vector2 values.
		LuaScriptMgr.CheckArgsCount(L, 3);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.OnPinchEnd(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowDimmer(IntPtr L)
	{
		// Takes only the camera.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		obj.ShowDimmer();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int HideDimmer(IntPtr L)
	{
		// The camera and one boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.HideDimmer(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		// Takes only the camera.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BattleCamera obj = (BattleCamera)LuaScriptMgr.GetUnityObjectSelf(L, 1, "BattleCamera");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not Unity objects come back from the as-cast as null. The == below is
		// Unity's overloaded operator, so a destroyed object compares equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		// Pushes the comparison result as the single return value of the __eq metamethod.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
