/*
 * Makes a UIEditor usable from Lua through LuaScriptMgr. Register collects a table of method
 * callbacks and a table of field accessors and registers them under the type's full name, with
 * UIFactory given as the base type. Each callback reads its arguments from the Lua stack, converts
 * them to .NET values, calls the matching UIEditor member, pushes the results and returns how many
 * values it pushed. Instance calls take the editor itself at stack index 1, so argument counts
 * include it. Overloads are picked by argument count, and for ParseAtlasTile also by argument
 * type; Lua functions given as component creators are wrapped in delegates that call back into
 * Lua.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUIEditor_UIEditorWrap
{
	/// <summary>
	/// The constructor does nothing, because every member here is static and works only on the Lua
	/// state it is passed.
	/// </summary>
	public CommonUnity3D_UGUIEditor_UIEditorWrap()
	{
	}

	/// <summary>
	/// Cached once and pushed by GetClassType, so Lua can get the System.Type without a lookup by
	/// name.
	/// </summary>
	static Type classType = typeof(CommonUnity3D.UGUIEditor.UIEditor);

	/// <summary>
	/// Must run against a Lua state before scripts touch CommonUnity3D.UGUIEditor.UIEditor; each
	/// name in regs becomes a Lua-visible function bound to the static callback beside it.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateFromFile", CreateFromFile),
			new LuaMethod("CreateFromMeta", CreateFromMeta),
			new LuaMethod("CreateLayout", CreateLayout),
			new LuaMethod("CreateFont", CreateFont),
			new LuaMethod("ParseImageFont", ParseImageFont),
			new LuaMethod("ParseImageSpriteFromAtlas", ParseImageSpriteFromAtlas),
			new LuaMethod("ParseImageSpriteFromImage", ParseImageSpriteFromImage),
			new LuaMethod("ParseAtlasTile", ParseAtlasTile),
			new LuaMethod("ParseSpriteMeta", ParseSpriteMeta),
			new LuaMethod("GetImage", GetImage),
			new LuaMethod("GetAtlas", GetAtlas),
			new LuaMethod("GetCPJResource", GetCPJResource),
			new LuaMethod("GetSpriteMeta", GetSpriteMeta),
			new LuaMethod("GetUIMeta", GetUIMeta),
			new LuaMethod("CreateRichTextLayer", CreateRichTextLayer),
			new LuaMethod("CleanMetaMap", CleanMetaMap),
			new LuaMethod("CleanImageMap", CleanImageMap),
			new LuaMethod("ReleaseTexture", ReleaseTexture),
			new LuaMethod("ReleaseAllTexture", ReleaseAllTexture),
			new LuaMethod("New", _CreateCommonUnity3D_UGUIEditor_UIEditor),
			new LuaMethod("GetClassType", GetClassType),
		};

		// Each field pairs a getter with a setter; passing null as the setter leaves ResRoot and
		// Root read-only from Lua, while GlobalUseBitmapText can be written.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("GlobalUseBitmapText", get_GlobalUseBitmapText, set_GlobalUseBitmapText),
			new LuaField("ResRoot", get_ResRoot, null),
			new LuaField("Root", get_Root, null),
		};

		// The last argument names UIFactory as the base type, so members that are not found here
		// can be looked up on that type.
		LuaScriptMgr.RegisterLib(L, "CommonUnity3D.UGUIEditor.UIEditor", typeof(CommonUnity3D.UGUIEditor.UIEditor), regs, fields, typeof(CommonUnity3D.UGUI.UIFactory));
	}

	/// <summary>
	/// Backs UIEditor.New; the only accepted form is one string argument, so UIEditor.New(path)
	/// gives a stack count of 1 and pushes the new editor, while any other count raises a Lua
	/// error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUIEditor_UIEditor(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUIEditor.UIEditor obj = new CommonUnity3D.UGUIEditor.UIEditor(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below is
			// not reached on this path.
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UIEditor.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// Reads the static flag, so no instance is taken from the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GlobalUseBitmapText(IntPtr L)
	{
		LuaScriptMgr.Push(L, CommonUnity3D.UGUIEditor.UIEditor.GlobalUseBitmapText);
		return 1;
	}

	/// <summary>
	/// Index 1 holds the object being indexed; a null result is reported as an unknown member when
	/// it is a Lua table, and as a nil index otherwise.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResRoot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name ResRoot");
			else
				LuaDLL.luaL_error(L, "attempt to index ResRoot on a nil value");
		}

		LuaScriptMgr.Push(L, obj.ResRoot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Root(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Root");
			else
				LuaDLL.luaL_error(L, "attempt to index Root on a nil value");
		}

		LuaScriptMgr.Push(L, obj.Root);
		return 1;
	}

	/// <summary>
	/// Field writes arrive as (object, key, value), so the new value is read from index 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GlobalUseBitmapText(IntPtr L)
	{
		CommonUnity3D.UGUIEditor.UIEditor.GlobalUseBitmapText = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Expects self, a path string and a creator; the creator may be a .NET UIComponentCreater or a
	/// Lua function.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromFile(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUnity3D.UGUIEditor.UIEditor.UIComponentCreater arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		// Any value that is not a Lua function is converted as a .NET delegate object.
		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (CommonUnity3D.UGUIEditor.UIEditor.UIComponentCreater)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UIEditor.UIComponentCreater));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// Each time the editor calls the creator, the closure pushes param0, calls the Lua
			// function with that one argument, pops the values it returned between top and the new
			// top, and restores the stack with EndPCall. The closure captures L, so it calls into
			// that same Lua state.
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				// A null result stays null, and a result that is not a
				// UIComponent throws here.
				return (CommonUnity3D.UGUIEditor.UIComponent)objs[0];
			};
		}

		CommonUnity3D.UGUIEditor.UIComponent o = obj.CreateFromFile(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same creator handling as CreateFromFile, but the component is built from a UIComponentMeta
	/// object at index 2 instead of a path.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFromMeta(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		CommonUI.Data.UIComponentMeta arg0 = (CommonUI.Data.UIComponentMeta)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Data.UIComponentMeta));
		CommonUnity3D.UGUIEditor.UIEditor.UIComponentCreater arg1 = null;
		LuaTypes funcType3 = LuaDLL.lua_type(L, 3);

		if (funcType3 != LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (CommonUnity3D.UGUIEditor.UIEditor.UIComponentCreater)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUIEditor.UIEditor.UIComponentCreater));
		}
		else
		{
			LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			arg1 = (param0) =>
			{
				int top = func.BeginPCall();
				LuaScriptMgr.PushObject(L, param0);
				func.PCall(top, 1);
				object[] objs = func.PopValues(top);
				func.EndPCall(top);
				// As in CreateFromFile, a null result stays null and a value that is not a
				// UIComponent throws on this cast.
				return (CommonUnity3D.UGUIEditor.UIComponent)objs[0];
			};
		}

		CommonUnity3D.UGUIEditor.UIComponent o = obj.CreateFromMeta(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self and a UILayoutMeta and pushes the UILayout built from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateLayout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		CommonUI.Data.UILayoutMeta arg0 = (CommonUI.Data.UILayoutMeta)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Data.UILayoutMeta));
		CommonUnity3D.UGUIEditor.UILayout o = obj.CreateLayout(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self and a string and pushes the resulting Font with Push rather than PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateFont(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Font o = obj.CreateFont(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Two overloads are chosen by stack count: editor:ParseImageFont(a, b) gives a count of 3 and
	/// pushes an ImageFontSprite, while a third argument gives 4, fills the given ImageFontGraphics
	/// and pushes a bool.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseImageFont(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3)
		{
			CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			CommonUnity3D.UGUI.ImageFontSprite o = obj.ParseImageFont(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			string arg1 = LuaScriptMgr.GetLuaString(L, 3);
			// The fourth argument is read as a Unity object of type ImageFontGraphics.
			CommonUnity3D.UGUI.ImageFontGraphics arg2 = (CommonUnity3D.UGUI.ImageFontGraphics)LuaScriptMgr.GetUnityObject(L, 4, typeof(CommonUnity3D.UGUI.ImageFontGraphics));
			bool o = obj.ParseImageFont(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UIEditor.ParseImageFont");
		}

		return 0;
	}

	/// <summary>
	/// Index 3 is read as a Vector2, and the resulting ImageSprite is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseImageSpriteFromAtlas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		CommonUnity3D.UGUI.ImageSprite o = obj.ParseImageSpriteFromAtlas(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same argument shape as ParseImageSpriteFromAtlas, passing the string and Vector2 to
	/// ParseImageSpriteFromImage instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseImageSpriteFromImage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		CommonUnity3D.UGUI.ImageSprite o = obj.ParseImageSpriteFromImage(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Both overloads see three stack values, so the type at index 3 decides between them. The
	/// LuaTable check runs first, so a table always selects the Vector2 overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseAtlasTile(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIEditor), typeof(System.String), typeof(LuaInterface.LuaTable)))
		{
			CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
			UnityEngine.Sprite o = obj.ParseAtlasTile(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUIEditor.UIEditor), typeof(System.String), null))
		{
			CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
			string arg0 = LuaScriptMgr.GetString(L, 2);
			CommonUI.Gemo.Rectangle2D outArg0 = null;
			// The out Rectangle2D becomes a second Lua return value after the image, so Lua gets
			// two results.
			CommonUI_Unity3D.Impl.UnityImage o = obj.ParseAtlasTile(arg0, out outArg0);
			LuaScriptMgr.PushObject(L, o);
			LuaScriptMgr.PushObject(L, outArg0);
			return 2;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUIEditor.UIEditor.ParseAtlasTile");
		}

		return 0;
	}

	/// <summary>
	/// The out int is pushed after the CSpriteMeta, so Lua receives two values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ParseSpriteMeta(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int outArg0 = 0;
		CommonUI.Cell.Game.CSpriteMeta o = obj.ParseSpriteMeta(arg0, out outArg0);
		LuaScriptMgr.PushObject(L, o);
		LuaScriptMgr.Push(L, outArg0);
		return 2;
	}

	/// <summary>
	/// Takes self and a string and pushes the UnityImage returned for it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetImage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUI_Unity3D.Impl.UnityImage o = obj.GetImage(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards two strings from indexes 2 and 3 and pushes the CPJAtlas result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAtlas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CommonUI.Cell.CPJAtlas o = obj.GetAtlas(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self and a string and pushes the CPJResource result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCPJResource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUI.Cell.CPJResource o = obj.GetCPJResource(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards two strings and pushes the CSpriteMeta result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSpriteMeta(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		CommonUI.Cell.Game.CSpriteMeta o = obj.GetSpriteMeta(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes self and a string and pushes the UIComponentMeta result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUIMeta(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUI.Data.UIComponentMeta o = obj.GetUIMeta(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Index 2 is converted to a DisplayNode and index 3 to a bool before the call; the new
	/// UGUIRichTextLayer is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateRichTextLayer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		CommonUnity3D.UGUI.UGUIRichTextLayer o = obj.CreateRichTextLayer(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes nothing, so Lua gets no return value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanMetaMap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		obj.CleanMetaMap();
		return 0;
	}

	/// <summary>
	/// Like CleanMetaMap, it takes only self and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CleanImageMap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		obj.CleanImageMap();
		return 0;
	}

	/// <summary>
	/// Takes self and a string key, calls ReleaseTexture with it and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.ReleaseTexture(arg0);
		return 0;
	}

	/// <summary>
	/// Takes only self; no value is returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReleaseAllTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUIEditor.UIEditor obj = (CommonUnity3D.UGUIEditor.UIEditor)LuaScriptMgr.GetNetObjectSelf(L, 1, "CommonUnity3D.UGUIEditor.UIEditor");
		obj.ReleaseAllTexture();
		return 0;
	}
}
