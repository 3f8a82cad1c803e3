/*
 * Holds a part's attachment point: the name of its parent bone plus a local Transform, which is
 * identity by default. It converts to and from its Protobuf message, and wraps that message in an
 * OptionalPartOrigin where null stands for absence. It can also expand into an UnresolvedSkeleton
 * with a single childless root bone.
 */
using System.Collections.Generic;
using Google.Protobuf;


namespace CyveZo.Common.Types
{
	public static class OptionalPartOriginExtension
	{
		public static Protobuf.OptionalPartOrigin ToOptionalProtobuf(this PartOrigin partOrigin)
		{
			var result = new Protobuf.OptionalPartOrigin();
			// Null clears the optional body, and ToOptionalObject maps a missing Body back to
			// null, so absence survives a round trip.
			if (partOrigin == null) result.ClearOptionalBody();
			else result.Body = partOrigin.ToProtobuf();
			return result;
		}

		public static PartOrigin ToOptionalObject(this Protobuf.OptionalPartOrigin serialized, int schemaVersion)
		{
			return (serialized?.Body == null) ? null : new PartOrigin(schemaVersion, serialized.Body);
		}
	}

	public sealed class PartOrigin : IProtobufConvertibleObject<Protobuf.PartOrigin>
	{
		/// <summary>
		/// This static field can use partOriginBoneName even though it is declared below, because a
		/// const is fixed at compile time.
		/// </summary>
		public static readonly UnresolvedBoneId partOriginBoneId = new UnresolvedBoneId(partOriginBoneName).MakeAdditional();

		public const string partOriginBoneName = "PartOrigin";

		private UnresolvedBoneId parentBoneName;

		public UnresolvedBoneId ParentBoneName
		{
			get => parentBoneName;
			set => parentBoneName = value;
		}

		private Transform transform;

		public Transform Transform
		{
			get => transform;
			set => transform = value;
		}

		public PartOrigin(UnresolvedBoneId parentBoneName)
		{
			this.parentBoneName = parentBoneName;
			transform = Transform.identity;
		}

		public PartOrigin(UnresolvedBoneId parentBoneName, Transform transform)
		{
			this.parentBoneName = parentBoneName;
			this.transform = transform;
		}

		public PartOrigin(int schemaVersion, Protobuf.PartOrigin serialized)
		{
			ParentBoneName = null;
			// FromProtobuf overwrites both fields, passing schemaVersion on to the transform
			// reader.
			FromProtobuf(schemaVersion, serialized);
		}

		public PartOrigin CloneDeep()
		{
			return new PartOrigin(parentBoneName, transform);
		}

		public UnresolvedSkeleton ToUnresolvedSkeleton()
		{
			// ParentBoneName.Value is read directly, so a null parent bone name throws here;
			// ToProtobuf has the same requirement.
			return new UnresolvedSkeleton
			{
				ParentBoneName = new UnresolvedBoneId(ParentBoneName.Value),
				RootBone = new UnresolvedBone
				{
					Id = partOriginBoneId,
					Transform = transform,
					Children = new Dictionary<UnresolvedBoneId, UnresolvedBone>(),
				},
			};
		}

		public Protobuf.PartOrigin ToProtobuf()
		{
			return new Protobuf.PartOrigin
			{
				ParentBoneName = parentBoneName.Value,
				Transform = transform.ToProtobuf(),
			};
		}

		public void FromProtobuf(int schemaVersion, Protobuf.PartOrigin serialized)
		{
			parentBoneName = new UnresolvedBoneId(serialized.ParentBoneName);
			transform = new Transform();
			transform.FromProtobuf(schemaVersion, serialized.Transform);
		}
	}
}
