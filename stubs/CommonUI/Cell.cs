// Stands in for the maker's CommonUI library: CPJ sprite/atlas resources (CommonUI.Cell), the Unity image and driver (CommonUI_Unity3D.Impl; the driver reads two-finger pinches from Input each frame), texture loaders (CommonUI.Loader).
using System;
using System.Collections.Generic;
using CommonUI.Gemo;
using UnityEngine;

namespace CommonUI.Cell
{
    /// <summary>A named atlas: tiles looked up by key or index, each a region of one image. A CPJ tile is numbered: a numeric key is its index.</summary>
    public class CPJAtlas
    {
        public string Name;
        public CommonUI_Unity3D.Impl.UnityImage Image;
        readonly List<string> mKeys = new List<string>();
        readonly List<Rectangle2D> mRegions = new List<Rectangle2D>();

        public CPJAtlas(string name, CommonUI_Unity3D.Impl.UnityImage image) { Name = name; Image = image; }

        public int Count => mKeys.Count;
        public void AddTile(string key, Rectangle2D region)
        {
            int index = int.TryParse(key, out int number) && number >= 0 ? number : Count;
            while (Count <= index) { mKeys.Add(null); mRegions.Add(null); }
            mKeys[index] = key;
            mRegions[index] = region;
        }
        public int GetIndexByKey(string key) => mKeys.IndexOf(key);
        public CommonUI.Display.Image GetTile(int index) => GetAtlasRegion(index) != null ? Image : null;
        public Rectangle2D GetAtlasRegion(int index) => index >= 0 && index < Count ? mRegions[index] : null;
        public Rectangle2D GetClipRect(int index) => GetAtlasRegion(index);
        public float getWidth(int index) => GetAtlasRegion(index)?.width ?? 0;
    }

    /// <summary>A CPJ file: its atlases and sprites by name.</summary>
    public class CPJResource
    {
        public string Name;
        public readonly Dictionary<string, CPJAtlas> Atlases = new Dictionary<string, CPJAtlas>();
        public readonly Dictionary<string, Game.CSpriteMeta> Sprites = new Dictionary<string, Game.CSpriteMeta>();
        public CPJResource(string name) { Name = name; }
        public CPJAtlas GetAtlas(string name) => Atlases.TryGetValue(name, out var a) ? a : null;
        public Game.CSpriteMeta GetSpriteMeta(string name) => Sprites.TryGetValue(name, out var s) ? s : null;
    }
}

namespace CommonUI.Cell.Game
{
    public delegate void CSpriteEventHandler(CSpriteController sender);

    /// <summary>A sprite's animations: a name and a frame count each.</summary>
    public class CSpriteMeta
    {
        public string Name;
        public readonly List<string> AnimateNames = new List<string>();
        public readonly List<int> FrameCounts = new List<int>();
        public int GetFrameCount(int anim) => anim >= 0 && anim < FrameCounts.Count ? FrameCounts[anim] : 0;
        public int GetAnimateIndex(string name) => AnimateNames.IndexOf(name);
    }

    /// <summary>Plays a sprite's frames: the current animation and frame advance on each Update when auto-playing.</summary>
    public class CSpriteController : IDisposable
    {
        readonly CSpriteMeta mMeta;
        int mPlayTimes, mPlayed;
        CSpriteEventHandler mOnEnd;

        public CSpriteController(CSpriteMeta meta) { mMeta = meta; }

        public CSpriteMeta Meta => mMeta;
        public int CurrentAnimate { get; private set; }
        public int CurrentFrame { get; private set; }
        public bool IsAutoPlay { get; set; }
        public bool IsPlaying { get; private set; }
        public bool IsEndFrame => CurrentFrame >= FrameCount - 1;
        int FrameCount => mMeta != null ? mMeta.GetFrameCount(CurrentAnimate) : 0;

