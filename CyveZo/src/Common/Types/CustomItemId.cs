/*
 * Identifies an item by a resource name and a revision string with value equality: two instances
 * are equal when both strings match ordinally, and the hash mixes both strings.
 */
using System;

namespace CyveZo.Common.Types
{
    public sealed class CustomItemId : IEquatable<CustomItemId>
    {
        public string ResourceName { get; }
        public string Revision { get; }
        
        public CustomItemId(string resourceName, string revision)
        {
            ResourceName = resourceName;
            Revision = revision;
        }

        public bool Equals(CustomItemId other)
        {
            if (other == null)
            {
                return false;
            }

            if (this == other)
            {
                return true;
            }

            return ResourceName == other.ResourceName && Revision == other.Revision;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return obj is CustomItemId && Equals((CustomItemId)obj);
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than ^, so this is (ResourceName hash * 397) XOR
            // Revision hash; both strings must be non-null here.
            return ResourceName.GetHashCode() * 397 ^ Revision.GetHashCode();
        }
    }
}
