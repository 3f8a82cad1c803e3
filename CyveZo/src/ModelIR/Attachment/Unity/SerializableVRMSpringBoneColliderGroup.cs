/*
 * Records a collider group's attached bone and its sphere colliders so they can be saved to
 * protobuf and written back to a VRMSpringBoneColliderGroup component. FromComponent reads the
 * group as it stands. ToProtobuf and FromProtobuf copy the bone id and hand each sphere to
 * SerializableVRMSpringBoneSphereCollider. ToComponent puts the spheres back onto a component,
 * scaled to that component's transform.
 */
using UnityEngine;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using System.Linq;
using VRM;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using VRMSpringBoneColliderGroup = VRM.VRMSpringBoneColliderGroup;

namespace CyveZo.ModelIR.Attachment.Unity
{
    public sealed class SerializableVRMSpringBoneColliderGroup : IProtobufConvertibleObject<Protobuf.VRMSpringBoneColliderGroup>
    {
        public UnresolvedBoneId AttachedBoneName { get; set; }
        public SerializableVRMSpringBoneSphereCollider[] Colliders { get; set; }

        public static SerializableVRMSpringBoneColliderGroup FromComponent(VRMSpringBoneColliderGroup colliderGroup, Dictionary<string, UnresolvedBoneId> additionalBoneMap)
        {
            var vrmSpringBoneColliderGroup = new SerializableVRMSpringBoneColliderGroup();

            UnresolvedBoneId unresolvedBoneId;

            // The bone is named after the transform the group sits on. A name found in
            // additionalBoneMap takes the mapped id; any other name becomes a fresh id built from
            // the name.
            if (additionalBoneMap.TryGetValue(colliderGroup.transform.name, out unresolvedBoneId))
            {
                vrmSpringBoneColliderGroup.AttachedBoneName = unresolvedBoneId;
            }
            else
            {
                vrmSpringBoneColliderGroup.AttachedBoneName = new UnresolvedBoneId(colliderGroup.transform.name);
            }

            var colliders = new List<SerializableVRMSpringBoneSphereCollider>();

            // Offsets and radii are copied as stored on the component, with no scale applied.
            foreach (var sphereCollider in colliderGroup.Colliders)
            {
                colliders.Add(SerializableVRMSpringBoneSphereCollider.FromObject(sphereCollider));
            }

            vrmSpringBoneColliderGroup.Colliders = colliders.ToArray();

            return vrmSpringBoneColliderGroup;
        }

        public void ToComponent(VRMSpringBoneColliderGroup colliderGroup)
        {
            // The factor is the cube root of the product of the three lossy scale axes. For
            // example, lossy scale (2, 4, 1) gives a product of 8 and a cube root of 2, so every
            // offset and radius doubles. A zero axis gives 0, and a negative product makes
            // Mathf.Pow return NaN.
            var scale = Mathf.Pow(colliderGroup.transform.lossyScale.x * colliderGroup.transform.lossyScale.y * colliderGroup.transform.lossyScale.z, ((float) 1.0) / 3);

            // The component's whole collider array is replaced, and any previous colliders on it
            // are dropped.
            colliderGroup.Colliders = Colliders.Select(colliderSettings => colliderSettings.ToObject(scale)).ToArray();
        }

        public CyveZo.Protobuf.VRMSpringBoneColliderGroup ToProtobuf()
        {
            var protoVrmSpringBoneColliderGroup = new CyveZo.Protobuf.VRMSpringBoneColliderGroup
            {
                AttachedBoneName = AttachedBoneName.Value,
            };
            protoVrmSpringBoneColliderGroup.Colliders.AddRange(Colliders.Select(collider => collider.ToProtobuf()));
            return protoVrmSpringBoneColliderGroup;
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.VRMSpringBoneColliderGroup serialized)
        {
            AttachedBoneName = new UnresolvedBoneId(serialized.AttachedBoneName);
            Colliders = serialized.Colliders.Select(collider =>
            {
                var milaBexVrmSpringBoneSphereCollider = new SerializableVRMSpringBoneSphereCollider();
                milaBexVrmSpringBoneSphereCollider.FromProtobuf(schemaVersion, collider);
                return milaBexVrmSpringBoneSphereCollider;
            }).ToArray();
        }
    } // SerializableVRMSpringBoneColliderGroup
}
