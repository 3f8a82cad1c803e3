/*
 * Turns the hair data of each visible transferable in a model into parts, plugin instances and
 * procedural meshes in a Graph, and reuses them across repeated builds. BuildHairsForModel walks
 * the transferables as a stepwise enumerator. For each one it first builds the spring-bone parts
 * of the hair bone groups and records which group every hair id belongs to. It then builds the
 * procedural and brush strands, which read that map for their bone data. Two caches keyed by
 * transferable plus element id remember what was created, and the accessed lists passed into every
 * lookup are what CleanupCache later compares against to remove the graph objects of items that
 * were not used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using CyveZo.Common;
using static CyveZo.Common.Algorithm.HairUtil;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;
using CyveZo.ModelIR.Attachment;
using CyveZo.ModelIR.Attachment.Unity;
using CyveZo.Plugin;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using Matrix4x4 = UnityEngine.Matrix4x4;
using Vector3 = UnityEngine.Vector3;

namespace CyveZo.Editing
{
    /// <summary>
    /// Holds its caches across builds, so one instance must be kept alive and reused for the same
    /// Graph if existing parts are to be found again rather than duplicated.
    /// </summary>
    public sealed class GraphHairBuilder
    {
        /// <summary>
        /// Default-keyed cache entry that pairs an asset id with the part id in the graph; it adds
        /// no behaviour of its own to the base item.
        /// </summary>
        private sealed class DefaultCacheItem : DefaultCacheItemWithoutAsset<string, ConcretePartId>
        {
            public DefaultCacheItem(string assetId, ConcretePartId graphId) : base(assetId, graphId)
            {
            }
        }

        /// <summary>
        /// Cache entry for one hair strand. It stores the ids of the part, plugin instance and
        /// procedural mesh that BuildHair creates together, so CleanupSpecificItem can remove all
        /// of them. It also keeps the plugin implementation and instance so that later builds can
        /// push new parameters and flag an update.
        /// </summary>
        private sealed class SpecificCacheItem : ISpecificCacheItem<AssociatedId<string>>
        {
            public AssociatedId<string> SpecificId { get; private set; }

            public ConcretePartId PartId { get; set; }

            public PluginInstanceId PluginInstanceId { get; set; }

            public ProceduralUnresolvedMeshId ProceduralMeshId { get; set; }

            public HairPluginImplementation HairPluginImplementation { get; set; }

            public PluginInstance HairPluginInstance { get; set; }

            public SpecificCacheItem(AssociatedId<string> specificId)
            {
                SpecificId = specificId;
            }
        }

        /// <summary>
        /// Cache entry for one hair bone group. It records the root part that carries the
        /// spring-bone delegate and keeps the settings object that was handed to that delegate's
        /// constructor, so later builds can write the group's current values into it.
        /// </summary>
        private sealed class BoneGroupCacheItem : ISpecificCacheItem<AssociatedId<string>>
        {
            public AssociatedId<string> SpecificId { get; private set; }

            public ConcretePartId PartId { get; private set; }

            public SerializableVRMSpringBoneAttachmentSettings Settings { get; private set; }

            public BoneGroupCacheItem(AssociatedId<string> specificId, ConcretePartId partId, SerializableVRMSpringBoneAttachmentSettings settings)
            {
                SpecificId = specificId;
                PartId = partId;
                Settings = settings;
            }
        }

        /// <summary>
        /// Pairs the transferable id with a hair or bone-group id, so the same element id used in
        /// two transferables gives two separate cache keys.
        /// </summary>
        private static AssociatedId<string> GetNamespacedSpecificId(string transferableId, string specificId)
        {
            return new AssociatedId<string>(transferableId, specificId);
        }


        /// <summary>
        /// Cache of hair strands, looked up and checked against AccessedHairCacheList.
        /// </summary>
        private NodeCache<string, AssociatedId<string>, DefaultCacheItem, SpecificCacheItem> cache =
            new NodeCache<string, AssociatedId<string>, DefaultCacheItem, SpecificCacheItem>();

        /// <summary>
        /// Cache of hair bone groups, looked up and checked against AccessedBoneGroupCacheList,
        /// which is kept apart from the strand list.
        /// </summary>
        private NodeCache<string, AssociatedId<string>, DefaultCacheItem, BoneGroupCacheItem> boneGroupCache =
            new NodeCache<string, AssociatedId<string>, DefaultCacheItem, BoneGroupCacheItem>();

        /// <summary>
        /// The resources argument is not stored; all state of the builder lives in the two cache
        /// fields.
        /// </summary>
        public GraphHairBuilder(Resources resources)
        {
        }


        /// <summary>
        /// Builds the hair of every visible transferable in turn. Every transferable receives the
        /// base collection's Global, so shared hair materials and spring-bone parameters always
        /// come from the base collection. The caller drives this enumerator step by step, and each
        /// step corresponds to one hair group.
        /// </summary>
        public IEnumerator BuildHairsForModel(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            Model model,
            AccessedCacheListCollection accessedCacheLists
        )
        {
            foreach (var transferable in model.VisibleTransferables)
            {
                var enumerator = this.BuildHairsForCollection(
                    graph,
                    restorationInfo,
                    graphBuilders,
                    model,
                    model.BaseCollection.Global,
                    transferable.Header.Id,
                    transferable.Collection,
                    accessedCacheLists
                );

                // The inner enumerator is pumped by hand and each value it yields is passed on, so
                // its per-group steps reach the outer caller one by one instead of being run all
                // at once.
                while (enumerator.MoveNext())
                {
                    yield return enumerator.Current;
                }

            }
        }

        private IEnumerator BuildHairsForCollection(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            Model model,
            Global global,
            string transferableId,
            SpecificCollection collection,
            AccessedCacheListCollection accessedCacheLists)
        {
            // Maps a hair id to the bone group that lists it. The map is local to one
            // transferable, so groups never bind hairs across transferables.
            var hairToHairBoneGroup = new Dictionary<string, HairBoneGroup>();

            // Bone groups go first because the strand builders below read hairToHairBoneGroup to
            // decide whether a strand is skinned; building strands first would leave every strand
            // unbound on that pass.
            foreach (var hairBoneGroup in collection.Addition.Hair.HairBoneGroups.Values)
            {
                HairBoneGroupPath hairBoneGroupPath =
                    new HairBoneGroupPath(transferableId, hairBoneGroup.Id);

                this.BuildHairBoneGroup(
                    graph,
                    global,
                    transferableId,
                    collection,
                    hairBoneGroup,
                    accessedCacheLists,
                    hairToHairBoneGroup,
                    hairBoneGroupPath
                );

                // One yield per bone group. Unlike the strand groups below, bone groups have no
                // visibility check, so every group is built.
                yield return null;
            }

            foreach (var proceduralHairGroup in collection.Addition.Hair.ProceduralHairGroups)
            {
                // Hidden groups are skipped before the yield, so they take no step of the
                // enumeration.
                if (!proceduralHairGroup.IsVisible)
                    continue;

                ProceduralHairGroupPath proceduralHairGroupPath =
                    new ProceduralHairGroupPath(transferableId, proceduralHairGroup.Id);

                this.BuildProceduralHairGroup(
                    graph,
                    restorationInfo,
                    graphBuilders,
                    model,
                    global,
                    transferableId,
                    collection,
                    proceduralHairGroup,
                    accessedCacheLists,
                    hairToHairBoneGroup,
                    proceduralHairGroupPath
                );

                yield return null;
            }

            // Brush groups follow the procedural groups. Both read the completed bone-group map,
            // so their order relative to each other does not affect binding.
            foreach (var brushHairGroup in collection.Addition.Hair.BrushHairGroups)
            {
                if (!brushHairGroup.IsVisible)
                    continue;

                BrushHairGroupPath brushHairGroupPath =
                    new BrushHairGroupPath(transferableId, brushHairGroup.Id);

                this.BuildBrushHairGroup(
                    graph,
                    restorationInfo,
                    graphBuilders,
                    model,
                    global,
                    transferableId,
                    collection,
                    brushHairGroup,
                    accessedCacheLists,
                    hairToHairBoneGroup,
                    brushHairGroupPath
                );

                yield return null;
            }
        }

        private void BuildHairBoneGroup(
            Graph graph,
            Global global,
            string transferableId,
            SpecificCollection collection,
            HairBoneGroup hairBoneGroup,
            AccessedCacheListCollection accessedCacheLists,
            Dictionary<string, HairBoneGroup> hairToHairBoneGroup,
            HairBoneGroupPath hairBoneGroupPath)
        {
            // This key is the one GetGraphPartIdListForModel and CleanupCache use to find the same
            // entry again.
            var namespacedSpecificId = GetNamespacedSpecificId(transferableId, hairBoneGroup.Id);

            BoneGroupCacheItem cacheItem;
            // On a cache hit the existing part and its spring-bone delegate are reused; the group's
            // spring-bone values are read into the delegate's settings below on every call.
            if (!this.boneGroupCache.TryGetSpecificItem(accessedCacheLists.AccessedBoneGroupCacheList,
                namespacedSpecificId, out cacheItem))
            {
                // The skeleton is looked up by the group's AdditionalSkeletonId in the
                // transferable's own collection, and only its root bone is handed to the spring
                // bone as a root.
                UnresolvedBone rootBone =
                    collection.Addition.Skeleton.Skeletons[hairBoneGroup.AdditionalSkeletonId].RootBone;

                UnresolvedBoneId unresolvedRootBoneId = rootBone.Id;
                
                // Comment, gravity direction and drag force are fixed at creation. Stiffness,
                // gravity power and hit radius are written after the cache check on every call.
                var settings = new SerializableVRMSpringBoneAttachmentSettings();
                settings.Comment = "Hair";
                settings.GravityDir = Vector3.down;
                settings.DragForce = 0.4f;
                settings.RootBonesId = new UnresolvedBoneId[] { unresolvedRootBoneId };
                // GetColliderGroups builds a new array each time, so every bone group's settings
                // hold their own collider objects.
                settings.ColliderGroups = GetColliderGroups();

                var attachmentDelegate =
                    new VRMSpringBoneAttachmentDelegate(settings, transferableId);
                attachmentDelegate.Amplitude = 1.0f;
                // ErrorReduction is copied from Global only when the delegate is first created; a
                // cache hit keeps the value taken at that time.
                attachmentDelegate.ErrorReduction = global.SpringBoneParameters.ErrorReduction;
                
                // Each new bone group gets a fresh random id in "N" format (32 hex digits, no
                // dashes). Since the id is random, the cached PartId is the only way to find this
                // part again.
                ConcretePartId rootPartId = new ConcretePartId(Guid.NewGuid().ToString("N"));
                ConcretePart rootPart = new ConcretePart(
                    rootPartId,
                    true,
                    new PartCategory[] { },
                    null,
                    new KeyedMaterialId[] { },
                    new SkeletonId[] { },
                    new IAttachmentDelegate[] {attachmentDelegate},
                    new Dictionary<string, float>(),
                    hairBoneGroupPath,
                    transferableId,
                    $"HairBoneGroup-{rootPartId}"
                );

                // This part has no mesh, materials or skeletons; its only content is the
                // spring-bone delegate.
                graph.PartInstanceCollection.Add(rootPart);

                cacheItem = new BoneGroupCacheItem(
                    namespacedSpecificId,
                    rootPartId,
                    settings
                );
                // The item is stored under the bone-group accessed list, which is the list
                // CleanupBoneGroupItem's caller checks.
                this.boneGroupCache.AddSpecificItem(accessedCacheLists.AccessedBoneGroupCacheList, cacheItem);
            }

            // The delegate applies its settings to the spring bone at every build, so an edit of the
            // group (or its undo) reaches the live spring bone through these values.
            cacheItem.Settings.StiffnessForce = hairBoneGroup.VRMSpringBoneStiffness;
            cacheItem.Settings.GravityPower = hairBoneGroup.VRMSpringBoneGravity;
            cacheItem.Settings.HitRadius = hairBoneGroup.VRMSpringBoneColliderRadius;


            // Indexer assignment rather than Add, so a hair id listed by two groups does not
            // throw. The group processed last wins.
            foreach (var hairId in hairBoneGroup.HairIds)
            {
                hairToHairBoneGroup[hairId] = hairBoneGroup;
            }
        }

        /// <summary>
        /// Returns ten fixed collider groups, each a list of sphere colliders attached to a named
        /// humanoid bone. Left and right limbs mirror each other on the X axis. For example, the
        /// left upper-arm spheres sit at x = 0, -0.075 and -0.15, and the right ones at 0, 0.075
        /// and 0.15, all with radius 0.05 and y = -0.01.
        /// </summary>
        private static SerializableVRMSpringBoneColliderGroup[] GetColliderGroups()
        {
            var groups = new SerializableVRMSpringBoneColliderGroup[10];
            groups[0] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_C_Head"),
                Colliders = new []
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.1f,
                        Offset = new Vector3(0, 0.1f, -0.0144f)
                    }
                }
            };
            groups[1] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_L_UpperArm"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.05f,
                        Offset = new Vector3(0, -0.01f, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.05f,
                        Offset = new Vector3(-0.075f, -0.01f, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.05f,
                        Offset = new Vector3(-0.15f, -0.01f, 0)
                    }
                }
            };
            groups[2] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_R_UpperArm"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.05f,
                        Offset = new Vector3(0, -0.01f, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.05f,
                        Offset = new Vector3(0.075f, -0.01f, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.05f,
                        Offset = new Vector3(0.15f, -0.01f, 0)
                    }
                }
            };
            // Lower arms use four spheres, with a slightly larger second sphere (radius 0.035
            // against 0.03), placed at 0.05 steps outward along X from the bone.
            groups[3] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_L_LowerArm"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(0, 0, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.035f,
                        Offset = new Vector3(-0.05f, 0, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(-0.1f, 0, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(-0.15f, 0, 0)
                    }
                }
            };
            groups[4] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_R_LowerArm"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(0, 0, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.035f,
                        Offset = new Vector3(0.05f, 0, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(0.1f, 0, 0)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(0.15f, 0, 0)
                    }
                }
            };
            groups[5] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_L_Hand"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(-0.02f, 0, 0)
                    }
                }
            };
            groups[6] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_R_Hand"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.03f,
                        Offset = new Vector3(0.02f, 0, 0)
                    }
                }
            };
            // The upper chest has one central sphere of radius 0.1 and two smaller ones of radius
            // 0.07, placed symmetrically at x = ±0.05 and raised by 0.065.
            groups[7] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_C_UpperChest"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.1f,
                        Offset = new Vector3(0, 0, 0.01f)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.07f,
                        Offset = new Vector3(-0.05f, 0.065f, -0.01f)
                    },
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.07f,
                        Offset = new Vector3(0.05f, 0.065f, -0.01f)
                    }
                }
            };
            groups[8] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_C_Spine"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.12f,
                        Offset = new Vector3(0, 0, 0)
                    }
                }
            };
            groups[9] = new SerializableVRMSpringBoneColliderGroup
            {
                AttachedBoneName = new UnresolvedBoneId("J_Bip_C_Neck"),
                Colliders = new[]
                {
                    new SerializableVRMSpringBoneSphereCollider
                    {
                        Radius = 0.05f,
                        Offset = new Vector3(0, 0.03f, 0.013f)
                    }
                }
            };

            return groups;
        }

        /// <summary>
        /// Builds every strand of one visible procedural group. Each strand's path nests the group
        /// path, and that path becomes the marker stored on the strand's part.
        /// </summary>
        private void BuildProceduralHairGroup(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            Model model,
            Global global,
            string transferableId,
            SpecificCollection collection,
            ProceduralHairGroup proceduralHairGroup,
            AccessedCacheListCollection accessedCacheLists,
            Dictionary<string, HairBoneGroup> hairToHairBoneGroup,
            ProceduralHairGroupPath proceduralHairGroupPath)
        {

            foreach (ProceduralHair proceduralHair in proceduralHairGroup.Children)
            {
                ProceduralHairStrandPath proceduralHairStrandPath =
                    new ProceduralHairStrandPath(
                        proceduralHairGroupPath,
                        proceduralHair.Id
                    );

                this.BuildProceduralHair(
                    graph,
                    restorationInfo,
                    graphBuilders,
                    model,
                    global,
                    transferableId,
                    collection,
                    proceduralHairGroup,
                    proceduralHair,
                    accessedCacheLists,
                    hairToHairBoneGroup,
                    proceduralHairStrandPath
                );
            }
        }

        /// <summary>
        /// Prepares the parameter set for one procedural strand and passes it to BuildHair. The
        /// material reference is taken from the strand when it has one and from the group
        /// otherwise.
        /// </summary>
        private void BuildProceduralHair(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            Model model,
            Global global,
            string transferableId,
            SpecificCollection collection,
            ProceduralHairGroup proceduralHairGroup,
            ProceduralHair proceduralHair,
            AccessedCacheListCollection accessedCacheLists,
            Dictionary<string, HairBoneGroup> hairToHairBoneGroup,
            ProceduralHairStrandPath proceduralHairStrandPath)
        {
            var hairMaterialReference = proceduralHair.ParameterSet.HairMaterialReference ??
                                        proceduralHairGroup.ParameterSet.HairMaterialReference;

            // The bone fields are filled in afterwards from the bone-group map, so the set
            // compared in BuildHair already includes the binding state.
            var hairishParameter =
                HairParameterSet.CreateWithoutBones(
                    collection,
                    proceduralHairGroup,
                    proceduralHair
                );

            HairBoneGroup hairBoneGroup;
            // For a strand in a bone group, BoneIds and Bindposes come from the same single-child
            // walk of the group's skeleton, so their entries correspond by index.
            if (hairToHairBoneGroup.TryGetValue(proceduralHair.Id, out hairBoneGroup))
            {
                UnresolvedSkeleton unresolvedSkeleton =
                    collection.Addition.Skeleton.Skeletons[hairBoneGroup.AdditionalSkeletonId];
                
                hairishParameter.Joints = hairBoneGroup.WeightAnchorPoints;
                hairishParameter.BoneIds = GetBoneListForSkeleton(unresolvedSkeleton);
                hairishParameter.Bindposes = GetBindposesForSkeleton(unresolvedSkeleton);
            }
            else
            {
                // Set to null explicitly, so a strand without a group carries no bone data
                // whatever CreateWithoutBones filled in. Removing a strand from its group
                // therefore changes the parameter set and triggers a plugin update.
                hairishParameter.Joints = null;
                hairishParameter.BoneIds = null;
                hairishParameter.Bindposes = null;
            }

            this.BuildHair(
                graph,
                restorationInfo,
                graphBuilders,
                model,
                global,
                transferableId,
                collection,
                proceduralHair.Id,
                hairishParameter,
                hairMaterialReference,
                accessedCacheLists,
                proceduralHairStrandPath
            );
        }

        /// <summary>
        /// Builds the strands of one visible brush group, one or two per grouplet. Each strand path
        /// nests the grouplet path, which nests the group path.
        /// </summary>
        private void BuildBrushHairGroup(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            Model model,
            Global global,
            string transferableId,
            SpecificCollection collection,
            BrushHairGroup brushHairGroup,
            AccessedCacheListCollection accessedCacheLists,
            Dictionary<string, HairBoneGroup> hairToHairBoneGroup,
            BrushHairGroupPath brushHairGroupPath)
        {
            foreach (BrushHairGrouplet brushHairGrouplet in brushHairGroup.Children)
            {
                BrushHairGroupletPath brushHairGroupletPath =
                    new BrushHairGroupletPath(brushHairGroupPath, brushHairGrouplet.Id);

                // An unpaired grouplet yields one strand and a paired one yields two. Strand
                // visibility is checked inside BuildBrushHair, so a paired grouplet can show one
                // half only.
                switch (brushHairGrouplet.GroupletType)
                {
                    case BrushHairGroupletType.UnpairedGrouplet:
                    {
                        var unpairedGrouplet = brushHairGrouplet.UnpairedGrouplet;
                        this.BuildBrushHair(
                            graph,
                            restorationInfo,
                            graphBuilders,
                            model,
                            global,
                            transferableId,
                            collection,
                            brushHairGroup,
                            unpairedGrouplet.Hair,
                            accessedCacheLists,
                            hairToHairBoneGroup,
                            new BrushHairStrandPath(brushHairGroupletPath, unpairedGrouplet.Hair.Id)
                        );
                        break;
                    }
                    case BrushHairGroupletType.PairedGrouplet:
                    {
                        var pairedGrouplet = brushHairGrouplet.PairedGrouplet;

                        this.BuildBrushHair(
                            graph,
                            restorationInfo,
                            graphBuilders,
                            model,
                            global,
                            transferableId,
                            collection,
                            brushHairGroup,
                            pairedGrouplet.Hair0,
                            accessedCacheLists,
                            hairToHairBoneGroup,
                            new BrushHairStrandPath(brushHairGroupletPath, pairedGrouplet.Hair0.Id)
                        );
                        this.BuildBrushHair(
                            graph,
                            restorationInfo,
                            graphBuilders,
                            model,
                            global,
                            transferableId,
                            collection,
                            brushHairGroup,
                            pairedGrouplet.Hair1,
                            accessedCacheLists,
                            hairToHairBoneGroup,
                            new BrushHairStrandPath(brushHairGroupletPath, pairedGrouplet.Hair1.Id)
                        );
                        break;
                    }
                    // Any other grouplet type aborts the whole build, because the build cannot
                    // tell which strands that grouplet contains.
                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        /// <summary>
        /// Same preparation as BuildProceduralHair, with two differences: hidden strands return
        /// early and never reach the cache, and a shared material id missing from Global is
        /// replaced by the default.
        /// </summary>
        private void BuildBrushHair(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            Model model,
            Global global,
            string transferableId,
            SpecificCollection collection,
            BrushHairGroup brushHairGroup,
            BrushHair brushHair,
            AccessedCacheListCollection accessedCacheLists,
            Dictionary<string, HairBoneGroup> hairToHairBoneGroup,
            object hairStrandPath)
        {
            if (!brushHair.IsVisible)
                return;

            var hairMaterialReference = brushHair.ParameterSet.HairMaterialReference ??
                                        brushHairGroup.ParameterSet.HairMaterialReference;

            // Example: if the strand refers to a shared hair material that has since been removed
            // from Global, the reference is rebuilt to point at GetDefaultHairMaterialId(), and
            // BuildHair then resolves that default instead.
            if (hairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial &&
                !global.HairMaterials.ContainsKey(hairMaterialReference.SharedHairMaterialId))
            {
                hairMaterialReference =
                    HairMaterialReference.CreateSharedHairMaterial(
                        model.BaseCollection.Global.GetDefaultHairMaterialId());
            }

            var hairishParameter =
                HairParameterSet.CreateWithoutBones(
                    collection,
                    brushHairGroup,
                    brushHair
                );

            HairBoneGroup hairBoneGroup;
            if (hairToHairBoneGroup.TryGetValue(brushHair.Id, out hairBoneGroup))
            {
                UnresolvedSkeleton unresolvedSkeleton =
                    collection.Addition.Skeleton.Skeletons[hairBoneGroup.AdditionalSkeletonId];
                
                hairishParameter.Joints = hairBoneGroup.WeightAnchorPoints;
                hairishParameter.BoneIds = GetBoneListForSkeleton(unresolvedSkeleton);
                hairishParameter.Bindposes = GetBindposesForSkeleton(unresolvedSkeleton);
            }
            else
            {
                hairishParameter.Joints = null;
                hairishParameter.BoneIds = null;
                hairishParameter.Bindposes = null;
            }

            this.BuildHair(
                graph,
                restorationInfo,
                graphBuilders,
                model,
                global,
                transferableId,
                collection,
                brushHair.Id,
                hairishParameter,
                hairMaterialReference,
                accessedCacheLists,
                hairStrandPath
            );
        }

        /// <summary>
        /// Ensures one strand's plugin, procedural mesh and part exist, then refreshes the plugin's
        /// parameters and the part's material. On the first call for a key the three objects are
        /// created and cached; later calls reuse them and change only what differs.
        /// </summary>
        private void BuildHair(
            Graph graph,
            RestorationInfo restorationInfo,
            GraphBuilderCollection graphBuilders,
            Model model,
            Global global,
            string transferableId,
            SpecificCollection collection,
            string specificHairId,
            HairParameterSet hairishParameter,
            HairMaterialReference hairMaterialReference,
            AccessedCacheListCollection accessedCacheLists,
            object marker)
        {
            var namespacedSpecificHairId = GetNamespacedSpecificId(
                transferableId,
                specificHairId
            );

            SpecificCacheItem hairCacheItem;
            // The strand is looked up in the hair list; on a miss the plugin, its procedural mesh
            // and the part are all created together and stored in one cache item, so cleanup can
            // remove all three.
            if (!this.cache.TryGetSpecificItem(accessedCacheLists.AccessedHairCacheList, namespacedSpecificHairId,
                out hairCacheItem))
            {
                // Each strand gets its own plugin implementation. The cache item keeps a reference
                // to it so the parameter set can be replaced later.
                var hairishPlugin = new HairPluginImplementation();

                var guid = System.Guid.NewGuid();
                var pluginInstanceId = new PluginInstanceId(guid.ToString("N"));

                var specificPluginInstance = new PluginInstance(
                    pluginInstanceId,
                    new PluginId("Hair"),
                    graph,
                    hairishPlugin
                );
                // Initialization runs before the parameter set is assigned and before the instance
                // is added to the graph.
                specificPluginInstance.InvokeInitialize();

                hairishPlugin.HairishParameter = hairishParameter;

                graph.PluginInstanceCollection.Add(specificPluginInstance);


                guid = System.Guid.NewGuid();
                // The mesh refers to the plugin instance by id and to the plugin's MeshOutputKey,
                // so the mesh contents come from that plugin's output. It is wrapped with
                // restorationInfo before being added.
                var proceduralMeshId = new ProceduralUnresolvedMeshId(guid.ToString("N"));
                var specificProceduralMesh = new ProceduralUnresolvedMesh(proceduralMeshId, graph, pluginInstanceId,
                    HairPluginImplementation.MeshOutputKey);
                graph.ProceduralUnresolvedMeshCollection.Add(
                    new RestorableWrapper<ProceduralUnresolvedMesh>(restorationInfo, specificProceduralMesh)
                );

                var keyedMaterialIds = new KeyedMaterialId[] { };

                guid = System.Guid.NewGuid();
                var hairGraphId = new ConcretePartId(guid.ToString("N"));
                // The part starts with an empty material list; the material is assigned further
                // down on every call, including this first one.
                var hairConcretePart = new ConcretePart(
                    hairGraphId,
                    false,
                    new[]
                    {
                        new PartCategory("Hair"),
                    },
                    proceduralMeshId,
                    keyedMaterialIds,
                    new SkeletonId[] { },
                    new IAttachmentDelegate[] { },
                    new Dictionary<string, float>(),
                    marker,
                    transferableId,
                    $"HairStrand-{hairGraphId}"
                );

                graph.PartInstanceCollection.Add(hairConcretePart);

                // All five references go into one item, so the plugin, mesh and part live and die
                // together in the cache.
                hairCacheItem = new SpecificCacheItem(namespacedSpecificHairId);
                hairCacheItem.PartId = hairGraphId;
                hairCacheItem.PluginInstanceId = pluginInstanceId;
                hairCacheItem.ProceduralMeshId = proceduralMeshId;
                hairCacheItem.HairPluginImplementation = hairishPlugin;
                hairCacheItem.HairPluginInstance = specificPluginInstance;
                this.cache.AddSpecificItem(accessedCacheLists.AccessedHairCacheList, hairCacheItem);
            }

            // 型やマテリアルが切り替わった時にプラグインを更新するように
            if (!hairCacheItem.HairPluginImplementation.HairishParameter.Equals(
                    hairishParameter))
            {
                hairCacheItem.HairPluginImplementation.HairishParameter = hairishParameter;
                hairCacheItem.HairPluginInstance.MarkNeedsUpdate();
            }

            // The part is fetched from the graph again by its cached id, so its material is
            // refreshed on both the new-item path and the cache-hit path.
            var concretePart = graph.PartInstanceCollection.Get(hairCacheItem.PartId);


            CollectionAssociated<Common.SpecificTypes.Material> specificHairMaterial;
            // A transferable material is resolved in the strand's own collection. A shared hair
            // material is resolved through Global to a body material in the base collection, which
            // is associated with the id "Base".
            switch (hairMaterialReference.Type)
            {
                case HairMaterialReferenceType.TransferableMaterial:
                {
                    var specificMaterial =
                        collection.Common.Materials[hairMaterialReference.TransferableMaterialId];

                    specificHairMaterial = new CollectionAssociated<Common.SpecificTypes.Material>(
                        transferableId,
                        collection,
                        specificMaterial
                    );
                    break;
                }
                case HairMaterialReferenceType.SharedHairMaterial:
                {
                    var sharedHairMaterialId = hairMaterialReference.SharedHairMaterialId;
                    // Checked against the base collection's Global but indexed through global. The
                    // caller passes the base collection's Global as global, so both name the same
                    // dictionary.
                    if (!model.BaseCollection.Global.HairMaterials.ContainsKey(sharedHairMaterialId))
                    {
                        sharedHairMaterialId = model.BaseCollection.Global.GetDefaultHairMaterialId();
                    }

                    // The shared hair material contributes only its BodyMaterialId, which is then
                    // looked up among the base collection's common materials.
                    var sharedHairMaterial = global.HairMaterials[sharedHairMaterialId];
                    var materialId = sharedHairMaterial.BodyMaterialId;
                    var specificMaterial = model.BaseCollection.Common.Materials[materialId];

                    specificHairMaterial = new CollectionAssociated<Common.SpecificTypes.Material>(
                        "Base",
                        model.BaseCollection,
                        specificMaterial
                    );
                    break;
                }
                default:
                    throw new System.InvalidOperationException(
                        $"Unknown HairMaterrialReferenceType: {hairMaterialReference.Type}");
            }

            // The material builder returns the graph id of the material, passed with an empty
            // second material array and the Hair subcategory.
            var graphId = graphBuilders.GraphMaterialBuilder.EnsureAndGetSpecificGraphId(
                graph, restorationInfo, graphBuilders, accessedCacheLists, global, specificHairMaterial,
                new CollectionAssociated<Common.SpecificTypes.Material>[0], PartSubCategory.Hair);
            
            // The material list is replaced every call with one entry under the key
            // "SubmeshKey.Hair", and MarkUpdated flags the part so the change is applied.
            concretePart.MaterialIds = new[]
            {
                new KeyedMaterialId(
                    "SubmeshKey.Hair",
                    graphId
                )
            };
            concretePart.MarkUpdated();
            
        }

        /// <summary>
        /// Walks from the root bone down the first child at each level and stops at the first bone
        /// with no children, giving a single chain. For example, root → A → B, where A has children
        /// B and C, yields [root, A, B] when B is the first child; C and its subtree are left out.
        /// </summary>
        private List<UnresolvedBoneId> GetBoneListForSkeleton(UnresolvedSkeleton skeleton)
        {
            var boneIds = new List<UnresolvedBoneId>();

            var rootBone = skeleton.RootBone;
            while (true)
            {
                boneIds.Add(rootBone.Id);

                if (rootBone.Children.Count == 0)
                {
                    break;
                }

                // Which child counts as first depends on the enumeration order of Children.
                rootBone = rootBone.Children.First().Value;
            }

            return boneIds;
        }

        /// <summary>
        /// Walks the same first-child chain as GetBoneListForSkeleton, so the two lists have equal
        /// length and matching order.
        /// </summary>
        private List<Matrix4x4> GetBindposesForSkeleton(UnresolvedSkeleton skeleton)
        {
            var bindposes = new List<Matrix4x4>();
            var rootBone = skeleton.RootBone;
            var accum = Matrix4x4.identity;

            while (true)
            {
                // The matrix of each bone is multiplied onto the running product of its ancestors
                // in the chain. For example, if the root is a pure translation of (0, 1, 0) and
                // its child one of (0, 0.2, 0), the products are translations of (0, 1, 0) and (0,
                // 1.2, 0).
                accum = accum * rootBone.Transform.GetLocalToWorld();

                // The bindpose is the inverse of that running product. In the example above the
                // entries are translations of (0, -1, 0) and (0, -1.2, 0).
                bindposes.Add(accum.inverse);

                if (rootBone.Children.Count == 0)
                {
                    break;
                }

                rootBone = rootBone.Children.First().Value;
            }

            return bindposes;
        }

        /// <summary>
        /// Collects the part ids of the hair most recently built for the model. The order is bone
        /// groups, then brush strands, then procedural strands. Lookups use GetSpecificItem with
        /// the same accessed lists as the build, so the call belongs after BuildHairsForModel has
        /// run with those lists.
        /// </summary>
        public List<ConcretePartId> GetGraphPartIdListForModel(
            AccessedCacheListCollection accessedCacheLists,
            Model model
        )
        {
            var graphPartIds = new List<ConcretePartId>();
            foreach (var visibleTransferable in model.VisibleTransferables)
            {
                // Every bone group contributes its part, matching the build, which also builds
                // every bone group.
                foreach (var boneGroup in visibleTransferable.Collection.Addition.Hair.HairBoneGroups.Values)
                {
                    var cacheItem = this.boneGroupCache.GetSpecificItem(
                        accessedCacheLists.AccessedBoneGroupCacheList,
                        GetNamespacedSpecificId(visibleTransferable.Header.Id, boneGroup.Id)
                    );
                    graphPartIds.Add(cacheItem.PartId);
                }

                foreach (var brushHairGroup in visibleTransferable.Collection.Addition.Hair.BrushHairGroups)
                {
                    if (!brushHairGroup.IsVisible)
                        continue;

                    foreach (BrushHairGrouplet grouplet in brushHairGroup.Children)
                    {
                        switch (grouplet.GroupletType)
                        {
                            case BrushHairGroupletType.PairedGrouplet:
                            {
                                PairedBrushHairGrouplet pairedGrouplet = grouplet.PairedGrouplet;

                                if (pairedGrouplet.Hair0.IsVisible)
                                {
                                    SpecificCacheItem cacheItem0 =
                                        this.cache.GetSpecificItem(
                                            accessedCacheLists.AccessedHairCacheList,
                                            GetNamespacedSpecificId(
                                                visibleTransferable.Header.Id,
                                                pairedGrouplet.Hair0.Id
                                            )
                                        );
                                    graphPartIds.Add(cacheItem0.PartId);
                                }


                                // Hair1 is checked on its own, so a paired grouplet contributes
                                // zero, one or two parts depending on which strands are visible.
                                if (!pairedGrouplet.Hair1.IsVisible)
                                    break;

                                SpecificCacheItem cacheItem1 =
                                    this.cache.GetSpecificItem(
                                        accessedCacheLists.AccessedHairCacheList,
                                        GetNamespacedSpecificId(
                                            visibleTransferable.Header.Id,
                                            pairedGrouplet.Hair1.Id
                                        )
                                    );
                                graphPartIds.Add(cacheItem1.PartId);

                                break;
                            }
                            case BrushHairGroupletType.UnpairedGrouplet:
                            {
                                UnpairedBrushHairGrouplet unpairedGrouplet = grouplet.UnpairedGrouplet;

                                if (!unpairedGrouplet.Hair.IsVisible)
                                    break;

                                SpecificCacheItem cacheItem =
                                    this.cache.GetSpecificItem(
                                        accessedCacheLists.AccessedHairCacheList,
                                        GetNamespacedSpecificId(
                                            visibleTransferable.Header.Id,
                                            unpairedGrouplet.Hair.Id
                                        )
                                    );
                                graphPartIds.Add(cacheItem.PartId);
                                break;
                            }
                            default:
                                throw new InvalidOperationException();
                        }
                    }
                }

                // Procedural strands are filtered by both group and strand visibility before their
                // cache items are looked up.
                foreach (var proceduralHairGroup in visibleTransferable.Collection.Addition.Hair.ProceduralHairGroups)
                {
                    if (!proceduralHairGroup.IsVisible)
                        continue;

                    foreach (var proceduralHair in proceduralHairGroup.Children)
                    {
                        if (!proceduralHair.IsVisible)
                            continue;

                        var cacheItem =
                            this.cache.GetSpecificItem(accessedCacheLists.AccessedHairCacheList,
                                GetNamespacedSpecificId(visibleTransferable.Header.Id, proceduralHair.Id));

                        graphPartIds.Add(cacheItem.PartId);
                    }
                }
            }

            return graphPartIds;
        }


        /// <summary>
        /// Removes from the graph, and then from the cache, every item whose key is absent from the
        /// matching accessed list. Bone groups are handled first, then default hair items, then
        /// hair strands.
        /// </summary>
        public void CleanupCache(Graph graph, AccessedCacheListCollection accessedCacheLists)
        {
            var removeBoneGroupSpecificIds = new List<AssociatedId<string>>();
            foreach (var specificKey in boneGroupCache.SpecificItems.Keys)
            {
                if (!accessedCacheLists.AccessedBoneGroupCacheList.AccessedSpecificKeys.Contains(specificKey))
                {
                    CleanupBoneGroupItem(graph, specificKey);
                    removeBoneGroupSpecificIds.Add(specificKey);
                }
            }

            // Removal runs in a second loop so that the key collection is not changed while it is
            // being enumerated.
            foreach (var removeBoneGroupSpecificId in removeBoneGroupSpecificIds)
            {
                boneGroupCache.RemoveSpecificItem(removeBoneGroupSpecificId);
            }

            {
                // 不要なアセットを破棄
                var removeHairDefaultKeys = new List<string>();
                // Default items are checked against AccessedDefaultKeys of the hair list, which is
                // separate from the specific keys checked below.
                foreach (var defaultKey in cache.DefaultItems.Keys)
                {
                    if (!accessedCacheLists.AccessedHairCacheList.AccessedDefaultKeys.Contains(defaultKey))
                    {
                        CleanupDefaultItem(graph, defaultKey);
                        removeHairDefaultKeys.Add(defaultKey);
                    }
                }

                foreach (var removeHairDefaultKey in removeHairDefaultKeys)
                {
                    cache.RemoveDefaultItem(removeHairDefaultKey);
                }

                var removeHairSpecificIds = new List<AssociatedId<string>>();
                foreach (var specificKey in cache.SpecificItems.Keys)
                {
                    if (!accessedCacheLists.AccessedHairCacheList.AccessedSpecificKeys.Contains(specificKey))
                    {
                        CleanupSpecificItem(graph, specificKey);
                        removeHairSpecificIds.Add(specificKey);
                    }
                }

                foreach (var removeHairSpecificId in removeHairSpecificIds)
                {
                    cache.RemoveSpecificItem(removeHairSpecificId);
                }
            }
        }

        /// <summary>
        /// A bone group owns only its root part, so removing that part is all the graph cleanup it
        /// needs. The WithoutRecording lookup does not go through an accessed list.
        /// </summary>
        private void CleanupBoneGroupItem(
            Graph graph,
            AssociatedId<string> boneGroupId)
        {
            BoneGroupCacheItem cacheItem =
                boneGroupCache.GetSpecificItemWithoutRecording(boneGroupId);
            
            graph.PartInstanceCollection.Remove(cacheItem.PartId);
        }

        /// <summary>
        /// Removes the part named by a default item's GraphId from the graph.
        /// </summary>
        private void CleanupDefaultItem(
            Graph graph,
            string defaultKey
        )
        {
            DefaultCacheItem cacheItem = cache.GetDefaultItemWithoutRecording(defaultKey);
            graph.PartInstanceCollection.Remove(cacheItem.GraphId);
        }

        /// <summary>
        /// Removes all three graph objects that BuildHair created together for one strand.
        /// </summary>
        private void CleanupSpecificItem(
            Graph graph,
            AssociatedId<string> specificKey
        )
        {
            SpecificCacheItem cacheItem =
                this.cache.GetSpecificItemWithoutRecording(specificKey);

            // The part goes first, then the mesh it refers to, then the plugin instance the mesh
            // refers to, so each object is removed before the object it depends on.
            graph.PartInstanceCollection.Remove(cacheItem.PartId);
            graph.ProceduralUnresolvedMeshCollection.Remove(cacheItem.ProceduralMeshId);
            graph.PluginInstanceCollection.Remove(cacheItem.PluginInstanceId);
        }
    }
}
