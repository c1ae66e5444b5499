// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): shaders, materials, textures, meshes, renderers, cameras, lights, render settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, ETC_RGB4 = 34, ETC2_RGBA8 = 47 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, R8 = 16 }
    public enum SpriteMeshType { FullRect, Tight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    [Flags] public enum CameraType { Game = 1, SceneView = 2, Preview = 4, VR = 8, Reflection = 16 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }
    public enum LightmapsMode { NonDirectional = 0, CombinedDirectional = 1, SeparateDirectional = 2, Single = 0, Dual = 1, Directional = 2 }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Shader : Object
    {
        Shader(string n) { name = n; }
        static readonly Dictionary<string, Shader> s_found = new Dictionary<string, Shader>();
        /// Every shader name is known to the stand-in; the same name gives the same Shader.
        public static Shader Find(string name)
        {
            if (name == null) return null;
            if (!s_found.TryGetValue(name, out var s) || IsNull(s)) s_found[name] = s = new Shader(name);
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();
        int m_renderQueue = -1;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; m_renderQueue = source.m_renderQueue;
            foreach (var kv in source.m_props) m_props[kv.Key] = kv.Value;
            foreach (var k in source.m_keywords) m_keywords.Add(k);
        }
        internal Material() { }
        internal override Object CloneAsset() => new Material(this) { name = name + "(Clone)" };

        public Shader shader { get; set; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        T Get<T>(string n, T def) => m_props.TryGetValue(n, out var v) && v is T t ? t : def;
        public void SetColor(string n, Color c) => m_props[n] = c;
        public Color GetColor(string n) => Get(n, n == "_Color" ? Color.white : Color.clear);
        public void SetFloat(string n, float f) => m_props[n] = f;
        public float GetFloat(string n) => Get(n, 0f);
        public void SetVector(string n, Vector4 v) => m_props[n] = v;
        public Vector4 GetVector(string n) => Get(n, Vector4.zero);
        public void SetTexture(string n, Texture t) => m_props[n] = t;
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public void SetTextureOffset(string n, Vector2 v) => m_props[n + "_ST_offset"] = v;
        public void SetTextureScale(string n, Vector2 v) => m_props[n + "_ST_scale"] = v;
        public void EnableKeyword(string k) => m_keywords.Add(k);
        public void DisableKeyword(string k) => m_keywords.Remove(k);
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] m_pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
        {
            this.width = width; this.height = height; this.format = format;
            m_pixels = new Color[Math.Max(0, width * height)];
        }
        internal Texture2D() : this(2, 2) { }
        public TextureFormat format { get; private set; }
        /// <summary>
        /// A new 4×4 texture is built on each read, unlike Unity, which returns one shared built-in
        /// texture; changes to one result don't show in the next.
        /// </summary>
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels(Fill(16, Color.white)); return t; } }
        static Color[] Fill(int n, Color c) { var a = new Color[n]; for (int i = 0; i < n; i++) a[i] = c; return a; }

        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge, unlike Unity, where the
        /// texture's wrap mode decides between clamping and repeating; an empty texture gives
        /// clear.
        /// </summary>
        public Color GetPixel(int x, int y) => width == 0 || height == 0 ? Color.clear : m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = c; }
        public void SetPixels(Color[] colors) { if (colors != null) Array.Copy(colors, m_pixels, Math.Min(colors.Length, m_pixels.Length)); }
        public void Apply() { }
        /// <summary>
        /// Nothing is copied, unlike Unity, which reads from the active render target; the pixels
        /// keep their values.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }

        /// <summary>
        /// Always an empty array, unlike Unity, which returns the encoded image.
        /// </summary>
        public byte[] EncodeToPNG() => new byte[0];
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool isCreated { get; private set; }
        public static RenderTexture active { get; set; }
        public bool Create() { isCreated = true; return true; }
        public void Release() { isCreated = false; }
    }

    public sealed class Sprite : Object
    {
        Sprite() { }
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100;
        public Vector4 border { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            if (texture == null) return null;
            // Unity stores the pivot in pixels relative to the rect; the argument is normalised.
            return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, border = border, name = texture.name };
        }
    }

    public sealed class Mesh : Object
    {
        public Mesh() { }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        /// <summary>
        /// uv2 and colors32 are left as they were, unlike Unity, where Clear drops all vertex data.
        /// </summary>
        public void Clear() { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; triangles = new int[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = default; return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
    }

    public sealed class Font : Object
    {
        public Font() { }
        public Font(string name) { this.name = name; }
        public Material material { get; set; }
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];
        public void RequestCharactersInTexture(string characters, int size) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            // Monospace metrics: wide (CJK) characters take a full em, others half.
            int adv = ch > 0x2E80 ? size : (size + 1) / 2;
            info = new CharacterInfo { index = ch, size = size, style = style, advance = adv, glyphWidth = adv, glyphHeight = size, maxY = size * 4 / 5, minY = -size / 5, minX = 0, maxX = adv };
            // True for every character, with or without RequestCharactersInTexture, unlike Unity,
            // which gives false for a character not yet in the font texture.
            return true;
        }
    }

    public struct CharacterInfo
    {
        public int index, size;
        public FontStyle style;
        public int advance, glyphWidth, glyphHeight, minX, maxX, minY, maxY;
    }

    public class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        bool m_instanced;
        public bool enabled { get; set; } = true;
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1, 1, 0, 0);
        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial { get => m_materials.Length > 0 ? m_materials[0] : null; set => m_materials = new[] { value }; }
        /// Like Unity, reading material(s) gives this renderer its own copies once.
        public Material material
        {
            get { Instance(); return m_materials.Length > 0 ? m_materials[0] : null; }
            set { m_materials = new[] { value }; m_instanced = true; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])m_materials.Clone(); }
            set { m_materials = value == null ? new Material[0] : (Material[])value.Clone(); m_instanced = true; }
        }
        void Instance()
        {
            if (m_instanced) return;
            m_instanced = true;
            for (int i = 0; i < m_materials.Length; i++)
                if (m_materials[i] != null) m_materials[i] = new Material(m_materials[i]) { name = m_materials[i].name + " (Instance)" };
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Only the shared mesh's vertex array is taken, unposed and without normals or other data,
        /// and the baked mesh then shares that array, unlike Unity, which bakes the skinned pose;
        /// with no shared mesh the result is empty.
        /// </summary>
        public void BakeMesh(Mesh mesh) { mesh.vertices = sharedMesh?.vertices ?? new Vector3[0]; }
    }
    public class TrailRenderer : Renderer
    {
        public void Clear() { }
    }

    public sealed class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh mesh { get => m_mesh ?? (m_mesh = new Mesh()); set => m_mesh = value; }
    }

    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        public float aspect { get => m_aspect > 0 ? m_aspect : pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1; set => m_aspect = value; }
        float m_aspect;

        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>()) if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public static Camera[] allCameras => Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabled);

        // Half extents of the view at depth 1 (perspective) or of the whole view (orthographic).
        Vector2 HalfExtent(float depth)
        {
            float h = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * depth;
            return new Vector2(h * aspect, h);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            var e = HalfExtent(local.z);
            float x = e.x != 0 ? local.x / e.x : 0, y = e.y != 0 ? local.y / e.y : 0;
            return new Vector3((x + 1) * 0.5f, (y + 1) * 0.5f, local.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            var e = HalfExtent(v.z);
            var local = new Vector3((v.x * 2 - 1) * e.x, (v.y * 2 - 1) * e.y, v.z);
            return transform.position + transform.rotation * local;
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var v = WorldToViewportPoint(p);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(pixelWidth > 0 ? s.x / pixelWidth : 0, pixelHeight > 0 ? s.y / pixelHeight : 0, s.z);
        public Ray ViewportPointToRay(Vector3 v)
        {
            var near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
            var far = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1));
            return new Ray(near, far - near);
        }
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
        /// <summary>
        /// Draws nothing, unlike Unity, which renders the camera into its target texture or the
        /// screen.
        /// </summary>
        public void Render() { }
    }

    public sealed class FlareLayer : Behaviour { }
    public sealed class Skybox : Behaviour { public Material material { get; set; } }
    public sealed class AudioListener : Behaviour
    {
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300;
        public static Rendering.AmbientMode ambientMode { get; set; }
        public static Color ambientLight { get; set; } = Color.gray;
        public static Color ambientSkyColor { get; set; } = Color.gray;
        public static Color ambientEquatorColor { get; set; } = Color.gray;
        public static Color ambientGroundColor { get; set; } = Color.gray;
        public static float ambientIntensity { get; set; } = 1;
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapColor { get; set; }
        [Obsolete] public Texture2D lightmapFar { get => lightmapColor; set => lightmapColor = value; }
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
        public static LightmapsMode lightmapsMode { get; set; }
    }

    public struct SortingLayer
    {
        static readonly string[] s_names = { "Default" };
        public int id => 0;
        public string name => "Default";
        public int value => 0;
        public static SortingLayer[] layers => new[] { new SortingLayer() };
        public static int NameToID(string name) => Array.IndexOf(s_names, name) == 0 ? 0 : -1;
        public static string IDToName(int id) => id == 0 ? "Default" : "<unknown layer>";
        public static bool IsValid(int id) => id == 0;
        public static int GetLayerValueFromID(int id) => 0;
        public static int GetLayerValueFromName(string name) => 0;
    }

    public struct BoundingSphere
    {
    }

    public struct CullingGroupEvent
    {
    }

    /// Keeps the spheres and settings it is given; with nothing drawn, every sphere counts as visible at distance band 0.
    public sealed class CullingGroup : IDisposable
    {
        public delegate void StateChanged(CullingGroupEvent sphere);
        BoundingSphere[] m_spheres = new BoundingSphere[0];
        int m_count;
        float[] m_distances = new float[0];
        public CullingGroup() { }
        public bool enabled { get; set; } = true;
        public Camera targetCamera { get; set; }
        /// <summary>
        /// Never invoked by this stub, unlike Unity, which calls it when a sphere's visibility or
        /// distance band changes.
        /// </summary>
        public StateChanged onStateChanged { get; set; }
        public void Dispose() { m_spheres = new BoundingSphere[0]; m_count = 0; onStateChanged = null; }
        public void SetBoundingSpheres(BoundingSphere[] array) { m_spheres = array ?? new BoundingSphere[0]; m_count = m_spheres.Length; }
        public void SetBoundingSphereCount(int count) => m_count = Math.Max(0, Math.Min(count, m_spheres.Length));
        public void EraseSwapBack(int index)
        {
            if (index < 0 || index >= m_count) return;
            m_spheres[index] = m_spheres[m_count - 1];
            m_count--;
        }
        public void SetBoundingDistances(float[] distances) => m_distances = distances ?? new float[0];
        public void SetDistanceReferencePoint(Vector3 point) { }
        public void SetDistanceReferencePoint(Transform transform) { }
        public bool IsVisible(int index) => enabled && index >= 0 && index < m_count;
        public int GetDistance(int index) => 0;
        public int QueryIndices(int distanceIndex, int[] result, int firstIndex) => QueryIndices(true, distanceIndex, result, firstIndex, false);
        public int QueryIndices(bool visible, int distanceIndex, int[] result, int firstIndex) => QueryIndices(visible, distanceIndex, result, firstIndex, true);
        int QueryIndices(bool visible, int distanceIndex, int[] result, int firstIndex, bool checkVisible)
        {
            int n = 0;
            for (int i = Math.Max(0, firstIndex); i < m_count && n < result.Length; i++)
                if ((!checkVisible || IsVisible(i) == visible) && GetDistance(i) == distanceIndex) result[n++] = i;
            return n;
        }
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        float m_alpha = 1;
        public bool cull { get; set; }
        public void SetAlpha(float a) => m_alpha = a;
        /// <summary>
        /// The mesh is ignored, unlike Unity, which draws it.
        /// </summary>
        public void SetMesh(Mesh mesh) { }
    }

    public sealed class Avatar : Object
    {
    }

    public struct HumanPose
    {
        public Vector3 bodyPosition;
        public Quaternion bodyRotation;
        public float[] muscles;
    }

    /// Keeps the last pose it was given.
    public sealed class HumanPoseHandler : IDisposable
    {
        HumanPose m_pose = new HumanPose { bodyRotation = Quaternion.identity, muscles = new float[95] };
        public HumanPoseHandler(Avatar avatar, Transform root) { }
        public void GetHumanPose(ref HumanPose humanPose)
        {
            humanPose.bodyPosition = m_pose.bodyPosition;
            humanPose.bodyRotation = m_pose.bodyRotation;
            humanPose.muscles = (float[])m_pose.muscles.Clone();
        }
        /// <summary>
        /// The skeleton under the root is not moved, and GetHumanPose does not read it, unlike
        /// Unity, where poses are applied to and read from the transforms; a null muscle array is
        /// stored as 95 zeros.
        /// </summary>
        public void SetHumanPose(ref HumanPose humanPose)
        {
            m_pose.bodyPosition = humanPose.bodyPosition;
            m_pose.bodyRotation = humanPose.bodyRotation;
            m_pose.muscles = humanPose.muscles == null ? new float[95] : (float[])humanPose.muscles.Clone();
        }
        public void Dispose() { }
    }

    public sealed class AssetBundle : Object
    {
        readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();
        AssetBundle() { }
        /// <summary>
        /// Only checks that the file exists; the bundle it returns holds no assets, so LoadAsset
        /// gives null and LoadAllAssets an empty array, unlike Unity, which reads the bundle's
        /// contents.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) => System.IO.File.Exists(path) ? new AssetBundle { name = System.IO.Path.GetFileName(path) } : null;
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public Object LoadAsset(string name, Type type) => m_assets.TryGetValue(name, out var o) && type.IsInstanceOfType(o) ? o : null;
        public Object[] LoadAllAssets() => new List<Object>(m_assets.Values).ToArray();
    }
}

namespace UnityEngine.Rendering
{
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
}
