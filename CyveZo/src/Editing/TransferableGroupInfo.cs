/*
 * Immutable snapshot of a transferable group's header and custom parameters, built only through
 * CreateWithTransferableGroup because the constructor is private. Equality is by value over seven
 * fields: Id, Type, ResourceName, OriginalResourceName, OriginalId, Revision and
 * UpdatedSinceLastRevision. UserDefinedString is not among them, so two infos that differ only in
 * it compare equal. GetHashCode XORs the same seven fields, which keeps it consistent with Equals.
 * The == and != operators handle nulls themselves and then defer to Equals, so the overloads must
 * be kept in step when a field is added.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;

namespace CyveZo.Editing
{
    public sealed class TransferableGroupInfo : IEquatable<TransferableGroupInfo>
    {
        public string Id { get; private set; }
        public string Type { get; private set; }
        public string ResourceName { get; private set; }

        public string OriginalResourceName { get; private set; }
        public string OriginalId { get; private set; }
        public string Revision { get; private set; }
        public bool UpdatedSinceLastRevision { get; private set; }

        public string UserDefinedString { get; private set; }

        private TransferableGroupInfo()
        {
        }

        /// <summary>
        /// True when ResourceName equals OriginalResourceName by string equality, including when
        /// both are null.
        /// </summary>
        public bool HasOriginalResourceName => this.ResourceName == this.OriginalResourceName;

        public static TransferableGroupInfo CreateWithTransferableGroup(TransferableGroup transferableGroup)
        {
            // Header, Custom and DisplayName are dereferenced with no null checks, so a group
            // missing any of them throws here.
            var customParameters = transferableGroup.Header.Custom;

            return new TransferableGroupInfo()
            {
                Id = transferableGroup.Header.Id,
                ResourceName = transferableGroup.Header.ResourceName,
                Type = transferableGroup.TypeId,
                UserDefinedString = transferableGroup.Header.DisplayName.UserDefinedString,
                OriginalResourceName = customParameters.OriginalResourceName,
                OriginalId = customParameters.OriginalId,
                Revision = customParameters.Revision,
                UpdatedSinceLastRevision = customParameters.UpdatedSinceLastRevision,
            };
        }


        // ===== Equality Implementations =====
        //
        // 参照: https://docs.microsoft.com/ja-jp/dotnet/api/system.object.equals?view=netframework-4.7.2#System_Object_Equals_System_Object_

        public bool Equals(TransferableGroupInfo obj)
        {
            // A null argument is never equal, and comparing an instance with itself goes through
            // the field checks like any other.
            if (obj is null)
            {
                return false;
            }

            // UserDefinedString is left out, so a changed display string alone does not make two
            // infos unequal.
            return
                this.Id == obj.Id &&
                this.Type == obj.Type &&
                this.ResourceName == obj.ResourceName &&
                this.OriginalResourceName == obj.OriginalResourceName &&
                this.OriginalId == obj.OriginalId &&
                this.Revision == obj.Revision &&
                this.UpdatedSinceLastRevision == obj.UpdatedSinceLastRevision
                ;
        }

        /// <summary>
        /// A null string among the hashed fields contributes zero, in line with Equals, which
        /// accepts null fields.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR ignores order and cancels equal values: if Id and Type hold the same string,
            // their hashes XOR to 0. Two infos with Id and Type swapped hash alike, though Equals
            // still tells them apart.
            return
                (this.Id?.GetHashCode() ?? 0) ^
                (this.Type?.GetHashCode() ?? 0) ^
                (this.ResourceName?.GetHashCode() ?? 0) ^
                (this.OriginalResourceName?.GetHashCode() ?? 0) ^
                (this.OriginalId?.GetHashCode() ?? 0) ^
                (this.Revision?.GetHashCode() ?? 0) ^
                this.UpdatedSinceLastRevision.GetHashCode()
                ;
        }

        public override string ToString()
        {
            // Shows the runtime type name, Id, Type and ResourceName only, so two unequal infos
            // can print the same.
            return string.Format("{0} (id: {1}, type: {2}, resourceName: {3})", this.GetType(), this.Id, this.Type, this.ResourceName);
        }

        public override bool Equals(object obj)
        {
            // The type test is false for null and for other types. Since the class is sealed, the
            // cast that follows always succeeds.
            if (!(obj is TransferableGroupInfo))
            {
                return false;
            }
            return this.Equals((TransferableGroupInfo)obj);
        }

        public static bool operator ==(TransferableGroupInfo lhs, TransferableGroupInfo rhs)
        {
            // Two nulls are equal and one null is unequal. Only when both are set does the
            // field-wise Equals run, so no null reaches it.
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

        public static bool operator !=(TransferableGroupInfo lhs, TransferableGroupInfo rhs)
        {
            // Defined through == so the two operators can never disagree.
            return !(lhs == rhs);
        }
    }
}
