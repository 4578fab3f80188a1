// Stand-in for the Unity engine: objects, components and behaviours, as far as the game's scripts use them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // A destroyed object compares equal to null, as in Unity.
        internal virtual bool alive => true;

        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || !a.alive) && (b is null || !b.alive);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        // Clones a prefab's GameObject into the scene at the given place.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)(Object)((GameObject)(Object)original).Clone(position, rotation);

        // Takes effect at the end of the frame, or t seconds later.
        public static void Destroy(Object obj, float t = 0f) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        internal bool asset, kept, destroyed;
        internal override bool alive => !destroyed;

        // An asset (a prefab) stays outside every scene: it is not found, not run and not touched.
        public GameObject(string name = "New Game Object", bool asset = false)
        {
            this.name = name;
            this.asset = asset;
            AddComponent<Transform>();
            if (!asset) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && !asset)
            {
                Engine.behaviours.Add(b);
                b.Send("Awake");
            }
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            GameObject g = new GameObject(name + "(Clone)") { tag = tag };
            g.transform.localPosition = position;
            g.transform.rotation = rotation;
            foreach (Component c in components.Skip(1)) g.Attach(c.Copy());
            return g;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Sends a message to every behaviour of this object that has a method of that name.
        internal void Send(string method, object arg = null)
        {
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) b.Send(method, arg);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.alive && g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.alive && g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.alive && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal override bool alive => gameObject.alive;

        // A clone keeps the field values of the original.
        internal virtual Component Copy() => (Component)MemberwiseClone();

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
    }

    // Rotation is kept as state and does not turn Translate; children follow their parent's position only.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p)
        {
            parent = p;
            p.children.Add(this);
        }

        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public void Translate(Vector3 translation) => localPosition += translation;
        public void Rotate(Vector3 eulers) => rotation.eulerAngles += eulers;
    }

    public class RectTransform : Transform { }

    public class MonoBehaviour : Component
    {
        internal bool started;

        // Messages are found by name, private ones included, as Unity does.
        internal void Send(string method, object arg = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { target = this, method = methodName, due = Time.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.invokes.RemoveAll(r => r.target == this && r.method == methodName);
    }
}
