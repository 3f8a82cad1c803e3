/*
 * Immutable snapshot of a transferable's header together with its group's header, with value
 * equality. When no group is passed, the group fields stay null. Equals compares all six fields,
 * but GetHashCode hashes only Id, Type and ResourceName. This stays consistent, because infos that
 * are equal also share those three.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;

namespace CyveZo.Editing
{
    public sealed class TransferableInfo : IEquatable<TransferableInfo>
    {
        public string Id { get; private set; }
        public string Type { get; private set; }
        public string ResourceName { get; private set; }

        public string GroupId { get; private set; }
        public string GroupType { get; private set; }
        public string GroupResourceName { get; private set; }

        private TransferableInfo()
        {
        }

        public static TransferableInfo CreateWithTransferable(Transferable transferable, TransferableGroup transferableGroup)
        {
            // The group may be null, and the null-conditional access then leaves GroupId,
            // GroupType and GroupResourceName null instead of throwing.
            return new TransferableInfo()
            {
                Id = transferable.Header.Id,
                ResourceName = transferable.Header.ResourceName,
                Type = transferable.TypeId,
                GroupId = transferableGroup?.Header.Id,
                GroupType = transferableGroup?.TypeId,
                GroupResourceName = transferableGroup?.Header.ResourceName,
            };
        }


        // ===== Equality Implementations =====
        //
        // 参照: https://docs.microsoft.com/ja-jp/dotnet/api/system.object.equals?view=netframework-4.7.2#System_Object_Equals_System_Object_

        public bool Equals(TransferableInfo obj)
        {
            if (obj is null)
            {
                return false;
            }

            // Group fields count as well. Two infos for the same transferable, one with group "a"
            // and one with no group, are unequal.
            return
                this.Id == obj.Id &&
                this.Type == obj.Type &&
                this.ResourceName == obj.ResourceName &&

                this.GroupId == obj.GroupId &&
                this.GroupType == obj.GroupType &&
                this.GroupResourceName == obj.GroupResourceName
                ;
        }

        public override int GetHashCode()
        {
            // Group fields are not hashed, so infos that differ only by group collide and Equals
            // separates them. Id, Type and ResourceName must be non-null here, because each is
            // dereferenced directly.
            return
                this.Id.GetHashCode() ^
                this.Type.GetHashCode() ^
                this.ResourceName.GetHashCode();
        }

        public override string ToString()
        {
            // Prints the runtime type and the transferable's own Id, Type and ResourceName,
            // leaving out the group fields.
            return string.Format("{0} (id: {1}, type: {2}, resourceName: {3})", this.GetType(), this.Id, this.Type, this.ResourceName);
        }

        public override bool Equals(object obj)
        {
            // False for null and for any other type. Because the class is sealed, the cast always
            // succeeds.
            if (!(obj is TransferableInfo))
            {
                return false;
            }
            return this.Equals((TransferableInfo)obj);
        }

        public static bool operator ==(TransferableInfo lhs, TransferableInfo rhs)
        {
            // Two nulls are equal and exactly one null is unequal, so Equals only ever runs on two
            // non-null instances.
            if (lhs is null && rhs is null)
            {
                return true;
            }

            if (lhs is null || rhs is null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(TransferableInfo lhs, TransferableInfo rhs)
        {
            // Negates == so the two operators always give opposite answers.
            return !(lhs == rhs);
        }
    }
}
