// Stand-in for the Unity engine's GameObject: components, activity, tree search.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// Every live scene object sits in a static list that Find walks, matching by name and then by
    /// the chain of parent names. activeInHierarchy is a cached flag that SetActive, MakeAsset and
    /// DestroyNow push down the child tree. CloneTree builds an unwoken copy for Instantiate.
    /// </summary>
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool activeCached, dontDestroyOnLoad, dying, isAsset;
        internal Scene sceneField = SceneManager.GetActiveScene();

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform), true) { }
        GameObject(string name, Type transformType, bool active)
        {
            this.name = name;
            activeSelf = active;
            activeCached = active && !Engine.LoadingScene;
            AddRaw(transformType);
            all.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf { get; private set; }
        public bool activeInHierarchy => activeCached;
        [Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
        public bool active { get => activeInHierarchy; set => SetActive(value); }
        /// <summary>
        /// Any int is stored here; Unity's layer setter accepts only 0 to 31 and reports an error
        /// for other values.
        /// </summary>
        public int layer { get; set; }
        public Scene scene => dontDestroyOnLoad ? Scene.dontDestroyOnLoadScene : sceneField;

        public static GameObject Find(string name)
        {
            bool absolute = name.StartsWith("/");
            var parts = name.Trim('/').Split('/');
            foreach (var go in all)
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                var t = go.transform;
                int i = parts.Length - 1;
                while (i > 0 && t.parent != null && t.parent.name == parts[i - 1]) { t = t.parent; i--; }
                if (i == 0 && (!absolute || t.parent == null)) return go;
            }
            return null;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            Primitives.Build(go, type);
            return go;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            var parent = transform.parent;
            RefreshActive(parent == null || parent.gameObject.activeInHierarchy);
        }

        // Brings the cached activity in line with the tree, calling Awake/OnEnable/OnDisable as Unity does.
        internal void RefreshActive(bool parentActive)
        {
            bool now = activeSelf && parentActive && !dying && !isAsset && !Engine.LoadingScene;
            if (now == activeCached) return;
            activeCached = now;
            foreach (var c in components.ToArray())
            {
                if (c.destroyed || c.gameObject != this) continue;
                if (now) Engine.Activate(c);
                else Engine.Deactivate(c);
            }
            foreach (var child in transform.children.ToArray()) child.gameObject.RefreshActive(now);
        }
        // A prefab: kept out of the scene, never woken; Instantiate makes scene copies of it.
        internal void MakeAsset()
        {
            RefreshActive(false);
            foreach (var g in SelfAndDescendants(true).ToArray()) { g.isAsset = true; all.Remove(g); }
        }
        internal void Activate() => RefreshActive(transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r._type0, r._type1, r._type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType.IsInstanceOfType(transform)) return transform;
                var old = transform;
                var nt = (Transform)Activator.CreateInstance(componentType, true);
                nt.gameObjectField = this;
                nt.TakeOver(old);
                components[0] = nt;
                old.destroyed = true;
                return nt;
            }
            var c = AddRaw(componentType);
            if (activeInHierarchy) Engine.Activate(c);
            return c;
        }
        internal Component AddRaw(Type type)
        {
            if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException($"Cannot add component of type {type}");
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObjectField = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public Component[] GetComponents(Type type) => components.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();

        IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.SelfAndDescendants(includeInactive)) yield return g;
        }
        IEnumerable<GameObject> SelfAndAncestors(bool includeInactive)
        {
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) yield return t.gameObject;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => GetComponentsInParent<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInParent<T>(bool includeInactive) => SelfAndAncestors(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
        public void GetComponentsInParent<T>(bool includeInactive, List<T> results) { results.Clear(); results.AddRange(GetComponentsInParent<T>(includeInactive)); }

        // Builds the copy for Instantiate without waking it: the caller copies fields, then calls Activate.
        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, transform.GetType(), false) { activeSelf = activeSelf, layer = layer, hideFlags = hideFlags };
            copy.activeCached = false;
            map[this] = copy;
            map[transform] = copy.transform;
            copy.transform.CopyLocal(transform);
            foreach (var c in components.Skip(1)) if (!c.destroyed) map[c] = copy.AddRaw(c.GetType());
            foreach (var child in transform.children) child.gameObject.CloneTree(map).transform.SetParentRaw(copy.transform);
            return copy;
        }

        internal override void DestroyNow()
        {
            if (destroyed || dying) return;
            dying = true;
            RefreshActive(false);
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var c in components.ToArray()) Engine.Destroyed(c);
            transform.SetParentRaw(null);
            all.Remove(this);
            destroyed = true;
        }
    }
}
