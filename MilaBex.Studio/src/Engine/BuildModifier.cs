/*
 * Answers per-marker questions from a build pass: whether a part exists, which layer and materials
 * it uses, and whether attachment delegates run. Internal setters change those answers and raise
 * NeedsUpdate. Selected hair strands go to the outline layer, strands with an override color get
 * their own material copy, and bone groups can be hidden one by one or all at once. Override
 * materials that are replaced are queued and destroyed only in NotifyUpdated. Dispose, or else the
 * finalizer through the SynchronizationContext captured at construction, destroys every material
 * still held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.ModelIR.Builder.Unity;
using MilaBex.UI;
using Material = UnityEngine.Material;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.Engine
{
    public sealed class BuildModifier : IBuildModifier, IDisposable
    {
        /// <summary>
        /// Captured at construction because the finalizer runs on the GC finalizer thread and needs
        /// a way to hand material destruction back to the constructing thread.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext;
        private readonly BindableResources _resources;

        /// <summary>
        /// When true, every HairBoneGroupPath marker is reported as absent, whatever
        /// _hairBoneGroupsToDisable holds.
        /// </summary>
        private bool _disableAllHairBoneGroups;
        private bool _disableAllAttachmentDelegates;

        /// <summary>
        /// True from any internal setter call until the next NotifyUpdated call.
        /// </summary>
        public bool NeedsUpdate { get; private set; }

        private readonly HashSet<IHairStrandPath> _selectedHairStrands = new HashSet<IHairStrandPath>();
        /// <summary>
        /// Each material here is a copy owned by this instance; it leaves the map only by moving
        /// into _materialsToDestroy.
        /// </summary>
        private readonly Dictionary<IHairStrandPath, Material> _boneGroupOverrideMaterials = new Dictionary<IHairStrandPath, Material>();
        private readonly HashSet<HairBoneGroupPath> _hairBoneGroupsToDisable = new HashSet<HairBoneGroupPath>();
        /// <summary>
        /// Holds materials removed from the override map that an earlier build may still have
        /// assigned; they are destroyed in NotifyUpdated or on disposal.
        /// </summary>
        private readonly List<Material> _materialsToDestroy = new List<Material>();

        public BuildModifier(BindableResources resources)
        {
            _synchronizationContext = SynchronizationContext.Current;
            // Finalization is suppressed before throwing, so the finalizer, which calls Post on
            // this null field, never runs on the partly built object.
            if (_synchronizationContext == null)
            {
                GC.SuppressFinalize(this);
                throw new InvalidOperationException("SynchronizationContext.Current is null");
            }
            _resources = resources;
        }

        public bool ModifyExistence(object marker, bool isDummyPart)
        {
            // && binds tighter than ||, so this reads as (all disabled and marker is a group path)
            // or (the set contains it); markers of other types become null for the lookup, which
            // finds nothing as long as no null was added.
            if (_disableAllHairBoneGroups && marker is HairBoneGroupPath || _hairBoneGroupsToDisable.Contains(marker as HairBoneGroupPath))
            {
                return false;
            }
            return true;
        }

        public bool AttachmentDelegatesEnabled()
        {
            return !_disableAllAttachmentDelegates;
        }

        public bool ModifyActiveSelf(object marker, bool originalActiveSelf)
        {
            return originalActiveSelf;
        }

        public int ModifyLayer(object marker, int originalLayer)
        {
            // Markers that are not strand paths become null here and keep their original layer.
            if (_selectedHairStrands.Contains(marker as IHairStrandPath))
            {
                return _resources.Layers.Outline;
            }
            return originalLayer;
        }

        public Material[] ModifyMaterial(object marker, Material[] originalMaterials)
        {
            var hairStrandPath = marker as IHairStrandPath;
            if (hairStrandPath != null)
            {
                if (_boneGroupOverrideMaterials.TryGetValue(hairStrandPath, out var material))
                {
                    // Keeps the slot count but points every slot at the one override material; for
                    // example, three original materials give an array of three references to the
                    // same copy.
                    return originalMaterials.Select(_ => material).ToArray();
                }
            }
            return originalMaterials;
        }

        public void NotifyUpdated()
        {
            NeedsUpdate = false;

            // Destroying only here keeps materials handed out for the last build valid until the
            // caller reports the update.
            foreach (var material in _materialsToDestroy)
            {
                UnityEngine.Object.DestroyImmediate(material);
            }
            _materialsToDestroy.Clear();
        }

        internal void SetSelectedHairs(IEnumerable<IHairStrandPath> brushHairStrandPaths)
        {
            _selectedHairStrands.Clear();
            foreach (var brushHairStrandPath in brushHairStrandPaths)
            {
                _selectedHairStrands.Add(brushHairStrandPath);
            }
            NeedsUpdate = true;
        }

        internal void ClearSelectedHairs()
        {
            _selectedHairStrands.Clear();
            NeedsUpdate = true;
        }

        internal void SetBoneGroupOverrideColor(IHairStrandPath brushHairStrandPath, Color color)
        {
            // Unsetting first stops Add from throwing on a repeated key and queues any previous
            // material for destruction.
            UnsetBoneGroupOverrideColor(brushHairStrandPath);
            // The copy takes every setting from the base material, and only its emission color
            // differs from one strand to another.
            var material = new Material(_resources.BoneSelectionBaseMaterial);
            material.SetColor("_EmissionColor", color);
            _boneGroupOverrideMaterials.Add(brushHairStrandPath, material);
            NeedsUpdate = true;
        }

        internal void UnsetBoneGroupOverrideColor(IHairStrandPath brushHairStrandPath)
        {
            if (_boneGroupOverrideMaterials.TryGetValue(brushHairStrandPath, out var material))
            {
                _materialsToDestroy.Add(material);
            }
            // Remove on a missing key does nothing, but NeedsUpdate is still raised.
            _boneGroupOverrideMaterials.Remove(brushHairStrandPath);
            NeedsUpdate = true;
        }

        internal void ClearBoneGroupOverrideColor()
        {
            foreach (var material in _boneGroupOverrideMaterials.Values)
            {
                _materialsToDestroy.Add(material);
            }
            _boneGroupOverrideMaterials.Clear();
            NeedsUpdate = true;
        }

        internal void SetDisableAllHairBoneGroups(bool disabled)
        {
            _disableAllHairBoneGroups = disabled;
            NeedsUpdate = true;
        }

        internal void SetDisableAllAttachmentDelegates(bool disabled)
        {
            _disableAllAttachmentDelegates = disabled;
            NeedsUpdate = true;
        }

        internal void SetHairBoneGroupToDisable(HairBoneGroupPath hairBoneGroupPath)
        {
            _hairBoneGroupsToDisable.Add(hairBoneGroupPath);
            NeedsUpdate = true;
        }

        internal void UnsetHairBoneGroupToDisable(HairBoneGroupPath hairBoneGroupPath)
        {
            _hairBoneGroupsToDisable.Remove(hairBoneGroupPath);
            NeedsUpdate = true;
        }

        internal void ClearHairBoneGroupsToDisable()
        {
            _hairBoneGroupsToDisable.Clear();
            NeedsUpdate = true;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            DoDispose(new DisposeState(
                _boneGroupOverrideMaterials,
                _materialsToDestroy));
        }

        ~BuildModifier()
        {
            var disposeState = new DisposeState(
                _boneGroupOverrideMaterials,
                _materialsToDestroy);
            // DestroyImmediate is a Unity API meant for the main thread, so the work is posted to
            // the captured context instead of running on the finalizer thread.
            _synchronizationContext.Post(state =>
            {
                Debug.LogWarning($"{typeof(BuildModifier)} must be disposed, but not disposed");
                DoDispose((DisposeState)state);
            }, disposeState);
        }

        /// <summary>
        /// Holds the two collections themselves, not copies, so the posted callback can destroy
        /// materials without referring back to the finalized object.
        /// </summary>
        private sealed class DisposeState
        {
            public readonly Dictionary<IHairStrandPath, Material> boneGroupOverrideMaterials;
            public readonly List<Material> materialsToDestroy;

            public DisposeState(Dictionary<IHairStrandPath, Material> boneGroupOverrideMaterials, List<Material> materialsToDestroy)
            {
                this.boneGroupOverrideMaterials = boneGroupOverrideMaterials;
                this.materialsToDestroy = materialsToDestroy;
            }
        }

        /// <summary>
        /// The override map is not emptied first, so its live materials are destroyed here together
        /// with the queued ones.
        /// </summary>
        private static void DoDispose(DisposeState state)
        {
            foreach (var material in state.boneGroupOverrideMaterials.Values)
            {
                UnityEngine.Object.DestroyImmediate(material);
            }
            foreach (var material in state.materialsToDestroy)
            {
                UnityEngine.Object.DestroyImmediate(material);
            }
        }
    }
}
