/*
 * Exposes the static members of GameUtil to Lua through LuaInterface's library-registration API.
 * Register builds two tables, one of method callbacks and one of field accessors, and installs
 * them as the Lua library "GameUtil". Every callback has the same shape: it checks the Lua stack's
 * argument count (and, for overloads, the argument types), pulls and converts each argument by
 * position, calls the matching GameUtil member, pushes any results, and returns how many values it
 * pushed. Callbacks with several C# overloads choose one by argument count or by an ordered series
 * of type checks, and raise a Lua error when nothing matches. The only state involved is the
 * static classType field and the GameUtil statics that the field accessors read and replace.
 */
using System;
using LuaInterface;

/// <summary>
/// Carries no instance state; every member the Lua side reaches is a static callback reached
/// through the tables built in Register.
/// </summary>
public class GameUtilWrap
{
	public GameUtilWrap()
	{
	}

	/// <summary>
	/// Cached once per type load and pushed by GetClassType, so Lua code can get GameUtil's
	/// System.Type without its own reflection lookup.
	/// </summary>
	static System.Type classType = typeof(GameUtil);

	/// <summary>
	/// Must run against a live Lua state before any Lua script refers to GameUtil; until
	/// RegisterLib completes, none of these names exist on the Lua side.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		// Each entry pairs the name Lua scripts call with the static callback below that serves
		// it. The Lua name usually matches the C# method, except "New", which maps to
		// _CreateGameUtil. Renaming a string here changes the Lua API without any compile error.
		LuaMethod[] regs = new LuaMethod[]
		{
			new LuaMethod("CreateImage", CreateImage),
			new LuaMethod("GetTimeToString", GetTimeToString),
			new LuaMethod("GetMiniteTimeToString", GetMiniteTimeToString),
			new LuaMethod("IsGameObjectExists", IsGameObjectExists),
			new LuaMethod("IsObjectExists", IsObjectExists),
			new LuaMethod("InitItemQuality", InitItemQuality),
			new LuaMethod("GetQualityColor", GetQualityColor),
			new LuaMethod("GetQualityColorARGB", GetQualityColorARGB),
			new LuaMethod("GetQualityColorUnity", GetQualityColorUnity),
			new LuaMethod("GetQualityFramePath", GetQualityFramePath),
			new LuaMethod("Play2DSoundByKey", Play2DSoundByKey),
			new LuaMethod("Play2DSound", Play2DSound),
			new LuaMethod("CovertHexStringToRGBA", CovertHexStringToRGBA),
			new LuaMethod("GetProColorARGBHexString", GetProColorARGBHexString),
			new LuaMethod("GetProColor", GetProColor),
			new LuaMethod("GetProColorARGB", GetProColorARGB),
			new LuaMethod("GetPKLvColor", GetPKLvColor),
			new LuaMethod("RGB2Color", RGB2Color),
			new LuaMethod("RGBA2Color", RGBA2Color),
			new LuaMethod("RGBA_To_ARGB", RGBA_To_ARGB),
			new LuaMethod("GetLevelString", GetLevelString),
			new LuaMethod("GetQualityColorOutline", GetQualityColorOutline),
			new LuaMethod("GetWeltGridOffset", GetWeltGridOffset),
			new LuaMethod("GetStringLength", GetStringLength),
			new LuaMethod("GetCenterGridOffset", GetCenterGridOffset),
			new LuaMethod("OR", OR),
			new LuaMethod("AND", AND),
			new LuaMethod("CheckHit", CheckHit),
			new LuaMethod("GetCapture", GetCapture),
			new LuaMethod("StartGetCapture", StartGetCapture),
			new LuaMethod("ConvertToUnityUISprite", ConvertToUnityUISprite),
			new LuaMethod("ConvertToUnityUISpriteFromXml", ConvertToUnityUISpriteFromXml),
			new LuaMethod("CaptureCamera", CaptureCamera),
			new LuaMethod("LuaTableToArray", LuaTableToArray),
			new LuaMethod("CreateAvatarInfo", CreateAvatarInfo),
			new LuaMethod("ChangMaterial", ChangMaterial),
			new LuaMethod("SetLayerRecursively", SetLayerRecursively),
			new LuaMethod("ShowAssertBulider", ShowAssertBulider),
			new LuaMethod("ShowPickItemEffect", ShowPickItemEffect),
			new LuaMethod("ConvertAssetName", ConvertAssetName),
			new LuaMethod("Add3DModel", Add3DModel),
			new LuaMethod("Add3DModelLua", Add3DModelLua),
			new LuaMethod("Change3DModelLua", Change3DModelLua),
			new LuaMethod("Change3DModel", Change3DModel),
			new LuaMethod("LoadObject", LoadObject),
			new LuaMethod("FormatMoney", FormatMoney),
			new LuaMethod("GetTitle", GetTitle),
			new LuaMethod("LuaTableToDictionary", LuaTableToDictionary),
			new LuaMethod("PropertiesToDictionary", PropertiesToDictionary),
			new LuaMethod("GetDBData", GetDBData),
			new LuaMethod("GetAllDBData", GetAllDBData),
			new LuaMethod("TryEnumToInt", TryEnumToInt),
			new LuaMethod("DictionaryToJson", DictionaryToJson),
			new LuaMethod("GetEnvironmentVar", GetEnvironmentVar),
			new LuaMethod("setXmdsAvatarInfoTag", setXmdsAvatarInfoTag),
			new LuaMethod("setXmdsAvatarInfoTagByEquip", setXmdsAvatarInfoTagByEquip),
			new LuaMethod("GetDefaultPayParams", GetDefaultPayParams),
			new LuaMethod("GetUpLvTextAndColorRGBA", GetUpLvTextAndColorRGBA),
			new LuaMethod("GetTemplateSceneName", GetTemplateSceneName),
			new LuaMethod("NormalizeTimpstamp", NormalizeTimpstamp),
			new LuaMethod("ShowAlertDialog", ShowAlertDialog),
			new LuaMethod("IsWildScene", IsWildScene),
			new LuaMethod("ChangeAutoBattleMode", ChangeAutoBattleMode),
			new LuaMethod("New", _CreateGameUtil),
			new LuaMethod("GetClassType", GetClassType),
		};

