// Stand-in for the CommonUnity3D XMUnity asset bundle loader. A bundle is a file under the root path the code sets (url appended to it).
// A blank (or binary) file holds whatever asset is asked of it; a text file holds only the asset names listed one a line.
// Assets are plain placeholders (a GameObject, an AudioClip, a Texture2D ...); asynchronous loads finish on the manager's next Update.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CommonUnity3D.XMUnity.LoadUtil
{
    public delegate void LoadAssetCallBack(string name, Object o, object userdata, bool isLoadOK);
    public delegate void GetAssetBundleCallBack(XMUnityAssetBundle bundle);

    public class XMUnityAssetBundleLoader
    {
        public enum XMUnityLoadType { EFromMPQ, EFromAssetsLoad }
        public static XMUnityLoadType LoadType { get; private set; } = XMUnityLoadType.EFromAssetsLoad;
        public static void SetLoadType(XMUnityLoadType type) => LoadType = type;
    }

    public static class XMUnityABLoadAdapter
    {
        public static string RootPath { get; private set; } = "";
        public static void SetLoadRootPath(string path) => RootPath = path ?? "";

        /// The file a url names: the root (less a file:// prefix, relative roots under Application.dataPath) joined with the url.
        public static string GetFullPath(string url)
        {
            string root = RootPath.StartsWith("file://", StringComparison.Ordinal) ? RootPath.Substring(7) : RootPath;
            if (root.Length > 0 && !Path.IsPathRooted(root)) root = Application.dataPath + "/" + root.TrimStart('/');
            if (root.Length > 0 && !Directory.Exists(root) && Directory.Exists(Application.dataPath + root)) root = Application.dataPath + root;
            return root.TrimEnd('/') + "/" + url.TrimStart('/');
        }
    }

    public class XMUnityAssetBundle
    {
        static GameObject s_holder;
        readonly HashSet<string> m_names;
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();
        public string Name { get; }
        public string FilePath { get; }
        public int Version { get; } = 1;
        public int RefCount { get; internal set; }
        public bool Unloaded { get; private set; }

        internal XMUnityAssetBundle(string name, string path)
        {
            Name = name; FilePath = path;
            var lines = new List<string>();
            byte[] bytes = File.ReadAllBytes(path);
            if (Array.IndexOf(bytes, (byte)0) < 0)
                foreach (var l in System.Text.Encoding.UTF8.GetString(bytes).Split('\n')) if (l.Trim().Length > 0) lines.Add(l.Trim());
            if (lines.Count > 0) m_names = new HashSet<string>(lines, StringComparer.OrdinalIgnoreCase);
        }

        public bool Contains(string name) => !Unloaded && (m_names == null || m_names.Contains(name));

        public Object LoadAsset(string name, Type type = null)
        {
            if (!Contains(name)) return null;
            string key = name + "|" + (type == null ? "" : type.Name);
            if (m_assets.TryGetValue(key, out var o) && o != null) return o;
            o = Make(name, type, FilePath);
            m_assets[key] = o;
            return o;
        }

        static Object Make(string name, Type type, string path)
        {
            string shortName = Path.GetFileNameWithoutExtension(name);
            if (type == typeof(AudioClip))
                return AudioClip.Create(shortName, Math.Max(1, (int)new FileInfo(path).Length / 2), 1, 22050, false);
            if (type == typeof(Texture2D) || type == typeof(Texture))
                return new Texture2D(2, 2) { name = shortName };
            if (type == typeof(TextAsset))
                return new TextAsset(File.ReadAllText(path)) { name = shortName };
            if (s_holder == null)
            {
                s_holder = new GameObject("XMUnityAssetBundle.Assets");
                s_holder.SetActive(false);
            }
            var go = new GameObject(shortName);
            go.transform.parent = s_holder.transform;
            return go;
        }

        /// Finds name in this bundle and calls cb with it: at once, or on the manager's next Update when async.
        public void GetAsset(string name, bool async, LoadAssetCallBack cb, object userdata, Type type = null)
        {
            void Done()
            {
                Object o = LoadAsset(name, type);
                cb?.Invoke(name, o, userdata, o != null);
            }
            if (async && XMUnityAssetBundleManager.GetInstance() != null) XMUnityAssetBundleManager.GetInstance().Later(Done);
            else Done();
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
                foreach (var o in m_assets.Values) if (o is GameObject go) Object.Destroy(go);
            m_assets.Clear();
            Unloaded = true;
        }
    }

    public class XMUnityAssetBundleManager : MonoBehaviour
    {
        static XMUnityAssetBundleManager s_instance;
        readonly Dictionary<string, XMUnityAssetBundle> m_bundles = new Dictionary<string, XMUnityAssetBundle>(StringComparer.OrdinalIgnoreCase);
        List<Action> m_pending = new List<Action>();

        public static XMUnityAssetBundleManager GetInstance() => s_instance;

        /// Whether the bundle of url is open now.
        public bool IsLoaded(string url) => m_bundles.ContainsKey(url);

        void Awake() => s_instance = this;
        void OnDestroy() { if (s_instance == this) s_instance = null; }
        void Update()
        {
            if (m_pending.Count == 0) return;
            var now = m_pending;
            m_pending = new List<Action>();
            foreach (var a in now) a();
        }
        internal void Later(Action a) => m_pending.Add(a);

        XMUnityAssetBundle Open(string url)
        {
            if (string.IsNullOrEmpty(url)) return null;
            if (m_bundles.TryGetValue(url, out var b)) return b;
            string path = XMUnityABLoadAdapter.GetFullPath(url);
            if (!File.Exists(path)) return null;
            b = new XMUnityAssetBundle(url, path);
            m_bundles[url] = b;
            return b;
        }

        public void GetAssetBundle(string url, GetAssetBundleCallBack cb, bool async = true)
        {
            if (async) Later(() => cb(Open(url)));
            else cb(Open(url));
        }

        /// The engine's bundle for url, or null when the file is missing (it holds no assets in the stand-in).
        public AssetBundle GetAssetBundle(string url) => Open(url) == null ? null : AssetBundle.LoadFromFile(XMUnityABLoadAdapter.GetFullPath(url));

        public void LoadAsset(string url, bool loadABAsync, bool loadAssetAsync, LoadAssetCallBack cb, object userdata = null, Type type = null)
            => LoadAsset(url, Path.GetFileNameWithoutExtension(url), loadABAsync, loadAssetAsync, cb, userdata, type);

        public void LoadAsset(string url, string assetName, bool loadABAsync, bool loadAssetAsync, LoadAssetCallBack cb, object userdata = null, Type type = null)
        {
            GetAssetBundle(url, b =>
            {
                if (b == null) cb?.Invoke(assetName, null, userdata, false);
                else b.GetAsset(assetName, loadAssetAsync, cb, userdata, type);
            }, loadABAsync);
        }

        /// Opens a dependency bundle; cb gets the bundle's name and whether it opened.
        public void LoadDep(string url, bool loadABAsync, bool loadAssetAsync, LoadAssetCallBack cb, object userdata, string owner)
        {
            GetAssetBundle(url, b => cb?.Invoke(url, null, userdata, b != null), loadABAsync);
        }

        /// Dependencies of a bundle: the lines of "<bundle>.deps" beside it, if there is one.
        public List<string> GetDepList(string url)
        {
            var list = new List<string>();
            if (string.IsNullOrEmpty(url)) return list;
            string deps = XMUnityABLoadAdapter.GetFullPath(url) + ".deps";
            if (File.Exists(deps))
                foreach (var l in File.ReadAllLines(deps)) if (l.Trim().Length > 0) list.Add(l.Trim());
            return list;
        }

        /// Keeps the bundle open for one more instance made from it.
        public void AddRef(string url)
        {
            if (url != null && m_bundles.TryGetValue(url, out var b)) b.RefCount++;
        }
        /// One instance fewer; the bundle is unloaded with the last.
        public void Release(string url)
        {
            if (url == null || !m_bundles.TryGetValue(url, out var b)) return;
            if (--b.RefCount <= 0) UnloadAssetBundleImmediate(url, false, false);
        }

        public void UnloadAssetBundleImmediate(string url, bool unloadAllLoadedObjects, bool force)
        {
            if (url == null || !m_bundles.TryGetValue(url, out var b)) return;
            if (b.RefCount > 0 && !force) return;
            m_bundles.Remove(url);
            b.Unload(unloadAllLoadedObjects);
        }

        public void UnloadUnusedAssets()
        {
            foreach (var url in new List<string>(m_bundles.Keys))
                if (m_bundles[url].RefCount <= 0) UnloadAssetBundleImmediate(url, false, false);
        }
    }

    /// Loads a scene bundle and instantiates its scene object.
    public class SceneLoader
    {
        public SceneLoader(string url, LoadAssetCallBack cb, bool async = true)
        {
            var mgr = XMUnityAssetBundleManager.GetInstance();
            if (mgr == null) { cb?.Invoke(url, null, null, false); return; }
            mgr.LoadAsset(url, async, async, (name, o, ud, ok) =>
            {
                Object scene = ok ? Object.Instantiate(o) : null;
                if (scene != null) scene.name = name;
                cb?.Invoke(name, scene, ud, ok);
            }, null, null);
        }
    }
}
