// Stand-in for the Unity engine's scene objects: Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, Camera and Animation, as far as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            // Takes effect at once here, while Unity destroys the object only after the current
            // frame's update loop.
            if (obj == null || obj.destroyed) return;
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            obj.destroyed = true;
        }

        public static void DestroyObject(Object obj) { Destroy(obj); }

        /// <summary>
        /// Does nothing here, since these stubs never load a scene; Unity keeps the object alive
        /// across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public override string ToString() { return name; }

        /// <summary>As in the engine, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public sealed class SerializeField : Attribute { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelf_ = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Host.objects.Add(this);
            AddComponent(typeof(Transform));
            foreach (Type t in types) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get { return activeSelf_; } }
        public bool activeInHierarchy
        {
            get { return activeSelf_ && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Activation sends only Awake; the stub never calls OnEnable or OnDisable, which Unity
            // sends on activation and whenever enabled changes.
            activeSelf_ = value;
            if (activeInHierarchy) WakeTree();
        }

        void WakeTree()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
            foreach (var child in transform.children.ToList())
                if (child.gameObject.activeSelf) child.gameObject.WakeTree();
        }

        public static GameObject Find(string name)
        {
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy) b.Wake();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
            if (c is MonoBehaviour b) b.Invoke("OnDestroy", null, false);
        }

        internal void DestroyTree()
        {
            foreach (var child in transform.children.ToList()) Destroy(child.gameObject);
            transform.parent = null;
            Host.objects.Remove(this);
            foreach (var c in components.Skip(1).ToList()) { RemoveComponent(c); c.destroyed = true; }
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, false); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }

        void SendMessage(string methodName, object value, bool hasValue)
        {
            bool received = false;
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                received |= b.Invoke(methodName, value, hasValue);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parent_;

        /// <summary>
        /// A plain field that ignores the parent, unlike Unity, where position is in world space
        /// and moves with the parent.
        /// </summary>
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parent_; }
            set
            {
                if (parent_ != null) parent_.children.Remove(this);
                parent_ = value;
                if (value != null) value.children.Add(this);
            }
        }

        /// <summary>Finds a child by name, or by a path of names joined with '/'; inactive ones too.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal virtual void Tick(float dt) { }
    }

    public class Coroutine : YieldInstruction
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly MonoBehaviour owner;
        internal object waitingOn;
        internal bool done;
        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even on an inactive object, whereas Unity refuses and logs an error in that
            // case.
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            Host.Step(co);
            return co;
        }

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Invoke("Awake", null, false);
        }

        /// <summary>Calls a method of this behaviour by name, public or not, like the engine's messages.</summary>
        internal bool Invoke(string methodName, object value, bool hasValue)
        {
            var methods = new List<MethodInfo>();
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                methods.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == methodName));
            if (methods.Count == 0) return false;
            MethodInfo method = methods.FirstOrDefault(m => hasValue && m.GetParameters().Length == 1 &&
                                    (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)))
                                ?? methods.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (method == null)
            {
                Debug.LogError("Failed to call function " + methodName + " of class " + GetType().Name);
                return true;
            }
            try
            {
                object result = method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine) StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Does not check the Camera's own enabled flag, while Unity's Camera.main returns
                // only enabled cameras.
                return Host.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }
    }

    public class AnimationState
    {
        public string name;
        public float time;
        public float length = 1f;
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationClip clip;
        public bool isPlaying { get; private set; }

        public AnimationState this[string name]
        {
            get { AnimationState s; states.TryGetValue(name, out s); return s; }
        }

        /// <summary>Adds a clip of the given length; the first one added is the default clip.</summary>
        public void AddClip(string name, float length)
        {
            // Unlike Unity's AddClip, which takes an AnimationClip, this builds a state from just
            // a name and a length.
            states[name] = new AnimationState { name = name, length = length };
            if (clip == null) clip = new AnimationClip { name = name };
        }

        public bool Play()
        {
            if (clip == null) return false;
            isPlaying = true;
            return true;
        }

        internal override void Tick(float dt)
        {
            if (!isPlaying) return;
            var state = states[clip.name];
            state.time += dt;
            if (state.time >= state.length) { state.time = 0; isPlaying = false; }
        }
    }
}
