// Stand-in for the Unity engine's object model: Object, its null semantics, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    [Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int lastId;
        readonly int instanceId = ++lastId;
        internal bool destroyed, destroyQueued;

        string nameField = "";
        public virtual string name { get => nameField; set => nameField = value; }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => instanceId;
        public override int GetHashCode() => instanceId;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override string ToString() => $"{name} ({GetType().FullName})";

        static bool IsNull(Object o) => ReferenceEquals(o, null);
        public static bool operator ==(Object x, Object y)
        {
            if (IsNull(x)) return IsNull(y) || y.destroyed;
            if (IsNull(y)) return x.destroyed;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => !IsNull(o) && !o.destroyed;

        // Destroy waits for the end of the frame (or t seconds); DestroyImmediate acts now.
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t > 0f) Engine.DestroyAt(obj, Time.time + t);
            else if (!obj.destroyQueued) { obj.destroyQueued = true; Engine.QueueDestroy(obj); }
        }
        public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
        /// <summary>
        /// allowDestroyingAssets is ignored here, so any live object is destroyed; Unity refuses,
        /// with an error, to destroy an asset unless it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if (obj) obj.DestroyNow(); }
        internal virtual void DestroyNow() => destroyed = true;

        // Active objects only, as Unity finds them.
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in GameObject.all.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) return g;
                foreach (var c in go.components) if (c is T t && !c.destroyed && (!(c is Behaviour b) || b.enabled)) return t;
            }
            return ScriptableObject.live.OfType<T>().FirstOrDefault(o => o);
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Instantiate(original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static Object Instantiate(Object original) => Clone(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, (position, rotation));

        static Object Clone(Object original, Transform parent, bool worldStays, (Vector3 p, Quaternion r)? pose)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var root = original as GameObject ?? (original as Component)?.gameObject;
            if (root == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                var map = new Dictionary<Object, Object> { [original] = copy };
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                (copy as ScriptableObject)?.Created();
                return copy;
            }
            var pairs = new Dictionary<Object, Object>();
            var clone = root.CloneTree(pairs);
            foreach (var kv in pairs) if (kv.Key is Component) CopyFields(kv.Key, kv.Value, pairs);
            clone.name = root.name + "(Clone)";
            var t = clone.transform;
            if (pose.HasValue) { t.SetParent(parent, false); t.position = pose.Value.p; t.rotation = pose.Value.r; }
            else
            {
                if (worldStays) { t.localPosition = root.transform.position; t.localRotation = root.transform.rotation; t.localScale = root.transform.lossyScale; }
                t.SetParent(parent, worldStays);
            }
            clone.Activate();
            return original is GameObject ? clone : pairs[original];
        }

        // Unity copies what it serializes: every field of its own types, the serialized fields of scripts.
        static readonly HashSet<Type> ownBase = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(ScriptableObject), typeof(GameObject), typeof(Transform) };
        internal static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth = 0)
        {
            (from as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            if (from is Object fo && to is Object tobj) { tobj.name = fo.name; tobj.hideFlags = fo.hideFlags; }
            if (from is Behaviour fb) ((Behaviour)to).enabledField = fb.enabledField;
            for (var type = from.GetType(); type != null && !ownBase.Contains(type) && type != typeof(object); type = type.BaseType)
            {
                bool engine = type.Assembly == typeof(Object).Assembly;
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!engine && !IsSerialized(f)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map, !engine, depth));
                }
            }
            (to as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }

        static bool IsSerialized(FieldInfo f) =>
            !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && IsSerializable(f.FieldType);
        static bool IsSerializable(Type t) =>
            t.IsArray ? IsSerializable(t.GetElementType())
            : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? IsSerializable(t.GetGenericArguments()[0])
            : t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsUserSerializable(t);
        static bool IsUserSerializable(Type t) => t.IsSerializable && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !typeof(Object).IsAssignableFrom(t) && !(t.Namespace ?? "").StartsWith("System");

        static object CopyValue(object v, Dictionary<Object, Object> map, bool deep, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                // Each UnityEvent is replaced by a new empty one, so a clone loses every listener;
                // Unity carries the persistent listeners, those set in the Inspector, over to the
                // clone.
                case Events.UnityEventBase _: return Activator.CreateInstance(v.GetType());
                case Array a:
                    var arr = (Array)a.Clone();
                    if (!a.GetType().GetElementType().IsPrimitive)
                        for (int i = 0; i < arr.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map, deep, depth + 1), i);
                    return arr;
                case IList list when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var l = (IList)Activator.CreateInstance(v.GetType(), list.Count);
                    foreach (var e in list) l.Add(CopyValue(e, map, deep, depth + 1));
                    return l;
            }
            var t = v.GetType();
            if (t.IsValueType) return v;
            if (IsUserSerializable(t) && depth < 10 && t.GetConstructor(Type.EmptyTypes) != null)
            {
                var copy = Activator.CreateInstance(t);
                CopyFields(v, copy, map, depth + 1);
                return copy;
            }
            if (!deep && v is ICollection && t.IsGenericType && t.GetConstructor(new[] { typeof(IEnumerable<>).MakeGenericType(t.GetGenericArguments().Length == 2 ? typeof(KeyValuePair<,>).MakeGenericType(t.GetGenericArguments()) : t.GetGenericArguments()[0]) }) is ConstructorInfo ctor)
                return ctor.Invoke(new[] { v });
            return v;
        }
    }
}
