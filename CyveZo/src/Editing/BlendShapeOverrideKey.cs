/*
 * A mutable struct key made of three strings that identify a blend shape override by part group,
 * part and blend shape. Equality requires all three strings to match by ==. The hash XORs the
 * three string hashes, so it stays consistent with that equality.
 */
using System;
namespace CyveZo.Editing {
    public struct BlendShapeOverrideKey : IEquatable<BlendShapeOverrideKey> {
        public string partGroupMergeKey;
        public string partMergeKey;
        public string blendShapeCompatKey;
        
        public bool Equals(BlendShapeOverrideKey other) {
            return
                this.partGroupMergeKey == other.partGroupMergeKey &&
                this.partMergeKey == other.partMergeKey &&
                this.blendShapeCompatKey == other.blendShapeCompatKey;
        }

        public override bool Equals(object other) {
            return (other is BlendShapeOverrideKey) && Equals((BlendShapeOverrideKey)other);
        }

        /// <summary>
        /// XOR does not depend on order, so keys whose field values are permuted hash the same;
        /// Equals still tells them apart.
        /// </summary>
        public override int GetHashCode() {
            return
                this.partGroupMergeKey.GetHashCode() ^
                this.partMergeKey.GetHashCode() ^
                this.blendShapeCompatKey.GetHashCode();
        }
    }
}
