/*
 * Builds the select-mode handles for one hair group's guide: four handles, one per hull index 0 to
 * 3, for each cylinder point the engine reports. Handles are built once in the constructor and
 * rebuilt whenever the engine reports a hair-guide change for this group. The body itself is not
 * interactable and its pointer handlers are empty, so all editing goes through the handles. The
 * handle type depends on whether the group path is a brush or a procedural one.
 */
using System;
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.DesignEditor.SelectMode.ViewModel
{
    public sealed class SelectHairGuideViewModel : HairGuideViewModel
    {
        public override bool IsBodyInteractable => false;

        public override System.Collections.ObjectModel.ReadOnlyObservableCollection<HandleViewModelBase> Handles => _readOnlyHandles;

        private readonly System.Collections.ObjectModel.ObservableCollection<HandleViewModelBase> _handles = new System.Collections.ObjectModel.ObservableCollection<HandleViewModelBase>();

        /// <summary>
        /// The constructor stores the engine, the shared 3D view model and the group path here as
        /// well as passing them to the base; UpdateHandles reads these copies.
        /// </summary>
        private readonly Engine.Model _engine;
        private readonly Common3DViewModel _common3d;
        private readonly IHairGroupPath _hairGroupPath;
        private readonly System.Collections.ObjectModel.ReadOnlyObservableCollection<HandleViewModelBase> _readOnlyHandles;

        internal SelectHairGuideViewModel(HairEditor.DesignEditor.ViewModel designEditor, Common3DViewModel common3d, Engine.Model engine,
            IHairGroupPath hairGroupPath) : base(designEditor, common3d, engine, hairGroupPath)
        {
            _engine = engine;
            _common3d = common3d;
            _hairGroupPath = hairGroupPath;
            _readOnlyHandles = new System.Collections.ObjectModel.ReadOnlyObservableCollection<HandleViewModelBase>(_handles);

            // The first build runs before any update events arrive, so handles exist as soon as
            // the view model is created.
            UpdateHandles();
        }

        public override void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            base.OnTransferableContentUpdated(transferableId, type, eventArgs);

            // Stops when the engine query reports this group's path as no longer valid, before
            // anything counts the cylinder points of that path.
            if (!engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(HairGroupPath)))
            {
                return;
            }

            // Rebuilds only for this group's transferable and a type matching HairGuide, and, when
            // the arguments are HairGuideUpdatedEventArgs, only if they name this group. Any other
            // argument type passes, so a guide update for a different group in the same
            // transferable is skipped.
            if ((transferableId == HairGroupPath.TransferableId) && type.Match(TransferableContentType.HairGuide)
                && !(eventArgs is HairGuideUpdatedEventArgs && !Equals(((HairGuideUpdatedEventArgs)eventArgs).hairGroupPath, HairGroupPath)))
            {
                UpdateHandles();
            }
        }

        private void UpdateHandles()
        {
            var count = _engine.Context.GetCountOfHairGuideCylinderPoint(_hairGroupPath);

            // Each key is a (cylinderIndex, hullIndex) pair; a count of 3 gives 12 keys, (0,0) to
            // (2,3). The predicate matches an existing handle t to a key s only when both indices
            // are equal, and the factory builds a handle for a key s.
            _handles.Apply(
                Enumerable
                    .Range(0, count)
                    .SelectMany(cylinderIndex => Enumerable
                        .Range(0, 4)
                        .Select(hullIndex => new {cylinderIndex, hullIndex})),
                (t, s) => t.cylinderIndex == s.cylinderIndex && t.hullIndex == s.hullIndex,
                s =>
                {
                    // The handle class is chosen by the path's runtime type, and the concrete path
                    // is passed on, not the interface.
                    switch (_hairGroupPath)
                    {
                        case BrushHairGroupPath brushHairGroupPath:
                            return new BrushHairGuideHandleViewModel(DesignEditor, _common3d, _engine,
                                brushHairGroupPath,
                                s.cylinderIndex, s.hullIndex);

                        case ProceduralHairGroupPath proceduralHairGroupPath:
                            return new ProceduralHairGuideHandleViewModel(DesignEditor, _common3d, _engine,
                                proceduralHairGroupPath,
                                s.cylinderIndex, s.hullIndex);
                    }

                    // Any group path that is neither a brush nor a procedural one throws here.
                    throw new Exception();
                });
        }

        internal override void OnBodyPointerClick3D(PointerInfo pointerInfo)
        {
        }

        internal override void OnBodyBeginDrag3D(PointerInfo pointerInfo)
        {
        }

        internal override void OnBodyDrag3D(PointerInfo pointerInfo)
        {
        }

        internal override void OnBodyEndDrag3D(PointerInfo pointerInfo)
        {
        }
    }
}
