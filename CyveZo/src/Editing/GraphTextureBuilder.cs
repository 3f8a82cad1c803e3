/*
 * Turns a model's texture definitions into texture nodes in a graph, and caches them so later
 * builds change the graph as little as possible. BuildSpecificTexturesForModel walks the model's
 * mergeable textures, then its non-mergeable ones, and hands each texture and any textures merged
 * into it to BuildSpecificTexture. That method gathers the enabled modifiers into one sorted
 * chain. It then either pushes new parameters into the cached plugin chain in place
 * (UpdateTexturePlugins) or removes the chain and creates it again (RebuildTexturePlugins). Every
 * build method is an IEnumerator that re-yields the steps of nested builders and yields null
 * between units of work, so the caller decides how the work is spread out. All state lives in
 * textureCache; CleanupCache removes graph nodes for entries whose keys are absent from the
 * accessed cache list that the build's lookups were given.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.ModelGraph;
using CyveZo.Plugin;
using CyveZo.Restorable;
using Texture = CyveZo.Common.SpecificTypes.Texture;
using Color = UnityEngine.Color;

namespace CyveZo.Editing
{
    /// <summary>
    /// All cached graph ids live in this instance's textureCache. The same builder must be reused
    /// across builds for the update path and CleanupCache to have earlier results to compare
    /// against.
    /// </summary>
    public sealed class GraphTextureBuilder
    {
        /// <summary>
        /// Used only when creating the ConcreteTexture for a default texture. Specific textures get
        /// their images through GraphImageBuilder and never see this value.
        /// </summary>
        readonly int quality;
        /// <summary>
        /// Two-sided cache. Default items are keyed by an asset id string, and each holds one
        /// concrete texture id. Specific items are keyed by transferable id plus texture id, and
        /// each holds the modifier ids, plugin instance ids, procedural texture ids, final GraphId
        /// and source texture paths from its last build.
        /// </summary>
        NodeCache<string, AssociatedId<string>, DefaultTextureCacheItem, SpecificTextureCacheItem> textureCache =
            new NodeCache<string, AssociatedId<string>, DefaultTextureCacheItem, SpecificTextureCacheItem>();

        public GraphTextureBuilder(int quality)
        {
            this.quality = quality;
        }

        /// <summary>
        /// Entry point for one model. Mergeable textures are built before non-mergeable ones, and
        /// every step of both passes is re-yielded, so a caller drives the whole sequence by
        /// stepping this one enumerator.
        /// </summary>
        public IEnumerator BuildSpecificTexturesForModel(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            bool synchronous,
            Common.SpecificTypes.Model model)
        {
            // Mergable
            var enumerator = BuildMergableSpecificTextures(
                graph, restorationInfo, graphBuilders, accessedCacheLists, synchronous, model);
            // Draining the nested enumerator here and re-yielding each Current keeps the nested
            // work inside this enumerator's steps, instead of running it all at once when it is
            // created.
            while(enumerator.MoveNext()) { yield return enumerator.Current; }

            // Non-mergable
            enumerator = BuildNonMergableSpecificTextures(
                graph, restorationInfo, graphBuilders, accessedCacheLists, synchronous, model);
            while(enumerator.MoveNext()) { yield return enumerator.Current; }
        }

        /// <summary>
        /// Builds one specific texture for each base-collection common texture that has a merge
        /// key, folding in every visible transferable's common texture with the same key.
        /// Transferable common textures that carry a merge key are built only through this pass. So
        /// such a texture whose key matches no base texture gets no specific texture of its own,
        /// because the non-mergeable pass skips keyed common textures.
        /// </summary>
        IEnumerator BuildMergableSpecificTextures(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            bool synchronous,
            Common.SpecificTypes.Model model)
        {
            foreach(var baseTexture in model.BaseCollection.Common.Textures.Values)
            {
                var mergeKey = baseTexture.MergeKey;
                // Textures without a merge key are left to the non-mergeable pass.
                if(mergeKey == null)
                {
                    continue;
                }
                // The base texture is tagged with the literal id "Base", which also becomes the
                // transferable half of its cache key.
                var baseAssociated = new CollectionAssociated<Texture>("Base", model.BaseCollection, baseTexture);

                var mergeAssociatedTextures = new List<CollectionAssociated<Texture>>();
                // Every visible transferable is searched, in VisibleTransferables order. For
                // example, base key K with transferables A and B that each have a K texture gives
                // the merge list [A's texture, B's texture], and both merge into this base
                // texture.
                foreach(var transferable in model.VisibleTransferables)
                {
                    foreach(var texture in transferable.Collection.Common.Textures.Values)
                    {
                        // Plain == on the keys. Because the base key is already known to be
                        // non-null here, a texture whose merge key is null never matches.
                        if(mergeKey == texture.MergeKey)
                        {
                            mergeAssociatedTextures.Add(new CollectionAssociated<Texture>(transferable.Header.Id, transferable.Collection, texture));
                        }
                    }
                }
                // The result is cached under the base texture's key only, so the merged textures
                // do not get cache entries of their own from this pass.
                var enumerator = BuildSpecificTexture(
                    graph, restorationInfo, graphBuilders, accessedCacheLists, synchronous, baseAssociated, mergeAssociatedTextures);
                while(enumerator.MoveNext()) { yield return enumerator.Current; }
                // One extra yield after each finished texture, so consecutive textures always end
                // on separate steps.
                yield return null;
            }
        }

        /// <summary>
        /// Builds the unmerged textures of the base collection first, then those of each visible
        /// transferable in turn.
        /// </summary>
        IEnumerator BuildNonMergableSpecificTextures(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            bool synchronous,
            Common.SpecificTypes.Model model)
        {
            // Base
            var enumerator = BuildNonMergableSpecificTexturesAux(
                graph, restorationInfo, graphBuilders, accessedCacheLists, synchronous, "Base", model.BaseCollection);
            while(enumerator.MoveNext()) { yield return enumerator.Current; }
            foreach(var transferable in model.VisibleTransferables)
            {
                // Each transferable's own Header.Id tags its textures, which keeps their cache
                // keys apart from those of the base collection and of other transferables that
                // reuse a texture id.
                enumerator = BuildNonMergableSpecificTexturesAux(
                    graph, restorationInfo, graphBuilders, accessedCacheLists, synchronous, transferable.Header.Id, transferable.Collection);
                while(enumerator.MoveNext()) { yield return enumerator.Current; }
            }
        }

        /// <summary>
        /// Global textures are always built unmerged. Common textures are built here only when they
        /// have no merge key, because keyed ones belong to the mergeable pass.
        /// </summary>
        IEnumerator BuildNonMergableSpecificTexturesAux(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            bool synchronous,
            string transferableId,
            Common.SpecificTypes.SpecificCollection collection)
        {
            // Global
            foreach(var globalTexture in collection.Global.Textures.Values)
            {
                var associated = new CollectionAssociated<Texture>(transferableId, collection, globalTexture);
                // An empty merge array means the chain uses only this texture's own modifiers and
                // image override.
                var enumerator = BuildSpecificTexture(
                    graph, restorationInfo, graphBuilders,
                    accessedCacheLists, synchronous, associated,
                    new CollectionAssociated<Texture>[] {});
                while(enumerator.MoveNext()) { yield return enumerator.Current; }
                // Yields once more after each global texture, as the mergeable pass does.
                yield return null;
            }

            // Common
            foreach(var commonTexture in collection.Common.Textures.Values)
            {
                // Keyed common textures are skipped here even when no base texture shares the key.
                if(commonTexture.MergeKey != null) { continue; }
                var associated = new CollectionAssociated<Texture>(transferableId, collection, commonTexture);
                var enumerator = BuildSpecificTexture(
                    graph, restorationInfo, graphBuilders,
                    accessedCacheLists, synchronous, associated,
                    new CollectionAssociated<Texture>[] {});
                while(enumerator.MoveNext()) { yield return enumerator.Current; }
                // Yields once more after each common texture, as the other loops do.
                yield return null;
            }
        }

        /// <summary>
        /// Builds or refreshes the cached graph result for one texture plus its merge textures,
        /// keyed by the base texture's transferable id and texture id. It collects the enabled
        /// modifiers of all of them into one sorted chain. It takes the in-place update path when
        /// the chain's modifier ids match the cached ids position by position, and the full rebuild
        /// otherwise. After that path finishes, it stores the new modifier ids and source paths on
        /// the item for the next call to compare against.
        /// </summary>
        public IEnumerator BuildSpecificTexture(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            bool synchronous,
            CollectionAssociated<Texture> baseTexture,
            IEnumerable<CollectionAssociated<Texture>> mergeTextures)
        {
            var assoId = new AssociatedId<string>(baseTexture.TransferableId, baseTexture.Data.Id);
            // On a miss a new item is created and stored. Both the lookup and the add are given
            // the accessed texture list, whose recorded keys CleanupCache later checks.
            if(!textureCache.TryGetSpecificItem(accessedCacheLists.AccessedTextureCacheList, assoId, out var item))
            {
                Common.AssetTypes.Texture textureAsset = null;
                // A texture without SharedElementInfo gets a null asset. Then
                // item.Asset?.ColorSpace is null, so the linear flag in both build paths comes out
                // false.
                if(baseTexture.Data.SharedElementInfo != null)
                {
                    textureAsset = restorationInfo.AssetStorage.GetAsset<Common.AssetTypes.Texture, Protobuf.Texture>(baseTexture.Data.SharedElementInfo.SharedElementId);
                }
                item = new SpecificTextureCacheItem(assoId, textureAsset);
                textureCache.AddSpecificItem(accessedCacheLists.AccessedTextureCacheList, item);
            }
            // Yields once after the cache lookup, whether or not it hit.
            yield return null;

            var sourceTextures = new List<TexturePath>();
            var associatedModifiers = new List<CollectionAssociated<TextureModifier>>();
            // A modifier is kept when it has no disable flag, or when its flag's bool in the
            // collection that owns the texture is false. What is stored is the result of
            // CloneDeep, not the collection's own modifier object.
            foreach(var modifier in baseTexture.Data.Modifiers)
            {
                if(modifier.DisableFlagId == null || !baseTexture.Collection.Common.Bools[modifier.DisableFlagId].Value)
                {
                    associatedModifiers.Add(new CollectionAssociated<TextureModifier>(baseTexture.TransferableId, baseTexture.Collection, modifier.CloneDeep()));
                }
            }
            // Source paths list the base texture first, then each merge texture in the order
            // given.
            sourceTextures.Add(new TexturePath(baseTexture.TransferableId, baseTexture.Data.Id));
            foreach(var mergeTexture in mergeTextures)
            {
                var collection = mergeTexture.Collection;
                // A merge texture's disable flags are looked up in its own transferable's
                // collection, not in the base texture's collection.
                foreach(var modifier in mergeTexture.Data.Modifiers)
                {
                    if(modifier.DisableFlagId == null || !collection.Common.Bools[modifier.DisableFlagId].Value)
                    {
                        associatedModifiers.Add(new CollectionAssociated<TextureModifier>(mergeTexture.TransferableId, collection, modifier.CloneDeep()));
                    }
                }
                // The path is added for every merge texture, even one whose modifiers were all
                // disabled.
                sourceTextures.Add(new TexturePath(mergeTexture.TransferableId, mergeTexture.Data.Id));
            }
            // Chain order comes from TextureModifier.CompareTo, not from which texture a modifier
            // belongs to. Merged modifiers can therefore interleave with the base texture's own:
            // for example, base modifiers b1 and b2 with merge modifier m1 end up as b1, m1, b2 if
            // CompareTo ranks them that way.
            associatedModifiers.Sort((a, b) => a.Data.CompareTo(b.Data));

            // Did modifier set change?
            bool same = true;
            // Only ids are compared, position by position. Cached [a, b] against new [a, b] takes
            // the update path even if a's parameters changed, while [a, c], [b, a] or [a] all
            // force a rebuild. With no cached ids and no enabled modifiers, both counts are zero
            // and the update path runs.
            if(item.ModifierIds.Count == associatedModifiers.Count)
            {
                for(var i = 0; i < item.ModifierIds.Count; i++)
                {
                    var itemId = item.ModifierIds[i];
                    var modifierId = associatedModifiers[i].Data.Id;
                    if(itemId != modifierId)
                    {
                        same = false;
                    }
                }
            }
            else
            {
                same = false;
            }

            IEnumerator enumerator;
            if(same)
            {
                // Keeps the cached plugin instances and procedural texture ids, and only pushes
                // new parameters and inputs into them.
                enumerator = UpdateTexturePlugins(
                    graph,
                    restorationInfo, graphBuilders, accessedCacheLists, synchronous,
                    baseTexture, mergeTextures, associatedModifiers, item);
            }
            else
            {
                // Removes the cached plugin chain from the graph and builds a fresh one with new
                // ids.
                enumerator = RebuildTexturePlugins(
                    graph,
                    restorationInfo, graphBuilders, accessedCacheLists, synchronous,
                    baseTexture, mergeTextures, associatedModifiers, item);
            }
            // The chosen path may yield many times, for example while GraphImageBuilder fetches
            // images, and each step is passed straight to the caller.
            while(enumerator.MoveNext()) { yield return enumerator.Current; }
            // Recorded only after the chosen path finishes, so while it is still running the item
            // holds the previous build's ids.
            item.ModifierIds = associatedModifiers.Select(x => x.Data.Id).ToList();

            // Replaced in full rather than appended, so the paths describe only the latest build's
            // base and merge textures.
            item.SourceTexturePaths.Clear();
            item.SourceTexturePaths.AddRange(sourceTextures);
        }

        // Same modifier set, only parameters changed since last build. Mutate cached plugin
        // instances' parameters and mark them NeedsUpdate, keep ProceduralTextureIds intact.
        IEnumerator UpdateTexturePlugins(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            bool synchronous,
            CollectionAssociated<Texture> baseTexture,
            IEnumerable<CollectionAssociated<Texture>> mergeTextures,
            List<CollectionAssociated<TextureModifier>> associatedModifiers,
            SpecificTextureCacheItem item)
        {
            // False when the item has no asset or the asset's color space is not linear.
            var ifLinear = item.Asset?.ColorSpace == TextureColorSpace.Linear;
            // The image starts as the base texture's override image, taken from the base texture's
            // own collection.
            var textureImage = baseTexture.Collection.Common.Images[baseTexture.Data.ImageIdOverride];
            var imageCollection = baseTexture.Collection;
            var imageTransferableId = baseTexture.TransferableId;
            // Each merge texture with a non-null override replaces the image, its owning
            // collection and its transferable id, so the last such merge texture wins. For merges
            // A (override), B (none), C (override), C's image from C's collection is used.
            foreach(var mergeTexture in mergeTextures)
            {
                var mergeCollection = mergeTexture.Collection;
                var mergeTextureData = mergeTexture.Data;
                if(mergeTextureData.ImageIdOverride != null)
                {
                    textureImage = mergeCollection.Common.Images[mergeTextureData.ImageIdOverride];
                    imageCollection = mergeCollection;
                    imageTransferableId = mergeTexture.TransferableId;
                }
            }

            var imageResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
            // Gets the graph id of the chosen image from GraphImageBuilder, whose steps are
            // re-yielded. Linear is requested only with an empty modifier chain and a linear
            // asset, so any modifier chain is fed the image fetched as non-linear.
            var enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                imageCollection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                imageTransferableId, synchronous, textureImage,
                linear: associatedModifiers.Count == 0 && ifLinear,
                imageResult);
            while(enumerator.MoveNext()) { yield return enumerator.Current; }
            // Starts the chain: the first plugin reads this id, and each later plugin reads the
            // previous plugin's procedural output.
            var textureGraphId = imageResult.textureId;

            if(associatedModifiers.Count == 0)
            {
                // GraphId tracks the final output. With zero modifiers, that's the underlying
                // concrete/decoded image. With modifiers, it tracks the last procedural output.
                item.GraphId = textureGraphId;
                // With no modifiers there are no plugins to touch, and PluginIds and
                // ProceduralTextureIds are left as they are.
                yield break;
            }

            // Index i is used directly in PluginIds and ProceduralTextureIds. This relies on both
            // lists lining up with the modifier ids recorded by the last rebuild, which this path
            // only runs on when the ids still match.
            for(var i = 0; i < associatedModifiers.Count; i++)
            {
                var pluginInstanceId = item.PluginIds[i];
                // The cached instance is fetched by id, and each case casts its
                // PluginImplementation to the implementation type the rebuild created for that
                // modifier type.
                var pluginInstance = graph.PluginInstanceCollection.Get(pluginInstanceId);
                var associatedModifier = associatedModifiers[i];
                var collection = associatedModifier.Collection;
                var modifierType = associatedModifier.Data.Type;
                switch(modifierType)
                {
                    case TextureModifierType.ColorOverlayModifier:
                    {
                        // Each parameter is compared with a tolerance and copied only when it
                        // differs. The base input is reassigned every time, because the upstream
                        // image or procedural id can change when the parameters do not.
                        // MarkNeedsUpdate is called only when a parameter changed.
                        var update = false;
                        var modifier = associatedModifier.Data.ColorOverlayModifier;
                        var color = collection.Common.Colors[modifier.OverlayColorId];
                        var p = (ColorOverlayPluginImplementation)pluginInstance.PluginImplementation;
                        p.OutputTextureName = "ColorOverlay";
                        if(!ColorSame(p.BlendColor, color.Value)) { p.BlendColor = color.Value; update = true; }
                        if(p.CompositionMode != modifier.CompositionMode) { p.CompositionMode = modifier.CompositionMode; update = true; }
                        if(p.Clipping != modifier.Clipping) { p.Clipping = modifier.Clipping; update = true; }
                        if(!RectSame(p.Area, modifier.Area)) { p.Area = modifier.Area; update = true; }
                        pluginInstance.SetInput(ColorOverlayPluginImplementation.BaseTextureInputKey, textureGraphId);
                        if(update) { pluginInstance.MarkNeedsUpdate(); }
                        break;
                    }
                    case TextureModifierType.TextureOverlayModifier:
                    {
                        var update = false;
                        var modifier = associatedModifier.Data.TextureOverlayModifier;
                        var overlayColor = collection.Common.Colors[modifier.OverlayColorId];
                        // The overlay color counts as disabled only when a disable flag id is set
                        // and that flag's bool is true. A missing flag id means enabled.
                        var overlayColorDisable = modifier.OverlayColorDisableFlagId != null && collection.Common.Bools[modifier.OverlayColorDisableFlagId].Value;
                        var overlayImage = collection.Common.Images[modifier.OverlayImageId];
                        var blendTextureResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
                        // The overlay image is always fetched non-linear. This call can yield, so
                        // it completes before the plugin is touched.
                        enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                            collection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                            associatedModifier.TransferableId, synchronous, overlayImage,
                            linear: false,
                            blendTextureResult);
                        while(enumerator.MoveNext()) { yield return enumerator.Current; }
                        var blendTextureGraphId = blendTextureResult.textureId;
                        var p = (TextureOverlayPluginImplementation)pluginInstance.PluginImplementation;
                        p.OutputTextureName = "TextureOverlay";
                        // Six parameters are checked here, and any one of them differing is enough
                        // to mark the plugin for update.
                        if(!ColorSame(p.BlendColor, overlayColor.Value)) { p.BlendColor = overlayColor.Value; update = true; }
                        if(p.BlendColorDisabled != overlayColorDisable) { p.BlendColorDisabled = overlayColorDisable; update = true; }
                        if(p.CompositionMode1 != modifier.CompositionMode1) { p.CompositionMode1 = modifier.CompositionMode1; update = true; }
                        if(p.Clipping1 != modifier.Clipping1) { p.Clipping1 = modifier.Clipping1; update = true; }
                        if(p.CompositionMode2 != modifier.CompositionMode2) { p.CompositionMode2 = modifier.CompositionMode2; update = true; }
                        if(p.Clipping2 != modifier.Clipping2) { p.Clipping2 = modifier.Clipping2; update = true; }
                        if(!RectSame(p.Area, modifier.Area)) { p.Area = modifier.Area; update = true; }
                        pluginInstance.SetInput(TextureOverlayPluginImplementation.BaseTextureInputKey, textureGraphId);
                        // Both inputs are reassigned unconditionally, since either the base chain
                        // or the overlay image's graph id may have moved.
                        pluginInstance.SetInput(TextureOverlayPluginImplementation.BlendTextureInputKey, blendTextureGraphId);
                        if(update) { pluginInstance.MarkNeedsUpdate(); }
                        break;
                    }
                    case TextureModifierType.MatcapWarpModifier:
                    {
                        var update = false;
                        var modifier = associatedModifier.Data.MatcapWarpModifier;
                        var p = (MatcapWarpPluginImplementation)pluginInstance.PluginImplementation;
                        p.OutputTextureName = "MatcapWarp";
                        // A whole new parameter struct is built and compared field by field. It is
                        // assigned to Params only when some field differs, so an unchanged plugin
                        // keeps its old struct.
                        var np = new MatcapWarpPluginImplementation.Parameters(modifier.BaseColor, modifier.Strength, modifier.Compression, modifier.Rotation, modifier.Flip);
                        if(!ColorSame(p.Params.baseColor, np.baseColor)) { update = true; }
                        if(!Mathf.Approximately(p.Params.strength, np.strength)) { update = true; }
                        if(!Mathf.Approximately(p.Params.compression, np.compression)) { update = true; }
                        if(!Mathf.Approximately(p.Params.rotation, np.rotation)) { update = true; }
                        if(p.Params.flip != np.flip) { update = true; }
                        pluginInstance.SetInput(MatcapWarpPluginImplementation.TextureInputKey, textureGraphId);
                        // Params and the update mark change together, while the texture input
                        // above has already been set regardless.
                        if(update) { p.Params = np; pluginInstance.MarkNeedsUpdate(); }
                        break;
                    }
                    case TextureModifierType.AlphaMaskModifier:
                    {
                        var update = false;
                        var modifier = associatedModifier.Data.AlphaMaskModifier;
                        // The alpha mask image comes from the modifier's own collection and
                        // transferable id, not from the texture's image collection.
                        var alphaImage = collection.Common.Images[modifier.AlphaMaskImageId];
                        var alphaResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
                        enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                            collection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                            associatedModifier.TransferableId, synchronous, alphaImage,
                            linear: false,
                            alphaResult);
                        while(enumerator.MoveNext()) { yield return enumerator.Current; }
                        var alphaTextureGraphId = alphaResult.textureId;
                        var p = (AlphaMaskPluginImplementation)pluginInstance.PluginImplementation;
                        p.OutputTextureName = "AlphaMask";
                        // Area is the only parameter this modifier carries, so it alone decides
                        // whether the plugin is marked.
                        if(!RectSame(p.Area, modifier.Area)) { p.Area = modifier.Area; update = true; }
                        pluginInstance.SetInput(AlphaMaskPluginImplementation.BaseTextureInputKey, textureGraphId);
                        pluginInstance.SetInput(AlphaMaskPluginImplementation.AlphaMaskTextureInputKey, alphaTextureGraphId);
                        if(update) { pluginInstance.MarkNeedsUpdate(); }
                        break;
                    }
                    case TextureModifierType.SkinGradationMapModifier:
                    {
                        var update = false;
                        var modifier = associatedModifier.Data.SkinGradationMapModifier;
                        var p = (SkinGradientMapPluginImplementation)pluginInstance.PluginImplementation;
                        p.OutputTextureName = "SkinGradationMap";
                        // Only the Color of each of the three pairs is filled, taken from the
                        // collection's colors. Change detection then rests on Equals over the
                        // whole parameter set.
                        var ps = new SkinGradientMapPluginParameterSet
                        {
                            Shadow = new SkinGradientMapPluginParameterSet.StrengthColorPair { Color = collection.Common.Colors[modifier.Shadow.ColorId].Value },
                            Main = new SkinGradientMapPluginParameterSet.StrengthColorPair { Color = collection.Common.Colors[modifier.Main.ColorId].Value },
                            Highlight = new SkinGradientMapPluginParameterSet.StrengthColorPair { Color = collection.Common.Colors[modifier.Highlight.ColorId].Value },
                        };
                        // When Equals reports a difference, the new set replaces the old one and
                        // the plugin is marked.
                        if(!Equals(p.ParameterSet, ps)) { p.ParameterSet = ps; update = true; }
                        pluginInstance.SetInput(SkinGradientMapPluginImplementation.BaseTextureInputKey, textureGraphId);
                        if(update) { pluginInstance.MarkNeedsUpdate(); }
                        break;
                    }
                    case TextureModifierType.SkinGradationMapOverlayModifier:
                    {
                        var update = false;
                        var modifier = associatedModifier.Data.SkinGradationMapOverlayModifier;
                        // The skin color counts as disabled only when the flag id is set and its
                        // bool is true.
                        var overlaySkinColorDisable = modifier.SkinColorDisableFlagId != null && collection.Common.Bools[modifier.SkinColorDisableFlagId].Value;
                        var overlayImage = collection.Common.Images[modifier.OverlayImageId];
                        var blendTextureResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
                        // The overlay image is fetched non-linear, as for the texture overlay, and
                        // its steps are re-yielded before the plugin is updated.
                        enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                            collection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                            associatedModifier.TransferableId, synchronous, overlayImage,
                            linear: false,
                            blendTextureResult);
                        while(enumerator.MoveNext()) { yield return enumerator.Current; }
                        var blendTextureGraphId = blendTextureResult.textureId;
                        var p = (SkinGradientMapOverlayPluginImplementation)pluginInstance.PluginImplementation;
                        p.OutputTextureName = "SkinGradationMapOverlay";
                        var ps = new SkinGradientMapPluginParameterSet
                        {
                            Shadow = new SkinGradientMapPluginParameterSet.StrengthColorPair { Color = collection.Common.Colors[modifier.Shadow.ColorId].Value },
                            Main = new SkinGradientMapPluginParameterSet.StrengthColorPair { Color = collection.Common.Colors[modifier.Main.ColorId].Value },
                            Highlight = new SkinGradientMapPluginParameterSet.StrengthColorPair { Color = collection.Common.Colors[modifier.Highlight.ColorId].Value },
                        };
                        if(!Equals(p.ParameterSet, ps)) { p.ParameterSet = ps; update = true; }
                        // The disable flag is tracked separately from the parameter set, so
                        // toggling it alone still marks the plugin.
                        if(p.SkinColorDisabled != overlaySkinColorDisable) { p.SkinColorDisabled = overlaySkinColorDisable; update = true; }
                        pluginInstance.SetInput(SkinGradientMapOverlayPluginImplementation.BaseTextureInputKey, textureGraphId);
                        pluginInstance.SetInput(SkinGradientMapOverlayPluginImplementation.BlendTextureInputKey, blendTextureGraphId);
                        if(update) { pluginInstance.MarkNeedsUpdate(); }
                        break;
                    }
                    default:
                        // A modifier type outside these six ends the enumeration with an
                        // exception, and later plugins in the chain are not updated.
                        throw new InvalidOperationException();
                }

                // Next Input
                textureGraphId = item.ProceduralTextureIds[i];
                // One step per modifier.
                yield return null;
            }
        }

        /// <summary>
        /// Per-channel tolerance compare, so float noise does not mark plugins dirty. For example,
        /// 0.5f and 0.50000006f count as the same value.
        /// </summary>
        static bool ColorSame(Color a, Color b)
        { return Mathf.Approximately(a.r, b.r) && Mathf.Approximately(a.g, b.g) && Mathf.Approximately(a.b, b.b) && Mathf.Approximately(a.a, b.a); }
        /// <summary>
        /// The same tolerance applied to x, y, width and height. A rect whose width differs by 0.01
        /// counts as changed.
        /// </summary>
        static bool RectSame(Rect a, Rect b)
        { return Mathf.Approximately(a.x, b.x) && Mathf.Approximately(a.y, b.y) && Mathf.Approximately(a.width, b.width) && Mathf.Approximately(a.height, b.height); }

        /// <summary>
        /// Builds the plugin chain from scratch. It removes every procedural texture and plugin
        /// instance the item listed, resolves the image as the update path does, then creates for
        /// each modifier an initialized plugin instance reading the previous output and a
        /// procedural texture exposing its output. For modifiers [ColorOverlay, AlphaMask] on image
        /// I, the result is P1(I) → T1 and P2(T1, mask) → T2, with PluginIds [P1, P2],
        /// ProceduralTextureIds [T1, T2] and GraphId T2.
        /// </summary>
        IEnumerator RebuildTexturePlugins(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            bool synchronous,
            CollectionAssociated<Texture> baseTexture,
            IEnumerable<CollectionAssociated<Texture>> mergeTextures,
            List<CollectionAssociated<TextureModifier>> associatedModifiers,
            SpecificTextureCacheItem item)
        {
            // Old outputs and plugins are removed from the graph and both lists cleared first, so
            // afterwards the lists hold only ids created in this pass.
            foreach(var ptid in item.ProceduralTextureIds)
            {
                graph.ProceduralTextureCollection.Remove(ptid);
            }
            item.ProceduralTextureIds.Clear();

            foreach(var pluginInstanceId in item.PluginIds)
            {
                graph.PluginInstanceCollection.Remove(pluginInstanceId);
            }
            item.PluginIds.Clear();

            // Same rule as the update path: false without an asset or with a non-linear one.
            var ifLinear= item.Asset?.ColorSpace == TextureColorSpace.Linear;

            var textureImage = baseTexture.Collection.Common.Images[baseTexture.Data.ImageIdOverride];
            var imageCollection = baseTexture.Collection;
            var imageTransferableId = baseTexture.TransferableId;
            // The last merge texture with a non-null override supplies the image, its collection
            // and its transferable id.
            foreach(var mergeTexture in mergeTextures)
            {
                var mergeCollection = mergeTexture.Collection;
                var mergeTextureData = mergeTexture.Data;
                if(mergeTextureData.ImageIdOverride != null)
                {
                    textureImage = mergeCollection.Common.Images[mergeTextureData.ImageIdOverride];
                    imageCollection = mergeCollection;
                    imageTransferableId = mergeTexture.TransferableId;
                }
            }

            var imageResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
            // Linear only when the chain is empty and the asset is linear; any modifier gets the
            // image fetched non-linear.
            var enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                imageCollection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                imageTransferableId, synchronous, textureImage,
                linear: associatedModifiers.Count == 0 && ifLinear,
                imageResult);
            while(enumerator.MoveNext()) { yield return enumerator.Current; }
            var textureGraphId = imageResult.textureId;

            // With no modifiers, no plugin or procedural ids are added, so both lists stay empty
            // after the clearing above.
            if(associatedModifiers.Count == 0)
            {
                // GraphId tracks the final output. With zero modifiers, that's the underlying
                // concrete/decoded image. With modifiers, it tracks the last procedural output.
                item.GraphId = textureGraphId;
            }
            else
            {
                // Each iteration appends exactly one plugin id and one procedural id, in modifier
                // order. This is what keeps the update path's index lookups valid.
                foreach(var associatedModifier in associatedModifiers)
                {
                    var collection = associatedModifier.Collection;
                    var modifierType = associatedModifier.Data.Type;
                    switch(modifierType)
                    {
                        case TextureModifierType.ColorOverlayModifier:
                        {
                            var modifier = associatedModifier.Data.ColorOverlayModifier;
                            var color = collection.Common.Colors[modifier.OverlayColorId];
                            var pluginImplementation = new ColorOverlayPluginImplementation();
                            pluginImplementation.OutputTextureName = "ColorOverlay";
                            pluginImplementation.BlendColor = color.Value;
                            pluginImplementation.CompositionMode = modifier.CompositionMode;
                            pluginImplementation.Clipping = modifier.Clipping;
                            pluginImplementation.Area = modifier.Area;

                            // New ids are GUIDs in format N (32 hex digits, no hyphens), so in
                            // practice rebuilt nodes never share ids with the nodes just removed.
                            var pluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
                            var pluginInstance = new PluginInstance(
                                pluginInstanceId,
                                new PluginId("ColorOverlay"),
                                graph,
                                pluginImplementation);
                            // Inputs is indexed only after InvokeInitialize, and the instance is
                            // added to the graph only after its input reference is set.
                            pluginInstance.InvokeInitialize();
                            pluginInstance.Inputs[ColorOverlayPluginImplementation.BaseTextureInputKey].Reference = textureGraphId;
                            graph.PluginInstanceCollection.Add(pluginInstance);

                            // The procedural texture names the plugin instance and the output key
                            // it reads from. Wrapping it in RestorableWrapper with restorationInfo
                            // is how it enters the graph's collection.
                            var proceduralTextureId = new ProceduralTextureId(Guid.NewGuid().ToString("N"));
                            var proceduralTexture = new ProceduralTexture(
                                proceduralTextureId,
                                graph,
                                pluginInstanceId,
                                TextureOverlayPluginImplementation.TextureOutputKey);
                            graph.ProceduralTextureCollection.Add(new RestorableWrapper<ProceduralTexture>(restorationInfo, proceduralTexture));

                            // This output becomes the base input of the next modifier's plugin, or
                            // the item's GraphId if this is the last modifier.
                            textureGraphId = proceduralTextureId;

                            item.PluginIds.Add(pluginInstanceId);
                            item.ProceduralTextureIds.Add(proceduralTextureId);
                            break;
                        }
                        case TextureModifierType.TextureOverlayModifier:
                        {
                            var modifier = associatedModifier.Data.TextureOverlayModifier;
                            var overlayColor = collection.Common.Colors[modifier.OverlayColorId];
                            var overlayColorDisable = modifier.OverlayColorDisableFlagId != null && collection.Common.Bools[modifier.OverlayColorDisableFlagId].Value;
                            var overlayImage = collection.Common.Images[modifier.OverlayImageId];
                            var blendTextureResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
                            // The blend image is fetched non-linear, and its steps are re-yielded
                            // before the plugin is created.
                            enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                                collection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                                associatedModifier.TransferableId, synchronous, overlayImage,
                                linear: false,
                                blendTextureResult);
                            while(enumerator.MoveNext()) { yield return enumerator.Current; }
                            var blendTextureGraphId = blendTextureResult.textureId;
                            var pluginImplementation = new TextureOverlayPluginImplementation();
                            pluginImplementation.OutputTextureName = "TextureOverlay";
                            pluginImplementation.BlendColor = overlayColor.Value;
                            pluginImplementation.BlendColorDisabled = overlayColorDisable;
                            pluginImplementation.CompositionMode1 = modifier.CompositionMode1;
                            pluginImplementation.Clipping1 = modifier.Clipping1;
                            pluginImplementation.CompositionMode2 = modifier.CompositionMode2;
                            pluginImplementation.Clipping2 = modifier.Clipping2;
                            pluginImplementation.Area = modifier.Area;

                            // The same creation order as the color overlay: initialize, set both
                            // inputs, add to the graph, then add the procedural output.
                            var pluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
                            var pluginInstance = new PluginInstance(
                                pluginInstanceId,
                                new PluginId("TextureOverlay"),
                                graph,
                                pluginImplementation);
                            pluginInstance.InvokeInitialize();
                            pluginInstance.Inputs[TextureOverlayPluginImplementation.BaseTextureInputKey].Reference = textureGraphId;
                            pluginInstance.Inputs[TextureOverlayPluginImplementation.BlendTextureInputKey].Reference = blendTextureGraphId;
                            graph.PluginInstanceCollection.Add(pluginInstance);

                            var proceduralTextureId = new ProceduralTextureId(Guid.NewGuid().ToString("N"));
                            var proceduralTexture = new ProceduralTexture(
                                proceduralTextureId,
                                graph,
                                pluginInstanceId,
                                TextureOverlayPluginImplementation.TextureOutputKey);
                            graph.ProceduralTextureCollection.Add(new RestorableWrapper<ProceduralTexture>(restorationInfo, proceduralTexture));

                            textureGraphId = proceduralTextureId;

                            item.PluginIds.Add(pluginInstanceId);
                            item.ProceduralTextureIds.Add(proceduralTextureId);
                            break;
                        }
                        case TextureModifierType.MatcapWarpModifier:
                        {
                            var modifier = associatedModifier.Data.MatcapWarpModifier;
                            var pluginImplementation = new MatcapWarpPluginImplementation();
                            pluginImplementation.OutputTextureName = "MatcapWarp";
                            // Parameters are built straight from the modifier's fields, the same
                            // way the update path builds its comparison struct.
                            pluginImplementation.Params = new MatcapWarpPluginImplementation.Parameters(
                                modifier.BaseColor,
                                modifier.Strength,
                                modifier.Compression,
                                modifier.Rotation,
                                modifier.Flip
                            );

                            var pluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
                            var pluginInstance = new PluginInstance(
                                pluginInstanceId,
                                new PluginId("MatcapWarp"),
                                graph,
                                pluginImplementation);
                            pluginInstance.InvokeInitialize();
                            // The single texture input takes the previous chain output.
                            pluginInstance.Inputs[MatcapWarpPluginImplementation.TextureInputKey].Reference = textureGraphId;
                            graph.PluginInstanceCollection.Add(pluginInstance);

                            var proceduralTextureId = new ProceduralTextureId(Guid.NewGuid().ToString("N"));
                            var proceduralTexture = new ProceduralTexture(
                                proceduralTextureId,
                                graph,
                                pluginInstanceId,
                                MatcapWarpPluginImplementation.TextureOutputKey);
                            graph.ProceduralTextureCollection.Add(new RestorableWrapper<ProceduralTexture>(restorationInfo, proceduralTexture));

                            textureGraphId = proceduralTextureId;

                            item.PluginIds.Add(pluginInstanceId);
                            item.ProceduralTextureIds.Add(proceduralTextureId);
                            break;
                        }
                        case TextureModifierType.AlphaMaskModifier:
                        {
                            var modifier = associatedModifier.Data.AlphaMaskModifier;
                            var alphaImage = collection.Common.Images[modifier.AlphaMaskImageId];
                            var alphaResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
                            // The mask image comes from the modifier's own collection and
                            // transferable id, fetched non-linear.
                            enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                                collection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                                associatedModifier.TransferableId, synchronous, alphaImage,
                                linear: false,
                                alphaResult);
                            while(enumerator.MoveNext()) { yield return enumerator.Current; }
                            var alphaTextureGraphId = alphaResult.textureId;
                            var pluginImplementation = new AlphaMaskPluginImplementation();
                            pluginImplementation.OutputTextureName = "AlphaMask";
                            pluginImplementation.Area = modifier.Area;

                            var pluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
                            var pluginInstance = new PluginInstance(
                                pluginInstanceId,
                                new PluginId("AlphaMask"),
                                graph,
                                pluginImplementation);
                            pluginInstance.InvokeInitialize();
                            pluginInstance.Inputs[AlphaMaskPluginImplementation.BaseTextureInputKey].Reference = textureGraphId;
                            pluginInstance.Inputs[AlphaMaskPluginImplementation.AlphaMaskTextureInputKey].Reference = alphaTextureGraphId;
                            graph.PluginInstanceCollection.Add(pluginInstance);

                            var proceduralTextureId = new ProceduralTextureId(Guid.NewGuid().ToString("N"));
                            var proceduralTexture = new ProceduralTexture(
                                proceduralTextureId,
                                graph,
                                pluginInstanceId,
                                AlphaMaskPluginImplementation.TextureOutputKey);
                            graph.ProceduralTextureCollection.Add(new RestorableWrapper<ProceduralTexture>(restorationInfo, proceduralTexture));

                            textureGraphId = proceduralTextureId;

                            item.PluginIds.Add(pluginInstanceId);
                            item.ProceduralTextureIds.Add(proceduralTextureId);
                            break;
                        }
                        case TextureModifierType.SkinGradationMapModifier:
                        {
                            var modifier = associatedModifier.Data.SkinGradationMapModifier;
                            var pluginImplementation = new SkinGradientMapPluginImplementation();
                            pluginImplementation.OutputTextureName = "SkinGradientMap";
                            // Only the Color of each pair is set, from the collection's color
                            // entries; the update path later compares against a set built the same
                            // way.
                            pluginImplementation.ParameterSet = new SkinGradientMapPluginParameterSet
                            {
                                Shadow = new SkinGradientMapPluginParameterSet.StrengthColorPair
                                {
                                    Color = collection.Common.Colors[modifier.Shadow.ColorId].Value,
                                },
                                Main = new SkinGradientMapPluginParameterSet.StrengthColorPair
                                {
                                    Color = collection.Common.Colors[modifier.Main.ColorId].Value,
                                },
                                Highlight = new SkinGradientMapPluginParameterSet.StrengthColorPair
                                {
                                    Color = collection.Common.Colors[modifier.Highlight.ColorId].Value,
                                },
                            };

                            var pluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
                            var pluginInstance = new PluginInstance(
                                pluginInstanceId,
                                new PluginId("SkinGradationMap"),
                                graph,
                                pluginImplementation);
                            pluginInstance.InvokeInitialize();
                            pluginInstance.Inputs[AlphaMaskPluginImplementation.BaseTextureInputKey].Reference = textureGraphId;
                            graph.PluginInstanceCollection.Add(pluginInstance);

                            var proceduralTextureId = new ProceduralTextureId(Guid.NewGuid().ToString("N"));
                            var proceduralTexture = new ProceduralTexture(
                                proceduralTextureId,
                                graph,
                                pluginInstanceId,
                                GradientMapPluginImplementationBase.TextureOutputKey);
                            graph.ProceduralTextureCollection.Add(new RestorableWrapper<ProceduralTexture>(restorationInfo, proceduralTexture));

                            textureGraphId = proceduralTextureId;

                            item.PluginIds.Add(pluginInstanceId);
                            item.ProceduralTextureIds.Add(proceduralTextureId);
                            break;
                        }
                        case TextureModifierType.SkinGradationMapOverlayModifier:
                        {
                            var modifier = associatedModifier.Data.SkinGradationMapOverlayModifier;
                            var pluginImplementation = new SkinGradientMapOverlayPluginImplementation();
                            // The disable value is captured before the overlay image is fetched,
                            // and assigned to the plugin after the parameter set.
                            var overlaySkinColorDisable = modifier.SkinColorDisableFlagId != null && collection.Common.Bools[modifier.SkinColorDisableFlagId].Value;
                            var overlayImage = collection.Common.Images[modifier.OverlayImageId];
                            var blendTextureResult = new GraphImageBuilder.EnsureAndGetSpecificGraphIdResult();
                            // The overlay image fetch can yield, and it finishes before the plugin
                            // instance exists.
                            enumerator = graphBuilders.GraphImageBuilder.EnsureAndGetSpecificGraphId(
                                collection, graph, restorationInfo, graphBuilders, accessedCacheLists,
                                associatedModifier.TransferableId, synchronous, overlayImage,
                                linear: false,
                                blendTextureResult);
                            while(enumerator.MoveNext()) { yield return enumerator.Current; }
                            var blendTextureGraphId = blendTextureResult.textureId;
                            pluginImplementation.OutputTextureName = "SkinGradientMapOverlay";
                            pluginImplementation.ParameterSet = new SkinGradientMapPluginParameterSet
                            {
                                Shadow = new SkinGradientMapPluginParameterSet.StrengthColorPair
                                {
                                    Color = collection.Common.Colors[modifier.Shadow.ColorId].Value,
                                },
                                Main = new SkinGradientMapPluginParameterSet.StrengthColorPair
                                {
                                    Color = collection.Common.Colors[modifier.Main.ColorId].Value,
                                },
                                Highlight = new SkinGradientMapPluginParameterSet.StrengthColorPair
                                {
                                    Color = collection.Common.Colors[modifier.Highlight.ColorId].Value,
                                },
                            };
                            pluginImplementation.SkinColorDisabled = overlaySkinColorDisable;

                            var pluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
                            var pluginInstance = new PluginInstance(
                                pluginInstanceId,
                                new PluginId("SkinGradationMap"),
                                graph,
                                pluginImplementation);
                            pluginInstance.InvokeInitialize();
                            pluginInstance.Inputs[SkinGradientMapOverlayPluginImplementation.BaseTextureInputKey].Reference = textureGraphId;
                            pluginInstance.Inputs[SkinGradientMapOverlayPluginImplementation.BlendTextureInputKey].Reference = blendTextureGraphId;
                            graph.PluginInstanceCollection.Add(pluginInstance);

                            var proceduralTextureId = new ProceduralTextureId(Guid.NewGuid().ToString("N"));
                            var proceduralTexture = new ProceduralTexture(
                                proceduralTextureId,
                                graph,
                                pluginInstanceId,
                                GradientMapPluginImplementationBase.TextureOutputKey);
                            graph.ProceduralTextureCollection.Add(new RestorableWrapper<ProceduralTexture>(restorationInfo, proceduralTexture));

                            textureGraphId = proceduralTextureId;

                            item.PluginIds.Add(pluginInstanceId);
                            item.ProceduralTextureIds.Add(proceduralTextureId);
                            break;
                        }
                        default:
                            // An unknown modifier type throws. Plugins and outputs already created
                            // in this pass stay in the graph and in the item's lists.
                            throw new InvalidOperationException();
                    }
                    // One step per modifier created.
                    yield return null;
                }

                // Set only when at least one modifier ran; the zero-modifier branch above stores
                // the image id instead.
                item.GraphId = textureGraphId;
            }
        }

        /// <summary>
        /// Creates one concrete texture node per asset id at this builder's quality. A cache hit
        /// returns without touching the graph, so repeated calls for the same asset share one node.
        /// </summary>
        public void EnsureDefaultTexture(Graph graph, RestorationInfo restorationInfo, AccessedCacheListCollection accessedCacheLists,
            string assetId)
        {
            if(textureCache.TryGetDefaultItem(accessedCacheLists.AccessedTextureCacheList, assetId, out var item)) { return; }

            // Each new concrete texture gets a fresh format-N GUID id, which the default cache
            // item records.
            var concreteTextureId = new ConcreteTextureId(System.Guid.NewGuid().ToString("N"));
            var concreteTexture = new ConcreteTexture(concreteTextureId, assetId, quality);
            graph.ConcreteTextureCollection.Add(new RestorableWrapper<ConcreteTexture>(restorationInfo, concreteTexture));

            item = new DefaultTextureCacheItem(assetId, concreteTextureId);
            // The item is added with the accessed list, so the asset id is recorded for
            // CleanupCache.
            textureCache.AddDefaultItem(accessedCacheLists.AccessedTextureCacheList, item);
        }

        /// <summary>
        /// Reads the result of an earlier BuildSpecificTexture for the same transferable id and
        /// texture id. GraphId is the image id when there are no modifiers and the last procedural
        /// texture id otherwise. texturePaths is the base texture followed by its merged textures.
        /// </summary>
        public TextureId GetSpecificGraphId(
            AccessedCacheListCollection accessedCacheLists,
            AssociatedId<string> specificId,
            out IEnumerable<TexturePath> texturePaths)
        {
            // Goes through the accessed list, so reading a result also records its key for
            // CleanupCache.
            var item = textureCache.GetSpecificItem(accessedCacheLists.AccessedTextureCacheList, specificId);
            texturePaths = item.SourceTexturePaths;
            return item.GraphId;
        }

        public ConcreteTextureId EnsureAndGetDefaultGraphId(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            AccessedCacheListCollection accessedCacheLists,
            string assetId)
        {
            // Ensures first and then reads back, so the returned id is the cached one whether it
            // was just created or already existed.
            EnsureDefaultTexture(graph, restorationInfo, accessedCacheLists, assetId);
            var item = textureCache.GetDefaultItem(accessedCacheLists.AccessedTextureCacheList, assetId);
            return item.GraphId;
        }

        /// <summary>
        /// Drops every default and specific entry whose key is absent from the accessed lists,
        /// removing its graph nodes before the entry itself.
        /// </summary>
        public void CleanupCache(Graph graph, AccessedCacheListCollection accessedCacheList)
        {
            // Keys are collected during the scan and removed afterwards, so the cache is not
            // modified while its Keys are being enumerated.
            var removeDefaultKeys = new List<string>();
            foreach(var defaultKey in textureCache.DefaultItems.Keys)
            {
                if(!accessedCacheList.AccessedTextureCacheList.AccessedDefaultKeys.Contains(defaultKey))
                {
                    CleanupDefaultItem(graph, defaultKey);
                    removeDefaultKeys.Add(defaultKey);
                }
            }
            foreach(var defaultKey in removeDefaultKeys)
            {
                textureCache.RemoveDefaultItem(defaultKey);
            }

            // Specific entries are handled the same way: graph nodes first, cache removal after
            // the scan.
            var removeSpecificKeys = new List<AssociatedId<string>>();
            foreach(var specificKey in textureCache.SpecificItems.Keys)
            {
                if(!accessedCacheList.AccessedTextureCacheList.AccessedSpecificKeys.Contains(specificKey))
                {
                    CleanupSpecificItem(graph, specificKey);
                    removeSpecificKeys.Add(specificKey);
                }
            }
            foreach(var specificKey in removeSpecificKeys)
            {
                textureCache.RemoveSpecificItem(specificKey);
            }
        }

        /// <summary>
        /// Removes the concrete texture that EnsureDefaultTexture added for this asset id, using
        /// the lookup that does not take the accessed list.
        /// </summary>
        void CleanupDefaultItem(Graph graph, string defaultKey)
        {
            var t = textureCache.GetDefaultItemWithoutRecording(defaultKey);
            graph.ConcreteTextureCollection.Remove(t.GraphId);
        }

        /// <summary>
        /// Removes the item's procedural textures and plugin instances, clears both lists, and then
        /// removes the node named by GraphId.
        /// </summary>
        void CleanupSpecificItem(Graph graph, AssociatedId<string> specificKey)
        {
            var t = textureCache.GetSpecificItemWithoutRecording(specificKey);
            foreach(var proceduralTextureId in t.ProceduralTextureIds)
            {
                graph.ProceduralTextureCollection.Remove(proceduralTextureId);
            }
            t.ProceduralTextureIds.Clear();
            foreach(var pluginInstanceId in t.PluginIds)
            {
                graph.PluginInstanceCollection.Remove(pluginInstanceId);
            }
            t.PluginIds.Clear();
            // GraphId's runtime type decides which graph collection the final node is removed
            // from: a concrete id from the concrete collection, a procedural id from the
            // procedural one.
            switch(t.GraphId)
            {
                case ConcreteTextureId cti: graph.ConcreteTextureCollection.Remove(cti); break;
                case ProceduralTextureId pti: graph.ProceduralTextureCollection.Remove(pti); break;
                // Any other type, including a null GraphId, throws. The message names the type or
                // says null, for example "Unknown graphId type: null".
                default: throw new InvalidOperationException("Unknown graphId type: " + (t.GraphId?.GetType()?.ToString() ?? "null"));
            }
        }
    }
}
