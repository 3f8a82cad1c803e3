/*
 * A single weighted reference to a base blend shape, identified by BaseCompatKey.
 * BlendShapeSynthesizedKey stores these in its BaseSources and converts them with ToProtobuf and
 * the serialized constructor. Equality compares keys exactly and weights with
 * UnityEngine.Mathf.Approximately, so weights that differ only by float rounding still count as
 * equal.
 */
using System;

using VRoid = CyveZo.Protobuf;

namespace CyveZo.Common.Types
{
    /// <summary>
    /// Indicates synthesizing BlendShapeKey from base BlendShape with weight.
    /// </summary>
    public sealed class BlendShapeSynthesizedKeyBaseSource : IEquatable<BlendShapeSynthesizedKeyBaseSource>, IProtobufConvertibleObject<VRoid.BlendShapeSynthesizedKeyBaseSource>
    {
        /// <summary>
        /// Shapekeyの元データの一意なキー
        /// </summary>
        public string BaseCompatKey { get; set; }

        /// <summary>
        /// 　混ぜ合わせるウェイト値
        /// </summary>
        public float Weight { get; set; }

        public BlendShapeSynthesizedKeyBaseSource(string baseCompatKey, float weight)
        {
            BaseCompatKey = baseCompatKey;
            Weight = weight;
        }

        /// <summary>
        /// Copies both fields straight from the message, as FromProtobuf does.
        /// </summary>
        public BlendShapeSynthesizedKeyBaseSource(int schemaVersion, VRoid.BlendShapeSynthesizedKeyBaseSource serialized)
        {
            BaseCompatKey = serialized.BaseCompatKey;
            Weight = serialized.Weight;
        }

        public BlendShapeSynthesizedKeyBaseSource CloneDeep()
        {
            return new BlendShapeSynthesizedKeyBaseSource(BaseCompatKey, Weight);
        }

        #region IEquatable

        /// <summary>
        /// A null argument returns false before the reference check, so it never reaches the field
        /// comparison.
        /// </summary>
        public bool Equals(BlendShapeSynthesizedKeyBaseSource other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return BaseCompatKey == other.BaseCompatKey && UnityEngine.Mathf.Approximately(Weight, other.Weight);
        }

        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The as cast yields null both for a null obj and for any other type, so both cases
            // return false here.
            var synthesizedSource = obj as BlendShapeSynthesizedKeyBaseSource;
            if (synthesizedSource == null)
            {
                return false;
            }

            return Equals(synthesizedSource);
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than ^, so this computes (key hash * 397) XOR weight
            // hash.
            return BaseCompatKey.GetHashCode() * 397 ^ Weight.GetHashCode();
        }

        #endregion

        #region IProtobufConvertible

        public VRoid.BlendShapeSynthesizedKeyBaseSource ToProtobuf()
        {
            return new VRoid.BlendShapeSynthesizedKeyBaseSource
            {
                BaseCompatKey = BaseCompatKey,
                Weight = Weight,
            };
        }

        /// <summary>
        /// Overwrites both fields in place on an existing instance.
        /// </summary>
        public void FromProtobuf(int schemaVersion, VRoid.BlendShapeSynthesizedKeyBaseSource serialized)
        {
            BaseCompatKey = serialized.BaseCompatKey;
            Weight = serialized.Weight;
        }

        #endregion
    }
}
