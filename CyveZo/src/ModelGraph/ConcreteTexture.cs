/*
 * Represents a texture that is either loaded from asset storage by AssetId at a given Quality or
 * handed in ready-made, and serves it to the restoration system through the IRestorable methods. A
 * restore loads the texture asset, fetches the image bytes for Quality, converts them to a Unity
 * texture and holds the result in a reference-counted wrapper whose deleter destroys the Unity
 * object. FreeResources releases that wrapper for asset-backed textures only.
 * NeedsUpdateDependents is raised by RestoreResourcesSync and by a completed asynchronous load,
 * and stays raised until it is cleared, which ConcreteTextureCollection does for all its textures
 * in one pass. The collection keys textures by id and disposes their wrappers when they are
 * removed and when it is disposed.
 */
using System;
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Unity;
using CyveZo.Restorable;
using Texture = UnityEngine.Texture;

namespace CyveZo.ModelGraph
{
    /// <summary>
    ///     concrete texture
    ///     consists of texture data, texture info and texture image
    /// </summary>
    public sealed class ConcreteTexture : ITexture, IRestorable
    {
        /// <summary>
        /// id
        /// </summary>
        public ConcreteTextureId ConcreteTextureId { get; private set; }

        /// <summary>
        /// Textureを包括するIDを返す
        /// </summary>
        public TextureId TextureId => ConcreteTextureId;


        /// <summary>
        /// asset id
        /// </summary>
        public string AssetId { get; private set; }

        /// <summary>
        /// Exposes the held texture through Cast; this and FixedTexture both read the same field,
        /// so they change together on restore and free.
        /// </summary>
        public ReferenceCounted<Texture> TextureBody => fixedTexture.Cast<Texture>();

        public int Quality { get; private set; }

        public RestorationState RestorationState { get; private set; }

        /// <summary>
        /// Null until a restore loads the asset, or set from the start by the second constructor;
        /// its reference count ties the Unity texture's lifetime to this object.
        /// </summary>
        private ReferenceCounted<Texture> fixedTexture;

        /// <summary>
        /// is necessary to flush other objects that depend on this ConcreteTexture?
        /// </summary>
        public bool NeedsUpdateDependents { get; private set; }

        public ReferenceCounted<Texture> FixedTexture => fixedTexture;

        /// <summary>
        /// Asset-backed form: nothing is loaded yet, so the state starts Freed and the texture is
        /// fetched later by a restore call.
        /// </summary>
        public ConcreteTexture(ConcreteTextureId id, string assetId, int quality)
        {
            ConcreteTextureId = id;
            AssetId = assetId;
            Quality = quality;
            RestorationState = RestorationState.Freed;
            fixedTexture = null;
        }

        /// <summary>
        /// Ready-made form: AssetId stays null, so FreeResources keeps the texture and both restore
        /// methods skip loading and only change state.
        /// </summary>
        public ConcreteTexture(ConcreteTextureId id, ReferenceCounted<Texture> texture)
        {
            ConcreteTextureId = id;
            AssetId = null;
            RestorationState = RestorationState.Freed;
            fixedTexture = texture;
        }

        /// <summary>
        /// RestorationStateをFreedにし、アセットから取得したTextureの参照を解放する
        /// </summary>
        public void FreeResources(RestorationInfo info)
        {
            RestorationState = RestorationState.Freed;

            // The AssetId check keeps a ready-made texture alive across free and restore cycles,
            // because it could not be reloaded from storage.
            if (AssetId != null && fixedTexture != null)
            {
                //TextureBody.DecrementReferenceCount() はfixedTexture=null前に行われる
                TextureBody.DecrementReferenceCount();
                // TextureBody reads this field, so clearing it before the decrement would leave
                // nothing to release.
                fixedTexture = null;
            }
        }

        /// <summary>
        /// TextureをInfo.AssetStorageから非同期取得し、Unityオブジェクトに変換し、
        /// RestorationStateをRestored状態にする
        /// </summary>
        public void RestoreResourcesAsync(RestorationInfo info)
        {
            // A call made while a load is in flight or after it has finished does nothing, so
            // repeated calls do not start duplicate requests.
            if (RestorationState == RestorationState.Restoring || RestorationState == RestorationState.Restored)
            {
                return;
            }

            RestorationState = RestorationState.Restoring;

            if (AssetId != null)
            {
                info.AssetStorage.GetAssetAsync<Common.AssetTypes.Texture, Protobuf.Texture>
                (
                    AssetId,
                    info.AsyncResourceRequestOption,
                    vroidTexture =>
                    {
                        // RestoreResourcesSync may have finished while the asset request was
                        // pending; in that case the image bytes are not requested at all.
                        if (RestorationState == RestorationState.Restored)
                        {
                            return;
                        }

                        // The image bytes are looked up by the id that the loaded texture asset
                        // gives for this object's Quality.
                        info.AssetStorage.GetAssetBytesAsync
                        (
                            vroidTexture.GetImageId(Quality),
                            info.AsyncResourceRequestOption,
                            imageData =>
                            {
                                // If another path already set the texture, the new bytes are
                                // dropped rather than replacing the held reference without
                                // releasing it.
                                if (fixedTexture != null)
                                {
                                    return;
                                }

                                fixedTexture = new ReferenceCounted<Texture>
                                (
                                    (Texture) TextureConversionUtil.ToUnity(vroidTexture, imageData),
                                    DeleterUtil.UnityEngineObjectDestroyDeleter
                                );

                                // State and the flag change only after the texture is in place, so
                                // Restored always comes with a usable TextureBody.
                                RestorationState = RestorationState.Restored;

                                NeedsUpdateDependents = true;
                            },
                            e =>
                            {
                                // Failures from either request are written to the Unity log.
                                UnityEngine.Debug.LogException(e);
                            }
                        );
                    },
                    e =>
                    {
                        UnityEngine.Debug.LogException(e);
                    }
                );
            }
            else
            {
                // A ready-made texture has nothing to load, so it becomes Restored at once; the
                // update flag is not raised on this path.
                RestorationState = RestorationState.Restored;
            }
        }

