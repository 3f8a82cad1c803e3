// Stand-in for UniVRM's spring bones and their sphere colliders: a Verlet chain per root bone, stepped in LateUpdate or by Evaluate.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VRM
{
    public class VRMSpringBoneColliderGroup : MonoBehaviour
    {
        [Serializable]
        public class SphereCollider
        {
            public Vector3 Offset;
            public float Radius;
        }

        public SphereCollider[] Colliders = new SphereCollider[0];
    }

    public class VRMSpringBone : MonoBehaviour
    {
        public string m_comment;
        public float m_stiffnessForce = 1.0f;
        public float m_gravityPower;
        public Vector3 m_gravityDir = new Vector3(0, -1, 0);
        /// <summary>Added to every tail each step, like gravity; (0,0,0) is no wind.</summary>
        public Vector3 m_windDir;
        public float m_dragForce = 0.4f;
        public Transform m_center;
        public List<Transform> RootBones = new List<Transform>();
        public float m_hitRadius = 0.02f;
        public VRMSpringBoneColliderGroup[] ColliderGroups = new VRMSpringBoneColliderGroup[0];

        Dictionary<Transform, Quaternion> initialLocalRotations;
        readonly List<Joint> joints = new List<Joint>();

        /// <summary>
        /// Rebuilds the chains under RootBones. With force, or on the first call, the current
        /// rotations become the rest pose; otherwise the bones first go back to the recorded rest pose.
        /// </summary>
        public void Setup(bool force = false)
        {
            if (RootBones == null) return;
            if (force || initialLocalRotations == null) initialLocalRotations = new Dictionary<Transform, Quaternion>();
            else
            {
                foreach (var kv in initialLocalRotations) if (kv.Key != null) kv.Key.localRotation = kv.Value;
                initialLocalRotations.Clear();
            }
            joints.Clear();
            foreach (var root in RootBones.Where(r => r != null))
            {
                foreach (var t in root.GetComponentsInChildren<Transform>(true)) initialLocalRotations[t] = t.localRotation;
                SetupRecursive(root);
            }
        }

        void SetupRecursive(Transform t)
        {
            Vector3 localTail;
            if (t.childCount == 0)
            {
                var delta = t.parent != null ? t.position - t.parent.position : Vector3.up;
                localTail = t.worldToLocalMatrix.MultiplyPoint(t.position + delta.normalized * 0.07f);
            }
            else
            {
                var child = t.GetChild(0);
                localTail = Vector3.Scale(child.localPosition, child.lossyScale);
            }
            joints.Add(new Joint(m_center, t, localTail));
            foreach (Transform c in t) SetupRecursive(c);
        }

        void LateUpdate() => Evaluate(Time.deltaTime);

        internal static float MaxScale(Transform t) => Mathf.Max(t.lossyScale.x, Mathf.Max(t.lossyScale.y, t.lossyScale.z));

        /// <summary>Advances the chains by deltaTime seconds.</summary>
        public void Evaluate(float deltaTime)
        {
            if (joints.Count == 0) Setup();
            var spheres = (ColliderGroups ?? new VRMSpringBoneColliderGroup[0]).Where(g => g != null)
                .SelectMany(g => g.Colliders.Select(c => (position: g.transform.TransformPoint(c.Offset),
                    radius: c.Radius * MaxScale(g.transform))))
                .ToList();
            var external = m_gravityDir * (m_gravityPower * deltaTime) + m_windDir;
            foreach (var j in joints) j.Update(m_center, m_stiffnessForce * deltaTime, m_dragForce, external, m_hitRadius, spheres);
        }

        sealed class Joint
        {
            readonly Transform transform;
            readonly Vector3 boneAxis;
            readonly float length;
            readonly Quaternion localRotation;
            Vector3 currentTail, prevTail;

            public Joint(Transform center, Transform transform, Vector3 localTail)
            {
                this.transform = transform;
                var worldTail = transform.TransformPoint(localTail);
                currentTail = prevTail = center != null ? center.InverseTransformPoint(worldTail) : worldTail;
                localRotation = transform.localRotation;
                boneAxis = localTail.normalized;
                length = localTail.magnitude;
            }

            Quaternion ParentRotation => transform.parent != null ? transform.parent.rotation : Quaternion.identity;

            public void Update(Transform center, float stiffness, float drag, Vector3 external, float hitRadius, List<(Vector3 position, float radius)> spheres)
            {
                var current = center != null ? center.TransformPoint(currentTail) : currentTail;
                var prev = center != null ? center.TransformPoint(prevTail) : prevTail;
                var next = current + (current - prev) * (1.0f - drag) + ParentRotation * localRotation * boneAxis * stiffness + external;
                var origin = transform.position;
                next = origin + (next - origin).normalized * length;
                foreach (var s in spheres)
                {
                    var r = hitRadius + s.radius;
                    if ((next - s.position).sqrMagnitude <= r * r)
                    {
                        var pushed = s.position + (next - s.position).normalized * r;
                        next = origin + (pushed - origin).normalized * length;
                    }
                }
                prevTail = center != null ? center.InverseTransformPoint(current) : current;
                currentTail = center != null ? center.InverseTransformPoint(next) : next;
                var rotation = ParentRotation * localRotation;
                transform.rotation = Quaternion.FromToRotation(rotation * boneAxis, next - origin) * rotation;
            }
        }
    }

    public static class VRMSpringBoneUtil
    {
        /// <summary>
        /// Copies the spring bones of src onto dst, their bones found by name under dstRootBone; with
        /// copyColliders the collider groups are copied onto the bones of the same name too.
        /// </summary>
        public static void CopySpringBones(GameObject src, GameObject dst, Transform dstRootBone, bool copyColliders)
        {
            var byName = new Dictionary<string, Transform>();
            foreach (var t in dstRootBone.GetComponentsInChildren<Transform>(true)) if (!byName.ContainsKey(t.name)) byName[t.name] = t;
            Copy(src, dst, t => t != null && byName.TryGetValue(t.name, out var d) ? d : null, copyColliders, false);
        }

        /// <summary>Copies springs and collider groups; convert keeps collider offsets in place when the bones' frames differ.</summary>
        internal static void Copy(GameObject src, GameObject dst, Func<Transform, Transform> map, bool copyColliders, bool convert)
        {
            var groups = new Dictionary<VRMSpringBoneColliderGroup, VRMSpringBoneColliderGroup>();
            if (copyColliders)
            {
                foreach (var g in src.GetComponentsInChildren<VRMSpringBoneColliderGroup>(true))
                {
                    var bone = map(g.transform);
                    if (bone == null) continue;
                    var copy = bone.gameObject.AddComponent<VRMSpringBoneColliderGroup>();
                    var scale = convert ? VRMSpringBone.MaxScale(g.transform) : 1;
                    copy.Colliders = g.Colliders.Select(c => new VRMSpringBoneColliderGroup.SphereCollider
                    {
                        Offset = convert ? bone.InverseTransformPoint(g.transform.TransformPoint(c.Offset)) : c.Offset,
                        Radius = c.Radius * scale,
                    }).ToArray();
                    groups[g] = copy;
                }
            }
            foreach (var s in src.GetComponentsInChildren<VRMSpringBone>(true))
            {
                var d = dst.AddComponent<VRMSpringBone>();
                d.enabled = s.enabled;
                d.m_comment = s.m_comment;
                d.m_stiffnessForce = s.m_stiffnessForce;
                d.m_gravityPower = s.m_gravityPower;
                d.m_gravityDir = s.m_gravityDir;
                d.m_windDir = s.m_windDir;
                d.m_dragForce = s.m_dragForce;
                d.m_center = map(s.m_center);
                d.m_hitRadius = s.m_hitRadius;
                d.RootBones = (s.RootBones ?? new List<Transform>()).Select(map).Where(t => t != null).ToList();
                d.ColliderGroups = (s.ColliderGroups ?? new VRMSpringBoneColliderGroup[0])
                    .Where(g => g != null && groups.ContainsKey(g)).Select(g => groups[g]).ToArray();
            }
        }
    }
}
