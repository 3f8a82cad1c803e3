/*
 * Adds image, texture, scalar and material-override records to a SpecificCollection and returns
 * the new record ids, so callers can chain them together. PickImage is the common step: it
 * registers a SourceImage as an image record, and every Pick*Texture method calls it first and
 * then wraps the resulting image id in a Texture. The overlay variants attach a single
 * TextureModifier whose color, flag and image references are ids that the caller already holds.
 * Every new id comes from bundleContext.reproductiveRandomIdGenerator, and each method draws its
 * ids in a fixed order: blobs and image first, then the texture, then its modifier.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.AssetStorage;
using static CyveZo.AssetStorage.EditableAssetCatalog;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using CyveZo.Restorable;
using Image = CyveZo.Common.SpecificTypes.Image;
using Color = UnityEngine.Color;
using Material = CyveZo.Common.SpecificTypes.Material;
using Texture = CyveZo.Common.SpecificTypes.Texture;
using Bool = CyveZo.Common.SpecificTypes.Bool;
using ColorOverlayModifier = CyveZo.Common.SpecificTypes.ColorOverlayModifier;
using EmbeddedImage = CyveZo.Common.SpecificTypes.EmbeddedImage;
using Float = CyveZo.Common.SpecificTypes.Float;
using SpecificCollection = CyveZo.Common.SpecificTypes.SpecificCollection;
using TextureModifier = CyveZo.Common.SpecificTypes.TextureModifier;
using TextureOverlayModifier = CyveZo.Common.SpecificTypes.TextureOverlayModifier;
using Rect = UnityEngine.Rect;
using BitmapSize = CyveZo.Draw.TiledBitmap.BitmapSize;

namespace CyveZo.TransferableGenerator {
    public static class SpecificCollectionUtil {
        /// <summary>
        /// Returns the id of the new image record. A plain image is encoded to PNG and stored as a
        /// blob in the collection. An editable image is passed to Image.CreateEditableImage and
        /// writes no blob.
        /// </summary>
        public static string PickImage(
            BundleContext bundleContext,
            SpecificCollection collection,
            SourceImage sourceImage,
            bool forceOriginal
        ) {
            switch (sourceImage.Type) {
                case SourceImageType.PlainImage: {
                    var image = sourceImage.PlainImage;
                    var orig = image.EncodeToPNG();
                    // The resizer fills embedded256 with a shrunk copy of the PNG, or leaves it
                    // null. Its second output is discarded.
                    bundleContext.context.textureResizer.ShrinkTexture(
                        orig,
                        out var embedded256,
                        out var _
                    );
                    var embeddedImage = new EmbeddedImage();
                    // Exactly one blob is stored. forceOriginal keeps the full PNG under key 100.
                    // Otherwise the shrunk copy is stored under key 70 when one exists. If it does
                    // not, the full PNG is stored under key 100.
                    if (forceOriginal) {
                        var blobId100 = bundleContext.reproductiveRandomIdGenerator.GetNext();
                        collection.Blob.Blobs[blobId100] = orig;
                        embeddedImage.BlobIds.Add(100, blobId100);
                    } else if (embedded256 != null) {
                        var blobId70 = bundleContext.reproductiveRandomIdGenerator.GetNext();
                        collection.Blob.Blobs[blobId70] = embedded256;
                        embeddedImage.BlobIds.Add(70, blobId70);
                    } else {
                        var blobId100 = bundleContext.reproductiveRandomIdGenerator.GetNext();
                        collection.Blob.Blobs[blobId100] = orig;
                        embeddedImage.BlobIds.Add(100, blobId100);
                    }
                    // The image record is built after its blob, so the blob id is drawn from the
                    // generator before the image id.
                    var imageData = Image.CreateEmbeddedImage(
                        embeddedImage,
                        bundleContext.reproductiveRandomIdGenerator
                    );
                    collection.Common.AddImage(imageData);
                    return imageData.Id;
                }
                case SourceImageType.EditableImage: {
                    var imageData = Image.CreateEditableImage(
                        sourceImage.EditableImage,
                        bundleContext.reproductiveRandomIdGenerator
                    );
                    collection.Common.AddImage(imageData);
                    return imageData.Id;
                }
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Registers the image through PickImage and wraps it in a Texture with no modifiers. It
        /// returns the texture id, and the image id comes back through the out parameter.
        /// </summary>
        public static string PickTexture(
            BundleContext bundleContext,
            SpecificCollection collection,
            SourceImage sourceImage,
            string mergeKey,
            bool forceOriginal,
            out string imageId
        ) {
            imageId = PickImage(
                bundleContext,
                collection,
                sourceImage,
                forceOriginal
            );

            var texture = new Texture {
                Id = bundleContext.reproductiveRandomIdGenerator.GetNext(),
                ImageIdOverride = imageId,
                MergeKey = mergeKey,
                Modifiers = new List<TextureModifier>(),
                NameOverride = null,
                ObjectNameOverride = null
            };
            collection.Common.AddTexture(texture);
            
            return texture.Id;
        }

        /// <summary>
        /// Same steps and result as the other PickTexture overload; only the positions of mergeKey
        /// and sourceImage in the parameter list differ.
        /// </summary>
        public static string PickTexture(
            BundleContext bundleContext,
            SpecificCollection collection,
            string mergeKey,
            SourceImage sourceImage,
            bool forceOriginal,
            out string imageId
        ) {
            imageId = PickImage(
                bundleContext,
                collection,
                sourceImage,
                forceOriginal
            );

            var texture = new Texture {
                Id = bundleContext.reproductiveRandomIdGenerator.GetNext(),
                ImageIdOverride = imageId,
                MergeKey = mergeKey,
                Modifiers = new List<TextureModifier>(),
                NameOverride = null,
                ObjectNameOverride = null
            };
            collection.Common.AddTexture(texture);
            
            return texture.Id;
        }

        /// <summary>
        /// Resolves the part group by its asset name in the asset catalog and uses that asset's id.
        /// The collection's Base section then does the work, creating a part group that overrides
        /// one material and writing any shared records into collection.Common. The ids of the
        /// created override come back through materialOverrideIdInfo.
        /// </summary>
        public static void CreateMaterialOverride(
            BundleContext bundleContext,
            SpecificCollection collection,
            string partGroupResourceName,
            string partMergeKey,
            string submeshKey,
            Material.MaterialOverrideInitialValue materialOverrideInitialValue,
            out Material.MaterialOverrideIdInfo materialOverrideIdInfo
        ) {
            var partGroupResourceId = bundleContext.context.assetStorage.AssetCatalog.GetAssetByName(
                partGroupResourceName
            ).id;
            // The restoration info pairs the asset storage with an AsyncResourceRequestOption
            // built from null, and is passed straight through to the Base call.
            var restorationInfo = new RestorationInfo(
                bundleContext.context.assetStorage,
                new AsyncResourceRequestOption(null)
            );
            collection.Base.AddNewPartGroupOverridingOneMaterial(
                restorationInfo,
                bundleContext.reproductiveRandomIdGenerator,
                collection.Common,
                partGroupResourceId,
                partMergeKey,
                submeshKey,
                materialOverrideInitialValue,
                out materialOverrideIdInfo
            );
        }

        /// <summary>
        /// Stores the color as a new record under a fresh id and returns that id, which other
        /// records use to refer to the color.
        /// </summary>
        public static string AddColor(
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            SpecificCollection collection,
            Color value
        ) {
            var id = reproductiveRandomIdGenerator.GetNext();
            collection.Common.AddColor(new CyveZo.Common.SpecificTypes.Color {
                Id = id,
                Value = value
            });
            return id;
        }

        /// <summary>
        /// Same pattern as AddColor: the value is stored under a fresh id and the id is returned.
        /// </summary>
        public static string AddBool(
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            SpecificCollection collection,
            bool value
        ) {
            var id = reproductiveRandomIdGenerator.GetNext();
            collection.Common.AddBool(new Bool {
                Id = id,
                Value = value
            });
            return id;
        }

        /// <summary>
        /// Unlike the color and bool records, a float record also carries a name, set here to an
        /// empty LocalizedString.
        /// </summary>
        public static string AddFloat(
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            SpecificCollection collection,
            float value
        ) {
            var id = reproductiveRandomIdGenerator.GetNext();
            collection.Common.AddFloat(new Float {
                Id = id,
                Name = new LocalizedString(),
                Value = value
            });
            return id;
        }

        /// <summary>
        /// The source image becomes the texture's own image and is always stored at full size
        /// (forceOriginal true). One ColorOverlayModifier then overlays the color whose id is
        /// overlayColorId, clipped, across the rectangle from (0,0) with width and height 1. The
        /// modifier gets its own fresh id together with the caller's priority and disableFlagId.
        /// </summary>
        public static string PickColorableTexture(
            BundleContext bundleContext,
            SpecificCollection collection,
            string mergeKey,
            SourceImage sourceImage,
            string overlayColorId,
            string disableFlagId,
            int priority,
            out string overlayImageId
        ) {
            overlayImageId = PickImage(
                bundleContext,
                collection,
                sourceImage,
                true
            );

            // The texture Id initializer runs before the Modifiers list is built, so the texture
            // id is drawn before the modifier id.
            var texture = new Texture {
                Id = bundleContext.reproductiveRandomIdGenerator.GetNext(),
                ImageIdOverride = overlayImageId,
                MergeKey = mergeKey,
                Modifiers = new List<TextureModifier> {
                    new TextureModifier(
                        bundleContext.reproductiveRandomIdGenerator.GetNext(),
                        priority,
                        disableFlagId,
                        new ColorOverlayModifier {
                            OverlayColorId = overlayColorId,
                            CompositionMode = CompositionMode.CompositionOverlay,
                            Clipping = true,
                            Area = new Rect(0.0f, 0.0f, 1.0f, 1.0f)
                        }
                    )
                },
                NameOverride = null,
                ObjectNameOverride = null
            };
            collection.Common.AddTexture(texture);
            
            return texture.Id;
        }

        /// <summary>
        /// The texture has no image of its own (ImageIdOverride is null); the source image is used
        /// only as the overlay image of a TextureOverlayModifier, stored at full size. The modifier
        /// composites in two stages: first overlay mode with clipping, then linear dodge without
        /// clipping. It also carries a separate flag id for turning off the overlay color.
        /// </summary>
        public static string PickOverlayTexture(
            BundleContext bundleContext,
            SpecificCollection collection,
            string mergeKey,
            SourceImage sourceImage,
            string overlayColorId,
            string disableFlagId,
            string overlayColorDisableFlagId,
            int priority,
            out string overlayImageId
        ) {
            overlayImageId = PickImage(
                bundleContext,
                collection,
                sourceImage,
                true
            );

            var texture = new Texture {
                Id = bundleContext.reproductiveRandomIdGenerator.GetNext(),
                ImageIdOverride = null,
                MergeKey = mergeKey,
                Modifiers = new List<TextureModifier> {
                    new TextureModifier(
                        bundleContext.reproductiveRandomIdGenerator.GetNext(),
                        priority,
                        disableFlagId,
                        new TextureOverlayModifier {
                            OverlayColorId = overlayColorId,
                            OverlayColorDisableFlagId = overlayColorDisableFlagId,
                            OverlayImageId = overlayImageId,
                            CompositionMode1 = CompositionMode.CompositionOverlay,
                            Clipping1 = true,
                            CompositionMode2 = CompositionMode.CompositionLinearDodge,
                            Clipping2 = false,
                            Area = new Rect(0.0f, 0.0f, 1.0f, 1.0f)
                        }
                    )
                },
                NameOverride = null,
                ObjectNameOverride = null
            };
            collection.Common.AddTexture(texture);
            
            return texture.Id;
        }

        /// <summary>
        /// Same modifier as PickOverlayTexture, but the texture's own image is a generated solid
        /// baseColor image of baseBitmapSize. For a 512x512 base the creator fills a 512*512*4 =
        /// 1,048,576 byte RGBA buffer, which PickImage encodes to PNG and stores at full size.
        /// </summary>
        public static string PickOverlayTextureWithBase(
            BundleContext bundleContext,
            SpecificCollection collection,
            string mergeKey,
            BitmapSize baseBitmapSize,
            Color baseColor,
            SourceImage sourceImage,
            string overlayColorId,
            string disableFlagId,
            string overlayColorDisableFlagId,
            int priority,
            out string overlayImageId
        ) {
            // The base image is picked before the overlay image, so its blob and image ids are
            // drawn first. The creator delegate is invoked once, right away, to get a single
            // SourceImage.
            var baseImageId = PickImage(
                bundleContext,
                collection,
                SourceImage.CreatePlainImageCreator(baseBitmapSize, baseColor).Invoke(),
                true
            );
            overlayImageId = PickImage(
                bundleContext,
                collection,
                sourceImage,
                true
            );

            var texture = new Texture {
                Id = bundleContext.reproductiveRandomIdGenerator.GetNext(),
                ImageIdOverride = baseImageId,
                MergeKey = mergeKey,
                Modifiers = new List<TextureModifier> {
                    new TextureModifier(
                        bundleContext.reproductiveRandomIdGenerator.GetNext(),
                        priority,
                        disableFlagId,
                        new TextureOverlayModifier {
                            OverlayColorId = overlayColorId,
                            OverlayColorDisableFlagId = overlayColorDisableFlagId,
                            OverlayImageId = overlayImageId,
                            CompositionMode1 = CompositionMode.CompositionOverlay,
                            Clipping1 = true,
                            CompositionMode2 = CompositionMode.CompositionLinearDodge,
                            Clipping2 = false,
                            Area = new Rect(0.0f, 0.0f, 1.0f, 1.0f)
                        }
                    )
                },
                NameOverride = null,
                ObjectNameOverride = null
            };
            collection.Common.AddTexture(texture);
            
            return texture.Id;
        }
    }
}
