/*
 * Builds a specific collection for a base body from edit definitions and per-edit source values. A
 * factory fixes which groups are active: bone parameters always, plus face, ear or body blend
 * shapes, or body parameter references. Generate writes each bone parameter into the collection's
 * global bone transform table. For each active blend-shape group it loads a part group asset,
 * finds the overriding part by merge key and binds every listed blend shape to a new Float value.
 * Each bone parameter and blend shape is also registered with the group's pointer collector under
 * its edit key, so later edits can locate the stored value.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;
using PartGroup = CyveZo.Common.SpecificTypes.PartGroup;
using BlendShapeValueSet = CyveZo.Common.AssetTypes.BlendShapeValueSet;
using BlendShapeKey = CyveZo.Common.AssetTypes.BlendShapeKey;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    public sealed class BaseBody : ISpecificCollectionGenerator<BaseBody.SourceData>
    {
        /// <summary>
        /// Edit values passed into Generate. Parameters are keyed by bone parameter key;
        /// blend-shape parameters are keyed by edit key.
        /// </summary>
        public sealed class SourceData : ISourceData, System.IDisposable
        {
            public readonly Dictionary<string, float> parameters;
            public readonly Dictionary<string, float> blendShapeParameters;
            public SourceData(IDictionary<string, float> parameters, IDictionary<string, float> blendShapeParameters)
            {
                // Both dictionaries are copied, so later changes to the caller's dictionaries do
                // not reach this instance.
                this.parameters = new Dictionary<string, float>(parameters);
                this.blendShapeParameters = new Dictionary<string, float>(blendShapeParameters);
            }

            /// <summary>
            /// Has no resources to release; exists to satisfy IDisposable.
            /// </summary>
            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Bone parameter definitions, written on every Generate call whatever the factory.
        /// </summary>
        private readonly BoneEditDef[] _keys;
        private readonly BlendShapeEditDef[] _faceBlendShapeKeys;
        private readonly BlendShapeEditDef[] _bodyBlendShapeKeys;
        private readonly BlendShapeEditDef[] _earBlendShapeKeys;
        /// <summary>
        /// When true, Generate loads the body part group and adds a fixed bone-transform-driven
        /// blend shape reference, even with no body blend-shape keys.
        /// </summary>
        private readonly bool _addBodyParameterReferences;

        private BaseBody(IEnumerable<BoneEditDef> keys, IEnumerable<BlendShapeEditDef> faceBlendShapeKeys, IEnumerable<BlendShapeEditDef> bodyBlendShapeKeys, IEnumerable<BlendShapeEditDef> earBlendShapeKeys, bool addBodyParameterReferences)
        {
            // Inputs are turned into arrays here, so lazy sequences are enumerated once and later
            // changes to the sources do not affect this generator.
            this._keys = keys.ToArray();
            this._faceBlendShapeKeys = faceBlendShapeKeys.ToArray();
            this._bodyBlendShapeKeys = bodyBlendShapeKeys.ToArray();
            this._earBlendShapeKeys = earBlendShapeKeys.ToArray();
            this._addBodyParameterReferences = addBodyParameterReferences;
        }

        /// <summary>
        /// Bone parameters only; this is the only factory that can enable body parameter
        /// references.
        /// </summary>
        public static BaseBody Create(IEnumerable<BoneEditDef> keys, bool addBodyParameterReferences = false)
        {
            return new BaseBody(keys, Enumerable.Empty<BlendShapeEditDef>(), Enumerable.Empty<BlendShapeEditDef>(), Enumerable.Empty<BlendShapeEditDef>(), addBodyParameterReferences);
        }

        /// <summary>
        /// Each CreateWith factory enables exactly one blend-shape group, and all of them leave
        /// body parameter references off.
        /// </summary>
        public static BaseBody CreateWithFaceBlendShape(IEnumerable<BoneEditDef> keys, IEnumerable<BlendShapeEditDef> faceBlendShapeKeys)
        {
            return new BaseBody(keys, faceBlendShapeKeys, Enumerable.Empty<BlendShapeEditDef>(), Enumerable.Empty<BlendShapeEditDef>(), false);
        }

        public static BaseBody CreateWithBodyBlendShape(IEnumerable<BoneEditDef> keys, IEnumerable<BlendShapeEditDef> bodyBlendShapeKeys)
        {
            return new BaseBody(keys, Enumerable.Empty<BlendShapeEditDef>(), bodyBlendShapeKeys.ToArray(), Enumerable.Empty<BlendShapeEditDef>(), false);
        }

        public static BaseBody CreateWithEarBlendShape(IEnumerable<BoneEditDef> keys, IEnumerable<BlendShapeEditDef> earBlendShapeKeys)
        {
            return new BaseBody(keys, Enumerable.Empty<BlendShapeEditDef>(), Enumerable.Empty<BlendShapeEditDef>(), earBlendShapeKeys.ToArray(), false);
        }

        /// <summary>
        /// Builds a fresh collection on each call. Part groups are added in face, ear, body order,
        /// and ids come from the shared generator in that order. If the generator yields a fixed
        /// sequence, reordering the branches changes which id each value receives.
        /// </summary>
        public SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            var collection = SpecificCollection.CreateEmpty();
            foreach (var key in _keys)
            {
                // A missing source value means 0, not an error. For example, with parameters {"a":
                // 0.5} and keys for "a" and "b", the table gets a = 0.5 and b = 0.
                if (!sourceData.parameters.TryGetValue(key.paramKey, out var value))
                {
                    value = 0;
                }
                // The indexer assigns rather than adds, so two definitions with the same paramKey
                // leave the later value.
                collection.Global.BoneTransformParameters[key.paramKey] = value;
                // The pointer is registered under the edit key but addresses the value by its
                // parameter key.
                transferableContext.transferableGroupContext.pointerCollector.Add(key.editKey, new TransferableTypeBoneParameterPointer(transferableContext.transferableType, key.paramKey));
            }
            if (_faceBlendShapeKeys.Length > 0) {
                var assetStorage = transferableContext.transferableGroupContext.bundleContext.context.assetStorage;
                var r = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;
                // Restoration info is built from this asset storage with a null request option,
                // then passed to part group creation.
                var n = new RestorationInfo(assetStorage, new CyveZo.AssetStorage.AsyncResourceRequestOption(null));
                var id = assetStorage.AssetCatalog.GetAssetByName("N00/N00_Face.partgroup").id;
                var partGroup = PartGroup.CreateWithAssetIdWithoutMaterials(n, collection.Common, r, id);
                // First throws if no override in the group is in Override status with the face
                // merge key, so the asset must contain one.
                var partOverride = partGroup.PartOverrides.First((KeyValuePair<string, PartOverride> partOverride) => {
                    return partOverride.Value.Status == PartOverrideStatus.Override && (partOverride.Value.OverridePart.MergeKey == "MergeKey.Part.N00.Face");
                }).Value;
                var part = partOverride.OverridePart;
                // The part's blend-shape value set supplies the keys and their default values used
                // below.
                var blendShapeValueSet = assetStorage.GetAsset<BlendShapeValueSet, Protobuf.BlendShapeValueSet>(part.Asset.BlendShapeValueSetId);
                foreach (var key in _faceBlendShapeKeys) {
                    // Matching is by compat key. Unlike the ear and body loops, a missing key here
                    // throws without a log message.
                    var blendShapeKey = blendShapeValueSet.Keys.First((BlendShapeKey blendShapeKey) => blendShapeKey.CompatKey == key.compatKey);
                    
                    if (!sourceData.blendShapeParameters.TryGetValue(key.editKey, out var value))
                    {
                        // With no edit value, the asset's own default is kept, so an unedited
                        // blend shape keeps its asset value.
                        value = blendShapeKey.Value;
                    }

                    // Each blend shape gets its own id, shared by the Float, the reference and the
                    // pointer.
                    var nextId = r.GetNext();

                    collection.Common.AddFloat(new Float
                    {
                        Id = nextId,
                        Name = new LocalizedString(),
                        Value = value
                    });
                    
                    // The part's reference points at the new Float by id rather than holding the
                    // value, so editing the Float changes the blend shape.
                    part.BlendShapeReferences.Add(key.compatKey, BlendShapeReference.Create(key.compatKey, new BlendShapeValueReference(nextId)));
                    transferableContext.transferableGroupContext.pointerCollector.Add(key.editKey, new TransferableTypeBlendShapePointer(transferableContext.transferableType, nextId, blendShapeKey));
                }
                // The part group is only stored after all of its references are attached.
                collection.Base.PartGroups.Add(partGroup.Id, partGroup);
            }
            if(_earBlendShapeKeys.Length > 0) {
                var assetStorage = transferableContext.transferableGroupContext.bundleContext.context.assetStorage;
                var r = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;
                var n = new RestorationInfo(assetStorage, new CyveZo.AssetStorage.AsyncResourceRequestOption(null));
                // The ear branch loads the same face part group asset but builds a separate group
                // and picks the override with the ear merge key.
                var id = assetStorage.AssetCatalog.GetAssetByName("N00/N00_Face.partgroup").id;
                var partGroup = PartGroup.CreateWithAssetIdWithoutMaterials(n, collection.Common, r, id);
                var partOverride = partGroup.PartOverrides.First((KeyValuePair<string, PartOverride> partOverride) => {
                    return partOverride.Value.Status == PartOverrideStatus.Override && (partOverride.Value.OverridePart.MergeKey == "MergeKey.Part.N00.Ear");
                }).Value;
                var part = partOverride.OverridePart;
                var blendShapeValueSet = assetStorage.GetAsset<BlendShapeValueSet, Protobuf.BlendShapeValueSet>(part.Asset.BlendShapeValueSetId);
                foreach (var key in _earBlendShapeKeys) {
                    BlendShapeKey blendShapeKey;
                    try {
                        // A missing compat key is logged with the key, then the original exception
                        // is rethrown, so Generate still fails.
                        blendShapeKey = blendShapeValueSet.Keys.First((BlendShapeKey blendShapeKey) => blendShapeKey.CompatKey == key.compatKey);
                    } catch (System.Exception) {
                        UnityEngine.Debug.LogError($"BlendShape not found: {key.compatKey}");
                        throw;
                    }
                    
                    if (!sourceData.blendShapeParameters.TryGetValue(key.editKey, out var value))
                    {
                        value = blendShapeKey.Value;
                    }

                    var nextId = r.GetNext();

                    collection.Common.AddFloat(new Float
                    {
                        Id = nextId,
                        Name = new LocalizedString(),
                        Value = value
                    });
                    
                    part.BlendShapeReferences.Add(key.compatKey, BlendShapeReference.Create(key.compatKey, new BlendShapeValueReference(nextId)));
                    transferableContext.transferableGroupContext.pointerCollector.Add(key.editKey, new TransferableTypeBlendShapePointer(transferableContext.transferableType, nextId, blendShapeKey));
                }
                collection.Base.PartGroups.Add(partGroup.Id, partGroup);
            }
            // The body part group is loaded when either body option is set, so both can share one
            // group.
            if (_addBodyParameterReferences || _bodyBlendShapeKeys.Length > 0) {
                var assetStorage = transferableContext.transferableGroupContext.bundleContext.context.assetStorage;
                var r = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;
                var n = new RestorationInfo(assetStorage, new CyveZo.AssetStorage.AsyncResourceRequestOption(null));
                var id = assetStorage.AssetCatalog.GetAssetByName("N00/N00_000_00_Body.partgroup").id;
                var partGroup = PartGroup.CreateWithAssetIdWithoutMaterials(n, collection.Common, r, id);
                var partOverride = partGroup.PartOverrides.First((KeyValuePair<string, PartOverride> partOverride) => {
                    return partOverride.Value.Status == PartOverrideStatus.Override && (partOverride.Value.OverridePart.MergeKey == "MergeKey.Part.N00.Body");
                }).Value;
                var part = partOverride.OverridePart;
                var blendShapeValueSet = assetStorage.GetAsset<BlendShapeValueSet, Protobuf.BlendShapeValueSet>(part.Asset.BlendShapeValueSetId);

                // Added before the per-key loop, so this reference is present even when there are
                // no body blend-shape keys.
                if(_addBodyParameterReferences) {
                    const string key = "BlendShape.N00_000_00_Body.Male";
                    // Unlike the other references, this one is driven by a bone-transform element
                    // rather than a Float id, and no Float or pointer is created for it.
                    part.BlendShapeReferences.Add(key, BlendShapeReference.Create(key, new BlendShapeBoneTransformReference(
                        new[] { new BlendShapeBoneTransformReference.Element("baseMale", 100) }
                    )));
                }

                // Body keys follow the same pattern as ear keys: log and rethrow on a missing key,
                // default to the asset value, then bind a new Float by id.
                if (_bodyBlendShapeKeys.Length > 0) foreach (var key in _bodyBlendShapeKeys) {
                    BlendShapeKey blendShapeKey;
                    try {
                        blendShapeKey = blendShapeValueSet.Keys.First((BlendShapeKey blendShapeKey) => blendShapeKey.CompatKey == key.compatKey);
                    } catch (System.Exception) {
                        UnityEngine.Debug.LogError($"BlendShape not found: {key.compatKey}");
                        throw;
                    }

                    if (!sourceData.blendShapeParameters.TryGetValue(key.editKey, out var value)) {
                        value = blendShapeKey.Value;
                    }

                    var nextId = r.GetNext();

                    collection.Common.AddFloat(new Float {
                        Id = nextId,
                        Name = new LocalizedString(),
                        Value = value
                    });

                    part.BlendShapeReferences.Add(key.compatKey, BlendShapeReference.Create(key.compatKey, new BlendShapeValueReference(nextId)));
                    transferableContext.transferableGroupContext.pointerCollector.Add(key.editKey, new TransferableTypeBlendShapePointer(transferableContext.transferableType, nextId, blendShapeKey));
                }
                // A single body part group is added for both the parameter reference and the
                // blend-shape keys.
                collection.Base.PartGroups.Add(partGroup.Id, partGroup);
            }
            // Groups whose key arrays are empty, and whose flag is off, leave no part group in the
            // result.
            return collection;
        }
    }
}
