// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): Application, Debug and logging, PlayerPrefs, Resources, Screen, Input, SystemInfo, scenes, WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17,
    }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum StackTraceLogType { None, ScriptOnly, Full }

    public static class Application
    {
        static string s_dataPath, s_persistentDataPath, s_streamingAssetsPath, s_temporaryCachePath;
        static string Under(string sub) => Path.Combine(Directory.GetCurrentDirectory(), sub);

        /// <summary>
        /// Unlike Unity, where these paths are read-only and set by the platform, here each can be
        /// assigned; left unset, it is rebuilt from the current working directory on every read.
        /// </summary>
        public static string dataPath { get => s_dataPath ?? Under("Assets"); set => s_dataPath = value; }
        public static string persistentDataPath { get => s_persistentDataPath ?? Under("PersistentData"); set => s_persistentDataPath = value; }
        public static string streamingAssetsPath { get => s_streamingAssetsPath ?? Path.Combine(dataPath, "StreamingAssets"); set => s_streamingAssetsPath = value; }
        public static string temporaryCachePath { get => s_temporaryCachePath ?? Under("TemporaryCache"); set => s_temporaryCachePath = value; }

        /// <summary>
        /// Unity reports the running platform read-only, while here it is a settable value that
        /// starts as LinuxPlayer whatever the host is.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// The process keeps running, unlike a Unity player, which exits; only EngineLoop.Run
        /// stops, and OnApplicationQuit reaches the behaviours right away.
        /// </summary>
        public static void Quit() => EngineLoop.ApplicationQuit();

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        internal static void RaiseLog(string condition, string stackTrace, LogType type) => logMessageReceived?.Invoke(condition, stackTrace, type);
    }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        bool IsLogTypeAllowed(LogType logType);
        void Log(LogType logType, object message);
        void Log(LogType logType, object message, Object context);
        void Log(LogType logType, string tag, object message);
        void Log(LogType logType, string tag, object message, Object context);
        void Log(object message);
        void Log(string tag, object message);
        void Log(string tag, object message, Object context);
        void LogWarning(string tag, object message);
        void LogWarning(string tag, object message, Object context);
        void LogError(string tag, object message);
        void LogError(string tag, object message, Object context);
        void LogFormat(LogType logType, string format, params object[] args);
        void LogException(Exception exception);
    }

    /// Writes every message to the console and hands it to Application.logMessageReceived.
    sealed class ConsoleLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            string msg = args == null || args.Length == 0 ? format : string.Format(format, args);
            Write(logType, msg, "");
        }
        public void LogException(Exception exception, Object context)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "");
        }
        static void Write(LogType type, string msg, string stack)
        {
            var w = type == LogType.Log ? Console.Out : Console.Error;
            w.WriteLine(type == LogType.Log ? msg : "[" + type + "] " + msg + (stack.Length > 0 ? "\n" + stack : ""));
            Application.RaiseLog(msg, stack, type);
        }
    }

    public class Logger : ILogger
    {
        const string kNoTagFormat = "{0}";
        const string kTagFormat = "{0}: {1}";

        public Logger(ILogHandler logHandler) { this.logHandler = logHandler; logEnabled = true; filterLogType = LogType.Log; }
        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; }
        public LogType filterLogType { get; set; }

        public bool IsLogTypeAllowed(LogType logType) =>
            logEnabled && (logType == LogType.Exception || filterLogType == LogType.Exception || logType <= filterLogType);

        static string Str(object message) => message == null ? "Null" : message is IFormattable f ? f.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : message.ToString();

        public void Log(LogType logType, object message) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, kNoTagFormat, Str(message)); }
        public void Log(LogType logType, object message, Object context) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, kNoTagFormat, Str(message)); }
        public void Log(LogType logType, string tag, object message) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, kTagFormat, tag, Str(message)); }
        public void Log(LogType logType, string tag, object message, Object context) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, kTagFormat, tag, Str(message)); }
        public void Log(object message) => Log(LogType.Log, message);
        public void Log(string tag, object message) => Log(LogType.Log, tag, message);
        public void Log(string tag, object message, Object context) => Log(LogType.Log, tag, message, context);
        public void LogWarning(string tag, object message) => Log(LogType.Warning, tag, message);
        public void LogWarning(string tag, object message, Object context) => Log(LogType.Warning, tag, message, context);
        public void LogError(string tag, object message) => Log(LogType.Error, tag, message);
        public void LogError(string tag, object message, Object context) => Log(LogType.Error, tag, message, context);
        public void LogFormat(LogType logType, string format, params object[] args) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, format, args); }
        public void LogFormat(LogType logType, Object context, string format, params object[] args) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, format, args); }
        public void LogException(Exception exception) { if (logEnabled) logHandler.LogException(exception, null); }
        public void LogException(Exception exception, Object context) { if (logEnabled) logHandler.LogException(exception, context); }
    }

    public static class Debug
    {
        static readonly ILogger s_logger = new Logger(new ConsoleLogHandler());
        /// <summary>
        /// Fixed at true and settable here, while Unity's is read-only and depends on the build.
        /// </summary>
        public static bool isDebugBuild { get; set; } = true;

        public static void Log(object message) => s_logger.Log(LogType.Log, message);
        public static void LogWarning(object message) => s_logger.Log(LogType.Warning, message);
        public static void LogError(object message) => s_logger.Log(LogType.Error, message);
        public static void LogException(Exception exception) => s_logger.LogException(exception);
        /// <summary>
        /// The context is dropped here and never reaches the handler, unlike Unity, which passes it
        /// on.
        /// </summary>
        public static void LogException(Exception exception, Object context) => s_logger.LogException(exception);
        /// <summary>
        /// Draws nothing, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// Key / value settings kept in a plain text file under Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_values;
        static string s_loadedFrom;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values
        {
            get
            {
                // Unity keeps prefs in a platform store, but here they sit in a text file that is
                // reloaded whenever persistentDataPath changes.
                if (s_values == null || s_loadedFrom != FilePath) Load();
                return s_values;
            }
        }

        static void Load()
        {
            s_values = new Dictionary<string, object>();
            s_loadedFrom = FilePath;
            if (!File.Exists(s_loadedFrom)) return;
            foreach (var line in File.ReadAllLines(s_loadedFrom, Encoding.UTF8))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[0]), val = Unescape(parts[2]);
                var ci = System.Globalization.CultureInfo.InvariantCulture;
                switch (parts[1])
                {
                    case "i": s_values[key] = int.Parse(val, ci); break;
                    case "f": s_values[key] = float.Parse(val, ci); break;
                    default: s_values[key] = val; break;
                }
            }
        }

        static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
                }
                else sb.Append(s[i]);
            }
            return sb.ToString();
        }

        public static void Save()
        {
            var values = Values;
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            var sb = new StringBuilder();
            var ci = System.Globalization.CultureInfo.InvariantCulture;
            foreach (var kv in values)
            {
                string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string val = kv.Value is float f ? f.ToString("R", ci) : Convert.ToString(kv.Value, ci);
                sb.Append(Escape(kv.Key)).Append('\t').Append(kind).Append('\t').Append(Escape(val)).Append('\n');
            }
            File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Each Set rewrites the whole file at once, while Unity writes only on Save or on quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
    }

    public static class Resources
    {
        /// No asset is packed in the stand-in: Load hands back a blank object of the asked type (a GameObject for prefabs), named after the path.
        public static Object Load(string path) => Load(path, typeof(Object));
        /// <summary>
        /// Unity gives null when no asset is at the path, but here any non-empty path yields a new
        /// blank object; Component, abstract and TextAsset types yield null.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string n = Path.GetFileName(path);
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject))
            {
                var go = new GameObject(n, true);
                go.m_activeSelf = true;
                EngineLoop.Unregister(go);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(systemTypeInstance) || systemTypeInstance.IsAbstract) return null;
            if (systemTypeInstance == typeof(TextAsset)) return null;
            var o = (Object)Activator.CreateInstance(systemTypeInstance, true);
            o.name = n;
            return o;
        }
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        /// <summary>
        /// Unloads nothing here, while Unity frees unreferenced assets.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public sealed class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        public string text => Encoding.UTF8.GetString(m_bytes);
        public override string ToString() => text;
    }

    public static class SleepTimeout { public const int SystemSetting = -2; }

    public static class Screen
    {
        /// <summary>
        /// Fixed and settable here; Unity's values are read-only and come from the window.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SystemInfo
    {
        public static int systemMemorySize => 4096;
        /// <summary>
        /// The host's machine name here, rather than Unity's device-derived identifier.
        /// </summary>
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_name;
        internal int m_index;
        public string name => m_name;
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene s_active = new Scene { m_name = "Main", m_index = 0 };
        public static Scene GetActiveScene() => s_active;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        /// What the scenes hold (not a Unity API): the host gives, by scene name, what builds its objects; loading the scene runs it.
        public static readonly Dictionary<string, Action> Contents = new Dictionary<string, Action>();
        /// The root objects the loaded scenes hold; a Single load destroys them, but those marked DontDestroyOnLoad.
        static readonly List<GameObject> s_sceneObjects = new List<GameObject>();
        internal static readonly HashSet<GameObject> s_dontDestroy = new HashSet<GameObject>();
        /// <summary>
        /// Unity finishes a LoadScene in the next frame, but here the old roots are destroyed and
        /// the new scene's builder runs before the call returns.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in s_sceneObjects)
                    if (!s_dontDestroy.Contains(go)) Object.Destroy(go);
                s_sceneObjects.Clear();
                s_dontDestroy.RemoveWhere(go => go == null);
            }
            s_active = new Scene { m_name = sceneName, m_index = -1 };
            Time.LevelLoaded();
            if (!Contents.TryGetValue(sceneName, out Action build)) return;
            var before = new HashSet<GameObject>(EngineLoop.AllGameObjects());
            build();
            foreach (GameObject go in EngineLoop.AllGameObjects())
                if (!before.Contains(go) && go.transform.parent == null) s_sceneObjects.Add(go);
        }
        /// <summary>
        /// Loads at once and then returns a new operation, unlike Unity, which loads over later
        /// frames.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) { LoadScene(sceneName); return new AsyncOperation(); }
    }
}
