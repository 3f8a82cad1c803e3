/*
 * Photo-booth feature view model that works on a preview copy of the edited model rather than on
 * the engine's own context. Entering the feature copies the engine context into the preview
 * context. The Dangerously methods read avatar state from the preview model transform, and most of
 * them first force a synchronous avatar update so the values are current.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.ModelGraph;
using CyveZo.TransferableGenerator;
using System;
using CyveZo.Common.TransferableTypes;
using MilaBex.UI;
using MilaBex.Studio.View;
using Object = UnityEngine.Object;
using Transform = UnityEngine.Transform;
using Context = CyveZo.Editing.Context;

namespace MilaBex.Studio.PhotoBooth
{
    public sealed class ViewModel : FeatureViewModelBase
    {
        private readonly CurrentFileModel _currentFileModel;

        public ColorPaletteViewModel ColorPaletteViewModel;

        /// <summary>
        /// Returns the engine's context, whereas Context returns the preview copy that this feature
        /// reads from.
        /// </summary>
        public Context GetOriginalContext()
        {
            return _currentFileModel.engine.Context;
        }

        public Context Context => _currentFileModel.previewContext;

        internal PreviewModelTransform PreviewModelTransform { get; }

        internal ViewModel(BindableResources resources, GlobalBus globalBus, CurrentFileModel currentFileModel, PreviewModelTransform previewModelTransform, ColorPaletteViewModel colorPaletteViewModel)
            : base(resources, globalBus)
        {
            _currentFileModel = currentFileModel;
            PreviewModelTransform = previewModelTransform;
            ColorPaletteViewModel = colorPaletteViewModel;
        }

        public void DangerouslyRunAvatarUpdateSynchronously()
        {
            PreviewModelTransform.DangerouslyRunAvatarUpdateSynchronously();
        }

        public Transform DangerouslyUpdateAndGetModelOrigin()
        {
            PreviewModelTransform.DangerouslyRunAvatarUpdateSynchronously();
            return globalBus.PreviewModelOrigin;
        }

        public IReadOnlyDictionary<string, float> DangerouslyGetBlendShapeState()
        {
            PreviewModelTransform.DangerouslyRunAvatarUpdateSynchronously();
            return PreviewModelTransform.DangerouslyGetBlendShapeState();
        }

        public IReadOnlyDictionary<string, float> DangerouslyGetBoneTransformParameters()
        {
            // Starts from the base collection's global parameters and lets each transferable
            // overwrite matching keys; for example, base X=1 and a transferable with X=0.5 gives
            // X=0.5, and when several transferables set the same key the one enumerated last wins.
            var result = _currentFileModel.previewContext.ActiveModel.BaseCollection.Global.BoneTransformParameters.ToDictionary(pair => pair.Key, pair => pair.Value);
            foreach (var transferable in _currentFileModel.previewContext.ActiveModel.Transferables.Values)
            {
                foreach (var pair in transferable.Collection.Global.BoneTransformParameters)
                {
                    result[pair.Key] = pair.Value;
                }
            }
            return result;
        }

        public PartSet DangerouslyGetPartSet()
        {
            // Unlike the other Dangerously getters, this one and DangerouslyGetConcretePart do not
            // run an avatar update first.
            return PreviewModelTransform.DangerouslyGetPartSet();
        }

        public ConcretePart DangerouslyGetConcretePart(ConcretePartId concretePartId)
        {
            return PreviewModelTransform.DangerouslyGetConcretePart(concretePartId);
        }

        public HairBoneGenerationUtil.ParameterGenerationInfo GetParameterGenerationInfo()
        {
            // Builds a collider over the base hair mesh and takes the head and face-top bone
            // matrices from the initial skeleton, not the posed one.
            var collider = new OctreeMeshCollider<ResolvedBoneId>(PreviewModelTransform.DangerouslyGetBaseHairMesh());
            var bindPoseRoot = PreviewModelTransform.DangerouslyGetInitialSkeleton().RootBone;
            bindPoseRoot.TryGetLocalToWorld(new ResolvedBoneId("J_Bip_C_Head"), out var headLocalToWorld);
            bindPoseRoot.TryGetLocalToWorld(new ResolvedBoneId("J_Adj_C_FaceTop"), out var headSideLocalToWorld);
            return new HairBoneGenerationUtil.ParameterGenerationInfo(headLocalToWorld, headSideLocalToWorld, collider);
        }

        internal override void OnEnterFeature()
        {
            // Refreshes the preview context from the engine's current context each time the
            // feature is entered; leaving does nothing.
            _currentFileModel.previewContext.CopyFromActive(_currentFileModel.engine.Context);
        }

        internal override void OnLeaveFeature()
        {
        }
    }
}
