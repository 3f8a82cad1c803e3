/*
 * Equality key pairing a shared hair material path with a text, used as the key of categories and
 * groups. Two instances are equal when both the path and the text match.
 */
using System;
using SharedHairMaterialPath = CyveZo.Common.SpecificTypes.SharedHairMaterialPath;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class MaterialPathWithKey
    : IEquatable<MaterialPathWithKey>
    {
        private readonly SharedHairMaterialPath _materialPath;
        private readonly string _key;

        public MaterialPathWithKey(SharedHairMaterialPath materialPath, string key)
        {
            _materialPath
                = materialPath;
            _key
                = key;
        }

        /// <summary>
        /// A null other is never equal. Otherwise comparison delegates to the material path's
        /// Equals and uses ordinal string equality on the key.
        /// </summary>
        public bool Equals(MaterialPathWithKey other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return _materialPath.Equals(other._materialPath) && _key == other._key;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is MaterialPathWithKey other && Equals(other);
        }

        /// <summary>
        /// Returns the same value for every instance, so instances that Equals reports equal always
        /// share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
