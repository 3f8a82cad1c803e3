/*
 * An immutable triple of transferable id, type tag and object id. It has value equality over all
 * three parts and a matching hash, so ids that differ only in type, such as two image kinds, stay
 * distinct as keys.
 */
using System;
using System.Collections.Generic;
namespace CyveZo.Editing {
    public readonly struct AssociatedTypedId<TypeType, IdType> : IEquatable<AssociatedTypedId<TypeType, IdType>> {
        public string TransferableId { get; }
        public TypeType Type { get; }
        public IdType ObjectId { get; }

        public AssociatedTypedId(string transferableId, TypeType type, IdType objectId) {
            TransferableId = transferableId;
            Type = type;
            ObjectId = objectId;
        }

        public bool Equals(AssociatedTypedId<TypeType, IdType> other) {
            // All three parts must match. The string uses ==, and the other two use their default
            // equality comparers.
            return TransferableId == other.TransferableId && EqualityComparer<TypeType>.Default.Equals(Type, other.Type) &&
                   EqualityComparer<IdType>.Default.Equals(ObjectId, other.ObjectId);
        }

        public override bool Equals(object obj) {
            return obj is AssociatedTypedId<TypeType, IdType> associatedTypedId && Equals(associatedTypedId);
        }

        public static bool operator ==(AssociatedTypedId<TypeType, IdType> lht, AssociatedTypedId<TypeType, IdType> rht) => lht.Equals(rht);
        public static bool operator !=(AssociatedTypedId<TypeType, IdType> lht, AssociatedTypedId<TypeType, IdType> rht) => !(lht == rht);

        public override int GetHashCode() {
            unchecked {
                // The hash folds in each part in order, multiplying by 397 before each XOR. With
                // hashes 1, 2 and 3: (1*397)^2 = 399, then (399*397)^3 = 158403^3 = 158400.
                // Swapping parts therefore usually changes the result.
                int hashCode = TransferableId.GetHashCode();
                hashCode = (hashCode * 397) ^ EqualityComparer<TypeType>.Default.GetHashCode(Type);
                hashCode = (hashCode * 397) ^ EqualityComparer<IdType>.Default.GetHashCode(ObjectId);
                return hashCode;
            }
        }

        public override string ToString() => $"AssociatedTypedId ({TransferableId}, {Type}, {ObjectId})";
    }
}
