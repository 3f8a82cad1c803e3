/*
 * Converts a shared recipe to and from its Protobuf message. ToProtobuf stamps the current schema
 * version and lists these dependencies in order: the preset (unless it is absent or is the recipe
 * itself), the base model definition, every part group, every attachment and the global resource
 * definition. FromProtobuf copies the fields back and takes only the resource name from the
 * header.
 */
using System.Linq;
using Google.Protobuf.Collections;
namespace CyveZo.Common.AssetTypes
{
    public sealed class SharedRecipe : IProtobufConvertibleAsset<Protobuf.SharedRecipe>
    {
        public string ResourceName { get; set; }

        public Protobuf.LocalizedString Name { get; set; }

        public string PresetId { get; set; }
        
        /// <summary>
        ///     edit default is false.
        /// </summary>
        public bool Edited { get; set; }

        public string BaseModelDefinitionId { get; set; }

        public string[] PartGroupIds { get; set; }

        public string[] AttachmentIds { get; set; }

        public string GlobalResourceDefinitionId { get; set; }

        #region Protobuf

        public Protobuf.SharedRecipe ToProtobuf(string id)
        {
            var serialized = new Protobuf.SharedRecipe();
            serialized.AssetHeader = new Protobuf.AssetHeader
            {
                SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                Id = id,
                ResourceName = ResourceName,
            };

            // Skipping a self-referencing preset keeps the recipe's own id out of its dependency
            // list.
            if (PresetId != null && PresetId != id)
            {
                serialized.AssetHeader.Dependency.Add(PresetId);
            }

            serialized.AssetHeader.Dependency.Add(BaseModelDefinitionId);
            serialized.AssetHeader.Dependency.AddRange(PartGroupIds);
            serialized.AssetHeader.Dependency.AddRange(AttachmentIds);
            serialized.AssetHeader.Dependency.Add(GlobalResourceDefinitionId);

            serialized.Name = Name;
            // A missing preset is stored as the recipe's own id, so a recipe read back has a
            // PresetId equal to its id rather than null.
            serialized.PresetId = PresetId ?? id;
            serialized.Edited = Edited;
            // The sequence overload of Add appends each part group id; the attachment ids below
            // are copied the same way.
            serialized.PartGroupIds.Add(PartGroupIds);
            serialized.BaseModelDefinitionId = BaseModelDefinitionId;
            serialized.AttachmentIds.Add(AttachmentIds);
            serialized.GlobalResourceDefinitionId = GlobalResourceDefinitionId;

            return serialized;
        }

        public void FromProtobuf(Protobuf.SharedRecipe serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            Name = serialized.Name;
            PresetId = serialized.PresetId;
            Edited = serialized.Edited;
            PartGroupIds = serialized.PartGroupIds.ToArray();
            BaseModelDefinitionId = serialized.BaseModelDefinitionId;
            AttachmentIds = serialized.AttachmentIds.ToArray();
            GlobalResourceDefinitionId = serialized.GlobalResourceDefinitionId;
        }

        #endregion
    }
}
