/*
 * Keeps a preview of one hair bone group's skeleton in step with the engine: a head-bone matrix, a
 * clamped collider radius and the group's unresolved skeleton, each exposed as a change-notifying
 * property. The constructor computes all three once and then registers for skeleton and
 * transferable-content events. Both handlers first check that the bone group path is still valid.
 * If it is not, the handler unregisters its own listener and skips the refresh; otherwise it
 * recomputes the same values in the same order as the constructor.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using VRM;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using CyveZo;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.Skeleton.ViewModel
{
    public sealed class SkeletonViewModel : ViewModelBase, ISkeletonUpdatedEventListener, ITransferableContentUpdatedEventListener
    {
        private Matrix4x4 _matrix;
        public Matrix4x4 Matrix
        {
            get => _matrix;
            set
            {
                _matrix = value;
                OnPropertyChanged();
            }
        }

        private float _radius;
        public float Radius
        {
            get => _radius;
            set
            {
                _radius = value;
                OnPropertyChanged();
            }
        }

        private UnresolvedSkeleton _skeleton;
        public UnresolvedSkeleton Skeleton
        {
            get => _skeleton;
            set
            {
                _skeleton = value;
                OnPropertyChanged();
            }
        }

        private readonly Engine.Model _engine;

        private readonly HairBoneGroupPath _boneGroupPath;

        public SkeletonViewModel(BindableResources resources, Engine.Model engine, HairBoneGroupPath boneGroupPath) : base(resources)
        {
            _engine = engine;
            _boneGroupPath = boneGroupPath;

            // Values are computed before the listeners are added, so bindings see a complete state
            // even if no engine event ever arrives.
            UpdatePreviewSkeletonRoot();
            UpdateSkeleton();

            _engine.AddSkeletonUpdatedEventListener(this);
            _engine.AddTransferableContentUpdatedEventListener(this);
        }

        public void OnSkeletonUpdated(IReadOnlyDictionary<string, TransformMatrix> skeleton)
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_boneGroupPath)))
            {
                _engine.RemoveSkeletonUpdatedEventListener(this);
                return;
            }

            UpdatePreviewSkeletonRoot();
            UpdateSkeleton();
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_boneGroupPath)))
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            UpdatePreviewSkeletonRoot();
            UpdateSkeleton();
        }

        private void UpdatePreviewSkeletonRoot()
        {
            // The matrix comes from the head bone of the engine's current skeleton, not from the
            // dictionary passed to OnSkeletonUpdated.
            Matrix = HairBaseTransformUtil.GetHeadBone(_engine.Skeleton);
            OnPropertyChanged(nameof(Matrix));
        }
        private void UpdateSkeleton()
        {
            // Maps the group's VRM collider radius r to r × 0.1 + 0.005, limited to 0.005–0.015.
            // For example, r = 0.05 gives 0.01, r = 0.2 gives 0.025, which clamps to 0.015, and r
            // = 0 or below gives 0.005.
            Radius = Mathf.Clamp(_engine.Context.ExecuteSyncQuery(new GetHairBoneGroupVRMColliderRadiusQuery(_boneGroupPath)) * 0.1f + 0.005f, 0.005f, 0.015f);
            Skeleton = _engine.Context.ExecuteSyncQuery(new GetHairBoneGroupSkeletonQuery(_boneGroupPath));
        }
    }
}
