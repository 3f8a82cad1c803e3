/*
 * Builds and caches material nodes in a model graph. Each node comes from either an asset material
 * (a default item, keyed by asset id) or a specific material (keyed by transferable id plus
 * material id). EnsureSpecific and EnsureDefault look up the node cache, and on a miss they create
 * a material node with its own parameter object set. SetupNode then merges overrides from the base
 * and merge specifics and writes the resolved parameter values, shader keywords and texture
 * references into that object set. The set of already-built graph ids limits setup to once per
 * node until ClearAlreadyBuiltFlags is called. CleanupCache removes the graph nodes and cache
 * entries whose keys are not in the accessed list for the current pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.ModelGraph;
using CyveZo.Restorable;
using AssetMaterial = CyveZo.Common.AssetTypes.Material;
using SpecificMaterial = CyveZo.Common.SpecificTypes.Material;
using PartSubCategory = CyveZo.Protobuf.PartSubCategory;
using Color = UnityEngine.Color;

namespace CyveZo.Editing
{
    /// <summary>
    /// Owns the material cache, the built-id set and the reusable setup buffers, so a call on one
    /// instance must finish before another starts on it.
    /// </summary>
    public sealed class GraphMaterialBuilder
    {
        /// <summary>
        /// Default items are keyed by asset id and specific items by AssociatedId. Lookups and adds
        /// pass the material accessed-cache list, whose recorded keys CleanupCache treats as still
        /// in use.
        /// </summary>
        private NodeCache<string, AssociatedId<string>, DefaultCacheItem, SpecificCacheItem> cache =
            new NodeCache<string, AssociatedId<string>, DefaultCacheItem, SpecificCacheItem>();
        
        /// <summary>
        /// Pairs an asset id with the loaded asset material and the graph id of the node built from
        /// it.
        /// </summary>
        private sealed class DefaultCacheItem : DefaultCacheItemWithAsset<string, AssetMaterial, MaterialId>
        {
            public DefaultCacheItem(
                string assetId,
                AssetMaterial asset,
                MaterialId graphId) :
                    base(
                        assetId,
                        asset,
                        graphId)
            {
            }
        }

        /// <summary>
        /// Pairs a specific key with the asset taken from the specific material's data and the
        /// graph id of its node.
        /// </summary>
        private sealed class SpecificCacheItem : SpecificCacheItemWithAsset<AssociatedId<string>, AssetMaterial, MaterialId>
        {
            public SpecificCacheItem(
                AssociatedId<string> specificId,
                AssetMaterial asset,
                MaterialId graphId) :
                    base(
                        specificId,
                        asset,
                        graphId)
            {
            }
        }

        /// <summary>
        /// Graph ids whose object set was already filled since the last ClearAlreadyBuiltFlags.
        /// SetupNode returns early for them, so a later call in the same pass with different merge
        /// specifics leaves the node unchanged.
        /// </summary>
        private HashSet<MaterialId> _alreadyBuiltGraphIds = new HashSet<MaterialId>();

        /// <summary>
        /// Makes sure a node exists for the base specific material and is set up. The base
        /// material's own overrides are applied first, then those of each merge specific.
        /// </summary>
        public void EnsureSpecific(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            Global global,
            CollectionAssociated<SpecificMaterial> baseSpecific,
            IEnumerable<CollectionAssociated<SpecificMaterial>> mergeSpecifics,
            PartSubCategory partSubCategory)
        {
            var accessedCacheList = GetAccessedCacheList(accessedCacheLists);

            // The key pairs the transferable id with the material id, so the same material id
            // arriving from two transferables gets two separate nodes.
            var specificId = new AssociatedId<string>(baseSpecific.TransferableId, baseSpecific.Data.Id);

            SpecificCacheItem specificCacheItem;

            // On a miss, the cache item and an empty graph node are created together; the node's
            // values are only filled by SetupNode below.
            if (!cache.TryGetSpecificItem(accessedCacheList, specificId, out specificCacheItem))
            {
                var graphId = GenerateGraphId();
                // The asset is taken from the specific material itself rather than loaded from
                // storage.
                var asset = baseSpecific.Data.Asset;

                specificCacheItem = new SpecificCacheItem(specificId, asset, graphId);

                cache.AddSpecificItem(accessedCacheList, specificCacheItem);

                // Creates the material and its object set under the new id; without this,
                // SetupNode's lookup of the graph id would find nothing.
                CreateNodeWithId(graph, graphId);
            }

            // Runs on cache hits as well, so a node reused from an earlier pass is refreshed once
            // ClearAlreadyBuiltFlags has reset its built flag.
            SetupNode(graph, restorationInfo, graphBuilders, accessedCacheLists, global, specificCacheItem.GraphId, specificCacheItem.Asset, baseSpecific, mergeSpecifics, partSubCategory);
        }

        /// <summary>
        /// Makes sure a node exists for an asset material that has no base specific. Only the merge
        /// specifics can override its parameters.
        /// </summary>
        public void EnsureDefault(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            Global global,
            string assetId,
            IEnumerable<CollectionAssociated<SpecificMaterial>> mergeSpecifics,
            PartSubCategory partSubCategory)
        {
            var accessedCacheList = GetAccessedCacheList(accessedCacheLists);

            DefaultCacheItem defaultCacheItem;

            // Setup runs on cache hits too, as for specific items; the built-id set is what
            // prevents a second build in the same pass.
            if (!cache.TryGetDefaultItem(accessedCacheList, assetId, out defaultCacheItem))
            {
                var graphId = GenerateGraphId();
                // Storage is read only on a cache miss; later calls with the same asset id reuse
                // the cached asset.
                var asset = LoadAssetWithId(restorationInfo, assetId);

                defaultCacheItem = new DefaultCacheItem(assetId, asset, graphId);

                cache.AddDefaultItem(accessedCacheList, defaultCacheItem);

                CreateNodeWithId(graph, graphId);
            }

            // A null base specific makes the override gathering start directly with the merge
            // specifics.
            SetupNode(graph, restorationInfo, graphBuilders, accessedCacheLists, global, defaultCacheItem.GraphId, defaultCacheItem.Asset, null, mergeSpecifics, partSubCategory);
        }

        /// <summary>
        /// Ensures the specific node, then rebuilds the same key to read back its graph id. The
        /// lookup relies on EnsureSpecific having added the item just before.
        /// </summary>
        public MaterialId EnsureAndGetSpecificGraphId(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            Global global,
            CollectionAssociated<SpecificMaterial> associatedBaseMaterial,
            IEnumerable<CollectionAssociated<SpecificMaterial>> associatedMergeMaterials,
            PartSubCategory partSubCategory)
        {
            EnsureSpecific(graph, restorationInfo, graphBuilders, accessedCacheLists, global, associatedBaseMaterial, associatedMergeMaterials, partSubCategory);

            var accessedCacheList = GetAccessedCacheList(accessedCacheLists);

            var specificId = new AssociatedId<string>(associatedBaseMaterial.TransferableId, associatedBaseMaterial.Data.Id);

            // Cannot miss here, because EnsureSpecific adds the key when it is absent.
            var cacheItem = cache.GetSpecificItem(accessedCacheList, specificId);

            return cacheItem.GraphId;
        }

        /// <summary>
        /// Ensures the default node for the asset id and returns its graph id from the cache entry
        /// that EnsureDefault guarantees.
        /// </summary>
        public MaterialId EnsureAndGetDefaultGraphId(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            Global global,
            SpecificCollection specificCollection,
            string assetId,
            IEnumerable<CollectionAssociated<SpecificMaterial>> associatedMergeMaterials,
            PartSubCategory partSubCategory)
        {
            EnsureDefault(graph, restorationInfo, graphBuilders, accessedCacheLists, global, assetId, associatedMergeMaterials, partSubCategory);

            var accessedCacheList = GetAccessedCacheList(accessedCacheLists);

            var cacheItem = cache.GetDefaultItem(accessedCacheList, assetId);

            return cacheItem.GraphId;
        }

        /// <summary>
        /// Drops every default and specific item whose key was not recorded in the material
        /// accessed list. Each item's material and object set are removed from the graph before its
        /// cache entry is removed.
        /// </summary>
        public void CleanupCache(Graph graph, AccessedCacheListCollection accessedCacheLists)
        {
            var accessedCacheList = GetAccessedCacheList(accessedCacheLists);

            var cleanedUpDefaultKeys = new List<string>();

            // Keys are collected during this loop and removed afterwards, so the key collection is
            // not changed while it is being enumerated.
            foreach (var defaultKey in cache.DefaultItems.Keys)
            {
                if (accessedCacheList.AccessedDefaultKeys.Contains(defaultKey))
                {
                    continue;
                }

                // Must run before RemoveDefaultItem, because it reads the cache item to find the
                // graph id.
                CleanupDefaultItem(graph, defaultKey);

                cleanedUpDefaultKeys.Add(defaultKey);
            }

            foreach (var defaultKey in cleanedUpDefaultKeys)
            {
                cache.RemoveDefaultItem(defaultKey);
            }

            {
                var cleanedUpSpecificKeys = new List<AssociatedId<string>>();

                // Same two-phase removal for specific items.
                foreach (var specificKey in cache.SpecificItems.Keys)
                {
                    if (accessedCacheList.AccessedSpecificKeys.Contains(specificKey))
                    {
                        continue;
                    }

                    CleanupSpecificItem(graph, specificKey);

                    cleanedUpSpecificKeys.Add(specificKey);
                }

                foreach (var specificKey in cleanedUpSpecificKeys)
                {
                    cache.RemoveSpecificItem(specificKey);
                }
            }
        }

        /// <summary>
        /// Reads the item through the call named without recording, not through the accessed list
        /// that the Ensure methods use.
        /// </summary>
        private void CleanupDefaultItem(
            Graph graph,
            string defaultKey)
        {
            var cacheItem = cache.GetDefaultItemWithoutRecording(defaultKey);

            RemoveFromGraph(graph, cacheItem.GraphId);
        }

        /// <summary>
        /// Specific counterpart of CleanupDefaultItem.
        /// </summary>
        private void CleanupSpecificItem(
            Graph graph,
            AssociatedId<string> specificKey)
        {
            var cacheItem = cache.GetSpecificItemWithoutRecording(specificKey);

            RemoveFromGraph(graph, cacheItem.GraphId);
        }

        /// <summary>
        /// Every cache operation in this class uses the material list from the collection.
        /// </summary>
        private AccessedCacheList<string, AssociatedId<string>> GetAccessedCacheList(AccessedCacheListCollection accessedCacheLists)
        {
            return accessedCacheLists.AccessedMaterialCacheList;
        }

        private string GetSpecificId(SpecificMaterial specific)
        {
            return specific.Id;
        }

        private AssetMaterial GetAssetFromSpecific(SpecificMaterial specific)
        {
            return specific.Asset;
        }

        /// <summary>
        /// The object set id is stored on the material, so it must be read before the material is
        /// removed.
        /// </summary>
        private void RemoveFromGraph(
            Graph graph,
            MaterialId graphId)
        {
            var objectSetId = graph.MaterialCollection.Get(graphId).ParameterObjectSetId;

            graph.ObjectSetCollection.Remove(objectSetId);
            graph.MaterialCollection.Remove(graphId);
        }

        /// <summary>
        /// Graph ids are random GUIDs in "N" format (32 hex digits, no hyphens). They are not
        /// derived from the asset, so the cache is the only way to find a node again.
        /// </summary>
        private MaterialId GenerateGraphId()
        {
            var guid = Guid.NewGuid().ToString("N");
            return new MaterialId(guid);
        }

        /// <summary>
        /// Each material gets its own object set, linked through ParameterObjectSetId.
        /// RemoveFromGraph removes both again.
        /// </summary>
        private void CreateNodeWithId(Graph graph, MaterialId graphId)
        {
            // The object set id is a separate GUID, independent of the material id.
            var objectSetId = new ObjectSetId(Guid.NewGuid().ToString("N"));

            var material = new CyveZo.ModelGraph.Material(graphId);
            material.ParameterObjectSetId = objectSetId;

            var objectSet = new ObjectSet(objectSetId);

            graph.MaterialCollection.Add(material);
            graph.ObjectSetCollection.Add(objectSet);
        }

        /// <summary>
        /// Buffers are kept as fields and reused across SetupNode calls instead of being allocated
        /// per call. Each one is cleared before it is filled.
        /// </summary>
        private readonly List<CollectionAssociated<IReadOnlyDictionary<string, ParameterOverride>>> _SetupNode_parameterOverrideList = new List<CollectionAssociated<IReadOnlyDictionary<string, ParameterOverride>>>();
        private readonly List<CollectionAssociated<IReadOnlyDictionary<string, TextureParameterOverride>>> _SetupNode_textureParameterOverrideList = new List<CollectionAssociated<IReadOnlyDictionary<string, TextureParameterOverride>>>();
        private readonly Dictionary<string, CollectionAssociated<ParameterOverride>> _SetupNode_colorParameterOverrides = new Dictionary<string, CollectionAssociated<ParameterOverride>>();
        private readonly Dictionary<string, CollectionAssociated<ParameterOverride>> _SetupNode_floatParameterOverrides = new Dictionary<string, CollectionAssociated<ParameterOverride>>();
        private readonly Dictionary<string, CollectionAssociated<ParameterOverride>> _SetupNode_matrixParameterOverrides = new Dictionary<string, CollectionAssociated<ParameterOverride>>();
        private readonly Dictionary<string, CollectionAssociated<TextureParameterOverride>> _SetupNode_textureParameterOverrides = new Dictionary<string, CollectionAssociated<TextureParameterOverride>>();
        private readonly Dictionary<string, CollectionAssociated<ParameterOverride>> _SetupNode_vectorParameterOverrides = new Dictionary<string, CollectionAssociated<ParameterOverride>>();

        /// <summary>
        /// Gathers overrides per parameter kind, merges them into one dictionary per kind, and
        /// hands them to SetupNodeAux. The built flag is set only after all of this succeeds.
        /// </summary>
        private void SetupNode(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            Global global,
            MaterialId graphId,
            AssetMaterial asset,
            CollectionAssociated<SpecificMaterial>? baseSpecific,
            IEnumerable<CollectionAssociated<SpecificMaterial>> mergeSpecifics,
            PartSubCategory partSubCategory)
        {
            // Guards against building the same node twice in one pass, for example when several
            // parts share a cached material.
            if (_alreadyBuiltGraphIds.Contains(graphId))
            {
                return;
            }

            var graphMaterial = graph.MaterialCollection.Get(graphId);

            var assetMaterial = asset;

            // Clears results left from the previous node, since the merge methods add to these
            // dictionaries without clearing them.
            _SetupNode_colorParameterOverrides.Clear();
            _SetupNode_floatParameterOverrides.Clear();
            _SetupNode_matrixParameterOverrides.Clear();
            _SetupNode_textureParameterOverrides.Clear();
            _SetupNode_vectorParameterOverrides.Clear();
            _SetupNode_parameterOverrideList.Clear();

            // The base specific is listed first and the merge specifics after it. Later entries
            // win in the merge, so a merge specific overrides the base.
            GetParameterOverrides(baseSpecific, mergeSpecifics, x => x.ColorOverrideParameters, _SetupNode_parameterOverrideList);
            MergeParameterOverrides(assetMaterial.ColorParameters, _SetupNode_parameterOverrideList, _SetupNode_colorParameterOverrides);

            // The shared list is cleared between kinds so that one kind's override dictionaries do
            // not leak into the next merge.
            _SetupNode_parameterOverrideList.Clear();

            GetParameterOverrides(baseSpecific, mergeSpecifics, x => x.FloatOverrideParameters, _SetupNode_parameterOverrideList);
            MergeParameterOverrides(assetMaterial.FloatParameters, _SetupNode_parameterOverrideList, _SetupNode_floatParameterOverrides);

            _SetupNode_parameterOverrideList.Clear();

            GetParameterOverrides(baseSpecific, mergeSpecifics, x => x.MatrixOverrideParameters, _SetupNode_parameterOverrideList);
            MergeParameterOverrides(assetMaterial.MatrixParameters, _SetupNode_parameterOverrideList, _SetupNode_matrixParameterOverrides);

            // Textures use their own list type because their override type differs.
            _SetupNode_textureParameterOverrideList.Clear();

            GetTextureParameterOverrides(baseSpecific, mergeSpecifics, x => x.TextureOverrideParameters, _SetupNode_textureParameterOverrideList);
            MergeTextureParameterOverrides(assetMaterial.TextureParameters, _SetupNode_textureParameterOverrideList, _SetupNode_textureParameterOverrides);

            _SetupNode_parameterOverrideList.Clear();

            GetParameterOverrides(baseSpecific, mergeSpecifics, x => x.VectorOverrideParameters, _SetupNode_parameterOverrideList);
            MergeParameterOverrides(assetMaterial.VectorParameters, _SetupNode_parameterOverrideList, _SetupNode_vectorParameterOverrides);

            SetupNodeAux(
                graph,
                restorationInfo,
                graphBuilders,
                accessedCacheLists,
                global,
                graphMaterial,
                assetMaterial,
                _SetupNode_colorParameterOverrides,
                _SetupNode_floatParameterOverrides,
                _SetupNode_matrixParameterOverrides,
                _SetupNode_textureParameterOverrides,
                _SetupNode_vectorParameterOverrides,
                partSubCategory);

            // Added only after SetupNodeAux returns; if it throws, the id stays unmarked and the
            // next call retries the whole setup.
            _alreadyBuiltGraphIds.Add(graphId);
        }

        /// <summary>
        /// Produces one entry per specific material, base first and then the merge specifics in
        /// enumeration order. Each entry keeps its transferable id and collection, so override
        /// value ids are later resolved against the collection that defined them.
        /// </summary>
        private void GetParameterOverrides(
            CollectionAssociated<SpecificMaterial>? baseSpecific,
            IEnumerable<CollectionAssociated<SpecificMaterial>> mergeSpecifics,
            Func<SpecificMaterial, IReadOnlyDictionary<string, ParameterOverride>> parameterOverrideGetter,
            List<CollectionAssociated<IReadOnlyDictionary<string, ParameterOverride>>> result)
        {
            // A missing base contributes nothing, which is the default-material case.
            if (baseSpecific.HasValue)
            {
                result.Add(
                    new CollectionAssociated<IReadOnlyDictionary<string, ParameterOverride>>(
                        baseSpecific.Value.TransferableId,
                        baseSpecific.Value.Collection,
                        parameterOverrideGetter(baseSpecific.Value.Data)));
            }

            foreach (var mergeSpecific in mergeSpecifics)
            {
                result.Add(
                    new CollectionAssociated<IReadOnlyDictionary<string, ParameterOverride>>(
                        mergeSpecific.TransferableId,
                        mergeSpecific.Collection, 
                        parameterOverrideGetter(mergeSpecific.Data)));
            }
        }

        /// <summary>
        /// Same gathering as GetParameterOverrides, for texture override dictionaries.
        /// </summary>
        private void GetTextureParameterOverrides(
            CollectionAssociated<SpecificMaterial>? baseSpecific,
            IEnumerable<CollectionAssociated<SpecificMaterial>> mergeSpecifics,
            Func<SpecificMaterial, IReadOnlyDictionary<string, TextureParameterOverride>> parameterOverrideGetter,
            List<CollectionAssociated<IReadOnlyDictionary<string, TextureParameterOverride>>> result)
        {
            if (baseSpecific.HasValue)
            {
                result.Add(
                    new CollectionAssociated<IReadOnlyDictionary<string, TextureParameterOverride>>(
                        baseSpecific.Value.TransferableId,
                        baseSpecific.Value.Collection,
                        parameterOverrideGetter(baseSpecific.Value.Data)));
            }

            foreach (var mergeSpecific in mergeSpecifics)
            {
                result.Add(
                    new CollectionAssociated<IReadOnlyDictionary<string, TextureParameterOverride>>(
                        mergeSpecific.TransferableId,
                        mergeSpecific.Collection, 
                        parameterOverrideGetter(mergeSpecific.Data)));
            }
        }

        /// <summary>
        /// Walks the asset's parameter names for each override source in order. Only names the
        /// asset declares are considered, and the asset values themselves are ignored. When several
        /// sources override the same name, the last one is kept and a warning is logged; for
        /// example, if the base and one merge specific both override "Color", the merge specific's
        /// entry is kept.
        /// </summary>
        private void MergeParameterOverrides<T>(
            IEnumerable<KeyValuePair<string, T>> keyValuePairs,
            IEnumerable<CollectionAssociated<IReadOnlyDictionary<string, ParameterOverride>>> associatedOverrideLists,
            Dictionary<string, CollectionAssociated<ParameterOverride>> result)
        {
            foreach (var associatedOverrideList in associatedOverrideLists)
            {
                var collection = associatedOverrideList.Collection;
                var overrideList = associatedOverrideList.Data;

                foreach (var keyValuePair in keyValuePairs)
                {
                    var key = keyValuePair.Key;

                    ParameterOverride targetOverride;

                    // Names that are absent or marked UseDefault are skipped, so they never erase
                    // an earlier source's real override.
                    if (!overrideList.TryGetValue(key, out targetOverride) ||
                        targetOverride.Status == NonRemovableOverrideStatus.UseDefault)
                    {
                        continue;
                    }

                    if (result.ContainsKey(key))
                    {
                        Debug.LogWarningFormat("Merge collision for key: {0}", key);
                    }

                    // Stores the source's transferable id and collection next to the override, for
                    // resolving value ids later.
                    result[key] = new CollectionAssociated<ParameterOverride>(
                        associatedOverrideList.TransferableId,
                        collection,
                        targetOverride);
                }
            }
        }

        /// <summary>
        /// Texture version of MergeParameterOverrides, with the same last-source-wins and
        /// UseDefault-skipping rules.
        /// </summary>
        private void MergeTextureParameterOverrides<T>(
            IEnumerable<KeyValuePair<string, T>> keyValuePairs,
            IEnumerable<CollectionAssociated<IReadOnlyDictionary<string, TextureParameterOverride>>> associatedOverrideLists,
            Dictionary<string, CollectionAssociated<TextureParameterOverride>> result)
        {
            foreach (var associatedOverrideList in associatedOverrideLists)
            {
                var collection = associatedOverrideList.Collection;
                var overrideList = associatedOverrideList.Data;

                foreach (var keyValuePair in keyValuePairs)
                {
                    var key = keyValuePair.Key;

                    TextureParameterOverride targetOverride;

                    if (!overrideList.TryGetValue(key, out targetOverride) ||
                        targetOverride.Status == TextureParameterOverrideStatus.UseDefault)
                    {
                        continue;
                    }

                    if (result.ContainsKey(key))
                    {
                        Debug.LogWarningFormat("Merge collision for key: {0}", key);
                    }

                    result[key] = new CollectionAssociated<TextureParameterOverride>(
                        associatedOverrideList.TransferableId,
                        collection,
                        targetOverride);
                }
            }
        }

        /// <summary>
        /// Reused buffer for building the adjusted shader keyword list.
        /// </summary>
        private readonly List<string> _SetupNodeAux_shaderKeywordsBuilder = new List<string>();

        /// <summary>
        /// Copies the asset's metadata onto the graph material and picks a shading parameter set.
        /// It then adjusts the outline keywords and writes every color, float, matrix, texture and
        /// vector parameter into the node's object set, starting from asset defaults and applying
        /// overrides. Rim-light values are written last.
        /// </summary>
        private void SetupNodeAux(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            Global global,
            CyveZo.ModelGraph.Material graphMaterial,
            AssetMaterial assetMaterial,
            IReadOnlyDictionary<string, CollectionAssociated<ParameterOverride>> colorOverrideParameters,
            IReadOnlyDictionary<string, CollectionAssociated<ParameterOverride>> floatOverrideParameters,
            IReadOnlyDictionary<string, CollectionAssociated<ParameterOverride>> matrixOverrideParameters,
            IReadOnlyDictionary<string, CollectionAssociated<TextureParameterOverride>> textureOverrideParameters,
            IReadOnlyDictionary<string, CollectionAssociated<ParameterOverride>> vectorOverrideParameters,
            PartSubCategory partSubCategory)
        {
            var materialName = assetMaterial.ObjectName;

            graphMaterial.Name = materialName;
            graphMaterial.ShaderId = new ShaderId(assetMaterial.ShaderId);
            graphMaterial.RenderQueue = assetMaterial.RenderQueue;
            // Provisional value; replaced below in both branches.
            graphMaterial.ShaderKeywords = assetMaterial.ShaderKeywords;
            graphMaterial.SourceAsset = assetMaterial;
            // Cleared because a node can be set up again in a later pass; the texture loop re-adds
            // the current paths.
            graphMaterial.SourceTexturePaths.Clear();

            ShadingParameterSet shadingParameterSet = null;

            // A name containing "_HairBack_" selects the hair set whatever the sub-category. A
            // null name counts as no match.
            if (materialName?.Contains("_HairBack_") ?? false)
            {
                shadingParameterSet = global.ShadingParameters.HairParameterSet;
            }
            else
            {
                // Categories without a case leave the set null, which skips every shading-based
                // adjustment below.
                switch (partSubCategory.GetMaterialCategory())
                {
                    case PartMaterialCategory.Body:
                        shadingParameterSet = global.ShadingParameters.BodyParameterSet;
                        break;
                    case PartMaterialCategory.Face:
                        shadingParameterSet = global.ShadingParameters.FaceParameterSet;
                        break;
                    case PartMaterialCategory.Hair:
                        shadingParameterSet = global.ShadingParameters.HairParameterSet;
                        break;
                    case PartMaterialCategory.Accessory:
                        // Cloned so that the outline width change below does not alter the shared
                        // body set.
                        shadingParameterSet = global.ShadingParameters.BodyParameterSet.CloneSpecificDeep();

                        // アクセサリの輪郭線設定は統一する
                        shadingParameterSet.OutlineWidth = global.ShadingParameters.AccessoryParameterSet.OutlineWidth;
                        break;
                }
            }

            if (shadingParameterSet != null)
            {
                _SetupNodeAux_shaderKeywordsBuilder.Clear();
                _SetupNodeAux_shaderKeywordsBuilder.AddRange(assetMaterial.ShaderKeywords);

                // A positive outline width forces the world-width keyword, removes the
                // screen-width one, and adds the fixed-color keyword only when no outline color
                // keyword is already present. For example, the asset keywords
                // [MTOON_OUTLINE_WIDTH_SCREEN] become [MTOON_OUTLINE_WIDTH_WORLD,
                // MTOON_OUTLINE_COLOR_FIXED].
                if (shadingParameterSet.OutlineWidth > Mathf.Epsilon)
                {
                    _SetupNodeAux_shaderKeywordsBuilder.Remove("MTOON_OUTLINE_WIDTH_SCREEN");

                    if (!_SetupNodeAux_shaderKeywordsBuilder.Contains("MTOON_OUTLINE_WIDTH_WORLD"))
                    {
                        _SetupNodeAux_shaderKeywordsBuilder.Add("MTOON_OUTLINE_WIDTH_WORLD");
                    }

                    if (!_SetupNodeAux_shaderKeywordsBuilder.Contains("MTOON_OUTLINE_COLOR_MIXED")
                        && !_SetupNodeAux_shaderKeywordsBuilder.Contains("MTOON_OUTLINE_COLOR_FIXED"))
                    {
                        _SetupNodeAux_shaderKeywordsBuilder.Add("MTOON_OUTLINE_COLOR_FIXED");
                    }
                }
                else
                {
                    // A width at or below Mathf.Epsilon removes all four outline keywords.
                    _SetupNodeAux_shaderKeywordsBuilder.Remove("MTOON_OUTLINE_WIDTH_WORLD");
                    _SetupNodeAux_shaderKeywordsBuilder.Remove("MTOON_OUTLINE_WIDTH_SCREEN");
                    _SetupNodeAux_shaderKeywordsBuilder.Remove("MTOON_OUTLINE_COLOR_FIXED");
                    _SetupNodeAux_shaderKeywordsBuilder.Remove("MTOON_OUTLINE_COLOR_MIXED");
                }

                // ToArray copies the buffer, so reusing the buffer for the next material does not
                // change this array.
                graphMaterial.ShaderKeywords = _SetupNodeAux_shaderKeywordsBuilder.ToArray();
            }
            else
            {
                // Freeの場合はそのまま
                graphMaterial.ShaderKeywords = assetMaterial.ShaderKeywords;
            }

            // The object set created with the node in CreateNodeWithId.
            var objectSet = graph.ObjectSetCollection.Get(graphMaterial.ParameterObjectSetId);

            // Each color starts from the asset default. A merged override changes it only when its
            // status is Override.
            foreach (var kv in assetMaterial.ColorParameters)
            {
                var parameterName = kv.Key;

                var value = kv.Value.DefaultValue;

                CollectionAssociated<ParameterOverride> targetOverride;

                if (colorOverrideParameters.TryGetValue(parameterName, out targetOverride))
                {
                    var collection = targetOverride.Collection;
                    var overrideParameter = targetOverride.Data;

                    if (overrideParameter.Status == NonRemovableOverrideStatus.Override)
                    {
                        // When the override carries a disable flag that is set, "Color" and
                        // "ShadeColor" become white and "EmissionColor" black. Any other color
                        // name falls back to the override value as if the flag were not set.
                        if (overrideParameter.OverrideWithDisableFlag.DisableValueId != null &&
                            collection.Common.Bools[overrideParameter.OverrideWithDisableFlag.DisableValueId].Value)
                        {
                            switch (parameterName)
                            {
                                case "Color":
                                    value = Color.white;
                                    break;

                                case "ShadeColor":
                                    value = Color.white;
                                    break;

                                case "EmissionColor":
                                    value = Color.black;
                                    break;

                                default:
                                    value = collection.Common.Colors[overrideParameter.OverrideWithDisableFlag.OverrideValueId].Value;
                                    break;
                            }
                        }
                        else
                        {
                            // Value ids are resolved in the common store of the collection the
                            // override came from.
                            value = collection.Common.Colors[overrideParameter.OverrideWithDisableFlag.OverrideValueId].Value;
                        }
                    }
                }

                // Keys are interned by name, so the same parameter name yields the same key across
                // materials.
                objectSet.Set(ObjectSetColorKey.GetInterned(parameterName), value);
            }

            // Floats follow the same default-then-override rule, but without the disable flag.
            foreach (var kv in assetMaterial.FloatParameters)
            {
                var parameterName = kv.Key;

                var value = kv.Value.DefaultValue;

                CollectionAssociated<ParameterOverride> targetOverride;

                if (floatOverrideParameters.TryGetValue(parameterName, out targetOverride))
                {
                    var collection = targetOverride.Collection;
                    var overrideParameter = targetOverride.Data;

                    if (overrideParameter.Status == NonRemovableOverrideStatus.Override)
                    {
                        value = collection.Common.Floats[overrideParameter.OverrideWithDisableFlag.OverrideValueId].Value;
                    }
                }

                // The shading set is applied after overrides, so for these names it takes
                // precedence over any override.
                if (shadingParameterSet != null)
                {
                    switch (parameterName)
                    {
                        case "ShadeShift":
                            value = shadingParameterSet.ShadingShift;
                            break;

                        case "ShadeToony":
                            value = shadingParameterSet.ShadingToony;
                            break;

                        // The material's own width only decides on or off: 0.5 with a set width of
                        // 0.2 becomes 0.2, and 0 stays 0.
                        case "OutlineWidth":
                            value = (value > Mathf.Epsilon) ?
                                shadingParameterSet.OutlineWidth : 0f;
                            break;

                        case "OutlineWidthMode":
                            // Becomes 1 only if the material's mode is non-zero and the set's
                            // width is positive; otherwise 0, matching the keyword removal above.
                            value = (value != 0 && shadingParameterSet.OutlineWidth > Mathf.Epsilon) ? 1f : 0f;
                            break;
                    }
                }

                objectSet.Set(ObjectSetFloatKey.GetInterned(parameterName), value);
            }

            // Matrices follow the plain default-then-override rule.
            foreach (var kv in assetMaterial.MatrixParameters)
            {
                var parameterName = kv.Key;

                var value = kv.Value.DefaultValue;

                CollectionAssociated<ParameterOverride> targetOverride;

                if (matrixOverrideParameters.TryGetValue(parameterName, out targetOverride))
                {
                    var collection = targetOverride.Collection;
                    var overrideParameter = targetOverride.Data;

                    if (overrideParameter.Status == NonRemovableOverrideStatus.Override)
                    {
                        value = collection.Common.Matrices[overrideParameter.OverrideWithDisableFlag.OverrideValueId].Value;
                    }
                }

                objectSet.Set(ObjectSetMatrixKey.GetInterned(parameterName), value);
            }

            // Each texture parameter resolves to a texture graph id, or null when there is no
            // texture.
            foreach (var kv in assetMaterial.TextureParameters)
            {
                var parameterName = kv.Key;
                var defaultAssetTextureParameter = kv.Value;

                TextureId textureGraphId = null;

                CollectionAssociated<TextureParameterOverride> targetOverride;

                if (textureOverrideParameters.TryGetValue(parameterName, out targetOverride))
                {
                    var collection = targetOverride.Collection;
                    var textureParameterOverride = targetOverride.Data;

                    switch (textureParameterOverride.Status)
                    {
                        // UseDefault falls back to the asset's own reference, the same as having
                        // no override at all.
                        case TextureParameterOverrideStatus.UseDefault:
                            switch (defaultAssetTextureParameter.Type)
                            {
                                case MaterialTextureParameterReferenceType.None:
                                    break;

                                case MaterialTextureParameterReferenceType.Asset:
                                    // Asset textures go through the texture builder's ensure call,
                                    // which can create the texture node.
                                    textureGraphId = graphBuilders.GraphTextureBuilder.EnsureAndGetDefaultGraphId(graph, restorationInfo, graphBuilders, accessedCacheLists, defaultAssetTextureParameter.DefaultTextureAssetId);
                                    break;

                                case MaterialTextureParameterReferenceType.GlobalResource:
                                    IEnumerable<TexturePath> paths;

                                    // Global textures are looked up as specific texture items
                                    // under the transferable id "Base". Their source paths are
                                    // collected on the material.
                                    textureGraphId = graphBuilders.GraphTextureBuilder.GetSpecificGraphId(accessedCacheLists, new AssociatedId<string>("Base", global.Textures[defaultAssetTextureParameter.DefaultGlobalResourceId].Id), out paths);
                                    graphMaterial.SourceTexturePaths.AddRange(paths);
                                    break;

                                default:
                                    // Reference types other than the three handled throw instead
                                    // of leaving the texture unset.
                                    throw new InvalidOperationException();
                            }
                            break;

                        case TextureParameterOverrideStatus.SpecificOverride:
                            {
                                IEnumerable<TexturePath> paths;

                                // Uses the transferable id of the collection that supplied the
                                // override, so the texture is looked up in that same
                                // transferable's items.
                                textureGraphId = graphBuilders.GraphTextureBuilder.GetSpecificGraphId(accessedCacheLists, new AssociatedId<string>(targetOverride.TransferableId, textureParameterOverride.SpecificOverrideId), out paths);
                                graphMaterial.SourceTexturePaths.AddRange(paths);
                            }
                            break;

                        case TextureParameterOverrideStatus.GlobalResourceOverride:
                            {
                                IEnumerable<TexturePath> paths;

                                textureGraphId = graphBuilders.GraphTextureBuilder.GetSpecificGraphId(accessedCacheLists, new AssociatedId<string>("Base", global.Textures[textureParameterOverride.GlobalResourceOverrideId].Id), out paths);
                                graphMaterial.SourceTexturePaths.AddRange(paths);
                            }
                            break;

                        default:
                            throw new InvalidOperationException();
                    }
                }
                else
                {
                    // No override: the asset's default reference decides, with the same three
                    // cases as UseDefault above.
                    switch (defaultAssetTextureParameter.Type)
                    {
                        case MaterialTextureParameterReferenceType.None:
                            break;

                        case MaterialTextureParameterReferenceType.Asset:
                            textureGraphId = graphBuilders.GraphTextureBuilder.EnsureAndGetDefaultGraphId(graph, restorationInfo, graphBuilders, accessedCacheLists, defaultAssetTextureParameter.DefaultTextureAssetId);
                            break;

                        case MaterialTextureParameterReferenceType.GlobalResource:
                            IEnumerable<TexturePath> paths;

                            textureGraphId = graphBuilders.GraphTextureBuilder.GetSpecificGraphId(accessedCacheLists, new AssociatedId<string>("Base", global.Textures[defaultAssetTextureParameter.DefaultGlobalResourceId].Id), out paths);
                            graphMaterial.SourceTexturePaths.AddRange(paths);
                            break;

                        default:
                            throw new InvalidOperationException();
                    }
                }

                // Stores null when the reference type is None.
                objectSet.Set(ObjectSetTextureKey.GetInterned(parameterName), textureGraphId);
            }

            // Vectors follow the plain default-then-override rule.
            foreach (var kv in assetMaterial.VectorParameters)
            {
                var parameterName = kv.Key;

                var value = kv.Value.DefaultValue;

                CollectionAssociated<ParameterOverride> targetOverride;

                if (vectorOverrideParameters.TryGetValue(parameterName, out targetOverride))
                {
                    var collection = targetOverride.Collection;
                    var overrideParameter = targetOverride.Data;

                    if (overrideParameter.Status == NonRemovableOverrideStatus.Override)
                    {
                        value = collection.Common.Vectors[overrideParameter.OverrideWithDisableFlag.OverrideValueId].Value;
                    }
                }

                objectSet.Set(ObjectSetVectorKey.GetInterned(parameterName), value);
            }

            {
                // Materials whose name contains any of the listed patterns get no rim light. A
                // null name matches nothing.
                bool disableRimLight = s_rimLightDisablePatterns.Any(
                    pattern => materialName?.Contains(pattern) ?? false);

                if (shadingParameterSet != null)
                {
                    // Strength is a percentage: 50 gives a gray of 0.5, i.e. color (0.5, 0.5,
                    // 0.5), and a disabled rim gives black.
                    float rimGray = disableRimLight ? 0f : shadingParameterSet.RimLightingStrength / 100f;

                    var rimColor = new Color(rimGray, rimGray, rimGray);

                    // Written after the color loop, so it replaces any RimColor the asset
                    // declared.
                    objectSet.Set(ObjectSetColorKey.GetInterned("RimColor"), rimColor);

                    float shadingCompression = shadingParameterSet.RimLightingCompression / 100f;

                    // Compression 0 gives about 4 and 50 gives about 8. At 100 the 1e-6 keeps the
                    // divisor from reaching zero: 4 / 1e-6 = 4,000,000, which is capped at 100.
                    float rimFresnelPower = Mathf.Min(4f / (1f - shadingCompression + 1e-6f), 100.0f);
                    float rimLift = 0.1f;

                    // Written after the float loop, so these replace any asset or override values
                    // for the same names.
                    objectSet.Set(ObjectSetFloatKey.GetInterned("RimFresnelPower"), rimFresnelPower);
                    objectSet.Set(ObjectSetFloatKey.GetInterned("RimLift"), rimLift);
                }
            }
        }

        /// <summary>
        /// Resets only the built flags; cache entries and graph nodes stay. Until this is called,
        /// the Ensure methods do not rewrite a node that was already built.
        /// </summary>
        public void ClearAlreadyBuiltFlags()
        {
            _alreadyBuiltGraphIds.Clear();
        }

        /// <summary>
        /// Name fragments checked by substring in SetupNodeAux to turn rim lighting off.
        /// </summary>
        private static readonly string[] s_rimLightDisablePatterns = new[]
        {
            "_FaceBrow_",
            "_FaceEyelash_",
            "_FaceEyeline_",
            "_EyeWhite_",
            "_EyeIris_",
            "_EyeHighlight_",
            "_FaceMouth_",
        };

        /// <summary>
        /// Loads the asset material from restoration storage, with the second type argument naming
        /// its stored protobuf form.
        /// </summary>
        private AssetMaterial LoadAssetWithId(RestorationInfo restorationInfo, string assetId)
        {
            return restorationInfo.AssetStorage.GetAsset<AssetMaterial, CyveZo.Protobuf.Material>(assetId);
        }
    }
}
