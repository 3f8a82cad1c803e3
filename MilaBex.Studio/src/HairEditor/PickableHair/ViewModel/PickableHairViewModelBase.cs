/*
 * Holds shared state for a clickable hair strand: the head-bone matrix, combined visibility and
 * mesh. Each is exposed as a property and announced with OnPropertyChanged when recomputed. The
 * constructor registers for skeleton and transferable-content updates and fills all three values.
 * Skeleton updates refresh only the matrix. Content updates refresh visibility and mesh after
 * filtering out other transferables, other content types and strand events for other strands. Once
 * the strand path is no longer valid, the instance unregisters itself from both engine events.
 * Subclasses decide what a click does.
 */
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.PickableHair.ViewModel
{
    public abstract class PickableHairViewModelBase : ViewModelBase, ISkeletonUpdatedEventListener,
        ITransferableContentUpdatedEventListener
    {
        protected readonly Engine.Model _engine;
        protected readonly IHairStrandPath _hairStrandPath;

        public Matrix4x4 Matrix { get; private set; }

        public bool IsVisible { get; private set; }

        public UnresolvedMesh Mesh { get; private set; }

        public PickableHairViewModelBase(
            BindableResources resources,
            Engine.Model engine,
            IHairStrandPath hairStrandPath) : base(resources)
        {
            _engine = engine;
            _hairStrandPath = hairStrandPath;

            // Listeners are registered before the initial updates, and are removed only when the
            // strand path becomes invalid.
            engine.AddSkeletonUpdatedEventListener(this);
            engine.AddTransferableContentUpdatedEventListener(this);
            UpdateMatrix();
            UpdateIsVisible();
            UpdateMesh();
        }

        public void OnSkeletonUpdated(
            System.Collections.Generic.IReadOnlyDictionary<string, TransformMatrix> skeleton
        )
        {
            UpdateMatrix();
        }

        public virtual void OnTransferableContentUpdated(
            string transferableId,
            TransferableContentType type,
            ITransferableContentUpdatedEventArgs eventArgs
        )
        {
            if (transferableId != _hairStrandPath.TransferableId)
            {
                return;
            }

            if (!type.Match(TransferableContentType.HairStrand))
            {
                return;
            }

            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_hairStrandPath)))
            {
                // Unregisters from both events so the instance stops receiving updates, and
                // returns before the refresh queries would target the invalid path.
                _engine.RemoveSkeletonUpdatedEventListener(this);
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            // Only strand-update arguments are filtered by path; any other argument type falls
            // through and refreshes this strand.
            if (eventArgs is HairStrandUpdatedEventArgs v)
            {
                if (!v.Contains(_hairStrandPath))
                {
                    return;
                }
            }

            UpdateIsVisible();
            UpdateMesh();
        }

        public abstract void OnPointerClick3D(PointerInfo pointerInfo);

        private void UpdateMesh()
        {
            Mesh = _engine.Context.ExecuteSyncQuery(new GetHairStrandMeshQuery(_hairStrandPath));
            OnPropertyChanged(nameof(Mesh));
        }

        private void UpdateIsVisible()
        {
            // Visible only when both the group and the strand are visible. A hidden group hides
            // the strand even if its own flag is true, and && then skips the strand query.
            IsVisible =
                _engine.Context.ExecuteSyncQuery(new GetHairGroupIsVisibleQuery(_hairStrandPath.HairGroupPath)) &&
                _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(_hairStrandPath));
            OnPropertyChanged(nameof(IsVisible));
        }

        private void UpdateMatrix()
        {
            Matrix = HairBaseTransformUtil.GetHeadBone(_engine.Skeleton);
            OnPropertyChanged(nameof(Matrix));
        }
    }
}
