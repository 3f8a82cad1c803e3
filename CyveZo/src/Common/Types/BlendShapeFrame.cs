/*
 * Stores one blend shape frame: a weight and per-vertex position, normal and tangent deltas. It
 * converts these either to repeated protobuf fields through `SerializableArrayConversionUtil` or
 * to raw byte strings through `UnsafeArrayConversionUtil`. The two formats are chosen by which
 * interface the caller uses: `Protobuf.BlendShapeFrame` through the public `ToProtobuf`, and
 * `RawBlendShapeFrame` through the explicit one. Neither `FromProtobuf` overload reads
 * `schemaVersion`; each replaces all four properties.
 */
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types.Serializable;
using CyveZo.Protobuf;
using Vector3 = UnityEngine.Vector3;

namespace CyveZo.Common.Types
{
	public sealed class BlendShapeFrame : IProtobufConvertibleObject<Protobuf.BlendShapeFrame>, IProtobufConvertibleObject<RawBlendShapeFrame>
	{
		public float Weight { get; set; }
		public Vector3[] DeltaVertices { get; set; }
		public Vector3[] DeltaNormals { get; set; }
		public Vector3[] DeltaTangents { get; set; }

		/// <summary>
		/// `ToArray` allocates new arrays, and `Vector3` is a struct, so edits to the clone's
		/// deltas never reach the source. Every array must be non-null, or `ToArray` throws.
		/// </summary>
		public BlendShapeFrame CloneDeep()
		{
			return new BlendShapeFrame()
			{
				Weight = Weight,
				DeltaVertices = DeltaVertices.ToArray(),
				DeltaNormals = DeltaNormals.ToArray(),
				DeltaTangents = DeltaTangents.ToArray(),
			};
		}

		public Protobuf.BlendShapeFrame ToProtobuf()
		{
			var message = new Protobuf.BlendShapeFrame()
			{
				Weight = Weight,
			};
			message.DeltaVertices.AddRange(SerializableArrayConversionUtil.ToVRoid(DeltaVertices));
			message.DeltaNormals.AddRange(SerializableArrayConversionUtil.ToVRoid(DeltaNormals));
			message.DeltaTangents.AddRange(SerializableArrayConversionUtil.ToVRoid(DeltaTangents));
			return message;
		}

		/// <summary>
		/// The three arrays are rebuilt independently, so nothing here checks that their lengths
		/// match each other or a mesh's vertex count.
		/// </summary>
		public void FromProtobuf(int schemaVersion, Protobuf.BlendShapeFrame serialized)
		{
			Weight = serialized.Weight;
			DeltaVertices = SerializableArrayConversionUtil.ToUnity(serialized.DeltaVertices);
			DeltaNormals = SerializableArrayConversionUtil.ToUnity(serialized.DeltaNormals);
			DeltaTangents = SerializableArrayConversionUtil.ToUnity(serialized.DeltaTangents);
		}

		/// <summary>
		/// `ByteString.CopyFrom` copies the converted bytes, so the message owns its buffers and
		/// later edits to the arrays do not affect it.
		/// </summary>
		RawBlendShapeFrame IProtobufConvertibleObject<RawBlendShapeFrame>.ToProtobuf()
		{
			return new RawBlendShapeFrame()
			{
				Weight = Weight,
				DeltaVertices = Google.Protobuf.ByteString.CopyFrom(Unsafe.UnsafeArrayConversionUtil.ConvertToBytes(DeltaVertices)),
				DeltaNormals = Google.Protobuf.ByteString.CopyFrom(Unsafe.UnsafeArrayConversionUtil.ConvertToBytes(DeltaNormals)),
				DeltaTangents = Google.Protobuf.ByteString.CopyFrom(Unsafe.UnsafeArrayConversionUtil.ConvertToBytes(DeltaTangents)),
			};
		}

		/// <summary>
		/// `ToByteArray` returns a copy of each byte string before it is reinterpreted as `Vector3`
		/// elements.
		/// </summary>
		public void FromProtobuf(int schemaVersion, RawBlendShapeFrame serialized)
		{
			Weight = serialized.Weight;
			DeltaVertices = Unsafe.UnsafeArrayConversionUtil.ConvertFromBytes<Vector3>(serialized.DeltaVertices.ToByteArray());
			DeltaNormals = Unsafe.UnsafeArrayConversionUtil.ConvertFromBytes<Vector3>(serialized.DeltaNormals.ToByteArray());
			DeltaTangents = Unsafe.UnsafeArrayConversionUtil.ConvertFromBytes<Vector3>(serialized.DeltaTangents.ToByteArray());
		}
	}
}
