/*
 * Builds a SpecificCollection for skin: a material override on a mesh part, a main texture
 * recolored by a three-tone gradation map, and a separate normal map texture. A Skin is created
 * from an immutable Definition. Each Generate call fills a fresh collection and takes ids from the
 * bundle context's id generator. It registers the material, the main image, the shadow, main and
 * highlight colors, the disable flag and the normal map image with the group's pointer collector
 * under the Definition's edit keys.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.Protobuf;
using CyveZo.TransferableGenerator.EditableElement;
using Texture = CyveZo.Common.SpecificTypes.Texture;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    /// <summary>
    /// The only state is the Definition. One instance can therefore serve many Generate calls, each
    /// returning its own collection.
    /// </summary>
    public sealed class Skin : ISpecificCollectionGenerator<Skin.SourceData>
    {
        /// <summary>
        /// Per-item values: the material override values, the main image, the three colors with the
        /// disable flag, and the normal map image.
        /// </summary>
        public sealed class SourceData : ISourceData
        {
            public SourceData(
                MaterialOverrideInitialValue materialOverrideValues,
                SourceImage texture,
                SkinColorModifierValues skinColorModifierValues,
                SourceImage normalMapTexture)
            {
                MaterialOverrideValues = materialOverrideValues;
                Texture = texture;
                SkinColorModifierValues = skinColorModifierValues;
                NormalMapTexture = normalMapTexture;
            }

            public MaterialOverrideInitialValue MaterialOverrideValues { get; }
            public SourceImage Texture { get; }
            public SkinColorModifierValues SkinColorModifierValues { get; }
            public SourceImage NormalMapTexture { get; }

            /// <summary>
            /// Releases nothing. It exists because ISourceData carries Dispose, which owners of
            /// source data call.
            /// </summary>
            public void Dispose()
            {
                
            }
        }

        /// <summary>
        /// Fixed setup for one skin slot. It holds two merge keys, one for each texture produced,
        /// the material override target and its edit definition, the color edit keys, and the edit
        /// keys for the main and normal map images.
        /// </summary>
        public sealed class Definition
        {
            public readonly string textureMergeKey;
            public readonly string normalMapTextureMergeKey;
            
            public readonly MaterialOverrideDef materialOverrideDef;
            public readonly MaterialOverrideInitialValue materialOverrideInitialValue;
            public readonly MaterialEditDef materialEditDef;
            
            public readonly SkinColorModifierValues skinColorModifierInitialValues;
            public readonly SkinColorModifierEditDef skinColorModifierEditDef;
            public readonly string mainImageEditKey;
            public readonly string normalMapImageEditKey;

            public Definition(
                string textureMergeKey,
                string normalMapTextureMergeKey,
                MaterialOverrideDef materialOverrideDef,
                MaterialOverrideInitialValue materialOverrideInitialValue,
                MaterialEditDef materialEditDef,
                SkinColorModifierValues skinColorModifierInitialValues,
                SkinColorModifierEditDef skinColorModifierEditDef,
                string mainImageEditKey,
                string normalMapImageEditKey)
            {
                this.textureMergeKey = textureMergeKey;
                this.normalMapTextureMergeKey = normalMapTextureMergeKey;
                this.materialOverrideDef = materialOverrideDef;
                this.materialOverrideInitialValue = materialOverrideInitialValue;
                this.materialEditDef = materialEditDef;
                this.skinColorModifierEditDef = skinColorModifierEditDef;
                this.skinColorModifierInitialValues = skinColorModifierInitialValues;
                this.mainImageEditKey = mainImageEditKey;
                this.normalMapImageEditKey = normalMapImageEditKey;
            }

            public static Definition Create(string textureMergeKey,
                string normalMapTextureMergeKey,
                MaterialOverrideDef materialOverrideDef,
                MaterialOverrideInitialValue materialOverrideInitialValue,
                MaterialEditDef materialEditDef,
                SkinColorModifierValues skinColorModifierInitialValues,
                SkinColorModifierEditDef skinColorModifierEditDef,
                string mainImageEditKey,
                string normalMapImageEditKey)
            {
                return new Definition(textureMergeKey,
                    normalMapTextureMergeKey,
                    materialOverrideDef,
                    materialOverrideInitialValue,
                    materialEditDef,
                    skinColorModifierInitialValues,
                    skinColorModifierEditDef,
                    mainImageEditKey,
                    normalMapImageEditKey);
            }
        }

        public readonly Definition definition;

        private Skin(Definition definition)
        {
            this.definition = definition;
        }

        /// <summary>
        /// The parameter named materialEditDef takes the whole Definition, not only its material
        /// edit part.
        /// </summary>
        public static Skin Create(Definition materialEditDef)
        {
            return new Skin(materialEditDef);
        }

        public SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            // Every new id comes from this generator, and each Add and Pick call below draws from
            // it in turn. Reordering those calls therefore changes which id each element gets.
            var generator = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;
            
            var pointerCollector = transferableContext.transferableGroupContext.pointerCollector;
            var specificCollection = SpecificCollection.CreateEmpty();
            
            // The material override comes first. Its ids come back in materialOverrideIdInfo and
            // go straight to the material edit definition, which registers them for this
            // transferable type.
            SpecificCollectionUtil.CreateMaterialOverride(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.materialOverrideDef.partGroupResourceName,
                definition.materialOverrideDef.partMergeKey,
                definition.materialOverrideDef.submeshKey,
                sourceData.MaterialOverrideValues,
                out var materialOverrideIdInfo);
            definition.materialEditDef.AddToPointerCollector(
                pointerCollector,
                transferableContext.transferableType,
                materialOverrideIdInfo);
            
            // Main, Shadow, Highlightの色と、もともとのモデルのテクスチャを上書きした元となるテクスチャ
            var shadowColorId = SpecificCollectionUtil.AddColor(
                generator, specificCollection, sourceData.SkinColorModifierValues.shadowColor);
            // The colors are added in the order shadow, main, highlight. The same ids go both into
            // the gradation map built in PickSkinTexture and into the pointers below, which links
            // each editable color to the slot it fills.
            var mainColorId = SpecificCollectionUtil.AddColor(
                generator, specificCollection, sourceData.SkinColorModifierValues.mainColor);
            var highlightColorId = SpecificCollectionUtil.AddColor(
                generator, specificCollection, sourceData.SkinColorModifierValues.highlightColor);

            // The flag id is passed to the gradation map modifier and registered under
            // disableFlagEditKey.
            var disableFlagId = SpecificCollectionUtil.AddBool(
                generator, specificCollection, sourceData.SkinColorModifierValues.disabled);
            // PickSkinTexture returns the picked image id, not the texture id. That image id is
            // what the main image pointer refers to.
            var textureId = PickSkinTexture(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.textureMergeKey,
                sourceData.Texture,
                shadowColorId,
                mainColorId,
                highlightColorId,
                disableFlagId);
            
            // Five pointers are registered for the main texture: the image under mainImageEditKey,
            // then the three colors and the disable flag under the keys in
            // skinColorModifierEditDef.
            pointerCollector.Add(
                definition.mainImageEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType, textureId));
            pointerCollector.Add(
                definition.skinColorModifierEditDef.shadowColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType, shadowColorId));
            pointerCollector.Add(
                definition.skinColorModifierEditDef.mainColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType, mainColorId));
            pointerCollector.Add(
                definition.skinColorModifierEditDef.highlightColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType, highlightColorId));
            pointerCollector.Add(
                definition.skinColorModifierEditDef.disableFlagEditKey,
                new TransferableTypeBoolPointer(transferableContext.transferableType, disableFlagId));
            
            // Normal map
            SpecificCollectionUtil.PickTexture(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.normalMapTextureMergeKey,
                sourceData.NormalMapTexture,
                true,
                out var normalMapTextureId);
            // The normal map pointer uses the id from PickTexture's out parameter. This texture
            // uses its own merge key and gets no modifier from this class.
            pointerCollector.Add(
                definition.normalMapImageEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType, normalMapTextureId));


            return specificCollection;
        }

        /// <summary>
        /// Picks the image, then adds a Texture that uses it as ImageIdOverride under the merge
        /// key. The texture carries one SkinGradationMapModifier mapping shadow, main and highlight
        /// to the given color ids. The priority is the constant
        /// N00.TextureModifierPriorities.skinColorPriority rather than a Definition value, so every
        /// skin texture gets the same priority. The method returns the image id, not the texture
        /// id.
        /// </summary>
        private static string PickSkinTexture(
            BundleContext bundleContext,
            SpecificCollection collection,
            string mergeKey,
            SourceImage texture2d,
            string shadowColorId,
            string mainColorId,
            string highlightColorId,
            string disableFlagId)
        {
            // The image is picked first so its id can be set as ImageIdOverride. Two more ids are
            // drawn below, in order: the texture, then the modifier.
            var imageId = SpecificCollectionUtil.PickImage(
                bundleContext, collection, texture2d, true);
            // Only ColorId is set in each StrengthColorPair. The strength keeps whatever default
            // the type gives it.
            var textureResource = new Texture
            {
                Id = bundleContext.reproductiveRandomIdGenerator.GetNext(),
                ImageIdOverride = imageId,
                MergeKey = mergeKey,
                Modifiers = new List<TextureModifier>()
                {
                    new TextureModifier(
                        bundleContext.reproductiveRandomIdGenerator.GetNext(),
                        N00.TextureModifierPriorities.skinColorPriority,
                        disableFlagId,
                        new SkinGradationMapModifier()
                        {
                            Shadow = new SkinGradationMapModifier.StrengthColorPair()
                            {
                                ColorId = shadowColorId
                            },
                            Main = new SkinGradationMapModifier.StrengthColorPair()
                            {
                                ColorId = mainColorId
                            },
                            Highlight = new SkinGradationMapModifier.StrengthColorPair()
                            {
                                ColorId = highlightColorId
                            },
                        }),
                },
                NameOverride = null,
                ObjectNameOverride = null,
            };
            // Adding the texture to the collection's Common part puts it and its modifier into the
            // result. The method then returns the image id, which Generate registers as the main
            // image.
            collection.Common.AddTexture(textureResource);
            return imageId;
        }
    }
}
