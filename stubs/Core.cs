// Plain stand-in for the Unity engine: only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string objName = "";
        internal bool dead;

        public virtual string name { get { return objName; } set { objName = value; } }

        static bool IsNull(Object o) { return (object)o == null || o.dead; }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o == null ? dead : ReferenceEquals(this, o); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The object to instantiate is null or destroyed.");
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var made = new List<GameObject>();
            GameObject root = CloneTree(src, map, made);
            foreach (var pair in map)
                if (pair.Key is Component c) ((Component)pair.Value).CopyFrom(c, map);
            root.name = src.name + "(Clone)";
            root.transform.SetParentRaw(null);
            root.transform.position = position;
            root.transform.rotation = rotation;
            foreach (var go in made) Engine.AddToScene(go);
            foreach (var go in made)
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.awoken) Engine.CallAwake(mb);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<GameObject> made)
        {
            var go = new GameObject(src.name, false);
            go.tag = src.tag; go.layer = src.layer; go.activeSelf = src.activeSelf;
            map[src] = go; made.Add(go);
            foreach (var c in src.components)
                map[c] = c is Transform ? go.transform : go.Attach(c.GetType());
            foreach (Transform child in src.transform)
                CloneTree(child.gameObject, map, made).transform.SetParentRaw(go.transform);
            return go;
        }

        /// <summary>
        /// Destroy takes effect at once here: the object is marked dead, leaves the scene and its
        /// coroutines end during the call. Unity delays the actual destruction until after the
        /// current Update loop. Passing a Transform does nothing here, where Unity logs an error.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go)
            {
                go.transform.SetParentRaw(null);
                Kill(go);
                Engine.EndInactiveCoroutines();
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.dead = true;
                c.gameObject.components.Remove(c);
                Engine.EndInactiveCoroutines();
            }
        }

        static void Kill(GameObject go)
        {
            go.dead = true;
            Engine.RemoveFromScene(go);
            foreach (var c in go.components) c.dead = true;
            foreach (Transform child in go.transform) Kill(child.gameObject);
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, inScene, isAsset;
        Transform tr;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool addToScene)
        {
            this.name = name;
            tr = (Transform)Attach(typeof(Transform));
            if (addToScene) Engine.AddToScene(this);
        }

        public bool active
        {
            get { return activeSelf; }
            set { activeSelf = value; if (!value) Engine.EndInactiveCoroutines(); }
        }
        public bool activeInHierarchy
        {
            get { return activeSelf && !dead && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform { get { return tr; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public Component GetComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.dead) return c;
            return null;
        }
        public Component GetComponent(string typeName)
        {
            foreach (var c in components) if (c.GetType().Name == typeName && !c.dead) return c;
            return null;
        }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T AddComponent<T>() where T : Component { return (T)Attach(typeof(T)); }
        public Component AddComponent(Type type) { return Attach(type); }

        internal Component Attach(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Engine.Register(mb);
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (var go in Engine.scene) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        /// <summary>
        /// An unmatched tag gives null in this stub, unlike Unity, which throws when the tag is not
        /// defined in its tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (var go in Engine.scene) if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in Engine.scene) if (go.tag == tag && go.activeInHierarchy) list.Add(go);
            return list.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } internal set { owner = value; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public Renderer renderer { get { return owner.renderer; } }
        public Animation animation { get { return owner.animation; } }
        public AudioSource audio { get { return owner.audio; } }
        public Camera camera { get { return owner.camera; } }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }
        public Component GetComponent(string typeName) { return owner.GetComponent(typeName); }
        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        // Copies the settings of src (same type) into this clone, remapping references inside the clone.
        internal virtual void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, private ones included, unless it is marked
            // NonSerialized. Unity's Instantiate copies only serialized fields, so there a private
            // field without SerializeField is not carried into the clone.
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    object v = CopyValue(f.GetValue(src), map, out bool keep);
                    if (!keep) f.SetValue(this, v);
                }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, out bool keep)
        {
            keep = false;
            if (v == null || v is string || v.GetType().IsValueType) return v;
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is System.Array arr)
            {
                var copy = (System.Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    object e = arr.GetValue(i), c = CopyValue(e, map, out bool k);
                    copy.SetValue(k ? e : c, i);
                }
                return copy;
            }
            if (v.GetType().IsDefined(typeof(SerializableAttribute), false) && !(v is Delegate))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
                for (Type t = v.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object fv = f.GetValue(v);
                        object c = CopyValue(fv, map, out bool k);
                        f.SetValue(copy, k ? fv : c);
                    }
                return copy;
            }
            keep = true;
            return null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return Engine.Start(this, routine); }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal double resumeAt;
        internal Coroutine waitFor;

        // Runs one step and notes what it waits for.
        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; return; }
            frame = Engine.frameCount;
            object y = routine.Current;
            resumeAt = y is WaitForSeconds w ? Time.now + w.seconds : 0;
            waitFor = y as Coroutine;
        }

        internal bool Due
        {
            get { return frame < Engine.frameCount && Time.now + 1e-6 >= resumeAt && (waitFor == null || waitFor.done); }
        }
    }

    public sealed class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static double now;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float time { get { return (float)now; } }
    }

    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        static readonly Dictionary<Type, MethodInfo[]> methods = new Dictionary<Type, MethodInfo[]>();

        public static IEnumerable<GameObject> SceneObjects { get { return scene.ToArray(); } }

        public static void Reset()
        {
            foreach (var go in scene) go.dead = true;
            scene.Clear(); behaviours.Clear(); coroutines.Clear();
            frameCount = 0;
            Time.now = 0; Time.timeScale = 1f; Time.deltaTime = 0;
            Input.Clear();
            Application.quitRequested = false;
        }

        public static void MakePrefab(GameObject go)
        {
            go.isAsset = true;
            RemoveFromScene(go);
            foreach (Transform child in go.transform) MakePrefab(child.gameObject);
        }

        public static void Frame(float dt)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;
            for (bool more = true; more;)
            {
                more = false;
                foreach (var mb in behaviours.ToArray())
                    if (!mb.awoken && !mb.dead && mb.gameObject.inScene && mb.gameObject.activeInHierarchy) { CallAwake(mb); more = true; }
            }
            foreach (var mb in behaviours.ToArray())
                if (mb.awoken && mb.enabled && !mb.dead && mb.gameObject.inScene && mb.gameObject.activeInHierarchy)
                    Call(mb, 1);
            EndInactiveCoroutines();
            foreach (var co in coroutines.ToArray())
                if (!co.done && co.Due) co.Step();
            coroutines.RemoveAll(c => c.done);
            behaviours.RemoveAll(b => b.dead);
            foreach (var go in scene.ToArray())
                foreach (var c in go.components.ToArray())
                {
                    if (c is Animation an && an.enabled && go.activeInHierarchy) an.Advance(Time.deltaTime);
                    else if (c is AudioSource au) au.Advance(dt);
                }
        }

        // A coroutine ends when its behaviour is destroyed or its object leaves the scene or goes inactive.
        internal static void EndInactiveCoroutines()
        {
            foreach (var co in coroutines)
                if (co.owner.dead || !co.owner.gameObject.inScene || !co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        internal static void AddToScene(GameObject go)
        {
            if (go.inScene || go.isAsset) return;
            go.inScene = true;
            scene.Add(go);
        }

        internal static void RemoveFromScene(GameObject go)
        {
            if (!go.inScene) return;
            go.inScene = false;
            scene.Remove(go);
        }

        internal static void Register(MonoBehaviour mb) { behaviours.Add(mb); }

        internal static void CallAwake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, 0);
        }

        /// <summary>
        /// Only Awake and Update are ever looked up and invoked. Unity also sends Start, OnEnable,
        /// OnDisable, LateUpdate, OnDestroy and other messages, and none of these run in this stub.
        /// </summary>
        static void Call(MonoBehaviour mb, int which)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue(type, out MethodInfo[] ms))
                methods[type] = ms = new[] { Lookup(type, "Awake"), Lookup(type, "Update") };
            if (ms[which] == null) return;
            try { ms[which].Invoke(mb, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        static MethodInfo Lookup(Type type, string name)
        {
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            co.Step();
            if (!co.done) coroutines.Add(co);
            return co;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentT; }
            // Only the world position is kept across a reparent here, while Unity also keeps world
            // rotation and scale.
            set
            {
                Vector3 world = position;
                SetParentRaw(value);
                position = world;
                if (value != null && value.gameObject.isAsset) Engine.MakePrefab(gameObject);
            }
        }

        internal void SetParentRaw(Transform p)
        {
            if (parentT != null) parentT.children.Remove(this);
            parentT = p;
            if (p != null) p.children.Add(this);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children) if (c.name == part) { next = c; break; }
                if (next == null) return null;
                t = next;
            }
            return t;
        }

        public Vector3 lossyScale
        {
            get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); }
        }

        public Vector3 position
        {
            // World position ignores the parent's rotation here: it is the parent's position plus
            // localPosition scaled by the parent's lossy scale. Unity also rotates localPosition
            // by the parent's rotation. For a parent at (1,0,0) with scale 2 and a 90 degree turn
            // about Y, local (1,0,0) gives (3,0,0) here but about (1,0,-2) in Unity.
            get { return parentT == null ? localPosition : parentT.position + Vector3.Scale(parentT.lossyScale, localPosition); }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale, d = value - parentT.position, l = localPosition;
                localPosition = new Vector3(s.x != 0 ? d.x / s.x : l.x, s.y != 0 ? d.y / s.y : l.y, s.z != 0 ? d.z / s.z : l.z);
            }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { euler = eulerAngles }; }
            set { eulerAngles = value.euler; }
        }

        public Vector3 localEulerAngles
        {
            get { return Quaternion.Wrap(localRotation.euler); }
            set { localRotation.euler = value; }
        }

        public Vector3 eulerAngles
        {
            // World euler angles are the plain sum of the parent's and the local angles. This
            // matches Unity's quaternion product only for turns about one shared axis.
            get { return Quaternion.Wrap(parentT == null ? localRotation.euler : parentT.eulerAngles + localRotation.euler); }
            set { localRotation.euler = parentT == null ? value : value - parentT.eulerAngles; }
        }

        /// <summary>
        /// Both overloads move along world axes, and the second ignores relativeTo. Unity defaults
        /// to Space.Self and moves along the object's rotated local axes.
        /// </summary>
        public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
        public void Translate(float x, float y, float z, Space relativeTo) { Translate(x, y, z); }
        /// <summary>
        /// The angles are added to the stored local euler angles. Unity applies a quaternion
        /// rotation about the local axes, which gives a different result once more than one axis is
        /// turned.
        /// </summary>
        public void Rotate(float x, float y, float z) { localRotation.euler = localRotation.euler + new Vector3(x, y, z); }

        internal override void CopyFrom(Component src, Dictionary<Object, Object> map)
        {
            var t = (Transform)src;
            localPosition = t.localPosition; localScale = t.localScale; localRotation = t.localRotation;
        }
    }
}
