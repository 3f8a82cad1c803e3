/*
 * Turns transferable groups from the editing Context into serialized custom item contents and
 * hands them to a CustomItemRegistry, either to save at once or to stash. SaveCustomItem clones
 * and re-identifies one group with its children and builds a PNG thumbnail. It then serializes the
 * clone and saves it under an id made from the source group's resource name and revision.
 * StashCustomItemsByType expands a category into its member types and serializes only the groups
 * that need saving. It stashes them all in one call. SaveStashedCustomItem later saves one stashed
 * entry under the id stored in that entry's own metadata.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.Saving;
using MilaBex.Studio.Thumbnail;
using CyveZo.Common;
using CyveZo.Common.Container;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing;
using Path = CyveZo.Common.TransferableTypes.Path;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public static class CustomItemSaveUtil
	{
		/// <summary>
		/// Maps a set category to the group types stashed together for it. For example, the FaceSet
		/// key expands to every type in FaceSetTransferableGroupTypes, while any key not listed
		/// stands only for itself.
		/// </summary>
		private static readonly Dictionary<string, string[]> s_transferableGroupTypeMapping = new Dictionary<string, string[]>
		{
			{ "TransferableGroupType.N00.Level0.ClothingSet", TransferableGroupType.ClothingSetTransferableGroupTypes },
			{ "TransferableGroupType.N00.Level0.HairSet"    , TransferableGroupType.HairSetTransferableGroupTypes     },
			{ "TransferableGroupType.N00.Level0.FaceSet"    , TransferableGroupType.FaceSetTransferableGroupTypes     },
			{ "TransferableGroupType.N00.Level1.EyeSet"     , TransferableGroupType.EyeSetTransferableGroupTypes      },
			{ "TransferableGroupType.N00.Level2.EyeballSet" , TransferableGroupType.EyeballSetTransferableGroupTypes  },
		};

		/// <summary>
		/// Returns the registry's result. A caller-supplied thumbnail texture is encoded and left
		/// for the caller to own. A texture composed by thumbnailProvider is destroyed right after
		/// encoding.
		/// </summary>
		public static bool SaveCustomItem(CustomItemRegistry customItemRegistry, Context context, VRoidCustomItemFileMetaData vroidCustomItemFileMetaData, string transferableGroupId, bool tryOverwrite, IThumbnailProvider thumbnailProvider, Texture2D specifiedThumbnailTexture = null)
		{
			TransferableGroupInfo info = context.GetActiveTransferableGroupInfo(transferableGroupId);
			(List<TransferableGroup> transferableGroups, List<Transferable> transferables, SpecificCollection baseCollection,
				Dictionary<string, string> transferableIdTable) = context.CloneAndReidentifyTransferableGroupRecursive(transferableGroupId, !tryOverwrite);

			// The table maps source ids to the clone's ids, so looking up the source group id
			// finds the cloned root. The indexer throws KeyNotFoundException if the root is absent
			// from it.
			string newTransferableGroupId = transferableIdTable[transferableGroupId];

			EncodedThumbnail encodedThumbnail = specifiedThumbnailTexture != null
				? CustomItemSerializationUtil.ToEncodedThumbnail(specifiedThumbnailTexture)
				: CustomItemSerializationUtil.ToEncodedThumbnailAndDestroyTexture(thumbnailProvider.GetComposedThumbnailTexture(info, transferables, context));

			// First throws InvalidOperationException if no cloned group carries the new root id.
			TransferableGroup transferableGroup = transferableGroups.First(t => t.Header.Id == newTransferableGroupId);
			V1CustomItemContents<VRoidCustomItemFileMetaData> v1CustomItemContents = CustomItemSerializationUtil.SerializeCustomItem(new CustomItemTransferableObject
			(
				customItemMetaData: new CustomItemMetaData
				(
					rootTransferableGroupResourceName: transferableGroup.Header.ResourceName,
					rootTransferableGroupId: transferableGroup.Header.Id,
					rootTransferableGroupRevision: transferableGroup.Header.Custom.Revision,
					rootTransferableGroupTypeId: transferableGroup.TypeId,
					displayName: transferableGroup.Header.DisplayName.UserDefinedString
				),
				transferables: transferables,
				transferableGroups: transferableGroups,
				baseCollection: baseCollection,
				encodedThumbnail: encodedThumbnail
			), vroidCustomItemFileMetaData);

			// The overwrite target comes from the active source group's info rather than from the
			// clone's re-identified header. This way the save targets the item registered for the
			// group as it stood before cloning.
			CustomItemId customItemId = new CustomItemId
			(
				resourceName: info.ResourceName,
				revision: info.Revision
			);

			return customItemRegistry.SaveCustomItem
			(
				v1CustomItemContents: v1CustomItemContents,
				customItemIdToOverwrite: customItemId,
				tryOverwrite: tryOverwrite
			);
		}

		/// <summary>
		/// Collects, for the category and its mapped types, every group present in the context that
		/// is customizable and needs saving. Each one is serialized with a freshly composed
		/// thumbnail, and the whole list is passed to the registry in a single StashCustomItems
		/// call.
		/// </summary>
		public static void StashCustomItemsByType(CustomItemRegistry customItemRegistry, Context context, VRoidCustomItemFileMetaData vroidCustomItemFileMetaData, string topTransferableGroupType, IThumbnailProvider thumbnailProvider)
		{
			// If topTransferableGroupType is mapped to other types, every available group of those types is stashed.
			if (!s_transferableGroupTypeMapping.TryGetValue(topTransferableGroupType, out string[] transferableGroupTypes))
			{
				// An unmapped type is stashed on its own, as a one-element list.
				transferableGroupTypes = new[] { topTransferableGroupType };
			}

			List<string> transferableGroupIds = new List<string>();
			foreach (string transferableGroupType in transferableGroupTypes)
			{
				string transferableGroupId = context.GetTransferableGroupIdOfType(transferableGroupType);
				// Types with no group in the context are skipped. If none remain, StashCustomItems
				// is still called with an empty list.
				if (!string.IsNullOrEmpty(transferableGroupId))
				{
					transferableGroupIds.Add(transferableGroupId);
				}
			}

			List<V1CustomItemContents<VRoidCustomItemFileMetaData>> customItemsToStash = new List<V1CustomItemContents<VRoidCustomItemFileMetaData>>();
			foreach (string transferableGroupId in transferableGroupIds)
			{
				TransferableGroupInfo info = context.GetActiveTransferableGroupInfo(transferableGroupId);
				// Groups whose type the registry does not accept as customizable are left out of
				// the stash.
				if (!customItemRegistry.CustomizableTransferableGroupTypes.Contains(info.Type))
				{
					continue;
				}
				// For example, an updated group is stashed. An unchanged group without an original
				// resource name is stashed only if the registry has no file for its resource name
				// and revision. An unchanged group that has an original resource name is skipped.
				CustomItemId customItemId = new CustomItemId(info.ResourceName, info.Revision);
				// item needs saving when it was updated, or when it has no original resource name and has not been saved yet
				if (info.UpdatedSinceLastRevision || (!info.HasOriginalResourceName && customItemRegistry.SearchFileCustomItem(customItemId) == null))
				{
					(List<TransferableGroup> transferableGroups, List<Transferable> transferables, SpecificCollection baseCollection,
						Dictionary<string, string> transferableIdTable) = context.CloneAndReidentifyTransferableGroupRecursive(transferableGroupId, false);

					string newTransferableGroupId = transferableIdTable[transferableGroupId];

					// Stashing always composes the thumbnail from the provider, and that texture
					// is destroyed once encoded.
					EncodedThumbnail encodedThumbnail = CustomItemSerializationUtil.ToEncodedThumbnailAndDestroyTexture(thumbnailProvider.GetComposedThumbnailTexture(info, transferables, context));

					TransferableGroup transferableGroup = transferableGroups.First(t => t.Header.Id == newTransferableGroupId);
					V1CustomItemContents<VRoidCustomItemFileMetaData> v1CustomItemContents = CustomItemSerializationUtil.SerializeCustomItem(new CustomItemTransferableObject
					(
						customItemMetaData: new CustomItemMetaData
						(
							rootTransferableGroupResourceName: transferableGroup.Header.ResourceName,
							rootTransferableGroupId: transferableGroup.Header.Id,
							rootTransferableGroupRevision: transferableGroup.Header.Custom.Revision,
							rootTransferableGroupTypeId: transferableGroup.TypeId,
							displayName: transferableGroup.Header.DisplayName.UserDefinedString
						),
						transferables: transferables,
						transferableGroups: transferableGroups,
						baseCollection: baseCollection,
						encodedThumbnail: encodedThumbnail
					), vroidCustomItemFileMetaData);
					customItemsToStash.Add(v1CustomItemContents);
				};
			}
			customItemRegistry.StashCustomItems(customItemsToStash);
		}

		/// <summary>
		/// Throws ArgumentException when nothing is stashed for the type. Otherwise the overwrite
		/// id is rebuilt from the root resource name and revision recorded in the stashed metadata.
		/// </summary>
		public static bool SaveStashedCustomItem(CustomItemRegistry customItemRegistry, string transferableGroupType, bool tryOverwrite)
		{
			StashedCustomItemModel stashedCustomItem = customItemRegistry.SearchStashedCustomItemByType(transferableGroupType);
			if (stashedCustomItem == null)
			{
				throw new ArgumentException($"TransferableGroupType: {transferableGroupType} is not stashed");
			}
			V1CustomItemContents<VRoidCustomItemFileMetaData> contents = stashedCustomItem.LoadCustomItemContents();
			CustomItemId customItemId = new CustomItemId(contents.customItemMetaData.rootTransferableGroupResourceName, contents.customItemMetaData.rootTransferableGroupRevision);
			return customItemRegistry.SaveCustomItem
			(
				v1CustomItemContents: contents,
				customItemIdToOverwrite: customItemId,
				tryOverwrite: tryOverwrite
			);
		}
	}
}
