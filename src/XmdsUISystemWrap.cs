/// <summary>
/// Exposes the XmdsUISystem component to Lua as a library named "XmdsUISystem". Each entry is a C#
/// callback that reads its arguments from the Lua stack, calls the matching XmdsUISystem member and
/// pushes any result back. Register must run against a Lua state before scripts can use the
/// library; it binds every script-visible name to one of the private callbacks below. Static
/// members are forwarded straight to XmdsUISystem, while instance callbacks take the component from
/// stack slot 1, so Lua must pass the object first. Field accessors share one guard: fetch the
/// instance, raise a Lua error if it is missing, then push or assign the member. Every callback
/// returns how many values it left on the Lua stack.
/// </summary>
public class XmdsUISystemWrap
{
	public XmdsUISystemWrap()
	{
	}
	/// <summary>
	/// Type handed back by GetClassType; it is computed once here so every call pushes the same
	/// Type object.
	/// </summary>
	private static System.Type classType = typeof(XmdsUISystem);
	
	/// <summary>
	/// Builds the method table and the field table, then passes both to LuaScriptMgr.RegisterLib; L
	/// must be a live Lua state.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua scripts use with its callback. Scripts call the string,
		// not the C# method name, so changing a string breaks every script that uses it. "New" is
		// bound to a callback that only raises an error, and "__eq" supplies the Lua equality
		// metamethod for wrapped objects.
		LuaInterface.LuaMethod[] regs = new LuaInterface.LuaMethod[]
		{
			new LuaInterface.LuaMethod("SetNodeFullScreenSize", SetNodeFullScreenSize),
			new LuaInterface.LuaMethod("AroundRelativeNode", AroundRelativeNode),
			new LuaInterface.LuaMethod("ToLocalPostion", ToLocalPostion),
			new LuaInterface.LuaMethod("CreateFromFile", CreateFromFile),
			new LuaInterface.LuaMethod("CleanAllUILayer", CleanAllUILayer),
			new LuaInterface.LuaMethod("CreateLayoutFromFile", CreateLayoutFromFile),
			new LuaInterface.LuaMethod("CreateLayoutFroXml", CreateLayoutFroXml),
			new LuaInterface.LuaMethod("CreateLayoutFroXmlKey", CreateLayoutFroXmlKey),
			new LuaInterface.LuaMethod("CreateLayoutFromCpj", CreateLayoutFromCpj),
			new LuaInterface.LuaMethod("CreateImageSpriteFromFile", CreateImageSpriteFromFile),
			new LuaInterface.LuaMethod("CreateUnityImageFromFile", CreateUnityImageFromFile),
			new LuaInterface.LuaMethod("CreateAtlas", CreateAtlas),
			new LuaInterface.LuaMethod("DecodeHtmlTextToAText", DecodeHtmlTextToAText),
			new LuaInterface.LuaMethod("GetAllChildren", GetAllChildren),
			new LuaInterface.LuaMethod("FindChildByName", FindChildByName),
			new LuaInterface.LuaMethod("GetUIAlertLayer", GetUIAlertLayer),
			new LuaInterface.LuaMethod("GetHUDLayer", GetHUDLayer),
			new LuaInterface.LuaMethod("HUDLayerAddChild", HUDLayerAddChild),
			new LuaInterface.LuaMethod("HUDLayerRemoveChild", HUDLayerRemoveChild),
			new LuaInterface.LuaMethod("UILayerAddChild", UILayerAddChild),
			new LuaInterface.LuaMethod("UILayerRemoveChild", UILayerRemoveChild),
			new LuaInterface.LuaMethod("UIAlertLayerAddChild", UIAlertLayerAddChild),
			new LuaInterface.LuaMethod("AddUIPinchHandler", AddUIPinchHandler),
			new LuaInterface.LuaMethod("RemoveUIPinchHandler", RemoveUIPinchHandler),
			new LuaInterface.LuaMethod("New", _CreateXmdsUISystem),
			new LuaInterface.LuaMethod("GetClassType", GetClassType),
			new LuaInterface.LuaMethod("__eq", Lua_Eq),
		};
		
