/*
 * Renders 3D unit models into RenderTextures for UI. Each key owns a Stage: a root placed far from
 * the scene with an orthographic camera that sees only the UI layer and draws onto a transparent
 * texture. Models load asynchronously, either as a single unit file through UnitLoader or built
 * from avatar parts by an AvatarSuit. A per-stage Version number discards loads that finish after
 * the stage has changed model or been released. Update spins or drags every loaded model each
 * frame, and ReleaseTexture or Reset frees the texture and destroys the stage objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XmdsCommon.Plugin;

/// <summary>
/// Shows 3D models in UI: every key owns a stage far off the scene with a model (loaded from
/// /res/unit/ by name, or built from avatar parts) and a camera that renders it into a
/// RenderTexture for a RawImage. Stages sit 100 units apart along x from targetPosition.
/// </summary>
public class IconGenerator : MonoBehaviour
{
    public delegate void OnLoadCallBack(string key);
    /// <summary>
    /// Used only by UpdateAvatar, which hands it the attached part object and the stage key once
    /// that part has loaded.
    /// </summary>
    public delegate void InitEventHandler(GameObject go, string key);

    public static IconGenerator instance;

    /// <summary>
    /// The texture size, depth, anti-aliasing and orthographicSize are read only when a stage is
    /// made, so changing them affects later stages only.
    /// </summary>
    public int targetTextureWidth = 512;
    public int targetTextureHeight = 512;
    public int targetTextureDepth = 24;
    public int targetTextureAntiAliasing = 1;
    /// <summary>
    /// Far below the scene so the world cameras don't see the stages, and the stage cameras,
    /// limited to the UI layer, don't see the world.
    /// </summary>
    public Vector3 targetPosition = new Vector3(0f, -1000f, 0f);
    public float orthographicSize = 1f;
    /// <summary>
    /// rotateSpeed is degrees per second of auto-rotation; swipeSpeed is degrees per pixel of
    /// horizontal mouse drag.
    /// </summary>
    public float rotateSpeed = 30f;
    public float swipeSpeed = 0.5f;
    /// <summary>
    /// Stages made so far; also numbers the keys made for callers that give none.
    /// </summary>
    public int count = 0;

    private const string ICON_LAYER = "UI";
    /// <summary>
    /// The tint SetGray puts on a RawImage; it multiplies the texture's RGB by 0.35 and keeps alpha
    /// at 1.
    /// </summary>
    private static readonly Color GRAY = new Color(0.35f, 0.35f, 0.35f, 1f);

    /// <summary>
    /// Everything one key owns. The desired pose lives here rather than on the model, so a model
    /// that loads later, or a replacement, takes the same position, scale and rotation through
    /// Place.
    /// </summary>
    private class Stage
    {
        public string Key;
        public GameObject Root;
        public Camera Cam;
        public RenderTexture Texture;
        public GameObject Model;
        public AvatarSuit Suit;
        public string ModelName;
        public OnLoadCallBack LoadOK;
        public Vector3 ModelPos = Vector3.zero;
        public Vector3 ModelScale = Vector3.one;
        public Vector3 ModelRotation = Vector3.zero;
        public bool CanSwipe;
        public bool AutoRotate;
        public bool Gray;
        /// <summary>
        /// Raised by every model change and by release; a load callback that carries an older
        /// number drops its result.
        /// </summary>
        public int Version;
    }

    private readonly Dictionary<string, Stage> mStages = new Dictionary<string, Stage>();
    private Vector3 mLastMouse;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        Reset();
        if (instance == this)
        {
            instance = null;
        }
    }

    void Update()
    {
        // mLastMouse is updated every frame, even without dragging, so the first dragged frame
        // measures only that frame's movement and the model doesn't jump. A drag anywhere on
        // screen turns every stage that allows swiping.
        bool dragging = Input.GetMouseButton(0);
        float dx = dragging ? Input.mousePosition.x - mLastMouse.x : 0f;
        mLastMouse = Input.mousePosition;
        foreach (Stage s in mStages.Values)
        {
            if (s.Model == null)
            {
                continue;
            }
            if (s.AutoRotate)
            {
                // At the default 30 and a 0.5 s frame, the model turns 15 degrees.
                s.ModelRotation.y += rotateSpeed * Time.deltaTime;
            }
            if (s.CanSwipe && dx != 0f)
            {
                // Dragging 20 pixels right at swipeSpeed 0.5 turns the model 10 degrees the other
                // way (y decreases).
                s.ModelRotation.y -= dx * swipeSpeed;
            }
            s.Model.transform.localEulerAngles = s.ModelRotation;
        }
    }

    /// <summary>
    /// Releases every stage.
    /// </summary>
    public void Reset()
    {
        // Keys are copied first, because ReleaseTexture removes entries and the dictionary can't
        // change while it is being enumerated.
        foreach (string key in new List<string>(mStages.Keys))
        {
            ReleaseTexture(key);
        }
    }

    /// <summary>
    /// A stage made for key shows the unit that key names; one already made stays as it is.
    /// </summary>
    public string GetTexture(out RenderTexture texture, string key, bool canSwipe = false)
    {
        // For a new key, the key doubles as the model name; for an existing key, a null model name
        // leaves its model alone.
        return GetTexture(out texture, key, mStages.ContainsKey(key ?? string.Empty) ? null : key, null, canSwipe, false);
    }

    public string GetTexture(out RenderTexture texture, string key, List<XmdsAvatarInfo> avatars, bool canSwipe)
    {
        return GetTexture(out texture, key, null, avatars, canSwipe, false);
    }

    public string GetTexture(out RenderTexture texture, string key, string modelName, bool canSwipe)
    {
        return GetTexture(out texture, key, modelName, null, canSwipe, false);
    }

    /// <summary>
    /// The texture of key's stage, made when missing; the given model or avatar replaces the one
    /// shown. Returns the key, a new one when none was given.
    /// </summary>
    public string GetTexture(out RenderTexture texture, string key, string modelName, List<XmdsAvatarInfo> avatars, bool canSwipe = false, bool autoRotate = false)
    {
        Stage s;
        // An empty key always makes a new stage under a generated key; a known key reuses its
        // stage and texture.
        if (string.IsNullOrEmpty(key) || !mStages.TryGetValue(key, out s))
        {
            key = GenerateTexture(out texture, key, modelName, avatars);
            s = mStages[key];
        }
        else
        {
            texture = s.Texture;
            if (avatars != null)
            {
                ChangeAvatar(key, avatars);
            }
            else if (!string.IsNullOrEmpty(modelName) && modelName != s.ModelName)
            {
                ChangeAvatar(key, modelName);
            }
        }
        // These flags are set on every call, so they override what SetRotate set earlier.
        s.CanSwipe = canSwipe;
        s.AutoRotate = autoRotate;
        return key;
    }

    /// <summary>
    /// A new stage for key (an old one of that key is released first) showing modelName or the
    /// avatar.
    /// </summary>
    public string GenerateTexture(out RenderTexture texture, string key, string modelName, List<XmdsAvatarInfo> avatars)
    {
        if (string.IsNullOrEmpty(key))
        {
            // With count at 3, the key becomes IconGenerator_3 and the stage sits 300 units along
            // x from targetPosition; count is never lowered, so later stages keep moving outward.
            key = "IconGenerator_" + count;
        }
        ReleaseTexture(key);

        Stage s = new Stage();
        s.Key = key;
        s.Root = new GameObject("IconStage_" + key);
        s.Root.transform.parent = transform;
        s.Root.transform.position = targetPosition + new Vector3(100f * count, 0f, 0f);
        count++;

        GameObject camGo = new GameObject("IconCamera");
        camGo.transform.parent = s.Root.transform;
        camGo.transform.localPosition = new Vector3(0f, 1f, -5f);
        s.Cam = camGo.AddComponent<Camera>();
        s.Cam.orthographic = true;
        s.Cam.orthographicSize = orthographicSize;
        s.Cam.clearFlags = CameraClearFlags.SolidColor;
        // Clearing to fully transparent black lets the RawImage show only the model over the UI
        // behind it.
        s.Cam.backgroundColor = new Color(0f, 0f, 0f, 0f);
        s.Cam.cullingMask = 1 << LayerMask.NameToLayer(ICON_LAYER);
        s.Texture = new RenderTexture(targetTextureWidth, targetTextureHeight, targetTextureDepth);
        s.Texture.antiAliasing = targetTextureAntiAliasing;
        s.Texture.Create();
        // The texture is created before the camera targets it, and is handed back to the caller as
        // the same object that GetTexture later returns for this key.
        s.Cam.targetTexture = s.Texture;
        mStages[key] = s;

        if (avatars != null)
        {
            ChangeAvatar(key, avatars);
        }
        else if (!string.IsNullOrEmpty(modelName))
        {
            ChangeAvatar(key, modelName);
        }
        texture = s.Texture;
        return key;
    }

    /// <summary>
    /// Camera height and distance from the model, and the camera's orthographic size.
    /// </summary>
    public void SetCameraParam(string key, float height, float distance, float size)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.Cam.transform.localPosition = new Vector3(0f, height, -distance);
            s.Cam.orthographicSize = size;
        }
    }

    public void SetModelPos(string key, Vector3 pos)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.ModelPos = pos;
            Place(s);
        }
    }

    public void SetModelScale(string key, Vector3 scale)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.ModelScale = scale;
            Place(s);
        }
    }

    public void SetRotate(string key, Vector3 rotation)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.ModelRotation = rotation;
            Place(s);
        }
    }

    public void SetRotate(string key, float angle)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.ModelRotation = new Vector3(0f, angle, 0f);
            Place(s);
        }
    }

    public void SetRotate(string key, bool canSwipe, bool autoRotate)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.CanSwipe = canSwipe;
            s.AutoRotate = autoRotate;
        }
    }

    /// <summary>
    /// cb gets the key each time a model of this stage has loaded.
    /// </summary>
    public void SetLoadOKCallback(string key, OnLoadCallBack cb)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.LoadOK = cb;
            if (s.Model != null && cb != null)
            {
                cb(key);
            }
        }
    }

    /// <summary>
    /// Shows the unit modelName ("/res/unit/&lt;name&gt;.assetbundles" unless it is a path).
    /// </summary>
    public void ChangeAvatar(string key, string modelName)
    {
        Stage s;
        if (!mStages.TryGetValue(key, out s) || string.IsNullOrEmpty(modelName))
        {
            return;
        }
        // The old model goes at once, so the stage shows nothing until the new load finishes or if
        // it fails.
        DropModel(s);
        s.ModelName = modelName;
        int version = ++s.Version;
        // A name without a slash, such as hero, becomes /res/unit/hero.assetbundles; a name
        // containing a slash is used as the path.
        string file = modelName.Contains("/") ? modelName : "/res/unit/" + modelName + ".assetbundles";
        new UnitLoader(file, GameUtil.ConvertAssetName(file, false), (GameObject o, object ud, bool ok) =>
        {
            OnModelLoaded(s, version, ok ? o : null);
        }, null, false);
    }

    public void ChangeAvatar(string key, List<XmdsAvatarInfo> avatars)
    {
        Stage s;
        if (!mStages.TryGetValue(key, out s) || avatars == null)
        {
            return;
        }
        // An existing suit is kept and fed the new parts; a plain model is dropped first, since it
        // isn't a suit's.
        if (s.Suit == null)
        {
            DropModel(s);
            s.Suit = new AvatarSuit(null, null, false);
        }
        // Cleared so a later GetTexture with any model name counts as a change and loads that
        // unit.
        s.ModelName = null;
        int version = ++s.Version;
        s.Suit.OnLoadOK = (GameObject o, object ud, bool ok) =>
        {
            OnModelLoaded(s, version, ok ? o : null);
        };
        s.Suit.SetAvatarData(avatars);
        s.Suit.Load();
    }

    private void OnModelLoaded(Stage s, int version, GameObject o)
    {
        if (o == null)
        {
            return;
        }
        // Stale when a newer load has started or the key has been released or given a new stage
        // since this load began.
        if (version != s.Version || !mStages.ContainsKey(s.Key) || mStages[s.Key] != s)
        {
            // Objects from a suit are left to the suit; only a plain unit object is destroyed
            // here.
            if (s.Suit == null)
            {
                AssetBundleLoader.DestroyGameObject(o, true);
            }
            return;
        }
        // A suit can report again with a different object; only a plain previous model is
        // destroyed when replaced.
        if (s.Model != null && s.Model != o && s.Suit == null)
        {
            AssetBundleLoader.DestroyGameObject(s.Model, true);
        }
        s.Model = o;
        o.transform.parent = s.Root.transform;
        Place(s);
        SetLayerRecursively(o);
        // Layer and gray are reapplied to each newly loaded model, so SetUnitGray called before
        // the load still takes effect.
        ApplyGray(s);
        if (s.LoadOK != null)
        {
            s.LoadOK(s.Key);
        }
    }

    private void Place(Stage s)
    {
        if (s.Model == null)
        {
            return;
        }
        s.Model.transform.localPosition = s.ModelPos;
        s.Model.transform.localScale = s.ModelScale;
        s.Model.transform.localEulerAngles = s.ModelRotation;
    }

    private void DropModel(Stage s)
    {
        // A suit owns what it built, so it is disposed rather than having its model destroyed;
        // either way Model ends up null.
        if (s.Suit != null)
        {
            s.Suit.Dispose();
            s.Suit = null;
        }
        else if (s.Model != null)
        {
            AssetBundleLoader.DestroyGameObject(s.Model, true);
        }
        s.Model = null;
    }

    /// <summary>
    /// Puts target and everything under it on the layer the stage cameras see.
    /// </summary>
    public void SetLayerRecursively(GameObject target)
    {
        if (target == null)
        {
            return;
        }
        int layer = LayerMask.NameToLayer(ICON_LAYER);
        // Includes target itself and inactive children.
        foreach (Transform t in target.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = layer;
        }
    }

    public bool ReleaseTexture(string key)
    {
        Stage s;
        if (key == null || !mStages.TryGetValue(key, out s))
        {
            return false;
        }
        // Removed and Version bumped before anything is freed, so pending loads see the stage as
        // stale and destroy their objects. The texture is detached from the camera before it is
        // released.
        mStages.Remove(key);
        s.Version++;
        DropModel(s);
        s.Cam.targetTexture = null;
        s.Texture.Release();
        Destroy(s.Root);
        return true;
    }

    /// <summary>
    /// Sets one avatar part: the unit fileName is loaded and hung under the model's node named
    /// slot (the model itself when there is none); handler gets it and the key.
    /// </summary>
    public void UpdateAvatar(string key, string slot, string fileName, InitEventHandler handler)
    {
        Stage s;
        if (!mStages.TryGetValue(key, out s) || string.IsNullOrEmpty(fileName))
        {
            return;
        }
        // Captured without raising Version, so parts don't cancel each other, but a later model
        // change or release makes this one stale.
        int version = s.Version;
        string file = fileName.Contains("/") ? fileName : "/res/unit/" + fileName + ".assetbundles";
        new UnitLoader(file, GameUtil.ConvertAssetName(file, false), (GameObject o, object ud, bool ok) =>
        {
            if (!ok)
            {
                return;
            }
            // A part arriving after the stage changed, or while there is no model, has nothing to
            // hang on and is destroyed.
            if (version != s.Version || s.Model == null)
            {
                AssetBundleLoader.DestroyGameObject(o, true);
                return;
            }
            Transform parent = s.Model.transform;
            // Depth-first from the model root, taking the first node named slot; when none
            // matches, the part goes under the model root.
            foreach (Transform t in s.Model.GetComponentsInChildren<Transform>(true))
            {
                if (t.name == slot)
                {
                    parent = t;
                    break;
                }
            }
            // Position and rotation are zeroed relative to the slot; scale is left as loaded.
            o.transform.parent = parent;
            o.transform.localPosition = Vector3.zero;
            o.transform.localRotation = Quaternion.identity;
            SetLayerRecursively(o);
            if (handler != null)
            {
                handler(o, key);
            }
        }, null, false);
    }

    private Animation ModelAnimation(string key)
    {
        GameObject go = GetGameObject(key);
        // The first Animation on the model or its children; null when the key has no loaded model.
        return go == null ? null : go.GetComponentInChildren<Animation>();
    }

    public bool IsAnimationPlaying(string key, string animationName)
    {
        Animation anim = ModelAnimation(key);
        return anim != null && anim.IsPlaying(animationName);
    }

    /// <summary>
    /// Plays the clip the model's AnimationAction names for action.
    /// </summary>
    public void PlayAnimation(string key, AnimationAction.Action action)
    {
        GameObject go = GetGameObject(key);
        if (go == null)
        {
            return;
        }
        AnimationAction aa = go.GetComponentInChildren<AnimationAction>();
        Animation anim = go.GetComponentInChildren<Animation>();
        // AnimationAction maps the action to a clip name; nothing plays without either component
        // or with an empty name.
        string name = aa != null ? aa.GetAnime(action) : null;
        if (anim != null && !string.IsNullOrEmpty(name))
        {
            anim.Play(name);
        }
    }

    public bool GotoLastFrame(string key, string animationName)
    {
        Animation anim = ModelAnimation(key);
        if (anim == null || anim[animationName] == null)
        {
            return false;
        }
        anim.Play(animationName);
        // Playing and then setting time to the clip length and sampling poses the model on the
        // last frame at once, e.g. for a finished open animation.
        anim[animationName].time = anim[animationName].length;
        anim.Sample();
        return true;
    }

    /// <summary>
    /// Plays animationName through the model's UnitAnimationActionLayer: speed, cross-fade
    /// seconds, start time and play seconds (0: the clip's length); cb runs when it ends.
    /// </summary>
    public bool PlayUnitAnimation(string key, string animationName, WrapMode mode, float speed, float fadeLength, float startTime, UnitAnimationActionLayer.AnimationInfo.AnimationCallBack cb, float duration)
    {
        GameObject go = GetGameObject(key);
        if (go == null)
        {
            return false;
        }
        // Added to the model root on first use and reused afterwards; false comes back when there
        // is no model or from the layer itself.
        UnitAnimationActionLayer layer = go.GetComponent<UnitAnimationActionLayer>();
        if (layer == null)
        {
            layer = go.AddComponent<UnitAnimationActionLayer>();
        }
        UnitAnimationActionLayer.AnimationInfo info = new UnitAnimationActionLayer.AnimationInfo();
        info.Name = animationName;
        info.Mode = mode;
        info.Speed = speed;
        info.FadeLength = fadeLength;
        info.StartTime = startTime;
        info.CallBack = cb;
        info.Duration = duration;
        return layer.Play(info);
    }

    public void SetUnitGray(string key, bool gray)
    {
        Stage s;
        if (mStages.TryGetValue(key, out s))
        {
            s.Gray = gray;
            ApplyGray(s);
        }
    }

    private static void ApplyGray(Stage s)
    {
        if (s.Model == null)
        {
            return;
        }
        foreach (Renderer r in s.Model.GetComponentsInChildren<Renderer>(true))
        {
            // Reading Renderer.material gives each renderer its own material instance, so the
            // keyword touches only this model.
            Material m = r.material;
            if (m == null)
            {
                continue;
            }
            if (s.Gray)
            {
                m.EnableKeyword("GRAY_ON");
            }
            else
            {
                m.DisableKeyword("GRAY_ON");
            }
        }
    }

    public GameObject GetGameObject(string key)
    {
        Stage s;
        return key != null && mStages.TryGetValue(key, out s) ? s.Model : null;
    }

    public void SetGray(RawImage image, bool gray)
    {
        if (image != null)
        {
            // Tints the image, not the model; it works on any RawImage, whether or not it shows a
            // stage.
            image.color = gray ? GRAY : Color.white;
        }
    }
}
