/*
 * Exposes the static helpers of CommonUnity3D.UGUI.UIUtils to Lua. Register puts a table of named
 * LuaCSFunction callbacks into the Lua state under "CommonUnity3D.UGUI.UIUtils", and each callback
 * reads its arguments from the Lua stack, calls the matching UIUtils method and pushes the results
 * back. Wrappers with one signature check the argument count first and then read each slot in
 * order. Overloaded helpers such as AdjustAnchor, CreateSprite and the quad builders pick a branch
 * from the stack size and the argument types, and raise a Lua error when none fits. Each callback
 * returns how many values it left on the stack, following the Lua C function convention, and the
 * only shared state is the cached Type used by GetClassType.
 */
using System;
using LuaInterface;

public class CommonUnity3D_UGUI_UIUtilsWrap
{
	/// <summary>
	/// Holds no state, and every wrapper below is static, so Lua never needs an instance of this
	/// class.
	/// </summary>
	public CommonUnity3D_UGUI_UIUtilsWrap()
	{

	}
	/// <summary>
	/// Set once when the class is first used and handed back unchanged by GetClassType, so a script
	/// can get the System.Type of UIUtils without a reflection lookup of its own.
	/// </summary>
	static System.Type classType=typeof(CommonUnity3D.UGUI.UIUtils);
	public static void Register(System.IntPtr L)
	{
		// Each entry binds a Lua-visible name to a callback, and the Lua names match the C# method
		// names, so a script calls CommonUnity3D.UGUI.UIUtils.HexArgbToColor with the same
		// spelling. New and GetClassType are helpers of this wrapper, not UIUtils methods.
		LuaMethod[] regs = new LuaMethod[] 
		{
			new LuaMethod("UnityRichTextToXmlText",new LuaCSFunction(UnityRichTextToXmlText)),
			new LuaMethod("UInt32_RGBA_To_Color",new LuaCSFunction(UInt32_RGBA_To_Color)),
			new LuaMethod("Color_To_UInt32_RGBA",new LuaCSFunction(Color_To_UInt32_RGBA)),
			new LuaMethod("UInt32_ARGB_To_Color",new LuaCSFunction(UInt32_ARGB_To_Color)),
			new LuaMethod("HexArgbToColor",new LuaCSFunction(HexArgbToColor)),
			new LuaMethod("ToTextShadowCount",new LuaCSFunction(ToTextShadowCount)),
			new LuaMethod("ToTextBorderOffset",new LuaCSFunction(ToTextBorderOffset)),
			new LuaMethod("ToUnityAnchor",new LuaCSFunction(ToUnityAnchor)),
			new LuaMethod("ToTextAnchor",new LuaCSFunction(ToTextAnchor)),
			new LuaMethod("ToRichTextAnchor",new LuaCSFunction(ToRichTextAnchor)),
			new LuaMethod("ToTextLayerFontStyle",new LuaCSFunction(ToTextLayerFontStyle)),
			new LuaMethod("ToFontStyle",new LuaCSFunction(ToFontStyle)),
			new LuaMethod("AdjustAnchor",new LuaCSFunction(AdjustAnchor)),
			new LuaMethod("AdjustGaugeOrientation",new LuaCSFunction(AdjustGaugeOrientation)),
			new LuaMethod("CreateSprite",new LuaCSFunction(CreateSprite)),
			new LuaMethod("CreateVertex",new LuaCSFunction(CreateVertex)),
			new LuaMethod("CreateVertexColor",new LuaCSFunction(CreateVertexColor)),
			new LuaMethod("CreateVertexQuard",new LuaCSFunction(CreateVertexQuard)),
			new LuaMethod("CreateVertexQuardColor",new LuaCSFunction(CreateVertexQuardColor)),
			new LuaMethod("New", _CreateCommonUnity3D_UGUI_UIUtils),
			new LuaMethod("GetClassType", GetClassType)
		};
		// Must run before any script touches the CommonUnity3D.UGUI.UIUtils table, because until
		// then that name is not registered in this Lua state.
		LuaScriptMgr.RegisterLib(L,"CommonUnity3D.UGUI.UIUtils",regs);
	}
	/// <summary>
	/// The attribute marks the method as a callback that native Lua code invokes through a function
	/// pointer, which ahead-of-time compiled Mono builds need in order to generate the reverse call
	/// stub; every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCommonUnity3D_UGUI_UIUtils(System.IntPtr L)
	{
		// UIUtils has no constructor exposed to Lua, so calling New always raises a Lua error.
		// luaL_error does not return normally, and the return below only satisfies the C#
		// compiler.
		LuaDLL.luaL_error(L, "CommonUnity3D.UGUI.UIUtils class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnityRichTextToXmlText(System.IntPtr L)
	{
		// Exactly one argument is accepted. The string goes to UIUtils as read, and the converted
		// text is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		string oriStr = LuaScriptMgr.GetLuaString(L, 1);
		string o = CommonUnity3D.UGUI.UIUtils.UnityRichTextToXmlText(oriStr);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UInt32_RGBA_To_Color(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers are doubles, so the packed colour arrives as a whole number and is cast to
		// uint; for example 4278190335 becomes 0xFF0000FF. How its bytes map to channels is
		// decided by UIUtils.
		uint value = (uint)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Color o = CommonUnity3D.UGUI.UIUtils.UInt32_RGBA_To_Color(value);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Color_To_UInt32_RGBA(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Color c = LuaScriptMgr.GetColor(L, 1);
		// The packed uint is pushed as a plain Lua number, the same form UInt32_RGBA_To_Color
		// accepts as its input.
		uint o = CommonUnity3D.UGUI.UIUtils.Color_To_UInt32_RGBA(c);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UInt32_ARGB_To_Color(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Reads the packed value exactly as UInt32_RGBA_To_Color does. Which byte order applies is
		// decided only by the UIUtils method called here, so the two wrappers must not be swapped.
		uint value = (uint)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Color o = CommonUnity3D.UGUI.UIUtils.UInt32_ARGB_To_Color(value);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HexArgbToColor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string hexStr = LuaScriptMgr.GetLuaString(L, 1);
		// The hex text is passed on with no checks in this wrapper, so any parsing rule or failure
		// comes from UIUtils.HexArgbToColor.
		UnityEngine.Color o = CommonUnity3D.UGUI.UIUtils.HexArgbToColor(hexStr);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToTextShadowCount(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector2 offset = LuaScriptMgr.GetVector2(L, 1);
		// The offset is read as a Vector2, and the enum result is pushed back as an object, so a
		// script can hand it straight to ToTextBorderOffset.
		CommonUI.Data.TextBorderCount o = CommonUnity3D.UGUI.UIUtils.ToTextShadowCount(offset);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToTextBorderOffset(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Enum arguments arrive as boxed objects of the expected type. The value is unboxed to int
		// and then cast to the enum, the same int-then-enum step every enum argument in this class
		// goes through.
		CommonUI.Data.TextBorderCount borderCount = (CommonUI.Data.TextBorderCount)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Data.TextBorderCount));
		UnityEngine.Vector2 o = CommonUnity3D.UGUI.UIUtils.ToTextBorderOffset(borderCount);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToUnityAnchor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Data.TextAnchor anchor = (CommonUI.Data.TextAnchor)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Data.TextAnchor));
		// Converts the library's own anchor enum to Unity's TextAnchor. ToTextAnchor and
		// ToRichTextAnchor below convert between that same enum and RichTextAlignment in the two
		// directions.
		UnityEngine.TextAnchor o = CommonUnity3D.UGUI.UIUtils.ToUnityAnchor(anchor);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToTextAnchor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Display.Text.RichTextAlignment anchor = (CommonUI.Display.Text.RichTextAlignment)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Display.Text.RichTextAlignment));
		CommonUI.Data.TextAnchor o = CommonUnity3D.UGUI.UIUtils.ToTextAnchor(anchor);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToRichTextAnchor(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonUI.Data.TextAnchor anchor = (CommonUI.Data.TextAnchor)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Data.TextAnchor));
		CommonUI.Display.Text.RichTextAlignment o = CommonUnity3D.UGUI.UIUtils.ToRichTextAnchor(anchor);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToTextLayerFontStyle(System.IntPtr L)
	{
		// Two arguments are required, so the autoSize flag cannot be left off here as the out slot
		// can be in ToFontStyle.
		LuaScriptMgr.CheckArgsCount(L, 2);
		CommonUI.Data.FontStyle fontStyle = (CommonUI.Data.FontStyle)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Data.FontStyle));
		Boolean autoSize = LuaScriptMgr.GetBoolean(L, 2);
		CommonUI.Display.FontStyle o = CommonUnity3D.UGUI.UIUtils.ToTextLayerFontStyle(fontStyle,autoSize);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToFontStyle(System.IntPtr L)
	{
		// autoSize is an out parameter: its slot may be left off or given a placeholder.
		LuaScriptMgr.CheckArgsCount(L, LuaDLL.lua_gettop(L) == 2 ? 2 : 1);
		// Trace: ToFontStyle(s) leaves 1 value on the stack and is checked against 1, and
		// ToFontStyle(s, nil) leaves 2 and is checked against 2. Any other count is checked
		// against 1 and fails. Slot 2 is never read, since autoSize is produced by UIUtils.
		CommonUI.Display.FontStyle fontStyle = (CommonUI.Display.FontStyle)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Display.FontStyle));
		Boolean autoSize;
		CommonUI.Data.FontStyle o = CommonUnity3D.UGUI.UIUtils.ToFontStyle(fontStyle,out autoSize);
		// Two results are pushed in order, the converted style first and the out flag second, so a
		// Lua caller writes local style, autoSize = ... to receive both.
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, autoSize);
		return 2;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AdjustAnchor(System.IntPtr L)
	{
		// Four overloads share this name and are told apart first by stack size and then by
		// argument types. Branches are tested top to bottom, so when an argument set fits more
		// than one check the earlier branch wins.
		int count = LuaDLL.lua_gettop(L);
		// In the three-argument forms parentSize is checked as a Lua table, which GetVector2 then
		// reads as a Vector2, while the rect must be a Rect object.
		if(count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Data.ImageAnchor),typeof(LuaInterface.LuaTable),typeof(UnityEngine.Rect)))
		{
			CommonUI.Data.ImageAnchor imageAnchor = (CommonUI.Data.ImageAnchor)(int)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Rect rect = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 3);
			// Rect is a value type, so the ref argument updates only this local copy. The adjusted
			// rect is pushed as the result, the Lua object passed in stays as it was, and the
			// caller must use the return value.
			CommonUnity3D.UGUI.UIUtils.AdjustAnchor(imageAnchor,parentSize,ref rect);
			LuaScriptMgr.PushValue(L, rect);
			return 1;
		}
		else if(count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Data.TextAnchor),typeof(LuaInterface.LuaTable),typeof(UnityEngine.Rect)))
		{
			CommonUI.Data.TextAnchor textAnchor = (CommonUI.Data.TextAnchor)(int)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 2);
			UnityEngine.Rect rect = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 3);
			CommonUnity3D.UGUI.UIUtils.AdjustAnchor(textAnchor,parentSize,ref rect);
			LuaScriptMgr.PushValue(L, rect);
			return 1;
		}
		else if(count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Data.ImageAnchor),typeof(CommonUnity3D.UGUI.DisplayNode),typeof(CommonUnity3D.UGUI.DisplayNode),typeof(LuaInterface.LuaTable)))
		{
			CommonUI.Data.ImageAnchor imageAnchor = (CommonUI.Data.ImageAnchor)(int)LuaScriptMgr.GetLuaObject(L, 1);
			CommonUnity3D.UGUI.DisplayNode displayNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetLuaObject(L, 2);
			CommonUnity3D.UGUI.DisplayNode parentNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetLuaObject(L, 3);
			UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 4);
			// The four-argument forms hand the node and its parent to UIUtils and push nothing, so
			// the Lua call yields no values.
			CommonUnity3D.UGUI.UIUtils.AdjustAnchor(imageAnchor,displayNode,parentNode,parentSize);
			return 0;
		}
		else if(count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI.Data.TextAnchor),typeof(CommonUnity3D.UGUI.DisplayNode),typeof(CommonUnity3D.UGUI.DisplayNode),typeof(LuaInterface.LuaTable)))
		{
			CommonUI.Data.TextAnchor textAnchor = (CommonUI.Data.TextAnchor)(int)LuaScriptMgr.GetLuaObject(L, 1);
			CommonUnity3D.UGUI.DisplayNode displayNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetLuaObject(L, 2);
			CommonUnity3D.UGUI.DisplayNode parentNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetLuaObject(L, 3);
			UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 4);
			CommonUnity3D.UGUI.UIUtils.AdjustAnchor(textAnchor,displayNode,parentNode,parentSize);
			return 0;
		}
		// Reached when the count is neither 3 nor 4 or when no type list matches. The message
		// names the method so a script can tell which overload lookup failed.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.UIUtils.AdjustAnchor");
		
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AdjustGaugeOrientation(System.IntPtr L)
	{
		// One signature only: orientation enum, the node, its parent node and a numeric aspect.
		// Nothing is pushed, so the call yields no Lua values.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CommonUI.Data.GaugeOrientation orientation = (CommonUI.Data.GaugeOrientation)(int)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI.Data.GaugeOrientation));
		CommonUnity3D.UGUI.DisplayNode displayNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 2, typeof(CommonUnity3D.UGUI.DisplayNode));
		CommonUnity3D.UGUI.DisplayNode parentNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 3, typeof(CommonUnity3D.UGUI.DisplayNode));
		// The aspect arrives as a Lua double and is narrowed to float before the call.
		Single aspect = (float)LuaScriptMgr.GetNumber(L, 4);
		CommonUnity3D.UGUI.UIUtils.AdjustGaugeOrientation(orientation,displayNode,parentNode,aspect);
		return 0;
	}

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int CreateSprite(System.IntPtr L)
    {
        // Four overloads: the texture rectangle can be a Rectangle2D or a Unity Rect, and either
        // form comes with three or seven arguments. In all of them parentSize is a Lua table read
        // as a Vector2.
        int count = LuaDLL.lua_gettop(L);

        if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage), typeof(CommonUI.Gemo.Rectangle2D), typeof(LuaInterface.LuaTable)))
        {
            CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetLuaObject(L, 1);
            CommonUI.Gemo.Rectangle2D textureRect = (CommonUI.Gemo.Rectangle2D)LuaScriptMgr.GetLuaObject(L, 2);
            UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 3);
            var o = CommonUnity3D.UGUI.UIUtils.CreateSprite(img, textureRect, parentSize);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage), typeof(UnityEngine.Rect), typeof(LuaInterface.LuaTable)))
        {
            CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetLuaObject(L, 1);
            UnityEngine.Rect textureRect = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 2);
            UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 3);
            var o = CommonUnity3D.UGUI.UIUtils.CreateSprite(img, textureRect, parentSize);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage), typeof(UnityEngine.Rect), typeof(LuaInterface.LuaTable), typeof(System.Single), typeof(System.UInt32), typeof(UnityEngine.SpriteMeshType), typeof(LuaInterface.LuaTable)))
        {
            CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetLuaObject(L, 1);
            UnityEngine.Rect textureRect = (UnityEngine.Rect)LuaScriptMgr.GetLuaObject(L, 2);
            UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 3);
            // The numeric slots are read with raw lua_tonumber because CheckTypes has already
            // confirmed their types for this branch.
            float pixelsPerUnit = (float)LuaDLL.lua_tonumber(L, 4);
            // extrude goes from double to uint, so 1.0 becomes 1 and any fractional part is cut
            // off.
            uint extrude = (uint)LuaDLL.lua_tonumber(L, 5);
            UnityEngine.SpriteMeshType meshType = (UnityEngine.SpriteMeshType)(int)LuaScriptMgr.GetLuaObject(L, 6);
            // border is read from a table as a Vector4, just as parentSize is read as a Vector2.
            UnityEngine.Vector4 border = LuaScriptMgr.GetVector4(L, 7);
            var o = CommonUnity3D.UGUI.UIUtils.CreateSprite(img, textureRect, parentSize, pixelsPerUnit, extrude, meshType, border);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 7 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage), typeof(CommonUI.Gemo.Rectangle2D), typeof(LuaInterface.LuaTable), typeof(System.Single), typeof(System.UInt32), typeof(UnityEngine.SpriteMeshType), typeof(LuaInterface.LuaTable)))
        {
            CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetLuaObject(L, 1);
            CommonUI.Gemo.Rectangle2D textureRect = (CommonUI.Gemo.Rectangle2D)LuaScriptMgr.GetLuaObject(L, 2);
            UnityEngine.Vector2 parentSize = LuaScriptMgr.GetVector2(L, 3);
            float pixelsPerUnit = (float)LuaDLL.lua_tonumber(L, 4);
            uint extrude = (uint)LuaDLL.lua_tonumber(L, 5);
            UnityEngine.SpriteMeshType meshType = (UnityEngine.SpriteMeshType)(int)LuaScriptMgr.GetLuaObject(L, 6);
            UnityEngine.Vector4 border = LuaScriptMgr.GetVector4(L, 7);
            var o = CommonUnity3D.UGUI.UIUtils.CreateSprite(img, textureRect, parentSize, pixelsPerUnit, extrude, meshType, border);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        // Raised when no overload fits either the count of 3 or 7 or the type lists. As in
        // AdjustAnchor, the return after it only satisfies the compiler.
        LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.UIUtils.CreateSprite");
        
        return 0;
    }
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateVertex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage));
		UnityEngine.Color color = LuaScriptMgr.GetColor(L, 2);
		System.Single vx = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Single vy = (float)LuaScriptMgr.GetNumber(L, 4);
		System.Single tx = (float)LuaScriptMgr.GetNumber(L, 5);
		System.Single ty = (float)LuaScriptMgr.GetNumber(L, 6);
		// vx, vy and tx, ty are passed on in that order. UIVertex is a struct, so it is pushed
		// with PushValue, like the adjusted Rect in AdjustAnchor.
		UnityEngine.UIVertex o = CommonUnity3D.UGUI.UIUtils.CreateVertex(img,color,vx,vy,tx,ty);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateVertexColor(System.IntPtr L)
	{
		// Same pattern as CreateVertex without the image and texture coordinates: colour, then
		// position, with exactly three arguments.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Color color = LuaScriptMgr.GetColor(L, 1);
		System.Single vx = (float)LuaScriptMgr.GetNumber(L, 2);
		System.Single vy = (float)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.UIVertex o = CommonUnity3D.UGUI.UIUtils.CreateVertexColor(color,vx,vy);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateVertexQuard(System.IntPtr L)
	{
		// Three overloads: eight arguments return a new vertex array, while nine pass a
		// caller-supplied VertexHelper or List of UIVertex as the last argument and push nothing.
		int count = LuaDLL.lua_gettop(L);
		
		if(count == 8)
			
		{
			// This branch has no CheckTypes guard, so each slot is read through the typed getters
			// GetNetObject, GetColor and GetNumber instead of the raw lua_tonumber reads the
			// guarded branches use.
			CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage));
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 2);
			float width = (float)LuaScriptMgr.GetNumber(L, 3);
			float height = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single tx = (float)LuaScriptMgr.GetNumber(L, 5);
			System.Single ty = (float)LuaScriptMgr.GetNumber(L, 6);
			System.Single tWidth = (float)LuaScriptMgr.GetNumber(L, 7);
			System.Single tHeight = (float)LuaScriptMgr.GetNumber(L, 8);
			UnityEngine.UIVertex[] o = CommonUnity3D.UGUI.UIUtils.CreateVertexQuard(img,color,width,height,tx,ty,tWidth,tHeight);
			// The whole array is pushed as one Lua value, so the script receives a single array
			// object rather than one result per vertex.
			LuaScriptMgr.PushArray(L,o);
			return 1;
		}
		else if(count == 9 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage),typeof(LuaInterface.LuaTable),typeof(float),typeof(float),typeof(float),typeof(float),typeof(float),typeof(float),typeof(UnityEngine.UI.VertexHelper)))
		{
			CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 2);
			float width = (float)LuaDLL.lua_tonumber(L, 3);
			float height = (float)LuaDLL.lua_tonumber(L, 4);
			System.Single tx = (float)LuaDLL.lua_tonumber(L, 5);
			System.Single ty = (float)LuaDLL.lua_tonumber(L, 6);
			System.Single tWidth = (float)LuaDLL.lua_tonumber(L, 7);
			System.Single tHeight = (float)LuaDLL.lua_tonumber(L, 8);
			// Slot 9 must be a VertexHelper for this branch to be taken. A List of UIVertex there
			// fails this check and falls to the next branch.
			UnityEngine.UI.VertexHelper vh = (UnityEngine.UI.VertexHelper)LuaScriptMgr.GetLuaObject(L, 9);
			CommonUnity3D.UGUI.UIUtils.CreateVertexQuard(img,color,width,height,tx,ty,tWidth,tHeight,vh);
			return 0;
		}
		else if(count == 9 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUI_Unity3D.Impl.UnityImage),typeof(LuaInterface.LuaTable),typeof(float),typeof(float),typeof(float),typeof(float),typeof(float),typeof(float),typeof(System.Collections.Generic.List<UnityEngine.UIVertex>)))
		{
			CommonUI_Unity3D.Impl.UnityImage img = (CommonUI_Unity3D.Impl.UnityImage)LuaScriptMgr.GetLuaObject(L, 1);
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 2);
			float width = (float)LuaDLL.lua_tonumber(L, 3);
			float height = (float)LuaDLL.lua_tonumber(L, 4);
			System.Single tx = (float)LuaDLL.lua_tonumber(L, 5);
			System.Single ty = (float)LuaDLL.lua_tonumber(L, 6);
			System.Single tWidth = (float)LuaDLL.lua_tonumber(L, 7);
			System.Single tHeight = (float)LuaDLL.lua_tonumber(L, 8);
			// The list is handed to UIUtils as the caller's own object, and nothing is pushed
			// back, so the script reads any results from that list.
			System.Collections.Generic.List<UnityEngine.UIVertex> list = (System.Collections.Generic.List<UnityEngine.UIVertex>)LuaScriptMgr.GetLuaObject(L, 9);
			CommonUnity3D.UGUI.UIUtils.CreateVertexQuard(img,color,width,height,tx,ty,tWidth,tHeight,list);
			return 0;
		}
		
		// Raised when the count is neither 8 nor 9 or when the ninth argument matches neither sink
		// type.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.UIUtils.CreateVertexQuard");
		
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateVertexQuardColor(System.IntPtr L)
	{
		// Mirrors CreateVertexQuard without the image and texture size: five arguments return a
		// vertex array, and six pass a VertexHelper or a List of UIVertex as the sink and push
		// nothing.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 5)
		{
			// Like the eight-argument branch of CreateVertexQuard, this branch checks no types up
			// front and relies on GetColor and GetNumber for each slot.
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 1);
			float width = (float)LuaScriptMgr.GetNumber(L, 2);
			float height = (float)LuaScriptMgr.GetNumber(L, 3);
			System.Single tx = (float)LuaScriptMgr.GetNumber(L, 4);
			System.Single ty = (float)LuaScriptMgr.GetNumber(L, 5);
			UnityEngine.UIVertex[] o = CommonUnity3D.UGUI.UIUtils.CreateVertexQuardColor(color,width,height,tx,ty);
			LuaScriptMgr.PushArray(L,o);
			return 1;
		}
		else if(count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaInterface.LuaTable),typeof(float),typeof(float),typeof(float),typeof(float),typeof(UnityEngine.UI.VertexHelper)))
		{
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 1);
			float width = (float)LuaDLL.lua_tonumber(L, 2);
			float height = (float)LuaDLL.lua_tonumber(L, 3);
			System.Single tx = (float)LuaDLL.lua_tonumber(L, 4);
			System.Single ty = (float)LuaDLL.lua_tonumber(L, 5);
			// The order of the two six-argument branches matters only when both type lists could
			// match, and then the VertexHelper form runs.
			UnityEngine.UI.VertexHelper vh = (UnityEngine.UI.VertexHelper)LuaScriptMgr.GetLuaObject(L, 6);
			CommonUnity3D.UGUI.UIUtils.CreateVertexQuardColor(color,width,height,tx,ty,vh);
			return 0;
		}
		else if(count == 6 && LuaScriptMgr.CheckTypes(L, 1, typeof(LuaInterface.LuaTable),typeof(float),typeof(float),typeof(float),typeof(float),typeof(System.Collections.Generic.List<UnityEngine.UIVertex>)))
		{
			UnityEngine.Color color = LuaScriptMgr.GetColor(L, 1);
			float width = (float)LuaDLL.lua_tonumber(L, 2);
			float height = (float)LuaDLL.lua_tonumber(L, 3);
			System.Single tx = (float)LuaDLL.lua_tonumber(L, 4);
			System.Single ty = (float)LuaDLL.lua_tonumber(L, 5);
			System.Collections.Generic.List<UnityEngine.UIVertex> list = (System.Collections.Generic.List<UnityEngine.UIVertex>)LuaScriptMgr.GetLuaObject(L, 6);
			CommonUnity3D.UGUI.UIUtils.CreateVertexQuardColor(color,width,height,tx,ty,list);
			return 0;
		}
		
		// Raised when the count is neither 5 nor 6 or when the sixth argument matches neither sink
		// type.
		LuaDLL.luaL_error(L, "invalid arguments to method: CommonUnity3D.UGUI.UIUtils.CreateVertexQuardColor");
		
		return 0;
	}
}
