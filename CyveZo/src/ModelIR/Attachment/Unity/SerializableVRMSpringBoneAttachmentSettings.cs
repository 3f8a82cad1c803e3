/*
 * Snapshot of one VRMSpringBone's settings that moves between the Unity component and its protobuf
 * message. FromComponent reads the component and reduces the center to a transform name; it turns
 * root bones and collider groups into bone ids through a name map. ToProtobuf and FromProtobuf
 * copy every field in both directions and convert the gravity vector through
 * SerializableTypeConversionUtil. Each collider group is handed to
 * SerializableVRMSpringBoneColliderGroup. Cleanup works on a live component, emptying and
 * destroying its collider groups.
 */
using System;
using UnityEngine;
using Google.Protobuf.Collections;
using System.Collections.Generic;
using System.Linq;
using VRM;
using CyveZo.Common.Types;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using CyveZo.Common;
using Vector3 = UnityEngine.Vector3;
using VRMSpringBoneColliderGroup = VRM.VRMSpringBoneColliderGroup;

namespace CyveZo.ModelIR.Attachment.Unity
{
	public sealed class SerializableVRMSpringBoneAttachmentSettings : IProtobufConvertibleObject<VRMSpringBoneAttachment>
	{
		public string Comment { get; set; }

		public float StiffnessForce { get; set; }

		public float GravityPower { get; set; }

		public Vector3 GravityDir { get; set; }

		public float DragForce { get; set; }

		public string CenterId { get; set; }

		/// <summary>
		/// One id per root bone, kept in the same order as the component's RootBones.
		/// </summary>
		public UnresolvedBoneId[] RootBonesId { get; set; }

		public float HitRadius { get; set; }

		public SerializableVRMSpringBoneColliderGroup[] ColliderGroups { get; set; }

		public static SerializableVRMSpringBoneAttachmentSettings FromComponent(VRMSpringBone vrmSpringBone, Dictionary<string, UnresolvedBoneId> additionalBoneMap)
		{
			// A missing center is stored as a null CenterId. Otherwise only the center transform's
			// name is kept, not a reference to it.
			return new SerializableVRMSpringBoneAttachmentSettings
			{
				Comment = vrmSpringBone.m_comment,
				StiffnessForce = vrmSpringBone.m_stiffnessForce,
				GravityPower = vrmSpringBone.m_gravityPower,
				GravityDir = vrmSpringBone.m_gravityDir,
				DragForce = vrmSpringBone.m_dragForce,
				CenterId = vrmSpringBone.m_center == null ? null : vrmSpringBone.m_center.name,
				RootBonesId = vrmSpringBone.RootBones.Select(transform =>
				{
					UnresolvedBoneId unresolvedBoneId;

					// Lookup is by transform name, so bones that share a name get the same id. A
					// name missing from additionalBoneMap becomes new UnresolvedBoneId(name).
					if (!additionalBoneMap.TryGetValue(transform.name, out unresolvedBoneId))
					{
						unresolvedBoneId = new UnresolvedBoneId(transform.name);
					}

					return unresolvedBoneId;
				}).ToArray(),
				HitRadius = vrmSpringBone.m_hitRadius,
				ColliderGroups = vrmSpringBone.ColliderGroups.Select(colliderGroup =>
				{
					return SerializableVRMSpringBoneColliderGroup.FromComponent(colliderGroup, additionalBoneMap);
				}).ToArray(),
			};
		}

		public static void Cleanup(VRMSpringBone vrmSpringBone)
		{
			// The old array is captured before the field is emptied, so the loop can still reach
			// and destroy the groups after the component no longer lists them.
			var colliderGroups = vrmSpringBone.ColliderGroups;

			vrmSpringBone.ColliderGroups = new VRMSpringBoneColliderGroup[] { };

			foreach (var colliderGroup in colliderGroups)
			{
				// Empty slots in the array are skipped rather than passed to DestroyImmediate.
				if (colliderGroup != null)
				{
					UnityEngine.Object.DestroyImmediate(colliderGroup);
				}
			}
		}

		public CyveZo.Protobuf.VRMSpringBoneAttachment ToProtobuf()
		{
			var protoVrmSpringBoneAttachment = new CyveZo.Protobuf.VRMSpringBoneAttachment
			{
				Comment = Comment,
				StiffnessForce = StiffnessForce,
				GravityPower = GravityPower,
				GravityDir = SerializableTypeConversionUtil.ToVRoid(GravityDir),
				DragForce = DragForce,
				CenterId = CenterId,
			};
			// RootBonesId and ColliderGroups must be non-null here, or Select throws. Each bone id
			// is flattened to its Value string.
			protoVrmSpringBoneAttachment.RootBonesId.AddRange(RootBonesId.Select(x => x.Value));
			protoVrmSpringBoneAttachment.HitRadius = HitRadius;
			protoVrmSpringBoneAttachment.ColliderGroups.AddRange(ColliderGroups.Select(colliderGroup =>
			{
				return colliderGroup.ToProtobuf();
			}));
			return protoVrmSpringBoneAttachment;
		}

		public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.VRMSpringBoneAttachment serialized)
		{
			Comment = serialized.Comment;
			StiffnessForce = serialized.StiffnessForce;
			GravityPower = serialized.GravityPower;
			GravityDir = SerializableTypeConversionUtil.ToUnity(serialized.GravityDir);
			DragForce = serialized.DragForce;
			CenterId = serialized.CenterId;
			// Every stored string becomes a fresh UnresolvedBoneId, so ids that first came from
			// additionalBoneMap return only as their Value strings.
			RootBonesId = serialized.RootBonesId.Select(x => new UnresolvedBoneId(x)).ToArray();
			HitRadius = serialized.HitRadius;
			// The schema version is passed down to each collider group so it can read its own
			// message.
			ColliderGroups = serialized.ColliderGroups.Select(colliderGroup =>
			{
				var milaBexVrmSpringBoneColliderGroup = new SerializableVRMSpringBoneColliderGroup();
				milaBexVrmSpringBoneColliderGroup.FromProtobuf(schemaVersion, colliderGroup);
				return milaBexVrmSpringBoneColliderGroup;
			}).ToArray();
		}
	} // SerializableVRMSpringBoneAttachmentSettings
}