		// Each field has a getter and an optional setter. Entries with a null setter have no
		// setter callback here, so only mDefaultFont, mInitText and Visible can be assigned
		// through this binding.
		LuaInterface.LuaField[] fields = new LuaInterface.LuaField[]
		{
			new LuaInterface.LuaField("SCREEN_WIDTH", get_SCREEN_WIDTH, null),
			new LuaInterface.LuaField("SCREEN_HEIGHT", get_SCREEN_HEIGHT, null),
			new LuaInterface.LuaField("mDefaultFont", get_mDefaultFont, set_mDefaultFont),
			new LuaInterface.LuaField("mInitText", get_mInitText, set_mInitText),
			new LuaInterface.LuaField("Editor", get_Editor, null),
			new LuaInterface.LuaField("StageScale", get_StageScale, null),
			new LuaInterface.LuaField("StageOffsetX", get_StageOffsetX, null),
			new LuaInterface.LuaField("StageOffsetY", get_StageOffsetY, null),
			new LuaInterface.LuaField("MaxStageScale", get_MaxStageScale, null),
			new LuaInterface.LuaField("RootRect", get_RootRect, null),
			new LuaInterface.LuaField("DefaultFont", get_DefaultFont, null),
			new LuaInterface.LuaField("Instance", get_Instance, null),
			new LuaInterface.LuaField("UERoot", get_UERoot, null),
			new LuaInterface.LuaField("Visible", get_Visible, set_Visible),
		};
		
		// The last argument names UnityEngine.MonoBehaviour as the base type of the registered
		// class.
		LuaScriptMgr.RegisterLib(L, "XmdsUISystem", typeof(XmdsUISystem), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}
	
	/// <summary>
	/// Bound to "New". XmdsUISystem offers no constructor to Lua, so any attempt to create one
	/// raises a Lua error. Scripts reach the existing component through the Instance field instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateXmdsUISystem(System.IntPtr L)
	{
		LuaInterface.LuaDLL.luaL_error(L, "XmdsUISystem class does not have a constructor function");
		// luaL_error raises a Lua error and does not return normally, so this return is not
		// reached on that path; it only gives the method a value on every path.
		return 0;
	}
	
