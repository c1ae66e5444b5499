/*
 * Binds UEFileNode to Lua with a no-argument constructor, a type getter and two properties,
 * registering UIComponent as its base type. Both property getters read the node from stack slot 1
 * and raise a Lua error when it is null. Otherwise they push the property value and return 1.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UI_UEFileNodeWrap
{
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UI.UEFileNode);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UI_UEFileNode),
			new LuaMethod("GetClassType", GetClassType),
		};

		LuaField[] fields = new LuaField[]
		{
			new LuaField("FileNodeName", get_FileNodeName, null),
			new LuaField("FileNodeRoot", get_FileNodeRoot, null),
		};

		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UI.UEFileNode", typeof(CommonUnity3D.UGUIEditor.UI.UEFileNode), regs, fields, typeof(CommonUnity3D.UGUIEditor.UIComponent));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UI_UEFileNode(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			CommonUnity3D.UGUIEditor.UI.UEFileNode obj = new CommonUnity3D.UGUIEditor.UI.UEFileNode();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UI.UEFileNode.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FileNodeName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEFileNode obj = (CommonUnity3D.UGUIEditor.UI.UEFileNode)o;

		// As in the checkbox wrapper, a table in slot 1 is reported as an unknown member and any
		// other value as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FileNodeName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FileNodeName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.FileNodeName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FileNodeRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UI.UEFileNode obj = (CommonUnity3D.UGUIEditor.UI.UEFileNode)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name FileNodeRoot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index FileNodeRoot on a nil value");
			}
		}

		// FileNodeRoot is pushed with PushObject, while FileNodeName goes through Push.
		LuaScriptMgr.PushObject(L, obj.FileNodeRoot);
		return 1;
	}
}
