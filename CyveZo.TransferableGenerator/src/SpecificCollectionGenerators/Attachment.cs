/*
 * Builds the specific collection for an attachment. A clothing part group is created from a preset
 * found by name, and the first part's blend-shape values are copied. The material on that part's
 * single submesh gets a colorable overlay texture, built from the source image, overlay color and
 * disabled flag, and wired into both MainTexture and ShadeTexture. Edit pointers for the material,
 * color, image and flag go into one template collector, which is registered with the group's
 * pointer collector at the end. The part group is added to the base layer, and the first available
 * original part origin becomes the skeleton's part origin; every id comes from the bundle
 * context's generator in call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using static CyveZo.AssetStorage.EditableAssetCatalog;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;
using Material = CyveZo.Common.SpecificTypes.Material;
using PartGroup = CyveZo.Common.SpecificTypes.PartGroup;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    /// <summary>
    /// Keeps only its Definition; each Generate call starts from an empty collection.
    /// </summary>
    public sealed class Attachment : ISpecificCollectionGenerator<Attachment.SourceData>
    {
        public readonly Definition definition;

        private Attachment(Definition definition) => this.definition = definition;

        public static Attachment Create(Definition definition)
            => new Attachment(definition);

        /// <summary>
        /// Order matters here. The material looked up later must already be in
        /// specificCollection.Common, which CreateForClothing receives. Every helper also draws ids
        /// from the same generator, so reordering calls changes the ids assigned.
        /// </summary>
        public SpecificCollection Generate(TransferableContext transferableContext,
                                            SourceData sourceData)
        {
            var assetStorage = transferableContext.transferableGroupContext.bundleContext.context.assetStorage;
            var generator = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;

            var templatePointerCollector = new TemplatePointerCollector();
            var specificCollection = SpecificCollection.CreateEmpty();

            // The source's preset id is used as an asset name in the catalog; only the resulting
            // asset id reaches the part group.
            var presetAssetId = assetStorage.AssetCatalog.GetAssetByName(
                    sourceData.partGroupPresetId
                ).id;

            // Besides the part group, the call returns through clothingMaterialOverrideIdInfo the
            // material override ids from which the material edit pointers below are built.
            var partGroup = PartGroup.CreateForClothing(
                new RestorationInfo(
                    assetStorage,
                    new AsyncResourceRequestOption(default(int?))
                ),
                specificCollection.Common,
                generator,
                presetAssetId,
                sourceData.materialOverrideInitialValue,
                out var clothingMaterialOverrideIdInfo
            );

            // Only the first part override supplies the blend shapes and the submesh material.
            // First throws InvalidOperationException when the part group has no overrides.
            var part = partGroup.PartOverrides.First().Value.OverridePart;
            var collectBlendShapeValueSet = assetStorage.GetAsset<Common.AssetTypes.BlendShapeValueSet, Protobuf.BlendShapeValueSet>(part.Asset.BlendShapeValueSetId);

            definition.materialEditDef.AddToTemplatePointerCollector(
                    templatePointerCollector,
                    transferableContext.transferableType,
                    clothingMaterialOverrideIdInfo
                );

            //BlendShapeの初期値
            Clothing.CopyClothingBlendShape(generator,
                templatePointerCollector,
                transferableContext.transferableType,
                specificCollection,
                part,
                sourceData.BlendShapeValues,
                collectBlendShapeValueSet);

            SetBlendShapeOverrides(generator, specificCollection, sourceData.partGroupPresetId);

            // The mesh is loaded only to find the submesh key that selects the material override.
            var meshAsset = assetStorage.GetAsset<MeshAsset, Protobuf.Mesh>(part.Asset.MeshId);

            var unresolvedMesh = meshAsset.Mesh;

            // One submesh is required because exactly one material slot is recolored. A mesh with
            // two submeshes stops generation with this exception rather than picking one.
            if ((unresolvedMesh.Submeshes.Count()) != 1)
            {
                throw new InvalidOperationException("submeshCount is expected to be 1");
            }
            var submeshKey = unresolvedMesh.Submeshes[0].SubmeshKey;// サブメッシュキー抽出

            // The result is the key into Common.Materials used below, so the override stored for
            // this submesh must be a NonRemovableOverride.
            var overrideMaterialId = (part.MaterialOverrides[submeshKey] as NonRemovableOverride).OverrideWithDisableFlag.OverrideValueId;//マテリアルID取得

            //マテリアルidで検索してインスタンスを取得
            var target_material = specificCollection.Common.Materials[overrideMaterialId];


            // The overlay color and the disabled flag each get their own key, so the template
            // pointers below can edit them independently.
            var colorKey = SpecificCollectionUtil.AddColor(generator,
                                    specificCollection,
                                    sourceData.ColorableTextureValues.overlayColor);


            var enableFlagKey = SpecificCollectionUtil.AddBool(generator,
                                        specificCollection,
                                        sourceData.ColorableTextureValues.disabled);

            // Yields the key of the composed texture, which the material slots use, and, through
            // overlayedTextureImageId, the image key that the image pointer targets.
            // definition.overlayPriority sets the overlay's priority.
            var textureTransferableKey = SpecificCollectionUtil.PickColorableTexture(
                                                        transferableContext.transferableGroupContext.bundleContext,
                                                        specificCollection,
                                                        null,
                                                        sourceData.ColorableTextureValues.mainImage,
                                                        colorKey,
                                                        enableFlagKey,
                                                        definition.overlayPriority,
                                                        out var overlayedTextureImageId);

            // Both entries are created before being filled because the next lines read them back
            // by name from TextureOverrideParameters.
            target_material.AddTextureParameterOverrride("MainTexture", new TextureParameterOverride());//初期状態の画像設定
            target_material.AddTextureParameterOverrride("ShadeTexture", new TextureParameterOverride());
            // The main and shade slots get the same texture key, so both slots show the same
            // texture.
            target_material.TextureOverrideParameters["MainTexture"].SetSpecificOverrideId(textureTransferableKey);

            target_material.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(textureTransferableKey);

            templatePointerCollector.Add(definition.colorableTextureEditDef.overlayColorEditKey,
                new TransferableTypeColorPointer(
                    transferableContext.transferableType,
                    colorKey)
            );

            // This pointer targets the image id from PickColorableTexture, not the composed
            // texture key that the material uses.
            templatePointerCollector.Add(definition.colorableTextureEditDef.mainImageEditKey,
                new TransferableTypeImagePointer(
                    transferableContext.transferableType,
                    overlayedTextureImageId)
            );

            templatePointerCollector.Add(definition.colorableTextureEditDef.disableFlagEditKey,
                new TransferableTypeBoolPointer(
                    transferableContext.transferableType,
                    enableFlagKey)
            );

            // The part group enters the collection's base layer keyed by its own Id.
            specificCollection.Base.PartGroups.Add(partGroup.Id, partGroup);

            // Takes the first overriding part whose asset has an original part origin. For entries
            // [status not Override, Override with null origin, Override with origin O], the result
            // is O. First throws InvalidOperationException when no entry qualifies.
            specificCollection.Addition.Skeleton.PartOrigin = partGroup.PartOverrides.Values.Where(
                (partOverride) => partOverride.Status == PartOverrideStatus.Override
            ).Select(
                (partOverride) => partOverride.OverridePart.Asset.OriginalPartOrigin
            ).Where(
                (originalPartOrigin) => (originalPartOrigin != null)
            ).First();

            // The template is keyed by the transferable type, and its entry name uses one more
            // generator id.
            transferableContext.transferableGroupContext.pointerCollector.Add("Template_" + generator.GetNext(),
                new TransferableTypeTemplatePointer(
                    transferableContext.transferableType,
                        TransferableGroupEditableTemplateType.Attachment,
                        templatePointerCollector)
                );
            return specificCollection;
        }

        /// <summary>
        /// Each override is stored as a CloneSpecificDeep copy under a fresh generator id, so one
        /// id is drawn per override.
        /// </summary>
        private static void SetBlendShapeOverrides(ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
                                                    SpecificCollection collection,
                                                    string partGroupPresetId)
        {
            foreach (var blendShapeOverride in GetBlendShapeOverrides(partGroupPresetId))
            {
                collection.Base.BlendShapeOverrides[reproductiveRandomIdGenerator.GetNext()] =
                    blendShapeOverride.CloneSpecificDeep();
            }
        }

        private static List<BlendShapeOverride> GetBlendShapeOverrides(string partGroupPresetId)
        {
            var blendShapeOverrides = new List<BlendShapeOverride>();
            return blendShapeOverrides;
        }

        public sealed class SourceData : ISourceData
        {
            /// <summary>
            /// Looked up by name in the asset catalog and also passed to SetBlendShapeOverrides.
            /// </summary>
            public readonly string partGroupPresetId;

            private readonly Dictionary<string, float> blendShapeValues;

            public readonly Material.MaterialOverrideInitialValue materialOverrideInitialValue;
            public ColorableTextureValues ColorableTextureValues { get; }

            /// <summary>
            /// Read-only view over the private copy, consumed by CopyClothingBlendShape in
            /// Generate.
            /// </summary>
            public IReadOnlyDictionary<string, float> BlendShapeValues => blendShapeValues;

            public SourceData(ColorableTextureValues colorableTextureValues,
                                string partGroupPresetId,
                                IReadOnlyDictionary<string, float> blendShapeValues,
                                Material.MaterialOverrideInitialValue materialOverrideInitialValue)
            {
                ColorableTextureValues = colorableTextureValues;
                this.partGroupPresetId = partGroupPresetId;
                // Copying into a new dictionary keeps later changes to the caller's map out of
                // this source. A null argument makes ToDictionary throw ArgumentNullException.
                this.blendShapeValues = blendShapeValues.ToDictionary(pair => pair.Key, pair => pair.Value);
                this.materialOverrideInitialValue = materialOverrideInitialValue;
            }

            public void Dispose() { }
        }

        /// <summary>
        /// Settings shared by every attachment built with this generator: the material and
        /// colorable texture edit definitions and the overlay priority.
        /// </summary>
        public sealed class Definition
        {
            public readonly MaterialEditDef materialEditDef;

            public readonly Material.MaterialOverrideInitialValue materialOverrideInitialValue;
            public readonly ColorableTextureEditDef colorableTextureEditDef;
            public readonly ColorableTextureInitialValues colorableTextureInitialValues;
            /// <summary>
            /// Passed to PickColorableTexture as the priority of the overlay texture.
            /// </summary>
            public readonly int overlayPriority;

            private Definition(
                MaterialEditDef materialEditDef,
                Material.MaterialOverrideInitialValue materialOverrideInitialValue,
                ColorableTextureEditDef colorableTextureEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                int overlayPriority)
            {
                this.materialEditDef = materialEditDef;
                this.materialOverrideInitialValue = materialOverrideInitialValue;
                this.colorableTextureEditDef = colorableTextureEditDef;
                this.colorableTextureInitialValues = colorableTextureInitialValues;
                this.overlayPriority = overlayPriority;
            }

            public static Definition Create(
                MaterialEditDef materialEditDef,
                Material.MaterialOverrideInitialValue materialOverrideInitialValue,
                ColorableTextureEditDef colorableTextureEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                int overlayPriority)
                => new Definition(materialEditDef,
                                    materialOverrideInitialValue,
                                    colorableTextureEditDef,
                                    colorableTextureInitialValues,
                                    overlayPriority);
        }
    }
}
