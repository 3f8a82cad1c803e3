/*
 * Describes a texture in a Common: an Id, optional shared and transfer element infos, name,
 * object-name and image overrides, a list of modifiers and a merge key. CreateWithAssetId builds a
 * texture from an asset after first registering a new image for it. The protobuf methods convert
 * in both directions, turning the modifiers over one by one. CloneSpecificDeep keeps Ids and
 * references, whereas DuplicateDeep copies the referenced image and the modifiers' dependencies
 * into a destination Common under new Ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Restorable;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using CyveZo.Common.AssetTypes;

namespace CyveZo.Common.SpecificTypes
{
    public sealed class Texture : IProtobufConvertibleObject<Protobuf.Specifics.Texture>, ICommonObject
    {
        public Texture()
        {
        }

        public string Id { get; set; }

        public SharedElementInfo SharedElementInfo { get; set; }

        public TransferElementInfo TransferElementInfo { get; set; }

        public string ObjectNameOverride { get; set; }

        public OptionalLocalizedString NameOverride { get; set; }

        public string ImageIdOverride { get; set; }

        public List<TextureModifier> Modifiers { get; set; }

        public String MergeKey { get; set; }

        /// <summary>
        /// The image is added to common before the texture is built, because ImageIdOverride refers
        /// to it by Id; the texture itself is not added here. The asset lookup supplies the
        /// resource name and merge key, and the Id comes from the given generator rather than from
        /// a Guid.
        /// </summary>
        public static Texture CreateWithAssetId(RestorationInfo restorationInfo, Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator, string assetId)
        {
            var image = Image.CreateAssetImage(new AssetImage(restorationInfo, assetId), reproductiveRandomIdGenerator);
            common.AddImage(image);
            var texture = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Texture, Protobuf.Texture>(assetId);

            return new Texture()
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, texture.ResourceName),
                TransferElementInfo = null,
                ObjectNameOverride = null,
                NameOverride = null,
                ImageIdOverride = image.Id,
                Modifiers = new List<TextureModifier>(),
                MergeKey = texture.MergeKey,
            };
        }

        #region IProtobufConvertibleObject<Texture>
        /// <summary>
        /// Modifiers and element infos are cloned, so editing the clone's list, entries or infos
        /// leaves this texture untouched; the other references are shared.
        /// </summary>
        public Texture CloneSpecificDeep()
        {
            // Modifiers must be non-null here, because Select throws on a null source.
            return new Texture()
            {
                Id = this.Id,
                SharedElementInfo = this.SharedElementInfo?.CloneSpecificDeep(),
                TransferElementInfo = this.TransferElementInfo?.CloneSpecificDeep(),
                ObjectNameOverride = this.ObjectNameOverride,
                NameOverride = this.NameOverride,
                ImageIdOverride = this.ImageIdOverride,
                Modifiers = this.Modifiers.Select(modifier => modifier.CloneSpecificDeep()).ToList(),
                MergeKey = this.MergeKey,
            };
        }

        public Protobuf.Specifics.Texture ToProtobuf()
        {
            var result = new Protobuf.Specifics.Texture()
            {
                Id = this.Id,
                SharedElementInfo = this.SharedElementInfo.ToOptionalProtobuf(),
                TransferElementInfo = this.TransferElementInfo.ToOptionalProtobuf(),
                ObjectNameOverride = this.ObjectNameOverride,
                NameOverride = this.NameOverride,
                ImageIdOverride = this.ImageIdOverride,
            };
            // Repeated fields on generated protobuf messages have no setter, so the converted
            // modifiers are appended to the message's own list.
            result.Modifiers.AddRange(this.Modifiers.Select(x => x.ToProtobuf()));
            result.MergeKey = this.MergeKey;
            return result;
        }

        public void FromProtobuf(int schemaVersion, Protobuf.Specifics.Texture serialized)
        {
            this.Id = serialized.Id;
            this.SharedElementInfo = serialized.SharedElementInfo.ToOptionalObject(schemaVersion);
            this.TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            this.ObjectNameOverride = serialized.ObjectNameOverride;
            this.NameOverride = serialized.NameOverride;
            this.ImageIdOverride = serialized.ImageIdOverride;
            // A fresh list is built even when the message has no modifiers, so Modifiers is
            // non-null after loading, which the clone, conversion and duplicate paths rely on.
            this.Modifiers = new List<TextureModifier>();
            foreach (var modifier in serialized.Modifiers)
            {
                var textureModifier = new TextureModifier();
                textureModifier.FromProtobuf(schemaVersion, modifier);
                this.Modifiers.Add(textureModifier);
            }

            this.MergeKey = serialized.MergeKey;
        }
        #endregion

        internal void UpdateAssets(AssetUpdateInfo updateInfo)
        {
            // Only the shared element info takes part in asset updates; a texture without one is
            // left unchanged.
            this.SharedElementInfo?.UpdateAssets(updateInfo);
        }

        public void RestoreAssets(RestorationInfo restorationInfo)
        {
        }

        #region ICommonObject
        /// <summary>
        /// Unlike the clone, this gives the copy a new Guid Id and copies the name override. It
        /// also duplicates the override image and each modifier's dependencies into
        /// destinationCommon and uses their new Ids.
        /// </summary>
        public string DuplicateDeep(Common sourceCommon, Common destinationCommon, Blob sourceBlob,
            Blob destinationBlob)
        {
            var destination = new Texture();
            destination.Id = Guid.NewGuid().ToString("N");
            destination.SharedElementInfo = this.SharedElementInfo?.CloneSpecificDeep();
            destination.TransferElementInfo = this.TransferElementInfo?.CloneSpecificDeep();
            destination.ObjectNameOverride = this.ObjectNameOverride;
            destination.NameOverride = this.NameOverride == null ? null : new OptionalLocalizedString(this.NameOverride);
            // A null image override stays null; otherwise the image is duplicated and only its new
            // Id is kept.
            destination.ImageIdOverride = this.ImageIdOverride == null
                ? null
                : sourceCommon.DuplicateImageDeep(destinationCommon, sourceBlob, destinationBlob, this.ImageIdOverride)
                    .Id;
            destination.Modifiers = Modifiers
                .Select(modifier => modifier.DuplicateDeepAux(sourceCommon, destinationCommon, sourceBlob, destinationBlob))
                .ToList();
            destination.MergeKey = this.MergeKey;
            // The texture is registered only after its image and modifiers have been duplicated,
            // and its new Id is returned to the caller.
            destinationCommon.AddTexture(destination);
            return destination.Id;
        }
        #endregion
    }
}
