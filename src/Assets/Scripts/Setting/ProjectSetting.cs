/*
 * Static project configuration: environment endpoint constants, a one-time startup routine, and
 * path resolvers for UI, Lua and game-editor resources. Init runs once and sets the frame rate,
 * the writable storage folder and the BundlePath fields. Most path getters choose a root in fixed
 * precedence: CommandMode first, then useMpq, else the local editor tree beside the Unity project.
 * InitBundlePath reads those flags only once, so CommandMode and useMpq must be set before Init;
 * changing them later does not update BundlePath.
 */
using CommonUI.Display;

using UnityEngine;

namespace Assets.Scripts.Setting
{
    public static class ProjectSetting
    {
        public const int XMUICAMERA_DEPTH = 2;

        /// <summary>
        /// Candidate login endpoints for three environments; nothing in this class assigns LoginUrl
        /// from them.
        /// </summary>
        public const string LoginUrl_intranet = "http://office.example:18080/passport/common";//内网环境
        public const string LoginUrl_extranet = "http://login-test.example:18023/passport/common";//外网环境
        public const string LoginUrl_official = "http://login.example/common";//正式环境

        public const string ChargeUrl = "http://pay.example:18080/mfsdk/index-index.do";//充值

        // 内网
        public const string ResourcesURL_develop_intranet = "http://192.168.1.209/res_develop/";
        public const string ResourcesURL_release_intranet = "http://192.168.1.209/res_release/";

        // 外网
        public const string ResourcesURL_develop_extranet = "http://203.0.113.10/res_develop/";
        public const string ResourcesURL_release_extranet = "http://203.0.113.10/res_release/";

        /// <summary>
        /// 当前使用的登录服.
        /// </summary>
        public static string LoginUrl;

        /// <summary>
        /// 命令执行模式.
        /// </summary>
        public static bool CommandMode
        {
            get;
            set;
        }

        /// <summary>
        /// Null until Init runs, so StorageFolder returns null and MPQSavedPath returns just
        /// "/MPQ/" before then.
        /// </summary>
        private static string BaseStorageFolder;

        public static bool useMpq = false;
        public static int GameVersion = 100;
        public static string PrefixPlatform = string.Empty;
        public static string ProjectName = "/com.dravilia.zeus";

        private static bool IsInit = false;
        public static void Init()
        {
            // Repeated calls return here, so frame settings and BundlePath are applied only once
            // per process.
            if (IsInit)
            {
                return;
            }
            IsInit = true;
            InitGameFPS();
            InitBaseStorageFolder();
            InitBundlePath();
        }

        private static void InitBaseStorageFolder()
        {
            BaseStorageFolder = Application.persistentDataPath;
            // File URI prefix published for other code that builds URLs from local storage paths.
            PrefixPlatform = "file:///";
        }


        public static string MPQSavedPath
        {
            get
            {
                return BaseStorageFolder + "/MPQ/";
            }
        }

        public static string MPQLocalPath
        {
            get
            {
                // Read-only packaged copy under StreamingAssets, as opposed to the downloaded copy
                // under MPQSavedPath.
                return (Application.streamingAssetsPath) + "/MPQ/";
            }
        }

        private static void InitBundlePath()
        {
            BundlePath.PathRoot = GetGameEditorResPath() + "/";
            BundlePath.PathXML = GetDriverLoadPrefix() + BundlePath.PathRoot + "data";
            BundlePath.PathLUA = GetDriverLoadPrefix() + BundlePath.PathRoot + "data/scenes_script";
            // Unlike PathRoot, this URL form has no trailing slash.
            BundlePath.PathURL = "file://" + GetGameEditorResPath();
        }


        //===============游戏FPS==========
        private static int GAME_FPS = 30;
        private static void InitGameFPS()
        {
            // Unity ignores targetFrameRate while vSync is on, so vSync must be off for the 30 FPS
            // cap to apply.
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = GAME_FPS;
            // -1 is Unity's never-sleep value, keeping the screen awake during play.
            Screen.sleepTimeout = -1;
        }


        public static string UPDATE_FILE_NAME
        {
            get
            {
                // Resolves to "updates_png/update_version.txt".
                return PLATFORM_DIR_NAME + "update_version.txt";
            }
        }

        public static string PLATFORM_DIR_NAME
        {
            get
            {
                return "updates_png/";
            }
        }

