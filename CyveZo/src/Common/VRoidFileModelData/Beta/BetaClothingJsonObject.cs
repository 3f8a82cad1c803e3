/*
 * Reads the clothing definition stored in a model archive and brings it to the current collection
 * format. Files at or below the 0.5.4 gate hold an older definition. That definition is migrated,
 * reduced to a set of presets, and rebuilt as clothing sets, part groups, parts, materials,
 * colors, paint textures and blend-shape value sets cloned from shared asset storage. Newer files
 * are read as they are. Both paths then run Migrate060, whose version-gated steps rename ids, add
 * blend-shape keys and drop retired parts in place. The builders all write into one shared
 * JsonObject, storing each entry under a freshly generated id that the other entries reference.
 */
namespace CyveZo.Common.VRoidFileModelData.Beta
{
    using Json;
    using System;
    using System.Collections.Generic;
    using System.IO.Compression;
    using System.Linq;

    /// <summary>
    /// Holds only static members. The lookup tables are read-only, and every change is made in
    /// place on the JsonObjects passed in.
    /// </summary>
    internal static class BetaClothingJsonObject
    {
        /// <summary>
        /// Entry that Load reads for files past the 0.5.4 gate. If it is missing on that path, Load
        /// throws an InvalidOperationException.
        /// </summary>
        internal const string JsonFullName = "clothing_editor/clothing_defs.bin.json";
        /// <summary>
        /// Entry read only for files at or below the 0.5.4 gate. If it is missing, the conversion
        /// still runs, with a null definition.
        /// </summary>
        internal const string oldJsonFullName = "clothing_editor/clothing_defs.json";
        /// <summary>
        /// Entry read by GetSerializedRimLightModifierDefinitionList. When it is absent, defaults
        /// are built from the material set instead.
        /// </summary>
        internal const string rimlightModifierDefsJsonFullName = "general_editor/rimlight_modifier_defs.json";

        /// <summary>
        /// The version in metaJsonObject decides between converting and reading. materialJsonObject
        /// is used only on the converting path, and there LoadMaterial removes entries from its
        /// _Materials list as they are claimed. The collection is returned only after Migrate060
        /// has run on it.
        /// </summary>
        internal static JsonObject Load(ZipArchive zipArchive, JsonObject metaJsonObject, JsonObject materialJsonObject)
        {
            // At or below this gate the archive holds no ready-made collection, so one is built
            // from the old definition and the material set.
            if (BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaJsonObject, 0, 5, 4))
            {
                // convert from old format.
                JsonObject clothingDef = new JsonObject(null);
                object clothingJsonObject;
                // Only the old entry name is tried here; the bin entry is never consulted for old
                // files.
                if (BetaVRoidFile.TryGetJson(zipArchive, oldJsonFullName, out clothingJsonObject))
                {
                    clothingDef = new JsonObject(clothingJsonObject);
                    // Migrate runs before the presets are read. That way the flipped sleeve values
                    // are already in place when LoadPart copies old values into the new value
                    // sets.
                    Migrate(clothingDef);
                }
                // The presets come from two sources: the definition's presets list, and any
                // material whose prototype id names a preset.
                HashSet<BetaClothingPreset> presets = GetPresetsToInstantiate(clothingDef, materialJsonObject);
                // The metadata is passed along so face groups and default presets can be chosen by
                // avatar category.
                JsonObject specific = ConvertToSpecificCollection(zipArchive, metaJsonObject, materialJsonObject, clothingDef, presets);
                // Passing true makes every version gate in Migrate060 pass, whatever version the
                // metadata records. A freshly built collection therefore goes through all the
                // steps in order.
                Migrate060(specific, true, metaJsonObject);
                return specific;
            }
            else
            {
                // load bin file.
                object clothingJsonObject;
                if (BetaVRoidFile.TryGetJson(zipArchive, JsonFullName, out clothingJsonObject))
                {
                    JsonObject specific = new JsonObject(clothingJsonObject);
                    // Passing false leaves each step of Migrate060 to its own version gate, so
                    // only the steps at or above the recorded version are applied.
                    Migrate060(specific, false, metaJsonObject);
                    return specific;
                }
                else
                {
                    // This path has no fallback: without the bin entry there is nothing to build
                    // from.
                    throw new InvalidOperationException("No clothing_editor/clothing_defs.bin.json");
                }
            }
        }

        /// <summary>
        /// Upgrades an old-format definition from version 0 to 1, in place. A missing
        /// clothingDefinitionVersion counts as 0, and any non-zero value returns at once. Because
        /// of that, a second call after the version has been set to 1 changes nothing, and the
        /// sleeve values are never flipped twice.
        /// </summary>
        internal static void Migrate(JsonObject definition)
        {
            JsonObject versionValue;
            if (definition.DictionaryTryGetValue("clothingDefinitionVersion", out versionValue))
            {
                if (versionValue.IntValue != 0)
                {
                    return;
                }
            }

            JsonObject presetsValue;
            if (definition.DictionaryTryGetValue("presets", out presetsValue))
            {
                // Only the preset with id F00_002 has its two sleeve keys flipped; other presets
                // are left alone. The IsNull test is what separates a found preset from no match,
                // and the same test is used for each blend shape below.
                JsonObject f00_002Def = presetsValue.ListEnumerable.FirstOrDefault(pDef => pDef["id"].StringValue == "F00_002");
                if (!f00_002Def.IsNull)
                {
                    JsonObject blendValue1 = f00_002Def["blendShapes"].ListEnumerable.FirstOrDefault(bDef => bDef["key"].StringValue == "Onepiece.M_F00_002_Onepiece_Sleeve01");
                    if (!blendValue1.IsNull)
                    {
                        // Mirrors the value across the 0 to 100 range. For example, a stored 30
                        // becomes 70, 100 becomes 0, and 50 stays 50.
                        blendValue1["value"] = new JsonObject(100.0f - blendValue1["value"].FloatValue);
                    }

                    JsonObject blendValue2 = f00_002Def["blendShapes"].ListEnumerable.FirstOrDefault(bDef => bDef["key"].StringValue == "Onepiece.M_F00_002_Onepiece_Sleeve02");
                    if (!blendValue2.IsNull)
                    {
                        blendValue2["value"] = new JsonObject(100.0f - blendValue2["value"].FloatValue);
                    }
                }
            }

            // The version is written even when there is no presets list or no F00_002 preset, so
            // the definition is marked as migrated in every case.
            definition["clothingDefinitionVersion"] = new JsonObject(1);
        }