	/// <summary>
	/// Pushes the cached System.Type of XmdsUISystem as a single return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	
	/// <summary>
	/// Pushes the fixed number 1280 no matter what is on the stack. No instance is read, so the
	/// result never depends on which object the field is read from.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SCREEN_WIDTH(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1280);
		return 1;
	}
	
	/// <summary>
	/// Works like the SCREEN_WIDTH getter, with the fixed number 720.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SCREEN_HEIGHT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 720);
		return 1;
	}
	
	/// <summary>
	/// Getter pattern shared by every instance field: slot 1 holds the object being indexed. If it
	/// yields null, the error text depends on the Lua type in that slot. A table is reported as an
	/// unknown member name; anything else, such as nil, is reported as indexing a nil value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mDefaultFont(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		// luaL_error raises a Lua error and does not return normally, so the push below runs only
		// with a non-null obj.
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDefaultFont");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDefaultFont on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.mDefaultFont);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mInitText(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mInitText");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mInitText on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.mInitText);
		return 1;
	}
	
	/// <summary>
	/// Same guard as mDefaultFont; the Editor value is pushed with PushObject rather than Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Editor(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Editor");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Editor on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.Editor);
		return 1;
	}
	
	/// <summary>
	/// Same guarded getter. StageScale, StageOffsetX, StageOffsetY and MaxStageScale differ only in
	/// the member they push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_StageScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name StageScale");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index StageScale on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.StageScale);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_StageOffsetX(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name StageOffsetX");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index StageOffsetX on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.StageOffsetX);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_StageOffsetY(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name StageOffsetY");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index StageOffsetY on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.StageOffsetY);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MaxStageScale(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MaxStageScale");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MaxStageScale on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.MaxStageScale);
		return 1;
	}
	
	/// <summary>
	/// Same guard. RootRect is the only getter here that pushes its value with PushValue.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_RootRect(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name RootRect");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index RootRect on a nil value");
			}
		}
		
		LuaScriptMgr.PushValue(L, obj.RootRect);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DefaultFont(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DefaultFont");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DefaultFont on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.DefaultFont);
		return 1;
	}
	
	/// <summary>
	/// Static field: there is no self check, because XmdsUISystem.Instance is read from the class
	/// itself. Since "New" always raises an error, this is how scripts get an object for the
	/// instance methods.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, XmdsUISystem.Instance);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_UERoot(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name UERoot");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index UERoot on a nil value");
			}
		}
		
		LuaScriptMgr.PushObject(L, obj.UERoot);
		return 1;
	}
	
	/// <summary>
	/// Same guarded getter, pushing the Visible flag as a Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Visible(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Visible");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Visible on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, obj.Visible);
		return 1;
	}
	
	/// <summary>
	/// Setter pattern: slot 1 is the object and slot 3 the new value, so the slot between them is
	/// not read. The same missing-object errors as the getters are raised before any assignment
	/// happens.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mDefaultFont(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDefaultFont");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDefaultFont on a nil value");
			}
		}
		
		// The value is requested as a UnityEngine.Font and cast. The setter returns 0 because an
		// assignment leaves nothing on the stack for Lua.
		obj.mDefaultFont = (UnityEngine.Font)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.Font));
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mInitText(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mInitText");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mInitText on a nil value");
			}
		}
		
		// Same as the mDefaultFont setter, but slot 3 is requested as a UnityEngine.TextAsset.
		obj.mInitText = (UnityEngine.TextAsset)LuaScriptMgr.GetUnityObject(L, 3, typeof(UnityEngine.TextAsset));
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_Visible(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		XmdsUISystem obj = (XmdsUISystem)o;
		
		if (obj == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			
			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Visible");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Visible on a nil value");
			}
		}
		
		// GetBoolean reads slot 3 as the new visibility; nothing is pushed back.
		obj.Visible = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	/// <summary>
	/// Static helper with no self: exactly one DisplayNode is required. CheckArgsCount rejects any
	/// other count before the node is read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetNodeFullScreenSize(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));
		XmdsUISystem.SetNodeFullScreenSize(arg0);
		return 0;
	}
	
	/// <summary>
	/// Static helper: four arguments are required, in the order node, node, ImageAnchor, Vector2.
	/// They are forwarded unchanged and nothing is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AroundRelativeNode(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));
		CommonUnity3D.UGUI.DisplayNode arg1 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		// GetNetObject returns the enum boxed. The two-step cast unboxes it as an int and converts
		// that to ImageAnchor; UILayoutStyle is read the same way below.
		CommonUI.Data.ImageAnchor arg2 = (CommonUI.Data.ImageAnchor)(int)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUI.Data.ImageAnchor));
		UnityEngine.Vector2 arg3 = LuaScriptMgr.GetVector2(L, 4);
		XmdsUISystem.AroundRelativeNode(arg0, arg1, arg2, arg3);
		return 0;
	}
	
	/// <summary>
	/// Lua passes node, position, node in that order. The converted Vector2 is pushed back as the
	/// single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToLocalPostion(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
		CommonUnity3D.UGUI.DisplayNode arg2 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode));
		UnityEngine.Vector2 o = XmdsUISystem.ToLocalPostion(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	
	/// <summary>
	/// Overload dispatch by argument count: lua_gettop gives how many values Lua passed. One string
	/// selects CreateFromFile(path) and two strings select the two-argument overload. Any other
	/// count, for example three, raises "invalid arguments". Only the count decides which overload
	/// runs.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateFromFile(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUIEditor.UIComponent o = XmdsUISystem.CreateFromFile(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			CommonUnity3D.UGUIEditor.UIComponent o = XmdsUISystem.CreateFromFile(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: XmdsUISystem.CreateFromFile");
		}
		
		// Reached only on the error branch, where luaL_error normally leaves this callback before
		// getting here.
		return 0;
	}
	
	/// <summary>
	/// Instance method: slot 1 must be the XmdsUISystem itself, so the single counted argument is
	/// self and nothing else is taken. GetUnityObjectSelf fetches it using the registered class
	/// name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CleanAllUILayer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		obj.CleanAllUILayer();
		return 0;
	}
	
	/// <summary>
	/// Three arguments are required: a string, a UILayoutStyle and a number. The int cast truncates
	/// toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateLayoutFromFile(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CommonUI.Data.UILayoutStyle arg1 = (CommonUI.Data.UILayoutStyle)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Data.UILayoutStyle));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CommonUnity3D.UGUIEditor.UILayout o = XmdsUISystem.CreateLayoutFromFile(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Reads the stack exactly like CreateLayoutFromFile and differs only in the XmdsUISystem
	/// method it calls.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateLayoutFroXml(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CommonUI.Data.UILayoutStyle arg1 = (CommonUI.Data.UILayoutStyle)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Data.UILayoutStyle));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CommonUnity3D.UGUIEditor.UILayout o = XmdsUISystem.CreateLayoutFroXml(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Same three-argument reading as CreateLayoutFromFile, forwarded to CreateLayoutFroXmlKey.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateLayoutFroXmlKey(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CommonUI.Data.UILayoutStyle arg1 = (CommonUI.Data.UILayoutStyle)(int)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUI.Data.UILayoutStyle));
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		CommonUnity3D.UGUIEditor.UILayout o = XmdsUISystem.CreateLayoutFroXmlKey(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Only one or three arguments are accepted. One string calls the single-argument overload;
	/// string, string and number call the other, with the number truncated to int. Two arguments
	/// fall to the error branch, unlike CreateFromFile, where two is valid.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateLayoutFromCpj(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUIEditor.UILayout o = XmdsUISystem.CreateLayoutFromCpj(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
			CommonUnity3D.UGUIEditor.UILayout o = XmdsUISystem.CreateLayoutFromCpj(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: XmdsUISystem.CreateLayoutFromCpj");
		}
		
		return 0;
	}
	
	/// <summary>
	/// One argument passes just the string. Two add a Vector2 read from slot 2. Any other count
	/// raises the error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateImageSpriteFromFile(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);
		
		if (count == 1)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			CommonUnity3D.UGUI.ImageSprite o = XmdsUISystem.CreateImageSpriteFromFile(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 2);
			CommonUnity3D.UGUI.ImageSprite o = XmdsUISystem.CreateImageSpriteFromFile(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: XmdsUISystem.CreateImageSpriteFromFile");
		}
		
		return 0;
	}
	
	/// <summary>
	/// One string in, the created UnityImage pushed back as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateUnityImageFromFile(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CommonUI_Unity3D.Impl.UnityImage o = XmdsUISystem.CreateUnityImageFromFile(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Two strings are forwarded in order, and the returned CPJAtlas is pushed as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateAtlas(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		CommonUI.Cell.CPJAtlas o = XmdsUISystem.CreateAtlas(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// One string in, the decoded AttributedString pushed back as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DecodeHtmlTextToAText(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		CommonUI.Display.Text.AttributedString o = XmdsUISystem.DecodeHtmlTextToAText(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// One node in; the returned List of DisplayNode is pushed as a single value with PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAllChildren(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));
		System.Collections.Generic.List<CommonUnity3D.UGUI.DisplayNode> o = XmdsUISystem.GetAllChildren(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Node, name and a boolean flag are all required. The node found is pushed as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int FindChildByName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));
		string arg1 = LuaScriptMgr.GetLuaString(L, 2);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 3);
		CommonUnity3D.UGUI.DisplayNode o = XmdsUISystem.FindChildByName(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// The layer getters take only self and return one DisplayNode each; GetHUDLayer below has the
	/// same shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUIAlertLayer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		CommonUnity3D.UGUI.DisplayNode o = obj.GetUIAlertLayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetHUDLayer(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		CommonUnity3D.UGUI.DisplayNode o = obj.GetHUDLayer();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// The counted arguments include self, so two means self plus the node. UILayerAddChild and
	/// UIAlertLayerAddChild read their stacks the same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HUDLayerAddChild(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.HUDLayerAddChild(arg0);
		return 0;
	}
	
	/// <summary>
	/// Three counted arguments: self, the node, and a boolean forwarded as the second parameter of
	/// HUDLayerRemoveChild. UILayerRemoveChild reads its stack the same way.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HUDLayerRemoveChild(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.HUDLayerRemoveChild(arg0, arg1);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UILayerAddChild(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.UILayerAddChild(arg0);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UILayerRemoveChild(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		obj.UILayerRemoveChild(arg0, arg1);
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UIAlertLayerAddChild(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		CommonUnity3D.UGUI.DisplayNode arg0 = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		obj.UIAlertLayerAddChild(arg0);
		return 0;
	}
	
	/// <summary>
	/// Takes self, a number truncated to int from slot 2, and a handler in slot 3. The handler may
	/// be either a Lua function or an existing OnPinchMoveHandler delegate object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddUIPinchHandler(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		XMUITouchHandler.OnPinchMoveHandler arg1 = null;
		
		LuaInterface.LuaTypes funcType2 = LuaInterface.LuaDLL.lua_type(L, 3);
		
		// Anything in slot 3 that is not a Lua function is fetched as an OnPinchMoveHandler
		// delegate and passed on as it is.
		if (funcType2 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			 arg1 = (XMUITouchHandler.OnPinchMoveHandler)LuaScriptMgr.GetNetObject(L, 3, typeof(XMUITouchHandler.OnPinchMoveHandler));
		}
		else
		{
			// A Lua function is wrapped in a C# lambda with the delegate's three-parameter shape.
			// The closure keeps the LuaFunction reference for as long as the delegate is held.
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The lambda captures L, the state of this registering call, and pushes onto it at
			// every later invocation.
			arg1 = (param0,param1,param2) =>
			{
				// Each invocation saves the stack top and pushes the three handler arguments in
				// order. It then calls the Lua function with 3 arguments and passes the same saved
				// top to EndPCall.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				LuaScriptMgr.Push(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
		}
		
		obj.AddUIPinchHandler(arg0, arg1);
		return 0;
	}
	
	/// <summary>
	/// Takes self and a number truncated to int the same way as the one given to AddUIPinchHandler.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveUIPinchHandler(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsUISystem obj = (XmdsUISystem)LuaScriptMgr.GetUnityObjectSelf(L, 1, "XmdsUISystem");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.RemoveUIPinchHandler(arg0);
		return 0;
	}
	
	/// <summary>
	/// Equality metamethod: both operands are fetched and cast with as, so a value that is not a
	/// UnityEngine.Object becomes null. The comparison uses UnityEngine.Object's == operator, which
	/// treats a destroyed object as equal to null. For example, two values that are not Unity
	/// objects both become null and compare true.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
