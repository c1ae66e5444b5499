/*
 * Exposes UnityEngine.ParticleSystemShapeType to Lua. Register hands a fixed name, the enum's Type
 * and the enums table to LuaScriptMgr.RegisterLib, and each table entry pairs a Lua-visible key
 * with one static callback. Every getter pushes a single constant shape value. IntToEnum and
 * EnumToInt convert between Lua numbers and the enum in both directions. The only shared state is
 * the static enums array, which the type initializer fills before Register can read it, so
 * Register needs no earlier setup call.
 */
using LuaInterface;
using System;
using UnityEngine;

public class ParticleSystemShapeTypeWrap
{
	public ParticleSystemShapeTypeWrap()
	{
	}

	/// <summary>
	/// Passes the Lua state pointer straight through, and the dotted name, the enum Type and the
	/// enums table are all fixed here, so adding a shape means adding both a getter method and a
	/// matching entry in enums.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystemShapeType", typeof(ParticleSystemShapeType), ParticleSystemShapeTypeWrap.enums);
	}

	/// <summary>
	/// Each getter below follows the Lua C function convention: it ignores any arguments, pushes
	/// one enum value and returns 1, the count of results Lua receives. The MonoPInvokeCallback
	/// attribute marks the static method as callable from native code under ahead-of-time
	/// compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSphere(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.Sphere);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSphereShell(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.SphereShell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHemisphere(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.Hemisphere);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHemisphereShell(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.HemisphereShell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCone(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.Cone);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBox(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.Box);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMesh(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.Mesh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetConeShell(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.ConeShell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetConeVolume(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.ConeVolume);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetConeVolumeShell(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.ConeVolumeShell);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCircle(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.Circle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCircleEdge(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.CircleEdge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSingleSidedEdge(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.SingleSidedEdge);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMeshRenderer(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.MeshRenderer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkinnedMeshRenderer(IntPtr L)
	{
		LuaScriptMgr.Push(L, ParticleSystemShapeType.SkinnedMeshRenderer);
		return 1;
	}

	/// <summary>
	/// Reads argument 1 with lua_tonumber, which yields a double, then truncates it through long
	/// and int before the enum cast, so 3.9 becomes 3. A non-numeric argument, which lua_tonumber
	/// reports as 0, becomes the enum value 0, and the cast does not check that the integer names a
	/// defined member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		long num = (long)LuaDLL.lua_tonumber(L, 1);
		ParticleSystemShapeType obj = (ParticleSystemShapeType)(int)num;
		LuaScriptMgr.Push(L, obj);
		return 1;
	}

	/// <summary>
	/// Unboxes argument 1 from the object returned by GetVarObject, so anything other than a boxed
	/// ParticleSystemShapeType makes the cast throw. The integer pushed back is the enum's
	/// underlying value, which undoes IntToEnum for defined members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnumToInt(IntPtr L)
	{
		ParticleSystemShapeType particleSystemShapeType = (ParticleSystemShapeType)LuaScriptMgr.GetVarObject(L, 1);
		int num = (int)particleSystemShapeType;
		LuaScriptMgr.Push(L, num);
		return 1;
	}

	/// <summary>
	/// Keys here are the names Lua code reads, each mapped to one callback above, with the two
	/// converter entries sitting alongside the constants in the same flat table.
	/// </summary>
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Sphere", ParticleSystemShapeTypeWrap.GetSphere),
		new LuaMethod("SphereShell", ParticleSystemShapeTypeWrap.GetSphereShell),
		new LuaMethod("Hemisphere", ParticleSystemShapeTypeWrap.GetHemisphere),
		new LuaMethod("HemisphereShell", ParticleSystemShapeTypeWrap.GetHemisphereShell),
		new LuaMethod("Cone", ParticleSystemShapeTypeWrap.GetCone),
		new LuaMethod("Box", ParticleSystemShapeTypeWrap.GetBox),
		new LuaMethod("Mesh", ParticleSystemShapeTypeWrap.GetMesh),
		new LuaMethod("ConeShell", ParticleSystemShapeTypeWrap.GetConeShell),
		new LuaMethod("ConeVolume", ParticleSystemShapeTypeWrap.GetConeVolume),
		new LuaMethod("ConeVolumeShell", ParticleSystemShapeTypeWrap.GetConeVolumeShell),
		new LuaMethod("Circle", ParticleSystemShapeTypeWrap.GetCircle),
		new LuaMethod("CircleEdge", ParticleSystemShapeTypeWrap.GetCircleEdge),
		new LuaMethod("SingleSidedEdge", ParticleSystemShapeTypeWrap.GetSingleSidedEdge),
		new LuaMethod("MeshRenderer", ParticleSystemShapeTypeWrap.GetMeshRenderer),
		new LuaMethod("SkinnedMeshRenderer", ParticleSystemShapeTypeWrap.GetSkinnedMeshRenderer),
		new LuaMethod("IntToEnum", ParticleSystemShapeTypeWrap.IntToEnum),
		new LuaMethod("EnumToInt", ParticleSystemShapeTypeWrap.EnumToInt)
	};
}
