/*
 * Refers to another synthesized blend shape by its SynthesizedCompatKey, so a
 * BlendShapeSynthesizedKey can be built from earlier synthesized keys as well as from base shapes.
 * It carries only that string, which CloneDeep, ToProtobuf and both deserialization paths copy as
 * it is. Unlike the base source it defines no value equality, so Equals compares references.
 */
using VRoid = CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// Indicates synthesizing BlendShapeKey from synthesized BlendShape
    /// </summary>
    public sealed class BlendShapeSynthesizedKeySynthesizedSource : IProtobufConvertibleObject<VRoid.BlendShapeSynthesizedKeySynthesizedSource>
    {
        /// <summary>
        /// Shapekeyの元データの一意のキー
        /// </summary>
        public string SynthesizedCompatKey { get; set; }

        public BlendShapeSynthesizedKeySynthesizedSource(string synthesizedCompatKey)
        {
            SynthesizedCompatKey = synthesizedCompatKey;
        }

        public BlendShapeSynthesizedKeySynthesizedSource(int schemaVersion, VRoid.BlendShapeSynthesizedKeySynthesizedSource serialized)
        {
            SynthesizedCompatKey = serialized.SynthesizedCompatKey;
        }

        /// <summary>
        /// A new wrapper around the same immutable string is all a deep copy needs.
        /// </summary>
        public BlendShapeSynthesizedKeySynthesizedSource CloneDeep()
        {
            return new BlendShapeSynthesizedKeySynthesizedSource(SynthesizedCompatKey);
        }

        #region IProtobufConvertible

        public VRoid.BlendShapeSynthesizedKeySynthesizedSource ToProtobuf()
        {
            return new VRoid.BlendShapeSynthesizedKeySynthesizedSource
            {
                SynthesizedCompatKey = SynthesizedCompatKey,
            };
        }

        public void FromProtobuf(int schemaVersion, VRoid.BlendShapeSynthesizedKeySynthesizedSource serialized)
        {
            SynthesizedCompatKey = serialized.SynthesizedCompatKey;
        }

        #endregion
    }
}
