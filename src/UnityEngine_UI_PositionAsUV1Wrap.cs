/// <summary>
/// Exposes UnityEngine.UI.PositionAsUV1 to Lua. It follows the same pattern as the Outline wrapper,
/// but BaseMeshEffect is the final type argument to RegisterLib. The fields array is empty, so
/// scripts see only the four registered functions: ModifyMesh, New, GetClassType and __eq. Each
/// returns the count of values it leaves on the Lua stack.
/// </summary>
public class UnityEngine_UI_PositionAsUV1Wrap
{
	public UnityEngine_UI_PositionAsUV1Wrap()
	{
	}
	/// <summary>
	/// Cached once, so GetClassType pushes this same Type object on every call.
	/// </summary>
	private static System.Type classType = typeof(UnityEngine.UI.PositionAsUV1);
	public static void Register(System.IntPtr L)
	{
		LuaMethod[] methods = new LuaMethod[]
		{
			new LuaMethod("ModifyMesh", new LuaInterface.LuaCSFunction(ModifyMesh)),
			new LuaMethod("New", new LuaInterface.LuaCSFunction(_CreateUnityEngine_UI_PositionAsUV1)),
			new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
			new LuaMethod("__eq", new LuaInterface.LuaCSFunction(Lua_Eq))
		};
		LuaField[] fields = new LuaField[0];
		LuaScriptMgr.RegisterLib(L, "UnityEngine.UI.PositionAsUV1", typeof(UnityEngine.UI.PositionAsUV1), methods, fields, typeof(UnityEngine.UI.BaseMeshEffect));
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateUnityEngine_UI_PositionAsUV1(System.IntPtr L)
	{
		LuaInterface.LuaDLL.luaL_error(L, "UnityEngine.UI.PositionAsUV1 class does not have a constructor function");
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
		// The checks run before the effect is used, so a wrong count or wrong types fail before
		// ModifyMesh is called.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.UI.PositionAsUV1 effect = (UnityEngine.UI.PositionAsUV1)LuaScriptMgr.GetUnityObjectSelf(L, 1, "UnityEngine.UI.PositionAsUV1");
		UnityEngine.UI.VertexHelper vertexHelper = (UnityEngine.UI.VertexHelper)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.UI.VertexHelper));
		effect.ModifyMesh(vertexHelper);
		// ModifyMesh changes the VertexHelper in place and pushes nothing, so no value goes back
		// to Lua.
		return 0;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The 'as' cast turns any non-Unity value into null, so two such values compare as equal.
		UnityEngine.Object left = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object right = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool isEqual = left == right;
		LuaScriptMgr.Push(L, isEqual);
		return 1;
	}
}
