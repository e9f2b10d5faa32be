// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): the hierarchy, active-in-hierarchy, components found by type, and a destroyed object
// that compares equal to null. The lifecycle itself is run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int sNextId;
        internal readonly int id = ++sNextId;
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => id;

        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.destroyLater(obj);
        }

        public static T Instantiate<T>(T original) where T : Object => Engine.instantiate(original);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Engine.instantiate(original, position, rotation);

        public static Object FindObjectOfType(Type type) =>
            Engine.sceneObjects().Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject)?.transform ?? ((Component)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab, keep;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform();
            attach(transform);
            Engine.register(this);
        }

        internal void attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy =>
            active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Engine.activate(this);
            else if (was && !activeInHierarchy) Engine.deactivate(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            attach(component);
            if (component is MonoBehaviour behaviour) Engine.enable(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public bool CompareTag(string tag) => this.tag == tag;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.startCoroutine(this, routine);
    }

    /// <summary>A running coroutine: what it waits for decides in which part of a frame it resumes.</summary>
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object waiting;
        internal float until;
        internal int frame;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform mParent;
        float mAngle;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get => mParent; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            float angle = worldAngle;
            mParent?.children.Remove(this);
            mParent = parent;
            parent?.children.Add(this);
            position = world;
            mAngle = angle - (parent?.worldAngle ?? 0);
        }

        public Vector3 position
        {
            get => mParent == null ? localPosition : mParent.position + localPosition;
            set => localPosition = mParent == null ? value : value - mParent.position;
        }

        float worldAngle => mAngle + (mParent?.worldAngle ?? 0);

        /// <summary>Only z turns, in 2D; it reads back in 0..360.</summary>
        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, ((worldAngle % 360) + 360) % 360);
            set => mAngle = value.z - (mParent?.worldAngle ?? 0);
        }

        public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.eulerAngles; }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = mParent?.lossyScale ?? new Vector3(1, 1, 1);
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }
    }

    public class RectTransform : Transform
    {
    }
}
