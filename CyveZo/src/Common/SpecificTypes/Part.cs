/*
 * Builds part and part-group instances from stored assets and converts them to and from their
 * protobuf form. Each factory loads the asset through RestorationInfo.AssetStorage and draws a
 * fresh Id from the generator. Depending on the variant, it then creates or reuses material
 * instances through a sharedMaterials map keyed by material asset id, and registers new materials
 * with Common. PartGroup factories build one Part per part id in the group asset, wrap each in a
 * PartOverride, and share one materials map across the group. The resolved Asset objects are not
 * serialized, so RestoreAssets must run after FromProtobuf to fill them in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Protobuf;
using CyveZo.Protobuf.Specifics;
using CyveZo.Restorable;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;

namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// An instance of a part asset: its identity, per-submesh material overrides keyed by submesh
    /// key, blend shape references and the resolved asset. An instance comes either from a static
    /// factory or from FromProtobuf followed by RestoreAssets.
    /// </summary>
    public sealed class Part : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.Part>
    {
        /// <summary>
        /// Builds a part with no material overrides. Only the id, shared element info, merge key
        /// and asset are set, and no materials are created or registered.
        /// </summary>
        public static Part CreateWithAssetIdWithoutMaterials(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId
            )
        {
            // The asset is looked up before the id is drawn, and its ResourceName and MergeKey are
            // copied into the new instance.
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Part, CyveZo.Protobuf.Part>(assetId);
            var result = new Part
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
                MergeKey = asset.MergeKey,
                Asset = asset,
            };

            return result;
        }

        /// <summary>
        /// Builds a part with one override per submesh in the asset's MaterialIds, each naming a
        /// material instance. sharedMaterials maps material asset id to material instance id, and
        /// this method both reads and extends it. For example, if submeshes "a" and "b" both map to
        /// material asset "m" and the map starts empty, the first iteration creates an instance and
        /// stores "m" with its id. The second iteration finds that entry, so both overrides name
        /// the same instance.
        /// </summary>
        public static Part CreateWithAssetId(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId,
            Dictionary<string, string> sharedMaterials,
            Dictionary<string, string> sharedTextures
            )
        {
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Part, CyveZo.Protobuf.Part>(assetId);
            // The part Id is drawn from the generator before any material is created, so it comes
            // ahead of the material ids in the generator's sequence.
            var result = new Part
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
            };

            foreach (var entry in asset.MaterialIds)
            {
                var submeshKey = entry.Key;
                var materialId = entry.Value;

                string materialInstanceId;
                // A miss means the caller's map has no instance for this material asset yet. The
                // new material is registered with Common and cached, so later submeshes and later
                // parts given the same map reuse it.
                if (!sharedMaterials.TryGetValue(materialId, out materialInstanceId))
                {
                    // new material
                    var material = Material.CreateWithAssetId(restorationInfo, common, reproductiveRandomIdGenerator, materialId, sharedTextures);
                    common.AddMaterial(material);
                    materialInstanceId = material.Id;
                    sharedMaterials[materialId] = materialInstanceId;
                }

                var materialOverride = new MaterialOverride();
                materialOverride.SetOverrideWithDisableFlag(materialInstanceId, null);
                // Dictionary.Add throws if the same submesh key is added twice to this part.
                result.materialOverrides.Add(submeshKey, materialOverride);
            }

            result.MergeKey = asset.MergeKey;
            result.Asset = asset;
            return result;
        }

        /// <summary>
        /// Clothing variant: new materials are created for overriding, using an initial value that
        /// materialSetup supplies for each submesh. The id info that each creation returns is
        /// handed back to materialSetup. materialSetup must expect exactly as many submeshes as the
        /// asset has material entries, and it is validated before returning.
        /// </summary>
        public static Part CreateForClothing(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId,
            Dictionary<string, string> sharedMaterials,
            Dictionary<string, string> sharedTextures,
            IMaterialSetup materialSetup
            )
        {
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Part, CyveZo.Protobuf.Part>(assetId);
            var result = new Part
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
            };

            // This check runs before any material is created and compares counts only. Key
            // mismatches surface later, from GetMaterialOverrideInitialValue or from Validate.
            if (asset.MaterialIds.Count != materialSetup.Count)
            {
                throw new InvalidOperationException($"Material override count mismatch: asset.MaterialIds.Count = {asset.MaterialIds.Count}, materialSetup.Count = {materialSetup.Count}");
            }

            foreach (var entry in asset.MaterialIds)
            {
                var submeshKey = entry.Key;
                var materialId = entry.Value;
                // The initial value is fetched for every submesh, so with KeyedMaterialSetup an
                // unknown submesh key throws here even when that submesh's material is later
                // reused.
                var materialOverrideInitialValue = materialSetup.GetMaterialOverrideInitialValue(submeshKey);

                string materialInstanceId;
                // Only a newly created material reports id info to materialSetup. If two submeshes
                // share a material asset, or the caller's map already holds it, the reuse branch
                // records nothing. The final Validate then fails because fewer id infos were
                // recorded than expected.
                if (!sharedMaterials.TryGetValue(materialId, out materialInstanceId))
                {
                    // new material
                    var material = Material.CreateForOverriding(
                        restorationInfo,
                        reproductiveRandomIdGenerator,
                        common,
                        materialId,
                        materialOverrideInitialValue,
                        out var materialOverrideIdInfo
                        );
                    common.AddMaterial(material);
                    materialInstanceId = material.Id;
                    sharedMaterials[materialId] = materialInstanceId;
                    materialSetup.AddMaterialOverrideIdInfo(submeshKey, materialOverrideIdInfo);
                }

                var materialOverride = new MaterialOverride();
                materialOverride.SetOverrideWithDisableFlag(materialInstanceId, null);
                result.materialOverrides.Add(submeshKey, materialOverride);
            }

            result.MergeKey = asset.MergeKey;
            result.Asset = asset;
            // Throws unless materialSetup received id info for every submesh it expects. Each
            // setup class defines the exact rule.
            materialSetup.Validate();
            return result;
        }
        /// <summary>
        /// The contract between CreateForClothing and its caller. Count gives the expected number
        /// of submeshes, and GetMaterialOverrideInitialValue supplies each submesh's initial value.
        /// AddMaterialOverrideIdInfo receives the id info of each material created, and Validate
        /// checks the collected results afterwards.
        /// </summary>
        public interface IMaterialSetup
        {
            int Count { get; }
            void Validate();
            Material.MaterialOverrideInitialValue GetMaterialOverrideInitialValue(string submeshKey);
            void AddMaterialOverrideIdInfo(string submeshKey, Material.MaterialOverrideIdInfo materialOverrideIdInfo);
        }

        /// <summary>
        /// Setup for parts with several submeshes, driven by a map from submesh key to initial
        /// value. Id info is collected per submesh key and can be read back through
        /// SubmeshKeyToMaterialOverrideIdInfo once every key has been filled.
        /// </summary>
        public sealed class KeyedMaterialSetup : IMaterialSetup
        {
            /// <summary>
            /// Filled only through AddMaterialOverrideIdInfo, which rejects unknown keys and
            /// repeated keys.
            /// </summary>
            private readonly Dictionary<string, Material.MaterialOverrideIdInfo> submeshKeyToMaterialOverrideIdInfo = new Dictionary<string, Material.MaterialOverrideIdInfo>();
            private readonly Dictionary<string, Material.MaterialOverrideInitialValue> submeshKeyToMaterialOverrideInitialValue;

            /// <summary>
            /// Count reflects the expected submeshes, not how many have been filled so far.
            /// </summary>
            public int Count => submeshKeyToMaterialOverrideInitialValue.Count;
            public IReadOnlyDictionary<string, Material.MaterialOverrideIdInfo> SubmeshKeyToMaterialOverrideIdInfo
            {
                get
                {
                    // Reading the collected map validates first, so the getter throws until every
                    // expected key has id info.
                    Validate();
                    return submeshKeyToMaterialOverrideIdInfo;
                }
            }

            /// <summary>
            /// Formats keys one per line, each indented by four spaces, for the exception messages.
            /// The method below does the same for the expected keys.
            /// </summary>
            private string GetJoinedSubmeshKeysForMaterialOverrideIdInfo()
            {
                return string.Join("\n", submeshKeyToMaterialOverrideIdInfo.Keys.Select(k => "    " + k));
            }

            private string GetJoinedSubmeshKeysForMaterialOverrideInitialValue()
            {
                return string.Join("\n", submeshKeyToMaterialOverrideInitialValue.Keys.Select(k => "    " + k));
            }

            public KeyedMaterialSetup(IReadOnlyDictionary<string, Material.MaterialOverrideInitialValue> submeshKeyToMaterialOverrideInitialValue)
            {
                // ToDictionary copies the entries, so later changes to the caller's dictionary do
                // not affect this setup.
                this.submeshKeyToMaterialOverrideInitialValue = submeshKeyToMaterialOverrideInitialValue.ToDictionary(pair => pair.Key, pair => pair.Value);
            }

            /// <summary>
            /// AddMaterialOverrideIdInfo accepts only expected keys and never the same key twice,
            /// so equal counts plus the containment check mean both maps hold the same key set. For
            /// example, expected keys {"a", "b"} with id info only for "a" give counts of 1 and 2,
            /// and Validate throws.
            /// </summary>
            public void Validate()
            {
                if (
                    submeshKeyToMaterialOverrideIdInfo.Count != submeshKeyToMaterialOverrideInitialValue.Count
                    || !submeshKeyToMaterialOverrideIdInfo.Keys.All(key => submeshKeyToMaterialOverrideInitialValue.ContainsKey(key))
                )
                {
                    throw new InvalidOperationException($"KeyedMaterialSetup result key mismatch\nMaterialOverrideIdInfo\n{GetJoinedSubmeshKeysForMaterialOverrideIdInfo()}\nMaterialOverrideInitialValue\n{GetJoinedSubmeshKeysForMaterialOverrideInitialValue()}");
                }
            }

            public Material.MaterialOverrideInitialValue GetMaterialOverrideInitialValue(string submeshKey)
            {
                // Throws ArgumentException for a submesh key that was not supplied at
                // construction; the message lists the expected keys.
                if (!submeshKeyToMaterialOverrideInitialValue.TryGetValue(
                    submeshKey,
                    out var materialOverrideInitialValue
                ))
                {
                    throw new ArgumentException($"submeshKey: {submeshKey} not found in materialOverrideInitialValues\nMaterialOverrideInitialValue\n{GetJoinedSubmeshKeysForMaterialOverrideInitialValue()}");
                }
                return materialOverrideInitialValue;
            }

            public void AddMaterialOverrideIdInfo(string submeshKey, Material.MaterialOverrideIdInfo materialOverrideIdInfo)
            {
                // Both checks run before the add, so a rejected call leaves the collected map
                // unchanged.
                if (!submeshKeyToMaterialOverrideInitialValue.ContainsKey(submeshKey))
                {
                    throw new ArgumentException($"submeshKey: {submeshKey} not found in materialOverrideInitialValues\nMaterialOverrideInitialValue\n{GetJoinedSubmeshKeysForMaterialOverrideInitialValue()}");
                }

                if (submeshKeyToMaterialOverrideIdInfo.ContainsKey(submeshKey))
                {
                    throw new ArgumentException($"submeshKey: {submeshKey} is already added\nMaterialOverrideIdInfo\n{GetJoinedSubmeshKeysForMaterialOverrideIdInfo()}");
                }
                submeshKeyToMaterialOverrideIdInfo.Add(submeshKey, materialOverrideIdInfo);
            }
        }

        /// <summary>
        /// Setup for a part with a single submesh material. Count is fixed at 1, the same initial
        /// value is returned for any submesh key, and only one id info may be recorded.
        /// </summary>
        public sealed class SingleMaterialSetup : IMaterialSetup
        {
            private readonly Material.MaterialOverrideInitialValue materialOverrideInitialValue;

            private Material.MaterialOverrideIdInfo materialOverrideIdInfo;

            public int Count => 1;
            public Material.MaterialOverrideIdInfo MaterialOverrideIdInfo
            {
                get
                {
                    // Throws until AddMaterialOverrideIdInfo has stored a non-null value;
                    // recording null leaves it unset.
                    return materialOverrideIdInfo ?? throw new InvalidOperationException("materialOverrideIdInfo is not set");
                }
            }

            public SingleMaterialSetup(Material.MaterialOverrideInitialValue materialOverrideInitialValue)
            {
                this.materialOverrideInitialValue = materialOverrideInitialValue;
            }

            public void Validate()
            {
                // Passes only after a non-null id info has been recorded, which requires the
                // single submesh to have created a new material.
                if (this.materialOverrideIdInfo == null)
                {
                    throw new InvalidOperationException($"{nameof(SingleMaterialSetup)}.{nameof(AddMaterialOverrideIdInfo)} is not called yet");
                }
            }

            public Material.MaterialOverrideInitialValue GetMaterialOverrideInitialValue(string submeshKey)
            {
                // The submesh key is ignored, since only one submesh is expected.
                return this.materialOverrideInitialValue;
            }

            public void AddMaterialOverrideIdInfo(string submeshKey, Material.MaterialOverrideIdInfo materialOverrideIdInfo)
            {
                // Throws if a non-null value was already recorded; an earlier null recording does
                // not count.
                if (this.materialOverrideIdInfo != null)
                {
                    throw new InvalidOperationException($"{nameof(SingleMaterialSetup)}.{nameof(AddMaterialOverrideIdInfo)} is called more than twice");
                }

                this.materialOverrideIdInfo = materialOverrideIdInfo;
            }
        }

        /// <summary>
        /// Builds a part that overrides the material of one submesh only; the asset's other
        /// submeshes get no override. The target's material is created for overriding with
        /// materialOverrideInitialValue, unless sharedMaterials already maps its material asset id,
        /// in which case the existing instance is reused. Throws when the asset has no entry for
        /// targetSubmeshKey.
        /// </summary>
        public static Part CreateOverridingOneMaterialWithAssetId(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId,
            Dictionary<string, string> sharedMaterials,
            string targetSubmeshKey,
            Material.MaterialOverrideInitialValue materialOverrideInitialValue,
            out Material.MaterialOverrideIdInfo materialOverrideIdInfo
            )
        {
            // C# requires every out parameter to be assigned before return, and the creating
            // branch may never run.
            materialOverrideIdInfo = null;
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Part, CyveZo.Protobuf.Part>(assetId);
            var result = new Part
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
            };

            foreach (var entry in asset.MaterialIds)
            {
                var submeshKey = entry.Key;
                var materialId = entry.Value;
                // Every submesh other than the target is skipped entirely.
                if (targetSubmeshKey != submeshKey)
                {
                    continue;
                }

                string materialInstanceId;
                // The out parameter is assigned only on this branch. When the material is already
                // shared, materialOverrideIdInfo keeps the null set at method entry.
                if (!sharedMaterials.TryGetValue(materialId, out materialInstanceId))
                {
                    // new material
                    var material = Material.CreateForOverriding(
                        restorationInfo,
                        reproductiveRandomIdGenerator,
                        common,
                        materialId,
                        materialOverrideInitialValue,
                        out materialOverrideIdInfo
                        );
                    common.AddMaterial(material);

                    materialInstanceId = material.Id;
                    sharedMaterials[materialId] = materialInstanceId;

                }

                var materialOverride = new MaterialOverride();
                materialOverride.SetOverrideWithDisableFlag(materialInstanceId, null);
                result.materialOverrides.Add(submeshKey, materialOverride);
            }

            // An empty override map means the target key matched no submesh, so a plain Exception
            // is thrown instead of returning a part without its override.
            if (result.materialOverrides.Count == 0)
            {
                throw new Exception($"SubmeshKey: {targetSubmeshKey} not found");
            }

            result.MergeKey = asset.MergeKey;
            result.Asset = asset;
            return result;
        }

        public string Id { get; set; }
        public SharedElementInfo SharedElementInfo { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }
        public CyveZo.Protobuf.LocalizedString NameOverride { get; set; }
        /// <summary>
        /// A read-only view of the private map; entries are added only by the factories and
        /// FromProtobuf.
        /// </summary>
        public IReadOnlyDictionary<string, MaterialOverride> MaterialOverrides { get { return this.materialOverrides; } }

        private Dictionary<string, MaterialOverride> materialOverrides = new Dictionary<string, MaterialOverride>();

        /// <summary>
        /// Keyed by BlendShapeCompatKey when loaded from protobuf; the key is not serialized
        /// separately.
        /// </summary>
        public Dictionary<string, BlendShapeReference> BlendShapeReferences { get; private set; } = new Dictionary<string, BlendShapeReference>();

        public string MergeKey { get; set; }
        public string ObjectNameOverride { get; set; }

        /// <summary>
        /// Not serialized. It is set by the factories and by RestoreAssets, and FromProtobuf leaves
        /// it as it is.
        /// </summary>
        public CyveZo.Common.AssetTypes.Part Asset { get; private set; }

        /// <summary>
        /// Material overrides are cloned one by one, and the blend shape map is rebuilt as a new
        /// dictionary. The id, element infos, name override, asset and blend shape values are
        /// assigned as they are. Changing an override on the clone leaves the original untouched,
        /// and adding or removing blend shape entries on either side does not affect the other.
        /// </summary>
        public Part CloneSpecificDeep()
        {
            return new Part
            {
                Id = this.Id,
                SharedElementInfo = this.SharedElementInfo,
                TransferElementInfo = this.TransferElementInfo,
                NameOverride = this.NameOverride,
                materialOverrides = this.materialOverrides
                    .ToDictionary(
                        pair => pair.Key,
                        pair => pair.Value.CloneSpecificDeep()
                        ),
                BlendShapeReferences = this.BlendShapeReferences
                    .ToDictionary(
                        pair => pair.Key,
                        pair => pair.Value
                    ),
                MergeKey = this.MergeKey,
                Asset = this.Asset,
                ObjectNameOverride = this.ObjectNameOverride,
            };
        }

        /// <summary>
        /// Writes every field except Asset. NameOverride is always wrapped in an
        /// OptionalLocalizedString, with a null Body when it is unset. Blend shape references are
        /// written as a list of values, so the dictionary keys are dropped.
        /// </summary>
        public CyveZo.Protobuf.Specifics.Part ToProtobuf()
        {
            var serialized = new CyveZo.Protobuf.Specifics.Part
            {
                Id = this.Id,
                SharedElementInfo = this.SharedElementInfo.ToOptionalProtobuf(),
                TransferElementInfo = this.TransferElementInfo.ToOptionalProtobuf(),
                NameOverride = new OptionalLocalizedString
                {
                    Body = this.NameOverride,
                },
            };

            foreach (var pair in this.MaterialOverrides)
            {
                serialized.MaterialOverrides.Add(pair.Key, pair.Value.ToProtobuf());
            }
            serialized.BlendShapeReferences.AddRange(this.BlendShapeReferences.Values.Select(x => x.ToProtobuf()));
            serialized.MergeKey = this.MergeKey;
            serialized.ObjectNameOverride = this.ObjectNameOverride;

            return serialized;
        }

        /// <summary>
        /// Restores the fields that ToProtobuf writes but leaves Asset untouched, so RestoreAssets
        /// is needed afterwards. materialOverrides is cleared before filling, and each
        /// MaterialOverride is built empty and then loaded with the same schemaVersion.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.Part serialized)
        {
            this.Id = serialized.Id;
            this.SharedElementInfo = serialized.SharedElementInfo.ToOptionalObject(schemaVersion);
            this.TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            this.NameOverride = serialized.NameOverride.Body;

            this.materialOverrides.Clear();
            foreach(var pair in serialized.MaterialOverrides)
            {
                var item = new MaterialOverride();
                item.FromProtobuf(schemaVersion, pair.Value);
                this.materialOverrides.Add(pair.Key, item);
            }

            // Blend shape references are re-keyed by their BlendShapeCompatKey, and Add throws if
            // two serialized entries share the same key.
            foreach (var item in serialized.BlendShapeReferences)
            {
                var parsed = new BlendShapeReference(schemaVersion, item);
                this.BlendShapeReferences.Add(parsed.BlendShapeCompatKey, parsed);
            }

            this.MergeKey = serialized.MergeKey;
            this.ObjectNameOverride = serialized.ObjectNameOverride;
        }

        /// <summary>
        /// Only SharedElementInfo is updated; Asset stays as loaded until RestoreAssets runs.
        /// </summary>
        public void UpdateAssets(AssetUpdateInfo updateInfo)
        {
            this.SharedElementInfo.UpdateAssets(updateInfo);
        }

        public void RestoreAssets(RestorationInfo restorationInfo)
        {
            // Looks the asset up by SharedElementInfo.SharedElementId, so SharedElementInfo must
            // already be set, for example by a factory or FromProtobuf.
            this.Asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Part, CyveZo.Protobuf.Part>(this.SharedElementInfo.SharedElementId);
        }
    }


    /// <summary>
    /// An instance of a part-group asset. It holds one PartOverride per created part, keyed by that
    /// part's generated Id, plus the group asset and its PartGroupDefinition asset.
    /// </summary>
    public sealed class PartGroup : IProtobufConvertibleObject<CyveZo.Protobuf.Specifics.PartGroup>
    {
        /// <summary>
        /// Builds a group whose parts carry no materials: one Part per entry in the asset's
        /// PartIds, each wrapped in a PartOverride set to that part.
        /// </summary>
        public static PartGroup CreateWithAssetIdWithoutMaterials(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId
            )
        {
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroup, CyveZo.Protobuf.PartGroup>(assetId);
            var result = new PartGroup
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
                PartOverrides = new Dictionary<string, PartOverride>(),
            };

            // Entries are keyed by the new instance Id, not the part asset id. The same part asset
            // listed twice therefore gives two entries, provided the generator returns distinct
            // ids.
            foreach (var partId in asset.PartIds)
            {
                var part = Part.CreateWithAssetIdWithoutMaterials(restorationInfo, common, reproductiveRandomIdGenerator, partId);
                var partOverride = new PartOverride();
                partOverride.SetOverridePart(part);
                result.PartOverrides.Add(part.Id, partOverride);
            }

            result.MergeKey = asset.MergeKey;
            result.Asset = asset;
            // The definition asset is found through the group asset's PartGroupDefinitionId, so
            // the group asset must be loaded first.
            result.PartGroupDefinitionAsset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroupDefinition, CyveZo.Protobuf.PartGroupDefinition>(asset.PartGroupDefinitionId);
            return result;
        }

        /// <summary>
        /// Builds a group whose parts get their materials. Each call creates one sharedMaterials
        /// map and one sharedTextures map and passes them to every part. Parts in this group that
        /// use the same material asset therefore share one instance, while separate calls create
        /// separate instances.
        /// </summary>
        public static PartGroup CreateWithAssetId(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId
            )
        {
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroup, CyveZo.Protobuf.PartGroup>(assetId);
            var sharedMaterials = new Dictionary<string, string>();
            var sharedTextures = new Dictionary<string, string>();
            var result = new PartGroup
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
                PartOverrides = new Dictionary<string, PartOverride>(),
            };

            foreach (var partId in asset.PartIds)
            {
                var part = Part.CreateWithAssetId(restorationInfo, common, reproductiveRandomIdGenerator, partId, sharedMaterials, sharedTextures);
                var partOverride = new PartOverride();
                partOverride.SetOverridePart(part);
                result.PartOverrides.Add(part.Id, partOverride);
            }

            result.MergeKey = asset.MergeKey;
            result.Asset = asset;
            result.PartGroupDefinitionAsset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroupDefinition, CyveZo.Protobuf.PartGroupDefinition>(asset.PartGroupDefinitionId);
            return result;
        }

        /// <summary>
        /// Single-material clothing: wraps the initial value in a SingleMaterialSetup and returns
        /// the id info that setup collected. The group must hold exactly one part whose asset has
        /// exactly one material entry, or the inner call throws.
        /// </summary>
        public static PartGroup CreateForClothing(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId,
            Material.MaterialOverrideInitialValue materialOverrideInitialValue,
            out Material.MaterialOverrideIdInfo materialOverrideIdInfo
            )
        {
            var materialSetup = new Part.SingleMaterialSetup(materialOverrideInitialValue);
            var result = CreateForClothing(
                restorationInfo,
                common,
                reproductiveRandomIdGenerator,
                assetId,
                materialSetup
                );
            // The inner call has already validated this setup, so the getter returns the recorded
            // id info instead of throwing.
            materialOverrideIdInfo = materialSetup.MaterialOverrideIdInfo;

            return result;
        }

        /// <summary>
        /// Clothing groups must contain exactly one part. materialSetup is passed through to
        /// Part.CreateForClothing, which checks the counts and validates it.
        /// </summary>
        public static PartGroup CreateForClothing(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId,
            Part.IMaterialSetup materialSetup
            )
        {
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroup, CyveZo.Protobuf.PartGroup>(assetId);
            var sharedMaterials = new Dictionary<string, string>();
            var sharedTextures = new Dictionary<string, string>();
            var result = new PartGroup
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
                PartOverrides = new Dictionary<string, PartOverride>(),
            };

            // Also throws when PartIds is empty. The check comes after the group Id has been drawn
            // from the generator.
            if (asset.PartIds.Length != 1)
            {
                throw new InvalidOperationException("Multiple partId in clothing part");
            }

            foreach (var partId in asset.PartIds)
            {
                var part = Part.CreateForClothing(
                    restorationInfo,
                    common,
                    reproductiveRandomIdGenerator,
                    partId,
                    sharedMaterials,
                    sharedTextures,
                    materialSetup
                    );

                var partOverride = new PartOverride();
                partOverride.SetOverridePart(part);
                result.PartOverrides.Add(part.Id, partOverride);
            }

            result.MergeKey = asset.MergeKey;
            result.Asset = asset;
            result.PartGroupDefinitionAsset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroupDefinition, CyveZo.Protobuf.PartGroupDefinition>(asset.PartGroupDefinitionId);
            return result;
        }

        /// <summary>
        /// Builds a group holding only the parts whose asset MergeKey equals partMergeKey, and each
        /// of those gets an override on submeshKey alone. Each part asset is loaded first just to
        /// read its merge key. Throws when no part matches; a matching part without that submesh
        /// throws from Part.CreateOverridingOneMaterialWithAssetId.
        /// </summary>
        public static PartGroup CreateOverridingOneMaterialWithAssetId(
            RestorationInfo restorationInfo,
            Common common,
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            string assetId,
            string partMergeKey,
            string submeshKey,
            Material.MaterialOverrideInitialValue materialOverrideInitialValue,
            out Material.MaterialOverrideIdInfo materialOverrideIdInfo
            )
        {
            materialOverrideIdInfo = null;
            var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroup, CyveZo.Protobuf.PartGroup>(assetId);
            // Created fresh per call, so the first matching part never finds its material cached
            // and always takes the creating branch, which sets materialOverrideIdInfo from that
            // part. No texture map is needed on this path.
            var sharedMaterials = new Dictionary<string, string>();
            var result = new PartGroup
            {
                Id = reproductiveRandomIdGenerator.GetNext(),
                SharedElementInfo = new SharedElementInfo(assetId, asset.ResourceName),
                TransferElementInfo = null,
                NameOverride = null,
                PartOverrides = new Dictionary<string, PartOverride>(),
            };

            foreach (var partId in asset.PartIds)
            {
                var partAsset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Part, CyveZo.Protobuf.Part>(partId);
                if (partAsset.MergeKey != partMergeKey)
                {
                    continue;
                }

                // sharedMaterials is shared across matching parts, so if several parts match, only
                // the first one to create the material sets materialOverrideIdInfo. A later part
                // that reuses it gives null, which leaves the value unchanged.
                var part = Part.CreateOverridingOneMaterialWithAssetId(restorationInfo, common, reproductiveRandomIdGenerator, partId, sharedMaterials, submeshKey, materialOverrideInitialValue, out var partMaterialOverrideIdInfo);
                materialOverrideIdInfo = partMaterialOverrideIdInfo ?? materialOverrideIdInfo;
                var partOverride = new PartOverride();
                partOverride.SetOverridePart(part);
                result.PartOverrides.Add(part.Id, partOverride);
            }

            // Non-matching parts are skipped, so an empty map means no part asset had
            // partMergeKey.
            if (result.PartOverrides.Count == 0)
            {
                throw new Exception($"PartMergeKey: {partMergeKey} not found");
            }

            result.MergeKey = asset.MergeKey;
            result.Asset = asset;
            result.PartGroupDefinitionAsset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroupDefinition, CyveZo.Protobuf.PartGroupDefinition>(asset.PartGroupDefinitionId);
            return result;
        }

        public string Id { get; set; }
        public SharedElementInfo SharedElementInfo { get; set; }
        public TransferElementInfo TransferElementInfo { get; set; }
        public CyveZo.Protobuf.LocalizedString NameOverride { get; set; }
        /// <summary>
        /// Publicly settable. FromProtobuf replaces it with a new dictionary instead of clearing
        /// the old one.
        /// </summary>
        public Dictionary<string, PartOverride> PartOverrides { get; set; }

        public string MergeKey { get; set; }

        public CyveZo.Common.AssetTypes.PartGroup Asset { get; set; }
        /// <summary>
        /// Resolved from the group asset. Neither this nor Asset is serialized.
        /// </summary>
        public CyveZo.Common.AssetTypes.PartGroupDefinition PartGroupDefinitionAsset { get; set; }

        /// <summary>
        /// Unlike Part's clone, NameOverride is copied through the LocalizedString copy constructor
        /// when present. Part overrides are cloned one by one under the same keys, while the
        /// element infos and both asset references are assigned as they are.
        /// </summary>
        public PartGroup CloneSpecificDeep()
        {
            return new PartGroup
            {
                Id = this.Id,
                SharedElementInfo = this.SharedElementInfo,
                TransferElementInfo = this.TransferElementInfo,
                NameOverride = this.NameOverride == null ? null : new CyveZo.Protobuf.LocalizedString(this.NameOverride),
                PartOverrides = this.PartOverrides
                    .ToDictionary(
                        pair => pair.Key,
                        pair => pair.Value.CloneSpecificDeep()
                        ),
                MergeKey = this.MergeKey,
                Asset = this.Asset,
                PartGroupDefinitionAsset = this.PartGroupDefinitionAsset
            };
        }

        /// <summary>
        /// Part overrides are written under their existing keys. Asset and PartGroupDefinitionAsset
        /// are not serialized.
        /// </summary>
        public CyveZo.Protobuf.Specifics.PartGroup ToProtobuf()
        {
            var serialized = new CyveZo.Protobuf.Specifics.PartGroup
            {
                Id = this.Id,
                SharedElementInfo = this.SharedElementInfo.ToOptionalProtobuf(),
                TransferElementInfo = this.TransferElementInfo.ToOptionalProtobuf(),
                NameOverride = new OptionalLocalizedString
                {
                    Body = this.NameOverride,
                },
            };

            foreach (var pair in this.PartOverrides)
            {
                serialized.PartOverrides.Add(pair.Key, pair.Value.ToProtobuf());
            }
            serialized.MergeKey = this.MergeKey;

            return serialized;
        }

        /// <summary>
        /// Loads the serialized fields and replaces PartOverrides with a fresh map. Both asset
        /// references stay as they were until RestoreAssets runs.
        /// </summary>
        public void FromProtobuf(int schemaVersion, CyveZo.Protobuf.Specifics.PartGroup serialized)
        {
            this.Id = serialized.Id;
            this.SharedElementInfo = serialized.SharedElementInfo.ToOptionalObject(schemaVersion);
            this.TransferElementInfo = serialized.TransferElementInfo.ToOptionalObject(schemaVersion);
            this.NameOverride = serialized.NameOverride.Body;

            this.PartOverrides = new Dictionary<string, PartOverride>();
            foreach(var pair in serialized.PartOverrides)
            {
                var item = new PartOverride();
                item.FromProtobuf(schemaVersion, pair.Value);
                this.PartOverrides.Add(pair.Key, item);
            }
            this.MergeKey = serialized.MergeKey;
        }

        /// <summary>
        /// Only overrides in Override status are visited, and only their OverridePart is updated.
        /// </summary>
        public void UpdateAssets(AssetUpdateInfo updateInfo)
        {
            this.SharedElementInfo.UpdateAssets(updateInfo);

            foreach (var partOverride in this.PartOverrides.Values)
            {
                if (PartOverrideStatus.Override == partOverride.Status)
                {
                    partOverride.OverridePart.UpdateAssets(updateInfo);
                }
            }
        }

        public void RestoreAssets(RestorationInfo restorationInfo)
        {
            // Order matters: the definition id is read from the freshly restored group asset, so
            // the group asset lookup must come first.
            this.Asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroup, CyveZo.Protobuf.PartGroup>(this.SharedElementInfo.SharedElementId);
            this.PartGroupDefinitionAsset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.PartGroupDefinition, CyveZo.Protobuf.PartGroupDefinition>(this.Asset.PartGroupDefinitionId);

            // Nested parts in Override status restore their own Asset from their
            // SharedElementInfo.
            foreach (var partOverride in this.PartOverrides.Values)
            {
                if (PartOverrideStatus.Override == partOverride.Status)
                {
                    partOverride.OverridePart.RestoreAssets(restorationInfo);
                }
            }
        }
    }
}
