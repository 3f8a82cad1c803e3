/*
 * Describes a part asset by the ids of the mesh, materials, skeletons, attachments and blend shape
 * value set it uses, plus its name, grouping and override keys, and converts it to and from
 * Protobuf.Part. On writing, the referenced ids are also gathered into the header's dependency
 * list. On reading, that list is ignored and each field comes from its own message field.
 * AddSerializedAttachmentDelegateId can grow the attachment list between a read and a write.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types;
using CyveZo.Protobuf;
using PartOrigin = CyveZo.Common.Types.PartOrigin;

namespace CyveZo.Common.AssetTypes
{
    public sealed class Part : IProtobufConvertibleAsset<Protobuf.Part>
    {
        public string ResourceName { get; set; }

        public LocalizedString Name { get; set; }

        public string[] PartGroupCompatibilityIds { get; set; }
        
        public string[] PartCategories { get; set; }

        public string MeshId { get; set; }

        /// <summary>
        /// Only the values are listed as dependencies; the keys survive only in the message's
        /// MaterialIds map.
        /// </summary>
        public Dictionary<string, string> MaterialIds { get; set; }

        public string[] AdditionalSkeletonIds { get; set; }

        public string[] SerializedAttachmentDelegateIds { get; set; }

        public string BlendShapeValueSetId { get; set; }

        public string MeshOverrideKey { get; set; }
        
        public string MergeKey { get; set; }
        
        public string ObjectName { get; set; }
        
        public PartOrigin OriginalPartOrigin { get; set; }

        /// <summary>
        /// Builds a new array with id appended instead of changing the old one, so an array read
        /// earlier from the property keeps its old contents; for example ["a"] plus "b" gives ["a",
        /// "b"]. Duplicates are not filtered.
        /// </summary>
        public void AddSerializedAttachmentDelegateId(string id)
        {
            SerializedAttachmentDelegateIds = SerializedAttachmentDelegateIds.Concat(new[] {id}).ToArray();
        }

        public Protobuf.Part ToProtobuf(string id)
        {
            var part = new Protobuf.Part();
            part.AssetHeader = new Protobuf.AssetHeader
            {
                SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                Id = id,
                ResourceName = ResourceName,
            };
            // Dependencies follow a fixed order: mesh id, material id values, additional skeleton
            // ids, attachment ids, then the blend shape value set id; an id used by two fields is
            // listed twice.
            part.AssetHeader.Dependency.Add(MeshId);
            part.AssetHeader.Dependency.AddRange(MaterialIds.Values);
            part.AssetHeader.Dependency.AddRange(AdditionalSkeletonIds);
            part.AssetHeader.Dependency.AddRange(SerializedAttachmentDelegateIds);
            part.AssetHeader.Dependency.Add(BlendShapeValueSetId);
            
            part.Name = Name;
            part.PartGroupCompatibilityIds.AddRange(PartGroupCompatibilityIds);
            part.PartCategories.AddRange(PartCategories);
            part.MeshId = MeshId;
            foreach (var pair in MaterialIds)
            {
                part.MaterialIds.Add(pair.Key, pair.Value);
            }
            part.AdditionalSkeletonIds.AddRange(AdditionalSkeletonIds);
            // Attachment delegate ids are written to the message's AttachmentIds field and read
            // back from it.
            part.AttachmentIds.AddRange(SerializedAttachmentDelegateIds);
            part.BlendShapeValueSetId = BlendShapeValueSetId;
            part.MeshOverrideKey = MeshOverrideKey;
            part.MergeKey = MergeKey;
            part.ObjectName = ObjectName;
            part.OriginalPartOrigin = OriginalPartOrigin.ToOptionalProtobuf();

            return part;
        }

        public void FromProtobuf(Protobuf.Part serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;
            Name = serialized.Name;
            PartGroupCompatibilityIds = serialized.PartGroupCompatibilityIds.ToArray();
            PartCategories = serialized.PartCategories.ToArray();
            MeshId = serialized.MeshId;
            // The map is copied into a new Dictionary, so later edits to MaterialIds do not touch
            // the message.
            MaterialIds = serialized.MaterialIds.ToDictionary(pair => pair.Key, pair => pair.Value);
            AdditionalSkeletonIds = serialized.AdditionalSkeletonIds.ToArray();
            SerializedAttachmentDelegateIds = serialized.AttachmentIds.ToArray();
            BlendShapeValueSetId = serialized.BlendShapeValueSetId;
            MeshOverrideKey = serialized.MeshOverrideKey;
            MergeKey = serialized.MergeKey;
            ObjectName = serialized.ObjectName;
            // Unlike the other fields, the origin conversion also receives the header's schema
            // version.
            OriginalPartOrigin = serialized.OriginalPartOrigin.ToOptionalObject(serialized.AssetHeader.SchemaVersion);
        }
    }
}
