/*
 * Holds one named blend shape as two keys plus an ordered list of frames, and converts it to and
 * from two protobuf message shapes. The `Protobuf.BlendShape` path has each frame serialize its
 * vector arrays as repeated message fields. The `RawBlendShape` path has each frame pack them into
 * byte strings. Both `FromProtobuf` overloads pass `schemaVersion` down to every frame and replace
 * all three properties. `CloneDeep` copies the frames so that the clone shares no arrays with the
 * source.
 */
using System.Linq;
using CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
	public sealed class BlendShape : IProtobufConvertibleObject<Protobuf.BlendShape>, IProtobufConvertibleObject<RawBlendShape>
	{
		public string CompatKey { get; set; }
		public string PhysicalKey { get; set; }
		public BlendShapeFrame[] Frames { get; set; }

		public Protobuf.BlendShape ToProtobuf()
		{
			var message = new Protobuf.BlendShape()
			{
				CompatKey = CompatKey,
				PhysicalKey = PhysicalKey,
			};

			// Frames must be non-null here; an empty array yields a message with no frames.
			message.Frames.AddRange(Frames.Select(frame => frame.ToProtobuf()));

			return message;
		}

		public void FromProtobuf(int schemaVersion, Protobuf.BlendShape serialized)
		{
			CompatKey = serialized.CompatKey;
			PhysicalKey = serialized.PhysicalKey;
			Frames = serialized.Frames
				.Select(frame =>
				{
					var obj = new BlendShapeFrame();
					obj.FromProtobuf(schemaVersion, frame);
					return obj;
				})
				.ToArray();
		}

		/// <summary>
		/// This is an explicit implementation because both interfaces declare `ToProtobuf` with
		/// different return types. Callers must cast to
		/// `IProtobufConvertibleObject&lt;RawBlendShape&gt;` to get this form, as the frame cast
		/// below does.
		/// </summary>
		RawBlendShape IProtobufConvertibleObject<RawBlendShape>.ToProtobuf()
		{
			var message = new RawBlendShape()
			{
				CompatKey = CompatKey,
				PhysicalKey = PhysicalKey,
			};

			message.Frames.AddRange(Frames.Select(frame => ((IProtobufConvertibleObject<RawBlendShapeFrame>)frame).ToProtobuf()));

			return message;
		}

		public BlendShape CloneDeep()
		{
			return new BlendShape()
			{
				CompatKey = CompatKey,
				PhysicalKey = PhysicalKey,
				Frames = Frames.Select(frame => frame.CloneDeep()).ToArray(),
			};
		}

		public void FromProtobuf(int schemaVersion, RawBlendShape serialized)
		{
			CompatKey = serialized.CompatKey;
			PhysicalKey = serialized.PhysicalKey;
			Frames = serialized.Frames
				.Select(frame =>
				{
					var obj = new BlendShapeFrame();
					obj.FromProtobuf(schemaVersion, frame);
					return obj;
				})
				.ToArray();
		}
	}
}
