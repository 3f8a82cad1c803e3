/*
 * Converts a part group between its editable form and the Protobuf.PartGroup message. ToProtobuf
 * stamps the header with the current schema version and builds its dependency list from the
 * preset, the definition and the part ids. FromProtobuf reads the fields back and hands the stored
 * schema version to each MeshOverride, so each override is read against the version it was written
 * with.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Protobuf;
namespace CyveZo.Common.AssetTypes
{
    public sealed class PartGroup : IProtobufConvertibleAsset<Protobuf.PartGroup>
    {
        public string ResourceName { get; set; }

        public Protobuf.LocalizedString Name { get; set; }

        public string PresetId { get; set; }

        /// <summary>
        ///     non-null ではないデフォルトの挙動として Edited = false
        /// </summary>
        public bool Edited { get; set; }

        public string PartGroupDefinitionId { get; set; }

        public string[] PartIds { get; set; }

        public PartSubCategory PartSubCategory { get; set; }

        public MeshOverride[] MeshOverrides { get; set; }

        public string MergeKey { get; set; }

        #region Protobuf

        public Protobuf.PartGroup ToProtobuf(string id)
        {
            var serialized = new Protobuf.PartGroup();
            serialized.AssetHeader = new Protobuf.AssetHeader
            {
                SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                Id = id,
                ResourceName = ResourceName,
            };

            // A preset that is the asset itself is not listed, so the header never names its own
            // id as a dependency through PresetId.
            if (PresetId != null && PresetId != id)
            {
                serialized.AssetHeader.Dependency.Add(PresetId);
            }

            serialized.AssetHeader.Dependency.Add(PartGroupDefinitionId);
            serialized.AssetHeader.Dependency.AddRange(PartIds);

            serialized.Name = Name;
            // A null preset is written as the asset's own id. After a round trip PresetId is
            // therefore the id rather than null, and the check above keeps it out of the
            // dependencies.
            serialized.PresetId = PresetId ?? id;
            serialized.Edited = Edited;
            
            serialized.PartGroupDefinitionId = PartGroupDefinitionId;
            serialized.PartIds.AddRange(PartIds);
            serialized.PartSubCategory = PartSubCategory;
            // MeshOverrides must be non-null here, because Select throws on a null source.
            serialized.MeshOverrides.AddRange(MeshOverrides.Select(x => x.ToProtobuf()));
            serialized.MergeKey = MergeKey;

            return serialized;
        }

        public void FromProtobuf(Protobuf.PartGroup serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            Name = serialized.Name;
            PresetId = serialized.PresetId;
            Edited = serialized.Edited;
            
            PartGroupDefinitionId = serialized.PartGroupDefinitionId;
            PartIds = serialized.PartIds.ToArray();
            PartSubCategory = serialized.PartSubCategory;
            MeshOverrides  = serialized.MeshOverrides.Select(x=>
            {
                var y = new MeshOverride();
                y.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
                return y;
            }).ToArray();
            MergeKey = serialized.MergeKey;
        }

        #endregion
    }
}
