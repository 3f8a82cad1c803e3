/*
 * Adds a graph skeleton for each additional skeleton in the model's base collection and in each
 * visible transferable's collection. Each entry is keyed by a specific id, so later builds reuse
 * the same graph skeleton and only update its body. Builds record used keys in the accessed cache
 * list. CleanupCache then removes graph skeletons and cache entries whose keys that list does not
 * contain, so it belongs after the builds that share the list. The result gets one entry per
 * skeleton, pairing the transferable id with the skeleton's graph id.
 */
using System;
using System.Collections.Generic;
using System.Linq;



using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.ModelGraph;
using CyveZo.Restorable;
using static CyveZo.Plugin.BoneTransformPluginImplementation;

namespace CyveZo.Editing
{
	public sealed class GraphAdditionalSkeletonBuilder
	{
		private class DefaultCacheItem : DefaultCacheItemWithoutAsset< string, ConcretePartId >
		{
			public DefaultCacheItem( string assetId, ConcretePartId graphId ) : base( assetId, graphId ) { }
		}

		/// <summary>
		/// Maps a specific id to the graph id generated for its skeleton.
		/// </summary>
		private class SpecificCacheItem : ISpecificCacheItem< string >
		{
			public string SpecificId
			{
				get;
				private set;
			}

			public ConcreteUnresolvedSkeletonId SkeletonId
			{
				get;
				private set;
			}

			public SpecificCacheItem( string specificId, ConcreteUnresolvedSkeletonId skeletonId )
			{
				SpecificId = specificId;
				SkeletonId = skeletonId;
			}
		}

		private NodeCache< string, string, DefaultCacheItem, SpecificCacheItem > cache = new NodeCache< string, string, DefaultCacheItem, SpecificCacheItem >();

		public void BuildAdditionalSkeletonForModel( Graph graph, RestorationInfo restorationInfo, GraphBuilderCollection graphBuilders, Model model, AccessedCacheListCollection accessedCacheLists, List< AssociatedUnresolvedSkeletonId > result )
		{
			// The base collection uses the literal "Base" in place of a transferable id.
			BuildAdditionalSkeletonForCollection( graph, restorationInfo, graphBuilders, "Base", model.BaseCollection, accessedCacheLists, result );
			foreach ( Transferable transferable in model.VisibleTransferables )
			{
				BuildAdditionalSkeletonForCollection( graph, restorationInfo, graphBuilders, transferable.Header.Id, transferable.Collection, accessedCacheLists, result );
			}
		}

		private void BuildAdditionalSkeletonForCollection( Graph graph, RestorationInfo restorationInfo, GraphBuilderCollection graphBuilders, string transferableId, SpecificCollection collection, AccessedCacheListCollection accessedCacheLists, List< AssociatedUnresolvedSkeletonId > result )
		{
			AdditionalSkeleton additionalSkeleton = collection.Addition.Skeleton;
			PartOrigin partOrigin = additionalSkeleton.PartOrigin;
			if ( partOrigin != null )
			{
				// For example, the base collection's part origin gets the id "Base-PartOrigin".
				string id = transferableId + "-PartOrigin";
				UnresolvedSkeleton skeleton = partOrigin.ToUnresolvedSkeleton();
				BuildSkeleton( graph, restorationInfo, graphBuilders, accessedCacheLists, id, transferableId, skeleton, result );
			}
			// Named skeletons are keyed by the transferable id plus the dictionary key, so the same
			// key in two collections maps to separate graph entries.
			foreach ( KeyValuePair< string, UnresolvedSkeleton > pair in additionalSkeleton.Skeletons )
			{
				string id           = transferableId + "-Named-" + pair.Key;
				UnresolvedSkeleton skeleton = pair.Value;
				BuildSkeleton( graph, restorationInfo, graphBuilders, accessedCacheLists, id, transferableId, skeleton, result );
			}
		}

		private void BuildSkeleton( Graph graph, RestorationInfo restorationInfo, GraphBuilderCollection graphBuilders, AccessedCacheListCollection accessedCacheLists, string specificId, string transferableId, UnresolvedSkeleton skeleton, List< AssociatedUnresolvedSkeletonId > result )
		{
			// The lookup and the add both go to the accessed skeleton list that CleanupCache later
			// reads.
			if ( !cache.TryGetSpecificItem( accessedCacheLists.AccessedAdditionalSkeletonCacheList, specificId, out SpecificCacheItem specificCacheItem ) )
			{
				Guid               guid       = Guid.NewGuid();
				// New graph id from a fresh GUID in "N" format: 32 hex digits with no hyphens.
				var                skeletonId = new ConcreteUnresolvedSkeletonId( guid.ToString( "N" ) );
				var concreteSkeleton = new ConcreteSkeleton< UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ConcreteUnresolvedSkeletonId >( skeletonId, skeleton );

				graph.ConcreteUnresolvedSkeletonCollection.Add( new RestorableWrapper< ConcreteSkeleton< UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ConcreteUnresolvedSkeletonId > >( restorationInfo, concreteSkeleton ) );

				specificCacheItem = new SpecificCacheItem( specificId, skeletonId );
				cache.AddSpecificItem( accessedCacheLists.AccessedAdditionalSkeletonCacheList, specificCacheItem );
			}
			// Existing entries get their body replaced only when it no longer equals the given
			// skeleton.
			ConcreteSkeleton< UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ConcreteUnresolvedSkeletonId > presetSkeleton = graph.ConcreteUnresolvedSkeletonCollection.Get( specificCacheItem.SkeletonId ).GetSync();
			if ( !presetSkeleton.SkeletonBody.Equals( skeleton ) )
			{
				presetSkeleton.UpdateSkeletonBody( skeleton );
			}

			// Added on every call, whether the entry came from the cache or was just created.
			result.Add( new AssociatedUnresolvedSkeletonId( transferableId, specificCacheItem.SkeletonId ) );
		}

		public void CleanupCache( Graph graph, AccessedCacheListCollection accessedCacheList )
		{
			// Keys are gathered first and removed after the loop, so the cache is not changed
			// while its keys are enumerated.
			var specificItemIdsToRemove = new List< string >();
			foreach ( string specificKey in cache.SpecificItems.Keys )
			{
				if ( !accessedCacheList.AccessedAdditionalSkeletonCacheList.AccessedSpecificKeys.Contains( specificKey ) )
				{
					CleanupSpecificItem( graph, specificKey );
					specificItemIdsToRemove.Add( specificKey );
				}
			}

			foreach ( string specificItemIdToRemove in specificItemIdsToRemove )
			{
				cache.RemoveSpecificItem( specificItemIdToRemove );
			}
		}

		private void CleanupSpecificItem( Graph graph, string specificKey )
		{
			// Removes the graph skeleton behind a cache entry. The caller removes the cache entry
			// itself.
			SpecificCacheItem specificCache = cache.GetSpecificItemWithoutRecording( specificKey );
			graph.ConcreteUnresolvedSkeletonCollection.Remove( specificCache.SkeletonId );
		}
	}
}
