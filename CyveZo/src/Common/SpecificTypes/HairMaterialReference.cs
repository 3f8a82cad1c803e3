/*
 * Represents a hair material as exactly one of two kinds of id, a shared hair material or a
 * transferable material, with Type saying which one holds. Instances come from the two factory
 * methods or from a protobuf message, whose oneof case decides Type and fills the matching id.
 * Both id getters and ToSharedHairMaterialPath check Type first and throw
 * InvalidOperationException on a mismatch. ToProtobuf reads through those getters, so a reference
 * built with a null id cannot be serialized.
 */
using System;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class HairMaterialReference
        : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.HairMaterialReference>
    {
        /// <summary>
        /// The setter is private, so after construction only FromProtobuf changes the kind.
        /// </summary>
        public HairMaterialReferenceType Type { get; private set; }

        private string _sharedHairMaterialId;
        public string SharedHairMaterialId
        {
            get
            {
                // Guards against reading the id of the other kind; whatever the unused field holds
                // is never exposed through this getter.
                if (this.Type != HairMaterialReferenceType.SharedHairMaterial)
                    throw new InvalidOperationException();
                if (this._sharedHairMaterialId == null)
                    throw new InvalidOperationException();
                return this._sharedHairMaterialId;
            }
        }

        private string _transferableMaterialId;
        public string TransferableMaterialId
        {
            get
            {
                if (this.Type != HairMaterialReferenceType.TransferableMaterial)
                    throw new InvalidOperationException();
                if (this._transferableMaterialId == null)
                    throw new InvalidOperationException();
                return this._transferableMaterialId;
            }
        }

        /// <summary>
        /// Used only by the two factories, each of which passes null for the id of the other kind.
        /// </summary>
        private HairMaterialReference(HairMaterialReferenceType type, string sharedHairMaterialId, string transferableMaterialId)
        {
            this.Type = type;
            this._sharedHairMaterialId = sharedHairMaterialId;
            this._transferableMaterialId = transferableMaterialId;
        }

        /// <summary>
        /// Builds an instance directly from a message, using the same mapping as FromProtobuf. A
        /// message with neither id set falls to the default branch and throws, so this path never
        /// yields an instance without a matching id kind.
        /// </summary>
        public HairMaterialReference(int schemaVersion, CyveZo.Protobuf.Specifics.HairMaterialReference serialized)
        {
            switch (serialized.HairMaterialReferenceCase)
            {
                case CyveZo.Protobuf.Specifics.HairMaterialReference.HairMaterialReferenceOneofCase.TransferableMaterialId:
                    this.Type = HairMaterialReferenceType.TransferableMaterial;
                    this._transferableMaterialId = serialized.TransferableMaterialId;
                    break;
                case CyveZo.Protobuf.Specifics.HairMaterialReference.HairMaterialReferenceOneofCase.SharedHairMaterialId:
                    this.Type = HairMaterialReferenceType.SharedHairMaterial;
                    this._sharedHairMaterialId = serialized.SharedHairMaterialId;
                    break;
                default:
                    throw new InvalidOperationException($"Unknown HairMaterialReferenceCase: {serialized.HairMaterialReferenceCase}");
            }
        }

        public static HairMaterialReference CreateSharedHairMaterial(string sharedHairMaterialId)
        {
            return new HairMaterialReference(HairMaterialReferenceType.SharedHairMaterial, sharedHairMaterialId, null);
        }

        public static HairMaterialReference CreateTransferableMaterial(string transferableMaterialId)
        {
            return new HairMaterialReference(HairMaterialReferenceType.TransferableMaterial, null, transferableMaterialId);
        }

        public SharedHairMaterialPath ToSharedHairMaterialPath()
        {
            if (this.Type != HairMaterialReferenceType.SharedHairMaterial)
                throw new InvalidOperationException();

            return new SharedHairMaterialPath(this.SharedHairMaterialId);
        }

        public CyveZo.Protobuf.Specifics.HairMaterialReference ToProtobuf()
        {
            var p = new CyveZo.Protobuf.Specifics.HairMaterialReference();
            // Sets the oneof member that matches Type; assigning one member of a protobuf oneof
            // clears the other, so the message carries a single id.
            switch (this.Type)
            {
                case HairMaterialReferenceType.TransferableMaterial:
                    p.TransferableMaterialId = this.TransferableMaterialId;
                    break;
                case HairMaterialReferenceType.SharedHairMaterial:
                    p.SharedHairMaterialId = this.SharedHairMaterialId;
                    break;
                default:
                    throw new InvalidOperationException();
            }

            return p;
        }

        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.HairMaterialReference serialized)
        {
            // Unlike the constructor, this reuses the instance: Type and one id are replaced, and
            // the other id field keeps its old value but stays hidden behind the Type checks.
            switch (serialized.HairMaterialReferenceCase)
            {
                case CyveZo.Protobuf.Specifics.HairMaterialReference.HairMaterialReferenceOneofCase.TransferableMaterialId:
                    this.Type = HairMaterialReferenceType.TransferableMaterial;
                    this._transferableMaterialId = serialized.TransferableMaterialId;
                    break;
                case CyveZo.Protobuf.Specifics.HairMaterialReference.HairMaterialReferenceOneofCase.SharedHairMaterialId:
                    this.Type = HairMaterialReferenceType.SharedHairMaterial;
                    this._sharedHairMaterialId = serialized.SharedHairMaterialId;
                    break;
                default:
                    throw new InvalidOperationException($"Unknown HairMaterialReferenceCase: {serialized.HairMaterialReferenceCase}");
            }
        }

        /// <summary>
        /// A null reference or a transferable reference gives false, and the &amp;&amp; order keeps
        /// the SharedHairMaterialId getter from being called on the wrong kind. A shared reference
        /// whose id is null still throws from that getter. The id comparison is ordinal string
        /// equality.
        /// </summary>
        public static bool RefersSharedHairMaterial(HairMaterialReference hairMaterialReference, string sharedHairMaterialId)
        {
            return hairMaterialReference != null
                && hairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial
                && hairMaterialReference.SharedHairMaterialId == sharedHairMaterialId;
        }
    }
}
