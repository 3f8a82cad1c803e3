/*
 * Copies blend-shape key values to and from their protobuf messages and groups them into a named
 * asset. BlendShapeValueSet.ToProtobuf writes an asset header stamped with the current schema
 * version and converts every key in turn. FromProtobuf reads the header and builds each key from
 * its message, passing along the header's schema version.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types;

namespace CyveZo.Common.AssetTypes
{
    public struct BlendShapeKey : IProtobufConvertibleObject<CyveZo.Protobuf.BlendShapeKey>
    {
        public string CompatKey { get; set; }
        public Protobuf.LocalizedString Name { get; set; }
        public bool ShownInverted { get; set; }
        public float Value { get; set; }
        public bool IsBaked { get; set; }
        public bool IsDynamic { get; set; }
        public bool IsSubordinate { get; set; }

        public Protobuf.BlendShapeKey ToProtobuf()
        {
            return new Protobuf.BlendShapeKey
            {
                CompatKey = CompatKey,
                Name = Name,
                ShownInverted = ShownInverted,
                Value = Value,
                IsBaked = IsBaked,
                IsDynamic = IsDynamic,
                IsSubordinate = IsSubordinate,
            };
        }

        /// <summary>
        /// Copies every field straight across; schemaVersion is accepted but not read here, so all
        /// schema versions load the same way.
        /// </summary>
        public void FromProtobuf(int schemaVersion, Protobuf.BlendShapeKey serialized)
        {
            CompatKey = serialized.CompatKey;
            Name = serialized.Name;
            ShownInverted = serialized.ShownInverted;
            Value = serialized.Value;
            IsBaked = serialized.IsBaked;
            IsDynamic = serialized.IsDynamic;
            IsSubordinate = serialized.IsSubordinate;
        }
    }

    public sealed class BlendShapeValueSet : IProtobufConvertibleAsset<Protobuf.BlendShapeValueSet>
    {
        public string ResourceName { get; set; }
        public List<BlendShapeKey> Keys { get; set; }

        public BlendShapeValueSet()
        {
            Keys = new List<BlendShapeKey>();
        }

        public Protobuf.BlendShapeValueSet ToProtobuf(string id)
        {
            var serialized = new Protobuf.BlendShapeValueSet
            {
                AssetHeader = new Protobuf.AssetHeader
                {
                    SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                    Id = id,
                    ResourceName = ResourceName
                }
            };

            // Keys keep their list order in the message.
            serialized.Keys.AddRange(Keys.Select(x => x.ToProtobuf()));

            return serialized;
        }

        /// <summary>
        /// Appends to Keys instead of replacing it, so keys already in the list stay, and calling
        /// this twice lists each key twice.
        /// </summary>
        public void FromProtobuf(Protobuf.BlendShapeValueSet serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            Keys.AddRange(serialized.Keys.Select(x =>
            {
                // BlendShapeKey is a struct, so it is filled in a local and then returned; calling
                // FromProtobuf on a list element would change only a copy.
                var dataHandle = new BlendShapeKey();
                dataHandle.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
                return dataHandle;
            }));
        }
    }
}
