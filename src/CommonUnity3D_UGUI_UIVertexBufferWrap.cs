/*
 * Exposes CommonUnity3D.UGUI.UIVertexBuffer to Lua scripts through the LuaInterface binding layer.
 * Register gathers the method callbacks and property accessors and passes them to
 * LuaScriptMgr.RegisterLib under the dotted type name, so Lua code can reach them on buffer
 * objects. Each callback reads its arguments from the Lua stack, with the buffer itself at index
 * 1, and casts the numbers to the C# parameter types. It then calls the matching buffer member and
 * returns how many values it pushed back. Lua cannot construct a buffer, because New raises an
 * error, so AllocAutoRelease is how scripts obtain one.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_UIVertexBufferWrap
{
	/// <summary>
	/// Must run against a Lua state before any script touches the type. Each LuaMethod pairs the
	/// name Lua code uses with its C# callback, so renaming a string here changes the script-facing
	/// API without touching the buffer class.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("AllocAutoRelease", AllocAutoRelease),
			new LuaMethod("Dispose", Dispose),
			new LuaMethod("Append", Append),
			new LuaMethod("SetColor", SetColor),
			new LuaMethod("SetPosition", SetPosition),
			new LuaMethod("SetTexCoords", SetTexCoords),
			new LuaMethod("SetVertex", SetVertex),
			new LuaMethod("GetVertex", GetVertex),
			new LuaMethod("Clear", Clear),
			new LuaMethod("Optimize", Optimize),
			new LuaMethod("SetIndices", SetIndices),
			new LuaMethod("AddIndicesQuard", AddIndicesQuard),
			new LuaMethod("AddIndicesTrangle", AddIndicesTrangle),
			new LuaMethod("translate", translate),
			new LuaMethod("rotate", rotate),
			new LuaMethod("scale", scale),
			new LuaMethod("pushTransform", pushTransform),
			new LuaMethod("popTransform", popTransform),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_UIVertexBuffer),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each LuaField pairs a getter with a setter. VBO and IndicesCount pass null as the
		// setter, so Lua can only read them, while Count and BlendColor can also be assigned.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("VBO", get_VBO, null),
			new LuaField("Count", get_Count, set_Count),
			new LuaField("IndicesCount", get_IndicesCount, null),
			new LuaField("BlendColor", get_BlendColor, set_BlendColor),
		};

		// typeof(object) is passed as the base type, so no other wrapped class is registered as
		// the Lua-side parent of this type.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUI.UIVertexBuffer", typeof(CommonUnity3D.UGUI.UIVertexBuffer), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_UIVertexBuffer(IntPtr L)
	{
		// Lua scripts that call New get this script error instead of an object, which leaves
		// AllocAutoRelease as the only creation path offered here.
		LuaDLL.luaL_error(L, "CommonUnity3D.UGUI.UIVertexBuffer class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Cached once per process and pushed by GetClassType, so Lua can obtain the System.Type
	/// without looking it up by name.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUI.UIVertexBuffer);

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VBO(IntPtr L)
	{
		// Property getters receive the indexed object at stack index 1. GetLuaObject followed by a
		// cast yields null when that slot holds nothing mapped to a C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)o;

		// When no object is found, the Lua type of slot 1 picks the message. A table means the key
		// is simply not a member, while anything else is reported as indexing a nil value.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name VBO");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index VBO on a nil value");
			}
		}

		// PushObject hands Lua a reference wrapper for the VBO object. The numeric and Color
		// getters below use Push for values instead.
		LuaScriptMgr.PushObject(L, obj.VBO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IndicesCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IndicesCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IndicesCount on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IndicesCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlendColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BlendColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BlendColor on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.BlendColor);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Count(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Count");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Count on a nil value");
			}
		}

		// A property assignment arrives as (object, key, value), so the new value sits at index 3.
		// The cast to int drops the fraction, for example 3.9 becomes 3 and -2.7 becomes -2.
		obj.Count = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BlendColor(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BlendColor");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BlendColor on a nil value");
			}
		}

		// GetColor reads the value at index 3 as a Color, using the same (object, key, value)
		// layout as set_Count.
		obj.BlendColor = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AllocAutoRelease(IntPtr L)
	{
		// AllocAutoRelease is static, so exactly one stack value is expected: the vertex list,
		// with no buffer self argument.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.List<UnityEngine.UIVertex> arg0 = (System.Collections.Generic.List<UnityEngine.UIVertex>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.UIVertex>));
		CommonUnity3D.UGUI.UIVertexBuffer o = CommonUnity3D.UGUI.UIVertexBuffer.AllocAutoRelease(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Dispose(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObjectSelf takes the type name, which is used when slot 1 does not hold a buffer.
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		obj.Dispose();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Append(IntPtr L)
	{
		// lua_gettop counts every argument including self, so a one-argument Append call arrives
		// as a count of 2.
		int count = LuaDLL.lua_gettop(L);

		// The two 2-argument forms are told apart by the runtime type of argument 2. VertexPoint
		// is tested before VertexBuffer, and CheckTypes starting at index 1 also checks that self
		// is a buffer.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.UIVertexBuffer), typeof(CommonUI.Display.VertexPoint)))
		{
			CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
			CommonUI.Display.VertexPoint arg0 = (CommonUI.Display.VertexPoint)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Append(arg0);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.UIVertexBuffer), typeof(CommonUI.Display.VertexBuffer)))
		{
			CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
			CommonUI.Display.VertexBuffer arg0 = (CommonUI.Display.VertexBuffer)LuaScriptMgr.GetLuaObject(L, 2);
			obj.Append(arg0);
			return 0;
		}
		else if (count == 6)
		{
			CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
			float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
			float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
			uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 4);
			float arg3 = (float)LuaScriptMgr.GetNumber(L, 5);
			float arg4 = (float)LuaScriptMgr.GetNumber(L, 6);
			obj.Append(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		else
		{
			// Any other argument count, for example a single extra value giving a count of 3, ends
			// here with a script error.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.UIVertexBuffer.Append");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		// The first argument is truncated to an int and the second is cast to uint before SetColor
		// is called, for example 1.0 becomes 1.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
		obj.SetColor(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.SetPosition(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTexCoords(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		obj.SetTexCoords(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetVertex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Unlike the type-checked Append, this path uses GetNetObject with the expected type to
		// fetch the VertexPoint at index 3.
		CommonUI.Display.VertexPoint arg1 = (CommonUI.Display.VertexPoint)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Display.VertexPoint));
		obj.SetVertex(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetVertex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		CommonUI.Display.VertexPoint arg1;
		// The buffer fills the vertex through an out parameter, and PushValue then returns it to
		// Lua as the single result.
		obj.GetVertex(arg0, out arg1);
		LuaScriptMgr.PushValue(L, arg1);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Clear(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		obj.Clear();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Optimize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		obj.Optimize();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetIndices(IntPtr L)
	{
		// The overload is chosen only by the types of the two arguments after self, since both
		// forms have a stack count of 3.
		int count = LuaDLL.lua_gettop(L);

		// The first form is an int followed by an int array. The second form below is an int array
		// followed by a VertexTopology value.
		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.UIVertexBuffer), typeof(int), typeof(int[])))
		{
			CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
			// lua_tonumber is read directly here because CheckTypes has already confirmed slot 2
			// is a number.
			int arg0 = (int)LuaDLL.lua_tonumber(L, 2);
			// GetArrayNumber converts the value at index 3 into a fresh int[] that is passed to
			// SetIndices.
			int[] arg1 = LuaScriptMgr.GetArrayNumber<int>(L, 3);
			obj.SetIndices(arg0, arg1);
			return 0;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.UIVertexBuffer), typeof(int[]), typeof(CommonUI.Display.VertexTopology)))
		{
			CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
			int[] arg0 = LuaScriptMgr.GetArrayNumber<int>(L, 2);
			CommonUI.Display.VertexTopology arg1 = (CommonUI.Display.VertexTopology)LuaScriptMgr.GetLuaObject(L, 3);
			obj.SetIndices(arg0, arg1);
			return 0;
		}
		else
		{
			// The result of luaL_error is returned as the callback result for any argument mix not
			// matched above.
			return LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.UIVertexBuffer.SetIndices");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddIndicesQuard(IntPtr L)
	{
		// Five stack values are expected: self plus four ints, each truncated from the Lua number.
		LuaScriptMgr.CheckArgsCount(L, 5);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.AddIndicesQuard(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddIndicesTrangle(IntPtr L)
	{
		// Same pattern as AddIndicesQuard but with three ints, so four stack values including
		// self.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.AddIndicesTrangle(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int translate(IntPtr L)
	{
		// Self plus two numbers, cast to float before translate is called. scale below reads its
		// arguments the same way.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.translate(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int rotate(IntPtr L)
	{
		// rotate takes a single number after self, cast to float.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.rotate(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int scale(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.scale(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int pushTransform(IntPtr L)
	{
		// pushTransform takes no arguments beyond self and returns nothing to Lua. popTransform
		// has the same shape.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		obj.pushTransform();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int popTransform(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.UIVertexBuffer obj = (CommonUnity3D.UGUI.UIVertexBuffer)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUI.UIVertexBuffer");
		obj.popTransform();
		return 0;
	}
}
