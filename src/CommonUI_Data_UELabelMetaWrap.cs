/*
 * Exposes UELabelMeta to Lua with a parameterless constructor, a class-type getter and an XML
 * decode method, giving RegisterLib UETextComponentMeta as the base type.
 */
using System;
using System.Xml;
using LuaInterface;

public class CommonUI_Data_UELabelMetaWrap
{
	static Type classType = typeof(CommonUI.Data.UELabelMeta);

	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("DecodeFromXML", DecodeFromXML),
			new LuaMethod("New", _CreateCommonUI_Data_UELabelMeta),
			new LuaMethod("GetClassType", GetClassType),
		};

		// The empty array means no fields are registered for Lua at this level.
		LuaField[] fields = new LuaField[]
		{
		};

		LuaScriptMgr.RegisterLib(L, "UELabelMeta", typeof(CommonUI.Data.UELabelMeta), regs, fields, typeof(CommonUI.Data.UETextComponentMeta));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUI_Data_UELabelMeta(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments creates an object; any other argument count reports a Lua
		// error instead.
		if (count == 0)
		{
			CommonUI.Data.UELabelMeta obj = new CommonUI.Data.UELabelMeta();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUI.Data.UELabelMeta.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DecodeFromXML(IntPtr L)
	{
		// Exactly two stack slots are required: the object itself in slot 1, as with
		// obj:DecodeFromXML(node), and the XmlNode in slot 2. Decoding changes obj in place and
		// nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Data.UELabelMeta obj = (CommonUI.Data.UELabelMeta)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUI.Data.UELabelMeta");
		XmlNode arg0 = (XmlNode)LuaScriptMgr.GetNetObject(L, 2, typeof(XmlNode));
		obj.DecodeFromXML(arg0);
		return 0;
	}
}
