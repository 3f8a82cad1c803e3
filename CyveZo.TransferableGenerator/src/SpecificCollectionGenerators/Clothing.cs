/*
 * Builds one clothing item's specific collection from its source data. Generate looks up a part
 * group preset by name, creates the part group, and copies the item's blend shape values onto the
 * first overridden part. It then adds any hard-coded blend shape overrides for that preset and
 * points the part's single material at a colorable texture. Every editable value is recorded as a
 * pointer in one TemplatePointerCollector, which is registered with the group's pointer collector
 * as the last step. Blend shape edit keys are built as "BlendShape_" plus the compat key, and
 * GetCompatKeyFromEditKey parses them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CyveZo.AssetStorage;
using CyveZo.Restorable;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.TransferableGenerator.EditableElement;
using CyveZo.Protobuf;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.Common.Types;
using CyveZo.Common.TransferableTypes;
using CyveZo.DataGenerator.AssetStorage;
using BlendShapeValueSet = CyveZo.Common.AssetTypes.BlendShapeValueSet;
using Material = CyveZo.Common.SpecificTypes.Material;
using Part = CyveZo.Common.SpecificTypes.Part;
using PartGroup = CyveZo.Common.SpecificTypes.PartGroup;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    /// <summary>
    /// Holds an immutable Definition and reads no other instance state, so one instance can
    /// generate collections for many items.
    /// </summary>
    public sealed class Clothing : ISpecificCollectionGenerator<Clothing.SourceData>
    {
        #region TransferableProvider

        /// <summary>
        /// Per-item input: the texture choice, the part group preset name, blend shape values keyed
        /// by compat key, the initial material override value and a display name.
        /// </summary>
        public sealed class SourceData : ISourceData
        {
            public ColorableTextureValues Texture { get; }
            /// <summary>
            /// Used both as the asset name passed to the catalog lookup and as the switch key that
            /// selects hard-coded blend shape overrides.
            /// </summary>
            public readonly string partGroupPresetId;
            /// <summary>
            /// Filled with a copy of the constructor argument, so later changes to the caller's
            /// dictionary do not reach this instance; a null argument makes ToDictionary throw.
            /// </summary>
            private readonly Dictionary<string, float> blendShapeValues;
            public IReadOnlyDictionary<string, float> BlendShapeValues => blendShapeValues;
            public readonly LocalizedString displayName;
            public readonly Material.MaterialOverrideInitialValue materialOverrideInitialValue;

            public SourceData(
                ColorableTextureValues texture,
                string partGroupPresetId,
                IReadOnlyDictionary<string, float> blendShapeValues,
                Material.MaterialOverrideInitialValue materialOverrideInitialValue,
                LocalizedString displayName
            )
            {
                Texture = texture;
                this.partGroupPresetId = partGroupPresetId;
                this.blendShapeValues = blendShapeValues.ToDictionary(pair => pair.Key, pair => pair.Value);
                this.materialOverrideInitialValue = materialOverrideInitialValue;
                this.displayName = displayName;
            }

            /// <summary>
            /// Nothing to release; Dispose is present only to satisfy ISourceData.
            /// </summary>
            public void Dispose() { }
        }

        #endregion

        #region Generator

        /// <summary>
        /// Per-clothing-type configuration: the edit definitions supply the keys under which edit
        /// pointers are stored, and overlayPriority is passed through to texture picking.
        /// </summary>
        public sealed class Definition
        {
            public readonly MaterialEditDef materialEditDef;
            public readonly Material.MaterialOverrideInitialValue materialOverrideInitialValue;
            public readonly ColorableTextureEditDef colorableTextureEditDef;
            public readonly ColorableTextureInitialValues colorableTextureInitialValues;
            public readonly int overlayPriority;

            private Definition(
                MaterialEditDef materialEditDef,
                Material.MaterialOverrideInitialValue materialOverrideInitialValue,
                ColorableTextureEditDef colorableTextureEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                int overlayPriority
            )
            {
                this.materialEditDef = materialEditDef;
                this.materialOverrideInitialValue = materialOverrideInitialValue;
                this.colorableTextureEditDef = colorableTextureEditDef;
                this.colorableTextureInitialValues = colorableTextureInitialValues;
                this.overlayPriority = overlayPriority;
            }

            /// <summary>
            /// The constructor is private, so this factory is the only way to build a Definition;
            /// it stores the arguments unchanged.
            /// </summary>
            public static Definition Create(
                MaterialEditDef materialEditDef,
                Material.MaterialOverrideInitialValue materialOverrideInitialValue,
                ColorableTextureEditDef colorableTextureEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                int overlayPriority
            )
            {
                return new Definition(
                    materialEditDef,
                    materialOverrideInitialValue,
                    colorableTextureEditDef,
                    colorableTextureInitialValues,
                    overlayPriority
                );
            }
        }

        public readonly Definition definition;

        Clothing(Definition definition)
        {
            this.definition = definition;
        }

        public static Clothing Create(Definition definition)
        {
            return new Clothing(definition);
        }

        /// <summary>
        /// Steps run in this order: part group creation, material edit pointers, blend shape copy,
        /// preset overrides, texture wiring, texture edit pointers, part group registration,
        /// skeleton part origin, and finally template registration. The returned collection holds
        /// everything created here.
        /// </summary>
        public SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            var context = transferableContext.transferableGroupContext.bundleContext.context;
            var assetStorage = context.assetStorage;
            var generator = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;

            // Collects edit pointers from the material edit definition, every editable blend shape
            // and the three texture values; it is registered under a generated "Template_" key at
            // the end.
            var tempPreset = new TemplatePointerCollector();
            var specificCollection = SpecificCollection.CreateEmpty();

            // The preset is looked up by asset name, and only its id is passed on to part group
            // creation.
            var partGroupPreset = assetStorage.AssetCatalog.GetAssetByName(sourceData.partGroupPresetId);
            var partGroupId = partGroupPreset.id;

            //Pick PartGroup
            var partGroup = PartGroup.CreateForClothing(
                new RestorationInfo(assetStorage, new AsyncResourceRequestOption(null)),
                specificCollection.Common,
                generator,
                partGroupId,
                sourceData.materialOverrideInitialValue,
                out var materialOverrideIdInfo
            );

            //Append Part

            var specificPart = partGroup.PartOverrides.First().Value.OverridePart;

            // specificPart comes from the first entry of PartOverrides, and First throws if the
            // part group has no overrides. Its asset's blend shape value set defines which blend
            // shapes can be copied.
            var bsVs = assetStorage.GetAsset<BlendShapeValueSet, Protobuf.BlendShapeValueSet>(specificPart.Asset.BlendShapeValueSetId);

            // EditDef
            definition.materialEditDef.AddToTemplatePointerCollector(
                tempPreset,
                transferableContext.transferableType,
                materialOverrideIdInfo
            );

            // Adds a blend shape reference to specificPart for each baked, non-subordinate key,
            // and an edit pointer for each of those whose name does not end in ".Male".
            CopyClothingBlendShape(
                generator,
                tempPreset,
                transferableContext.transferableType,
                specificCollection,
                specificPart,
                sourceData.BlendShapeValues,
                bsVs
            );

            // Adds fixed overrides that adjust other clothing parts' blend shapes when this preset
            // is worn; presets without an entry add nothing.
            SetBlendShapeOverrides(
                generator,
                specificCollection,
                sourceData.partGroupPresetId
            );

            //EditDef
            var meshAsset = assetStorage.GetAsset<MeshAsset, Protobuf.Mesh>(specificPart.Asset.MeshId);
            // Exactly one submesh is required, so its key identifies the only material override
            // the texture needs to target.
            if (meshAsset.Mesh.Submeshes.Count() != 1) { throw new InvalidOperationException("submeshCount is expected to be 1"); }
            var submesh = meshAsset.Mesh.Submeshes[0];
            var vectorMaterialSubmeshKey = submesh.SubmeshKey;
            // The direct cast throws InvalidCastException if the override for this submesh is not
            // a NonRemovableOverride.
            var vrmOverrideWithDisableFlag = (NonRemovableOverride)specificPart.MaterialOverrides[vectorMaterialSubmeshKey];

            var materialId = vrmOverrideWithDisableFlag.OverrideWithDisableFlag.OverrideValueId;
            // Resolves the material whose id the override refers to from the collection's Common
            // materials.
            var material = specificCollection.Common.Materials[materialId];

            // The same color and bool ids are passed to texture picking and used in the edit
            // pointers below, so the texture and the editor refer to the same values.
            var overlayColorId = SpecificCollectionUtil.AddColor(generator, specificCollection, sourceData.Texture.overlayColor); //overlayColorId
            var disabledBoolId = SpecificCollectionUtil.AddBool(generator, specificCollection, sourceData.Texture.disabled);
            // textureId is what the material refers to, while finalTexturePickId, returned through
            // the out parameter, is what the image edit pointer refers to.
            var textureId = SpecificCollectionUtil.PickColorableTexture(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                null,
                sourceData.Texture.mainImage,
                overlayColorId,
                disabledBoolId,
                definition.overlayPriority,
                out var finalTexturePickId
            );

            //OverrideTextureRef
            material.AddTextureParameterOverrride("MainTexture", new TextureParameterOverride());
            // MainTexture and ShadeTexture each receive a new empty override, and both then point
            // at the same picked texture id.
            material.AddTextureParameterOverrride("ShadeTexture", new TextureParameterOverride());
            material.TextureOverrideParameters["MainTexture"].SetSpecificOverrideId(textureId);
            material.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(textureId);

            // EditDef
            tempPreset.Add(definition.colorableTextureEditDef.overlayColorEditKey, new TransferableTypeColorPointer(transferableContext.transferableType, overlayColorId));
            // The image pointer uses finalTexturePickId, not textureId.
            tempPreset.Add(definition.colorableTextureEditDef.mainImageEditKey, new TransferableTypeImagePointer(transferableContext.transferableType, finalTexturePickId));
            tempPreset.Add(definition.colorableTextureEditDef.disableFlagEditKey, new TransferableTypeBoolPointer(transferableContext.transferableType, disabledBoolId));

            // Registered under its own id; this happens after all overrides have been filled in.
            specificCollection.Base.PartGroups.Add(partGroup.Id, partGroup);

            // Picker用
            specificCollection.Addition.Skeleton.PartOrigin
                = partGroup.PartOverrides.Values
                    .Where(partOverride => partOverride.Status == PartOverrideStatus.Override)
                    .Select(partOverride => partOverride.OverridePart.Asset.OriginalPartOrigin)
                        .Where(originalPartOrigin => originalPartOrigin != null).FirstOrDefault();


            //Add to PointerCollector
            transferableContext.transferableGroupContext.pointerCollector.Add(
                "Template_" + generator.GetNext(),
                new GenerationKeyTemplatePointer(
                    transferableContext.transferableGenerationKey,
                    TransferableGroupEditableTemplateType.Mesh,
                    tempPreset
                )
            );

            // The collection now holds the part group, the blend shape values and overrides, the
            // color, bool and texture entries, and the skeleton part origin.
            return specificCollection;
        }

        /// <summary>
        /// Walks every key in the value set, but only baked, non-subordinate keys reach the part.
        /// Keys ending in ".Male" become fixed bone transform references and are not editable.
        /// Every other such key gets a new float value, a value reference on the part and a
        /// "BlendShape_" edit pointer.
        /// </summary>
        public static void CopyClothingBlendShape(
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            TemplatePointerCollector templatePointerCollector,
            string transferableType,
            SpecificCollection collection,
            Part specificPart,
            IReadOnlyDictionary<string, float> blendShapeValues,
            BlendShapeValueSet blendShapeValueSet
        )
        {
            foreach (var blendShapeKey in blendShapeValueSet.Keys)
            {
                // Non-baked keys are skipped before any lookup, so source values for them are
                // ignored without a warning.
                if (!blendShapeKey.IsBaked) { continue; }
                // A source value wins over the key's default. For example, a key "X" with default
                // 0 and source values {"X": 40} yields 40, while a key missing from the source
                // keeps its default.
                if (!blendShapeValues.TryGetValue(blendShapeKey.CompatKey, out var value))
                {
                    value = blendShapeKey.Value;
                }
                // Subordinate keys are looked up but then skipped, so nothing is added for them.
                if (!blendShapeKey.IsSubordinate)
                {
                    // For ".Male" keys the looked-up value is ignored; the reference always
                    // carries a single "baseMale" element with weight 100, and no edit pointer is
                    // created.
                    if (blendShapeKey.CompatKey.EndsWith(".Male"))
                    {
                        specificPart.BlendShapeReferences.Add(
                            blendShapeKey.CompatKey,
                            BlendShapeReference.Create(
                                blendShapeKey.CompatKey,
                                new BlendShapeBoneTransformReference(
                                    new[] { new BlendShapeBoneTransformReference.Element("baseMale", 100) }
                                )
                            )
                        );
                    }
                    else
                    {
                        // Each editable blend shape gets its own float entry, and that id is
                        // shared by the part's value reference and the edit pointer.
                        var blendShapeValueId = SpecificCollectionUtil.AddFloat(
                            reproductiveRandomIdGenerator,
                            collection,
                            value
                        );
                        specificPart.BlendShapeReferences.Add(blendShapeKey.CompatKey, BlendShapeReference.Create(
                            blendShapeKey.CompatKey,
                            new BlendShapeValueReference(blendShapeValueId)
                        ));

                        //Add EditDef
                        templatePointerCollector.Add(
                            CreateEditKeyWithCompatKey(blendShapeKey.CompatKey),
                            new TransferableTypeBlendShapePointer(
                                transferableType,
                                blendShapeValueId,
                                blendShapeKey
                            ));
                    }
                }
            }
            // Source compat keys that match no key in the set are only logged; their values are
            // otherwise dropped. Each source key scans all set keys, so the check grows with both
            // counts.
            foreach (var compatKey in blendShapeValues.Keys)
            {
                if (!blendShapeValueSet.Keys.Any(key => key.CompatKey == compatKey))
                {
                    UnityEngine.Debug.LogWarning("CompatKey: " + compatKey + " not found in BlendShapeValueSet: " + blendShapeValueSet.ResourceName);
                }
            }
        }

        /// <summary>
        /// Inverse of GetCompatKeyFromEditKey: for example, "Skirt" becomes "BlendShape_Skirt".
        /// </summary>
        public static string CreateEditKeyWithCompatKey(string compatKey)
        {
            return "BlendShape_" + compatKey;
        }

        /// <returns>Success flag</returns>
        public static bool GetCompatKeyFromEditKey(string editKey, out string compatKey)
        {
            // The pattern is anchored and needs at least one character after the prefix.
            // "BlendShape_Skirt" yields "Skirt", while "BlendShape_" alone and "xBlendShape_Skirt"
            // both fail.
            var match = s_blendShapeEditKeyPattern.Match(editKey);
            // On failure the out value is set to an empty string, since an out parameter must be
            // assigned.
            if (!match.Success) { compatKey = ""; return false; }

            compatKey = match.Groups[1].Value;
            return true;
        }

        /// <summary>
        /// Stores a deep clone of each override for the preset under a fresh generated id in
        /// Base.BlendShapeOverrides; the indexer assignment replaces any entry that already has
        /// that id.
        /// </summary>
        static void SetBlendShapeOverrides(
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            SpecificCollection collection,
            string partGroupPresetId
        )
        {
            foreach (var blendShapeOverride in GetBlendShapeOverrides(partGroupPresetId))
            {
                var id = reproductiveRandomIdGenerator.GetNext();
                collection.Base.BlendShapeOverrides[id] = blendShapeOverride.CloneSpecificDeep();
            }
        }

        /// <summary>
        /// Returns a new list for each call. Known preset names map to fixed overrides, and any
        /// other name, including null, falls through the switch and returns an empty list.
        /// </summary>
        static List<BlendShapeOverride> GetBlendShapeOverrides(
            string partGroupPresetId
        )
        {
            var blendShapeOverrides = new List<BlendShapeOverride>();

            switch (partGroupPresetId)
            {
                // The bottoms preset sets the "Skirt" blend shape to 100 on four tops parts, each
                // matched by its part group and part merge keys.
                case "N00/N00_001_03_Bottoms.partgroup":
                {
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_01_Tops",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_01_Tops",
                        BlendShapeCompatKey = "BlendShape.N00_001_01_Tops.Skirt",
                        Value = 100f
                    });
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_02_Tops",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_02_Tops",
                        BlendShapeCompatKey = "BlendShape.N00_001_02_Tops.Skirt",
                        Value = 100f
                    });
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_004_01_Tops",
                        PartMergeKey = "MergeKey.Part.N00.N00_004_01_Tops",
                        BlendShapeCompatKey = "BlendShape.N00_004_01_Tops.Skirt",
                        Value = 100f
                    });
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_005_01_Tops",
                        PartMergeKey = "MergeKey.Part.N00.N00_005_01_Tops",
                        BlendShapeCompatKey = "BlendShape.N00_005_01_Tops.Skirt",
                        Value = 100f
                    });
                    break;
                }
                // Each shoes preset sets "ShoesOut" on the same two bottoms parts, with a
                // different amount per preset: 20 here, 85 and 50 in the next two cases.
                case "N00/N00_004_01_Shoes.partgroup":
                {
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_01_Bottoms",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_01_Bottoms",
                        BlendShapeCompatKey = "BlendShape.N00_001_01_Bottoms.ShoesOut",
                        Value = 20f
                    });
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_02_Bottoms",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_02_Bottoms",
                        BlendShapeCompatKey = "BlendShape.N00_001_02_Bottoms.ShoesOut",
                        Value = 20f
                    });
                    break;
                }
                case "N00/N00_005_01_Shoes.partgroup":
                {
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_01_Bottoms",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_01_Bottoms",
                        BlendShapeCompatKey = "BlendShape.N00_001_01_Bottoms.ShoesOut",
                        Value = 85f
                    });
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_02_Bottoms",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_02_Bottoms",
                        BlendShapeCompatKey = "BlendShape.N00_001_02_Bottoms.ShoesOut",
                        Value = 85f
                    });
                    break;
                }
                case "N00/N00_006_01_Shoes.partgroup":
                {
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_01_Bottoms",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_01_Bottoms",
                        BlendShapeCompatKey = "BlendShape.N00_001_01_Bottoms.ShoesOut",
                        Value = 50f
                    });
                    blendShapeOverrides.Add(new BlendShapeOverride()
                    {
                        PartGroupMergeKey = "MergeKey.PartGroup.N00.N00_001_02_Bottoms",
                        PartMergeKey = "MergeKey.Part.N00.N00_001_02_Bottoms",
                        BlendShapeCompatKey = "BlendShape.N00_001_02_Bottoms.ShoesOut",
                        Value = 50f
                    });
                    break;
                }
            }

            return blendShapeOverrides;
        }
        /// <summary>
        /// Shared by GetCompatKeyFromEditKey; group 1 captures everything after the prefix.
        /// </summary>
        static readonly Regex s_blendShapeEditKeyPattern = new Regex("^BlendShape_(.+)$");

        #endregion

    }
}
