/// <summary>
/// Exposes UnityEngine.UI.Outline to Lua. Register passes four callbacks and no fields to
/// LuaScriptMgr.RegisterLib under the name "UnityEngine.UI.Outline", with Shadow as the final type
/// argument. Each callback reads its arguments from the Lua stack L and returns how many values it
/// pushed. Scripts can forward ModifyMesh, fetch the type, and compare instances, but New only
/// raises an error.
/// </summary>
public class UnityEngine_UI_OutlineWrap
{
	public UnityEngine_UI_OutlineWrap()
	{
	}
	private static System.Type classType = typeof(UnityEngine.UI.Outline);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ModifyMesh", new LuaInterface.LuaCSFunction(ModifyMesh)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateUnityEngine_UI_Outline)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq))
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.Outline", typeof(UnityEngine.UI.Outline), methods, fields, typeof(UnityEngine.UI.Shadow));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateUnityEngine_UI_Outline(System.IntPtr L)
	{
		// Outline cannot be built from Lua, so a script that calls New gets this Lua error.
		LuaInterface.LuaDLL.luaL_error(L, "UnityEngine.UI.Outline class does not have a constructor function");
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ModifyMesh(System.IntPtr L)
	{
		// Needs exactly the Outline (self) at index 1 and a VertexHelper at index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.UI.Outline outline = (UnityEngine.UI.Outline)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.Outline");
		UnityEngine.UI.VertexHelper vertexHelper = (UnityEngine.UI.VertexHelper)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.UI.VertexHelper));
		outline.ModifyMesh(vertexHelper);
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == reports a destroyed object as equal to null.
		bool isEqual = left == right;
		LuaScriptMgr.Push(L, isEqual);
		return 1;
	}
}
