/*
 * Represents a texture produced by a plugin instance in the model graph; it holds no image of its
 * own. TextureBody and NeedsUpdateDependents are read live from that plugin instance's named
 * texture output on every access, so they always follow what the plugin last produced. The restore
 * and free methods only flip RestorationState. ProceduralTextureCollection keys these wrapped
 * textures by id and hands them to the plugin scheduler through GetTextures.
 */
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
    /// <summary>
    ///     procedural texture object
    /// </summary>
    public sealed class ProceduralTexture : ITexture, IProceduralObject
    {
        /// <summary>
        /// id
        /// </summary>
        public ProceduralTextureId ProceduralTextureId { get; private set; }

        /// <summary>
        /// Textureを包括するIDを返す
        /// </summary>
        public TextureId TextureId => ProceduralTextureId;

        /// <summary>
        /// Graph whose PluginInstanceCollection holds the producing plugin; both live properties
        /// look the plugin up here.
        /// </summary>
        public Graph Project { get; private set; }

        /// <summary>
        /// The plugin instance whose output this texture is; the scheduler treats it as the
        /// producer of this object.
        /// </summary>
        public PluginInstanceId PluginInstanceId { get; private set; }

        public PluginTextureOutputKey PluginTextureOutputKey { get; private set; }
        public IProceduralObjectId ProceduralObjectId => ProceduralTextureId;

        public RestorationState RestorationState { get; private set; }

        /// <summary>
        /// is necessary to flush other objects that depend on this ProceduralTexture?
        /// </summary>
        public bool NeedsUpdateDependents => Project.PluginInstanceCollection.Get(PluginInstanceId).TextureOutputs[PluginTextureOutputKey].NeedsUpdateDependents;

        /// <summary>
        /// Looked up through the plugin's TextureOutputs on each access; nothing is cached here.
        /// </summary>
        public ReferenceCounted<UnityEngine.Texture> TextureBody => Project.PluginInstanceCollection.Get(PluginInstanceId).TextureOutputs[PluginTextureOutputKey].OutputTexture;


        public ProceduralTexture(
            ProceduralTextureId id,
            Graph graph,
            PluginInstanceId pluginInstanceId,
            PluginTextureOutputKey pluginTextureOutputKey)
        {
            Project = graph;
            ProceduralTextureId = id;
            PluginInstanceId = pluginInstanceId;
            PluginTextureOutputKey = pluginTextureOutputKey;
            RestorationState = RestorationState.Freed;
        }

        public void FreeResources(RestorationInfo info)
            => RestorationState = RestorationState.Freed;

        /// <summary>
        /// There is no asynchronous work to do, so the async path completes immediately through the
        /// sync one.
        /// </summary>
        public void RestoreResourcesAsync(RestorationInfo info)
            => RestoreResourcesSync(info);

        public void RestoreResourcesSync(RestorationInfo info)
            => RestorationState = RestorationState.Restored;

        public void Cleanup(RestorationInfo info)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// this collection owns ProceduralTexture objects
    /// </summary>
    public sealed class ProceduralTextureCollection
    {
        /// <summary>
        /// Public map from id to wrapper; GetTextures exposes its live value collection.
        /// </summary>
        public Dictionary<ProceduralTextureId, RestorableWrapper<ProceduralTexture>> textures;

        public ProceduralTextureCollection()
        {
            textures = new Dictionary<ProceduralTextureId, RestorableWrapper<ProceduralTexture>>();
        }

        /// <summary>
        /// Add Texture with the specified index
        /// </summary>
        public void Add(RestorableWrapper<ProceduralTexture> texture)
        {
            // Dictionary.Add throws ArgumentException when the id is already present.
            textures.Add(texture.UnsafeGetWithoutLoading().ProceduralTextureId, texture);
        }

        /// <summary>
        /// Remove Texture with the specified index
        /// </summary>
        public void Remove(ProceduralTextureId id)
        {
            // Only the entry is removed; an unknown id is ignored.
            textures.Remove(id);
        }

        /// <summary>
        /// Get Texture with the specified index
        /// </summary>
        public RestorableWrapper<ProceduralTexture> Get(ProceduralTextureId id)
            => textures[id];


        /// <summary>
        /// Returns the dictionary's live Values view, so later changes to the collection show up in
        /// any later enumeration.
        /// </summary>
        public IEnumerable<RestorableWrapper<ProceduralTexture>> GetTextures()
            => textures.Values;
    }
}
