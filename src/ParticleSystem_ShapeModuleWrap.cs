/*
 * Exposes UnityEngine.ParticleSystem.ShapeModule to Lua scripts through LuaInterface. Register
 * publishes a constructor, a type query and a table of named fields, each tied to a getter and
 * setter callback. Every getter reads the module from Lua stack slot 1 and pushes one property.
 * Every setter copies the module, changes one property from the value in slot 3, and writes the
 * copy back into slot 1. CheckObject guards each accessor against a missing module before the
 * cast.
 */
using System;
using LuaInterface;

public class ParticleSystem_ShapeModuleWrap {
	/// <summary>
	/// Cached Type handed to Lua by GetClassType and matching the type passed to RegisterLib.
	/// </summary>
	private static Type classType = typeof(UnityEngine.ParticleSystem.ShapeModule);

	/// <summary>
	/// Must run against a live Lua state before scripts touch this type, since the library table
	/// and its accessors do not exist in Lua until RegisterLib builds them.
	/// </summary>
	public static void Register(IntPtr L) {
		// Plain functions reachable on the library table: New makes a default module and
		// GetClassType returns the reflected type.
		LuaMethod[] regs = new LuaMethod[] {
			new LuaMethod("New", _CreateParticleSystem_ShapeModule),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each entry maps a Lua field name to its getter and setter pair, so reading or assigning
		// that name in Lua is routed to the matching callback; a name left out here is not
		// reachable from Lua through this table.
		LuaField[] fields = new LuaField[] {
			new LuaField("enabled", get_enabled, set_enabled),
			new LuaField("shapeType", get_shapeType, set_shapeType),
			new LuaField("randomDirection", get_randomDirection, set_randomDirection),
			new LuaField("radius", get_radius, set_radius),
			new LuaField("angle", get_angle, set_angle),
			new LuaField("length", get_length, set_length),
			new LuaField("box", get_box, set_box),
			new LuaField("meshShapeType", get_meshShapeType, set_meshShapeType),
			new LuaField("mesh", get_mesh, set_mesh),
			new LuaField("meshRenderer", get_meshRenderer, set_meshRenderer),
			new LuaField("skinnedMeshRenderer", get_skinnedMeshRenderer, set_skinnedMeshRenderer),
			new LuaField("useMeshMaterialIndex", get_useMeshMaterialIndex, set_useMeshMaterialIndex),
			new LuaField("meshMaterialIndex", get_meshMaterialIndex, set_meshMaterialIndex),
			new LuaField("useMeshColors", get_useMeshColors, set_useMeshColors),
			new LuaField("normalOffset", get_normalOffset, set_normalOffset),
			new LuaField("arc", get_arc, set_arc),
		};

		// The last argument is null, so no base library is passed for this type.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.ParticleSystem.ShapeModule", typeof(UnityEngine.ParticleSystem.ShapeModule), regs, fields, null);
	}

	/// <summary>
	/// Turns a null lookup into a Lua error naming the member, so a getter or setter never reaches
	/// its cast with nothing behind slot 1.
	/// </summary>
	static void CheckObject(IntPtr L, object o, string name) {
		if (o == null) {
			// Slot 1 is the receiver; its Lua type tells apart a table that has no such member
			// from a nil receiver.
			LuaTypes type = LuaDLL.lua_type(L, 1);
			if (type == LuaTypes.LUA_TTABLE) {
				// A table in slot 1 means the receiver exists but yielded no object for this name.
				LuaDLL.luaL_error(L, "unknown member name " + name);
			} else {
				// Any other type, such as nil, is reported as indexing a nil value.
				LuaDLL.luaL_error(L, "attempt to index " + name + " on a nil value");
			}
		}
	}

	/// <summary>
	/// The attribute marks the method as a native callback so Lua can call it; each callback
	/// returns how many values it left on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateParticleSystem_ShapeModule(IntPtr L) {
		// New takes no arguments; any other count is rejected before a module is made.
		LuaScriptMgr.CheckArgsCount(L, 0);
		// Pushes a default-initialized module, so every field starts at its default value.
		LuaScriptMgr.PushValue(L, new UnityEngine.ParticleSystem.ShapeModule());
		// One result, the new module, is left on the stack.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		// Pushes the cached Type object rather than a module instance.
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Getters share one pattern: fetch slot 1, check it, unbox, push one property and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enabled(IntPtr L) {
		// Slot 1 holds the module the field was read on.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "enabled");
		// ShapeModule is a value type, so this cast unboxes it and the getter reads from that
		// copy.
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.enabled);
		return 1;
	}

