/*
 * Turns drags across the hair body into retouch commands on one brush hair strand. A drag start
 * checks that commands can run and that the pointer hit something, then sends a single start
 * command, mirrored or plain. Later drag events send matching continue commands, as long as the
 * start was issued. Clicks and drag ends do nothing here.
 */
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using static MilaBex.UI.Component.EventSystem3D;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.HairEditor.DesignEditor.RetouchMode.ViewModel
{
    public sealed class RetouchHairGuideViewModel : HairGuideViewModel
    {
        public override bool IsBodyInteractable => true;
        public override System.Collections.ObjectModel.ReadOnlyObservableCollection<HandleViewModelBase> Handles => _readOnlyHandles;

        private readonly System.Collections.ObjectModel.ObservableCollection<HandleViewModelBase> _handles
            = new System.Collections.ObjectModel.ObservableCollection<HandleViewModelBase>();

        private readonly BrushHairStrandPath _brushHairStrandPath;
        private readonly System.Collections.ObjectModel.ReadOnlyObservableCollection<HandleViewModelBase> _readOnlyHandles;
        /// <summary>
        /// Set at each drag start: true when no start command was sent, so the drag events of that
        /// gesture are dropped instead of sending continue commands that have no start.
        /// </summary>
        private bool _ignoringEvents;
        /// <summary>
        /// Mirroring state captured at drag start, so every continue command in one gesture is the
        /// same kind, mirrored or plain, as its start command.
        /// </summary>
        private bool _isMirroring;

        internal RetouchHairGuideViewModel(DesignEditor.ViewModel designEditor, Common3DViewModel common3d, Engine.Model engine,
            BrushHairStrandPath hairStrandPath)
            : base(designEditor, common3d, engine, hairStrandPath.HairGroupPath)
        {
            // Callers get a read-only view of _handles, so they can observe the collection but not
            // change it.
            _readOnlyHandles = new System.Collections.ObjectModel.ReadOnlyObservableCollection<HandleViewModelBase>(_handles);
            _brushHairStrandPath = hairStrandPath;
        }

        internal override void OnBodyPointerClick3D(PointerInfo pointerInfo)
        {
        }

        internal override void OnBodyBeginDrag3D(PointerInfo pointerInfo)
        {
            var hitInfo = pointerInfo.hitInfo;
            // If commands cannot run or the ray missed the body, the whole gesture is ignored, not
            // just this event.
            if (!engine.Context.IsCommandExecutable || hitInfo == null)
            {
                _ignoringEvents = true;
                return;
            }

            // Read once here; if the editor's mirroring setting changes mid-drag, it has no effect
            // until the next drag starts.
            _isMirroring = DesignEditor.IsMirroring;

            var hairGuidePoint = ConvertHitInfoToHairGuidePoint(hitInfo.Value);
            if (_isMirroring)
            {
                // With mirroring on, a missing mirrored point cancels the whole gesture rather
                // than falling back to a plain retouch.
                var mirroredPoint = GetMirroredHairGuidePoint(pointerInfo.ray, hitInfo.Value);
                if (mirroredPoint != null)
                {
                    var command = new RetouchMirroredHairCommand(_brushHairStrandPath, hairGuidePoint, mirroredPoint.Value);
                    engine.Context.ExecuteSyncCommand(command);

                    _ignoringEvents = false;
                }
                else
                {
                    _ignoringEvents = true;
                }
            }
            else
            {
                var command = new RetouchHairCommand(_brushHairStrandPath, hairGuidePoint);
                engine.Context.ExecuteSyncCommand(command);

                _ignoringEvents = false;
            }
        }

        internal override void OnBodyDrag3D(PointerInfo pointerInfo)
        {
            var hitInfo = pointerInfo.hitInfo;
            // Executability and the hit are checked again on every event; a miss on one drag event
            // skips only that event, and the gesture goes on.
            if (_ignoringEvents || !engine.Context.IsCommandExecutable || hitInfo == null)
            {
                return;
            }

            var hairGuidePoint = ConvertHitInfoToHairGuidePoint(hitInfo.Value);
            if (_isMirroring)
            {
                // A missing mirrored point here skips only this event, again with no plain-retouch
                // fallback.
                var mirroredPoint = GetMirroredHairGuidePoint(pointerInfo.ray, hitInfo.Value);
                if (mirroredPoint != null)
                {
                    var command = new RetouchMirroredHairContinueCommand(hairGuidePoint, mirroredPoint.Value);
                    engine.Context.ExecuteSyncCommand(command);
                }
            }
            else
            {
                var command = new RetouchHairContinueCommand(hairGuidePoint);
                engine.Context.ExecuteSyncCommand(command);
            }
        }

        internal override void OnBodyEndDrag3D(PointerInfo pointerInfo)
        {
        }
    }
}
