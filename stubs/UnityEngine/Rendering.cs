// Stand-in for the Unity engine's rendering and animation parts. Nothing is drawn: renderers,
// materials, meshes, particles, cameras and animators keep what is set on them, and a camera maps
// screen points to world points as an orthographic camera does.
using System;
using System.Collections.Generic;

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Font : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Gives a new shader for any name, unlike Unity, which returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            mainTextureScale = source.mainTextureScale;
            m_colors = new Dictionary<string, Color>(source.m_colors);
            name = source.name;
        }

        public Shader shader;
        /// <summary>
        /// In this stub, color and the colours given to SetColor are kept apart, while in Unity
        /// color is the shader's main colour property, which SetColor can also set.
        /// </summary>
        public Color color = Color.white;
        public Vector2 mainTextureScale = Vector2.one;

        public void SetColor(string name, Color value) { m_colors[name] = value; }
        public Color GetColor(string name) => m_colors.TryGetValue(name, out Color c) ? c : Color.black;
    }

    public class Renderer : Component
    {
        Material[] m_shared = new Material[1];
        bool m_instanced;

        public bool enabled = true;
        public bool receiveShadows = true;
        public Rendering.ShadowCastingMode shadowCastingMode = Rendering.ShadowCastingMode.On;
        public int sortingLayerID;

        public Material sharedMaterial
        {
            get { return m_shared.Length > 0 ? m_shared[0] : null; }
            set { m_shared = new[] { value }; }
        }

        // Reading material gives this renderer its own copy, as Unity does.
        public Material material
        {
            get
            {
                if (!m_instanced && m_shared.Length > 0 && m_shared[0] != null)
                {
                    m_shared[0] = new Material(m_shared[0]);
                    m_instanced = true;
                }
                return sharedMaterial;
            }
            set
            {
                m_shared = new[] { value };
                m_instanced = true;
            }
        }

        public Material[] materials
        {
            // Gives the shared materials themselves, unlike Unity, where reading materials gives
            // this renderer its own copies, as reading material does.
            get { return (Material[])m_shared.Clone(); }
            set { m_shared = (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class SpriteMask : Renderer
    {
        public bool isCustomRangeActive;
        public int frontSortingLayerID;
        public int backSortingLayerID;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[2];

        public float startWidth = 1;
        public float endWidth = 1;
        public bool useWorldSpace = true;
        public Gradient colorGradient = new Gradient();

        public int positionCount
        {
            get { return m_positions.Length; }
            set { Array.Resize(ref m_positions, Math.Max(0, value)); }
        }

        public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
        public Vector3 GetPosition(int index) => m_positions[index];
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5;
        public float startWidth = 1;
        public float endWidth = 1;
        public void Clear() { }
    }

    public class Mesh : Object
    {
        Vector3[] m_vertices = new Vector3[0];
        readonly List<int[]> m_triangles = new List<int[]> { new int[0] };

        public Vector3[] vertices
        {
            get { return (Vector3[])m_vertices.Clone(); }
            set { m_vertices = (Vector3[])value.Clone(); }
        }

        public int subMeshCount
        {
            get { return m_triangles.Count; }
            set
            {
                while (m_triangles.Count < value)
                    m_triangles.Add(new int[0]);
                if (m_triangles.Count > value)
                    m_triangles.RemoveRange(value, m_triangles.Count - value);
            }
        }

        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                foreach (int[] t in m_triangles)
                    all.AddRange(t);
                return all.ToArray();
            }
            // Indices are not checked here, unlike SetTriangles, while Unity checks them in this
            // setter too.
            set
            {
                m_triangles.Clear();
                m_triangles.Add((int[])value.Clone());
            }
        }

        public void SetTriangles(int[] triangles, int submesh)
        {
            foreach (int index in triangles)
            {
                if (index < 0 || index >= m_vertices.Length)
                {
                    Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
                    return;
                }
            }
            m_triangles[submesh] = (int[])triangles.Clone();
        }

        public void Clear()
        {
            m_vertices = new Vector3[0];
            for (int i = 0; i < m_triangles.Count; i++)
                m_triangles[i] = new int[0];
        }

        public Bounds bounds
        {
            get
            {
                if (m_vertices.Length == 0)
                    return new Bounds(Vector3.zero, Vector3.zero);
                Vector3 min = m_vertices[0], max = m_vertices[0];
                foreach (Vector3 v in m_vertices)
                {
                    min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
                    max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
                }
                return new Bounds((min + max) / 2f, max - min);
            }
        }
    }

    public class MeshFilter : Component
    {
        Mesh m_mesh;

        public Mesh mesh
        {
            get
            {
                if (m_mesh == null)
                    m_mesh = new Mesh { name = gameObject.name };
                return m_mesh;
            }
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public bool orthographic = true;
        public float nearClipPlane = 0.3f;

        public static Camera main
        {
            get
            {
                foreach (Camera camera in Engine.FindObjects<Camera>())
                    if (camera.enabled && camera.tag == "MainCamera")
                        return camera;
                return null;
            }
        }

        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>
        /// Maps as an orthographic camera even when orthographic is false, while Unity uses the
        /// field of view for a perspective camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 offset = new Vector3(
                (position.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                (position.y / Screen.height - 0.5f) * 2f * orthographicSize,
                position.z);
            return transform.position + transform.rotation * offset;
        }

        public Vector3 ViewportToWorldPoint(Vector3 position) => ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(
                (offset.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                (offset.y / (2f * orthographicSize) + 0.5f) * Screen.height,
                offset.z);
        }
    }

    public enum GradientMode { Blend, Fixed }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientMode mode = GradientMode.Blend;
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0), new GradientColorKey(Color.white, 1) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
        {
            this.colorKeys = colorKeys;
            this.alphaKeys = alphaKeys;
        }
    }

    public struct Keyframe
    {
        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        public Keyframe(float time, float value) : this(time, value, 0, 0) { }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    /// <summary>Keys joined by cubic Hermite segments, clamped outside the first and last key.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, slope), new Keyframe(timeEnd, valueEnd, slope, 0));
        }

        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0)
                return 0;
            if (time <= keys[0].time)
                return keys[0].value;
            for (int i = 0; i < keys.Length - 1; i++)
            {
                Keyframe a = keys[i], b = keys[i + 1];
                if (time > b.time)
                    continue;
                float dt = b.time - a.time;
                float t = (time - a.time) / dt;
                float t2 = t * t, t3 = t2 * t;
                return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt
                    + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class ParticleSystem : Component
    {
        float m_duration = 1;
        bool m_colorOverLifetime;
        MinMaxGradient m_color;

        public struct MinMaxGradient
        {
            public Gradient gradient;
            public MinMaxGradient(Gradient gradient) { this.gradient = gradient; }
            public static implicit operator MinMaxGradient(Gradient gradient) => new MinMaxGradient(gradient);
        }

        public struct MainModule
        {
            readonly ParticleSystem m_system;
            internal MainModule(ParticleSystem system) { m_system = system; }

            public float duration
            {
                get { return m_system.m_duration; }
                set { m_system.m_duration = value; }
            }
        }

        public struct ColorOverLifetimeModule
        {
            readonly ParticleSystem m_system;
            internal ColorOverLifetimeModule(ParticleSystem system) { m_system = system; }

            public bool enabled
            {
                get { return m_system.m_colorOverLifetime; }
                set { m_system.m_colorOverLifetime = value; }
            }

            public MinMaxGradient color
            {
                get { return m_system.m_color; }
                set { m_system.m_color = value; }
            }
        }

        public MainModule main => new MainModule(this);
        public ColorOverLifetimeModule colorOverLifetime => new ColorOverLifetimeModule(this);
    }

    public class AnimationClip : Object { }

    public class RuntimeAnimatorController : Object { }

    public class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_overrides = new Dictionary<string, AnimationClip>();

        public AnimatorOverrideController(RuntimeAnimatorController controller) { runtimeAnimatorController = controller; }

        public RuntimeAnimatorController runtimeAnimatorController;

        public AnimationClip this[string name]
        {
            get { return m_overrides.TryGetValue(name, out AnimationClip clip) ? clip : null; }
            set { m_overrides[name] = value; }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController;

        /// <summary>
        /// Host: called when a script sets a parameter (name, value; a trigger gives true), so the
        /// host can fire the animation events of the clip that the parameter starts.
        /// </summary>
        public static Action<Animator, string, bool> ParameterSet;

        public void SetBool(string name, bool value)
        {
            m_bools[name] = value;
            ParameterSet?.Invoke(this, name, value);
        }

        public bool GetBool(string name) => m_bools.TryGetValue(name, out bool value) && value;

        public void SetTrigger(string name)
        {
            ParameterSet?.Invoke(this, name, true);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public sealed class Canvas : Behaviour, IRectTransformOwner
    {
        public RenderMode renderMode;
        public int sortingOrder;
    }

    public sealed class CanvasRenderer : Component { }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum HorizontalWrapMode { Wrap, Overflow }

    public enum VerticalWrapMode { Truncate, Overflow }
}