		// A null setter makes that field read-only from Lua. Only the two asset-name caches and sb
		// have setters, so Lua assignment can replace just those three statics.
		LuaField[] fields = new LuaField[]
		{
			new LuaField("IMG_SUFFIXNAME", get_IMG_SUFFIXNAME, null),
			new LuaField("FREETIME", get_FREETIME, null),
			new LuaField("FREETIME_MINITE", get_FREETIME_MINITE, null),
			new LuaField("Quality_Default", get_Quality_Default, null),
			new LuaField("Quality_Green", get_Quality_Green, null),
			new LuaField("Quality_Blue", get_Quality_Blue, null),
			new LuaField("Quality_Purple", get_Quality_Purple, null),
			new LuaField("Quality_Orange", get_Quality_Orange, null),
			new LuaField("Quality_Red", get_Quality_Red, null),
			new LuaField("AssetNameCacheTrue", get_AssetNameCacheTrue, set_AssetNameCacheTrue),
			new LuaField("AssetNameCacheFalse", get_AssetNameCacheFalse, set_AssetNameCacheFalse),
			new LuaField("sb", get_sb, set_sb),
		};

		// The base type typeof(object) is passed with the library name, so the GameUtil table has
		// no registered parent binding to fall back on.
		LuaScriptMgr.RegisterLib(L, "GameUtil", typeof(GameUtil), regs, fields, typeof(object));
	}

	/// <summary>
	/// Serves GameUtil.New(). It accepts only an empty argument list, so GameUtil.New(1) takes the
	/// error branch rather than silently ignoring the extra value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			GameUtil obj = new GameUtil();
			// Pushes the new instance as a .NET object reference, and the return of 1 tells Lua
			// one result sits on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameUtil.New");
			return 0;
		}
	}

	/// <summary>
	/// Takes no arguments and ignores any given; it always pushes the one cached Type and reports
	/// one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// The getters from here down to get_Quality_Red each push one GameUtil static through Push and
	/// return 1. Lua reads them as plain values such as GameUtil.Quality_Blue and has no setter for
	/// them.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IMG_SUFFIXNAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.IMG_SUFFIXNAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FREETIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.FREETIME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_FREETIME_MINITE(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.FREETIME_MINITE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality_Default(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.Quality_Default);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality_Green(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.Quality_Green);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality_Blue(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.Quality_Blue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality_Purple(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.Quality_Purple);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality_Orange(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.Quality_Orange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Quality_Red(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameUtil.Quality_Red);
		return 1;
	}

	/// <summary>
	/// The dictionaries and the StringBuilder are pushed with PushObject, so Lua receives them as
	/// .NET objects and can call their members.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssetNameCacheTrue(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, GameUtil.AssetNameCacheTrue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssetNameCacheFalse(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, GameUtil.AssetNameCacheFalse);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_sb(IntPtr L)
	{
		LuaScriptMgr.PushObject(L, GameUtil.sb);
		return 1;
	}

	/// <summary>
	/// A field setter reads the assigned value from stack index 3, after the library table and the
	/// key. GetNetObject's result is cast to the declared type, so anything that is not such a
	/// dictionary throws InvalidCastException.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AssetNameCacheTrue(IntPtr L)
	{
		GameUtil.AssetNameCacheTrue = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, string>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AssetNameCacheFalse(IntPtr L)
	{
		GameUtil.AssetNameCacheFalse = (System.Collections.Generic.Dictionary<string, string>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<string, string>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_sb(IntPtr L)
	{
		// Replaces GameUtil.sb with whatever StringBuilder Lua assigns; any GameUtil code that
		// reads sb afterward uses the new object.
		GameUtil.sb = (System.Text.StringBuilder)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Text.StringBuilder));
		return 0;
	}

	/// <summary>
	/// Selects between two CreateImage overloads by argument count alone. With one argument only
	/// the path is passed; with three, all are read as strings in the order path, buttonName,
	/// styleid. Any other count, for example two, raises a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateImage(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			string path = LuaScriptMgr.GetLuaString(L, 1);
			CommonUI.Display.Image o = GameUtil.CreateImage(path);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			string path = LuaScriptMgr.GetLuaString(L, 1);
			string buttonName = LuaScriptMgr.GetLuaString(L, 2);
			string styleid = LuaScriptMgr.GetLuaString(L, 3);
			CommonUI.Display.Image o = GameUtil.CreateImage(path, buttonName, styleid);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameUtil.CreateImage");
			return 0;
		}
	}

	/// <summary>
	/// GetNumber's result is truncated to int before the call, so a Lua value of 90.9 reaches
	/// GetTimeToString as 90. Fractions never reach the formatter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTimeToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int timeSpan = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = GameUtil.GetTimeToString(timeSpan);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMiniteTimeToString(IntPtr L)
	{
		// CheckArgsCount rejects any call that does not pass exactly one argument, before the
		// number is read.
		LuaScriptMgr.CheckArgsCount(L, 1);
		int second = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = GameUtil.GetMiniteTimeToString(second);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsGameObjectExists(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// The argument is fetched as a Unity object of type GameObject and cast, so a Lua nil or a
		// GameObject handle is what this expects.
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		bool o = GameUtil.IsGameObjectExists(go);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsObjectExists(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Object obj = LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Object));
		bool o = GameUtil.IsObjectExists(obj);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no arguments and pushes nothing. Lua gets no result, and the return of 0 matches that.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitItemQuality(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameUtil.InitItemQuality();
		return 0;
	}

	/// <summary>
	/// The quality getters take the integer quality from slot 1. Their results differ only in type:
	/// a packed uint for GetQualityColor and the ARGB variant, a UnityEngine.Color for the Unity
	/// variant, and a string path for the frame.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int quality = (int)LuaScriptMgr.GetNumber(L, 1);
		uint o = GameUtil.GetQualityColor(quality);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityColorARGB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int quality = (int)LuaScriptMgr.GetNumber(L, 1);
		uint o = GameUtil.GetQualityColorARGB(quality);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityColorUnity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int quality = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Color o = GameUtil.GetQualityColorUnity(quality);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityFramePath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int quality = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = GameUtil.GetQualityFramePath(quality);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The AudioSource that GameUtil returns goes back to Lua, so a script can keep it, for example
	/// to stop the sound later.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play2DSoundByKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string key = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AudioSource o = GameUtil.Play2DSoundByKey(key);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Play2DSound(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string sound = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.AudioSource o = GameUtil.Play2DSound(sound);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Hands the string to GameUtil and pushes the resulting packed uint to Lua as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CovertHexStringToRGBA(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string hex = LuaScriptMgr.GetLuaString(L, 1);
		uint o = GameUtil.CovertHexStringToRGBA(hex);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetProColorARGBHexString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int pro = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = GameUtil.GetProColorARGBHexString(pro);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetProColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int pro = (int)LuaScriptMgr.GetNumber(L, 1);
		uint o = GameUtil.GetProColor(pro);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetProColorARGB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int pro = (int)LuaScriptMgr.GetNumber(L, 1);
		uint o = GameUtil.GetProColorARGB(pro);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The fetched object is unboxed to byte and then converted to the enum. It must therefore box
	/// a value that unboxes as byte; any other boxed type throws InvalidCastException before
	/// GameUtil runs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetPKLvColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		XmdsCommon.Plugin.PKInfo.PKLevel lv = (XmdsCommon.Plugin.PKInfo.PKLevel)(byte)LuaScriptMgr.GetNetObject(L, 1, typeof(XmdsCommon.Plugin.PKInfo.PKLevel));
		uint o = GameUtil.GetPKLvColor(lv);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The color arrives as a Lua number cast to uint, so a packed value such as 0xFF8800 must be
	/// passed in its numeric form, not as a hex string. CovertHexStringToRGBA covers the string
	/// form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RGB2Color(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint rgb = (uint)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Color o = GameUtil.RGB2Color(rgb);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RGBA2Color(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint rgba = (uint)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Color o = GameUtil.RGBA2Color(rgba);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a packed uint and pushes GameUtil's reordered uint. A round trip through Lua keeps the
	/// value numeric throughout.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RGBA_To_ARGB(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		uint color = (uint)LuaScriptMgr.GetNumber(L, 1);
		uint o = GameUtil.RGBA_To_ARGB(color);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Argument order is level, then the complete flag. Lua truthiness decides the bool, as read
	/// through GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLevelString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int level = (int)LuaScriptMgr.GetNumber(L, 1);
		bool complete = LuaScriptMgr.GetBoolean(L, 2);
		string o = GameUtil.GetLevelString(level, complete);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetQualityColorOutline(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int quality = (int)LuaScriptMgr.GetNumber(L, 1);
		UnityEngine.Color o = GameUtil.GetQualityColorOutline(quality);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Positional order is oldWidth, newWidth, newX, direction. Swapping the two widths still
	/// passes the count check but changes the result, because each value is only converted, never
	/// validated here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeltGridOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		float oldWidth = (float)LuaScriptMgr.GetNumber(L, 1);
		float newWidth = (float)LuaScriptMgr.GetNumber(L, 2);
		float newX = (float)LuaScriptMgr.GetNumber(L, 3);
		int direction = (int)LuaScriptMgr.GetNumber(L, 4);
		float o = GameUtil.GetWeltGridOffset(oldWidth,newWidth,newX,direction);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns an int from GameUtil for the string in slot 1. How characters are counted is decided
	/// by GameUtil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetStringLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string str = LuaScriptMgr.GetLuaString(L, 1);
		int o = GameUtil.GetStringLength(str);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same layout as GetWeltGridOffset without newX: oldWidth, newWidth, direction, with direction
	/// truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCenterGridOffset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		float oldWidth = (float)LuaScriptMgr.GetNumber(L, 1);
		float newWidth = (float)LuaScriptMgr.GetNumber(L, 2);
		int direction = (int)LuaScriptMgr.GetNumber(L, 3);
		float o = GameUtil.GetCenterGridOffset(oldWidth,newWidth,direction);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both operands are truncated to long before the bitwise call. For example, OR(5, 2.9) becomes
	/// OR(5, 2) and yields 7. AND below follows the same conversion.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OR(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long a = (long)LuaScriptMgr.GetNumber(L, 1);
		long b = (long)LuaScriptMgr.GetNumber(L, 2);
		long o = GameUtil.OR(a,b);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AND(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		long a = (long)LuaScriptMgr.GetNumber(L, 1);
		long b = (long)LuaScriptMgr.GetNumber(L, 2);
		long o = GameUtil.AND(a,b);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a camera, a 2D screen position read through GetVector2, a float range and an int
	/// layer, and pushes whatever GameObject GameUtil reports as hit.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.Camera cam = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Camera));
		UnityEngine.Vector2 inputPos = LuaScriptMgr.GetVector2(L, 2);
		float range = (float)LuaScriptMgr.GetNumber(L, 3);
		int layer = (int)LuaScriptMgr.GetNumber(L, 4);
		UnityEngine.GameObject o = GameUtil.CheckHit(cam,inputPos,range,layer);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Returns the IEnumerator itself to Lua without running it. Whatever steps through it decides
	/// when the capture work happens. StartGetCapture below returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCapture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		System.Collections.IEnumerator o = GameUtil.GetCapture(path);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartGetCapture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		GameUtil.StartGetCapture(path);
		return 0;
	}

	/// <summary>
	/// Requires exactly four arguments. The Image comes through GetUnityObject, the other three are
	/// read as strings, and nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertToUnityUISprite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.UI.Image image = (UnityEngine.UI.Image)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.UI.Image));
		string path = LuaScriptMgr.GetLuaString(L, 2);
		string buttonName = LuaScriptMgr.GetLuaString(L, 3);
		string styleid = LuaScriptMgr.GetLuaString(L, 4);
		GameUtil.ConvertToUnityUISprite(image,path,buttonName,styleid);
		return 0;
	}

	/// <summary>
	/// Overloads are tried in order by the type of slot 4. The string form runs first, so any
	/// argument that CheckTypes accepts as a string goes to the buttonName overload even when it
	/// could also count as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertToUnityUISpriteFromXml(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.UI.Image), typeof(string), typeof(string), typeof(string)))
		{
			UnityEngine.UI.Image image = (UnityEngine.UI.Image)LuaScriptMgr.GetLuaObject(L, 1);
			string path = LuaScriptMgr.GetString(L, 2);
			string imagefix = LuaScriptMgr.GetString(L, 3);
			string buttonName = LuaScriptMgr.GetString(L, 4);
			GameUtil.ConvertToUnityUISpriteFromXml(image, path, imagefix, buttonName);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(UnityEngine.UI.Image), typeof(string), typeof(string), typeof(int)))
		{
			UnityEngine.UI.Image image = (UnityEngine.UI.Image)LuaScriptMgr.GetLuaObject(L, 1);
			string path = LuaScriptMgr.GetString(L, 2);
			string imagefix = LuaScriptMgr.GetString(L, 3);
			int iconId = (int)LuaDLL.lua_tonumber(L, 4);
			GameUtil.ConvertToUnityUISpriteFromXml(image, path, imagefix, iconId);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameUtil.ConvertToUnityUISpriteFromXml");
			return 0;
		}
	}

	/// <summary>
	/// The Rect is fetched as a .NET object and unboxed, so Lua must pass a boxed UnityEngine.Rect,
	/// not a table of coordinates.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CaptureCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Camera cam = (UnityEngine.Camera)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.Camera));
		UnityEngine.Rect rect = (UnityEngine.Rect)LuaScriptMgr.GetNetObject(L, 2, typeof(UnityEngine.Rect));
		int depth = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.Texture2D o = GameUtil.CaptureCamera(cam,rect,depth);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Pushes the resulting object[] through PushArray, so Lua gets a .NET array handle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaTableToArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaTable t = LuaScriptMgr.GetLuaTable(L, 1);
		object[] o = GameUtil.LuaTableToArray(t);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	/// <summary>
	/// Argument order is resname, then itemId, with itemId truncated to int; the XmdsAvatarInfo
	/// result is pushed as an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateAvatarInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string resname = LuaScriptMgr.GetLuaString(L, 1);
		int itemId = (int)LuaScriptMgr.GetNumber(L, 2);
		XmdsCommon.Plugin.XmdsAvatarInfo o = GameUtil.CreateAvatarInfo(resname,itemId);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Three arguments: the target GameObject, a Shader and the property name string.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangMaterial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.GameObject go = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		UnityEngine.Shader sd = (UnityEngine.Shader)LuaScriptMgr.GetUnityObject(L, 2, typeof(UnityEngine.Shader));
		string propertyName = LuaScriptMgr.GetLuaString(L, 3);
		GameUtil.ChangMaterial(go,sd,propertyName);
		return 0;
	}

	/// <summary>
	/// Takes the root GameObject and a layer number truncated to int; what the recursion covers is
	/// left to GameUtil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLayerRecursively(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject root = (UnityEngine.GameObject)LuaScriptMgr.GetUnityObject(L, 1, typeof(UnityEngine.GameObject));
		int layer = (int)LuaScriptMgr.GetNumber(L, 2);
		GameUtil.SetLayerRecursively(root,layer);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAssertBulider(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string path = LuaScriptMgr.GetLuaString(L, 1);
		GameUtil.ShowAssertBulider(path);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowPickItemEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.Vector2 startPos = LuaScriptMgr.GetVector2(L, 1);
		string icon = LuaScriptMgr.GetLuaString(L, 2);
		int type = (int)LuaScriptMgr.GetNumber(L, 3);
		int num = (int)LuaScriptMgr.GetNumber(L, 4);
		GameUtil.ShowPickItemEffect(startPos,icon,type,num);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConvertAssetName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		string name = LuaScriptMgr.GetLuaString(L, 1);
		bool needpre = LuaScriptMgr.GetBoolean(L, 2);
		string o = GameUtil.ConvertAssetName(name,needpre);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Both overloads take five arguments and return two values to Lua: the created GameObject and
	/// the out string. The type of slot 3 and slot 4 picks the branch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add3DModel(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Slot 3 must be a List of XmdsAvatarInfo. Slot 4 has null in the type list and its value
		// is never read, so it only keeps the position of Lua's fifth argument.
		if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(string), typeof(System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>), null, typeof(int)))
		{
			CommonUnity3D.UGUI.DisplayNode parentDisplayNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetLuaObject(L, 1);
			string prefabName = LuaScriptMgr.GetString(L, 2);
			System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo> avatarInfos = (System.Collections.Generic.List<XmdsCommon.Plugin.XmdsAvatarInfo>)LuaScriptMgr.GetLuaObject(L, 3);
			// Starts as null and is filled by the out parameter. It is pushed second whatever
			// GameUtil leaves in it.
			string AvatarInfosAssCode = null;
			int defaultLayer = (int)LuaDLL.lua_tonumber(L, 5);
			UnityEngine.GameObject o = GameUtil.Add3DModel(parentDisplayNode, prefabName, avatarInfos,out AvatarInfosAssCode,defaultLayer);
			LuaScriptMgr.Push(L, o);
			LuaScriptMgr.Push(L, AvatarInfosAssCode);
			return 2;
		}
		else if (count == 5 && LuaScriptMgr.CheckTypes(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode), typeof(string), null, typeof(string), typeof(int)))
		{
			CommonUnity3D.UGUI.DisplayNode node = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetLuaObject(L, 1);
			string name = LuaScriptMgr.GetString(L, 2);
			string AvatarInfosAssCode = null;
			string AvatarInfosAssCodeInput = LuaScriptMgr.GetString(L, 4);
			int defaultLayer = (int)LuaDLL.lua_tonumber(L, 5);
			UnityEngine.GameObject o = GameUtil.Add3DModel(node, name, out AvatarInfosAssCode,AvatarInfosAssCodeInput, defaultLayer);
			LuaScriptMgr.Push(L, o);
			LuaScriptMgr.Push(L, AvatarInfosAssCode);
			return 2;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameUtil.Add3DModel");
			return 0;
		}
	}

	/// <summary>
	/// Takes a Lua table of avatar infos directly. The count check requires five arguments, but
	/// slot 4 is never read; it keeps the layer in position 5, matching Add3DModel's call shape.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add3DModelLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		CommonUnity3D.UGUI.DisplayNode parentDisplayNode = (CommonUnity3D.UGUI.DisplayNode)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonUnity3D.UGUI.DisplayNode));
		string prefabName = LuaScriptMgr.GetLuaString(L, 2);
		LuaInterface.LuaTable avatarInfos = LuaScriptMgr.GetLuaTable(L, 3);
		string AvatarInfosAssCode = null;
		int defaultLayer = (int)LuaScriptMgr.GetNumber(L, 5);
		UnityEngine.GameObject o = GameUtil.Add3DModelLua(parentDisplayNode, prefabName, avatarInfos,out AvatarInfosAssCode, defaultLayer);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, AvatarInfosAssCode);
		return 2;
	}

	/// <summary>
	/// The Lua-table variant of Change3DModel. The next callback takes the same data as a string in
	/// slot 3, and both push nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Change3DModelLua(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string basePath = LuaScriptMgr.GetLuaString(L, 1);
		string prefabName = LuaScriptMgr.GetLuaString(L, 2);
		LuaInterface.LuaTable avatarInfos = LuaScriptMgr.GetLuaTable(L, 3);
		int defaultLayer = (int)LuaScriptMgr.GetNumber(L, 4);
		GameUtil.Change3DModelLua(basePath,prefabName,avatarInfos,defaultLayer);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Change3DModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		string basePath = LuaScriptMgr.GetLuaString(L, 1);
		string prefabName = LuaScriptMgr.GetLuaString(L, 2);
		string avatarInfos = LuaScriptMgr.GetLuaString(L, 3);
		int defaultLayer = (int)LuaScriptMgr.GetNumber(L, 4);
		GameUtil.Change3DModel(basePath,prefabName,avatarInfos,defaultLayer);
		return 0;
	}

	/// <summary>
	/// Slot 3 may be a Lua function or a .NET LoadResCallBack delegate. A Lua function is wrapped
	/// in a C# lambda so GameUtil can call it like any delegate.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadObject(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		string basePath = LuaScriptMgr.GetLuaString(L, 1);
		string prefabName = LuaScriptMgr.GetLuaString(L, 2);
		AssetBundleLoader.LoadResCallBack loadCallback = null;
		LuaInterface.LuaTypes funcType3 = LuaDLL.lua_type(L, 3);
		// Anything other than a Lua function goes through GetNetObject and a cast, so the value
		// must be a LoadResCallBack delegate object or the cast throws.
		if (funcType3 != LuaInterface.LuaTypes.LUA_TFUNCTION)
		{
			loadCallback = (AssetBundleLoader.LoadResCallBack)LuaScriptMgr.GetNetObject(L, 3, typeof(AssetBundleLoader.LoadResCallBack));
		}
		else
		{
			LuaInterface.LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 3);
			// The lambda captures this call's L and func. When GameUtil invokes the callback
			// later, the Lua function is called on that same state with three arguments.
			loadCallback = (UnityEngine.GameObject param0, object param1, bool param2) =>
			{
				// BeginPCall records the stack top first; PCall then runs with that top and an
				// argument count of 3, matching the three pushes. EndPCall restores the stack so
				// the callback leaves nothing behind.
				int top = func.BeginPCall();
				LuaScriptMgr.Push(L, param0);
				// The second callback argument is pushed with PushVarObject, so its runtime type
				// decides how Lua sees it, while the GameObject and bool use typed Push calls.
				LuaScriptMgr.PushVarObject(L, param1);
				LuaScriptMgr.Push(L, param2);
				func.PCall(top, 3);
				func.EndPCall(top);
			};
		}
		// Slots 4 and 5 are read only after the callback is built, and the order is autorelease,
		// then reciverCallback, as GameUtil.LoadObject expects.
		bool autorelease = LuaScriptMgr.GetBoolean(L, 4);
		bool reciverCallback = LuaScriptMgr.GetBoolean(L, 5);
		GameUtil.LoadObject(basePath,prefabName, loadCallback,autorelease, reciverCallback);
		return 0;
	}

	/// <summary>
	/// The amount is truncated to long before formatting, so 1234.99 is formatted as 1234.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatMoney(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long money = (long)LuaScriptMgr.GetNumber(L, 1);
		string o = GameUtil.FormatMoney(money);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The argument is read with GetVarObject, so any Lua value is accepted and GameUtil interprets
	/// it. The Dictionary result is pushed as a .NET object, not turned into a Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTitle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object lua_title = LuaScriptMgr.GetVarObject(L, 1);
		System.Collections.Generic.Dictionary<string, object> o = GameUtil.GetTitle(lua_title);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Converts in one direction only, from a Lua table to a Dictionary with string keys. The
	/// result reaches Lua as a .NET object handle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LuaTableToDictionary(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		LuaInterface.LuaTable lt = LuaScriptMgr.GetLuaTable(L, 1);
		System.Collections.Generic.Dictionary<string, object> o = GameUtil.LuaTableToDictionary(lt);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PropertiesToDictionary(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CommonLang.Properties pr = (CommonLang.Properties)LuaScriptMgr.GetNetObject(L, 1, typeof(CommonLang.Properties));
		System.Collections.Generic.Dictionary<string, string> o = GameUtil.PropertiesToDictionary(pr);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Both overloads take a data code and a condition. The branch depends on the type of the
	/// condition, so the exact Dictionary type is checked first and routed to the typed overload.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDBData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(System.Collections.Generic.Dictionary<string, object>)))
		{
			string dataCode = LuaScriptMgr.GetString(L, 1);
			System.Collections.Generic.Dictionary<string, object> condition = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetLuaObject(L, 2);
			System.Collections.Generic.Dictionary<string, object> o = GameUtil.GetDBData(dataCode, condition);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(string), typeof(object)))
		{
			string dataCode = LuaScriptMgr.GetString(L, 1);
			object condition = LuaScriptMgr.GetVarObject(L, 2);
			System.Collections.Generic.Dictionary<string, object> o = GameUtil.GetDBData(dataCode, condition);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameUtil.GetDBData");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the List of row dictionaries as one .NET object, so Lua indexes it through the List
	/// members rather than as a Lua array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllDBData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string datacode = LuaScriptMgr.GetLuaString(L, 1);
		System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, object>> o = GameUtil.GetAllDBData(datacode);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Accepts any Lua value through GetVarObject and pushes GameUtil's int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TryEnumToInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		object value = LuaScriptMgr.GetVarObject(L, 1);
		int o = GameUtil.TryEnumToInt(value);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The dictionary must arrive as a .NET Dictionary of string to object, for example one
	/// returned by LuaTableToDictionary. A raw Lua table does not pass the cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DictionaryToJson(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.Generic.Dictionary<string, object> dictionary = (System.Collections.Generic.Dictionary<string, object>)LuaScriptMgr.GetNetObject(L, 1, typeof(System.Collections.Generic.Dictionary<string, object>));
		string o = GameUtil.DictionaryToJson(dictionary);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The result is typed object, so PushVarObject chooses the Lua representation from its runtime
	/// type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnvironmentVar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string varname = LuaScriptMgr.GetLuaString(L, 1);
		object o = GameUtil.GetEnvironmentVar(varname);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// The avatar info comes in as a .NET object and is changed in place by GameUtil. Nothing is
	/// pushed, so Lua sees the change only through its existing handle.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setXmdsAvatarInfoTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsCommon.Plugin.XmdsAvatarInfo avatarInfo = (XmdsCommon.Plugin.XmdsAvatarInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(XmdsCommon.Plugin.XmdsAvatarInfo));
		int type = (int)LuaScriptMgr.GetNumber(L, 2);
		GameUtil.setXmdsAvatarInfoTag(avatarInfo,type);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int setXmdsAvatarInfoTagByEquip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		XmdsCommon.Plugin.XmdsAvatarInfo avatarInfo = (XmdsCommon.Plugin.XmdsAvatarInfo)LuaScriptMgr.GetNetObject(L, 1, typeof(XmdsCommon.Plugin.XmdsAvatarInfo));
		int itemtype = (int)LuaScriptMgr.GetNumber(L, 2);
		GameUtil.setXmdsAvatarInfoTagByEquip(avatarInfo,itemtype);
		return 0;
	}

	/// <summary>
	/// Takes no arguments and pushes the SDK.PayParams object that GameUtil returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDefaultPayParams(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		SDK.PayParams o = GameUtil.GetDefaultPayParams();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The count check demands two arguments, but only slot 1 is read. The second is required only
	/// so the call passes the check, and the out rgba is pushed after the text as a second return
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetUpLvTextAndColorRGBA(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		int lvValue = (int)LuaScriptMgr.GetNumber(L, 1);
		uint rgba;
		string o = GameUtil.GetUpLvTextAndColorRGBA(lvValue,out rgba);
		LuaScriptMgr.Push(L, o);
		LuaScriptMgr.Push(L, rgba);
		return 2;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTemplateSceneName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int templateid = (int)LuaScriptMgr.GetNumber(L, 1);
		string o = GameUtil.GetTemplateSceneName(templateid);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// The timestamp is truncated to long. The DateTime result goes out through PushValue rather
	/// than Push, unlike the other results here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NormalizeTimpstamp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		long timpstamp = (long)LuaScriptMgr.GetNumber(L, 1);
		System.DateTime o = GameUtil.NormalizeTimpstamp(timpstamp);
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the one string to GameUtil and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowAlertDialog(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string content = LuaScriptMgr.GetLuaString(L, 1);
		GameUtil.ShowAlertDialog(content);
		return 0;
	}

	/// <summary>
	/// Takes no arguments and pushes a single bool, so Lua receives true or false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsWildScene(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		bool o = GameUtil.IsWildScene();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes no arguments and pushes nothing. Any state change is made inside GameUtil.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeAutoBattleMode(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameUtil.ChangeAutoBattleMode();
		return 0;
	}
}
