/*
 * Specific texture cache item whose id and asset are fixed at construction. Everything else can be
 * set and starts empty: BaseImageId and GraphId are null, and each list is new and empty. Unlike
 * the part and material items, it implements the cache item interface directly, so its graph id
 * can be assigned after creation.
 */
using System.Collections.Generic;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using Texture = CyveZo.Common.AssetTypes.Texture;

namespace CyveZo.Editing
{
    public sealed class SpecificTextureCacheItem : ISpecificCacheItem<AssociatedId<string>>
    {
        public AssociatedId<string> SpecificId { get; private set; }
        public Texture Asset { get; private set; }

        public string BaseImageId { get; set; }
        public List<TextureModifier> Modifiers { get; set; }
        
        public TextureId GraphId { get; set; }
        public List<ProceduralTextureId> ProceduralTextureIds { get; set; }
        public List<PluginInstanceId> PluginIds { get; set; }

        public List<string> ModifierIds { get; set; }
        /// <summary>
        /// SourceTexturePaths has no setter, so the list itself cannot be replaced, only its
        /// contents changed.
        /// </summary>
        public List<TexturePath> SourceTexturePaths { get; }

        public SpecificTextureCacheItem(AssociatedId<string> specificId, Texture asset)
        {
            this.SpecificId = specificId;
            this.Asset = asset;

            // The base image id and graph id start as null until a caller assigns them.
            this.BaseImageId = null;
            this.Modifiers = new List<TextureModifier>();

            this.GraphId = null;
            this.ProceduralTextureIds = new List<ProceduralTextureId>();
            this.PluginIds = new List<PluginInstanceId>();

            this.ModifierIds = new List<string>();
            this.SourceTexturePaths = new List<TexturePath>();
        }
    }
}
