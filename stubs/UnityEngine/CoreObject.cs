// Stand-in for UnityEngine.Object, GameObject and ScriptableObject (Unity engine), written for this build; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextId;
        private readonly int _id = ++_nextId;
        internal bool destroyed;

        public string name { get; set; } = "";

        public int GetInstanceID() => _id;

        /// <summary>
        /// This uses the short type name, while Unity's text has the full one, such as
        /// UnityEngine.GameObject.
        /// </summary>
        public override string ToString() => $"{name} ({GetType().Name})";
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => _id;

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);

        /// <summary>Copies this object's fields, with an id of its own.</summary>
        internal Object CloneObject()
        {
            var copy = (Object)MemberwiseClone();
            typeof(Object).GetField("_id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(copy, ++_nextId);
            return copy;
        }

        /// <summary>
        /// Only a GameObject can be cloned here; any other original passes null to CloneHierarchy.
        /// Unity copies a component's whole object and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => (T)(Object)GameObject.CloneHierarchy(original as GameObject, position, rotation);

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        /// <summary>Destroys at the end of the frame in which the delay has run out, as Unity does.</summary>
        public static void Destroy(Object obj, float t)
        {
            FrameLoop.ScheduleDestroy(obj, Time.time + t);
        }

        public static void DestroyImmediate(Object obj) => DestroyNow(obj);

        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            switch (obj)
            {
                case GameObject go: go.DestroyHierarchy(); break;
                case Component c: c.gameObject.RemoveComponent(c); break;
                default: obj.destroyed = true; break;
            }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in GameObject.All.ToList())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (var comp in go.components)
                    if (comp is T t) found.Add(t);
            }
            return found.ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var so = (T)Activator.CreateInstance(typeof(T), true);
            // Only OnEnable is sent here, while Unity sends Awake before OnEnable to a new
            // ScriptableObject.
            Lifecycle.Call(so, "OnEnable");
            return so;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        private bool _activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            var tr = new Transform();
            tr.Attach(this);
            components.Add(tr);
            transform = tr;
            All.Add(this);
        }

        public Transform transform { get; private set; }
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => !destroyed && _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            if (activeInHierarchy) Lifecycle.Activate(this);
            else Lifecycle.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            var comp = (Component)Activator.CreateInstance(componentType, true);
            comp.Attach(this);
            components.Add(comp);
            if (activeInHierarchy) Lifecycle.Awaken(comp);
            return comp;
        }

        internal void RemoveComponent(Component c)
        {
            Lifecycle.Disable(c);
            Lifecycle.DestroyCallback(c);
            components.Remove(c);
            c.destroyed = true;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public Component GetComponentInChildren(Type type, bool includeInactive = false)
            => GetComponentsInChildren<Component>(includeInactive).FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, list);
        }

        public static GameObject Find(string name) => All.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        internal void DestroyHierarchy()
        {
            foreach (Transform child in transform.Cast<Transform>().ToList()) child.gameObject.DestroyHierarchy();
            if (activeInHierarchy) Lifecycle.Deactivate(this);
            foreach (var c in components.ToList())
            {
                Lifecycle.DestroyCallback(c);
                c.destroyed = true;
            }
            transform.SetParent(null, false);
            destroyed = true;
            All.Remove(this);
        }

        /// <summary>Clones an object with its components and children.</summary>
        internal static GameObject CloneHierarchy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = CopyTree(original);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            // Awake and OnEnable run here even when the copy is inactive, while Unity waits until
            // a copied object is active in the hierarchy.
            Lifecycle.Activate(clone);
            return clone;
        }

        private static GameObject CopyTree(GameObject src)
        {
            var copy = new GameObject(src.name) { layer = src.layer, tag = src.tag, _activeSelf = src._activeSelf };
            copy.transform.localPosition = src.transform.localPosition;
            copy.transform.localRotation = src.transform.localRotation;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                // This is a shallow field copy, so references to objects inside the original keep
                // pointing at the original; Unity redirects them to the matching copies.
                var cc = (Component)c.CloneObject();
                cc.Attach(copy);
                Lifecycle.ResetState(cc);
                copy.components.Add(cc);
            }
            foreach (Transform child in src.transform)
                CopyTree(child.gameObject).transform.SetParent(copy.transform, false);
            return copy;
        }
    }
}
