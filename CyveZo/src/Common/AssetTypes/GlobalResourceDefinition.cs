/*
 * Describes a set of global textures, each either a static texture or a matcap texture, and
 * converts the set to and from protobuf messages. GlobalResourceTexture acts as a tagged union.
 * Type records which body is filled, the typed accessors check it, and ToProtobuf and FromProtobuf
 * switch on it or on the message's oneof case. Each body reports the texture id it draws from, and
 * GlobalResourceDefinition gathers these into the asset header's dependency list when it
 * serializes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.Types.Serializable;

namespace CyveZo.Common.AssetTypes
{
    public sealed class GlobalResourceDefinition : IProtobufConvertibleAsset<Protobuf.GlobalResourceDefinition>
    {
        public string ResourceName { get; set; }
        /// <summary>
        /// Not set by any constructor here; ToProtobuf reads it, so it must be assigned, directly
        /// or through FromProtobuf, before serializing.
        /// </summary>
        public GlobalResourceTexture[] Textures { get; set; }

        public Protobuf.GlobalResourceDefinition ToProtobuf(string id)
        {
            var serialized = new Protobuf.GlobalResourceDefinition
            {
                AssetHeader = new Protobuf.AssetHeader
                {
                    SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                    Id = id,
                    ResourceName = ResourceName
                }
            };

            // Dependencies are joined in texture order without removing repeats, so two textures
            // sharing a source id list it twice.
            serialized.AssetHeader.Dependency.AddRange(Textures.SelectMany(x => x.Dependency));
            serialized.Textures.AddRange(Textures.Select(x => x.ToProtobuf()));

            return serialized;
        }

        public void FromProtobuf(Protobuf.GlobalResourceDefinition serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            // Replaces any previous array with one texture per message entry, kept in message
            // order.
            Textures = serialized.Textures.Select(x =>
            {
                var dataHandle = new GlobalResourceTexture();
                dataHandle.FromProtobuf(serialized.AssetHeader.SchemaVersion, x);
                return dataHandle;
            }).ToArray();
        }
    }

    /// <summary>
    /// Holds a matcap's source texture id and the settings applied to it, copied field for field to
    /// and from its message; schemaVersion is not read.
    /// </summary>
    public sealed class GlobalResourceMatcapTexture : IProtobufConvertibleObject<Protobuf.GlobalResourceMatcapTexture>
    {
        public string SourceTextureId { get; set; }
        public UnityEngine.Color BaseColor { get; set; }
        public float Strength { get; set; }
        public float Compression { get; set; }
        public float Rotation { get; set; }
        public bool Flip { get; set; }
        /// <summary>
        /// A one-element sequence holding the source id, built anew on each read; a null id is
        /// still returned as an element.
        /// </summary>
        public IEnumerable<string> Dependency => new[] { SourceTextureId };

        public Protobuf.GlobalResourceMatcapTexture ToProtobuf()
        {
            // BaseColor is converted between the engine's Color and the serialized color type by
            // an extension method in each direction.
            return new Protobuf.GlobalResourceMatcapTexture
            {
                SourceTextureId = SourceTextureId,
                BaseColor = BaseColor.ToVRoid(),
                Strength = Strength,
                Compression = Compression,
                Rotation = Rotation,
                Flip = Flip
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.GlobalResourceMatcapTexture serialized)
        {
            SourceTextureId = serialized.SourceTextureId;
            BaseColor = serialized.BaseColor.ToUnity();
            Strength = serialized.Strength;
            Compression = serialized.Compression;
            Rotation = serialized.Rotation;
            Flip = serialized.Flip;
        }
    }

    public sealed class GlobalResourceStaticTexture : IProtobufConvertibleObject<Protobuf.GlobalResourceStaticTexture>
    {
        public string SourceTextureId { get; set; }
        public IEnumerable<string> Dependency => new[] { SourceTextureId };

        public Protobuf.GlobalResourceStaticTexture ToProtobuf()
        {
            return new Protobuf.GlobalResourceStaticTexture
            {
                SourceTextureId = SourceTextureId
            };
        }

        public void FromProtobuf(int schemaVersion, Protobuf.GlobalResourceStaticTexture serialized)
        {
            SourceTextureId = serialized.SourceTextureId;
        }
    }

    public sealed class GlobalResourceTexture : IProtobufConvertibleObject<Protobuf.GlobalResourceTexture>
    {
        /// <summary>
        /// Only the field matching Type is set by the factories and by FromProtobuf; the other one
        /// stays null.
        /// </summary>
        private GlobalResourceStaticTexture staticTexture;
        private GlobalResourceMatcapTexture matcapTexture;

        public string Key { get; set; }
        public Protobuf.LocalizedString Name { get; set; }
        public string ObjectName { get; set; }
        /// <summary>
        /// Private setter: Type is assigned only by CreateStatic, CreateMatcap and FromProtobuf. An
        /// instance from the bare constructor has no body, so StaticTexture and MatcapTexture both
        /// throw InvalidOperationException on it.
        /// </summary>
        public GlobalResourceTextureType Type { get; private set; }

        public GlobalResourceStaticTexture StaticTexture
        {
            get
            {
                // Throws InvalidOperationException both when the texture is of the other type and
                // when the body is null, so callers should check Type first.
                if (Type != GlobalResourceTextureType.Static)
                {
                    throw new InvalidOperationException();
                }

                if (staticTexture == null)
                {
                    throw new InvalidOperationException();
                }

                return staticTexture;
            }
        }

        public GlobalResourceMatcapTexture MatcapTexture
        {
            get
            {
                if (Type != GlobalResourceTextureType.Matcap)
                {
                    throw new InvalidOperationException();
                }

                if (matcapTexture == null)
                {
                    throw new InvalidOperationException();
                }

                return matcapTexture;
            }
        }

        /// <summary>
        /// Reads the backing fields directly, without the null checks the typed accessors make, and
        /// throws InvalidOperationException for any Type other than Static or Matcap.
        /// </summary>
        public IEnumerable<string> Dependency
        {
            get
            {
                switch (Type)
                {
                    case GlobalResourceTextureType.Static: return staticTexture.Dependency;
                    case GlobalResourceTextureType.Matcap: return matcapTexture.Dependency;
                    default: throw new InvalidOperationException();
                }
            }
        }

        public GlobalResourceTexture()
        {
        }

        /// <summary>
        /// Sets Type and the body together; the body object is stored by reference as given, not
        /// copied.
        /// </summary>
        public static GlobalResourceTexture CreateStatic(string key, Protobuf.LocalizedString name,
            string objectName, GlobalResourceStaticTexture staticTexture)
        {
            return new GlobalResourceTexture
            {
                Key = key,
                Name = name,
                ObjectName = objectName,
                Type = GlobalResourceTextureType.Static,
                staticTexture = staticTexture
            };
        }

        public static GlobalResourceTexture CreateMatcap(string key, Protobuf.LocalizedString name,
            string objectName, GlobalResourceMatcapTexture matcapTexture)
        {
            return new GlobalResourceTexture
            {
                Key = key,
                Name = name,
                ObjectName = objectName,
                Type = GlobalResourceTextureType.Matcap,
                matcapTexture = matcapTexture
            };
        }

        public Protobuf.GlobalResourceTexture ToProtobuf()
        {
            var serialized = new Protobuf.GlobalResourceTexture
            {
                Key = Key,
                Name = Name,
                ObjectName = ObjectName,
            };

            // Exactly one body is written, matching Type; an unrecognized Type throws before the
            // message is returned.
            switch (Type)
            {
                case GlobalResourceTextureType.Static:
                    serialized.StaticTexture = staticTexture.ToProtobuf();
                    break;

                case GlobalResourceTextureType.Matcap:
                    serialized.MatcapTexture = matcapTexture.ToProtobuf();
                    break;

                default: throw new InvalidOperationException();
            }

            return serialized;
        }

        public void FromProtobuf(int schemaVersion, Protobuf.GlobalResourceTexture serialized)
        {
            Key = serialized.Key;
            Name = serialized.Name;
            ObjectName = serialized.ObjectName;

            // BodyCase tells which oneof body the message carries. A message with no body throws
            // InvalidOperationException after Key, Name and ObjectName have already been copied.
            switch (serialized.BodyCase)
            {
                case Protobuf.GlobalResourceTexture.BodyOneofCase.StaticTexture:
                    Type = GlobalResourceTextureType.Static;
                    staticTexture = new GlobalResourceStaticTexture();
                    staticTexture.FromProtobuf(schemaVersion, serialized.StaticTexture);
                    break;

                case Protobuf.GlobalResourceTexture.BodyOneofCase.MatcapTexture:
                    Type = GlobalResourceTextureType.Matcap;
                    matcapTexture = new GlobalResourceMatcapTexture();
                    matcapTexture.FromProtobuf(schemaVersion, serialized.MatcapTexture);
                    break;

                default: throw new InvalidOperationException();
            }
        }
    }
}
