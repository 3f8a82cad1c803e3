/*
 * A data holder for one hair bone group, mainly hair id lists, bone and spring settings and weight
 * anchor points, converted member by member to and from its protobuf message. The Unity vectors in
 * WeightAnchorPoints go through the serializable conversion utilities in each direction.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using ProtobufHairBoneGroup = CyveZo.Protobuf.Specifics.HairBoneGroup;
using Vector3 = UnityEngine.Vector3;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class HairBoneGroup : IProtobufConvertibleObject<ProtobufHairBoneGroup>
    {
        public string Id { get; set; }
        public LocalizedString Name { get; set; }
        public string AdditionalSkeletonId { get; set; }
        public List<string> HairIds { get; set; }
        public List<string> AxisHintHairIds { get; set; }
        public int BoneCount { get; set; }
        public float SpringRootRate { get; set; }
        public float VRMSpringBoneStiffness { get; set; }
        public float VRMSpringBoneGravity { get; set; }
        public float VRMSpringBoneColliderRadius { get; set; }
        public List<Vector3> WeightAnchorPoints { get; set; }
        public bool AutoGrouping { get; set; }

        public HairBoneGroup CloneSpecificDeep()
        {
            // The lists are copied with ToList, so neither HairIds, AxisHintHairIds nor
            // WeightAnchorPoints may be null. Vector3 is a struct, so the copied anchor list
            // shares no state with the source. Name is copied through LocalizedString's
            // constructor.
            return new HairBoneGroup
            {
                Id = Id,
                Name = new LocalizedString(Name),
                AdditionalSkeletonId = AdditionalSkeletonId,
                HairIds = HairIds.ToList(),
                AxisHintHairIds = AxisHintHairIds.ToList(),
                BoneCount = BoneCount,
                SpringRootRate = SpringRootRate,
                VRMSpringBoneStiffness = VRMSpringBoneStiffness,
                VRMSpringBoneGravity = VRMSpringBoneGravity,
                VRMSpringBoneColliderRadius = VRMSpringBoneColliderRadius,
                WeightAnchorPoints = WeightAnchorPoints.ToList(),
                AutoGrouping = AutoGrouping
            };
        }

        public ProtobufHairBoneGroup ToProtobuf()
        {
            // Id, Name and AdditionalSkeletonId go in the initializer. The repeated fields are
            // appended afterwards, because protobuf repeated fields are read-only collections that
            // can only be filled.
            var serialized = new ProtobufHairBoneGroup
            {
                Id = Id,
                Name = Name,
                AdditionalSkeletonId = AdditionalSkeletonId,
            };
            serialized.HairIds.AddRange(HairIds);
            serialized.AxisHintHairIds.AddRange(AxisHintHairIds);
            serialized.BoneCount = BoneCount;
            serialized.SpringRootRate = SpringRootRate;
            serialized.VrmSpringBoneStiffness = VRMSpringBoneStiffness;
            serialized.VrmSpringBoneGravity = VRMSpringBoneGravity;
            serialized.VrmSpringBoneColliderRadius = VRMSpringBoneColliderRadius;
            // The anchor points are converted as a whole array into the message's vector type
            // before being appended.
            serialized.WeightAnchorPoints.AddRange(SerializableArrayConversionUtil.ToVRoid(WeightAnchorPoints));
            serialized.AutoGrouping = AutoGrouping;
            return serialized;
        }

        public void FromProtobuf(int schemaVersion, ProtobufHairBoneGroup serialized)
        {
            Id = serialized.Id;
            Name = serialized.Name;
            AdditionalSkeletonId = serialized.AdditionalSkeletonId;
            // ToList makes the id lists independent copies, so later edits do not touch the
            // message's repeated fields.
            HairIds = serialized.HairIds.ToList();
            AxisHintHairIds = serialized.AxisHintHairIds.ToList();
            BoneCount = serialized.BoneCount;
            SpringRootRate = serialized.SpringRootRate;
            VRMSpringBoneStiffness = serialized.VrmSpringBoneStiffness;
            VRMSpringBoneGravity = serialized.VrmSpringBoneGravity;
            VRMSpringBoneColliderRadius = serialized.VrmSpringBoneColliderRadius;
            // Each anchor point is converted back into a Unity Vector3 one element at a time.
            WeightAnchorPoints = serialized.WeightAnchorPoints.Select(x => SerializableTypeConversionUtil.ToUnity(x)).ToList();
            AutoGrouping = serialized.AutoGrouping;
        }
    }
}
