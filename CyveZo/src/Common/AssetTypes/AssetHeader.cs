/*
 * Mutable copy of the protobuf asset header (schema version, id, dependency ids, resource name)
 * with conversion both ways. ToProtobuf logs a warning on every call before copying the fields.
 * FromProtobuf copies each field back and takes the schema version from the message, not from its
 * own parameter.
 */
using System.Linq;
using CyveZo.Protobuf;
using UnityEngine;

namespace CyveZo.Common.AssetTypes
{
    public sealed class AssetHeader : IProtobufConvertibleObject<Protobuf.AssetHeader>
    {
        public int SchemaVersion { get; set; }
        public string Id { get; set; }
        public string[] Dependency { get; set; }
        public string ResourceName { get; set; }

        public Protobuf.AssetHeader ToProtobuf()
        {
            Debug.LogWarning("AssetHeader.ToProtobuf is not recommended to use");
            var serialized = new Protobuf.AssetHeader
            {
                SchemaVersion = SchemaVersion,
                Id = Id
            };
            // Dependency starts out null and is passed straight to AddRange, so it must be set
            // before this is called.
            serialized.Dependency.AddRange(Dependency);
            serialized.ResourceName = ResourceName;
            return serialized;
        }

        public void FromProtobuf(int _schemaVersion, Protobuf.AssetHeader serialized)
        {
            SchemaVersion = serialized.SchemaVersion;
            Id = serialized.Id;
            // ToArray copies the repeated field, so later edits to the array do not reach the
            // message.
            Dependency = serialized.Dependency.ToArray();
            ResourceName = serialized.ResourceName;
        }
    }
}
