/*
 * Holds one sphere collider's offset and radius. It copies them from the VRM sphere collider type
 * and back with a scale factor, and to and from the protobuf message with the offset converted
 * through SerializableTypeConversionUtil.
 */
using UnityEngine;
using Google.Protobuf.Collections;
using VRM;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using Vector3 = UnityEngine.Vector3;
using VRMSpringBoneColliderGroup = VRM.VRMSpringBoneColliderGroup;

namespace CyveZo.ModelIR.Attachment.Unity
{
    public sealed class SerializableVRMSpringBoneSphereCollider : IProtobufConvertibleObject<VRMSpringBoneSphereCollider>
    {
        public Vector3 Offset { get; set; }
        public float Radius { get; set; }

        public static SerializableVRMSpringBoneSphereCollider FromObject(VRMSpringBoneColliderGroup.SphereCollider sphereCollider)
        {
            return new SerializableVRMSpringBoneSphereCollider()
                {
                    Offset = sphereCollider.Offset,
                    Radius = sphereCollider.Radius,
                }
            ;
        }

        /// <summary>
        /// Both offset and radius are multiplied by scale, so a scale of 1 returns the stored
        /// values. This object itself is left unchanged.
        /// </summary>
        public VRMSpringBoneColliderGroup.SphereCollider ToObject(float scale)
        {
            return new VRMSpringBoneColliderGroup.SphereCollider
            {
                Offset = Offset * scale,
                Radius = Radius * scale,
            };
        }

        public CyveZo.Protobuf.VRMSpringBoneSphereCollider ToProtobuf()
        {
            return new CyveZo.Protobuf.VRMSpringBoneSphereCollider()
            {
                Offset = SerializableTypeConversionUtil.ToVRoid(Offset),
                Radius = Radius,
            };
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.VRMSpringBoneSphereCollider serialized)
        {
            // ToUnity is the counterpart of the ToVRoid call that ToProtobuf uses for the same
            // field.
            Offset = SerializableTypeConversionUtil.ToUnity(serialized.Offset);
            Radius = serialized.Radius;
        }
    } // SerializableVRMSpringBoneSphereCollider
}
