// Plain stand-in for the Unity engine: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    // Clips are blank: each state is a clip 1 s long that only keeps time.
    public class AnimationState
    {
        public string name;
        public int layer;
        public WrapMode wrapMode = WrapMode.Once;
        public AnimationBlendMode blendMode;
        public float speed = 1f, weight, normalizedTime, length = 1f;
        public bool enabled;
        internal List<Transform> mixing = new List<Transform>();

        public void AddMixingTransform(Transform mix) { mixing.Add(mix); }
        internal void Rewind() { enabled = false; normalizedTime = 0f; }
        internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
    }

    public class Animation : Behaviour
    {
        List<AnimationState> states = new List<AnimationState>();

        AnimationState Lookup(string name)
        {
            foreach (var s in states) if (s.name == name) return s;
            return null;
        }

        public AnimationState this[string name]
        {
            get
            {
                var s = Lookup(name);
                // A name the Animation does not hold gets a new blank state added here, so this
                // indexer never gives null. Unity's indexer gives null for such a name.
                if (s == null) states.Add(s = new AnimationState { name = name });
                return s;
            }
        }

        public void Play() { Play(states.Count > 0 ? states[0].name : "default", PlayMode.StopSameLayer); }
        public void Play(string name) { Play(name, PlayMode.StopSameLayer); }
        public void Play(string name, PlayMode mode)
        {
            var st = this[name];
            foreach (var s in states)
                if (s != st && (mode == PlayMode.StopAll || s.layer == st.layer)) s.Rewind();
            st.enabled = true;
            st.weight = 1f;
        }
        /// <summary>
        /// The fade length is ignored, and the state plays at once at full weight. Unity blends the
        /// weights over fadeLength.
        /// </summary>
        public void CrossFade(string name, float fadeLength) { Play(name); }
        public void Stop() { foreach (var s in states) s.Rewind(); }
        public void Stop(string name) { this[name].Rewind(); }

        internal void Advance(float dt)
        {
            foreach (var s in states)
            {
                if (!s.enabled) continue;
                s.normalizedTime += dt * s.speed / s.length;
                if (s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong)
                    s.normalizedTime -= (float)Math.Floor(s.normalizedTime);
                else if (s.wrapMode != WrapMode.ClampForever && (s.normalizedTime >= 1f || s.normalizedTime < 0f))
                    s.Rewind();
            }
        }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            var a = (Animation)src;
            enabled = a.enabled;
            foreach (var s in a.states)
            {
                var c = s.Copy();
                c.mixing = new List<Transform>();
                foreach (var t in s.mixing) c.mixing.Add(t != null && map.TryGetValue(t, out Object m) ? (Transform)m : t);
                states.Add(c);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;
        [NonSerialized] float remaining;

        public bool isPlaying { get { return remaining > 0f; } }
        public void Play()
        {
            // Every sound counts as playing for one fixed second of Advance time, whatever its
            // clip and pitch. In Unity, isPlaying follows the clip's length played at its pitch.
            if (enabled && gameObject.inScene && gameObject.activeInHierarchy) remaining = 1f;
        }
        public void Stop() { remaining = 0f; }
        internal void Advance(float dt) { if (remaining > 0f) remaining -= dt; }
    }

    public class AudioListener : Behaviour { }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Texture mainTexture;
        public Vector2 mainTextureOffset;

        internal Material(string name) { this.name = name; }
        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material shared, own;

        public Material sharedMaterial
        {
            // With nothing assigned, this builds a blank material named after the renderer. Unity
            // gives null here.
            get { return shared ?? (shared = new Material(name)); }
            set { shared = value; own = null; }
        }

        public Material material
        {
            get
            {
                if (own == null) shared = own = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                return own;
            }
            set { shared = own = value; }
        }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            var r = (Renderer)src;
            enabled = r.enabled;
            shared = r.shared;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class GUIText : Behaviour { }

    public static class Screen
    {
        public static int width = 480, height = 320;
    }

    // Orthographic, looking toward -z: a larger world x shows further left.
    public class Camera : Behaviour
    {
        public float orthographicSize = 1.6f;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 c = transform.position;
            float halfH = orthographicSize, halfW = halfH * aspect;
            return new Vector3(0.5f - (w.x - c.x) / (2f * halfW), 0.5f + (w.y - c.y) / (2f * halfH), c.z - w.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 v = WorldToViewportPoint(w);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Ray ScreenPointToRay(Vector3 pixel)
        {
            Vector3 c = transform.position;
            float halfH = orthographicSize, halfW = halfH * aspect;
            float vx = pixel.x / Screen.width, vy = pixel.y / Screen.height;
            return new Ray(new Vector3(c.x - (vx - 0.5f) * 2f * halfW, c.y + (vy - 0.5f) * 2f * halfH, c.z), new Vector3(0f, 0f, -1f));
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            return Raycast(ray, out hitInfo, distance, ~(1 << 2));
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = ray.direction;
            float len = (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (len == 0f) return false;
            d = d / len;
            float best = float.PositiveInfinity;
            foreach (var go in Engine.scene)
            {
                if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                // Only BoxColliders are tested, as world-aligned boxes scaled by lossyScale, so
                // the transform's rotation is ignored. Unity tests every collider type in its
                // rotated pose.
                foreach (var c in go.components)
                {
                    if (!(c is BoxCollider box) || c.dead) continue;
                    Vector3 s = go.transform.lossyScale;
                    Vector3 mid = go.transform.position + Vector3.Scale(box.center, s);
                    Vector3 half = Vector3.Scale(box.size, s) * 0.5f;
                    float t = Slab(ray.origin, d, mid, half, distance);
                    if (t < best)
                    {
                        best = t;
                        // Only transform is filled in. Unlike Unity, point, normal, distance and
                        // collider keep their defaults.
                        hitInfo = new RaycastHit { transform = go.transform };
                    }
                }
            }
            return best <= distance;
        }

        // Entry distance of the ray into the box, or +infinity when it misses within maxT.
        static float Slab(Vector3 o, Vector3 d, Vector3 mid, Vector3 half, float maxT)
        {
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, ms = { mid.x, mid.y, mid.z }, hs = { half.x, half.y, half.z };
            // tmin starts at 0, so a ray that starts inside a box hits it at distance 0. Unity
            // does not report a collider that holds the ray's origin.
            float tmin = 0f, tmax = maxT;
            for (int i = 0; i < 3; i++)
            {
                float lo = ms[i] - Math.Abs(hs[i]), hi = ms[i] + Math.Abs(hs[i]);
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (os[i] < lo || os[i] > hi) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (lo - os[i]) / ds[i], t2 = (hi - os[i]) / ds[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return float.PositiveInfinity;
            }
            return tmin;
        }
    }

    public static class Input
    {
        public static List<Vector2> touches = new List<Vector2>();
        public static bool mouseButton, mouseButtonDown;
        public static Vector3 mousePosition;
        public static KeyCode? keyDown;

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return new Touch { position = touches[index] }; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }

        internal static void Clear()
        {
            touches.Clear();
            mouseButton = mouseButtonDown = false;
            mousePosition = Vector3.zero;
            keyDown = null;
        }
    }

    public static class Application
    {
        public static bool quitRequested;
        /// <summary>
        /// This always reports iPhone, whatever machine runs the code, while Unity reports the
        /// platform actually running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.IPhonePlayer; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void Quit() { quitRequested = true; }
        /// <summary>
        /// The URL is only written to the console. Nothing is opened, unlike Unity, which hands it
        /// to the system.
        /// </summary>
        public static void OpenURL(string url) { Console.Out.WriteLine("OpenURL " + url); }
    }

    // Saved as plain text, one key=value a line, written at every Set.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static string path;

        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (file == null || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        public static void Clear() { values.Clear(); }

        static void Save()
        {
            if (path == null) return;
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(path, lines);
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out string s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0;
        }
        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out string s) && float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f;
        }
        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void SetFloat(string key, float value) { values[key] = value.ToString("R", CultureInfo.InvariantCulture); Save(); }
    }
}
