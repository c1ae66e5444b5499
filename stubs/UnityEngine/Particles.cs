// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): particle systems and emitters keep their values; no particle is simulated.
using System;

namespace UnityEngine
{
    public enum ParticleSystemAnimationType { WholeSheet, SingleRow }
    public enum ParticleSystemCollisionMode { Collision3D, Collision2D }
    public enum ParticleSystemCollisionQuality { High, Medium, Low }
    public enum ParticleSystemCollisionType { Planes, World }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemEmissionType { Time, Distance }
    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }
    public enum ParticleSystemInheritVelocityMode { Initial, Current }
    public enum ParticleSystemMeshShapeType { Vertex, Edge, Triangle }
    public enum ParticleSystemRenderSpace { View, World, Local, Facing }
    public enum ParticleSystemShapeType
    {
        Sphere, SphereShell, Hemisphere, HemisphereShell, Cone, Box, Mesh, ConeShell, ConeVolume, ConeVolumeShell,
        Circle, CircleEdge, SingleSidedEdge, MeshRenderer, SkinnedMeshRenderer,
    }
    public enum ParticleSystemSortMode { None, Distance, OldestInFront, YoungestInFront }

    public sealed class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            ParticleSystemCurveMode m_mode;
            float m_scalar, m_min, m_max;
            AnimationCurve m_curveMin, m_curveMax;

            public MinMaxCurve(float constant) { m_mode = ParticleSystemCurveMode.Constant; m_scalar = 1; m_min = 0; m_max = constant; m_curveMin = m_curveMax = null; }
            public MinMaxCurve(float min, float max) { m_mode = ParticleSystemCurveMode.TwoConstants; m_scalar = 1; m_min = min; m_max = max; m_curveMin = m_curveMax = null; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) { m_mode = ParticleSystemCurveMode.Curve; m_scalar = multiplier; m_min = 0; m_max = 0; m_curveMin = null; m_curveMax = curve; }
            public MinMaxCurve(float multiplier, AnimationCurve min, AnimationCurve max) { m_mode = ParticleSystemCurveMode.TwoCurves; m_scalar = multiplier; m_min = 0; m_max = 0; m_curveMin = min; m_curveMax = max; }

            public ParticleSystemCurveMode mode { get => m_mode; set => m_mode = value; }
            public float curveScalar { get => m_scalar; set => m_scalar = value; }
            public AnimationCurve curveMax { get => m_curveMax; set => m_curveMax = value; }
            public AnimationCurve curveMin { get => m_curveMin; set => m_curveMin = value; }
            public float constantMax { get => m_max; set => m_max = value; }
            public float constantMin { get => m_min; set => m_min = value; }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            ParticleSystemGradientMode m_mode;
            Color m_colorMin, m_colorMax;
            Gradient m_gradientMin, m_gradientMax;

            public MinMaxGradient(Color color) { m_mode = ParticleSystemGradientMode.Color; m_colorMin = default; m_colorMax = color; m_gradientMin = m_gradientMax = null; }
            public MinMaxGradient(Color min, Color max) { m_mode = ParticleSystemGradientMode.TwoColors; m_colorMin = min; m_colorMax = max; m_gradientMin = m_gradientMax = null; }
            public MinMaxGradient(Gradient gradient) { m_mode = ParticleSystemGradientMode.Gradient; m_colorMin = m_colorMax = default; m_gradientMin = null; m_gradientMax = gradient; }
            public MinMaxGradient(Gradient min, Gradient max) { m_mode = ParticleSystemGradientMode.TwoGradients; m_colorMin = m_colorMax = default; m_gradientMin = min; m_gradientMax = max; }

            public ParticleSystemGradientMode mode { get => m_mode; set => m_mode = value; }
            public Color colorMax { get => m_colorMax; set => m_colorMax = value; }
            public Color colorMin { get => m_colorMin; set => m_colorMin = value; }
            public Gradient gradientMax { get => m_gradientMax; set => m_gradientMax = value; }
            public Gradient gradientMin { get => m_gradientMin; set => m_gradientMin = value; }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        internal sealed class ShapeData
        {
            public bool enabled = true, randomDirection, useMeshColors = true, useMeshMaterialIndex;
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public ParticleSystemMeshShapeType meshShapeType;
            public float angle = 25, arc = 360, length = 5, normalOffset, radius = 1;
            public Vector3 box = Vector3.one;
            public Mesh mesh;
            public int meshMaterialIndex;
            public MeshRenderer meshRenderer;
            public SkinnedMeshRenderer skinnedMeshRenderer;
        }

        /// Like Unity's module: a handle on the system's shape settings; a copy changes the same settings.
        public struct ShapeModule
        {
            /// <summary>
            /// A module holds no link to any ParticleSystem, and its data is made on first use. So
            /// two copies taken before any property is read each make their own settings, unlike
            /// Unity, where every module taken from a system changes that system.
            /// </summary>
            ShapeData m_data;
            ShapeData D => m_data ?? (m_data = new ShapeData());
            public bool enabled { get => D.enabled; set => D.enabled = value; }
            public ParticleSystemShapeType shapeType { get => D.shapeType; set => D.shapeType = value; }
            public ParticleSystemMeshShapeType meshShapeType { get => D.meshShapeType; set => D.meshShapeType = value; }
            public float angle { get => D.angle; set => D.angle = value; }
            public float arc { get => D.arc; set => D.arc = value; }
            public float length { get => D.length; set => D.length = value; }
            public float normalOffset { get => D.normalOffset; set => D.normalOffset = value; }
            public float radius { get => D.radius; set => D.radius = value; }
            public Vector3 box { get => D.box; set => D.box = value; }
            public Mesh mesh { get => D.mesh; set => D.mesh = value; }
            public int meshMaterialIndex { get => D.meshMaterialIndex; set => D.meshMaterialIndex = value; }
            public MeshRenderer meshRenderer { get => D.meshRenderer; set => D.meshRenderer = value; }
            public SkinnedMeshRenderer skinnedMeshRenderer { get => D.skinnedMeshRenderer; set => D.skinnedMeshRenderer = value; }
            public bool randomDirection { get => D.randomDirection; set => D.randomDirection = value; }
            public bool useMeshColors { get => D.useMeshColors; set => D.useMeshColors = value; }
            public bool useMeshMaterialIndex { get => D.useMeshMaterialIndex; set => D.useMeshMaterialIndex = value; }
        }

        bool m_playing, m_paused, m_started;

        public float startSize { get; set; } = 1;
        public float duration { get; set; } = 5;
        public bool loop { get; set; } = true;
        /// <summary>
        /// Nothing advances time while playing, unlike Unity, where it counts up during playback;
        /// only Play, on a first start, and Stop set it back to 0.
        /// </summary>
        public float time { get; set; }

        ParticleSystem[] Targets(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var p in Targets(withChildren)) { p.m_playing = true; p.m_paused = false; if (!p.m_started) { p.m_started = true; p.time = 0; } } }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { foreach (var p in Targets(withChildren)) { p.m_playing = false; p.m_paused = false; p.m_started = false; p.time = 0; } }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    /// Legacy particle emitter (abstract in Unity; EllipsoidParticleEmitter is the one callers name).
    public class ParticleEmitter : Component
    {
        internal ParticleEmitter() { }
    }
    public sealed class EllipsoidParticleEmitter : ParticleEmitter
    {
        EllipsoidParticleEmitter() { }
    }
}