	/// <summary>
	/// Pushed through the generic Push; Lua receives whatever form Push gives an enum value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_shapeType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "shapeType");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.shapeType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_randomDirection(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "randomDirection");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.randomDirection);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_radius(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "radius");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.radius);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_angle(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "angle");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.angle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_length(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "length");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.length);
		return 1;
	}

	/// <summary>
	/// Pushes the box dimensions as a Vector3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_box(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "box");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.box);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_meshShapeType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "meshShapeType");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.meshShapeType);
		return 1;
	}

	/// <summary>
	/// The Mesh, MeshRenderer and SkinnedMeshRenderer getters push Unity object references, which
	/// may be null when no shape source is assigned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mesh(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "mesh");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.mesh);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_meshRenderer(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "meshRenderer");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.meshRenderer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skinnedMeshRenderer(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "skinnedMeshRenderer");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.skinnedMeshRenderer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useMeshMaterialIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "useMeshMaterialIndex");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.useMeshMaterialIndex);
		return 1;
	}

	/// <summary>
	/// Pushes the integer index; Lua sees it as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_meshMaterialIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "meshMaterialIndex");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.meshMaterialIndex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useMeshColors(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "useMeshColors");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.useMeshColors);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_normalOffset(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "normalOffset");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.normalOffset);
		return 1;
	}

	/// <summary>
	/// Last getter; it follows the same fetch, check, unbox and push steps as the others.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "arc");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		LuaScriptMgr.Push(L, obj.arc);
		return 1;
	}

	/// <summary>
	/// Setters share one pattern: fetch slot 1, check it, unbox a copy, assign from slot 3, store
	/// the copy back into slot 1 and return 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enabled(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "enabled");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Slot 3 is the assigned value; slot 2 is left untouched by this setter.
		obj.enabled = LuaScriptMgr.GetBoolean(L, 3);
		// The unboxed module is a separate copy, so without this write-back the new value would
		// stay in the local copy and never reach the object behind slot 1.
		LuaScriptMgr.SetValueObject(L, 1, obj);
		// Zero results: an assignment returns nothing to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_shapeType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "shapeType");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// The enum is read with GetNetObject for its exact type, and the cast unboxes that result.
		obj.shapeType = (UnityEngine.ParticleSystemShapeType)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.ParticleSystemShapeType));
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_randomDirection(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "randomDirection");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		obj.randomDirection = LuaScriptMgr.GetBoolean(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_radius(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "radius");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// The Lua number arrives as a double and is narrowed to float, so precision beyond float
		// is dropped, for example 0.1 stored as the nearest float.
		obj.radius = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_angle(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "angle");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Same double-to-float narrowing as radius; no range check happens here before the value
		// reaches the module.
		obj.angle = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_length(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "length");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		obj.length = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_box(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "box");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// GetVector3 reads the Lua value in slot 3 as a Vector3 for the box size.
		obj.box = LuaScriptMgr.GetVector3(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_meshShapeType(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "meshShapeType");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Follows the same GetNetObject and cast path as shapeType, but with the mesh shape enum.
		obj.meshShapeType = (UnityEngine.ParticleSystemMeshShapeType)LuaScriptMgr.GetNetObject(L, 3, typeof(UnityEngine.ParticleSystemMeshShapeType));
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mesh(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "mesh");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// GetUnityObject reads slot 3 as a Mesh, so the result is cast to Mesh before assignment.
		obj.mesh = (UnityEngine.Mesh)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Mesh));
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_meshRenderer(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "meshRenderer");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Same Unity-object read as mesh, with MeshRenderer as the target type.
		obj.meshRenderer = (UnityEngine.MeshRenderer)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.MeshRenderer));
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skinnedMeshRenderer(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "skinnedMeshRenderer");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Same Unity-object read as mesh, with SkinnedMeshRenderer as the target type.
		obj.skinnedMeshRenderer = (UnityEngine.SkinnedMeshRenderer)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.SkinnedMeshRenderer));
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useMeshMaterialIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "useMeshMaterialIndex");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// GetBoolean reads slot 3 for this flag, as it does for the other boolean setters.
		obj.useMeshMaterialIndex = LuaScriptMgr.GetBoolean(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_meshMaterialIndex(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "meshMaterialIndex");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// The cast truncates toward zero, so 2.7 becomes 2 and -1.5 becomes -1; no bounds are
		// checked here.
		obj.meshMaterialIndex = (int)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useMeshColors(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "useMeshColors");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Boolean flag set from slot 3, then written back through the same copy step.
		obj.useMeshColors = LuaScriptMgr.GetBoolean(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_normalOffset(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "normalOffset");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Same narrowing as radius: the double becomes a float before assignment.
		obj.normalOffset = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_arc(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckObject(L, o, "arc");
		UnityEngine.ParticleSystem.ShapeModule obj = (UnityEngine.ParticleSystem.ShapeModule)o;
		// Last setter; like every setter here it must end with the SetValueObject write-back or
		// the new arc is lost.
		obj.arc = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.SetValueObject(L, 1, obj);
		return 0;
	}
}
