/*
 * Holds a resource reference made of an original resource name, an original id and a revision
 * string, plus a flag recording whether the data changed since that revision. Instances are built
 * directly, copied, or filled from a Protobuf.Transferables.Custom message, and ToProtobuf writes
 * the same four fields back, so a round trip keeps every field. The flag can only be changed
 * through the mark, clear and regenerate methods. Regenerating replaces the revision with a new
 * GUID and clears the flag in one step.
 */
using System;

namespace CyveZo.Common.TransferableTypes
{
    public sealed class Custom : IProtobufConvertibleObject<Protobuf.Transferables.Custom>
    {
        public string OriginalResourceName { get; set; }
        public string OriginalId { get; set; }
        public string Revision { get; set; }
        public bool UpdatedSinceLastRevision { get; private set; }

        public Custom(string originalResourceName, string originalId, string revision)
        {
            OriginalResourceName = originalResourceName;
            OriginalId = originalId;
            Revision = revision;
            UpdatedSinceLastRevision = false;
        }

        /// <summary>
        /// Copies all four fields. They are strings and a bool, so the copy shares no mutable state
        /// with the original.
        /// </summary>
        public Custom(Custom original)
        {
            OriginalResourceName = original.OriginalResourceName;
            OriginalId = original.OriginalId;
            Revision = original.Revision;
            UpdatedSinceLastRevision = original.UpdatedSinceLastRevision;
        }
        
        /// <summary>
        /// Reads the same four fields that ToProtobuf writes, so a message produced by ToProtobuf
        /// rebuilds an equal set of values.
        /// </summary>
        public Custom(int schemaVersion, Protobuf.Transferables.Custom serialized)
        {
            OriginalResourceName = serialized.OriginalResourceName;
            OriginalId = serialized.OriginalId;
            Revision = serialized.Revision;
            UpdatedSinceLastRevision = serialized.UpdatedSinceLastRevision;
        }

        public Protobuf.Transferables.Custom ToProtobuf()
        {
            return new Protobuf.Transferables.Custom
            {
                OriginalResourceName = OriginalResourceName,
                OriginalId = OriginalId,
                Revision = Revision,
                UpdatedSinceLastRevision = UpdatedSinceLastRevision,
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Transferables.Custom serialized)
        {
            OriginalResourceName = serialized.OriginalResourceName;
            OriginalId = serialized.OriginalId;
            Revision = serialized.Revision;
            UpdatedSinceLastRevision = serialized.UpdatedSinceLastRevision;
        }
        
        public void MarkUpdatedSinceLastRevision()
        {
            UpdatedSinceLastRevision = true;
        }
        
        public void ClearUpdatedSinceLastRevision()
        {
            UpdatedSinceLastRevision = false;
        }

        public void RegenerateRevisionAndClearUpdatedSinceLastRevision()
        {
            // The "N" format gives 32 hexadecimal digits with no hyphens, so each call yields a
            // fresh revision string.
            Revision = Guid.NewGuid().ToString("N");
            UpdatedSinceLastRevision = false;
        }

        public Custom CloneSpecificDeep()
        {
            return new Custom(this);   
        }
    }
}
