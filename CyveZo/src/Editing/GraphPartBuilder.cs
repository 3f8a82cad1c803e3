/*
 * Builds the graph nodes for a model's parts: additional skeleton ids, graph materials, and, for
 * each overridden part, a part instance fed by a chain of mesh weld, mesh fringe, blend shape
 * synthesis and mesh bake plugin instances. Model traversal runs as enumerators that yield null
 * after each part group or collection, so a caller can spread the work over several steps; the
 * traversal actions only run while the enumerator is advanced. Specific-part nodes are cached per
 * transferable id and part id, so a later build rewires their inputs instead of creating them
 * again. Parts are built in two passes: the first builds materials and parts and gathers every
 * weld result id, and the second gives the full list to every fringe plugin. CleanupCache removes
 * the graph nodes of cache entries that the current build did not mark as accessed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using CyveZo.ModelIR.Attachment;
using CyveZo.ModelIR.Attachment.Unity;
using CyveZo.Plugin;
using static CyveZo.Plugin.BoneTransformPluginImplementation;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using Part = CyveZo.Common.SpecificTypes.Part;
using PartGroup = CyveZo.Common.SpecificTypes.PartGroup;
using Material = CyveZo.Common.SpecificTypes.Material;

namespace CyveZo.Editing
{
	public sealed class GraphPartBuilder
	{
		/// <summary>
		/// Specific items hold the id of every graph node created for one part, keyed by the owning
		/// transferable id and the part id, so BuildPart can reuse them and CleanupSpecificItem can
		/// remove them; default items are only read during cleanup in this class.
		/// </summary>
		private NodeCache<string, AssociatedId<string>, DefaultPartCacheItem, SpecificPartCacheItem> partCache =
			new NodeCache<string, AssociatedId<string>, DefaultPartCacheItem, SpecificPartCacheItem>();

		/// <summary>
		/// Appends to result one unresolved skeleton id for each additional skeleton asset of each
		/// overridden part in every visited part group, tagged with the transferable id; the list
		/// is not cleared first and merge groups are ignored. Nothing is built until the caller
		/// drains the returned enumerator.
		/// </summary>
		public System.Collections.IEnumerator BuildSkeletonsForModel(Graph graph,
			RestorationInfo restorationInfo,
			GraphBuilderCollection graphBuilders,
			Model model,
			AccessedCacheListCollection accessedCacheLists,
			List<AssociatedUnresolvedSkeletonId> result)
		{
			// TraverseModel only creates an iterator here; the lambda runs part group by part
			// group as the loop below advances it.
			var enumerator = TraverseModel
			(
				model: model,
				traverseAction:
				(transferableId, associatedBasePartGroup, associatedMergePartGroups) =>
				{
					BuildSkeletonsForPartGroup(
						graph: graph,
						restorationInfo: restorationInfo,
						graphBuilders: graphBuilders,
						transferableId: transferableId,
						associatedBasePartGroup: associatedBasePartGroup,
						accessedCacheLists: accessedCacheLists,
						result: result
					);
				}
			);
			// Forwards each step of the traversal so the caller's coroutine-style loop controls
			// the pace.
			while (enumerator.MoveNext())
			{
				yield return enumerator.Current;
			}
		}

		/// <summary>
		/// Builds materials and parts for every visited part group, then, after the whole model is
		/// done, sets the fringe candidate list on every part. The dictionaries select the mesh per
		/// part, blend shape values and bone-driven blend shape weights; all of them are read and
		/// none are changed here.
		/// </summary>
		public System.Collections.IEnumerator BuildSpecificPartsForModel(
			Graph graph,
			RestorationInfo restorationInfo,
			GraphBuilderCollection graphBuilders,
			Model model,
			AccessedCacheListCollection accessedCacheLists,
			Dictionary<string, List<MeshOverrideEntryWithPriority>> meshOverrides,
			Dictionary<string, HashSet<string>> flags,
			Dictionary<BlendShapeOverrideKey, float> blendShapeOverrides,
			Dictionary<string, float> boneTransformParameters
		)
		{
			// Shared by every BuildPart call in this build; each built part adds its weld result
			// id once, so it ends up holding one id per visited overridden part.
			var fringeCandidateWeldedMeshIdList = new List<IntermediateObjectId>();
			var enumerator = TraverseModel
			(
				model: model,
				traverseAction:
				(transferableId, associatedBasePartGroup, associatedMergePartGroups) =>
				{
					// Materials are built per part group before any of its parts, because
					// BuildPart looks up graph material ids in the two dictionaries made here; the
					// out variables are fresh for each group and captured by the inner lambda.
					BuildMaterialsForPartGroup
					(
						graph: graph,
						restorationInfo: restorationInfo,
						graphBuilders: graphBuilders,
						global: model.BaseCollection.Global,
						accessedCacheLists: accessedCacheLists,
						transferableId: transferableId,
						associatedBasePartGroup: associatedBasePartGroup,
						associatedMergePartGroups: associatedMergePartGroups,
						defaultGraphMaterialIds: out var defaultGraphMaterialIds,
						specificGraphMaterialIds: out var specificGraphMaterialIds
					);

					// Runs BuildPart once per overridden part of this group, with that part's
					// matching merge parts and the group's sub category.
					TraversePartGroup
					(
						associatedBasePartGroup: associatedBasePartGroup,
						associatedMergePartGroups: associatedMergePartGroups,
						traverseAction:
						(
							partGroupMergeKey,
							associatedBasePart,
							associatedMergeParts,
							partSubCategory
						) =>
						{
							BuildPart
							(
								graph: graph,
								restorationInfo: restorationInfo,
								graphBuilders: graphBuilders,
								global: model.BaseCollection.Global,
								transferableId: transferableId,
								partGroupMergeKey: partGroupMergeKey,
								associatedBasePart: associatedBasePart,
								associatedMergeParts: associatedMergeParts,
								accessedCacheLists: accessedCacheLists,
								meshOverrides: meshOverrides,
								flags: flags,
								blendShapeOverrides: blendShapeOverrides,
								boneTransformParameters: boneTransformParameters,
								partSubCategory: partSubCategory,
								fringeCandidateWeldedMeshIdList: fringeCandidateWeldedMeshIdList,
								defaultGraphMaterialIds: defaultGraphMaterialIds,
								specificGraphMaterialIds: specificGraphMaterialIds
							);
						}
					);
				}
			);
			// The first pass must be fully drained before the fringe array is made, or parts not
			// yet visited would be missing from it.
			while (enumerator.MoveNext())
			{
				yield return enumerator.Current;
			}

			// fringeCandidateWeldedMesh の追加が全パーツに対して行われないと driving parts が確定しないので
			// 安全に次ステップに移れない。
			var fringeCandidateWeldedMeshIdArray = new PluginInputArray(fringeCandidateWeldedMeshIdList.OfType<object>().ToArray());
			// The second pass walks the same groups in the same order, so every part reached here
			// was cached by BuildPart in the first pass.
			enumerator = TraverseModel
			(
				model: model,
				traverseAction:
				(transferableId, associatedBasePartGroup, associatedMergePartGroups) =>
				{
					TraversePartGroup
					(
						associatedBasePartGroup: associatedBasePartGroup,
						associatedMergePartGroups: associatedMergePartGroups,
						traverseAction:
						(
							partGroupMergeKey,
							associatedBasePart,
							associatedMergeParts,
							partSubCategory
						) =>
						{
							// Every part's fringe plugin receives the same array, which also
							// contains that part's own weld result.
							SetupFringeCandidates
							(
								graph: graph,
								associatedBasePart: associatedBasePart,
								accessedCacheLists: accessedCacheLists,
								fringeCandidateWeldedMeshIdArray: fringeCandidateWeldedMeshIdArray
							);
						}
					);
				}
			);
			while (enumerator.MoveNext())
			{
				yield return enumerator.Current;
			}
		}

		/// <summary>
		/// Receives the transferable id owning the base group ("Base" for the model's base
		/// collection), that group, and the groups from visible transferables merged with it; the
		/// list is empty for groups visited without merging.
		/// </summary>
		private delegate void TraverseAction
		(
			string transferableId,
			CollectionAssociated<PartGroup> associatedBasePartGroup,
			List<CollectionAssociated<PartGroup>> associatedMergePartGroups
		);

		/// <summary>
		/// Receives the merge key of the enclosing part group (not of the part), the overridden
		/// base part, its matching merge parts, and the group's sub category.
		/// </summary>
		private delegate void PartGroupTraverseAction
		(
			string partGroupMergeKey,
			CollectionAssociated<Part> associatedBasePart,
			List<CollectionAssociated<Part>> associatedMergeParts,
			PartSubCategory partSubCategory
		);

		/// <summary>
		/// Visits the base collection's groups together with their merge partners first, then the
		/// remaining groups of the base collection and of each visible transferable. Example: a
		/// base group with merge key K and a transferable group with K are handled once as a pair
		/// in the first phase, and the transferable group is skipped in the second because K is in
		/// the set.
		/// </summary>
		private System.Collections.IEnumerator TraverseModel(Model model, TraverseAction traverseAction)
		{
			// Filled by the first phase and read by the second; it is the only state passed
			// between them.
			var processedMergeKeys = new HashSet<string>();

			// NOTE:
			// マージキー持ってる奴を先に処理する
			var enumerator = TraverseMergableSpecificParts(model, processedMergeKeys, traverseAction);
			while (enumerator.MoveNext())
			{
				yield return enumerator.Current;
			}

			// 残りを処理する
			enumerator = TraverseNonMergableSpecificParts(model, processedMergeKeys, traverseAction);
			while (enumerator.MoveNext())
			{
				yield return enumerator.Current;
			}
		}

		/// <summary>
		/// For each base part group, gathers every part group of every visible transferable whose
		/// merge key equals the base group's, then calls the action with "Base" and one yield per
		/// base group.
		/// </summary>
		private System.Collections.IEnumerator TraverseMergableSpecificParts(Model model,
			HashSet<string> processedMergeKeys,
			TraverseAction traverseAction)
		{
			var baseCollection = model.BaseCollection;
			var baseBase = baseCollection.Base;
			foreach (var basePartGroup in baseBase.PartGroups.Values)
			{
				var mergePartGroupList = new List<CollectionAssociated<PartGroup>>();
				// Only non-null keys are recorded, so the second phase never skips a group because
				// it lacks a merge key.
				if (basePartGroup.MergeKey != null)
				{
					processedMergeKeys.Add(basePartGroup.MergeKey);
				}

				foreach (var transferable in model.VisibleTransferables)
				{
					var transferableCollection = transferable.Collection;
					foreach (var otherPartGroup in transferableCollection.Base.PartGroups.Values)
					{
						if (basePartGroup.MergeKey == otherPartGroup.MergeKey)
						{
							mergePartGroupList.Add(new CollectionAssociated<PartGroup>
								(transferable.Header.Id, transferableCollection, otherPartGroup));
						}
					}
				}

				// The base group is tagged with the literal "Base", which is also the transferable
				// id passed to the action and later used in part and material cache keys.
				var associatedBasePartGroup = new CollectionAssociated<PartGroup>("Base", model.BaseCollection, basePartGroup);
				traverseAction.Invoke("Base", associatedBasePartGroup, mergePartGroupList);
				yield return null;
			}
		}

		/// <summary>
		/// Yields once after the base collection and once after each visible transferable, not once
		/// per group.
		/// </summary>
		private System.Collections.IEnumerator TraverseNonMergableSpecificParts(Model model,
			HashSet<string> processedMergeKeys,
			TraverseAction traverseAction)
		{
			TraverseNonMergableSpecificPartsAux("Base", model.BaseCollection, processedMergeKeys, traverseAction);
			yield return null;

			foreach (var transferable in model.VisibleTransferables)
			{
				var transferableCollection = transferable.Collection;
				TraverseNonMergableSpecificPartsAux
				(
					transferable.Header.Id,
					transferableCollection,
					processedMergeKeys,
					traverseAction
				);
				yield return null;
			}
		}

		private void TraverseNonMergableSpecificPartsAux
		(
			string transferableId,
			SpecificCollection collection,
			HashSet<string> processedMergeKeys,
			TraverseAction traverseAction
		)
		{
			// Groups whose merge key was claimed by a base group were already visited with their
			// partner and are skipped; groups without a merge key, or with one no base group has,
			// are visited alone.
			foreach (var partGroup in collection.Base.PartGroups.Values)
			{
				if (partGroup.MergeKey != null && processedMergeKeys.Contains(partGroup.MergeKey))
				{
					continue;
				}

				// An empty merge list means BuildMaterialsForPartGroup and TraversePartGroup find
				// no merge partners for this group.
				var mergePartGroupList = new List<CollectionAssociated<PartGroup>>();
				var associatedBasePartGroup = new CollectionAssociated<PartGroup>(transferableId, collection, partGroup);
				traverseAction.Invoke(transferableId, associatedBasePartGroup, mergePartGroupList);
			}
		}

		private void BuildSkeletonsForPartGroup(
			Graph graph,
			RestorationInfo restorationInfo,
			GraphBuilderCollection graphBuilders,
			string transferableId,
			CollectionAssociated<PartGroup> associatedBasePartGroup,
			AccessedCacheListCollection accessedCacheLists,
			List<AssociatedUnresolvedSkeletonId> result
		)
		{
			// Only entries with Override status carry a part; all other statuses contribute no
			// skeletons.
			var partOverride = associatedBasePartGroup.Data.PartOverrides;
			foreach (var partOverrideEntry in partOverride.Values)
			{
				if (partOverrideEntry.Status != PartOverrideStatus.Override)
				{
					continue;
				}

				var part = partOverrideEntry.OverridePart;
				// The part is tied to its group's collection, which is passed on so the skeleton
				// assets are resolved against that collection.
				var associatedSpecificPart = new CollectionAssociated<Part>(
					transferableId,
					associatedBasePartGroup.Collection,
					part);

				BuildSkeletonsForPart(
					graph: graph,
					restorationInfo: restorationInfo,
					graphBuilders: graphBuilders,
					transferableId: transferableId,
					associatedBasePart: associatedSpecificPart,
					accessedCacheLists: accessedCacheLists,
					result: result
				);
			}
		}

		private void BuildSkeletonsForPart(
			Graph graph,
			RestorationInfo restorationInfo,
			GraphBuilderCollection graphBuilders,
			string transferableId,
			CollectionAssociated<Part> associatedBasePart,
			AccessedCacheListCollection accessedCacheLists,
			List<AssociatedUnresolvedSkeletonId> result
		)
		{
			// One unresolved skeleton id is added per entry here, so a part with three additional
			// skeleton ids adds three results.
			var assetSkeletonIds = associatedBasePart.Data.Asset.AdditionalSkeletonIds;
			foreach (var assetSkeletonId in assetSkeletonIds)
			{
				var unresolvedSkeletonId =
					graphBuilders.GraphSkeletonBuilder.EnsureAndGetDefaultGraphId(
						graph: graph,
						restorationInfo: restorationInfo,
						graphBuilders: graphBuilders,
						specificCollection: associatedBasePart.Collection,
						accessedCacheLists: accessedCacheLists,
						assetId: assetSkeletonId
					);
				
				result.Add(new AssociatedUnresolvedSkeletonId(transferableId, unresolvedSkeletonId));
			}
		}

		/// <summary>
		/// Fills two maps for the parts of one group: graph ids of default materials keyed by asset
		/// material id, for slots using the default, and graph ids of specific materials keyed by
		/// base transferable id and material definition id, for overridden slots. Every graph
		/// material is built with the group asset's sub category.
		/// </summary>
		private void BuildMaterialsForPartGroup(
			Graph graph,
			RestorationInfo restorationInfo,
			GraphBuilderCollection graphBuilders,
			Global global,
			AccessedCacheListCollection accessedCacheLists,
			string transferableId,
			CollectionAssociated<PartGroup> associatedBasePartGroup,
			List<CollectionAssociated<PartGroup>> associatedMergePartGroups,
			out Dictionary<string, MaterialId> defaultGraphMaterialIds,
			out Dictionary<AssociatedId<string>, MaterialId> specificGraphMaterialIds
		)
		{
			var associatedBaseTransferableId = associatedBasePartGroup.TransferableId;
			var associatedBaseCollection = associatedBasePartGroup.Collection;
			var associatedBasePartGroupData = associatedBasePartGroup.Data;
			var partSubCategory = associatedBasePartGroupData.Asset.PartSubCategory;

			defaultGraphMaterialIds = new Dictionary<string, MaterialId>();
			specificGraphMaterialIds = new Dictionary<AssociatedId<string>, MaterialId>();

			var partGroupData = associatedBasePartGroupData;
			var partOverrides = partGroupData.PartOverrides;
			foreach (var partOverride in partOverrides.Values)
			{
				if (partOverride.Status != PartOverrideStatus.Override)
				{
					continue;
				}

				var part = partOverride.OverridePart;
				var materialOverrides = part.MaterialOverrides;
				foreach (var materialOverrideEntry in materialOverrides)
				{
					var associatedMergeMaterials = new Dictionary<AssociatedId<string>, CollectionAssociated<Material>>();

					var slotName = materialOverrideEntry.Key;
					var materialOverride = materialOverrideEntry.Value;
					switch (materialOverride.Status)
					{
						// A slot using its default material is resolved from the part asset's
						// material table and gets no merge materials.
						case NonRemovableOverrideStatus.UseDefault:
						{
							var fallbackMaterialId = part.Asset.MaterialIds[slotName];
							var graphMaterialId = graphBuilders.GraphMaterialBuilder.EnsureAndGetDefaultGraphId
							(
								graph: graph,
								restorationInfo: restorationInfo,
								graphBuilders: graphBuilders,
								accessedCacheLists: accessedCacheLists,
								global: global,
								specificCollection: associatedBaseCollection,
								assetId: fallbackMaterialId,
								associatedMergeMaterials: new CollectionAssociated<Material>[0],
								partSubCategory: partSubCategory
							);

							// If several slots share one asset material, they share one entry,
							// holding the id from the last EnsureAndGetDefaultGraphId call.
							defaultGraphMaterialIds[fallbackMaterialId] = graphMaterialId;
							break;
						}
						case NonRemovableOverrideStatus.Override:
						{
							var materialDefinitionId = materialOverride.OverrideWithDisableFlag.OverrideValueId;
							// A definition already built for this group is not built again, even
							// when several slots or parts of the group override with it.
							if (specificGraphMaterialIds.ContainsKey(
								new AssociatedId<string>(associatedBaseTransferableId, materialDefinitionId)))
							{
								break;
							}

							var baseMaterial = new CollectionAssociated<Material>(
								associatedBaseTransferableId,
								associatedBaseCollection,
								associatedBaseCollection.Common.Materials[materialDefinitionId]);

							// Rescans every slot of the same part for overrides with this
							// definition; for each such slot, the same slot name is looked up on
							// the matching parts of the merge groups to collect their override
							// materials.
							foreach (var mergeMaterialOverrideEntry in materialOverrides)
							{
								var mergeMaterialOverride = mergeMaterialOverrideEntry.Value;
								if (mergeMaterialOverride.Status != NonRemovableOverrideStatus.Override)
								{
									continue;
								}

								var mergeMaterialDefinitionId = mergeMaterialOverride.OverrideWithDisableFlag.OverrideValueId;
								if (mergeMaterialDefinitionId != materialDefinitionId)
								{
									continue;
								}
								
								// A part without a merge key has no merge partners, so its
								// specific material is built from the base material alone.
								if (part.MergeKey == null)
								{
									continue;
								}

								foreach (var associatedMergePartGroup in associatedMergePartGroups)
								{
									var associatedMergeTransferableId = associatedMergePartGroup.TransferableId;
									var associatedMergeCollection = associatedMergePartGroup.Collection;
									var mergePartGroupData = associatedMergePartGroup.Data;
									var mergeOverrides = mergePartGroupData.PartOverrides;
									foreach (var mergePartOverride in mergeOverrides.Values)
									{
										if (mergePartOverride.Status != PartOverrideStatus.Override)
										{
											continue;
										}

										var otherPart = mergePartOverride.OverridePart;

										// NOTE:
										// マージキーが異なる場合はそもそも対象ではない
										if (part.MergeKey != otherPart.MergeKey)
										{
											continue;
										}

										// Merge parts that lack this slot, or that keep the
										// default in it, add nothing.
										if (!otherPart.MaterialOverrides
											.TryGetValue(mergeMaterialOverrideEntry.Key, out var otherMaterialOverride))
										{
											continue;
										}

										if (otherMaterialOverride.Status != NonRemovableOverrideStatus.Override)
										{
											continue;
										}

										var otherMaterialId = otherMaterialOverride.OverrideWithDisableFlag.OverrideValueId;
										// Keying by merge transferable id and material id
										// collapses duplicates: two slots matching the same
										// material in one transferable add a single entry.
										associatedMergeMaterials[
											new AssociatedId<string>(associatedMergeTransferableId, otherMaterialId)] =
											new CollectionAssociated<Material>
											(
												associatedMergeTransferableId,
												associatedMergeCollection,
												associatedMergeCollection.Common.Materials[otherMaterialId]
											);
									}
								}
							}

							// One specific graph material is built from the base material plus
							// every collected merge material, and stored under the base
							// transferable id and the definition id that BuildPart uses for its
							// lookup.
							specificGraphMaterialIds[new AssociatedId<string>(associatedBaseTransferableId, materialDefinitionId)] =
								graphBuilders.GraphMaterialBuilder.EnsureAndGetSpecificGraphId
								(
									graph: graph,
									restorationInfo: restorationInfo,
									graphBuilders: graphBuilders,
									accessedCacheLists: accessedCacheLists,
									global: global,
									associatedBaseMaterial: baseMaterial,
									associatedMergeMaterials: associatedMergeMaterials.Values,
									partSubCategory: partSubCategory
								);

							break;
						}
						default:
						{
							// Only the two known statuses are handled; any other value stops the
							// build with an exception.
							throw new InvalidOperationException(
								$"Unknown NonRemovableOverrideStatus: {materialOverride}");
						}
					}
				}
			}
		}

		/// <summary>
		/// For each overridden part of the base group, collects overridden parts of the merge
		/// groups that share its non-null merge key, then calls the action with the group's merge
		/// key and the group asset's sub category. A part without a merge key gets an empty merge
		/// list.
		/// </summary>
		private void TraversePartGroup(
			CollectionAssociated<PartGroup> associatedBasePartGroup,
			List<CollectionAssociated<PartGroup>> associatedMergePartGroups,
			PartGroupTraverseAction traverseAction
		)
		{
			var partGroupData = associatedBasePartGroup.Data;
			var partOverrides = partGroupData.PartOverrides;
			foreach (var partOverride in partOverrides.Values)
			{
				var associatedMergeParts = new List<CollectionAssociated<Part>>();
				if (partOverride.Status != PartOverrideStatus.Override)
				{
					continue;
				}

				var part = partOverride.OverridePart;
				if (part.MergeKey != null)
				{
					foreach (var associatedMergePartGroup in associatedMergePartGroups)
					{
						var associatedMergeCollection = associatedMergePartGroup.Collection;
						var mergePartGroupData = associatedMergePartGroup.Data;
						var mergeOverrides = mergePartGroupData.PartOverrides;
						foreach (var mergePartOverride in mergeOverrides.Values)
						{
							if (mergePartOverride.Status != PartOverrideStatus.Override)
							{
								continue;
							}

							var mergePart = mergePartOverride.OverridePart;
							// Parts with a different merge key in a matching group are not merge
							// partners.
							if (part.MergeKey != mergePart.MergeKey)
							{
								continue;
							}

							var associatedMergePartData = new CollectionAssociated<Part>
							(
								associatedMergePartGroup.TransferableId,
								associatedMergeCollection,
								mergePart
							);
							associatedMergeParts.Add(associatedMergePartData);
						}
					}
				}

				var associatedBasePartData = new CollectionAssociated<Part>(
					associatedBasePartGroup.TransferableId,
					associatedBasePartGroup.Collection,
					part
				);
				
				traverseAction.Invoke(
					partGroupData.MergeKey,
					associatedBasePartData,
					associatedMergeParts,
					partGroupData.Asset.PartSubCategory
				);
			}
		}

		/// <summary>
		/// Gets or creates the graph nodes for one part, then rewires all their inputs for this
		/// build: selected mesh, fringe, skeleton transforms, normal smoothing, categories, landing
		/// meshes, materials, blend shape synthesis and values, and spring bone settings. Needs the
		/// material maps of this part's group to be filled already, and appends the part's weld
		/// result id to the fringe list.
		/// </summary>
		private void BuildPart(
			Graph graph,
			RestorationInfo restorationInfo,
			GraphBuilderCollection graphBuilders,
			Global global,
			string transferableId,
			string partGroupMergeKey,
			CollectionAssociated<Part> associatedBasePart,
			List<CollectionAssociated<Part>> associatedMergeParts,
			AccessedCacheListCollection accessedCacheLists,
			Dictionary<string, List<MeshOverrideEntryWithPriority>> meshOverrides,
			Dictionary<string, HashSet<string>> flags,
			Dictionary<BlendShapeOverrideKey, float> blendShapeOverrides,
			Dictionary<string, float> boneTransformParameters,
			PartSubCategory partSubCategory,
			List<IntermediateObjectId> fringeCandidateWeldedMeshIdList,
			Dictionary<string, MaterialId> defaultGraphMaterialIds,
			Dictionary<AssociatedId<string>, MaterialId> specificGraphMaterialIds)
		{
			var basePart = associatedBasePart.Data;

			// ------------------------------
			// キャッシュ確認
			var associatedBasePartId = new AssociatedId<string>(associatedBasePart.TransferableId, basePart.Id);
			// On a miss, the plugin instances, their output objects, the baked mesh and the part
			// instance are created once and cached; on a hit all of them are reused and only the
			// inputs below are set again.
			if (!partCache.TryGetSpecificItem(accessedCacheLists.AccessedPartCacheList,
				associatedBasePartId,
				out var cacheItem))
			{
				var serializedAttachmentDelegates = new List<IAttachmentDelegate>();
				// Only attachments that carry VRM spring bone data become delegates; other
				// attachment contents are not used.
				foreach (var serializedAttachmentDelegateId in basePart.Asset.SerializedAttachmentDelegateIds)
				{
					var serializedAttachment = restorationInfo.AssetStorage
						.GetAsset<SerializableAttachment, Attachment>(serializedAttachmentDelegateId);
					if (serializedAttachment.VrmSpringBoneAttachment != null)
					{
						serializedAttachmentDelegates.Add(
							new VRMSpringBoneAttachmentDelegate(
								serializedAttachment.VrmSpringBoneAttachment,
								transferableId));
					}
				}

				// ------------------------------
				// MeshWeldPluginInstance
				var meshWeldPlugin = new MeshWeldPluginImplementation();
				// Every node id is a new GUID in "N" format, so ids never repeat across builds;
				// they stay stable only through the cache item.
				var meshWeldPluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
				var meshWeldPluginInstance = new PluginInstance(
					meshWeldPluginInstanceId,
					new PluginId("MeshWeld"),
					graph,
					meshWeldPlugin
				);
				// Each plugin is initialized before it is added to the graph and before any input
				// is set.
				meshWeldPluginInstance.InvokeInitialize();
				graph.PluginInstanceCollection.Add(meshWeldPluginInstance);

				// MeshWeldResultIntermediateObject
				var meshWeldResultIntermediateObjectId = new IntermediateObjectId(Guid.NewGuid().ToString("N"));
				// The intermediate object exposes this plugin's output key as a graph value, which
				// the fringe plugin takes as its input below.
				var meshWeldResultIntermediateObject = new IntermediateObject(
					meshWeldResultIntermediateObjectId,
					graph,
					meshWeldPluginInstanceId,
					MeshWeldPluginImplementation.MeshWeldResultOutputKey
				);
				graph.IntermediateObjectCollection.Add(meshWeldResultIntermediateObject);

				// ------------------------------
				// MeshFringePluginInstance
				var meshFringePlugin = new MeshFringePluginImplementation();
				var meshFringePluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
				var meshFringePluginInstance = new PluginInstance(
					meshFringePluginInstanceId,
					new PluginId("MeshFringe"),
					graph,
					meshFringePlugin
				);
				meshFringePluginInstance.InvokeInitialize();
				graph.PluginInstanceCollection.Add(meshFringePluginInstance);

				// MeshFringeResultIntermediateObject
				var meshFringeResultIntermediateObjectId = new IntermediateObjectId(Guid.NewGuid().ToString("N"));
				var meshFringeResultIntermediateObject = new IntermediateObject(
					meshFringeResultIntermediateObjectId,
					graph,
					meshFringePluginInstanceId,
					MeshFringePluginImplementation.MeshFringeResultOutputKey
				);
				graph.IntermediateObjectCollection.Add(meshFringeResultIntermediateObject);

				// ------------------------------
				// BlendShapeSynthesizePluginInstance
				var blendShapePlugin = new BlendShapeSynthesizePluginImplementation();
				var blendShapeResolvedSynthesis = new ResolvedBlendShapeSynthesis();

				var blendShapeSynthesizePluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
				var blendShapeSynthesizePluginInstance = new PluginInstance(
					blendShapeSynthesizePluginInstanceId,
					new PluginId("BlendShapeSynthesize"),
					graph,
					blendShapePlugin
				);
				blendShapeSynthesizePluginInstance.InvokeInitialize();
				// The same synthesis object is stored in the cache item, so ResolveInplace on the
				// cache item later changes what this plugin uses.
				blendShapePlugin.ResolvedBlendShapeSynthesis = blendShapeResolvedSynthesis;
				graph.PluginInstanceCollection.Add(blendShapeSynthesizePluginInstance);

				// SynthesizeResultIntermediateObject
				var synthesizedBlendShapesIntermediateObjectId = new IntermediateObjectId(Guid.NewGuid().ToString("N"));
				var synthesizedBlendShapesIntermediateObject = new IntermediateObject(
					synthesizedBlendShapesIntermediateObjectId,
					graph,
					blendShapeSynthesizePluginInstanceId,
					BlendShapeSynthesizePluginImplementation.SynthesizedBlendShapesOutputKey
				);
				graph.IntermediateObjectCollection.Add(synthesizedBlendShapesIntermediateObject);

				// ------------------------------
				// MeshBakePluginInstance
				var meshBakePlugin = new MeshBakePluginImplementation();
				var meshBakePluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
				var meshBakePluginInstance = new PluginInstance(
					meshBakePluginInstanceId,
					new PluginId("MeshBake"),
					graph,
					meshBakePlugin
				);
				meshBakePluginInstance.InvokeInitialize();
				// The transferable id and the dynamic blend shape keys are set only when the
				// plugin is created; a cached plugin keeps the values from its first build.
				meshBakePlugin.transferableId = transferableId;

				// MeshBakeResultProceduralResolvedMesh
				var blendShapeValueSet =
					restorationInfo.AssetStorage.GetAsset<Common.AssetTypes.BlendShapeValueSet, Protobuf.BlendShapeValueSet>(
						basePart.Asset.BlendShapeValueSetId);
				// Only keys flagged dynamic in the part's blend shape value set are passed, as
				// their compat keys.
				meshBakePlugin.dynamicBlendShapeCompatKeys =
					blendShapeValueSet.Keys.Where(key => key.IsDynamic).Select(key => key.CompatKey).ToArray();

				graph.PluginInstanceCollection.Add(meshBakePluginInstance);

				var meshBakeResultProceduralResolvedMeshId = new ProceduralResolvedMeshId(Guid.NewGuid().ToString("N"));
				var meshBakeResultProceduralResolvedMesh = new ProceduralResolvedMesh(
					meshBakeResultProceduralResolvedMeshId,
					graph,
					meshBakePluginInstanceId,
					MeshBakePluginImplementation.MeshOutputKey
				);
				// The baked mesh is the part's mesh node; it is wrapped with restorationInfo
				// before it is added to the graph.
				graph.ProceduralResolvedMeshCollection.Add(
					new RestorableWrapper<ProceduralResolvedMesh>(restorationInfo,
						meshBakeResultProceduralResolvedMesh));

				// ------------------------------
				// PartInstance      
				var partId = new ConcretePartId(Guid.NewGuid().ToString("N"));
				// Categories, materials and skeletons start empty and are set on every build
				// below; the object name override, if any, replaces the asset's object name.
				var partInstance = new ConcretePart(
					partId,
					false,
					new PartCategory[0],
					meshBakeResultProceduralResolvedMeshId,
					new KeyedMaterialId[0],
					new SkeletonId[0],
					serializedAttachmentDelegates,
					new Dictionary<string, float>(),
					null,
					transferableId,
					basePart.ObjectNameOverride ?? basePart.Asset.ObjectName
				);
				graph.PartInstanceCollection.Add(partInstance);

				cacheItem = new SpecificPartCacheItem(
					associatedBasePartId,
					basePart.Asset,
					partId,
					meshBakeResultProceduralResolvedMeshId,
					meshWeldResultIntermediateObjectId,
					meshFringeResultIntermediateObjectId,
					synthesizedBlendShapesIntermediateObjectId,
					meshWeldPluginInstanceId,
					meshFringePluginInstanceId,
					blendShapeSynthesizePluginInstanceId,
					meshBakePluginInstanceId,
					blendShapeResolvedSynthesis
				);
				// Adding through the accessed list marks the entry as used, so CleanupCache in
				// this build keeps it.
				partCache.AddSpecificItem(accessedCacheLists.AccessedPartCacheList, cacheItem);
			}

			// ------------------------------
			// キャッシュ確認ここまで
			var partInstance2 = graph.PartInstanceCollection.Get(cacheItem.GraphId);

			// The cache item holds only ids, so the live nodes are fetched from the graph on every
			// build.
			var meshWeldPluginInstance2 = graph.PluginInstanceCollection.Get(cacheItem.MeshWeldPluginInstanceId);
			var meshFringePluginInstance2 = graph.PluginInstanceCollection.Get(cacheItem.MeshFringePluginInstanceId);
			var blendShapeSynthesizePluginInstance2 =
				graph.PluginInstanceCollection.Get(cacheItem.BlendShapeSynthesizePluginInstanceId);
			var meshBakePluginInstance2 = graph.PluginInstanceCollection.Get(cacheItem.MeshBakePluginInstanceId);

			// overridesに応じて適切なmeshIdを選択する
			// 選んだmeshIdをassetStorageに渡して解決する
			string meshId;
			var meshOverrideKey = basePart.Asset.MeshOverrideKey;
			// The first override entry whose negative flags are all absent and whose positive
			// flags are all present wins. Example: flags {A} with entries [(negative {A}),
			// (positive {A})] skips the first and picks the second. Without a flag set, only
			// entries with no positive flags can match.
			if (meshOverrideKey != null && meshOverrides.TryGetValue(meshOverrideKey, out var overrides))
			{
				if (!flags.TryGetValue(meshOverrideKey, out var flagSet))
				{
					flagSet = new HashSet<string>();
				}

				meshId = basePart.Asset.MeshId; // fallback することもあるです
				foreach (var meshOverride in overrides)
				{
					var condition = meshOverride.entry.Condition;
					var negatives = condition.NegativeFlags;
					var positives = condition.PositiveFlags;

					if (negatives.Any(negative => flagSet.Contains(negative)))
					{
						continue;
					}

					if (!positives.All(positive => flagSet.Contains(positive)))
					{
						continue;
					}

					// NOTE: 条件満たしました
					meshId = meshOverride.entry.MeshId;
					break;
				}
			}
			else
			{
				meshId = basePart.Asset.MeshId; // fallback するです
			}

			// ここでinput設定 vvv
			var defaultMeshResolver = graphBuilders.GraphMeshBuilder;
			// Weld and synthesis both take the default graph mesh for the same selected mesh id,
			// so a mesh override changes both.
			meshWeldPluginInstance2.SetInput(MeshWeldPluginImplementation.MeshInputKey,
				defaultMeshResolver.EnsureAndGetDefaultGraphId(
					graph: graph,
					restorationInfo: restorationInfo,
					graphBuilders: graphBuilders,
					accessedCacheLists: accessedCacheLists,
					assetId: meshId
				));

			// NOTE:
			// fringeの確定はPartの解析が全体的に終わってからなので
			// 一旦これだけ登録しますです
			fringeCandidateWeldedMeshIdList.Add(cacheItem.MeshWeldResultIntermediateObjectId);

			// The data path is selected mesh to weld, weld to fringe, and fringe into bake,
			// together with the whole-skeleton transforms and the synthesized blend shapes.
			meshFringePluginInstance2.SetInput(MeshFringePluginImplementation.WeldedMeshInputKey,
				cacheItem.MeshWeldResultIntermediateObjectId);
			blendShapeSynthesizePluginInstance2.SetInput(BlendShapeSynthesizePluginImplementation.MeshInputKey,
				defaultMeshResolver.EnsureAndGetDefaultGraphId(
					graph: graph,
					restorationInfo: restorationInfo,
					graphBuilders: graphBuilders,
					accessedCacheLists: accessedCacheLists,
					assetId: meshId
				));
			meshBakePluginInstance2.SetInput(MeshBakePluginImplementation.MeshInputKey,
				cacheItem.MeshFringeResultIntermediateObjectId);
			meshBakePluginInstance2.SetInput(MeshBakePluginImplementation.SkeletonTransformsInputKey,
				graphBuilders.WholeSkeletonTransformsId);
			meshBakePluginInstance2.SetInput(MeshBakePluginImplementation.SynthesizedBlendShapesInputKey,
				cacheItem.SynthesizedBlendShapesIntermediateObjectId);

			// Only the three face merge keys listed take the global face smoothing intensity;
			// every other part gets 0.
			var faceNormalSmoothingIntensity = basePart.MergeKey == "MergeKey.Part.F00.Face" ||
				basePart.MergeKey == "MergeKey.Part.M00.Face" ||
				basePart.MergeKey == "MergeKey.Part.N00.Face"
				? global.FaceNormalSmoothingParameters.Intensity
				: 0f;
			meshBakePluginInstance2.SetInput(MeshBakePluginImplementation.NormalSmoothingIntensityInputKey,
				faceNormalSmoothingIntensity);

			// NOTE:
			// PartCategoryのセットでは、Assetのインスタンスを参照しない
			partInstance2.PartCategories = basePart.Asset.PartCategories.Select(x => new PartCategory(x)).ToArray();
			// Landing meshes are chosen by the landing category or by a merge key containing
			// "_Shoes"; the id is appended on every build, so the caller must reset the list
			// between builds.
			if (partInstance2.PartCategories.Contains(FootAdjustmentPluginImplementation.LandingPartCategory) ||
				basePart.MergeKey != null && basePart.MergeKey.Contains("_Shoes"))
			{
				graphBuilders.LandingMeshIds.Add(cacheItem.ProceduralResolvedMeshId);
			}

			partInstance2.AdditionalSkeletons = new SkeletonId[0];

			// ここでMaterial設定 vvv
			var materialOverrides = basePart.MaterialOverrides;
			var materialIds = new List<KeyedMaterialId>();
			// Slots are resolved in the order of the part's overrides; a lookup fails with
			// KeyNotFoundException if BuildMaterialsForPartGroup did not fill that key for this
			// group.
			foreach (var materialOverrideEntry in materialOverrides)
			{
				var slotName = materialOverrideEntry.Key;
				var materialOverride = materialOverrideEntry.Value;

				MaterialId graphMaterialId;
				switch (materialOverride.Status)
				{
					case NonRemovableOverrideStatus.UseDefault:
					{
						var materialId = basePart.Asset.MaterialIds[slotName];
						graphMaterialId = defaultGraphMaterialIds[materialId];
						break;
					}
					case NonRemovableOverrideStatus.Override:
					{
						var overrideMaterialId = materialOverride.OverrideWithDisableFlag.OverrideValueId;
						graphMaterialId = specificGraphMaterialIds[
							new AssociatedId<string>(associatedBasePart.TransferableId, overrideMaterialId)];
						break;
					}
					default:
					{
						throw new InvalidOperationException(
							$"Unknown NonRemovableOverrideStatus: {materialOverride.Status}");
					}
				}

				materialIds.Add(new KeyedMaterialId(slotName, graphMaterialId));
			}

			partInstance2.MaterialIds = materialIds.ToArray();

			// Only the face and eye-extra merge keys resolve their synthesis from global
			// parameters; other parts keep theirs unchanged.
			switch (basePart.MergeKey)
			{
				case "MergeKey.Part.N00.Face":
				{
					cacheItem.ResolvedBlendShapeSynthesis.ResolveInplace(
						global.BlendShapeSynthesisParameters.FacePartBlendShapeSynthesis,
						graphBuilders.BuildAllBlendShapes);
					break;
				}
				case "MergeKey.Part.N00.EyeExtra":
				{
					cacheItem.ResolvedBlendShapeSynthesis.ResolveInplace(
						global.BlendShapeSynthesisParameters.EyeExtraPartBlendShapeSynthesis,
						graphBuilders.BuildAllBlendShapes);
					break;
				}
			}

			// Later writes win: base part values first, then each merge part's values for the same
			// compat keys, then explicit overrides for this group and part merge key. Example:
			// base sets k=0.2, a merge part sets k=0.5, an override sets k=1, so 1 is used.
			var blendShapeMap = new Dictionary<string, float>();

			CollectBlendShapeValue(
				blendShapeMap,
				associatedBasePart,
				boneTransformParameters
			);

			foreach (var associatedMergePart in associatedMergeParts)
			{
				CollectBlendShapeValue(
					blendShapeMap,
					associatedMergePart,
					boneTransformParameters
				);
			}

			foreach (var blendShapeIndexEntry in blendShapeOverrides)
			{
				var key = blendShapeIndexEntry.Key;
				// Overrides must match both the enclosing group's merge key and this part's merge
				// key; two null keys compare equal.
				if (key.partGroupMergeKey != partGroupMergeKey)
				{
					continue;
				}

				if (key.partMergeKey != basePart.MergeKey)
				{
					continue;
				}

				blendShapeMap[key.blendShapeCompatKey] = blendShapeIndexEntry.Value;
			}

			meshBakePluginInstance2.SetInput(
				MeshBakePluginImplementation.BlendShapeValuesInputKey,
				new PluginInputParameterSet(blendShapeMap)
			);

			// Spring bone amplitude is a percentage scaled to a factor: a parameter of 50 gives
			// 0.5, and the default case, 100, gives 1.0.
			foreach (var attachmentDelegate in partInstance2.AttachmentDelegates)
			{
				if (attachmentDelegate is VRMSpringBoneAttachmentDelegate vrmAttachmentDelegate)
				{
					var springBoneCategory = partSubCategory.GetSpringBoneCategory();
					float amplitude;
					switch (springBoneCategory)
					{
						case PartSpringBoneCategory.Body:
							amplitude = global.SpringBoneParameters.BodyParameterSet.Amplitude;
							break;
						case PartSpringBoneCategory.Clothing:
							amplitude = global.SpringBoneParameters.ClothingParameterSet.Amplitude;
							break;
						default:
							amplitude = 100;
							break;
					}

					vrmAttachmentDelegate.Amplitude = amplitude / 100.0f;
					vrmAttachmentDelegate.ErrorReduction = global.SpringBoneParameters.ErrorReduction;
				}
			}
		}

		/// <summary>
		/// Writes each blend shape reference of the part into result under its compat key,
		/// overwriting earlier values. Value references read a float from the part's own
		/// collection; bone transform references sum parameter times multiplier over their
		/// elements. Example: parameters {a: 0.5} and elements (a, 2), (b, 3) give 1.0, since the
		/// missing b adds nothing.
		/// </summary>
		private static void CollectBlendShapeValue
		(
			Dictionary<string, float> result,
			CollectionAssociated<Part> associatedPart,
			Dictionary<string, float> boneTransformParameters
		)
		{
			var common = associatedPart.Collection.Common;
			var blendShapeReferences = associatedPart.Data.BlendShapeReferences;
			foreach (var blendShapeEntry in blendShapeReferences)
			{
				var blendShapeReference = blendShapeEntry.Value;
				switch (blendShapeReference.Type)
				{
					case BlendShapeReferenceType.Value:
					{
						result[blendShapeReference.BlendShapeCompatKey] =
							common.Floats[blendShapeReference.ValueReference.FloatId].Value;
						break;
					}
					case BlendShapeReferenceType.BoneTransform:
					{
						var sum = 0.0f;
						foreach (var element in blendShapeReference.BoneTransformReference.Elements)
						{
							if (boneTransformParameters.TryGetValue(element.BoneTransformParameterName, out var value))
							{
								sum += value * element.Multiplier;
							}
						}

						result[blendShapeReference.BlendShapeCompatKey] = sum;
						break;
					}
					default:
					{
						// Reference types other than the two handled stop the build.
						throw new InvalidOperationException();
					}
				}
			}
		}

		/// <summary>
		/// Relies on BuildPart having cached this part in the same build; the lookup goes through
		/// the accessed list, so it again marks the entry as used.
		/// </summary>
		private void SetupFringeCandidates(
			Graph graph,
			CollectionAssociated<Part> associatedBasePart,
			AccessedCacheListCollection accessedCacheLists,
			PluginInputArray fringeCandidateWeldedMeshIdArray
		)
		{
			var basePart = associatedBasePart.Data;
			var cacheItem = partCache.GetSpecificItem(
				accessedCacheLists.AccessedPartCacheList,
				new AssociatedId<string>(associatedBasePart.TransferableId, basePart.Id)
			);

			var meshFringePluginInstance = graph.PluginInstanceCollection.Get(cacheItem.MeshFringePluginInstanceId);
			meshFringePluginInstance.SetInput(
				MeshFringePluginImplementation.FringeCandidateWeldedMeshesInputKey,
				fringeCandidateWeldedMeshIdArray
			);
		}

		/// <summary>
		/// Checks the specific cache directly, without marking the entry as accessed.
		/// </summary>
		public bool ContainsPartId(AssociatedId<string> specificId)
		{
			return partCache.SpecificItems.ContainsKey(specificId);
		}

		/// <summary>
		/// Reads through the accessed list, so asking for a part's graph id also keeps it alive
		/// through the next CleanupCache.
		/// </summary>
		public ConcretePartId GetGraphPartId(
			AccessedCacheListCollection accessedCacheLists,
			AssociatedId<string> specificId
		)
		{
			return partCache.GetSpecificItem(accessedCacheLists.AccessedPartCacheList, specificId).GraphId;
		}

		/// <summary>
		/// Removes every default and specific cache entry not marked as accessed in this build,
		/// along with its graph nodes. Keys are gathered first and removed after each loop, so the
		/// cache is not changed while it is enumerated.
		/// </summary>
		public void CleanupCache(Graph graph, AccessedCacheListCollection accessedCacheLists)
		{
			var defaultKeysToRemove = new List<string>();
			foreach (var cacheEntry in partCache.DefaultItems)
			{
				var key = cacheEntry.Key;
				var used = accessedCacheLists.AccessedPartCacheList.AccessedDefaultKeys.Contains(key);
				if (used)
				{
					continue;
				}

				CleanupDefaultItem(graph, key);
				defaultKeysToRemove.Add(key);
			}

			foreach (var key in defaultKeysToRemove)
			{
				partCache.RemoveDefaultItem(key);
			}

			var specificKeysToRemove = new List<AssociatedId<string>>();
			foreach (var cacheEntry in partCache.SpecificItems)
			{
				var key = cacheEntry.Key;
				var used = accessedCacheLists.AccessedPartCacheList.AccessedSpecificKeys.Contains(key);
				if (used)
				{
					continue;
				}

				CleanupSpecificItem(graph, key);
				specificKeysToRemove.Add(key);
			}

			foreach (var key in specificKeysToRemove)
			{
				partCache.RemoveSpecificItem(key);
			}
		}

		private void CleanupDefaultItem(Graph graph, string defaultKey)
		{
			// A default item owns only a part instance here, so only that node is removed.
			var cacheItem = partCache.GetDefaultItemWithoutRecording(defaultKey);
			graph.PartInstanceCollection.Remove(cacheItem.GraphId);
		}

		private void CleanupSpecificItem(Graph graph, AssociatedId<string> specificKey)
		{
			// Reading without recording keeps the entry out of the accessed lists while it is
			// being removed; all nine nodes created in BuildPart for this part are then taken out
			// of the graph.
			var cacheItem = partCache.GetSpecificItemWithoutRecording(specificKey);
			graph.PartInstanceCollection.Remove(cacheItem.GraphId);
			graph.ProceduralResolvedMeshCollection.Remove(cacheItem.ProceduralResolvedMeshId);
			graph.PluginInstanceCollection.Remove(cacheItem.MeshBakePluginInstanceId);
			graph.PluginInstanceCollection.Remove(cacheItem.MeshFringePluginInstanceId);
			graph.PluginInstanceCollection.Remove(cacheItem.MeshWeldPluginInstanceId);
			graph.PluginInstanceCollection.Remove(cacheItem.BlendShapeSynthesizePluginInstanceId);
			graph.IntermediateObjectCollection.Remove(cacheItem.MeshWeldResultIntermediateObjectId);
			graph.IntermediateObjectCollection.Remove(cacheItem.MeshFringeResultIntermediateObjectId);
			graph.IntermediateObjectCollection.Remove(cacheItem.SynthesizedBlendShapesIntermediateObjectId);
		}
	}
}
