/*
 * Builds one SpecificCollection for an iris: a material override on a mesh part, plus a texture
 * whose image is tinted by two color overlays, one for each half, with a shared flag that turns
 * both off. An instance is created from an immutable Definition, and then Generate is called with
 * per-item SourceData and a TransferableContext. Generate fills a fresh collection and takes new
 * ids from the bundle context's id generator. It registers each editable value with the group's
 * pointer collector under the Definition's edit keys, so later editing code can find the material,
 * the two colors, the flag and the image by key.
 */
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;
using ReproductiveRandomIdGenerator = CyveZo.Common.ReproductiveRandomIdGenerator;
using ColorOverlayModifier = CyveZo.Common.SpecificTypes.ColorOverlayModifier;
using SpecificCollection = CyveZo.Common.SpecificTypes.SpecificCollection;
using Texture = CyveZo.Common.SpecificTypes.Texture;
using TextureModifier = CyveZo.Common.SpecificTypes.TextureModifier;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    /// <summary>
    /// The only state is the Definition. One instance can therefore serve many Generate calls, and
    /// each call returns its own new collection.
    /// </summary>
    public sealed class IrisTextureAndMaterial : ISpecificCollectionGenerator<IrisTextureAndMaterial.SourceData>
    {
        /// <summary>
        /// Holds the per-item values that Generate reads. The Definition decides which part they
        /// apply to and which edit keys they are registered under.
        /// </summary>
        public sealed class SourceData : ISourceData
        {
            public MaterialOverrideInitialValue MaterialOverrideValue { get; }

            ///<summary>左右それぞれに重ねる色と、左右個別に重ねる有無を上書きした<see cref="IrisTextureValues"/>です。</summary>
            public IrisTextureValues IrisTextureValues { get; }

            public SourceData(
                MaterialOverrideInitialValue materialOverrideValue,
                IrisTextureValues irisTextureValues)
            {
                MaterialOverrideValue = materialOverrideValue;
                this.IrisTextureValues = irisTextureValues;
            }

            /// <summary>
            /// Releases nothing. It exists because ISourceData carries Dispose, which owners such
            /// as LayeredClothingSourceData call on every entry they hold.
            /// </summary>
            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Fixed setup for one iris slot. It holds the merge key for the produced texture, the
        /// part, merge key and submesh targeted by the material override, the edit keys for the
        /// material and iris values, and the priority given to both overlay modifiers.
        /// </summary>
        public sealed class Definition
        {
            public readonly string textureMergeKey;
            public readonly MaterialOverrideDef materialOverrideDef;
            public readonly MaterialOverrideInitialValue materialOverrideInitialValue;
            public readonly MaterialEditDef materialEditDef;
            public readonly ColorableTextureInitialValues colorableTextureInitialValues;
            public readonly IrisTextureEditDef irisTextureEditDef;
            /// <summary>
            /// Passed unchanged to both overlay modifiers in PickIrisTexture, so the left and right
            /// tints always sit at the same priority.
            /// </summary>
            public readonly int priority;

            private Definition(
                string textureMergeKey,
                MaterialOverrideDef materialOverrideDef,
                MaterialOverrideInitialValue materialOverrideInitialValue,
                MaterialEditDef materialEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                IrisTextureEditDef irisTextureEditDef,
                int priority)
            {
                this.textureMergeKey = textureMergeKey;
                this.materialOverrideDef = materialOverrideDef;
                this.materialOverrideInitialValue = materialOverrideInitialValue;
                this.materialEditDef = materialEditDef;
                this.colorableTextureInitialValues = colorableTextureInitialValues;
                this.irisTextureEditDef = irisTextureEditDef;
                this.priority = priority;
            }

            public static Definition Create(
                string textureMergeKey,
                MaterialOverrideDef materialOverrideDef,
                MaterialOverrideInitialValue materialOverrideInitialValue,
                MaterialEditDef materialEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                IrisTextureEditDef irisTextureEditDef,
                int priority)
            {
                return new Definition(
                    textureMergeKey,
                    materialOverrideDef,
                    materialOverrideInitialValue,
                    materialEditDef,
                    colorableTextureInitialValues,
                    irisTextureEditDef,
                    priority);
            }
        }

        public readonly Definition definition;

        private IrisTextureAndMaterial(Definition definition)
        {
            this.definition = definition;
        }

        /// <summary>
        /// The factory is the only way in, because the constructor is private.
        /// </summary>
        public static IrisTextureAndMaterial Create(Definition definition)
        {
            return new IrisTextureAndMaterial(definition);
        }


        public SpecificCollection Generate(
            TransferableContext transferableContext,
            SourceData sourceData)
        {
            // Every id in the collection comes from this generator on the bundle context. The Add
            // and Pick calls below each take their ids from it, so their order decides which id
            // each element receives.
            var generator = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;

            var pointerCollector = transferableContext.transferableGroupContext.pointerCollector;
            var specificCollection = SpecificCollection.CreateEmpty();

            // The material override is created first. Its ids come back in materialOverrideIdInfo
            // and go straight to the material edit definition, which registers them with the
            // pointer collector for this transferable type.
            SpecificCollectionUtil.CreateMaterialOverride(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.materialOverrideDef.partGroupResourceName,
                definition.materialOverrideDef.partMergeKey,
                definition.materialOverrideDef.submeshKey,
                sourceData.MaterialOverrideValue,
                out var materialOverrideIdInfo);
            definition.materialEditDef.AddToPointerCollector(
                pointerCollector,
                transferableContext.transferableType,
                materialOverrideIdInfo);

            // 左右の色
            var leftOverlayColorId = SpecificCollectionUtil.AddColor(
                generator,
                specificCollection,
                sourceData.IrisTextureValues.leftOverlayColor);
            // The right color is a separate entry from the left, with its own id and its own
            // pointer below, so each half can be edited on its own.
            var rightOverlayColorId = SpecificCollectionUtil.AddColor(
                generator,
                specificCollection,
                sourceData.IrisTextureValues.rightOverlayColor);
            // 左右の色を両方打ち消す
            var disableFlagId = SpecificCollectionUtil.AddBool(
                generator,
                specificCollection,
                sourceData.IrisTextureValues.disabled);

            // Adds the image and a texture carrying the two overlay modifiers. Generate keeps only
            // the out value, the picked image id, and uses it for the image pointer; the returned
            // texture id is not kept.
            PickIrisTexture(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.textureMergeKey,
                sourceData.IrisTextureValues.mainImage,
                leftOverlayColorId,
                rightOverlayColorId,
                disableFlagId,
                definition.priority,
                out var overlayImageId);
            // Four pointers are registered, one for each edit key in irisTextureEditDef: the
            // image, the left color, the right color and the shared disable flag. Each pointer
            // pairs the transferable type with an id created above.
            pointerCollector.Add(
                definition.irisTextureEditDef.mainImageEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType, overlayImageId));
            pointerCollector.Add(
                definition.irisTextureEditDef.leftOverlayColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType, leftOverlayColorId));
            pointerCollector.Add(
                definition.irisTextureEditDef.rightOverlayColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType, rightOverlayColorId));
            pointerCollector.Add(
                definition.irisTextureEditDef.overlayColorDisableFlagEditKey,
                new TransferableTypeBoolPointer(transferableContext.transferableType, disableFlagId));

            return specificCollection;
        }

        /// <summary>
        /// Picks the image, then adds a Texture that uses it as ImageIdOverride under the given
        /// merge key and applies two ColorOverlayModifier entries. Both modifiers take the same
        /// priority and the same disable flag id, so one flag value switches off both halves
        /// together. It returns the new texture's id, while overlayImageId carries the image id.
        /// </summary>
        private static string PickIrisTexture(
            BundleContext bundleContext,
            SpecificCollection collection,
            string mergeKey,
            SourceImage texture2d,
            string leftOverlayColorId,
            string rightOverlayColorId,
            string disableFlagId,
            int priority,
            out string overlayImageId)
        {
            // The image is picked first so its id can be set as ImageIdOverride on the texture
            // below.
            overlayImageId = SpecificCollectionUtil.PickImage(
                bundleContext, collection, texture2d, true);
            // Three more ids are drawn here in initializer order: the texture first, then the left
            // modifier, then the right modifier. Each Area is Rect(x, y, width, height). The left
            // area runs from x 0 to 0.5 and the right from 0.5 to 1, both at full height 1, so the
            // halves meet at 0.5 without overlap. Both areas use clipping and CompositionNormal.
            var textureResource = new Texture
            {
                Id = bundleContext.reproductiveRandomIdGenerator.GetNext(),
                ImageIdOverride = overlayImageId,
                MergeKey = mergeKey,
                Modifiers = new System.Collections.Generic.List<TextureModifier>()
                {
                    new TextureModifier(
                        bundleContext.reproductiveRandomIdGenerator.GetNext(),
                        priority,
                        disableFlagId,
                        new ColorOverlayModifier
                        {
                            OverlayColorId = leftOverlayColorId,
                            CompositionMode = CompositionMode.CompositionNormal,
                            Clipping = true,
                            Area = new UnityEngine.Rect(0, 0, .5f, 1),
                        }),
                    new TextureModifier(
                        bundleContext.reproductiveRandomIdGenerator.GetNext(),
                        priority,
                        disableFlagId,
                        new ColorOverlayModifier
                        {
                            OverlayColorId = rightOverlayColorId,
                            CompositionMode = CompositionMode.CompositionNormal,
                            Clipping = true,
                            Area = new UnityEngine.Rect(.5f, 0, .5f, 1),
                        })
                },
                NameOverride = null,
                ObjectNameOverride = null,
            };
            // Adding the texture to the collection's Common part is what puts it and its two
            // modifiers into the result; without this call the texture id returned would point at
            // nothing in the collection.
            collection.Common.AddTexture(textureResource);
            return textureResource.Id;
        }
    }
}
