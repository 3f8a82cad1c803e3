/*
 * Describes a texture asset: its sampling settings, held as Unity enums, plus a map from quality
 * level to the id of an image asset. ToProtobuf and FromProtobuf translate each enum with ToVRoid
 * and ToUnity, and ToProtobuf lists every image id as a dependency. GetImageId chooses which image
 * to use for a requested quality.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes.Serializable;

namespace CyveZo.Common.AssetTypes
{
    public sealed class Texture : IProtobufConvertibleAsset<Protobuf.Texture>
    {
        public string ResourceName { get; set; }
        
        public string ObjectName { get; set; }
        public TextureFormat Format { get; set; }
        public TextureColorSpace ColorSpace { get; set; }

        public bool Mipmap { get; set; }

        public TextureFilterMode FilterMode { get; set; }
        public TextureWrapMode WrapModeU { get; set; }
        public TextureWrapMode WrapModeV { get; set; }
        public TextureUsage Usage { get; set; }
        public Dictionary<int, string> ImageIds { get; set; }
        public TextureEditType EditType { get; set; }
        public string MergeKey { get; set; }
        

        #region Protobuf

        public Protobuf.Texture ToProtobuf(string id)
        {
            var serialized = new Protobuf.Texture();
            serialized.AssetHeader = new Protobuf.AssetHeader
            {
                SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion,
                Id = id,
                ResourceName = ResourceName,
            };

            // ImageIds must be set here, and every image id in it becomes a header dependency.
            serialized.AssetHeader.Dependency.Add(ImageIds.Values);

            serialized.ObjectName = ObjectName;
            serialized.Format = this.Format.ToVRoid();
            serialized.ColorSpace = this.ColorSpace.ToVRoid();
            serialized.Mipmap = this.Mipmap;
            serialized.FilterMode = this.FilterMode.ToVRoid();
            serialized.WrapModeU = this.WrapModeU.ToVRoid();
            serialized.WrapModeV = this.WrapModeV.ToVRoid();
            serialized.Usage = this.Usage.ToVRoid();
            // Copies every quality-to-id entry into the new message's map field.
            serialized.ImageIds.Add(this.ImageIds);
            serialized.EditType = this.EditType.ToVRoid();
            serialized.MergeKey = MergeKey;

            return serialized;
        }

        public void FromProtobuf(Protobuf.Texture serialized)
        {
            ResourceName = serialized.AssetHeader.ResourceName;

            ObjectName = serialized.ObjectName;
            Format = serialized.Format.ToUnity();
            ColorSpace = serialized.ColorSpace.ToUnity();
            Mipmap = serialized.Mipmap;
            FilterMode = serialized.FilterMode.ToUnity();
            WrapModeU = serialized.WrapModeU.ToUnity();
            WrapModeV = serialized.WrapModeV.ToUnity();
            Usage = serialized.Usage.ToUnity();
            // A new Dictionary is built so the model does not share the message's map.
            ImageIds = serialized.ImageIds.ToDictionary(pair => pair.Key, pair => pair.Value);
            EditType = serialized.EditType.ToUnity();
            MergeKey = serialized.MergeKey;
        }

        #endregion

        /// <summary>
        /// Returns the id for the highest quality that is not above the request. If every quality
        /// is above the request, it returns the id for the lowest quality, and null when the map is
        /// empty. Example: with keys 256, 1024 and 2048, a quality of 1500 gives 1024 and a quality
        /// of 100 gives 256.
        /// </summary>
        public string GetImageId(int quality)
        {
            // Starting at int.MinValue means the first key that is not above quality is always
            // taken.
            int maxQualityCandidate = int.MinValue;
            string bestId = null;
            foreach (var element in ImageIds)
            {
                if (element.Key > quality)
                {// not preferable
                    continue;
                }
                
                // Keys are unique, so only a strictly larger key can replace the current pick.
                if (element.Key < maxQualityCandidate)
                {// not maximum
                    continue;
                }

                maxQualityCandidate = element.Key;
                bestId = element.Value;
            }
            if (bestId != null)
            {
                return bestId;
            }
            
            // search smallest value if all values greater than quality.
            maxQualityCandidate = int.MaxValue;
            // Starting the bar at int.MaxValue lets any key take the first pick, and each later
            // key that is no larger replaces it.
            bestId = null;
            foreach (var element in ImageIds)
            {
                if (element.Key > maxQualityCandidate)
                {// not maximum
                    continue;
                }

                maxQualityCandidate = element.Key;
                bestId = element.Value;
            }
            // This is still null when ImageIds is empty.
            return bestId;
        }
    }
}