        public static string StorageFolder
        {
            get
            {
                return BaseStorageFolder;
            }
        }


        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public static string RedirectImage(string resource)
        {
            return resource;
        }


        /// <summary>
        /// Shared by GetRootPath and GetDriverLoadPrefix.
        /// </summary>
        private static string PREFIX = "mpq://";
        private static string LOADPATH = "/ui_edit/res";

        /// <summary>
        /// Only stored and returned here; no path getter in this class reads it.
        /// </summary>
        private static bool mUseLocalTestPath = true;

        private static string IMG_LOAD_ERROR = "load_error";
        /// <summary>
        /// ui编辑器数据源目录local
        /// </summary>
        private static string LOCAL_UIEDIT_DEFAULT_PATH = Application.dataPath + "/../../../GameEditors/UIEdit/res";
        /// <summary>
        /// 编辑资源源目录local
        /// </summary>
        private static string LOCAL_GAMEEDITOR_DEFAULT_PATH = Application.dataPath + "/../../../GameEditors/GameEditor";
        private static string MOBILE_PLATFORM_UI_PATH = string.Empty;
        private static string MOBILE_PLATFORM_GAMEEDITOR_PATH = "/GameEditor";
        /// <summary>
        /// 命令模式数据源目录
        /// </summary>
        private static string COMMAND_UI_PATH = Application.dataPath + "/../../../../../GameEditors/UIEdit/res";
        /// <summary>
        /// 命令模式资源源目录
        /// </summary>
        private static string COMMAND_GAMEEDITOR_PATH = Application.dataPath + "/../../../../../GameEditors/GameEditor";
        public static string GetRootPath()
        {
            if (useMpq)
            {
                return (PREFIX + LOADPATH);
            }
            else
            {
                return LOADPATH;
            }
        }

        public static void SetUseLocalTestPath(bool flag)
        {
            mUseLocalTestPath = flag;
        }

        public static bool IsUseLocalTestPath()
        {
            return mUseLocalTestPath;
        }

        /// <summary>
        /// Precedence: CommandMode wins even when useMpq is true.
        /// </summary>
        public static string GetUIResPath()
        {
            if (CommandMode)
            {
                return COMMAND_UI_PATH;
            }

            string path = null;
            if (useMpq)
            {
                path = MOBILE_PLATFORM_UI_PATH;
            }
            else
            {
                path = LOCAL_UIEDIT_DEFAULT_PATH;
            }
            return path;
        }

        public static string GetLUAResPath()
        {
            if (CommandMode)
            {
                // Same precedence as GetUIResPath, each branch with "/ui_edit/lua/" appended.
                return COMMAND_UI_PATH + "/ui_edit/lua/";
            }

            string path = null;
            if (useMpq)
            {
                path = MOBILE_PLATFORM_UI_PATH + "/ui_edit/lua/";
            }
            else
            {
                path = LOCAL_UIEDIT_DEFAULT_PATH + "/ui_edit/lua/";
            }
            return path;
        }

        public static string GetGameEditorResPath()
        {
            if (CommandMode)
            {
                return COMMAND_GAMEEDITOR_PATH;
            }

            string path = null;
            if (useMpq)
            {
                path = MOBILE_PLATFORM_GAMEEDITOR_PATH;
            }
            else
            {
                path = LOCAL_GAMEEDITOR_DEFAULT_PATH;
            }
            return path;
        }

        /// <summary>
        /// Returns null, not an empty string, when useMpq is false; concatenation treats it as
        /// empty, but any direct member call on the result would throw.
        /// </summary>
        public static string GetDriverLoadPrefix()
        {
            string path = null;
            if (useMpq)
            {
                path = PREFIX;
            }
            else
            {
                path = null;
            }
            return path;
        }

        /// <summary>
        /// Fallback image used when loading fails: logs the failed path only in debug mode, then
        /// builds the "load_error" PNG from "/static/".
        /// </summary>
        public static Image OnGetDefaultDamage(string path)
        {
            if (GameDebug.UseDebug)
                Debugger.Log("Load img error: " + path);

            return GameUtil.CreateImage(IMG_LOAD_ERROR, "/static/", ".png");
        }
    }

    public class PublishSetting
    {
        public PublishSetting()
        {
        }
	}
}
