/*
 * Keeps a transferable's identity: Id, ResourceName, a display name, and a Custom object built
 * from a resource name, an id string and a revision string. CreateNew makes a fresh header with
 * generated placeholder strings. FromProtobuf rebuilds a header and builds a Custom itself when
 * the message has none. ToProtobuf writes it back. The three revision methods only forward to
 * Custom, which CreateNew, FromProtobuf and CloneSpecificDeep always set.
 */
using System;
using CyveZo.Common.Json;
using CyveZo.Protobuf;


namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// 差し替え用アイテムのヘッダー部
    /// </summary>
    public sealed class TransferableHeader : IProtobufConvertibleObject<CyveZo.Protobuf.Transferables.TransferableHeader>
    {
        #region プロパティ

        public string Id { get; set; }
        public string ResourceName { get; set; }
        public LocalizedString DisplayName { get; set; }
        public Custom Custom { get; set; }

        /// <summary>
        /// Requires Custom to be non-null. Returns true when ResourceName equals
        /// Custom.OriginalResourceName by string value.
        /// </summary>
        public bool HasOriginalResourceName
        {
            get { return ResourceName == Custom.OriginalResourceName; }
        }

        #endregion


        #region インスタンス作成

        /// <summary>
        /// Id stays null here. Two separate Guids in "N" format, 32 hex digits without hyphens,
        /// make the id and revision strings given to Custom differ from each other.
        /// </summary>
        public static TransferableHeader CreateNew(string resourceName, LocalizedString displayName)
        {
            return new TransferableHeader()
            {
                ResourceName = resourceName,
                DisplayName = new LocalizedString(displayName),
                Custom = new Custom(resourceName, "InitialId-" + Guid.NewGuid().ToString("N"), "InitialRevision-" + Guid.NewGuid().ToString("N"))
            };
        }

        #endregion

        #region publics

        /// <summary>
        /// SchemaVersion is always the current constant, not the version that FromProtobuf
        /// received.
        /// </summary>
        public CyveZo.Protobuf.Transferables.TransferableHeader ToProtobuf()
        {
            return new CyveZo.Protobuf.Transferables.TransferableHeader()
            {
                SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                Id = Id,
                ResourceName = ResourceName,
                DisplayName = new LocalizedString(DisplayName),
                Custom = Custom.ToProtobuf()
            };
        }

        /// <summary>
        /// Id and ResourceName are read first because the fallback Custom is built from them.
        /// Example: Id "abc" with no Custom gives revision "IdRevision-abc" on every load.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Transferables.TransferableHeader serialized)
        {
            Id = serialized.Id;
            ResourceName = serialized.ResourceName;
            DisplayName = serialized.DisplayName == null ? new LocalizedString() : new LocalizedString(serialized.DisplayName);
            if (serialized.Custom == null)
            {
                Custom = new Custom(ResourceName, Id, "IdRevision-" + Id);
            }
            else
            {
                Custom = new Custom(schemaVersion, serialized.Custom);
            }
        }

        public void MarkUpdatedSinceLastRevision()
        {
            Custom.MarkUpdatedSinceLastRevision();
        }

        public void ClearUpdatedSinceLastRevision()
        {
            Custom.ClearUpdatedSinceLastRevision();
        }

        public void RegenerateRevisionAndClearUpdatedSinceLastRevision()
        {
            Custom.RegenerateRevisionAndClearUpdatedSinceLastRevision();
        }

        /// <summary>
        /// The strings are shared, DisplayName gets a new LocalizedString instance, and Custom gets
        /// its own CloneSpecificDeep result.
        /// </summary>
        public TransferableHeader CloneSpecificDeep()
        {
            return new TransferableHeader()
            {
                Id = Id,
                ResourceName = ResourceName,
                DisplayName = new LocalizedString(DisplayName),
                Custom = Custom.CloneSpecificDeep()
            };
        }

        #endregion
    }
}
