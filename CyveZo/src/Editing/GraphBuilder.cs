/*
 * Populates a model graph for a Model in stages, run as a coroutine. The stages are additional and
 * per-part skeletons, then one combined skeleton produced by a BoneTransform plugin, then
 * textures, base parts with merged mesh and blend-shape overrides, and hair. Last comes a part set
 * whose skeleton passes through a FootAdjustment plugin. The ids of the plugins, skeletons, object
 * set and part set are kept in fields, so later Build calls on the same graph reuse those nodes
 * and only refresh their inputs. Every stage shares one GraphBuilderCollection and one
 * AccessedCacheListCollection, which is cleared at the start of each Build and later handed to
 * CleanupCache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using CyveZo.Plugin;
using CyveZo.Restorable;
using Material = CyveZo.Common.AssetTypes.Material;
using Texture = CyveZo.Common.AssetTypes.Texture;
using Vector3 = UnityEngine.Vector3;
using PartGroup = CyveZo.Common.SpecificTypes.PartGroup;

namespace CyveZo.Editing
{
	public sealed class GraphBuilder
	{
		public GraphBuilder(RestorationInfo restorationInfo, Resources resources, int textureQuality)
		{
			this.restorationInfo = restorationInfo;
			this.graphBuilders = new GraphBuilderCollection(resources, textureQuality);
		}
		
		/// <summary>
		/// The caller must drive the returned enumerator to the end. Each stage's enumerator is
		/// drained inline, so its yields pass through to the caller. The bare yields give the
		/// caller a break between stages. The order is fixed because later stages read what earlier
		/// ones leave in the shared lists and ids.
		/// </summary>
		public IEnumerator Build(
			Graph graph,
			Model model,
			IEnumerable<KeyValuePair<AssociatedId<string>, GraphImageBuilder.ImageOverride>> imageOverrides = null,
			bool synchronous = false,
			bool isEditMode = false
		)
		{
			// The flag lives on the shared collection, where other builders can read it; edit mode
			// switches it off.
			graphBuilders.BuildAllBlendShapes = !isEditMode;

			// Resets the record of touched cache entries, so it reflects only this build when
			// CleanupCache later receives it.
			ClearCacheLists();
			
			yield return null;
			
			graphBuilders.GraphMaterialBuilder.ClearAlreadyBuiltFlags();
			
			// Overrides from a previous call are dropped, and a null argument leaves none. A key
			// repeated in the argument would make Dictionary.Add throw.
			graphBuilders.ImageOverrides.Clear();
			if(imageOverrides != null)
			{
				foreach(KeyValuePair<AssociatedId<string>, GraphImageBuilder.ImageOverride> pair in imageOverrides)
					graphBuilders.ImageOverrides.Add(pair.Key, pair.Value);
			}
			
			// BuildPartSet reads this list at the end of the build, so it must start empty for
			// each build.
			graphBuilders.LandingMeshIds.Clear();

			// The additional-skeleton stage and the part-skeleton stage both append to this list
			// before BuildWholeSkeleton consumes it.
			var additionalSkeletonIds = new List<BoneTransformPluginImplementation.AssociatedUnresolvedSkeletonId>();
			// Collected once here because both BuildWholeSkeleton and BuildBase consume the same
			// merged values.
			var boneTransformParameters = CollectBoneTransformParameters(model);
			BuildAdditionalSkeleton(graph, model, additionalSkeletonIds);
			
			yield return null;
			
			// Build parts
			IEnumerator iterator = BuildPartSkeleton(graph, model, additionalSkeletonIds);
			while(iterator.MoveNext())
				yield return iterator.Current;
			
			// Must run after the part skeletons so that the list of additional skeleton ids is
			// complete when it is handed to the plugin.
			BuildWholeSkeleton(graph, model, additionalSkeletonIds, boneTransformParameters);
			yield return null;
			
			iterator = BuildTextures(graph, model, synchronous);
			while(iterator.MoveNext())
				yield return iterator.Current;
			
			iterator = BuildBase(graph, model, boneTransformParameters);
			while(iterator.MoveNext())
				yield return iterator.Current;
			
			iterator = BuildHair(graph, model);
			while(iterator.MoveNext())
				yield return iterator.Current;

			// Runs last because it reads LandingMeshIds, WholeSkeletonId and the part ids
			// registered by the part and hair stages.
			iterator = BuildPartSet(graph, model);
			while(iterator.MoveNext())
				yield return iterator.Current;
		}

		private void ClearCacheLists()
		{
			accessedCacheLists.Clear();
		}

		/// <summary>
		/// Meant for after a Build has finished: it passes each builder the cache entries that
		/// build touched.
		/// </summary>
		public void CleanupCache(Graph graph)
		{
			graphBuilders.CleanupCache(graph, accessedCacheLists);
		}
		
		private void BuildAdditionalSkeleton(
			ModelGraph.Graph graph,
			Model model,
			List<BoneTransformPluginImplementation.AssociatedUnresolvedSkeletonId> result
		)
		{
			graphBuilders.GraphAdditionalSkeletonBuilder.BuildAdditionalSkeletonForModel(
				graph,
				restorationInfo,
				graphBuilders,
				model,
				accessedCacheLists,
				result
			);
		}
		
		private IEnumerator BuildPartSkeleton(
			Graph graph,
			Model model,
			List<BoneTransformPluginImplementation.AssociatedUnresolvedSkeletonId> result
		)
		{
			return graphBuilders.GraphPartBuilder.BuildSkeletonsForModel(
				graph,
				restorationInfo,
				graphBuilders,
				model,
				accessedCacheLists,
				result
			);	
		}

		/// <summary>
		/// Base values come first, and each visible transferable then overwrites matching keys, so
		/// the last transferable wins. For example, base {A:1} followed by a transferable with
		/// {A:0.5, B:2} gives {A:0.5, B:2}.
		/// </summary>
		private Dictionary<string, float> CollectBoneTransformParameters(Model model)
		{
			var result = model.BaseCollection.Global.BoneTransformParameters.ToDictionary(pair => pair.Key, pair => pair.Value);
			
			foreach(var transferable in model.VisibleTransferables)
				foreach(var pair in transferable.Collection.Global.BoneTransformParameters)
					result[pair.Key] = pair.Value;
			
			return result;
		}
		
		/// <summary>
		/// When any of the five ids is null, all of the nodes are created again under fresh ids.
		/// Otherwise the existing plugin and object set are only updated. Either way, the
		/// additional skeleton input and the parameter floats are rewritten from this build's data.
		/// </summary>
		private void BuildWholeSkeleton(
			ModelGraph.Graph graph,
			Model model,
			IEnumerable<BoneTransformPluginImplementation.AssociatedUnresolvedSkeletonId> result,
			Dictionary<string, float> boneTransformParameters
		)
		{
			if(
				baseSkeletonId == null ||
				boneTransformObjectSetId == null ||
				skeletonTransformPluginInstanceId == null ||
				graphBuilders.WholeSkeletonId == null ||
				graphBuilders.WholeSkeletonTransformsId == null
			)
			{
				// Each id is a new GUID in "N" format, meaning 32 hex digits with no hyphens.
				baseSkeletonId = new ConcreteUnresolvedSkeletonId(Guid.NewGuid().ToString("N"));
				var baseSkeleton = new ConcreteSkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ConcreteUnresolvedSkeletonId>(
					baseSkeletonId,
					model.Recipe.BaseSkeleton
				);
				graph.ConcreteUnresolvedSkeletonCollection.Add(new RestorableWrapper<ConcreteSkeleton<UnresolvedSkeleton, UnresolvedBone, UnresolvedBoneId, ConcreteUnresolvedSkeletonId>>(restorationInfo, baseSkeleton));
				
				boneTransformObjectSetId = new ObjectSetId(Guid.NewGuid().ToString("N"));
				var boneTransformObjectSet = new ObjectSet(boneTransformObjectSetId);
				graph.ObjectSetCollection.Add(boneTransformObjectSet);
				
				BoneTransformPluginImplementation skeletonTransformPluginImplementation = new BoneTransformPluginImplementation();
				skeletonTransformPluginImplementation.BoneTransformPoseDataSet = model.Recipe.BoneTransformPoseSet;
				skeletonTransformPluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
				PluginInstance skeletonTransformPluginInstance = new PluginInstance(
					skeletonTransformPluginInstanceId,
					new PluginId("BoneTransform"),
					graph,
					skeletonTransformPluginImplementation
				);
				
				skeletonTransformPluginInstance.InvokeInitialize();
				skeletonTransformPluginInstance.Inputs[BoneTransformPluginImplementation.BaseSkeletonInputKey].Reference = baseSkeletonId;
				// This input is replaced just below with an array built from the same list, on
				// this and every later call.
				skeletonTransformPluginInstance.Inputs[BoneTransformPluginImplementation.AdditionalSkeletonsInputKey].Reference = result;
				skeletonTransformPluginInstance.Inputs[BoneTransformPluginImplementation.ParameterInputKey].Reference = boneTransformObjectSetId;
				graph.PluginInstanceCollection.Add(skeletonTransformPluginInstance);
				
				graphBuilders.WholeSkeletonId = new ProceduralResolvedSkeletonId(Guid.NewGuid().ToString("N"));
				var wholeSkeleton = new ProceduralResolvedSkeleton(
					graphBuilders.WholeSkeletonId,
					graph,
					skeletonTransformPluginInstanceId,
					BoneTransformPluginImplementation.SkeletonOutputKey
				);
				graph.ProceduralResolvedSkeletonCollection.Add(new RestorableWrapper<ProceduralResolvedSkeleton>(restorationInfo, wholeSkeleton));
				
				graphBuilders.WholeSkeletonTransformsId = new IntermediateObjectId(Guid.NewGuid().ToString("N"));
				var wholeSkeletonTransforms = new IntermediateObject(
					graphBuilders.WholeSkeletonTransformsId,
					graph,
					skeletonTransformPluginInstanceId,
					BoneTransformPluginImplementation.SkeletonTransformsOutputKey
				);
				graph.IntermediateObjectCollection.Add(wholeSkeletonTransforms);
			}

			var instance = graph.PluginInstanceCollection.Get(skeletonTransformPluginInstanceId);
			// ToArray takes a snapshot, so later changes to the list reach the plugin only through
			// the next call.
			instance.Inputs[BoneTransformPluginImplementation.AdditionalSkeletonsInputKey].Reference = new PluginInputArray(result.OfType<object>().ToArray());

			var parameterObjectSet = graph.ObjectSetCollection.Get(boneTransformObjectSetId);
			foreach (var parameter in boneTransformParameters)
			{
				parameterObjectSet.Set(ObjectSetFloatKey.GetInterned(parameter.Key), parameter.Value);
			}

			// The keys are copied with ToArray before the loop because Clear changes Floats while
			// it is being walked. The loop drops parameters that are absent from this build. For
			// example, if the last build set A and B and this one sets only A, then B is cleared.
			foreach (var key in parameterObjectSet.Floats.Select(x => x.Key).ToArray())
			{
				if (boneTransformParameters.ContainsKey(key.Value) == false)
				{
					parameterObjectSet.Clear(key);
				}
			}
		}

		private IEnumerator BuildTextures(Graph graph, Model model, bool synchronous)
		{
			return graphBuilders.GraphTextureBuilder.BuildSpecificTexturesForModel(
				graph,
				restorationInfo,
				graphBuilders,
				accessedCacheLists,
				synchronous,
				model
			);
		}

		/// <summary>
		/// Mesh overrides and flags come from the base collection and the visible transferables,
		/// while blend-shape overrides come only from the transferables. Both are gathered eagerly
		/// here, before the part-building enumerator is returned.
		/// </summary>
		private IEnumerator BuildBase(Graph graph, Model model, Dictionary<string, float> boneTransformParameters)
		{
			Dictionary<string, List<MeshOverrideEntryWithPriority>> meshOverrides;
			Dictionary<string, HashSet<string>> flags;
			CollectMeshOverrides(model, out meshOverrides, out flags);
			
			Dictionary<BlendShapeOverrideKey, float> blendShapeOverrides;
			CollectBlendShapeOverrides(model, out blendShapeOverrides);

			#region backward compatibility
			// Keys are copied first so entries can be removed during the loop; any override whose
			// compat key ends with ".ShoesOut" is discarded.
			foreach (var key in blendShapeOverrides.Keys.ToArray())
			{
				if (key.blendShapeCompatKey.EndsWith(".ShoesOut"))
					blendShapeOverrides.Remove(key);
			}
			#endregion

			return BuildParts(graph, model, meshOverrides, flags, blendShapeOverrides, boneTransformParameters);
		}
		
		private IEnumerator BuildHair(Graph graph, Model model)
		{
			return graphBuilders.GraphHairBuilder.BuildHairsForModel(
				graph,
				restorationInfo,
				graphBuilders,
				model,
				accessedCacheLists
			);
		}
		
		/// <summary>
		/// Collects the base collection first, then each visible transferable. Each key's entries
		/// are then sorted by descending priority. OrderByDescending is stable, so equal priorities
		/// keep their collection order. For example, a base entry with priority 1 and a
		/// transferable entry with priority 5 end up as [5, 1].
		/// </summary>
		private static void CollectMeshOverrides(
			Model model,
			out Dictionary<string, List<MeshOverrideEntryWithPriority>> meshOverrides,
			out Dictionary<string, HashSet<string>> flags
		)
		{
			meshOverrides = new Dictionary<string, List<MeshOverrideEntryWithPriority>>();
			flags = new Dictionary<string, HashSet<string>>();
			
			CollectMeshOverridesAux(model.BaseCollection, meshOverrides, flags);
			
			foreach(var transferable in model.VisibleTransferables)
				CollectMeshOverridesAux(transferable.Collection, meshOverrides, flags);

			foreach (var key in meshOverrides.Keys.ToArray())
			{
				meshOverrides[key] = meshOverrides[key].OrderByDescending(x => x.priority).ToList();
			}
		}
		
		/// <summary>
		/// Part-group overrides are added before the collection's own overrides, which fixes the
		/// order among equal priorities.
		/// </summary>
		private static void CollectMeshOverridesAux(
			SpecificCollection specificCollection,
			Dictionary<string, List<MeshOverrideEntryWithPriority>> meshOverrides,
			Dictionary<string, HashSet<string>> flags
		)
		{
			// PartGroup MeshOverrides
			foreach(var partGroup in specificCollection.Base.PartGroups.Values)
				foreach(var meshOverride in partGroup.Asset.MeshOverrides)
					CollectMeshOverridesAuxSingle(meshOverride, meshOverrides, flags);
			
			// Collection MeshOverrides
			foreach (var meshOverride in specificCollection.Base.MeshOverrides.Values)
			{
				CollectMeshOverridesAuxSingle(meshOverride, meshOverrides, flags);
			}
		}
		
		/// <summary>
		/// Both dictionaries get an entry for the key even when the override has no flags or
		/// entries. Flags for the same key from several overrides are unioned, and entries are
		/// appended, each tagged with its override's priority.
		/// </summary>
		private static void CollectMeshOverridesAuxSingle(
			MeshOverride meshOverride,
			Dictionary<string, List<MeshOverrideEntryWithPriority>> meshOverrides,
			Dictionary<string, HashSet<string>> flags
		)
		{
			HashSet<string> flagsTarget;
			if (!flags.TryGetValue(meshOverride.Key, out flagsTarget))
			{
				flagsTarget = new HashSet<string>();
				flags[meshOverride.Key] = flagsTarget;
			}

			foreach (var flag in meshOverride.Flags)
			{
				flagsTarget.Add(flag);
			}

			List<MeshOverrideEntryWithPriority> meshOverrideTarget;
			if (!meshOverrides.TryGetValue(meshOverride.Key, out meshOverrideTarget))
			{
				meshOverrideTarget = new List<MeshOverrideEntryWithPriority>();
				meshOverrides[meshOverride.Key] = meshOverrideTarget;
			}

			foreach(var entry in meshOverride.Entries)
			{
				meshOverrideTarget.Add(
					new MeshOverrideEntryWithPriority()
					{
						entry = entry,
						priority = meshOverride.Priority,
					}
				);
			}
		}
		
		/// <summary>
		/// A later transferable overwrites an earlier one when the three merge keys match.
		/// </summary>
		private static void CollectBlendShapeOverrides(Model model, out Dictionary<BlendShapeOverrideKey, float> blendShapeOverrides)
		{
			blendShapeOverrides = new Dictionary<BlendShapeOverrideKey, float>();
			
			foreach (var transferable in model.VisibleTransferables)
			{
				foreach(var blendShapeOverride in transferable.Collection.Base.BlendShapeOverrides.Values)
				{
					var key = new BlendShapeOverrideKey()
					{
						partGroupMergeKey = blendShapeOverride.PartGroupMergeKey,
						partMergeKey = blendShapeOverride.PartMergeKey,
						blendShapeCompatKey = blendShapeOverride.BlendShapeCompatKey,
					};
					
					blendShapeOverrides[key] = blendShapeOverride.Value;
				}
			}
		}
		
		private IEnumerator BuildParts(
			Graph graph,
			Model model,
			Dictionary<string, List<MeshOverrideEntryWithPriority>> meshOverrides,
			Dictionary<string, HashSet<string>> flags,
			Dictionary<BlendShapeOverrideKey, float> blendShapeOverrides,
			Dictionary<string, float> boneTransformParameters
		)
		{
			return graphBuilders.GraphPartBuilder.BuildSpecificPartsForModel(
				graph,
				restorationInfo,
				graphBuilders,
				model,
				accessedCacheLists,
				meshOverrides,
				flags,
				blendShapeOverrides,
				boneTransformParameters
			);
		}

		/// <summary>
		/// Because this method contains a yield, none of its body runs until Build calls MoveNext.
		/// On the first run it creates the FootAdjustment plugin on the whole skeleton, the
		/// skeleton that plugin outputs, and an empty part set, which becomes active. Every run
		/// then refreshes the landing mesh input and the part list.
		/// </summary>
		private IEnumerator BuildPartSet(ModelGraph.Graph graph, Model model)
		{
			if (
				partSetId == null ||
				footAdjustmentPluginInstanceId == null ||
				footAdjustedSkeletonId == null
			)
			{
				FootAdjustmentPluginImplementation footAdjustmentPluginImplementation = new FootAdjustmentPluginImplementation();
				footAdjustmentPluginInstanceId = new PluginInstanceId(Guid.NewGuid().ToString("N"));
				PluginInstance footAdjustmentPluginInstance = new PluginInstance(
					footAdjustmentPluginInstanceId,
					new PluginId("FootAdjustment"),
					graph,
					footAdjustmentPluginImplementation
				);

				footAdjustmentPluginInstance.InvokeInitialize();
				footAdjustmentPluginInstance.Inputs[FootAdjustmentPluginImplementation.SkeletonInputKey].Reference = graphBuilders.WholeSkeletonId;
				footAdjustmentPluginInstance.Inputs[FootAdjustmentPluginImplementation.MeshIdsInputKey].Reference = new PluginInputArray(graphBuilders.LandingMeshIds.OfType<object>().ToArray());
				graph.PluginInstanceCollection.Add(footAdjustmentPluginInstance);

				footAdjustedSkeletonId = new ProceduralResolvedSkeletonId(Guid.NewGuid().ToString("N"));
				var footAdjustedSkeleton = new ProceduralResolvedSkeleton(
					footAdjustedSkeletonId,
					graph,
					footAdjustmentPluginInstanceId,
					FootAdjustmentPluginImplementation.SkeletonOutputKey
				);
				graph.ProceduralResolvedSkeletonCollection.Add(new RestorableWrapper<ProceduralResolvedSkeleton>(restorationInfo, footAdjustedSkeleton));

				partSetId = new PartSetId(Guid.NewGuid().ToString("N"));
				var partSet = new PartSet(
					partSetId,
					null,
					new ConcretePartId[0],
					footAdjustedSkeletonId,
					model.Recipe.Avatar,
					model.Recipe.BoneTransformPoseSet
				);
				graph.PartSetCollection.Add(partSet);
				graph.SetActivePartSet(partSetId);
			}

			// Refreshed on every build, because the landing mesh ids change between builds while
			// the plugin instance is reused.
			graph.PluginInstanceCollection.Get(footAdjustmentPluginInstanceId).SetInput(
				FootAdjustmentPluginImplementation.MeshIdsInputKey,
				new PluginInputArray(graphBuilders.LandingMeshIds.OfType<object>().ToArray())
			);

			var currentPartSet = graph.PartSetCollection.Get(partSetId);
			// The part list is replaced, not merged, so parts from a previous build that are no
			// longer present drop out.
			currentPartSet.PartInstanceIds.Clear();
			currentPartSet.PartInstanceIds.AddRange(CollectAllPartIds(model));
			
			yield return null;
		}

		/// <summary>
		/// Base and transferable part ids come first, then hair part ids. Concat is lazy, so the
		/// hair lookup happens when AddRange enumerates it.
		/// </summary>
		private IEnumerable<ConcretePartId> CollectAllPartIds(Model model)
		{
			return CollectBasePartIds(model).Concat(
				graphBuilders.GraphHairBuilder.GetGraphPartIdListForModel(accessedCacheLists, model));
		}

		/// <summary>
		/// Only overrides whose status is Override count. Base parts are keyed with the owner
		/// "Base" and looked up without a check. Transferable parts are keyed by the transferable's
		/// header id and are added only when the part builder contains that id.
		/// </summary>
		private List<ConcretePartId> CollectBasePartIds(Model model)
		{
			List<ConcretePartId> result = new List<ConcretePartId>();

			foreach (PartGroup partGroup in model.BaseCollection.Base.PartGroups.Values)
			{
				foreach (PartOverride partOverride in partGroup.PartOverrides.Values)
				{
					if (partOverride.Status == PartOverrideStatus.Override)
					{
						var associatedPartId = new AssociatedId<string>("Base", partOverride.OverridePart.Id);
						result.Add(graphBuilders.GraphPartBuilder.GetGraphPartId(
							accessedCacheLists,
							associatedPartId)
						);
					}
				}
			}

			foreach (var transferable in model.VisibleTransferables)
			{
				foreach (PartGroup partGroup in transferable.Collection.Base.PartGroups.Values)
				{
					foreach (PartOverride partOverride in partGroup.PartOverrides.Values)
					{
						if (partOverride.Status == PartOverrideStatus.Override)
						{
							var associatedPartId = new AssociatedId<string>(transferable.Header.Id, partOverride.OverridePart.Id);
							if (graphBuilders.GraphPartBuilder.ContainsPartId(associatedPartId))
							{
								result.Add(graphBuilders.GraphPartBuilder.GetGraphPartId(accessedCacheLists, associatedPartId));
							}
						}
					}
				}
			}

			return result;
		}
		
		private RestorationInfo restorationInfo;

		/// <summary>
		/// Ids of graph nodes created by the first build and reused by later builds; each is null
		/// until then.
		/// </summary>
		private PartSetId partSetId;
		private ObjectSetId boneTransformObjectSetId;
		private ConcreteUnresolvedSkeletonId baseSkeletonId;
		private PluginInstanceId skeletonTransformPluginInstanceId;
		private PluginInstanceId footAdjustmentPluginInstanceId;
		private ProceduralResolvedSkeletonId footAdjustedSkeletonId;

		private GraphBuilderCollection graphBuilders;
		/// <summary>
		/// Shared with every stage builder; it records the cache entries touched during the current
		/// build.
		/// </summary>
		private AccessedCacheListCollection accessedCacheLists = new AccessedCacheListCollection();
	}
}