        public void SetCurrentAnimate(int anim) { CurrentAnimate = anim; CurrentFrame = 0; }
        public void SetCurrentAnimate(string name) { if (mMeta != null) SetCurrentAnimate(Math.Max(0, mMeta.GetAnimateIndex(name))); }
        public void SetCurrentFrame(int anim, int frame) { CurrentAnimate = anim; CurrentFrame = frame; }
        public bool NextFrame() { if (CurrentFrame + 1 >= FrameCount) return false; CurrentFrame++; return true; }
        public bool PrewFrame() { if (CurrentFrame <= 0) return false; CurrentFrame--; return true; }
        public void NextCycFrame() => NextCycFrame(1);
        public void NextCycFrame(int n) { int c = Math.Max(1, FrameCount); CurrentFrame = ((CurrentFrame + n) % c + c) % c; }
        public void PrewCycFrame() => NextCycFrame(-1);
        public void PrewCycFrame(int n) => NextCycFrame(-n);

        public void PlayAnimate(int anim, int times, CSpriteEventHandler onEnd)
        {
            SetCurrentAnimate(anim);
            mPlayTimes = times; mPlayed = 0; mOnEnd = onEnd; IsPlaying = true; IsAutoPlay = true;
        }
        public void PlayAnimate(string anim, int times, CSpriteEventHandler onEnd) =>
            PlayAnimate(mMeta != null ? Math.Max(0, mMeta.GetAnimateIndex(anim)) : 0, times, onEnd);

        public void StopAnimate(bool callEnd)
        {
            IsPlaying = false;
            var h = mOnEnd; mOnEnd = null;
            if (callEnd && h != null) h(this);
        }

        /// <summary>Advances one frame; returns true when a cycle ended.</summary>
        public bool Update()
        {
            if (!IsAutoPlay && !IsPlaying) return false;
            if (NextFrame()) return false;
            CurrentFrame = 0;
            if (IsPlaying && mPlayTimes > 0 && ++mPlayed >= mPlayTimes) StopAnimate(true);
            return true;
        }

        public void Dispose() { IsPlaying = false; mOnEnd = null; }
    }
}

namespace CommonUI_Unity3D.Impl
{
    /// <summary>An image over a Unity texture.</summary>
    public class UnityImage : CommonUI.Display.Image
    {
        public readonly string Name;
        public Texture2D Texture;
        public UnityImage(string name, Texture2D tex) { Name = name; Texture = tex; }
        public UnityImage(Texture2D tex, string name) : this(name, tex) { }
        public override float Width => Texture != null ? Texture.width : 0;
        public override float Height => Texture != null ? Texture.height : 0;
        public bool SupportReleaseTexture { get; set; } = true;
        public float MaxV => 1f;
        public Material TextureMaterial { get; set; }
        public Texture GetTexture() => Texture;
        public override void Dispose() { Texture = null; }
    }

    /// <summary>The UI library's Unity driver: where image paths are redirected and what stands for a missing image.</summary>
    public class UnityDriver
    {
        public delegate string RedirectImagePath(string path);
        public delegate CommonUI.Display.Image GetDefaultImg(string path);

        public static UnityDriver UnityInstance { get; private set; }
        public static string TestDataPath { get; private set; }

        public RedirectImagePath RedirectImage;
        public GetDefaultImg OnGetDefaultImg;

        public delegate void PinchMoveHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);
        /// <summary>Two fingers down moved apart (delta &gt; 0) or together since the last frame.</summary>
        public event PinchMoveHandler event_PinchMove;
        float mPinchDist = -1;

        UnityDriver() { EngineLoop.Updating += ReadPinch; }

        void ReadPinch()
        {
            if (Input.touchCount < 2) { mPinchDist = -1; return; }
            Vector2 p1 = Input.GetTouch(0).position, p2 = Input.GetTouch(1).position;
            float dist = Vector2.Distance(p1, p2);
            if (mPinchDist >= 0 && dist != mPinchDist) event_PinchMove?.Invoke(p1, p2, dist - mPinchDist);
            mPinchDist = dist;
        }

        public static void SetDirver() { if (UnityInstance == null) UnityInstance = new UnityDriver(); }
        public static void SetTestDataPath(string path) { TestDataPath = path; }
    }
}

namespace CommonUI.Loader
{
    /// <summary>Holds a loaded texture until released.</summary>
    public class AbstractLoader
    {
        public readonly string Path;
        public CommonUI_Unity3D.Impl.UnityImage Image;
        public AbstractLoader(string path, CommonUI_Unity3D.Impl.UnityImage image) { Path = path; Image = image; }
        public bool IsReleased => Image == null;
        public void ReleaseTexture() { Image?.Dispose(); Image = null; }
    }
}