        /// <summary>
        /// TextureをInfo.AssetStorageから同期取得し、Unityオブジェクトに変換し、
        /// RestorationStateをRestored状態にする
        /// </summary>
        public void RestoreResourcesSync(RestorationInfo info)
        {
            // Loads only when nothing is held yet and the texture is asset-backed; this call
            // blocks until both the asset and its bytes have been read.
            if (fixedTexture == null && AssetId != null)
            {
                Common.AssetTypes.Texture vroidTexture = info.AssetStorage.GetAsset<Common.AssetTypes.Texture, Protobuf.Texture>(AssetId);
                byte[] imageData = info.AssetStorage.GetAssetBytes(vroidTexture.GetImageId(Quality));

                fixedTexture = new ReferenceCounted<Texture>
                    ((UnityEngine.Texture) TextureConversionUtil.ToUnity(vroidTexture,
                        imageData), DeleterUtil.UnityEngineObjectDestroyDeleter);
            }

            // Unlike the async path, this always marks Restored and raises the flag, even when the
            // texture was already held.
            RestorationState = RestorationState.Restored;
            NeedsUpdateDependents = true;
        }

        public void ClearNeedsUpdateDependents() => NeedsUpdateDependents = false;
        public void Cleanup(RestorationInfo info)
        {
        }

        public void Dispose()
        {
            // Releases this object's reference in both asset-backed and ready-made forms, unlike
            // FreeResources.
            fixedTexture?.DecrementReferenceCount();
        }

        public ReferenceCounted<UnityEngine.Texture> GetOriginalTexture(RestorationInfo info)
        {
            // A ready-made texture is returned as the held instance itself.
            if(AssetId == null && fixedTexture != null) {
                return fixedTexture;
            }

            // Otherwise a new copy is loaded synchronously on every call, independent of
            // fixedTexture, and the returned reference belongs to the caller.
            Common.AssetTypes.Texture vroidTexture = info.AssetStorage.GetAsset<Common.AssetTypes.Texture, Protobuf.Texture>(AssetId);
            byte[] imageData = info.AssetStorage.GetAssetBytes(vroidTexture.GetImageId(Quality));

            return new ReferenceCounted<UnityEngine.Texture>
                    ((UnityEngine.Texture) TextureConversionUtil.ToUnity(vroidTexture,
                        imageData), DeleterUtil.UnityEngineObjectDestroyDeleter);
        }

        public void MarkNeedsUpdateDependents() {
            NeedsUpdateDependents = true;
        }
    }

    /// <summary>
    /// this collection owns ConcreteTexture objects
    /// </summary>
    public sealed class ConcreteTextureCollection : IDisposable
    {
        /// <summary>
        /// Public map from id to wrapper; Add, Remove and Get all go through it, and Dispose leaves
        /// its entries in place.
        /// </summary>
        public Dictionary<ConcreteTextureId, RestorableWrapper<ConcreteTexture>> textures;

        public ConcreteTextureCollection()
        {
            textures = new Dictionary<ConcreteTextureId, RestorableWrapper<ConcreteTexture>>();
        }

        /// <summary>
        /// Texture with the specified index exists?
        /// </summary>
        public bool Exists(ConcreteTextureId id)
            => textures.ContainsKey(id);

        /// <summary>
        /// Add Texture with the specified index
        /// </summary>
        public void Add(RestorableWrapper<ConcreteTexture> texture)
        {
            // Keyed by the wrapped texture's ConcreteTextureId; Dictionary.Add throws
            // ArgumentException if that id is already present.
            textures.Add(texture.UnsafeGetWithoutLoading().ConcreteTextureId, texture);
        }

        /// <summary>
        /// Remove Texture with the specified index
        /// </summary>
        public void Remove(ConcreteTextureId id)
        {
            // The wrapper is disposed before its entry is dropped; an unknown id is ignored.
            if (textures.TryGetValue(id, out var wrapper)) {
                wrapper.Dispose();
            }
            textures.Remove(id);
        }

        /// <summary>
        /// Get Texture with the specified index
        /// </summary>
        public RestorableWrapper<ConcreteTexture> Get(ConcreteTextureId id)
            => textures[id];

        /// <summary>
        /// Resets the flag on every held texture in one pass.
        /// </summary>
        public void ClearAllNeedsUpdateDependents()
        {
            foreach (var texture in textures.Values)
            {
                texture.UnsafeGetWithoutLoading().ClearNeedsUpdateDependents();
            }
        }

        public void Dispose()
        {
            // Disposes every wrapper but does not clear the dictionary.
            foreach(var texture in textures.Values) {
                texture.Dispose();
            }
        }
    }
}
