/*
 * An immutable value pair of a transferable id string and an object id. Two pairs are equal only
 * when both parts are equal, which lets the pair serve as a hash set or dictionary key, as in the
 * accessed cache lists.
 */
using System;
using System.Collections.Generic;
namespace CyveZo.Editing {
    public readonly struct AssociatedId<IdType> : IEquatable<AssociatedId<IdType>> {
        public string TransferableId { get; }
        public IdType ObjectId { get; }

        public AssociatedId(string transferableId, IdType objectId) {
            TransferableId = transferableId;
            ObjectId = objectId;
        }

        public bool Equals(AssociatedId<IdType> other) {
            // Strings compare by ordinal value with ==; the object id uses its type's default
            // equality comparer.
            return TransferableId == other.TransferableId &&
                   EqualityComparer<IdType>.Default.Equals(ObjectId, other.ObjectId);
        }

        public override bool Equals(object obj) {
            return obj is AssociatedId<IdType> associatedId && Equals(associatedId);
        }

        public static bool operator ==(AssociatedId<IdType> lht, AssociatedId<IdType> rht) => lht.Equals(rht);
        public static bool operator !=(AssociatedId<IdType> lht, AssociatedId<IdType> rht) => !(lht == rht);

        public override int GetHashCode() {
            unchecked {
                // The string hash is multiplied by 397, then XORed with the object id hash. For
                // hashes 2 and 5 this gives (2*397)^5 = 794^5 = 799. unchecked lets large products
                // wrap instead of throwing.
                return (TransferableId.GetHashCode() * 397) ^ EqualityComparer<IdType>.Default.GetHashCode(ObjectId);
            }
        }

        public override string ToString() => $"AssociatedId ({TransferableId}, {ObjectId})";
    }
}
