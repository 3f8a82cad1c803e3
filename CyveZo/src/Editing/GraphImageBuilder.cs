/*
 * Turns the images of a model graph into concrete textures in a graph's ConcreteTextureCollection
 * and caches the result per image. There are three kinds of image: layered editable images, stored
 * assets and embedded PNG blobs. EnsureAndGetSpecificGraphId drives the private
 * EnsureSpecificImage coroutine to its end, passing its yields on, then reads the cached entry to
 * choose the texture id. Editable images may be replaced by a texture from
 * GraphBuilderCollection.ImageOverrides, and that texture wins over the composed one. The same
 * AccessedImageCacheList is passed to every cache lookup and add. CleanupCache later drops every
 * entry whose key is not in its AccessedSpecificKeys, together with that entry's textures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Unity;
using CyveZo.ModelGraph;
using CyveZo.Restorable;
using UnityEngine;
using Texture = UnityEngine.Texture;
using TextureWrapMode = UnityEngine.TextureWrapMode;

namespace CyveZo.Editing
{
  /// <summary>
  /// Holds the quality level and the image cache, so one builder should be kept per graph for cache
  /// hits and cleanup to line up.
  /// </summary>
  public sealed class GraphImageBuilder
  {
    /// <summary>
    /// Pairs an image id with a texture from outside. As an override, that texture is wrapped with
    /// DeleterUtil.NullDeleter, whereas textures composed or decoded here get
    /// UnityEngineObjectDestroyDeleter.
    /// </summary>
    public sealed class ImageOverride
    {
      public readonly string id;
      public readonly Texture textureBody;
      
      public ImageOverride(string id, Texture textureBody)
      {
        this.id = id;
        this.textureBody = textureBody;
      }
    }
    
    /// <summary>
    /// Fixed per builder: picks which blob of an embedded image is decoded and is passed to
    /// ConcreteTexture for asset images.
    /// </summary>
    int quality;
    /// <summary>
    /// Only specific items are used here, keyed by GetSpecificId. DefaultCacheItem only fills the
    /// type argument.
    /// </summary>
    NodeCache<string, AssociatedTypedId<ImageType, string>, DefaultCacheItem, SpecificCacheItem> cache = new NodeCache<string, AssociatedTypedId<ImageType, string>, DefaultCacheItem, SpecificCacheItem>();
    
    public GraphImageBuilder(int quality)
    {
      this.quality = quality;
    }

    /// <summary>
    /// The image type is part of the key. If an image id changes from embedded to editable, it gets
    /// a new entry, and the old key stops being accessed and is removed by CleanupCache.
    /// </summary>
    static AssociatedTypedId<ImageType, string> GetSpecificId(ImageType imageType, string transferableId, string imageId)
    {
      return new AssociatedTypedId<ImageType, string>(transferableId, imageType, imageId);
    }

    /// <summary>
    /// Yields only while an asynchronous PNG decode is pending; every other path finishes within
    /// the first MoveNext.
    /// </summary>
    IEnumerator EnsureSpecificImage(SpecificCollection collection, Graph graph, RestorationInfo restorationInfo, GraphBuilderCollection graphBuilders, AccessedCacheListCollection accessedCacheLists, string transferableId, bool synchronous, Image image, bool linear)
    {
      AccessedImageCacheList accessedItems = accessedCacheLists.AccessedImageCacheList;

      // On a hit, asset and embedded images are left as they are; only editable images are checked
      // for override changes and layer changes.
      if(cache.TryGetSpecificItem(accessedItems, GetSpecificId(image.Type, transferableId, image.Id), out var cacheItem))
      {
        // The key already includes the type, so the second test mainly keeps the EditableImage
        // accessor from throwing.
        if(image.Type == ImageType.EditableImage && cacheItem.imageType == ImageType.EditableImage)
        {
          var editableImageCache = cacheItem.EditableImage;
          var editableImage = image.EditableImage;
          if(graphBuilders.ImageOverrides.TryGetValue(new AssociatedId<string>(transferableId, image.Id), out var ov))
          {
            // True only when an override id is stored and the collection still contains that
            // texture.
            bool hasOverride = editableImageCache.overrideConcreteTextureId != null && graph.ConcreteTextureCollection.Exists(editableImageCache.overrideConcreteTextureId);
            // Rebuilds when no valid override exists yet or the stored override wraps a different
            // texture object from the one supplied now.
            if(!hasOverride || (graph.ConcreteTextureCollection.Get(editableImageCache.overrideConcreteTextureId).UnsafeGetWithoutLoading().TextureBody.Body != ov.textureBody))
            {
              // 既存の上書きがあれば削除
              if(hasOverride)
              {
                graph.ConcreteTextureCollection.Remove(editableImageCache.overrideConcreteTextureId);
              }
  
              {
                // Every concrete texture gets a fresh GUID in "N" format (32 hex digits, no
                // hyphens), so ids never collide with removed ones.
                var guid = Guid.NewGuid();
                var textureGraphId = new ConcreteTextureId(guid.ToString("N"));
                var textureData = new ConcreteTexture(textureGraphId, new ReferenceCounted<Texture>(ov.textureBody, DeleterUtil.NullDeleter));
                graph.ConcreteTextureCollection.Add(new RestorableWrapper<ConcreteTexture>(restorationInfo, textureData));
                editableImageCache.overrideConcreteTextureId = textureGraphId;
              }
            }

            // Runs on every call while an override is present, even when the texture was reused,
            // so dependents always refresh.
            graph.ConcreteTextureCollection.Get(editableImageCache.overrideConcreteTextureId).UnsafeGetWithoutLoading().MarkNeedsUpdateDependents();
          }
            
          else
          {
            // Dropping an override forces a new composition below, even when the layer meta has
            // not changed.
            bool changedOverride = false;
            // 上書きがある場合は削除
            if(editableImageCache.overrideConcreteTextureId != null)
            {
              graph.ConcreteTextureCollection.Remove(editableImageCache.overrideConcreteTextureId);
              editableImageCache.overrideConcreteTextureId = null;
              changedOverride = true;
            }
            
            // LayerGroupMetaが同じであれば再作成しない
            // LayerGroupMetaは派生プロパティを回避しているので、それに由来するキャッシュのヒット・ミスはない
            // （例えば、画像のみの編集でこのLayerGroupMetaが変わるような降臨リストのページが作られることはない）
            if(changedOverride || !Equals(editableImageCache.layerGroupMeta, editableImage.RootLayerGroup.GetMeta()))
            {
              // The old composed texture is removed before the new one is added, so the graph
              // never holds two for one image.
              graph.ConcreteTextureCollection.Remove(editableImageCache.concreteTextureId);
            
              var guid = Guid.NewGuid();
              var textureGuid = new ConcreteTextureId(guid.ToString("N"));
              RenderTexture result;
              // The pool is sized to the bitmap and disposed right after composing. The returned
              // RenderTexture is owned by the new ConcreteTexture through the Destroy deleter.
              using(var pool = new LayerCompositionUtil.ResourcePool(editableImage.TiledBitmapProperty.bitmapSize))
              {
                result = LayerCompositionUtil.Compose(pool, editableImage.RootLayerGroup, new Unity.Jobs.JobHandle());
              }

              var texture = new ConcreteTexture(textureGuid, new ReferenceCounted<Texture>(result, DeleterUtil.UnityEngineObjectDestroyDeleter));
              graph.ConcreteTextureCollection.Add(new RestorableWrapper<ConcreteTexture>(restorationInfo, texture));
              editableImageCache.concreteTextureId = textureGuid;
              // Stored so the next hit can compare the meta and skip recomposing, for example when
              // only an override was toggled on.
              editableImageCache.layerGroupMeta = editableImage.RootLayerGroup.GetMeta();
            }
          }
        }
        
        // Ends without touching the cache, since the entry already exists and was updated in
        // place.
        yield break;
      }

      // Cache miss: the id is made up front because the asset and embedded cases build the cache
      // item before or alongside the texture.
      var _guid = Guid.NewGuid();
      var concreteTextureId = new ConcreteTextureId(_guid.ToString("N"));
      switch (image.Type)
      {
        case ImageType.EditableImage:
        {
          // Stays null when there is no override, and EnsureAndGetSpecificGraphId then falls back
          // to the composed texture. On a miss the composition is built even when an override
          // exists.
          ConcreteTextureId overrideTextureId = null;
          // 画像の上書き
          if (graphBuilders.ImageOverrides.TryGetValue(new AssociatedId<string>(transferableId, image.Id), out var ov))
          {
            var guid = Guid.NewGuid();
            overrideTextureId = new ConcreteTextureId(guid.ToString("N"));

            var texture = new ConcreteTexture(overrideTextureId, new ReferenceCounted<Texture>(ov.textureBody, DeleterUtil.NullDeleter));
            graph.ConcreteTextureCollection.Add(new RestorableWrapper<ConcreteTexture>(restorationInfo, texture));
          }

          RenderTexture result;
          using(var pool = new LayerCompositionUtil.ResourcePool(image.EditableImage.TiledBitmapProperty.bitmapSize))
          {
            result = LayerCompositionUtil.Compose(pool, image.EditableImage.RootLayerGroup, new Unity.Jobs.JobHandle());
          }
          
          var cTexture = new ConcreteTexture(concreteTextureId, new ReferenceCounted<Texture>(result, DeleterUtil.UnityEngineObjectDestroyDeleter));
          graph.ConcreteTextureCollection.Add(new RestorableWrapper<ConcreteTexture>(restorationInfo, cTexture));
          
          cacheItem = SpecificCacheItem.CreateEditable(GetSpecificId(image.Type, transferableId, image.Id), concreteTextureId, image.EditableImage.RootLayerGroup.GetMeta(), overrideTextureId);
          break;
        }
          
        case ImageType.AssetImage:
        {
          // The asset is kept in the cache item, while the ConcreteTexture is built from the
          // shared element id and the quality level.
          var asset = restorationInfo.AssetStorage.GetAsset<CyveZo.Common.AssetTypes.Texture, Protobuf.Texture>(image.AssetImage.SharedElementInfo.SharedElementId);
          cacheItem = SpecificCacheItem.CreateAsset(GetSpecificId(image.Type, transferableId, image.Id), asset, concreteTextureId);

          var texture = new ConcreteTexture(concreteTextureId, image.AssetImage.SharedElementInfo.SharedElementId, quality);
          graph.ConcreteTextureCollection.Add(new RestorableWrapper<ConcreteTexture>(restorationInfo, texture));
          
          break;
        }
          
        case ImageType.EmbeddedImage:
        {
          // Reads the blob whose id EmbeddedImage.GetBlobId derives from quality.
          var textureBlob = collection.Blob.Blobs[image.EmbeddedImage.GetBlobId(quality)];
          Texture2D texture = null;
          // The synchronous path decodes in one step. The asynchronous path polls the callbacks
          // across frames.
          if (synchronous)
          {
            texture = PNGUtil.LoadPNGToRGBATexture2D(textureBlob, false, linear, true);
          }
          else
          {
            Exception exception = null;
            PNGUtil.LoadPNGToRGBATexture2DAsync(textureBlob, false, linear, true, v => texture = v, e => exception = e);
            // Polling stops once the success callback sets texture. An error from the failure
            // callback is rethrown inside the caller's MoveNext, and no cache entry is added.
            while (texture == null)
            {
              if (exception != null)
              {
                throw exception;
              }
              // Each yielded 0 is passed on unchanged by EnsureAndGetSpecificGraphId.
              yield return 0;
            }
          }
          
          // Both axes use Repeat, so UVs outside 0 to 1 tile the decoded texture.
          texture.wrapModeU = TextureWrapMode.Repeat;
          texture.wrapModeV = TextureWrapMode.Repeat;

          // The embedded cache item keeps only the texture id, because the blob can be read again
          // from the collection.
          cacheItem = SpecificCacheItem.CreateEmbedded(GetSpecificId(image.Type, transferableId, image.Id), concreteTextureId);
          var cTexture = new ConcreteTexture(concreteTextureId, new ReferenceCounted<Texture>(texture, DeleterUtil.UnityEngineObjectDestroyDeleter));
          graph.ConcreteTextureCollection.Add(new RestorableWrapper<ConcreteTexture>(restorationInfo, cTexture));
          break;
        }
          
        // An unknown image type throws before anything is cached.
        default:
          throw new InvalidOperationException();
      }
      
      // Reached only on a miss, after the texture has been added to the graph.
      cache.AddSpecificItem(accessedItems, cacheItem);
    }

    /// <summary>
    /// Holds the output, since an iterator method cannot have out parameters. It is valid only
    /// after the enumerator has finished.
    /// </summary>
    public class EnsureAndGetSpecificGraphIdResult
    {
      public TextureId textureId;
    }
    /// <summary>
    /// The caller must run this enumerator to completion before reading result.textureId. If the
    /// cached type matches none of the three cases, textureId is left unchanged.
    /// </summary>
    public IEnumerator EnsureAndGetSpecificGraphId(SpecificCollection collection, Graph graph, RestorationInfo restorationInfo, GraphBuilderCollection graphBuilders, AccessedCacheListCollection accessedCacheLists, string transferableId, bool synchronous, Image image, bool linear, EnsureAndGetSpecificGraphIdResult result)
    {
      var ensure = EnsureSpecificImage(collection, graph, restorationInfo, graphBuilders, accessedCacheLists, transferableId, synchronous, image, linear);
      while (ensure.MoveNext())
      {
        yield return ensure.Current;
      }

      // The entry is present here, either from the hit path or added at the end of
      // EnsureSpecificImage.
      var cacheItem = cache.GetSpecificItem(accessedCacheLists.AccessedImageCacheList, GetSpecificId(image.Type, transferableId, image.Id));
      switch (cacheItem.imageType)
      {
        case ImageType.AssetImage:
          result.textureId = cacheItem.AssetImage.concreteTextureId;
          break;
        case ImageType.EmbeddedImage:
          result.textureId = cacheItem.EmbeddedImage.concreteTextureId;
          break;
        case ImageType.EditableImage:
          // The override takes priority. For example, with an override stored, the composed
          // texture stays in the graph but is not returned.
          result.textureId = cacheItem.EditableImage.overrideConcreteTextureId ?? cacheItem.EditableImage.concreteTextureId;
          break;
      }
    }

    /// <summary>
    /// Call after every image in use has been ensured with the same list. Anything not recorded
    /// there loses its cache entry and its textures.
    /// </summary>
    public void CleanupCache(Graph graph, AccessedCacheListCollection accessedCacheList)
    {
      var cache = this.cache;

      // Keys are gathered first and removed afterwards, because removing from SpecificItems while
      // enumerating its keys would break the enumeration.
      var removeList = new List<AssociatedTypedId<ImageType, string>>();
      foreach(var item in cache.SpecificItems.Keys)
      {
        if(!accessedCacheList.AccessedImageCacheList.AccessedSpecificKeys.Contains(item))
        {
          // The textures are removed while the entry can still be read. The entry itself is
          // removed in the second loop.
          CleanupSpecificItem(graph, item);
          removeList.Add(item);
        }
      }
      
      foreach(var item in removeList)
      {
        cache.RemoveSpecificItem(item);
      }
    }

    void CleanupSpecificItem(Graph graph, AssociatedTypedId<ImageType, string> specificKey)
    {
      // Reads the entry whose textures must be removed from the graph.
      var cacheItem = cache.GetSpecificItemWithoutRecording(specificKey);
      
      switch (cacheItem.imageType)
      {
        case ImageType.AssetImage:
          graph.ConcreteTextureCollection.Remove(cacheItem.AssetImage.concreteTextureId);
          break;
          
        case ImageType.EmbeddedImage:
          graph.ConcreteTextureCollection.Remove(cacheItem.EmbeddedImage.concreteTextureId);
          break;
          
        case ImageType.EditableImage:
          // Editable images can own two textures, the composition and an optional override, and
          // both are removed.
          graph.ConcreteTextureCollection.Remove(cacheItem.EditableImage.concreteTextureId);
          if(cacheItem.EditableImage.overrideConcreteTextureId != null)
          {
            graph.ConcreteTextureCollection.Remove(cacheItem.EditableImage.overrideConcreteTextureId);
          }
          break;
          
        default:
          break;
      }
    }
    
    /// <summary>
    /// Matches the constructor of DefaultCacheItemWithAsset; this class only ever uses it as a type
    /// argument.
    /// </summary>
    sealed class DefaultCacheItem : DefaultCacheItemWithAsset<string, CyveZo.Common.AssetTypes.Texture, ConcreteTextureId>
    {
      public DefaultCacheItem(string assetId, CyveZo.Common.AssetTypes.Texture asset, ConcreteTextureId graphId) : base(assetId, asset, graphId)
      {
      }
    }
    
    /// <summary>
    /// Tagged union: the Create methods set exactly one of the three payloads, and it matches
    /// imageType.
    /// </summary>
    sealed class SpecificCacheItem : ISpecificCacheItem<AssociatedTypedId<ImageType, string>>
    {
      public sealed class AssetImageItem
      {
        public readonly CyveZo.Common.AssetTypes.Texture asset;
        public readonly ConcreteTextureId concreteTextureId;
        
        public AssetImageItem(CyveZo.Common.AssetTypes.Texture asset, ConcreteTextureId concreteTextureId)
        {
          this.asset = asset;
          this.concreteTextureId = concreteTextureId;
        }
      }
      
      public sealed class EmbeddedImageItem
      {
        public readonly ConcreteTextureId concreteTextureId;
        
        public EmbeddedImageItem(ConcreteTextureId concreteTextureId)
        {
          this.concreteTextureId = concreteTextureId;
        }
      }
      
      /// <summary>
      /// Its fields are mutable because the hit path replaces the texture ids and meta in place.
      /// </summary>
      public sealed class EditableImageItem
      {
        public ConcreteTextureId concreteTextureId;
        public CyveZo.Common.SpecificTypes.LayerGroupMeta layerGroupMeta;
        public ConcreteTextureId overrideConcreteTextureId;
        
        public EditableImageItem(ConcreteTextureId concreteTextureId, LayerGroupMeta layerGroupMeta, ConcreteTextureId overrideConcreteTextureId)
        {
          this.concreteTextureId = concreteTextureId;
          this.layerGroupMeta = layerGroupMeta;
          this.overrideConcreteTextureId = overrideConcreteTextureId;
        }
      }
      
      public readonly ImageType imageType;

      public AssociatedTypedId<ImageType, string> SpecificId { get; private set; }

      readonly AssetImageItem _assetImage;
      /// <summary>
      /// Throws InvalidOperationException if the item is of another type or has no payload. Each of
      /// the three accessors behaves the same way.
      /// </summary>
      public AssetImageItem AssetImage
      {
        get
        {
          if(imageType != ImageType.AssetImage)
          {
            throw new InvalidOperationException();
          }
          if(_assetImage == null)
          {
            throw new InvalidOperationException();
          }
          
          return _assetImage;
        }
      }
      
      readonly EmbeddedImageItem _embeddedImage;
      public EmbeddedImageItem EmbeddedImage
      {
        get
        {
          if(imageType != ImageType.EmbeddedImage)
          {
            throw new InvalidOperationException();
          }
          if(_embeddedImage == null)
          {
            throw new InvalidOperationException();
          }
          
          return  _embeddedImage;
        }
      }
      
      readonly EditableImageItem _editableImage;
      public EditableImageItem EditableImage
      {
        get
        {
          if(imageType != ImageType.EditableImage)
          {
            throw new InvalidOperationException();
          }
          if(_editableImage == null)
          {
            throw new InvalidOperationException();
          }
          
          return _editableImage;
        }
      }
      
      /// <summary>
      /// Private, so the Create methods are the only way to keep imageType and the payload in
      /// agreement.
      /// </summary>
      SpecificCacheItem(AssociatedTypedId<ImageType, string> specificId, ImageType imageType, AssetImageItem assetImage, EmbeddedImageItem embeddedImage, EditableImageItem editableImage)
      {
        SpecificId = specificId;

        this.imageType = imageType;
        _assetImage = assetImage;
        _embeddedImage = embeddedImage;
        _editableImage = editableImage;
      }
      
      public static SpecificCacheItem CreateAsset(AssociatedTypedId<ImageType, string> specificId, CyveZo.Common.AssetTypes.Texture asset, ConcreteTextureId graphId)
      {
        var item = new AssetImageItem(asset, graphId);
        return new SpecificCacheItem(specificId, ImageType.AssetImage, item, null, null);
      }
      
      public static SpecificCacheItem CreateEmbedded(AssociatedTypedId<ImageType, string> specificId, ConcreteTextureId graphId)
      {
        var item = new EmbeddedImageItem(graphId);
        return new SpecificCacheItem(specificId, ImageType.EmbeddedImage, null, item, null);
      }
      
      public static SpecificCacheItem CreateEditable(AssociatedTypedId<ImageType, string> specificId, ConcreteTextureId baseGraphId, LayerGroupMeta layerGroupMeta, ConcreteTextureId overrideGraphId)
      {
        var item = new EditableImageItem(baseGraphId, layerGroupMeta, overrideGraphId);
        return new SpecificCacheItem(specificId, ImageType.EditableImage, null, null, item);
      }
    }
  }
}