        /// <summary>
        /// Applies a chain of version-gated upgrades to a collection, in place. Each block runs
        /// when the collection came from the old format, or when the metadata passes the block's
        /// gate. The gates rise from 0.6.3 to 0.12.0, so an old file passes through every later
        /// block in order. That order matters: later blocks match ids written by earlier ones. For
        /// example, the 0.7.3 and 0.9.5 blocks look for the Tops and AccessoryNeck ids that the
        /// 0.6.4 block writes.
        /// </summary>
        internal static void Migrate060(JsonObject specificCollection, bool convertedFromOldFormat, JsonObject metaData)
        {
            // 0.6.3 block. For parts using the Onepiece mesh, key ids are renamed with
            // blendShapeMapping_063_to_064, and five skirt keys are added if they are missing.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 6, 3))
            {
                var parts = specificCollection["parts"];
                foreach (var partValue in parts.DictionaryValueEnumerable)
                {
                    var meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_002_01_Onepiece/F00_002_01_Onepiece/M_F00_002_01_Onepiece.mesh")
                    {
                        var blendShapeValueSets = specificCollection["blendShapeValueSets"];
                        var blendShapeValueSetId = partValue["blendShapeValueSetId"];
                        JsonObject blendShapeValueSetValue;
                        // A part whose blendShapeValueSetId names no entry in blendShapeValueSets
                        // is skipped for both the renaming and the added keys.
                        if (blendShapeValueSets.DictionaryTryGetValue(blendShapeValueSetId.StringValue, out blendShapeValueSetValue))
                        {
                            var keys = blendShapeValueSetValue["keys"];
                            foreach (var keyValue in keys.ListEnumerable)
                            {
                                string newId;
                                var keyDict = keyValue;
                                var idValue = keyValue["id"];
                                // Ids not in the mapping keep their value. The identity entries
                                // also leave their ids unchanged.
                                if (blendShapeMapping_063_to_064.TryGetValue(idValue.StringValue, out newId))
                                {
                                    keyDict["id"] = new JsonObject(newId);
                                }
                            }

                            // These keys are added after the rename and still carry the
                            // Onepiece_01 prefix. The 0.6.4 block then renames these same ids to
                            // Tops_01 through blendShapeMapping_064_to_070, so the two blocks must
                            // stay in this order.
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Onepiece_01.M_F00_002_01_Onepiece_Skirt02", "Model.F00.Onepiece.BlendShape.SkirtTipSpread", false, 0.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Onepiece_01.M_F00_002_01_Onepiece_Skirt03", "Model.F00.Onepiece.BlendShape.SkirtALine", false, 0.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Onepiece_01.M_F00_002_01_Onepiece_Skirt04", "Model.F00.Onepiece.BlendShape.SkirtLength", false, 0.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Onepiece_01.M_F00_002_01_Onepiece_Skirt05", "Model.F00.Onepiece.BlendShape.SkirtPanier", false, 0.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Onepiece_01.M_F00_002_01_Onepiece_Skirt06", "Model.F00.Onepiece.BlendShape.SkirtStraight", false, 0.0f);
                        }
                    }
                }
            }

            // 0.6.4 block. It renames part-group localization keys and unlinks the Onepiece
            // accessory part from its groups. It renames blend-shape key ids in every value set
            // and adds shoe keys to three meshes. It moves the Accessory meshes to AccessoryNeck
            // and the Onepiece meshes to Tops, and changes the matching materials to the same new
            // names.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 6, 4))
            {
                var partGroups = specificCollection["partGroups"];
                foreach (var partGroup in partGroups.DictionaryValueEnumerable)
                {
                    var partGroupDict = partGroup;
                    JsonObject nameValue;
                    // A group with no name, or a name with no localizationKey, keeps its name. The
                    // part-id filtering below still runs for it.
                    if (partGroupDict.DictionaryTryGetValue("name", out nameValue))
                    {
                        JsonObject localizationKeyValue;
                        if (nameValue.DictionaryTryGetValue("localizationKey", out localizationKeyValue))
                        {
                            // The six tests compare one value read before any change, and the six
                            // old keys differ from each other, so at most one rename applies to a
                            // group.
                            if (localizationKeyValue.StringValue == "Model.F00.PartGroup.F00_001_01_Accessory")
                            {
                                nameValue["localizationKey"] = new JsonObject("Model.F00.PartGroup.F00_001_01_AccessoryNeck");
                            }

                            if (localizationKeyValue.StringValue == "Model.F00.PartGroup.F00_003_01_Accessory")
                            {
                                nameValue["localizationKey"] = new JsonObject("Model.F00.PartGroup.F00_003_01_AccessoryNeck");
                            }

                            if (localizationKeyValue.StringValue == "Model.M00.PartGroup.M00_001_01_Accessory")
                            {
                                nameValue["localizationKey"] = new JsonObject("Model.M00.PartGroup.M00_001_01_AccessoryNeck");
                            }

                            if (localizationKeyValue.StringValue == "Model.F00.PartGroup.F00_002_01_Onepiece")
                            {
                                nameValue["localizationKey"] = new JsonObject("Model.F00.PartGroup.F00_002_01_Tops");
                            }

                            if (localizationKeyValue.StringValue == "Model.F00.PartGroup.F00_002_02_Onepiece")
                            {
                                nameValue["localizationKey"] = new JsonObject("Model.F00.PartGroup.F00_002_02_Tops");
                            }

                            if (localizationKeyValue.StringValue == "Model.F00.PartGroup.F00_002_03_Onepiece")
                            {
                                nameValue["localizationKey"] = new JsonObject("Model.F00.PartGroup.F00_002_03_Tops");
                            }
                        }
                    }

                    // Each listed id is looked up in parts through the indexer, so every id in
                    // partIds is expected to exist in parts.
                    var partIds = partGroupDict["partIds"];
                    var partIdValues = partIds.ListEnumerable.Select(x => x.StringValue).ToList();
                    // A ToList snapshot is iterated, so removing items from partIdValues inside
                    // the loop does not disturb the loop.
                    foreach (var partId in partIdValues.ToList())
                    {
                        var partsValue = specificCollection["parts"];
                        var partValue = partsValue[partId];
                        var meshIdValue = partValue["meshId"];
                        if (meshIdValue.StringValue == "F00/F00_002_01_Onepiece/F00_002_01_Accessory/M_F00_002_01_Accessory.mesh")
                        {
                            // Only the group's reference is dropped here. The part itself stays in
                            // parts until the 0.7.3 and 0.10.3 blocks remove parts with this mesh.
                            partIdValues.Remove(partId);
                        }
                    }

                    // The filtered list replaces partIds even when nothing was removed.
                    partGroupDict["partIds"] = new JsonObject(partIdValues);

                }

                var parts = specificCollection["parts"];
                foreach (var partValue in parts.DictionaryValueEnumerable)
                {
                    var partDict = partValue;
                    var blendShapeValueSets = specificCollection["blendShapeValueSets"];
                    var blendShapeValueSetId = partValue["blendShapeValueSetId"];
                    JsonObject blendShapeValueSetValue;
                    // Unlike the 0.6.3 rename, this one runs on every part's value set, not only
                    // on Onepiece parts.
                    if (blendShapeValueSets.DictionaryTryGetValue(blendShapeValueSetId.StringValue, out blendShapeValueSetValue))
                    {
                        JsonObject keysValue;
                        if (blendShapeValueSetValue.DictionaryTryGetValue("keys", out keysValue))
                        {
                            foreach (var keyValue in keysValue.ListEnumerable)
                            {
                                string newId;
                                var keyDict = keyValue;
                                var idValue = keyValue["id"];
                                // For example, Onepiece_02.M_F00_002_02_Onepiece_Skirt03 becomes
                                // Tops_02.M_F00_002_02_Tops_Skirt03, and
                                // Bottoms.M_F00_003_Bottoms_Wide becomes
                                // Bottoms_01.M_F00_003_01_Bottoms_Wide.
                                if (blendShapeMapping_064_to_070.TryGetValue(idValue.StringValue, out newId))
                                {
                                    keyDict["id"] = new JsonObject(newId);
                                }
                            }
                        }
                    }

                    var meshIdValue = partValue["meshId"];
                    // The uniform bottoms gain ShoesOut and ShoesIn keys with value 0 when their
                    // value set lacks them. The shoes mesh below gains a Low key in the same way.
                    if (meshIdValue.StringValue == "F00/F00_003_01_Bottoms/F00_003_01_Bottoms/M_F00_003_01_Bottoms.mesh")
                    {
                        EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_F00_003_01_Bottoms_ShoesOut", "Model.F00.UniformPants.BlendShape.ShoesOut", false, 0.0f);
                        EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_F00_003_01_Bottoms_ShoesIn", "Model.F00.UniformPants.BlendShape.ShoesIn", false, 0.0f);
                    }

                    // meshId is read again before each test because some branches replace it. None
                    // of the new names written matches a later test, so each part is renamed at
                    // most once in this pass.
                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "M00/M00_001_01_Bottoms/M00_001_01_Bottoms/M_M00_001_01_Bottoms.mesh")
                    {
                        EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_M00_001_01_Bottoms_ShoesOut", "Model.M00.UniformPants.BlendShape.ShoesOut", false, 0.0f);
                        EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_M00_001_01_Bottoms_ShoesIn", "Model.M00.UniformPants.BlendShape.ShoesIn", false, 0.0f);
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_002_01_Shoes/F00_002_01_Shoes/M_F00_002_01_Shoes.mesh")
                    {
                        EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Shoes_01.M_F00_002_01_Shoes_Low", "Model.F00.Shoes.BlendShape.Low", false, 0.0f);
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_001_01_Accessory/F00_001_01_Accessory/M_F00_001_01_Accessory.mesh")
                    {
                        // The 0.9.5 block later matches this AccessoryNeck mesh id and changes it
                        // again to an Accessory_Tie id.
                        partDict["meshId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/M_F00_001_01_AccessoryNeck.mesh");
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_003_01_Accessory/F00_003_01_Accessory/M_F00_003_01_Accessory.mesh")
                    {
                        partDict["meshId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/M_F00_003_01_AccessoryNeck.mesh");
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "M00/M00_001_01_Accessory/M00_001_01_Accessory/M_M00_001_01_Accessory.mesh")
                    {
                        partDict["meshId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M_M00_001_01_AccessoryNeck.mesh");
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_002_01_Onepiece/F00_002_01_Onepiece/M_F00_002_01_Onepiece.mesh")
                    {
                        partDict["meshId"] = new JsonObject("F00/F00_002_01_Tops/F00_002_01_Tops/M_F00_002_01_Tops.mesh");
                        var additionalSkeletonIds = partValue["additionalSkeletonIds"];
                        // String.Replace rewrites every occurrence in each id. An id such as
                        // F00/F00_002_01_Onepiece/F00_002_01_Onepiece/1.askeleton becomes
                        // F00/F00_002_01_Tops/F00_002_01_Tops/1.askeleton. Both lists are read
                        // through the indexer, so the part is expected to hold them.
                        var additionalSkeletonIdArraySlashTops = additionalSkeletonIds.ListEnumerable.Select(x => x.StringValue.Replace("Onepiece", "Tops")).ToArray();
                        partDict["additionalSkeletonIds"] = new JsonObject(additionalSkeletonIdArraySlashTops);
                        var attachmentIds = partValue["attachmentIds"];
                        var attachmentIdArraySlashTops = attachmentIds.ListEnumerable.Select(x => x.StringValue.Replace("Onepiece", "Tops")).ToArray();
                        partDict["attachmentIds"] = new JsonObject(attachmentIdArraySlashTops);
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_002_02_Onepiece/F00_002_02_Onepiece/M_F00_002_02_Onepiece.mesh")
                    {
                        // The same mesh, skeleton and attachment rewrite, applied to the second
                        // Onepiece variant.
                        partDict["meshId"] = new JsonObject("F00/F00_002_02_Tops/F00_002_02_Tops/M_F00_002_02_Tops.mesh");
                        var additionalSkeletonIds = partValue["additionalSkeletonIds"];
                        var additionalSkeletonIdArraySlashTops = additionalSkeletonIds.ListEnumerable.Select(x => x.StringValue.Replace("Onepiece", "Tops")).ToArray();
                        partDict["additionalSkeletonIds"] = new JsonObject(additionalSkeletonIdArraySlashTops);
                        var attachmentIds = partValue["attachmentIds"];
                        var attachmentIdArraySlashTops = attachmentIds.ListEnumerable.Select(x => x.StringValue.Replace("Onepiece", "Tops")).ToArray();
                        partDict["attachmentIds"] = new JsonObject(attachmentIdArraySlashTops);
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_002_03_Onepiece/F00_002_03_Onepiece/M_F00_002_03_Onepiece.mesh")
                    {
                        // The same rewrite again, for the third Onepiece variant.
                        partDict["meshId"] = new JsonObject("F00/F00_002_03_Tops/F00_002_03_Tops/M_F00_002_03_Tops.mesh");
                        var additionalSkeletonIds = partValue["additionalSkeletonIds"];
                        var additionalSkeletonIdArraySlashTops = additionalSkeletonIds.ListEnumerable.Select(x => x.StringValue.Replace("Onepiece", "Tops")).ToArray();
                        partDict["additionalSkeletonIds"] = new JsonObject(additionalSkeletonIdArraySlashTops);
                        var attachmentIds = partValue["attachmentIds"];
                        var attachmentIdArraySlashTops = attachmentIds.ListEnumerable.Select(x => x.StringValue.Replace("Onepiece", "Tops")).ToArray();
                        partDict["attachmentIds"] = new JsonObject(attachmentIdArraySlashTops);
                    }

                    JsonObject additionalSkeletonIdsValue;
                    // This runs for every part that has additionalSkeletonIds. List.Remove drops
                    // only the first matching entry, does nothing when there is no match, and the
                    // list is written back either way.
                    if (partValue.DictionaryTryGetValue("additionalSkeletonIds", out additionalSkeletonIdsValue))
                    {
                        var additionalSkeletonsIdArray = additionalSkeletonIdsValue.ListEnumerable.Select(x => x.StringValue).ToList();
                        additionalSkeletonsIdArray.Remove("F00/F00_002_01_Onepiece/F00_002_01_Accessory/1.askeleton");
                        partDict["additionalSkeletonIds"] = new JsonObject(additionalSkeletonsIdArray);
                    }
                }

                // The material renames follow the mesh renames above. The preset material id, the
                // guide texture id and the name's localization key are all replaced. The name
                // entry is read through the indexer, so it must already exist.
                var materials = specificCollection["materials"];
                foreach (var materialValue in materials.DictionaryValueEnumerable)
                {
                    var materialDict = materialValue;
                    var presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "F00/F00_001_01_Accessory/F00_001_01_Accessory/F00_001_01_Accessory_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck_01_CLOTH.material");
                        materialDict["guideTextureId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck_01_uv.texture");
                        var nameValue = materialValue["name"];
                        nameValue["localizationKey"] = new JsonObject("Model.F00.Material.F00_001_01_AccessoryNeck_01_CLOTH");
                    }

                    presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "F00/F00_003_01_Accessory/F00_003_01_Accessory/F00_003_01_Accessory_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck_01_CLOTH.material");
                        materialDict["guideTextureId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck_01_uv.texture");
                        var nameValue = materialValue["name"];
                        nameValue["localizationKey"] = new JsonObject("Model.F00.Material.F00_003_01_AccessoryNeck_01_CLOTH");
                    }

                    presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "M00/M00_001_01_Accessory/M00_001_01_Accessory/M00_001_01_Accessory_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck_01_CLOTH.material");
                        materialDict["guideTextureId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck_01_uv.texture");
                        var nameValue = materialValue["name"];
                        nameValue["localizationKey"] = new JsonObject("Model.M00.Material.M00_001_01_AccessoryNeck_01_CLOTH");
                    }

                    presetMaterialIdValue = materialValue["presetMaterialId"];
                    // The matched id is compared exactly as written, so only materials holding
                    // this exact preset id are renamed to the Tops form.
                    if (presetMaterialIdValue.StringValue == "F00/F00_002_01_Onepiece/F00_002_01_Onepiece/F00_002_01_Onepice_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("F00/F00_002_01_Tops/F00_002_01_Tops/F00_002_01_Tops_01_CLOTH.material");
                        materialDict["guideTextureId"] = new JsonObject("F00/F00_002_01_Tops/F00_002_01_Tops/F00_002_01_Tops_01_uv.texture");
                        var nameValue = materialValue["name"];
                        nameValue["localizationKey"] = new JsonObject("Model.F00.Material.F00_002_01_Tops_01_CLOTH");
                    }

                    presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "F00/F00_002_02_Onepiece/F00_002_02_Onepiece/F00_002_02_Onepice_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("F00/F00_002_02_Tops/F00_002_02_Tops/F00_002_02_Tops_01_CLOTH.material");
                        materialDict["guideTextureId"] = new JsonObject("F00/F00_002_02_Tops/F00_002_02_Tops/F00_002_02_Tops_01_uv.texture");
                        var nameValue = materialValue["name"];
                        nameValue["localizationKey"] = new JsonObject("Model.F00.Material.F00_002_02_Tops_01_CLOTH");
                    }

                    presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "F00/F00_002_03_Onepiece/F00_002_03_Onepiece/F00_002_03_Onepice_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("F00/F00_002_03_Tops/F00_002_03_Tops/F00_002_03_Tops_01_CLOTH.material");
                        materialDict["guideTextureId"] = new JsonObject("F00/F00_002_03_Tops/F00_002_03_Tops/F00_002_03_Tops_01_uv.texture");
                        var nameValue = materialValue["name"];
                        nameValue["localizationKey"] = new JsonObject("Model.F00.Material.F00_002_03_Tops_01_CLOTH");
                    }
                }
            }

            // 0.7.0 block. The one foot mesh under the F00_002_01_Body folder switches from the
            // 000_02 file to the 000_03 file.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 7, 0))
            {
                var parts = specificCollection["parts"];
                foreach (var partValue in parts.DictionaryValueEnumerable)
                {
                    var partDict = partValue;
                    var meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_002_01_Body/F00_002_01_Foot/M_F00_000_02_Foot.mesh")
                    {
                        partDict["meshId"] = new JsonObject("F00/F00_002_01_Body/F00_002_01_Foot/M_F00_000_03_Foot.mesh");
                    }
                }
            }

            // 0.7.3 block. First it drops parts built on the deprecated Onepiece accessory mesh.
            // Then it fixes the sleeve key ids on one Tops mesh and adds ShoulderFlat keys to four
            // others.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 7, 3))
            {
                var parts = specificCollection["parts"];
                var partsDictionary = parts.DictionaryValue;
                var partsIdEnumerable = specificCollection["parts"];
                foreach (var partId in partsIdEnumerable.DictionaryKeyEnumerable)
                {
                    var oldParts2 = specificCollection["parts"];
                    var oldPart = oldParts2[partId];
                    var meshIdValue = oldPart["meshId"];
                    // Only parts whose meshId matches exactly are removed. The 0.6.4 block already
                    // dropped the group references to these parts, and the 0.10.3 block repeats
                    // both steps for anything left.
                    if (meshIdValue.StringValue == "F00/F00_002_01_Onepiece/F00_002_01_Accessory/M_F00_002_01_Accessory.mesh")
                    {
                        partsDictionary.Remove(partId);
                    }
                }
                // The edited dictionary is stored back under parts, so the loop that follows works
                // on the reduced set.
                specificCollection["parts"] = new JsonObject(partsDictionary);

                var oldParts = specificCollection["parts"];
                foreach (var partValue in oldParts.DictionaryValueEnumerable)
                {
                    var oldBlendshapeValueSets = specificCollection["blendShapeValueSets"];
                    var oldBlendShapeValueSetId = partValue["blendShapeValueSetId"];
                    JsonObject blendShapeValueSetValue;
                    if (oldBlendshapeValueSets.DictionaryTryGetValue(oldBlendShapeValueSetId.StringValue, out blendShapeValueSetValue))
                    {
                        var meshIdValue = partValue["meshId"];
                        // On this mesh the two sleeve keys carried the F00_003 prefix and are
                        // switched to F00_001. Keys with any other id are left alone.
                        if (meshIdValue.StringValue == "F00/F00_001_02_Tops/F00_001_02_Tops/M_F00_001_02_Tops.mesh")
                        {
                            var keys = blendShapeValueSetValue["keys"];
                            foreach (var keyValue in keys.ListEnumerable)
                            {
                                var keyDict = keyValue;
                                var idValue = keyValue["id"];
                                if (idValue.StringValue == "Tops_02.M_F00_003_Tops_02_Sleeve1")
                                {
                                    keyDict["id"] = new JsonObject("Tops_02.M_F00_001_Tops_02_Sleeve1");
                                }
                                else if (idValue.StringValue == "Tops_02.M_F00_003_Tops_02_Sleeve2")
                                {
                                    keyDict["id"] = new JsonObject("Tops_02.M_F00_001_Tops_02_Sleeve2");
                                }
                            }
                        }
                        else
                        {
                            // The else chain tests the four F00_002 Tops variants in turn. A part
                            // matches at most one of them, and each variant gets a ShoulderFlat
                            // key with value 0 and the same localization key.
                            meshIdValue = partValue["meshId"];
                            if (meshIdValue.StringValue == "F00/F00_002_01_Tops/F00_002_01_Tops/M_F00_002_01_Tops.mesh")
                            {
                                // For files that still had Onepiece meshes, this Tops mesh id is
                                // the one the 0.6.4 block wrote. That is why that block has to run
                                // first.
                                EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_01.M_F00_002_01_Tops_Flat01", "Model.F00.Onepiece.BlendShape.ShoulderFlat", false, 0.0f);
                            }
                            else
                            {
                                meshIdValue = partValue["meshId"];
                                if (meshIdValue.StringValue == "F00/F00_002_02_Tops/F00_002_02_Tops/M_F00_002_02_Tops.mesh")
                                {
                                    EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_02.M_F00_002_02_Tops_Flat01", "Model.F00.Onepiece.BlendShape.ShoulderFlat", false, 0.0f);
                                }
                                else
                                {
                                    meshIdValue = partValue["meshId"];
                                    if (meshIdValue.StringValue == "F00/F00_002_03_Tops/F00_002_03_Tops/M_F00_002_03_Tops.mesh")
                                    {
                                        EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_03.M_F00_002_03_Tops_Flat01", "Model.F00.Onepiece.BlendShape.ShoulderFlat", false, 0.0f);
                                    }
                                    else
                                    {
                                        meshIdValue = partValue["meshId"];
                                        if (meshIdValue.StringValue == "F00/F00_002_04_Tops/F00_002_04_Tops/M_F00_002_04_Tops.mesh")
                                        {
                                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_04.M_F00_002_04_Tops_Flat01", "Model.F00.Onepiece.BlendShape.ShoulderFlat", false, 0.0f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // 0.8.1 block. The F00 and M00 008 bottoms gain Crease, Wide, ShoesOut and ShoesIn
            // keys. Crease defaults to 100 and the other three to 0, and keys that already exist
            // keep their values.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 8, 1))
            {
                var oldParts = specificCollection["parts"];
                foreach (var partValue in oldParts.DictionaryValueEnumerable)
                {
                    var oldBlendshapeValueSets = specificCollection["blendShapeValueSets"];
                    var oldBlendShapeValueSetId = partValue["blendShapeValueSetId"];
                    JsonObject blendShapeValueSetValue;
                    if (oldBlendshapeValueSets.DictionaryTryGetValue(oldBlendShapeValueSetId.StringValue, out blendShapeValueSetValue))
                    {
                        var meshIdValue = partValue["meshId"];
                        if (meshIdValue.StringValue == "F00/F00_008_01_Bottoms/F00_008_01_Bottoms/M_F00_008_01_Bottoms.mesh")
                        {
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_F00_008_01_Bottoms_Crease", "Model.F00.UniformPants.BlendShape.PantsCrease", false, 100.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_F00_008_01_Bottoms_Wide", "Model.F00.UniformPants.BlendShape.PantsWidth", false, 0.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_F00_008_01_Bottoms_ShoesOut", "Model.F00.UniformPants.BlendShape.ShoesOut", false, 0.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_F00_008_01_Bottoms_ShoesIn", "Model.F00.UniformPants.BlendShape.ShoesIn", false, 0.0f);
                        }
                        else
                        {
                            meshIdValue = partValue["meshId"];
                            if (meshIdValue.StringValue == "M00/M00_008_01_Bottoms/M00_008_01_Bottoms/M_M00_008_01_Bottoms.mesh")
                            {
                                EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_M00_008_01_Bottoms_Crease", "Model.M00.UniformPants.BlendShape.PantsCrease", false, 100.0f);
                                EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_M00_008_01_Bottoms_Wide", "Model.M00.UniformPants.BlendShape.PantsWidth", false, 0.0f);
                                EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_M00_008_01_Bottoms_ShoesOut", "Model.M00.UniformPants.BlendShape.ShoesOut", false, 0.0f);
                                EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Bottoms_01.M_M00_008_01_Bottoms_ShoesIn", "Model.M00.UniformPants.BlendShape.ShoesIn", false, 0.0f);
                            }
                        }
                    }
                }
            }

            // 0.8.3 block. The 008 body part gains a springbone attachment.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 8, 3))
            {
                var oldParts = specificCollection["parts"];
                foreach (var partValue in oldParts.DictionaryValueEnumerable)
                {
                    var partDict = partValue;
                    List<string> attachmentIds;
                    JsonObject onePartAttachmentIds;
                    if (partDict.DictionaryTryGetValue("attachmentIds", out onePartAttachmentIds))
                    {
                        attachmentIds = onePartAttachmentIds.ListEnumerable.Select(id => id.StringValue).ToList();
                    }
                    else
                    {
                        // A part without attachmentIds starts from an empty list, so a matching
                        // body part ends up with a list of one entry.
                        attachmentIds = new List<string>();
                    }

                    var meshIdValue = partValue["meshId"];
                    // The Contains test keeps the entry unique. A part that already lists it is
                    // left unchanged, and attachmentIds is rewritten only when something is added.
                    if (meshIdValue.StringValue == "F00/F00_008_01_Body/F00_008_01_Body/M_F00_000_00_Body.mesh" && !attachmentIds.Contains("F00/F00_008_01_Body/F00_008_01_Body/1.springbone"))
                    {
                        attachmentIds.Add("F00/F00_008_01_Body/F00_008_01_Body/1.springbone");
                        partDict["attachmentIds"] = new JsonObject(attachmentIds);
                    }
                }
            }

            // 0.9.5 block. In paint textures, materials and parts, the three neck accessories move
            // from AccessoryNeck ids to Accessory_Tie ids. Two M00 casual Tops meshes also gain a
            // Skirt key.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 9, 5))
            {
                var oldColorPaintTextures = specificCollection["colorPaintTextures"];
                foreach (var colorPaintTextureValue in oldColorPaintTextures.DictionaryValueEnumerable)
                {
                    var colorPaintTextureDict = colorPaintTextureValue;
                    // Each match replaces both presetId and objectName on the paint texture entry.
                    var presetIdValue = colorPaintTextureValue["presetId"];
                    if (presetIdValue.StringValue == "F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck_01.texture")
                    {
                        colorPaintTextureDict["presetId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_Accessory_Tie_01.texture");
                        colorPaintTextureDict["objectName"] = new JsonObject("F00_001_01_Accessory_Tie_01");
                    }

                    presetIdValue = colorPaintTextureValue["presetId"];
                    if (presetIdValue.StringValue == "F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck_01.texture")
                    {
                        colorPaintTextureDict["presetId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_Accessory_Tie_01.texture");
                        colorPaintTextureDict["objectName"] = new JsonObject("F00_003_01_Accessory_Tie_01");
                    }

                    presetIdValue = colorPaintTextureValue["presetId"];
                    if (presetIdValue.StringValue == "M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck_01.texture")
                    {
                        colorPaintTextureDict["presetId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_Accessory_Tie_01.texture");
                        colorPaintTextureDict["objectName"] = new JsonObject("M00_001_01_Accessory_Tie_01");
                    }
                }

                var oldMaterials = specificCollection["materials"];
                foreach (var materialValue in oldMaterials.DictionaryValueEnumerable)
                {
                    var materialDict = materialValue;
                    // This matches the AccessoryNeck material ids that the 0.6.4 block wrote, so
                    // it relies on that block running first. Here objectName is replaced as well
                    // as the preset and guide texture ids.
                    var presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_Accessory_Tie_01_CLOTH.material");
                        materialDict["objectName"] = new JsonObject("F00_001_01_Accessory_Tie_01_CLOTH");
                        materialDict["guideTextureId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/F00_001_01_Accessory_Tie_01_uv.texture");
                    }

                    presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_Accessory_Tie_01_CLOTH.material");
                        materialDict["objectName"] = new JsonObject("F00_003_01_Accessory_Tie_01_CLOTH");
                        materialDict["guideTextureId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/F00_003_01_Accessory_Tie_01_uv.texture");
                    }

                    presetMaterialIdValue = materialValue["presetMaterialId"];
                    if (presetMaterialIdValue.StringValue == "M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck_01_CLOTH.material")
                    {
                        materialDict["presetMaterialId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_Accessory_Tie_01_CLOTH.material");
                        materialDict["objectName"] = new JsonObject("M00_001_01_Accessory_Tie_01_CLOTH");
                        materialDict["guideTextureId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M00_001_01_Accessory_Tie_01_uv.texture");
                    }
                }

                var oldParts = specificCollection["parts"];
                foreach (var partValue in oldParts.DictionaryValueEnumerable)
                {
                    var partDict = partValue;
                    var meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/M_F00_001_01_AccessoryNeck.mesh")
                    {
                        partDict["meshId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/M_F00_001_01_Accessory_Tie.mesh");
                        // blendShapeValueSetId is replaced with a fixed id string. Later lookups
                        // in blendShapeValueSets use that string as the key, and a part whose key
                        // has no entry is skipped in the loop below.
                        partDict["blendShapeValueSetId"] = new JsonObject("F00/F00_001_01_AccessoryNeck/F00_001_01_AccessoryNeck/M_F00_001_01_Accessory_Tie.blendshapevalueset");
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/M_F00_003_01_AccessoryNeck.mesh")
                    {
                        partDict["meshId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/M_F00_003_01_Accessory_Tie.mesh");
                        partDict["blendShapeValueSetId"] = new JsonObject("F00/F00_003_01_AccessoryNeck/F00_003_01_AccessoryNeck/M_F00_003_01_Accessory_Tie.blendshapevalueset");
                    }

                    meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M_M00_001_01_AccessoryNeck.mesh")
                    {
                        partDict["meshId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M_M00_001_01_Accessory_Tie.mesh");
                        partDict["blendShapeValueSetId"] = new JsonObject("M00/M00_001_01_AccessoryNeck/M00_001_01_AccessoryNeck/M_M00_001_01_Accessory_Tie.blendshapevalueset");
                    }
                }

                // Value sets are looked up again after the renames above. The two Tops meshes are
                // tested with an else chain, so each part gets at most one Skirt key, with value
                // 0.
                var oldParts2 = specificCollection["parts"];
                foreach (var partValue in oldParts2.DictionaryValueEnumerable)
                {
                    var oldBlendshapeValueSets = specificCollection["blendShapeValueSets"];
                    var oldBlendShapeValueSetId = partValue["blendShapeValueSetId"];
                    JsonObject blendShapeValueSetValue;
                    if (oldBlendshapeValueSets.DictionaryTryGetValue(oldBlendShapeValueSetId.StringValue, out blendShapeValueSetValue))
                    {
                        var meshIdValue = partValue["meshId"];
                        if (meshIdValue.StringValue == "M00/M00_005_01_Tops/M00_005_01_Tops/M_M00_005_01_Tops.mesh")
                        {
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_01.M_M00_005_01_Tops_Skirt", "Model.M00.Casual1.BlendShape.Skirt", false, 0.0f);
                        }
                        else
                        {
                            meshIdValue = partValue["meshId"];
                            if (meshIdValue.StringValue == "M00/M00_006_01_Tops/M00_006_01_Tops/M_M00_006_01_Tops.mesh")
                            {
                                EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_01.M_M00_006_01_Tops_Skirt", "Model.M00.Casual2.BlendShape.Skirt", false, 0.0f);
                            }
                        }
                    }
                }
            }

            // 0.10.1 block. The additionalSkeletonIds of the M00_002_04 Tops part are replaced
            // outright with ten generated ids, whatever the list held before.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 10, 1))
            {
                var oldParts = specificCollection["parts"];
                foreach (var partValue in oldParts.DictionaryValueEnumerable)
                {
                    var partDict = partValue;
                    var meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "M00/M00_002_04_Tops/M00_002_04_Tops/M_M00_002_04_Tops.mesh")
                    {
                        var additionalSkeletonIds = new List<string>();
                        // i runs from 1 to 10, giving ids that end in 1.askeleton through
                        // 10.askeleton under the M00_002_04 Tops folder.
                        for (int i = 1; i <= 10; ++i)
                        {
                            additionalSkeletonIds.Add($"M00/M00_002_04_Tops/M00_002_04_Tops/{i}.askeleton");
                        }
                        partDict["additionalSkeletonIds"] = new JsonObject(additionalSkeletonIds);
                    }
                }
            }

            // 0.10.3 block. It clears out the remaining uses of the deprecated Onepiece accessory
            // mesh: first from every group's partIds, then from parts. Each removal is logged.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 10, 3))
            {
                var partGroups = specificCollection["partGroups"];
                foreach (var partGroupValue in partGroups.DictionaryValueEnumerable)
                {
                    var partGroupDict = partGroupValue;
                    var partIds = partGroupValue["partIds"];
                    var partIdValues = partIds.ListEnumerable.Select(x => x.StringValue).ToList();
                    // As in the 0.6.4 block, a snapshot is iterated so that partIdValues can
                    // shrink inside the loop. Every listed id is looked up in parts through the
                    // indexer.
                    foreach (var partId in partIdValues.ToList())
                    {
                        var parts = specificCollection["parts"];
                        var partValue = parts[partId];
                        var meshIdValue = partValue["meshId"];
                        if (meshIdValue.StringValue == "F00/F00_002_01_Onepiece/F00_002_01_Accessory/M_F00_002_01_Accessory.mesh")
                        {
                            // partId is a foreach variable, so each posted lambda captures its own
                            // value. The warning goes through MainThread.Post rather than being
                            // logged directly.
                            MainThread.Post(() => UnityEngine.Debug.LogWarning($"Removing remaining reference to deprecated accessory part: {partId}"));
                            partIdValues.Remove(partId);
                        }
                    }

                    partGroupDict["partIds"] = new JsonObject(partIdValues);

                }

                // Remove deprecated parts
                var deprecatedPartIds = new List<string>();
                // Ids are gathered first and removed in a second loop, so parts is not changed
                // while its values are being enumerated. Each id comes from the part's own id
                // field, which for parts built by LoadPart equals its key in parts.
                var parts2 = specificCollection["parts"];
                foreach (var partValue in parts2.DictionaryValueEnumerable)
                {
                    var meshIdValue = partValue["meshId"];
                    if (meshIdValue.StringValue == "F00/F00_002_01_Onepiece/F00_002_01_Accessory/M_F00_002_01_Accessory.mesh")
                    {
                        deprecatedPartIds.Add(partValue["id"].StringValue);
                    }
                }

                var parts3 = specificCollection["parts"];
                {
                    var partsDictionary = parts3.DictionaryValue;
                    foreach (var partId in deprecatedPartIds)
                    {
                        MainThread.Post(() => UnityEngine.Debug.Log($"Removing deprecated accessory part: {partId}"));
                        partsDictionary.Remove(partId);
                    }
                    // Storing the reduced dictionary back means the 0.12.0 block and the caller
                    // both see parts without the removed entries.
                    specificCollection["parts"] = new JsonObject(partsDictionary);
                }
            }

            // 0.12.0 block. The M00 long-sleeve Tops gain CuffTightness and SleeveCrease keys,
            // both defaulting to 100.
            if (convertedFromOldFormat || BetaMetaJsonObject.UpdateVroidVersionIsLessThanOrEqualTo(metaData, 0, 12, 0))
            {
                var oldParts = specificCollection["parts"];
                foreach (var partValue in oldParts.DictionaryValueEnumerable)
                {
                    var oldBlendshapeValueSets = specificCollection["blendShapeValueSets"];
                    var oldBlendShapeValueSetId = partValue["blendShapeValueSetId"];
                    JsonObject blendShapeValueSetValue;
                    if (oldBlendshapeValueSets.DictionaryTryGetValue(oldBlendShapeValueSetId.StringValue, out blendShapeValueSetValue))
                    {
                        var meshIdValue = partValue["meshId"];
                        if (meshIdValue.StringValue == "M00/M00_001_02_Tops/M00_001_02_Tops/M_M00_001_02_Tops.mesh")
                        {
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_02.M_M00_001_Tops_02_Sleeve1", "Model.M00.UniformLongSleeve.BlendShape.CuffTightness", false, 100.0f);
                            EnsureClothingBlendShapeKey(blendShapeValueSetValue, "Tops_02.M_M00_001_Tops_02_Sleeve2", "Model.M00.UniformLongSleeve.BlendShape.SleeveCrease", false, 100.0f);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a key with the given id to a value set's keys list, unless a key with that id is
        /// already there. This makes it safe for the migration blocks to call it on files that
        /// already carry the key. A value set with no keys list is left unchanged. The new entry
        /// uses localizationKey as both its localization key and its fallback string. The keys list
        /// is rebuilt from the entries' dictionaries and stored back under keys.
        /// </summary>
        private static void EnsureClothingBlendShapeKey(
            JsonObject blendShapeValueSet,
            string id,
            string localizationKey,
            bool shownInverted,
            float value)
        {
            JsonObject keysValue;
            if (!blendShapeValueSet.DictionaryTryGetValue("keys", out keysValue))
            {
                return;
            }

            var keyDictionaryList = keysValue.ListEnumerable.Select(v => v.DictionaryValue).ToList();
            // A count of one or more means any existing key with this id blocks the add. The id is
            // compared through ToString of the value stored under id.
            if (keyDictionaryList.Count(key => key["id"]?.ToString() == id) >= 1)
            {
                return;
            }

            keyDictionaryList.Add(
                new Dictionary<string, object>
                {
                    {"id", id},
                    {
                        "name",
                        new Dictionary<string, object>
                        {
                            {"localizationKey", localizationKey},
                            {
                                "fallbackString", localizationKey
                            }
                        }
                    },
                    {"shownInverted", shownInverted},
                    {"value", value}
                }
            );

            // The list is written back only on the path where a key was actually added.
            blendShapeValueSet["keys"] = new JsonObject(keyDictionaryList);
        }

        /// <summary>
        /// Collects the clothing presets that a converted file needs, in a set so each preset
        /// appears once. Presets named in the definition are added first. Then a material in
        /// _Materials adds a preset when its _PrototypeId contains that preset's name, unless the
        /// id also contains Hair.
        /// </summary>
        internal static HashSet<BetaClothingPreset> GetPresetsToInstantiate(JsonObject clothingDefinition, JsonObject materialSet)
        {
            var instantiatingPresets = new HashSet<BetaClothingPreset>();
            JsonObject presetsValue;
            if (!clothingDefinition.IsNull && clothingDefinition.DictionaryTryGetValue("presets", out presetsValue))
            {
                foreach (var preset in presetsValue.ListEnumerable)
                {
                    // Enum.Parse throws an ArgumentException when a preset id in the definition
                    // names no BetaClothingPreset member. The match is case-sensitive.
                    var betaPreset = (BetaClothingPreset)Enum.Parse(typeof(BetaClothingPreset), preset["id"].StringValue);
                    instantiatingPresets.Add(betaPreset);
                }
            }

            // The material set must hold _Materials. It is read even when the definition is null.
            var matlist = materialSet["_Materials"];
            foreach (var mat in matlist.ListEnumerable)
            {
                foreach (var clothPreset in Enum.GetValues(typeof(BetaClothingPreset)).Cast<BetaClothingPreset>())
                {
                    // This is substring matching. A _PrototypeId containing F00_002 adds F00_002
                    // even when the definition lists no presets, and one id can add several
                    // presets if several names occur in it.
                    if (mat["_PrototypeId"].StringValue.Contains(clothPreset.ToString()))
                    {
                        if (!mat["_PrototypeId"].StringValue.Contains("Hair"))
                        {
                            instantiatingPresets.Add(clothPreset);
                        }
                    }
                }
            }

            return instantiatingPresets;
        }

        /// <summary>
        /// Builds a collection from nothing. It creates empty tables for every kind of entry, the
        /// common resource definition and the face part group, then one clothing set per preset.
        /// Finally it chooses the current clothing set and the current preset recipe id.
        /// </summary>
        internal static JsonObject ConvertToSpecificCollection(
            ZipArchive zipArchive,
            JsonObject metaData,
            JsonObject materialSet,
            JsonObject clothingDefinition,
            IEnumerable<BetaClothingPreset> presetsToInstantiate)
        {
            var specific = new JsonObject(new Dictionary<string, object>());
            specific["clothingSets"] = new JsonObject(new Dictionary<string, object>());
            specific["partGroups"] = new JsonObject(new Dictionary<string, object>());
            specific["parts"] = new JsonObject(new Dictionary<string, object>());
            specific["materials"] = new JsonObject(new Dictionary<string, object>());
            specific["colors"] = new JsonObject(new Dictionary<string, object>());
            specific["colorPaintTextures"] = new JsonObject(new Dictionary<string, object>());
            specific["blendShapeValueSets"] = new JsonObject(new Dictionary<string, object>());
            // Built before any part is loaded. It reads the rim-light definitions from the
            // archive, or defaults from the material set.
            specific["commonResourceDefinition"] = CreateCommonResourceDefinition(zipArchive, materialSet);

            // The face part group must exist before any clothing set is loaded, because
            // LoadClothingSet points every face group reference at facePartGroupId instead of
            // loading a face group of its own.
            SetupFacePartGroupForOld(metaData, specific, materialSet);

            // When called from Load this is a HashSet, so the order in which the sets are created,
            // and which one comes last, is not fixed by any preset order.
            foreach (var preset in presetsToInstantiate)
            {
                var obj = LoadClothingSet(metaData, specific, materialSet, preset, clothingDefinition);
                JsonObject presetId;
                if (!clothingDefinition.IsNull && clothingDefinition.DictionaryTryGetValue("presetId", out presetId))
                {
                    // The clothing set whose preset name equals the definition's presetId becomes
                    // current. Preset names are distinct, so at most one set matches.
                    if (preset.ToString() == presetId.StringValue)
                    {
                        specific["currentClothingSetId"] = obj;
                    }
                }
            }

            JsonObject currentClothingSetId;
            // This covers both a missing entry and one that holds null.
            if (!(specific.DictionaryTryGetValue("currentClothingSetId", out currentClothingSetId) && !currentClothingSetId.IsNull))
            {
                // Falls back to the key of the last clothing set the enumeration yields. With no
                // clothing sets at all, Last throws an InvalidOperationException.
                specific["currentClothingSetId"] = new JsonObject(specific["clothingSets"].DictionaryEnumerable.Last().Key);
            }

            if (!clothingDefinition.IsNull)
            {
                var presetId = clothingDefinition["presetId"];
                if (!presetId.IsNull)
                {
                    // Only a presetId equal to a BetaClothingPreset name sets
                    // currentClothingPresetId. Any other value leaves it unset.
                    foreach (var entry in Enum.GetValues(typeof(BetaClothingPreset)).Cast<BetaClothingPreset>())
                    {
                        if (entry.ToString() == clothingDefinition["presetId"].StringValue)
                        {
                            specific["currentClothingPresetId"] = new JsonObject(BetaClothingPresetUtil.GetRecipeId(entry));
                        }
                    }
                }
                else
                {
                    // Without a presetId, M00_001 is used for Male and F00_001 for any other
                    // category value.
                    if (metaData["avatarCategory"].StringValue == "Male")
                    {
                        specific["currentClothingPresetId"] = new JsonObject(BetaClothingPresetUtil.GetRecipeId(BetaClothingPreset.M00_001));
                    }
                    else
                    {
                        specific["currentClothingPresetId"] = new JsonObject(BetaClothingPresetUtil.GetRecipeId(BetaClothingPreset.F00_001));
                    }
                }
            }
            else
            {
                // With no definition at all, the same category-based default applies.
                if (metaData["avatarCategory"].StringValue == "Male")
                {
                    specific["currentClothingPresetId"] = new JsonObject(BetaClothingPresetUtil.GetRecipeId(BetaClothingPreset.M00_001));
                }
                else
                {
                    specific["currentClothingPresetId"] = new JsonObject(BetaClothingPresetUtil.GetRecipeId(BetaClothingPreset.F00_001));
                }
            }
            return specific;
        }

        /// <summary>
        /// Loads the face part group matching the avatar category, M00 for Male and F00 otherwise.
        /// Its generated id is recorded as facePartGroupId for later clothing sets to share.
        /// </summary>
        private static void SetupFacePartGroupForOld(
            JsonObject metaData,
            JsonObject specificCollection,
            JsonObject materialSet)
        {
            string faceFormat;
            if (metaData["avatarCategory"].StringValue == "Male")
            {
                faceFormat = "M00/M00_Face.partgroup";
            }
            else
            {
                faceFormat = "F00/F00_Face.partgroup";
            }
            // A null definition makes LoadPart skip the carry-over of old blend-shape values, so
            // face parts keep their preset values.
            var dummyDef = new JsonObject(null);
            var oldFaceObj = LoadPartGroup(metaData, specificCollection, materialSet, faceFormat, dummyDef);
            // Stores the part group's own id object, the same one held under its id field.
            specificCollection["facePartGroupId"] = oldFaceObj["id"];
        }

        /// <summary>
        /// Read only by LoadPart. Each key is a blend-shape key id found in a preset value set, and
        /// each value is the name under which the old definition stored that key's value. For
        /// example, Tops_01.M_F00_002_01_Tops_Skirt03 takes the value stored under
        /// Onepiece.M_F00_002_Onepiece_Skirt03. The two Bottoms entries map to themselves.
        /// </summary>
        static readonly Dictionary<string, string> blendShapeMapping_054_to_070 = new Dictionary<string, string>
        {
            {"Bottoms.M_M00_001_Bottoms_Crease","Bottoms.M_M00_001_Bottoms_Crease"},
            {"Bottoms.M_M00_001_Bottoms_Wide","Bottoms.M_M00_001_Bottoms_Wide"},
            {"Tops_01.M_F00_002_01_Tops_Sleeve01","Onepiece.M_F00_002_Onepiece_Sleeve01"},
            {"Tops_01.M_F00_002_01_Tops_Sleeve02","Onepiece.M_F00_002_Onepiece_Sleeve02"},
            {"Tops_01.M_F00_002_01_Tops_Skirt01","Onepiece.M_F00_002_Onepiece_Skirt01"},
            {"Tops_01.M_F00_002_01_Tops_Skirt02","Onepiece.M_F00_002_Onepiece_Skirt02"},
            {"Tops_01.M_F00_002_01_Tops_Skirt03","Onepiece.M_F00_002_Onepiece_Skirt03"},
            {"Tops_01.M_F00_002_01_Tops_Skirt04","Onepiece.M_F00_002_Onepiece_Skirt04"},
            {"Tops_01.M_F00_002_01_Tops_Skirt05","Onepiece.M_F00_002_Onepiece_Skirt05"},
            {"Tops_01.M_F00_002_01_Tops_Skirt06","Onepiece.M_F00_002_Onepiece_Skirt06"}
        };

        /// <summary>
        /// Used by the 0.6.3 block of Migrate060, and only on parts with the Onepiece mesh. The
        /// Bottoms entries map to themselves, so those ids pass through unchanged for
        /// blendShapeMapping_064_to_070 to rename.
        /// </summary>
        static readonly Dictionary<string, string> blendShapeMapping_063_to_064 = new Dictionary<string, string>
        {
            {"Bottoms.M_M00_001_Bottoms_Crease","Bottoms.M_M00_001_Bottoms_Crease"},
            {"Bottoms.M_M00_001_Bottoms_Wide","Bottoms.M_M00_001_Bottoms_Wide"},
            {"Onepiece.M_F00_002_01_Onepiece_Sleeve01","Onepiece_01.M_F00_002_01_Onepiece_Sleeve01"},
            {"Onepiece.M_F00_002_01_Onepiece_Sleeve02","Onepiece_01.M_F00_002_01_Onepiece_Sleeve02"},
            {"Onepiece.M_F00_002_01_Onepiece_Skirt01","Onepiece_01.M_F00_002_01_Onepiece_Skirt01"}
        };

        /// <summary>
        /// Used by the 0.6.4 block on every part's value set. It turns Onepiece_NN ids into Tops_NN
        /// ids and moves the unnumbered Bottoms ids to the Bottoms_01 form with an 01 variant
        /// number.
        /// </summary>
        static readonly Dictionary<string, string> blendShapeMapping_064_to_070 = new Dictionary<string, string>
        {
            {"Onepiece_01.M_F00_002_01_Onepiece_Sleeve01","Tops_01.M_F00_002_01_Tops_Sleeve01"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Sleeve02","Tops_01.M_F00_002_01_Tops_Sleeve02"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt01","Tops_01.M_F00_002_01_Tops_Skirt01"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt02","Tops_01.M_F00_002_01_Tops_Skirt02"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt03","Tops_01.M_F00_002_01_Tops_Skirt03"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt04","Tops_01.M_F00_002_01_Tops_Skirt04"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt05","Tops_01.M_F00_002_01_Tops_Skirt05"},
            {"Onepiece_01.M_F00_002_01_Onepiece_Skirt06","Tops_01.M_F00_002_01_Tops_Skirt06"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt01","Tops_02.M_F00_002_02_Tops_Skirt01"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt02","Tops_02.M_F00_002_02_Tops_Skirt02"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt03","Tops_02.M_F00_002_02_Tops_Skirt03"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt04","Tops_02.M_F00_002_02_Tops_Skirt04"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt05","Tops_02.M_F00_002_02_Tops_Skirt05"},
            {"Onepiece_02.M_F00_002_02_Onepiece_Skirt06","Tops_02.M_F00_002_02_Tops_Skirt06"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Sleeve01","Tops_03.M_F00_002_03_Tops_Sleeve01"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt01","Tops_03.M_F00_002_03_Tops_Skirt01"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt02","Tops_03.M_F00_002_03_Tops_Skirt02"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt03","Tops_03.M_F00_002_03_Tops_Skirt03"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt04","Tops_03.M_F00_002_03_Tops_Skirt04"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt05","Tops_03.M_F00_002_03_Tops_Skirt05"},
            {"Onepiece_03.M_F00_002_03_Onepiece_Skirt06","Tops_03.M_F00_002_03_Tops_Skirt06"},
            {"Bottoms.M_F00_003_Bottoms_Crease","Bottoms_01.M_F00_003_01_Bottoms_Crease"},
            {"Bottoms.M_F00_003_Bottoms_Wide","Bottoms_01.M_F00_003_01_Bottoms_Wide"},
            {"Bottoms.M_M00_001_Bottoms_Crease","Bottoms_01.M_M00_001_01_Bottoms_Crease"},
            {"Bottoms.M_M00_001_Bottoms_Wide","Bottoms_01.M_M00_001_01_Bottoms_Wide"}
        };

        /// <summary>
        /// Builds a clothing set from the shared recipe for a preset. The set gets a new generated
        /// id, the recipe id as presetId, a user-defined name made of the translated recipe name
        /// plus the translated clone suffix, and one part group id per recipe entry. It is stored
        /// in clothingSets, and only its id is returned, which ConvertToSpecificCollection may keep
        /// as the current set.
        /// </summary>
        private static JsonObject LoadClothingSet(
            JsonObject metaData,
            JsonObject specificCollection,
            JsonObject materialSet,
            BetaClothingPreset betaClothingPreset,
            JsonObject clothingDefinition)
        {
            var presetClothingSetId = BetaClothingPresetUtil.GetRecipeId(betaClothingPreset);
            var sharedRecipe = BetaAssetStorage.GetSharedRecipe(presetClothingSetId);
            // The new object wraps the recipe's dictionary. id, presetId, name, partGroupIds and
            // edited are then set on it.
            var obj = new JsonObject(sharedRecipe.DictionaryValue);
            obj["id"] = new JsonObject(BetaSpecificIdUtil.GenerateWithNewGuid("sharedrecipe"));
            obj["presetId"] = new JsonObject(presetClothingSetId);
            obj["name"] = new JsonObject(new Dictionary<string, object>
            {
                {"userDefinedString", BetaTranslator.Translate(sharedRecipe["name"]) + BetaTranslator.Translate("Common.ClonedPostfix")}
            });

            var partGroupIds = new List<string>();
            foreach (var partGroupId in sharedRecipe["partGroupIds"].ListEnumerable.Select(id => id.StringValue))
            {
                // Both face ids map to the single face part group made by
                // SetupFacePartGroupForOld, so every clothing set shares it. All other groups are
                // loaded anew, so two sets that use the same group preset get separate copies.
                if (partGroupId == "M00/M00_Face.partgroup" || partGroupId == "F00/F00_Face.partgroup")
                {
                    partGroupIds.Add(specificCollection["facePartGroupId"].StringValue);
                }
                else
                {
                    var newObj = LoadPartGroup(metaData, specificCollection, materialSet, partGroupId, clothingDefinition);
                    partGroupIds.Add(newObj["id"].StringValue);
                }
            }
            obj["partGroupIds"] = new JsonObject(partGroupIds);
            // Every converted set is marked as edited.
            obj["edited"] = new JsonObject(true);

            var clothingSets = specificCollection["clothingSets"];
            clothingSets[obj["id"].StringValue] = obj;
            // Every builder here follows the same pattern: read the table, add the entry under its
            // id, and store the table back under the same key.
            specificCollection["clothingSets"] = clothingSets;
            return obj["id"];
        }

        /// <summary>
        /// Builds a part group from its preset in storage, loading each listed part through
        /// LoadPart. The group is stored in partGroups under a new generated id. Unlike
        /// LoadClothingSet, it returns the whole group object, and the callers read its id from
        /// that.
        /// </summary>
        private static JsonObject LoadPartGroup(
            JsonObject metaData,
            JsonObject specificCollection,
            JsonObject materialSet,
            string presetPartGroupId,
            JsonObject clothingDefinition)
        {
            var partGroup = BetaAssetStorage.GetPartGroup(presetPartGroupId);
            var obj = new JsonObject(partGroup.DictionaryValue);
            // Each call generates a fresh id, so loading the same preset twice yields two
            // independent groups.
            obj["id"] = new JsonObject(BetaSpecificIdUtil.GenerateWithNewGuid("partgroup"));
            obj["presetId"] = new JsonObject(presetPartGroupId);
            obj["name"] = new JsonObject(new Dictionary<string, object>
            {
                {"userDefinedString", BetaTranslator.Translate(partGroup["name"]) + BetaTranslator.Translate("Common.ClonedPostfix")}
            });

            // This cache is scoped to one group. Parts in the same group that list the same preset
            // material share one material entry, while another group gets its own.
            var loadedMaterials = new Dictionary<string, string>();
            var partIds = new List<string>();
            foreach (var partId in partGroup["partIds"].ListEnumerable.Select(x => x.StringValue))
            {
                var newObj = LoadPart(metaData, specificCollection, materialSet, loadedMaterials, partId, clothingDefinition);
                partIds.Add(newObj["id"].StringValue);
            }
            obj["partIds"] = new JsonObject(partIds);
            obj["edited"] = new JsonObject(true);

            var partGroups = specificCollection["partGroups"];
            partGroups[obj["id"].StringValue] = obj;
            specificCollection["partGroups"] = partGroups;

            return obj;
        }

        /// <summary>
        /// Builds a part from its preset with a new id and gives it a value set from storage, also
        /// under a new id. When an old definition is present, that definition's blend-shape values
        /// are written into the value set before it is stored. The part's materials are then loaded
        /// or reused through the group's cache, and the part is registered in parts.
        /// </summary>
        private static JsonObject LoadPart(
            JsonObject metaData,
            JsonObject specificCollection,
            JsonObject materialSet,
            Dictionary<string, string> loadedMaterials,
            string presetPartId,
            JsonObject clothingDefinition)
        {
            var preset = BetaAssetStorage.GetPart(presetPartId);
            var obj = new JsonObject(preset.DictionaryValue);
            obj["id"] = new JsonObject(BetaSpecificIdUtil.GenerateWithNewGuid("part"));

            var presetsBlendShapeValueset = BetaAssetStorage.GetBlendShapeValueSet(preset["blendShapeValueSetId"].StringValue);
            var blendShapeValueSet = presetsBlendShapeValueset;
            // The generated id replaces the value set's id. The part's blendShapeValueSetId is
            // pointed at it further down.
            blendShapeValueSet["id"] = new JsonObject(BetaSpecificIdUtil.GenerateWithNewGuid("blendshapevalueset"));

            JsonObject keys;
            if (blendShapeValueSet.DictionaryTryGetValue("keys", out keys))
            {
                foreach (var key in keys.ListEnumerable)
                {
                    string newBlendShapeKey;
                    JsonObject presetsJsonObject;
                    var keyDictionary = key;
                    // For each key id found in blendShapeMapping_054_to_070, every preset in the
                    // old definition is searched for a blend shape with the mapped name. Each
                    // match overwrites the value, so the last match across presets wins. For
                    // example, an old Onepiece.M_F00_002_Onepiece_Sleeve01 value of 30 is flipped
                    // to 70 by Migrate, and Tops_01.M_F00_002_01_Tops_Sleeve01 is set to 70.
                    if (blendShapeMapping_054_to_070.TryGetValue(key["id"].StringValue, out newBlendShapeKey) && !clothingDefinition.IsNull && clothingDefinition.DictionaryTryGetValue("presets", out presetsJsonObject))
                    {
                        foreach (var oldDefPreset in presetsJsonObject.ListEnumerable)
                        {
                            var oldPresetsBlendShapes = oldDefPreset["blendShapes"];
                            foreach (var oldDefPresetBlendShape in oldPresetsBlendShapes.ListEnumerable)
                            {
                                if (oldDefPresetBlendShape["key"].StringValue == newBlendShapeKey)
                                {
                                    keyDictionary["value"] = new JsonObject(oldDefPresetBlendShape["value"].FloatValue);
                                }
                            }
                        }
                    }
                }
            }

            var blendShapeValueSets = specificCollection["blendShapeValueSets"];
            blendShapeValueSets[blendShapeValueSet["id"].StringValue] = blendShapeValueSet;
            specificCollection["blendShapeValueSets"] = blendShapeValueSets;
            obj["blendShapeValueSetId"] = blendShapeValueSet["id"];

            var materialIds = new List<string>();
            foreach (var materialId in preset["materialIds"].ListEnumerable.Select(x => x.StringValue))
            {
                string loadedMaterialId;
                // On a cache hit the earlier material id is reused. Otherwise LoadMaterial creates
                // the material and its id is cached for later parts of the same group.
                if (loadedMaterials.TryGetValue(materialId, out loadedMaterialId))
                {
                    materialIds.Add(loadedMaterialId);
                }
                else
                {
                    var mat = LoadMaterial(metaData, specificCollection, materialSet, materialId);
                    loadedMaterials.Add(materialId, mat["id"].StringValue);
                    materialIds.Add(mat["id"].StringValue);
                }
            }
            // Material ids follow the preset's order, and repeated preset ids map to the same
            // loaded id.
            obj["materialIds"] = new JsonObject(materialIds);

            var parts = specificCollection["parts"];
            parts[obj["id"].StringValue] = obj;
            specificCollection["parts"] = parts;

            return obj;
        }

        /// <summary>
        /// Creates a material from its preset with a new id and registers it under materials. For
        /// all materials except EyeExtra ones, it finds the matching old material through the
        /// avatar category's prototype infos. It copies that material's main texture and colors
        /// into the new collection and removes it from the material set.
        /// </summary>
        private static JsonObject LoadMaterial(
            JsonObject metaData,
            JsonObject specificCollection,
            JsonObject materialSet,
            string presetMaterialId)
        {
            var orgMat = BetaAssetStorage.GetMaterial(presetMaterialId);
            var obj = new JsonObject(orgMat.DictionaryValue);
            obj["id"] = new JsonObject(BetaSpecificIdUtil.GenerateWithNewGuid("material"));

            // Materials whose preset id contains EyeExtra skip the material-set lookup and keep
            // their preset values.
            if (presetMaterialId.Contains("EyeExtra"))
            {
                var materials = specificCollection["materials"];
                materials[obj["id"].StringValue] = obj;
                specificCollection["materials"] = materials;

                return obj;
            }
            else
            {
                // First throws an InvalidOperationException when no prototype info has this
                // CoreId. Every non-EyeExtra preset material must therefore be listed for the
                // avatar category.
                var materialPrototypeInfo = GetCurrentMaterialPrototypeInfos(metaData["avatarCategory"].StringValue)
                    .Where(p => p.CoreId == presetMaterialId)
                    .First();
                var mat = materialSet["_Materials"].ListEnumerable.FirstOrDefault(m => m["_Id"].StringValue == (materialPrototypeInfo.MaterialId));
                // The matched entry is removed from _Materials, so each old material is used only
                // once. A second load of the same preset material, for example from another part
                // group, finds nothing and keeps the preset's texture and colors.
                materialSet["_Materials"] = new JsonObject(
                    materialSet["_Materials"].ListEnumerable
                    .Where(m => m["_Id"].StringValue != materialPrototypeInfo.MaterialId)
                    .Select(m => m.DictionaryValue).ToList());

                // When there is no matching old material, the preset values stay as they are.
                if (!mat.IsNull)
                {
                    var textureParameterEditInfos = obj["textureParameterEditInfos"];
                    foreach (var editInfo in textureParameterEditInfos.ListEnumerable)
                    {
                        if (editInfo["parameterNames"].ListEnumerable.Select(n => n.StringValue).Contains("_MainTex"))
                        {
                            // Paint texture ids take the form specific: plus the old main texture
                            // id. Materials that share a main texture therefore point to one paint
                            // texture entry, and the key check keeps it from being created twice.
                            var instanceId = "specific:" + mat["_MainTextureId"].StringValue;
                            if (!specificCollection["colorPaintTextures"].DictionaryKeyEnumerable.Contains(instanceId))
                            {
                                var objectName = materialPrototypeInfo.MaterialId + "-Color";
                                // The arguments in order: the preset id is the prototype's
                                // TextureId, the last path segment of that id becomes the object
                                // name, and the MaterialId followed by -Color becomes the canvas
                                // id.
                                LoadColorPaintTexture(specificCollection, editInfo["name"], materialPrototypeInfo.TextureId, mat["_MainTextureId"], materialPrototypeInfo.TextureId.Split('/').Last(), objectName);
                            }
                            // instanceId is set even when the paint texture already existed.
                            editInfo["instanceId"] = new JsonObject(instanceId);
                        }
                    }

                    JsonObject colorParameterEditInfos;
                    if (obj.DictionaryTryGetValue("colorParameterEditInfos", out colorParameterEditInfos))
                    {
                        foreach (var editInfo in colorParameterEditInfos.ListEnumerable)
                        {
                            // _Color is checked before _ShadeColor, so an entry that lists both
                            // takes the main color. Each match creates a new color entry rather
                            // than reusing one.
                            if (editInfo["parameterNames"].ListEnumerable.Select(n => n.StringValue).Contains("_Color"))
                            {
                                var specificColor = LoadSpecificColor(specificCollection, editInfo["name"], mat["_Color"]);
                                editInfo["instanceId"] = specificColor["id"];
                            }
                            else if (editInfo["parameterNames"].ListEnumerable.Select(n => n.StringValue).Contains("_ShadeColor"))
                            {
                                var specificColor = LoadSpecificColor(specificCollection, editInfo["name"], mat["_ShadeColor"]);
                                editInfo["instanceId"] = specificColor["id"];
                            }
                        }
                    }
                }
                // EyeExtra and regular materials both end up registered in materials under their
                // generated id.
                var materials = specificCollection["materials"];
                materials[obj["id"].StringValue] = obj;
                specificCollection["materials"] = materials;
                return obj;
            }
        }

        /// <summary>
        /// Creates a color entry with a new id, the given name, and a value scaled from 0–255
        /// channels to 0–1. For example, r 255, g 51, b 0 gives 1, 0.2, 0. Alpha is copied
        /// unscaled. A missing r, g or b becomes 0, and a missing alpha becomes 1.
        /// </summary>
        private static JsonObject LoadSpecificColor(JsonObject specificCollection, JsonObject name, JsonObject value)
        {
            var obj = new JsonObject(new Dictionary<string, object>());
            obj["id"] = new JsonObject(BetaSpecificIdUtil.GenerateWithNewGuid("color"));
            obj["name"] = new JsonObject(name.DictionaryValue);
            obj["value"] = new JsonObject(new Dictionary<string, object>
            {
                {"r", value.DictionaryTryGetValue("r", out var _) ? value["r"].FloatValue / 255 : 0},
                {"g", value.DictionaryTryGetValue("g", out var _) ? value["g"].FloatValue / 255 : 0},
                {"b", value.DictionaryTryGetValue("b", out var _) ? value["b"].FloatValue / 255 : 0},
                {"a", value.DictionaryTryGetValue("a", out var _) ? value["a"].FloatValue : 1}
            });

            var colors = specificCollection["colors"];
            colors[obj["id"].StringValue] = obj;
            specificCollection["colors"] = colors;

            return obj;
        }

        /// <summary>
        /// Registers a paint texture whose id is specific: plus textureId, stored under that id in
        /// colorPaintTextures. Name, preset id, object name and canvas id are set as given, and an
        /// existing entry with the same id is replaced.
        /// </summary>
        private static JsonObject LoadColorPaintTexture(JsonObject specificCollection, JsonObject name, string presetId, JsonObject textureId, string objectName, string canvasId)
        {
            var obj = new JsonObject(new Dictionary<string, object>());
            obj["id"] = new JsonObject("specific:" + textureId);
            obj["name"] = new JsonObject(name.DictionaryValue);
            obj["presetId"] = new JsonObject(presetId);
            obj["objectName"] = new JsonObject(objectName);
            obj["canvasId"] = new JsonObject(canvasId);

            var colorPaintTextures = specificCollection["colorPaintTextures"];
            colorPaintTextures[obj["id"].StringValue] = obj;
            specificCollection["colorPaintTextures"] = colorPaintTextures;

            return obj;
        }

        /// <summary>
        /// Male selects the BetaAdam table, and any other category selects the BetaGiselle table.
        /// </summary>
        private static IEnumerable<BetaMaterialPrototypeInfo> GetCurrentMaterialPrototypeInfos(string avatarCategory)
        {
            if (avatarCategory == "Male")
            {
                return BetaAdamMaterialPrototypeInfo.All.Values;
            }
            else
            {
                return BetaGiselleMaterialPrototypeInfo.All.Values;
            }
        }

        /// <summary>
        /// Builds the shared resource block of a converted collection. It holds schema version 1, a
        /// generated id, two fixed color paint textures, and two matcap warp textures. The matcap
        /// settings come from the rim-light modifier definitions: one texture takes the body
        /// modifier, the other the hair modifier.
        /// </summary>
        private static JsonObject CreateCommonResourceDefinition(ZipArchive zipArchive, JsonObject materialSet)
        {
            var commonResourceDefinition = new JsonObject(new Dictionary<string, object>());

            // The definitions must contain bodyModifier and hairModifier, each with baseColor,
            // strength, compression, rotation and flip, because all of them are read through the
            // indexer below.
            var serializedRimLightModifierDefinitionList = GetSerializedRimLightModifierDefinitionList(zipArchive, materialSet);

            commonResourceDefinition["schemaVersion"] = new JsonObject(1);
            commonResourceDefinition["id"] = new JsonObject(BetaSpecificIdUtil.GenerateWithNewGuid("sharedrecipe"));
            var colorPaintTextures = new List<Dictionary<string, object>>();
            // The two fixed paint textures have no localization key, only a fallback string.
            colorPaintTextures.Add(new Dictionary<string, object>
            {
                {"id", "common:Shared/Textures/Shader_NoneBlack"},
                {"presetId", "Shared/Textures/Shader_NoneBlack"},
                {"objectName", "Shader_NoneBlack"},
                {
                    "name", new Dictionary<string, object>
                    {
                        {"fallbackString", "None Black"}
                    }
                }
            });
            colorPaintTextures.Add(new Dictionary<string, object>
            {
                {"id", "common:Shared/Textures/Shader_NoneNormal"},
                {"presetId", "Shared/Textures/Shader_NoneNormal"},
                {"objectName", "Shader_NoneNormal"},
                {
                    "name", new Dictionary<string, object>
                    {
                        {"fallbackString", "None Normal"}
                    }
                }
            });
            commonResourceDefinition["colorPaintTextures"] = new JsonObject(colorPaintTextures);

            var matcapWarpTextures = new List<Dictionary<string, object>>();
            {
                // Strength and compression are stored as percentages and divided by 100. Rotation
                // is given in degrees and converted with Mathf.Deg2Rad. For example, strength 80
                // gives 0.8, and rotation 180 gives about 3.1416.
                matcapWarpTextures.Add(new Dictionary<string, object>
                {
                    {"id", "common:Shared/Textures/Matcap_Rim"},
                    {"sourceTextureId", "Shared/Textures/Matcap_Rim"},
                    {
                        "name",
                        "Matcap Rim"
                    },
                    {
                        "objectName",
                        "Matcap_Rim"
                    },
                    {
                        "baseColor",
                        serializedRimLightModifierDefinitionList["bodyModifier"]["baseColor"].DictionaryValue
                    },
                    {
                        "strength",
                        serializedRimLightModifierDefinitionList["bodyModifier"]["strength"].FloatValue / 100.0f
                    },
                    {
                        "compression",
                        serializedRimLightModifierDefinitionList["bodyModifier"]["compression"].FloatValue / 100.0f
                    },
                    {
                        "rotation",
                        serializedRimLightModifierDefinitionList["bodyModifier"]["rotation"].FloatValue * UnityEngine.Mathf.Deg2Rad
                    },
                    {
                        "flip",
                        serializedRimLightModifierDefinitionList["bodyModifier"]["flip"].BoolValue
                    }
                });
            }
            {
                // The hair entry uses the same source texture as the body entry, but has its own
                // id, its own object name and the hair modifier's values.
                matcapWarpTextures.Add(new Dictionary<string, object>
                {
                    {"id", "common:Shared/Textures/Matcap_RimHair"},
                    {"sourceTextureId", "Shared/Textures/Matcap_Rim"},
                    {
                        "name",
                        "Matcap Rim"
                    },
                    {
                        "objectName",
                        "Matcap_RimHair"
                    },
                    {
                        "baseColor",
                        serializedRimLightModifierDefinitionList["hairModifier"]["baseColor"].DictionaryValue
                    },
                    {
                        "strength",
                        serializedRimLightModifierDefinitionList["hairModifier"]["strength"].FloatValue / 100.0f
                    },
                    {
                        "compression",
                        serializedRimLightModifierDefinitionList["hairModifier"]["compression"].FloatValue / 100.0f
                    },
                    {
                        "rotation",
                        serializedRimLightModifierDefinitionList["hairModifier"]["rotation"].FloatValue * UnityEngine.Mathf.Deg2Rad
                    },
                    {
                        "flip",
                        serializedRimLightModifierDefinitionList["hairModifier"]["flip"].BoolValue
                    }
                });
            }
            commonResourceDefinition["matcapWarpTextures"] = new JsonObject(matcapWarpTextures);

            return commonResourceDefinition;
        }

        /// <summary>
        /// Returns the archive's rim-light definitions when the entry exists. Otherwise it returns
        /// BetaSerializedRimLightModifierDefinitionList.GetDefault for the material set.
        /// </summary>
        private static JsonObject GetSerializedRimLightModifierDefinitionList(ZipArchive zipArchive, JsonObject materialSet)
        {
            JsonObject definitionListValue;
            object eachBinaryEntryBinaryAsObject;
            if (BetaVRoidFile.TryGetJson(zipArchive, rimlightModifierDefsJsonFullName, out eachBinaryEntryBinaryAsObject))
            {
                definitionListValue = new JsonObject(eachBinaryEntryBinaryAsObject);
            }
            else
            {
                definitionListValue = BetaSerializedRimLightModifierDefinitionList.GetDefault(materialSet);
            }

            return definitionListValue;
        }
    }
}
