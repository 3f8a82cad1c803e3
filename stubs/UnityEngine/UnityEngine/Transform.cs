// Stand-in for the Unity engine's Transform: a parent/children tree whose world values are computed from the parents.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    /// <summary>
    /// A root has no siblings here: GetSiblingIndex gives 0 and SetSiblingIndex does nothing, while
    /// Unity orders root objects within their scene.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;
        Vector3 localPositionField, localScaleField = Vector3.one;
        Quaternion localRotationField = Quaternion.identity;

        protected Transform() { }

        public bool hasChanged { get; set; }
        public Vector3 localPosition { get => localPositionField; set { localPositionField = value; Changed(); } }
        public Quaternion localRotation { get => localRotationField; set { localRotationField = value; Changed(); } }
        public Vector3 localScale { get => localScaleField; set { localScaleField = value; Changed(); } }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        void Changed() { hasChanged = true; foreach (var c in children) c.Changed(); }

        public Vector3 position
        {
            get => parentField == null ? localPositionField : parentField.TransformPoint(localPositionField);
            set => localPosition = parentField == null ? value : parentField.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentField == null ? localRotationField : parentField.rotation * localRotationField;
            set => localRotation = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>
        /// Scale is multiplied axis by axis with the parent's lossyScale, whatever the rotation
        /// between them, while Unity takes it from the world matrix; a rotated child under a parent
        /// with unequal axis scales therefore gets a different value here than in Unity.
        /// </summary>
        public Vector3 lossyScale => parentField == null ? localScaleField : Vector3.Scale(parentField.lossyScale, localScaleField);
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                var local = Matrix4x4.TRS(localPositionField, localRotationField, localScaleField);
                return parentField == null ? local : parentField.localToWorldMatrix * local;
            }
        }
        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation) { this.position = position; this.rotation = rotation; }

        Vector3 ToParent(Vector3 p) => localRotationField * Vector3.Scale(localScaleField, p) + localPositionField;
        Vector3 FromParent(Vector3 p) => Divide(Quaternion.Inverse(localRotationField) * (p - localPositionField), localScaleField);
        static Vector3 Divide(Vector3 v, Vector3 s) => new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);

        public Vector3 TransformPoint(Vector3 position) { var p = ToParent(position); return parentField == null ? p : parentField.TransformPoint(p); }
        public Vector3 InverseTransformPoint(Vector3 position) => FromParent(parentField == null ? position : parentField.InverseTransformPoint(position));
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;

        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var dir = worldPosition - position;
            if (dir != Vector3.zero) rotation = Quaternion.LookRotation(dir, worldUp);
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        // Tree
        public Transform parent { get => parentField; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t.parentField != null) t = t.parentField; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        public bool IsChildOf(Transform parent) { for (var t = this; t != null; t = t.parentField) if (t == parent) return true; return false; }
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = part == "" ? t : t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public int GetSiblingIndex() => parentField == null ? 0 : parentField.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            if (parentField == null) return;
            var list = parentField.children;
            list.Remove(this);
            list.Insert(System.Math.Max(0, System.Math.Min(index, list.Count)), this);
            Engine.ChildrenChanged(parentField);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentField) return;
            if (p != null && p.IsChildOf(this)) { Debug.LogError("Cannot make a GameObject a child of itself or of its own children."); return; }
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            var old = parentField;
            Engine.ParentChanged(this, "OnBeforeTransformParentChanged");
            SetParentRaw(p);
            if (worldPositionStays)
            {
                localPositionField = p == null ? pos : p.InverseTransformPoint(pos);
                localRotationField = p == null ? rot : Quaternion.Inverse(p.rotation) * rot;
                localScaleField = p == null ? scale : Divide(scale, p.lossyScale);
            }
            Changed();
            if (old != null) Engine.ChildrenChanged(old);
            if (p != null) Engine.ChildrenChanged(p);
            gameObject.RefreshActive(p == null || p.gameObject.activeInHierarchy);
            Engine.ParentChanged(this, "OnTransformParentChanged");
        }
        internal void SetParentRaw(Transform p)
        {
            parentField?.children.Remove(this);
            parentField = p;
            p?.children.Add(this);
        }
        internal void CopyLocal(Transform t) { localPositionField = t.localPositionField; localRotationField = t.localRotationField; localScaleField = t.localScaleField; }
        // A Transform subclass (RectTransform) replacing this one takes its place in the tree.
        internal void TakeOver(Transform old)
        {
            CopyLocal(old);
            var p = old.parentField;
            if (p != null) p.children[p.children.IndexOf(old)] = this;
            parentField = p;
            foreach (var c in old.children) { c.parentField = this; children.Add(c); }
            old.children.Clear();
        }
    }
}
