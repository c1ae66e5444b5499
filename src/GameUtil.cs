/*
 * Static helpers for UI, rendering and data code. They build UI images and Unity sprites from the
 * UI editor's images and atlases, and turn configured hex colors into RGBA or ARGB values and
 * Unity Colors. They also format times and money, render 3D avatar previews into RawImages through
 * IconGenerator, map resource URLs to asset names, and read config rows through the Lua DB hooks.
 * Several lookups keep static caches that fill on first use: quality colors and frames, converted
 * asset names, DB rows, non-wild scene types, a shared AssetBundleLoader and a shared
 * StringBuilder. The Lua-facing overloads convert LuaTables into avatar lists or dictionaries and
 * then follow the same paths as the C# callers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using CommonUI.Display;
using CommonUnity3D.UGUI;
using LuaInterface;
using System;
using UnityEngine.UI;
using XmdsCommon.Plugin;
using XmdsCommon;
using XmdsBattleClient;
using Assets.Scripts.Setting;
using UnityEngine.SceneManagement;
using XmdsCommonServer;
using System.IO;
using CommonUI.Gemo;
using UIImage = UnityEngine.UI.Image;

public class GameUtil
{
    public const string IMG_SUFFIXNAME = ".png";
    public const string FREETIME = "{0}:{1}:{2}";
    public const string FREETIME_MINITE = "{0}:{1}";

    public const int Quality_Default = 0;
    public const int Quality_Green = 1;
    public const int Quality_Blue = 2;
    public const int Quality_Purple = 3;
    public const int Quality_Orange = 4;
    public const int Quality_Red = 5;

    /// <summary>
    /// Shared loader that LoadObject creates on first use and reuses for every later call;
    /// ShowAssertBulider builds its own local loader instead.
    /// </summary>
    private static AssetBundleLoader Loader = null;

    /// <summary>
    /// RGBA colors keyed by the ID column of ItemQualityConfig and filled once by InitItemQuality;
    /// a null value here means loading has not been attempted yet.
    /// </summary>
    private static Dictionary<int, uint> mQualityColors = null;
    /// <summary>
    /// Frame paths taken from the same config rows under the same IDs; GetQualityFramePath falls
    /// back to q_back_frames when an entry is missing or empty.
    /// </summary>
    private static Dictionary<int, string> mQualityPicNames = null;

    private static List<Color> mQualityColorsUnity = null;

    /// <summary>
    /// Outline colors, read as RGBA by GetQualityColorOutline, where quality N from 1 to 6 takes
    /// entry N-1.
    /// </summary>
    private static readonly uint[] mQualityColorsOutline = {
        724252159,
        187506431,
        404366335,
        739905791,
        824069119,
        1311641343,
    };

    /// <summary>
    /// Fallback frame paths indexed directly by quality 0 to 5, used only when the config gives no
    /// frame for that quality.
    /// </summary>
    private static readonly string[] q_back_frames = {
        "#static/static_pic/static001.xml|static001|132",
        "#static/static_pic/static001.xml|static001|70",
        "#static/static_pic/static001.xml|static001|63",
        "#static/static_pic/static001.xml|static001|97",
        "#static/static_pic/static001.xml|static001|82",
        "#static/static_pic/static001.xml|static001|112"
    };

    private static readonly Dictionary<int, string> mCategoryPath = new Dictionary<int, string>()
    {
        {Int32.MaxValue, "15|15"},  //只有非武器和头盔的装备没有大类
        {30, "17|17"},
        {64, "18|18"},
        {2147483553, "23|23"}
    };

    /// <summary>
    /// Converted asset names keyed by URL; ConvertAssetName keeps two caches because the same URL
    /// converts differently with ignore_convert_unit true (True cache) or false (False cache).
    /// </summary>
    public static Dictionary<string, string> AssetNameCacheTrue = new Dictionary<string, string>(100);
    public static Dictionary<string, string> AssetNameCacheFalse = new Dictionary<string, string>(100);

    /// <summary>
    /// Builds a path relative to the UI editor root from imgPath, imgName and suffix, then asks the
    /// editor for the image; strInfo, with the root prefixed, only feeds the failure log. Returns
    /// null on an empty name or a failed lookup.
    /// </summary>
    public static CommonUI.Display.Image CreateImage(string imgName, string imgPath, string suffixName = IMG_SUFFIXNAME)
    {
        if (string.IsNullOrEmpty(imgName) || imgName.Equals(string.Empty))
        {
            Debugger.Log("GameUtil.CreateImage Error :arg is null");
            return null;
        }

        CommonUI.Display.Image uiImg = null;

        string strInfo = string.Format("{0}{1}{2}{3}",
            XmdsUISystem.Instance.Editor.Root,
            imgPath,
            imgName,
            suffixName
        );
        // Drops the first character of imgPath, so imgPath must hold at least one character or
        // Substring throws; for example imgPath "/ui/icons/" and imgName "sword" become
        // "ui/icons/sword.png".
        imgPath = imgPath.Substring(1);
        string strPath = string.Format("{0}{1}{2}", imgPath, imgName, suffixName);

        uiImg = XmdsUISystem.Instance.Editor.GetImage(strPath);
        if (uiImg == null)
        {
            Debugger.Log("GameUtil】CreateImage Error: " + strInfo);
        }
        return uiImg;
    }

    /// <summary>
    /// Takes a path already relative to the editor root and passes it to GetImage unchanged;
    /// returns null on empty input or a failed lookup.
    /// </summary>
    public static CommonUI.Display.Image CreateImage(string fullname)
    {
        if (string.IsNullOrEmpty(fullname))
        {
            Debugger.Log("GameUtil.CreateImage Error :arg is null");
            return null;
        }

        CommonUI.Display.Image uiImg = null;

        string strInfo = string.Format("{0}{1}",
            XmdsUISystem.Instance.Editor.Root,
            fullname);

        uiImg = XmdsUISystem.Instance.Editor.GetImage(fullname);
        if (uiImg == null)
        {
            Debugger.Log("GameUtil】CreateImage Error: " + strInfo);
        }
        return uiImg;
    }

    /// <summary>
    /// Formats seconds as hours:minutes:seconds, each at least two digits. For 3725: 3725/3600=1,
    /// (3725/60)%60=2 and 3725%60=5, giving "01:02:05". Hours are not wrapped, so 360000 gives
    /// "100:00:00".
    /// </summary>
    public static string GetTimeToString(int time)
    {
        return string.Format(
            FREETIME,
            (time / 3600).ToString("#00"),
            ((time / 60) % 60).ToString("#00"),
            (time % 60).ToString("#00"));
    }

    /// <summary>
    /// 格式成 min:sec
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public static string GetMiniteTimeToString(int time)
    {
        // Minutes are not wrapped at 60: 125 gives "02:05" and 3725 gives "62:05".
        return string.Format(
            FREETIME_MINITE,
            (time / 60).ToString("#00"),
            (time % 60).ToString("#00"));
    }

    /// <summary>
    /// True only for a reference that is neither null nor a destroyed Unity object; Unity's
    /// equality reports a destroyed object as equal to null.
    /// </summary>
    public static bool IsGameObjectExists(GameObject go)
    {
        return (go != null && !go.Equals(null));
    }

    public static bool IsObjectExists(UnityEngine.Object go)
    {
        return (go != null && !go.Equals(null));
    }

    
    /// <summary>
    /// 初始化
    /// </summary>
    public static void InitItemQuality()
    {
        // The body runs only while mQualityColors is null, so the config is read at most once.
        // Both dictionaries are assigned before the Lua check. A call made before the Lua manager
        // exists therefore leaves them empty, and later calls skip loading: every quality color is
        // then 0 and every frame falls back to q_back_frames.
        if (mQualityColors == null)
        {
            mQualityColors = new Dictionary<int, uint>();
            mQualityPicNames = new Dictionary<int, string>();

            if (LuaScriptMgr.Instance == null)
            {
                return;
            }

            // Fetches every ItemQualityConfig row. Each row must be a LuaTable holding Argb as a
            // hex string and an ID; a duplicate ID makes Dictionary.Add throw.
            object[] aobj_res = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.GetFullTable", new object[] { "ItemQualityConfig" });//Lua 数据只有一个返回值
            if (aobj_res.Length > 0 && (aobj_res[0] is LuaTable))
            {
                LuaTable luares_data = (LuaTable)aobj_res[0];
                //循环数据
                foreach (object obj in luares_data.Values)
                {
                    // Example: Argb "80112233" parses to 0x80112233. Shifting left by 8 drops the
                    // 0x80 alpha and gives 0x11223300, and OR 255 yields RGBA 0x112233FF, so the
                    // configured alpha is always replaced by opaque.
                    LuaTable luatb_data = (LuaTable)obj;

                    //lua中 value是以字符串形式保存的ARGB  高八位为透明度 0为全透明  0xFF为完全不透明
                    string kv = (string)luatb_data["Argb"];
                    //但是我们这个是生成ARGB，按道理说是需要高八位通透的，但我们取值是安装RGBA取得，所以这里变换一下 用RGBA取值
                    uint value = uint.Parse(kv, System.Globalization.NumberStyles.HexNumber);
                    //argb（32位） = rgba 当 低24位表示 rgb的值  高八位表示 a的值 这里做这样的cast，（把高八位（ARGB的高八位，即他的alpha位）清空，左移8位，清楚低八位）所以下面需要用或上0xff，让他完全不透明
                    uint rgba = (value << 8) | 255;

                    // rawget reads ID without metatable lookup, and Convert.ToInt32 accepts the
                    // double that Lua numbers arrive as.
                    object oid = luatb_data.rawget("ID");
                    int id = System.Convert.ToInt32(oid);

                    mQualityColors.Add(
                        id,
                        rgba);

                    mQualityPicNames.Add(
                        id,
                        luatb_data["Frame"] as string
                    );
                }
            }
        }
    }

    /// <summary>
    /// 获取颜色
    /// @return: rgba
    /// </summary>
    public static uint GetQualityColor(int quality)
    {
        InitItemQuality();
        uint abgr = 0;
        // A missing quality yields 0, which reads as fully transparent black; the local named abgr
        // holds the RGBA value stored by InitItemQuality.
        mQualityColors.TryGetValue(quality, out abgr);
        return abgr;
    }

    /// <summary>
    /// 获取颜色
    /// @return: argb
    /// </summary>
    public static uint GetQualityColorARGB(int quality)
    {
        uint rgba = GetQualityColor(quality);
        return RGBA_To_ARGB(rgba);
    }

    /// <summary>
    /// 按品质获取配置的颜色
    /// @param quality 品质
    /// </summary>
    public static Color GetQualityColorUnity(int quality)
    {
        uint rgba = GetQualityColor(quality);
        return RGBA2Color(rgba);
    }

    /// <summary>
    /// 获取品质图片
    /// </summary>
    /// <returns></returns>
    public static string GetQualityFramePath(int quality)
    {
        InitItemQuality();
        string filepath = string.Empty;
        // On a miss TryGetValue sets filepath to null. A quality outside 0..5 that the config also
        // lacks therefore returns null, not an empty string.
        mQualityPicNames.TryGetValue(quality, out filepath);
        if (string.IsNullOrEmpty(filepath) && quality >= 0 && quality < q_back_frames.Length)
        {
            filepath = q_back_frames[quality];
        }
        return filepath;
    }

    /// <summary>
    /// 播放本地资源例子
    /// </summary>
    public static AudioSource Play2DSoundByKey(string name)
    {
        // Resolves the sound key to a file name through the SOUND text table, then plays it at the
        // world origin as Play2DSound does; returns the AudioSource, or null when the sound
        // manager returns no key.
        string filen = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.SOUND, name);
        XmdsSoundManager.AudioSourceReturnKey key = XmdsSoundManager.GetXmdsInstance().PlaySoundReturnKey(filen, Vector3.zero, false);
        if (key != null)
        {
            return key.source;
        }
        return null;
    }

    public static AudioSource Play2DSound(string name)
    {
        XmdsSoundManager.AudioSourceReturnKey key = XmdsSoundManager.GetXmdsInstance().PlaySoundReturnKey(name, Vector3.zero, false);
        if (key != null)
        {
            return key.source;
        }
        return null;
    }

    public static uint CovertHexStringToRGBA(string kv)
    {
        // Example: "00FF8800" becomes 0xFF880000 | 0xFF = 0xFF8800FF. Text that is not hex makes
        // uint.Parse throw.
        uint value = uint.Parse(kv, System.Globalization.NumberStyles.HexNumber);
        //argb（32位） = rgba 当 低24位表示 rgb的值  高八位表示 a的值 这里做这样的cast，（把高八位（ARGB的高八位，即他的alpha位）清空，左移8位，清楚低八位）所以下面需要用或上0xff，让他完全不透明
        uint rgba = (value << 8) | 255;
        return rgba;
    }

    /// <summary>
    /// Returns the profession color as lowercase hex ARGB. GetProColor forces the low byte to 0xFF,
    /// so the alpha byte here is always ff and the string always has 8 digits, e.g. "ff112233".
    /// </summary>
    public static string GetProColorARGBHexString(int pro)
    {
        uint argb = RGBA_To_ARGB(GetProColor(pro));
        return string.Format("{0:x}", argb);
    }

    /// <summary>
    /// 获取职业配色@return rgba 值
    /// @param 职业索引（1-6）
    /// </summary>
    public static uint GetProColor(int pro)
    {
        // GetProColorARGB may carry any alpha, but the shift discards it and the OR sets alpha to
        // 0xFF.
        uint argb = GetProColorARGB(pro);
        uint rgba = (argb << 8) | 255;
        return rgba;
    }

    public static uint GetProColorARGB(int pro)
    {
        // The config key uses the value GetMainPro returns, so every pro that maps to the same
        // main pro shares one "pro_" entry.
        int mainpro = PublicConst.GetMainPro(pro);
        string argbStr = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "pro_" + mainpro);
        uint argb;
        if (string.IsNullOrEmpty(argbStr))
        {
            // With no configured text, falls back to quality 0's color in ARGB: alpha FF when that
            // quality is configured, otherwise the value 0.
            argb = GetQualityColorARGB(0);
        }
        else
        {
            argb = uint.Parse(argbStr, System.Globalization.NumberStyles.HexNumber);
        }
        return argb;
    }

    /// <summary>
    /// Picks a name-color key by PK level; every level not listed uses nameColor1. The configured
    /// text must be hex, or uint.Parse throws.
    /// </summary>
    public static uint GetPKLvColor(PKInfo.PKLevel pLv)
    {
        string key = "nameColor1";
        switch (pLv)
        {
            case PKInfo.PKLevel.Yellow:
                key = "nameColor2";
                break;
            case PKInfo.PKLevel.Red:
                key = "nameColor3";
                break;
            case PKInfo.PKLevel.DarkRed:
                key = "nameColor4";
                break;
        }
        string argbStr = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PK, key);
        uint argb = uint.Parse(argbStr, System.Globalization.NumberStyles.HexNumber);
        uint rgba = (argb << 8) | 255;//最后一位255是alpha值，全部取255，不透明，所以a不改变，argb算法（argb<<8） +alpha
        return rgba;
    }

    /// <summary>
    /// argb的值（RGB三个）
    /// </summary>
    public static Color RGB2Color(uint argb)
    {
        Color c = Color.white;
        // Reads the value as ARGB with the top byte as alpha, so 0x00112233 gives a fully
        // transparent color and 0xFF112233 an opaque one.
        float a = (argb >> 24 & 0xFF);
        float r = (argb >> 16 & 0xFF);
        float g = (argb >> 8 & 0xFF);
        float b = (argb >> 0 & 0xFF);
        return new Color(r / 255, g / 255, b / 255, a / 255);
    }

    /// <summary>
    /// 转换RGBA长整数为Unity Color结构体
    /// </summary>
    /// <param name="rgba"></param>
    /// <returns></returns>
    public static Color RGBA2Color(uint rgba)
    {
        Color c = Color.white;
        // Example: 0x112233FF gives r=0x11/255, g=0x22/255, b=0x33/255 and a=1.
        float r = (rgba >> 24 & 0xFF);
        float g = (rgba >> 16 & 0xFF);
        float b = (rgba >> 8 & 0xFF);
        float a = (rgba >> 0 & 0xFF);
        return new Color(r / 255, g / 255, b / 255, a / 255);
    }

    public static uint RGBA_To_ARGB(uint rgba)
    {
        // Moves the low alpha byte to the top and shifts RGB down: 0x112233FF becomes 0x00112233 |
        // 0xFF000000 = 0xFF112233.
        uint argb = ((rgba >> 8) & 0x00FFFFFF | (rgba << 24) & 0xFF000000);
        return argb;
    }

    public static string GetLevelString(int lv, bool needSufix)
    {
        return lv.ToString();
    }

    public static Color GetQualityColorOutline(int quality)
    {
        // Qualities 1 to 6 take entry quality-1; 0, negative values and values above 6 all fall
        // back to the first entry.
        if (quality > 0 && quality <= mQualityColorsOutline.Length)
        {
            return RGBA2Color(mQualityColorsOutline[quality - 1]);
        }
        else
        {
            return RGBA2Color(mQualityColorsOutline[0]);
        }
    }

    /// <summary>
    /// 获取九宫格间隙长度
    /// total为总长度，cell为每格宽度（不包括间隙） start为起始位置菜单相对容器末端位置 num为格子数量
    /// </summary>
    /// <param name="total"></param>
    /// <param name="cell"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static float GetWeltGridOffset(float total, float cell, float start, int num)
    {
        // Gap between cells when each outer margin is start. With total 300, cell 60, start 10 and
        // num 3: (300-180-20)/2 = 50. num must be above 1, because at 1 the float division by zero
        // gives infinity or NaN.
        float cellTotalWidth = cell * num;
        float cellTotalOffset = total - cellTotalWidth - start * 2;
        float cellOffset = cellTotalOffset / (num - 1);
        return cellOffset;
    }
    /// <summary>
    /// 获取字符串长度,不区分中英文
    /// </summary>
    /// <returns></returns>
    public static int GetStringLength(string str)
    {
        // Counts UTF-16 code units, so a Chinese character and a Latin letter each count as 1.
        return str.Length;
    }

    /// <summary>
    /// 获取自动排列长度，两边无边界
    /// </summary>
    /// <param name="total"></param>
    /// <param name="cell"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public static float GetCenterGridOffset(float total, float cell, int num)
    {
        // Spreads the spare width into num+1 equal gaps, both edges included: total 300, cell 60
        // and num 3 give (300-180)/4 = 30.
        float cellTotalWidth = cell * num;
        float cellTotalOffset = total - cellTotalWidth;
        float cellOffset = cellTotalOffset / (num + 1);
        return cellOffset;
    }

    /// <summary>
    /// 逻辑或
    /// </summary>
    public static long OR(long a, long b)
    {
        return a | b;
    }
    /// <summary>
    /// 逻辑与
    /// </summary>
    public static long AND(long a, long b)
    {
        return a & b;
    }

    /// <summary>
    /// 射线检测
    /// </summary>
    /// <param name="camera"></param>
    /// <param name="screenPos"></param>
    /// <param name="distance"></param>
    /// <param name="layerMask"></param>
    /// <returns></returns>
    public static GameObject CheckHit(Camera camera, Vector2 screenPos, float distance, int layerMask)
    {
        // layerMask is a layer index, not a mask: it becomes 1 << layerMask, so only that single
        // layer is tested. Returns the GameObject of the nearest collider hit within distance, or
        // null.
        Ray ray = camera.ScreenPointToRay(screenPos);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, distance, 1 << layerMask))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    public static System.Collections.IEnumerator GetCapture(string filename)
    {
        // Waits for the end of the frame so the capture holds the fully rendered frame, and
        // creates the Pic folder under the storage folder if needed before writing filename into
        // it.
        yield return new WaitForEndOfFrame();
        if (!System.IO.Directory.Exists(ProjectSetting.StorageFolder + "/Pic"))
            System.IO.Directory.CreateDirectory(ProjectSetting.StorageFolder + "/Pic");
        PlatformMgr.CaptureScreenshot(ProjectSetting.StorageFolder + "/Pic/" + filename);
    }

    public static void StartGetCapture(string filename)
    {
        // Runs the coroutine on GameGlobal's MonoBehaviour, because a static class cannot start
        // coroutines itself.
        GameGlobal.Instance.StartCoroutine(GetCapture(filename));
    }

    public static void ConvertToUnityUISprite(UIImage srcImg, string name, string path, string suffix = ".png")
    {
        // Loads through CreateImage and needs the Unity implementation with a Texture2D; any null
        // along the way leaves srcImg unchanged.
        CommonUI_Unity3D.Impl.UnityImage uiImg = CreateImage(name, path, suffix) as CommonUI_Unity3D.Impl.UnityImage;
        if (uiImg == null)
        {
            return;
        }

        Texture2D tex = uiImg.GetTexture() as Texture2D;
        if (tex == null)
        {
            return;
        }

        ConvertToUnityUISprite(srcImg, uiImg, tex);
    }


    public static void ConvertToUnityUISpriteFromXml(UIImage srcImg, string name, string path, int index)
    {
        // Builds the atlas from path and name and converts the tile at index; a null atlas or tile
        // leaves srcImg unchanged.
        CommonUI.Cell.CPJAtlas atlas = XmdsUISystem.CreateAtlas(path, name);
        if (atlas == null)
        {
            return;
        }
        CommonUI_Unity3D.Impl.UnityImage uiImg = atlas.GetTile(index) as CommonUI_Unity3D.Impl.UnityImage;
        ConvertToUnityUISprite(srcImg, uiImg);
    }

    public static void ConvertToUnityUISpriteFromXml(UIImage srcImg, string name, string path, string key)
    {
        var atlas = XmdsUISystem.CreateAtlas(path, name);
        if (atlas == null)
        {
            return;
        }
        // Resolves the key to a tile index and uses that tile's clip rect, so the sprite covers
        // only that region of the atlas texture.
        int index = atlas.GetIndexByKey(key);
        CommonUI_Unity3D.Impl.UnityImage uiImg = atlas.GetTile(index) as CommonUI_Unity3D.Impl.UnityImage;
        if (uiImg == null)
        {
            return;
        }
        Texture2D tex = uiImg.GetTexture() as Texture2D;
        Rectangle2D clipRect = atlas.GetClipRect(index);
        if (clipRect == null)
        {
            return;
        }
        ConvertToUnityUISprite(srcImg, uiImg, tex, clipRect);
    }

    static void ConvertToUnityUISprite(UIImage srcImg, CommonUI_Unity3D.Impl.UnityImage uiImg)
    {
        if (uiImg == null)
        {
            return;
        }
        Texture2D tex = uiImg.GetTexture() as Texture2D;
        if (tex == null)
        {
            return;
        }
        ConvertToUnityUISprite(srcImg, uiImg, tex);
    }

    /// <summary>
    /// Only this overload writes to srcImg. It sets both the sprite and the UI image's material, so
    /// the sprite draws with that material.
    /// </summary>
    static void ConvertToUnityUISprite(UIImage srcImg, CommonUI_Unity3D.Impl.UnityImage uiImg, Texture2D tex, Rectangle2D clipRect = null)
    {
        if (uiImg != null)
        {
            if (tex != null)
            {
                // Clears SupportReleaseTexture on the source image before its texture is shared
                // with the new sprite.
                uiImg.SupportReleaseTexture = false;
                Sprite s;
                if (clipRect != null)
                {
                    // Atlas rects start at the top-left while Unity textures start at the bottom,
                    // so y is flipped: texture height 512 with clip y 100 and height 50 gives rect
                    // y 512-150 = 362. Pivot (0,0) is the bottom-left corner.
                    s = Sprite.Create(tex, new Rect(clipRect.x, tex.height - (clipRect.y + clipRect.height), clipRect.width, clipRect.height), new Vector2(0, 0));
                }
                else
                {
                    // Without a clip rect the sprite starts at x 0 and at (1-MaxV)*height, the
                    // lower edge of the image's V range, sized to the image's Width and Height.
                    s = Sprite.Create(tex, new Rect(0, (1 - uiImg.MaxV) * tex.height, uiImg.Width, uiImg.Height), new Vector2(0, 0));
                }
                srcImg.sprite = s;
                srcImg.material = uiImg.TextureMaterial;
            }
        }
    }

    /// <summary>
    /// Renders camera once into a temporary RenderTexture sized to rect, then copies rect into a
    /// new RGB24 Texture2D, which drops alpha. cullingMask is ANDed with the camera's own mask, so
    /// it can only hide layers. The camera's mask and target and the active RenderTexture are reset
    /// afterwards, and the caller owns the returned texture.
    /// </summary>
    public static Texture2D CaptureCamera(Camera camera, Rect rect, int cullingMask = int.MaxValue)
    {   // 创建一个RenderTexture对象   
        RenderTexture rt = new RenderTexture((int)rect.width, (int)rect.height, 16);   // 临时设置相关相机的targetTexture为rt, 并手动渲染相关相机   
        int tmpMask = camera.cullingMask;
        camera.cullingMask = camera.cullingMask & cullingMask;
        camera.targetTexture = rt;
        camera.Render();
        // 激活RenderTexture为当前ActiveTexture  
        RenderTexture.active = rt;   // 按之前设定的参数，读取画面到一个Texture2D对象中，形成一个快照   
        Texture2D screenShot = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        // ReadPixels copies from RenderTexture.active, which is why rt is made active first; Apply
        // then uploads the pixels.
        screenShot.ReadPixels(rect, 0, 0);
        screenShot.Apply();   // 重置相关参数   
        camera.targetTexture = null;
        camera.cullingMask = tmpMask;
        RenderTexture.active = null;
        GameObject.Destroy(rt);
        return screenShot;
    }

    public static object[] LuaTableToArray(LuaTable table)
    {
        object[] array = table.ToArray<object>();
        return array;
    }
    public static XmdsAvatarInfo CreateAvatarInfo(string fileName, int part)
    {
        XmdsAvatarInfo avat = new XmdsAvatarInfo();
        avat.FileName = fileName;
        avat.PartTag = (XmdsAvatarInfo.XmdsAvatar)part;
        return avat;
    }

    /// <summary>
    /// 切换材质
    /// </summary>
    /// <param name="root"></param>
    /// <param name="shader"></param>
    public static void ChangMaterial(GameObject root, Shader shader, string org_shader_name)
    {
        // For every skinned and plain renderer under root, inactive ones included, whose first
        // material uses org_shader_name, a new material on shader replaces it. The new material
        // keeps only the main texture; other material properties are not carried over.
        Material newMaterial = null;
        SkinnedMeshRenderer[] skins = root.GetComponentsInChildren<SkinnedMeshRenderer>(true);
        if (skins != null)
        {
            foreach (SkinnedMeshRenderer skin in skins)
            {
                // Reading Renderer.material makes Unity create a per-renderer material instance,
                // so this check instantiates materials even on renderers it leaves unchanged.
                if (skin.material.shader.name == org_shader_name)
                {
                    newMaterial = new Material(shader);
                    newMaterial.mainTexture = skin.material.mainTexture;
                    skin.material = newMaterial;
                    skin.material.shader = shader;
                }
            }
        }

        MeshRenderer[] meshs = root.GetComponentsInChildren<MeshRenderer>(true);
        if (meshs != null)
        {
            foreach (MeshRenderer mesh in meshs)
            {
                if (mesh.material.shader.name == org_shader_name)
                {
                    newMaterial = new Material(shader);
                    newMaterial.mainTexture = mesh.material.mainTexture;
                    mesh.material = newMaterial;
                    mesh.material.shader = shader;
                }
            }
        }
    }

    static IEnumerator ChangeMat(string ModelFile)
    {
        yield return new WaitForSeconds(0.2f);
        var go = IconGenerator.instance.GetGameObject(ModelFile);
        if (go != null)
        {
            ChangMaterial(go, Shader.Find("iPhone/Simple"), "Unlit Vertex Color Outline");
            ChangMaterial(go, Shader.Find("Mobile/Particles/Additive"), "iPhone/Additive");
            IconGenerator.instance.SetLayerRecursively(go);
        }
    }

    /// <summary>
    /// Depth-first: sets obj's layer, then recurses into every child, so the whole hierarchy below
    /// obj ends up on newLayer; a null obj is ignored.
    /// </summary>
    public static void SetLayerRecursively(GameObject obj, int newLayer)
    {
        if (null == obj)
        {
            return;
        }

        obj.layer = newLayer;
        Transform tf = obj.transform;
        for (int i = tf.childCount - 1; i >= 0; i--)
        {
            SetLayerRecursively(tf.GetChild(i).gameObject, newLayer);
        }
    }

    static AssetBundleLoader.LoadResCallBack aht;

    /// <summary>
    /// Loads the converted asset for path with a fresh AssetBundleLoader. Once loaded, the object
    /// is moved to the UI layer with every renderer on the Front sorting layer, and reparented
    /// under the UIEffect node of the UI camera. UnitEffectMono is attached with DestroyWhenEnding
    /// set.
    /// </summary>
    public static void ShowAssertBulider(string path)
    {
        var name = GameUtil.ConvertAssetName(path);

        AssetBundleLoader Loader = new AssetBundleLoader(false);
        Loader.Load(path, name, (GameObject o, object userdata, bool isLoadOK) =>
        {
            GameUtil.SetLayerRecursively(o, LayerMask.NameToLayer("UI"));

            var canvasG = GameObject.Find("/UI_ROOT/UI_Camera/UIEffect");

            foreach (var item in o.GetComponentsInChildren<Renderer>())
            {
                item.sortingLayerName = "Front";
            }

            foreach (var item in o.GetComponentsInChildren<ParticleSystem>())
            {
                item.startSize = item.startSize;
            }
            var t = o.GetComponent<Transform>();
            t.SetParent(canvasG.transform);
            t.localScale = Vector3.one;
            t.SetAsLastSibling();
            t.position = canvasG.transform.position;

            var unitMono = o.AddComponent<UnitEffectMono>();
            unitMono.DestroyWhenEnding = true;

            var ao = o.GetComponent<AssetObject>();
            if (ao != null)
                unitMono.name = ao.name;//为了方便查找

        });
    }

    /// <summary>
    /// 特效
    /// </summary>
    /// <param name="posOffset"></param>
    /// <param name="item"></param>
    public static void ShowPickItemEffect(Vector2 posOffset, string itemIcon, int quality, int num)
    {

        var canvasObj = ((CommonUnity3D.UGUI.DisplayNode)XmdsUISystem.Instance.UERoot).UnityObject;
        var scaler = canvasObj.GetComponent<CanvasScaler>();

        var effectptr = GameObject.Find("/UI_ROOT/UI_Camera/UIEffect");

        var rectTransform = canvasObj.GetComponent<RectTransform>();

        #region 物品弹出，浮动，飞到背包
        // Creates an item icon with the given icon, quality and count and parents it to the UI
        // root canvas. It is anchored at the canvas center, offset by posOffset, sized 40x40 and
        // drawn above its siblings; FlyToBag then animates it.
        var hzitemshow = new HZItemShow();
        hzitemshow.IconID = itemIcon;
        hzitemshow.Quality = quality;
        hzitemshow.Num = num;
        var hzitemshow_o = hzitemshow.UnityObject as GameObject;
        var targetRT1 = hzitemshow_o.GetComponent<RectTransform>();

        targetRT1.SetParent(canvasObj.transform);

        targetRT1.anchorMin = new Vector2(0.5f, 0.5f);
        targetRT1.anchorMax = new Vector2(0.5f, 0.5f);
        targetRT1.pivot = new Vector2(0.5f, 0.5f);

        targetRT1.anchoredPosition = posOffset;
        targetRT1.sizeDelta = new Vector2(40, 40);

        targetRT1.localScale = Vector3.one;
        targetRT1.SetAsLastSibling();

        var fitem = hzitemshow_o.AddComponent<FlyToBag>();
        fitem.Fly();
        #endregion
    }

    ///<summary>
    /// 将原始路径名转换为带includeInBuild  = true目标路径名
    /// </summary>
    public static string ConvertAssetName(string asset_url, bool ignore_convert_unit = false)
    {
        // Caches are read with the caller's URL but written with the lowercased URL, so a hit
        // needs the URL to be lower case already. Only the /res/unit branch with
        // ignore_convert_unit writes AssetNameCacheTrue; every other result goes to
        // AssetNameCacheFalse.
        string asset_name = null;
        if (!ignore_convert_unit)
        {
            if (AssetNameCacheFalse.TryGetValue(asset_url, out asset_name))
            {
                return asset_name;
            }
        }
        else
        {
            if (AssetNameCacheTrue.TryGetValue(asset_url, out asset_name))
            {
                return asset_name;
            }
        }
        asset_url = asset_url.ToLower();
        // Example: "/res/scene/map01.assetbundles" gives
        // "Assets/Workshop/Scene/map01/map01.prefab".
        if (asset_url.StartsWith("/res/scene"))
        {
            //地图名通常不含路径，且唯一
            string filename = Path.GetFileNameWithoutExtension(asset_url);
            asset_name = "Assets/Workshop/Scene/" + filename + "/" + filename + ".prefab";
        }
        else if (asset_url.StartsWith("/res/unit"))
        {
            // With ignore set, "/res/unit/hero/h1.assetbundles" gives just "h1"; without it,
            // "Assets/Workshop/Unit/hero/h1.prefab".
            if (ignore_convert_unit)
            {
                asset_name = Path.GetFileNameWithoutExtension(asset_url);
                AssetNameCacheTrue[asset_url] = asset_name;
                return asset_name;
            }
            else
            {
                asset_name = asset_url.Replace("/res/unit", "Assets/Workshop/Unit");
                asset_name = asset_name.Replace(".assetbundles", ".prefab");
            }
        }
        else if (asset_url.StartsWith("/res/effect"))
        {
            asset_name = asset_url.Replace("/res/effect", "Assets/Workshop/Effect");
            asset_name = asset_name.Replace(".assetbundles", ".prefab");
        }
        else
        {
            // Any other prefix keeps only the file name, e.g. "/res/ui/panel.assetbundles" gives
            // "panel".
            asset_name = Path.GetFileNameWithoutExtension(asset_url);
        }

        AssetNameCacheFalse[asset_url] = asset_name;
        return asset_name;
    }

    /// <summary>
    /// Picks the avatar list from mode and modelFile, then delegates to the list overload. For wing
    /// or mount, modelFile is written into the Wing or Horse entry of the player's AvatarList, and
    /// that entry is added when absent. Otherwise the player's list is used when modelFile is empty
    /// or mode is set. With modelFile set and no mode, avts stays null and modelFile alone is
    /// rendered.
    /// </summary>
    public static GameObject Add3DModel(DisplayNode parent, string modelFile, out string key, string mode = null, int filter = 0)
    {
        var list = DataMgr.Instance.UserData.AvatarList;
        List<XmdsAvatarInfo> avts = null;
        //当前处理坐骑
        if (mode == "wing" || mode == "mount")
        {
            avts = list;//优先列表形象
            if (!string.IsNullOrEmpty(modelFile))
            {
                XmdsAvatarInfo xmdAvt = null;
                XmdsAvatarInfo.XmdsAvatar tag = XmdsAvatarInfo.XmdsAvatar.Wing;
                if (mode == "mount")
                    tag = XmdsAvatarInfo.XmdsAvatar.Horse;
                foreach (var avt in avts)
                {
                    if (avt.PartTag == tag)
                    {
                        xmdAvt = avt;
                        break;
                    }
                }
                if (xmdAvt == null)
                {
                    xmdAvt = new XmdsAvatarInfo();
                    xmdAvt.PartTag = tag; //坐骑位置为16
                    avts.Add(xmdAvt);
                }
                xmdAvt.FileName = modelFile; //modelFile
            }
        }
        else if (!string.IsNullOrEmpty(modelFile))
        {
            if (!string.IsNullOrEmpty(mode))
            {
                avts = DataMgr.Instance.UserData.AvatarList;//优先列表形象
            }
        }
        else
        {
            avts = DataMgr.Instance.UserData.AvatarList;//优先列表形象
        }
        GameObject go = Add3DModel(parent, modelFile, avts, out key, filter);
        return go;
    }

    /// <summary>
    /// Builds avatar entries from a Lua table of tag, fileName and effectType; Lua numbers arrive
    /// as double, hence the double casts. A null table leaves avts null, so modelFile is rendered.
    /// </summary>
    public static GameObject Add3DModelLua(DisplayNode parent, string modelFile, LuaTable avtTab, out string key, int filter = 0)
    {
        List<XmdsAvatarInfo> avts = null;
        if (avtTab != null)
        {
            avts = new List<XmdsAvatarInfo>();
            foreach (DictionaryEntry item in avtTab)
            {
                LuaTable avt = item.Value as LuaTable;
                int tag = (int)(double)avt["tag"];
                // filter is a bit mask over part tags: a set bit 1 << tag drops that part, so
                // filter 8 removes tag 3.
                if (((1 << tag) & filter) != 0) continue;
                XmdsAvatarInfo info = new XmdsAvatarInfo();

                info.FileName = avt["fileName"] as string;
                info.PartTag = (XmdsAvatarInfo.XmdsAvatar)tag;
                info.EffectType = (byte)(double)avt["effectType"];
                avts.Add(info);
            }
        }
        GameObject go = Add3DModel(parent, modelFile, avts, out key, filter);
        return go;
    }
    /// <summary>
    /// 创建一个模型，个avt不为空,设置替换部位，否则创建需要传入一个模型文件
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="avt"></param>
    public static GameObject Add3DModel(DisplayNode parent, string modelFile, List<XmdsAvatarInfo> avts, out string key, int filter = 0)
    {
        // Renders the model or avatar set into a RenderTexture through IconGenerator and shows it
        // in a new RawImage under parent. The returned key identifies the preview for
        // Change3DModel and Change3DModelLua. Without an IconGenerator, key is empty and no object
        // is made.
        if (IconGenerator.instance == null)
        {
            key = string.Empty;
            return null;
        }
        key = modelFile;
        RenderTexture texture;
        if (avts != null && avts.Count > 0)
        {
            // Copies each kept entry, so the list handed to IconGenerator is separate from the
            // caller's list and its entries.
            List<XmdsAvatarInfo> rece_avts = new List<XmdsAvatarInfo>();
            string weaponFile = null;
            foreach (var avt in avts)
            {
                //过滤掉不想现实的部位，显示主角的时候可以过滤时装
                if (((1 << (int)avt.PartTag) & filter) != 0) continue;
                XmdsAvatarInfo t = new XmdsAvatarInfo();
                t.PartTag = avt.PartTag;
                t.FileName = avt.FileName;
                t.EffectType = avt.EffectType;
                rece_avts.Add(t);
                // The weapon part's file is also passed on its own, together with its converted
                // asset name; with no weapon part, both are null.
                if (t.PartTag == XmdsAvatarInfo.XmdsAvatar.Weapon)
                {
                    weaponFile = avt.FileName;
                }
            }
            key = IconGenerator.instance.GetTexture(out texture, weaponFile, weaponFile == null ? null : ConvertAssetName(weaponFile), rece_avts);
        }
        else
        {
            key = IconGenerator.instance.GetTexture(out texture, modelFile);
        }
        GameObject uiObj = new GameObject();
        RawImage image = uiObj.AddComponent<RawImage>();
        image.texture = texture;
        image.transform.SetParent(parent.UnityObject.transform);
        image.transform.localScale = Vector3.one;
        RectTransform rectTransform = image.gameObject.GetComponent<RectTransform>();
        var center = new Vector2(0.5f, 0.5f);
        rectTransform.pivot = center;
        // The RawImage is a square as wide as the parent is high, centered on the parent.
        rectTransform.sizeDelta = new Vector3(parent.Height, parent.Height, 0);
        rectTransform.anchorMin = center;
        rectTransform.anchorMax = center;
        rectTransform.anchoredPosition = Vector2.zero;
        return uiObj;
    }

    public static void Change3DModelLua(string key, string modelFile, LuaTable avtTab, int filter = 0)
    {
        // A non-empty modelFile takes precedence and replaces the whole model. Otherwise the Lua
        // avatar table is rebuilt with the same filter rule, and with neither nothing changes.
        if (!string.IsNullOrEmpty(modelFile))
        {
            IconGenerator.instance.ChangeAvatar(key, modelFile);
        }
        else if (avtTab != null)
        {
            List<XmdsAvatarInfo> avts = new List<XmdsAvatarInfo>();
            foreach (DictionaryEntry item in avtTab)
            {
                LuaTable avt = item.Value as LuaTable;
                int tag = (int)(double)avt["tag"];
                if (((1 << tag) & filter) != 0) continue;
                XmdsAvatarInfo info = new XmdsAvatarInfo();

                info.FileName = avt["fileName"] as string;
                info.PartTag = (XmdsAvatarInfo.XmdsAvatar)tag;
                info.EffectType = (byte)(double)avt["effectType"];
                avts.Add(info);
            }
            IconGenerator.instance.ChangeAvatar(key, avts);
        }
    }
    public static void Change3DModel(string key, string modelFile, string mode, int filter)
    {
        // Updates the preview named key from the player's AvatarList; in every branch avts ends up
        // as that list. modelFile is used only for wing or mount, where it goes into the Wing or
        // Horse entry. Parts whose tag bit is set in filter are then dropped and the rest sent to
        // IconGenerator, while an empty list changes nothing.
        var list = DataMgr.Instance.UserData.AvatarList;
        List<XmdsAvatarInfo> avts = list;
        //当前处理坐骑
        if (mode == "wing" || mode == "mount")
        {
            if (!string.IsNullOrEmpty(modelFile))
            {
                XmdsAvatarInfo xmdAvt = null;
                XmdsAvatarInfo.XmdsAvatar tag = XmdsAvatarInfo.XmdsAvatar.Wing;
                if (mode == "mount")
                    tag = XmdsAvatarInfo.XmdsAvatar.Horse;
                foreach (var avt in avts)
                {
                    if (avt.PartTag == tag)
                    {
                        xmdAvt = avt;
                        break;
                    }
                }
                if (xmdAvt == null)
                {
                    xmdAvt = new XmdsAvatarInfo();
                    xmdAvt.PartTag = tag; //坐骑位置为16
                    avts.Add(xmdAvt);
                }
                xmdAvt.FileName = modelFile; //modelFile
            }
        }
        else if (!string.IsNullOrEmpty(modelFile))
        {
            if (!string.IsNullOrEmpty(mode))
            {
                avts = DataMgr.Instance.UserData.AvatarList;//优先列表形象
            }
        }
        else
        {
            avts = DataMgr.Instance.UserData.AvatarList;//优先列表形象
        }

        if (avts != null && avts.Count > 0)
        {
            // avts is a copy that UserData.AvatarList hands out, so removing the filtered parts
            // only changes this preview. Walking from the end keeps RemoveAt from skipping the
            // entry that slides into the freed slot.
            for (int i = avts.Count - 1; i >= 0; i--)
            {
                var item = avts[i];
                if (((1 << (int)item.PartTag) & filter) != 0)
                {
                    avts.RemoveAt(i);
                }
            }
            IconGenerator.instance.ChangeAvatar(key, avts);
        }
    }

    public static void LoadObject(string file_name, string name, AssetBundleLoader.LoadResCallBack callback, bool loadABAsync = true, bool loadUnityObjAsync = true)
    {
        // Creates the shared loader on first use; later calls reuse it.
        if (Loader == null)
        {
            Loader = new AssetBundleLoader(false);
        }
        Loader.Load(file_name, name, callback, null, loadABAsync, loadUnityObjAsync);
    }

    /// <summary>
    /// 格式化数字，超过千万时以万为单位
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static string FormatMoney(long num)
    {
        // Values of 10,000,000 and above are divided by 10,000 (truncated) and get the tenThousand
        // text as a suffix; digits are then grouped in threes from the right. 123456789 becomes
        // 12345, then "12,345" plus the suffix; 1234567 gives "1,234,567".
        string strFormat = string.Empty;
        if (num >= 10000000)
        {
            num = num / 10000;
            strFormat = ConfigMgr.Instance.TxtCfg.GetTextByKey(TextConfig.Type.PUBLICCFG, "tenThousand");
        }
        string moneyStr = num.ToString();
        int length = moneyStr.Length;
        string result = string.Empty;
        while (length > 3)
        {
            string tmp = moneyStr.Substring(length - 3, 3);
            result = ',' + tmp + result;
            length -= 3;
        }
        string term = moneyStr.Substring(0, length);
        result = term + result + strFormat;
        return result;
    }

    public static Dictionary<string, object> GetTitle(object titleId)
    {
        // Reads the RankList row for titleId through the cached DB lookup.
        return GetDBData("RankList", titleId);
    }

    /// <summary>
    /// 返回泛型化dict中的value  
    /// </summary>
    /// <typeparam name="T">数据类型名称</typeparam>
    /// <param name="dict">字典类型参数</param>
    /// <param name="key">字典类型参数的key</param>
    /// <returns></returns>
    public static T ObjectDict2ValueByKey<T>(Dictionary<object, object> dict, object key)
    {
        // A null dict or a missing key gives default(T). A present value goes through
        // Convert.ChangeType, so a Lua double 2.5 read as int becomes 2 (Convert rounds half to
        // even), and a value that cannot convert throws.
        if (dict == null)
            return default(T);
        object val;
        if (dict.TryGetValue(key, out val))
        {
            //强制类型转换，如果失败直接跳转到exception
            return (T)Convert.ChangeType(val, typeof(T));
        }

        return default(T);
    }

    /// <summary>
    /// 返回泛型化dict中的value  
    /// </summary>
    /// <typeparam name="T">数据类型名称</typeparam>
    /// <param name="dict">字典类型参数</param>
    /// <param name="key">字典类型参数的key</param>
    /// <returns></returns>
    public static T ObjectDict2ValueByKey<T>(Dictionary<string, object> dict, string key)
    {
        // Same rules as the object-keyed overload.
        if (dict == null)
            return default(T);
        object val;
        if (dict.TryGetValue(key, out val))
        {
            //强制类型转换，如果失败直接跳转到exception
            return (T)Convert.ChangeType(val, typeof(T));
        }
        return default(T);
    }

    //luatable转换为dict
    public static Dictionary<string, object> LuaTableToDictionary(LuaTable luaTb)
    {
        // Copies every pair of the Lua table. Keys are taken with "as string", so a non-string key
        // becomes null and makes the indexer throw; a null table gives null.
        if(luaTb!=null)
        {
             Dictionary<string, object> dict = new Dictionary<string, object>(luaTb.Count);
             System.Collections.IDictionaryEnumerator item = luaTb.GetEnumerator();
            while(item.MoveNext())
            {
                dict[item.Key as string] = item.Value;
            }
            return dict;
        }
        else
        {
            return null;
        }
    }

    public static Dictionary<string, string> PropertiesToDictionary(CommonLang.Properties properties)
    {
        // Returns properties itself, relying on its conversion to Dictionary<string, string>.
        return properties;
    }
    /// <summary>
    /// 根据key获取一整行数据，单key
    /// </summary>
    /// <param name="key"></param>
    /// <returns>返回泛型化dict中的value  </returns>
    static Dictionary<string, Dictionary<string, object>> DBDataCache = new Dictionary<string, Dictionary<string, object>>();

    /// <summary>
    /// Caches rows under "table_key": table "Item" with key 1001 gives "Item_1001", so keys with
    /// the same ToString text share one entry. A result that is not a LuaTable is cached as null,
    /// and entries are never removed.
    /// </summary>
    public static Dictionary<string, object> GetDBData(string table, object key)
    {
        if (table == null)
        {
            return null;
        }
        Dictionary<string, object> dict = null;
        string strkey = table + "_" + key.ToString();
        if (!DBDataCache.TryGetValue(strkey, out dict))
        {
            object[] aobj_res = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.Find", new object[] { table, key });
            if (aobj_res.Length > 0)
            {
                dict = LuaTableToDictionary(aobj_res[0] as LuaTable);
                DBDataCache.Add(strkey, dict);
            }
        }
        return dict;
    }

    public static Dictionary<string, object> GetDBData(string table, Dictionary<string, object> findDict)
    {
        if (table == null || findDict == null)
        {
            return null;
        }

        Dictionary<string, object> dict = null;
        string findDictStr = string.Empty;
        var enumer = findDict.GetEnumerator();
        while (enumer.MoveNext())
        {
            var val = enumer.Current;
            // The cache key lists the pairs in enumeration order: table UpLevelExp with UpLevel=3
            // and Pro=x gives "UpLevelExp__UpLevel=3_Pro=x". The same pairs added in another order
            // make a separate entry.
            findDictStr += ('_' + val.Key + '=' + val.Value);
        }

        string strkey = table + "_" + findDictStr;
        if (!DBDataCache.TryGetValue(strkey, out dict))
        {
            object[] aobj_res = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.FindByDict", new object[] { table, findDict });
            if (aobj_res != null && aobj_res.Length > 0)
            {
                var enumer2 = (aobj_res[0] as LuaTable).GetEnumerator();
                // Only the first row returned is kept. With no rows nothing is cached, so the next
                // call queries Lua again.
                if (enumer2.MoveNext())
                {
                    dict = LuaTableToDictionary(enumer2.Value as LuaTable);
                    DBDataCache.Add(strkey, dict);
                }
            }
        }
        return dict;
    }

    /// <summary>
    /// 根据表名获取所有数据
    /// </summary>
    /// <param name="table"></param>
    /// <returns></returns>
    public static List<Dictionary<string, object>> GetAllDBData(string table)
    {
        // Not cached: every call reads the full table from Lua and converts each row, and it
        // returns null when the result is not a LuaTable.
        object[] aobj_res = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.GetFullTable", new object[] { table });
        if (aobj_res.Length > 0 && aobj_res[0] is LuaTable)
        {
            LuaTable lt_all = aobj_res[0] as LuaTable;

            List<Dictionary<string, object>> dictList = new List<Dictionary<string, object>>(lt_all.Count);
            foreach (object obj in lt_all.Values)
            {
                // 数据 写成一个dictionary返回
                Dictionary<string, object> dict = LuaTableToDictionary(obj as LuaTable);
                dictList.Add(dict);
            }
            return dictList;
        }
        return null;
    }

    public static int TryEnumToInt(object enumValue)
    {
        return System.Convert.ToInt32(enumValue);
    }

    /// <summary>
    /// Shared buffer for DictionaryToJson. It is reset on each call and its text copied out by
    /// ToString, so calls must not overlap across threads.
    /// </summary>
    public static StringBuilder sb = new StringBuilder(1024);
    public static string DictionaryToJson(Dictionary<string, object> dict)
    {
        // Writes every key and value through ToString inside quotes: {a=1, b=x} gives
        // {"a":"1","b":"x"}, and an empty dict gives {}.
        sb.Length = 0;
        sb.Append("{");
        var enumer = dict.GetEnumerator();
        while (enumer.MoveNext())
        {
            sb.Append("\"");
            sb.Append(enumer.Current.Key);
            sb.Append("\":\"");
            sb.Append(enumer.Current.Value);
            sb.Append("\",");
        }
        // Removes the comma left after the last pair.
        if (dict.Count > 0)
            sb.Length = sb.Length - 1;
        sb.Append("}");
        return sb.ToString();
    }

    public static object GetEnvironmentVar(string key)
    {
        return GameSceneMgr.Instance.BattleRun.BattleClient.GetEnvironmentVar(key);
    }

    public static void setXmdsAvatarInfoTag(XmdsAvatarInfo o, int tag)
    {
        o.PartTag = (XmdsAvatarInfo.XmdsAvatar)tag;
    }

    public static void setXmdsAvatarInfoTagByEquip(XmdsAvatarInfo o, int tag)
    {
        // Maps equip slot codes to avatar parts; any code not listed leaves PartTag as it was.
        switch (tag)
        {
            case 1://MainHand
                o.PartTag = XmdsAvatarInfo.XmdsAvatar.MainHand;
                break;
            case 2://Shoulder
                o.PartTag = XmdsAvatarInfo.XmdsAvatar.Shoulder;
                break;
            case 3://Wrist
                o.PartTag = XmdsAvatarInfo.XmdsAvatar.Bracelet;
                break;
            case 4://Head
                o.PartTag = XmdsAvatarInfo.XmdsAvatar.Helmet;
                break;
            case 323:
                o.PartTag = XmdsAvatarInfo.XmdsAvatar.Wing;
                break;
            default:
                break;
        }
    }

    public static SDK.PayParams GetDefaultPayParams()
    {
        UserData userData = DataMgr.Instance.UserData;
        return new SDK.PayParams()
        {
            coinNum = userData.TryToGetIntAttribute(UserData.NotiFyStatus.DIAMOND, 0),//获取钻石，也就是充值方式为钻石
            serverId = DataMgr.Instance.AccountData.CurSrvInfo.LogicId.ToString(),//服务器id
            serverName = DataMgr.Instance.AccountData.CurSrvInfo.ServerName,//服务器名字
            roleId = userData.RoleID, //获取角色id，实际上把充值接口分装在u8，我方并不需要这两个字段
            roleName = userData.Name,//角色名除开arpg其他大概都不需要，填空就好
            roleLevel = userData.TryToGetIntAttribute(UserData.NotiFyStatus.LEVEL, 0), //等级，不是活动等级，也填null好了
            vip = userData.TryToGetIntAttribute(UserData.NotiFyStatus.VIP, 0).ToString()//vip等级，存在问题：不能传int，在sdk那边需要判空，因为仙侠需求需要这个字段，所以留下，如果不判空的话，其他分支sdk会crash
        };
    }
    /// <summary>
    /// 获取最大升级等级的文字显示和颜色
    /// </summary>
    /// <returns></returns>
    public static string GetUpLvTextAndColorRGBA(int upLevel, out uint rgba)
    {
        // Looks up the UpLevelExp row that matches upLevel and the player's profession name. A
        // missing row yields a null name and quality 0's color.
        Dictionary<string, object> findDict = new Dictionary<string, object>();
        findDict.Add("UpLevel", upLevel);
        findDict.Add("Pro", PublicConst.GetProName(DataMgr.Instance.UserData.Pro));
        var dict = GetDBData("UpLevelExp", findDict);
        string lvName = ObjectDict2ValueByKey<string>(dict, "UpName");
        int colorType = ObjectDict2ValueByKey<int>(dict, "Qcolor");
        rgba = GameUtil.GetQualityColor(colorType);
        return lvName;
    }


    public static string GetTemplateSceneName(int sceneId)
    {
        var tmp = XmdsBattleSystem.Instance.Templates;
        CommonAI.Zone.ZoneEditor.SceneData sce = null;
        // Only the third LoadScene argument differs, taking the value of IsNet; the scene's
        // Properties must be XmdsSceneProperties for the cast.
        if (XmdsNetManage.Instance.IsNet)
        {
            sce = tmp.LoadScene(sceneId, false, true, true);
        }
        else
        {
            sce = tmp.LoadScene(sceneId, false, false, true);
        }
        return ((XmdsSceneProperties)(sce.Properties)).SceneSmallMapName;
    }

    public static DateTime NormalizeTimpstamp(long timpStamp)
    {
        // Converts the epoch to local time once and adds the seconds, so timpStamp is whole
        // seconds since 1970-01-01 UTC; 86400 gives the local time of 1970-01-02 00:00 UTC.
        DateTime now = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        long time100ns = timpStamp * TimeSpan.TicksPerSecond;

        TimeSpan dt = new TimeSpan(time100ns);

        DateTime beginTime = now.Add(dt);
        return beginTime;
    }

    public static void ShowAlertDialog(string content)
    {
        GameAlertManager.Instance.ShowAlertDialog(GameAlertManager.BtnType.ONE,content, string.Empty, null, null);
    }


    /// <summary>
    /// Scene types that count as not wild, parsed once from the Map.Type global config.
    /// </summary>
    static int[] NotWildSceneTyps;
    //是否在野外
    public static bool IsWildScene()
    {
        if (NotWildSceneTyps == null)
        {
            object[] aobj_res = LuaScriptMgr.Instance.CallLuaFunction("GlobalHooks.DB.GetGlobalConfig", new object[] { "Map.Type" });
            // With no config result nothing is cached and every scene counts as wild; the next
            // call tries again.
            if (aobj_res == null || aobj_res.Length == 0)
            {
                return true;
            }
            // Expects a comma list of integers: with "3,5", a scene type of 5 is not wild. Any
            // non-numeric item makes int.Parse throw.
            var typs_str = aobj_res[0].ToString().Split(',');
            NotWildSceneTyps = new int[typs_str.Length];
            for (int i = 0; i < typs_str.Length; i++)
            {
                NotWildSceneTyps[i] = int.Parse(typs_str[i]);
            }
        }
        int sceneType = DataMgr.Instance.UserData.SceneType;
        for (int i = 0; i < NotWildSceneTyps.Length; i++)
        {
            if (NotWildSceneTyps[i] == sceneType)
                return false;
        }
        return true;
    }

    /// <summary>
    /// 切换两种挂机模式！
    /// </summary>
    public static void ChangeAutoBattleMode()
    {
        AutoSettingData autoSettingData = DataMgr.Instance.AutoSettingData;
        // Wild scenes and other scenes each keep their own map-mode setting; true picks "map" and
        // false picks "point".
        bool ismap = IsWildScene() ? autoSettingData.isAutoFightMapModeInWild : autoSettingData.isAutoFightMapModeInOther;
        var mode = ismap ? "map" : "point";
        if (mode != ComAIActor.AutoBattleMode)
        {
            ComAIActor.AutoBattleMode = mode;
            // AutoFight is switched off and on only when it was already on, so a running
            // auto-fight starts again under the new mode; a stopped auto-fight stays stopped.
            if (DataMgr.Instance.UserData.AutoFight)
            {
                DataMgr.Instance.UserData.AutoFight = false;
                DataMgr.Instance.UserData.AutoFight = true;
            }
        }
    }

    /// <summary>
    /// Wraps a string-keyed dictionary, such as a converted Lua row, with typed getters that accept
    /// a null dictionary.
    /// </summary>
    public class StringObjectDict
    {
        public Dictionary<string, object> mLocalData;
        public StringObjectDict(Dictionary<string, object> localData)
        {
            this.mLocalData = localData;
        }

        public int GetIntParam(string name, int defaultVal = -1)
        {
            if (mLocalData == null)
            {
                return defaultVal;
            }

            object tmpVal;
            int val = defaultVal;
            if (mLocalData.TryGetValue(name, out tmpVal))
            {
                // TryParse on the value's text sets val to 0 when it fails, so "abc" or "2.5"
                // yield 0, not defaultVal. defaultVal is returned only for a null dictionary or a
                // missing name.
                int.TryParse(tmpVal.ToString(), out val);
            }
            return val;
        }

        public string GetStringParam(string name)
        {
            // Goes through ObjectDict2ValueByKey, so a null dictionary or a missing name gives
            // null.
            return GameUtil.ObjectDict2ValueByKey<string>(mLocalData, name);
        }
    }
}
