// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): curves, gradients, animation clips and players that keep their values.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }

    public struct Keyframe
    {
        public float time;
    }

    /// Keeps its keys, sorted by time.
    public sealed class AnimationCurve
    {
        readonly List<Keyframe> m_keys = new List<Keyframe>();
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { if (keys != null) { m_keys.AddRange(keys); Sort(); } }
        void Sort() => m_keys.Sort((a, b) => a.time.CompareTo(b.time));
    }

    public sealed class Gradient
    {
    }

    public sealed class AnimationClip : Object
    {
        public float length { get; set; } = 1;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; length = clip?.length ?? 0; wrapMode = clip?.wrapMode ?? WrapMode.Default; }
        public AnimationClip clip { get; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }
        public float speed { get; set; } = 1;
        public float length { get; }
    }

    /// Legacy animation player: keeps its clips and states; Play marks a state playing, nothing moves.
    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_states = new List<AnimationState>();
        public AnimationClip clip { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public bool isPlaying => m_states.Exists(s => s.enabled);
        public AnimationState this[string name] => m_states.Find(s => s.name == name);
        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_states.Add(new AnimationState(clip, newName));
        }
        public void RemoveClip(string clipName) => m_states.RemoveAll(s => s.name == clipName);
        public bool IsPlaying(string name) => this[name]?.enabled ?? false;
        public bool Play() => clip != null ? Play(clip.name) : m_states.Count > 0 && Play(m_states[0].name);
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            var s = this[animation];
            if (s == null && clip != null && clip.name == animation) { AddClip(clip, animation); s = this[animation]; }
            if (s == null) return false;
            foreach (var o in m_states) if (o != s) o.enabled = false;
            s.enabled = true; s.weight = 1; s.time = 0;
            return true;
        }
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void Stop() { foreach (var s in m_states) { s.enabled = false; s.time = 0; } }
        public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
        public void Rewind() { foreach (var s in m_states) s.time = 0; }
        public void Sample() { }
        public IEnumerator GetEnumerator() => m_states.ToArray().GetEnumerator();
    }

    /// Animator: keeps its speed; nothing moves.
    public sealed class Animator : Behaviour
    {
        float m_stateTime;
        public float speed { get; set; } = 1;

        public void Update(float deltaTime) => m_stateTime += deltaTime * speed;
    }
}
