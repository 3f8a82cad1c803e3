/*
 * Turns a pointer drag across the body into a brush hair stroke. The begin-drag handler decides
 * whether the whole gesture is used, records whether mirroring is on, names the new strand or
 * strand pair, and runs the command that starts the stroke. Each later drag event appends the hit
 * point, plus its mirror when mirroring, through a continue command. _ignoringEvents and
 * _isMirroring carry the begin-drag decision to the drag events, so begin must run before any drag
 * event.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.HairEditor.DesignEditor.BrushMode.Model;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.Util;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;

namespace MilaBex.Studio.HairEditor.DesignEditor.BrushMode.ViewModel
{
    public sealed class BrushHairGuideViewModel :  HairGuideViewModel
    {
        public override bool IsBodyInteractable => true;
        
        private readonly BrushHairGroupPath _brushHairGroupPath;

        private readonly ObservableCollection<HandleViewModelBase> _handles = new();
        
        public override ReadOnlyObservableCollection<HandleViewModelBase> Handles { get; }
        
        private readonly IBrushParameterModel _brushParameter;
        /// <summary>
        /// Set at drag begin; when true, every following drag event of the same gesture returns
        /// without adding points.
        /// </summary>
        private bool _ignoringEvents;
        /// <summary>
        /// Snapshot of DesignEditor.IsMirroring taken at drag begin, so toggling mirroring mid-drag
        /// cannot switch a stroke between the single and mirrored continue commands.
        /// </summary>
        private bool _isMirroring;
        
        internal BrushHairGuideViewModel(
            DesignEditor.ViewModel designEditor,
            Common3DViewModel common3d,
            Engine.Model engine,
            BrushHairGroupPath hairGroupPath,
            IBrushParameterModel brushParameter
        ) : base(designEditor, common3d, engine, hairGroupPath)
        {
            Handles = new ReadOnlyObservableCollection<HandleViewModelBase>(_handles);
            _brushHairGroupPath = hairGroupPath;
            _brushParameter = brushParameter;
        }

        /// <summary>
        /// Clicks do nothing; strokes come only from dragging.
        /// </summary>
        internal override void OnBodyPointerClick3D(PointerInfo pointerInfo)
        {
        }
        
        internal override void OnBodyBeginDrag3D(PointerInfo pointerInfo)
        {
            var hitInfoNullable = pointerInfo.hitInfo;
            // Without an executable context or a body hit there is no start point, so the whole
            // drag is marked as ignored rather than starting a stroke on a later event.
            if (engine.Context.IsCommandExecutable == false ||
                (hitInfoNullable.HasValue == false))
            {
                _ignoringEvents = true;
                return;
            }

            _isMirroring = DesignEditor.IsMirroring;

            var hitInfo = hitInfoNullable.Value;
            var point = ConvertHitInfoToHairGuidePoint(hitInfo);

            var strokeHairParameter = _brushParameter.CreateStrokeHairParameter(_brushHairGroupPath);

            // Counts the strands in the whole transferable whose group path is a brush group, not
            // only this group, to pick the next index: with 3 such strands the new one gets index
            // 4.
            var hairStrandCount = engine.Context
                .ExecuteSyncQuery(new GetAllHairStrandsQuery(HairGroupPath.TransferableId))
                .Count(x => x.HairGroupPath is BrushHairGroupPath);

            if (_isMirroring)
            {
                // A mirrored stroke creates two strands, so they take the next two indices, e.g. 4
                // and 5 when 3 exist.
                var name0 = HairLocalizationKeyUtil.CreateBrushHairStrandIndexed(hairStrandCount + 1);
                var name1 = HairLocalizationKeyUtil.CreateBrushHairStrandIndexed(hairStrandCount + 2);
                
                var mirroredPointNullable = GetMirroredHairGuidePoint(pointerInfo.ray, hitInfo);
                
                // If no mirror point is found at the start, the gesture is dropped entirely,
                // because the mirrored stroke command needs both start points.
                if (mirroredPointNullable.HasValue)
                {
                    engine.Context.ExecuteSyncCommand(new StrokeMirroredHairCommand(
                        strokeHairParameter,
                        point,
                        mirroredPointNullable.Value,
                        name0,
                        name1));
                    _ignoringEvents = false;
                }
                else
                {
                    _ignoringEvents = true;
                }
            }
            else
            {
                var name = HairLocalizationKeyUtil.CreateBrushHairStrandIndexed(hairStrandCount + 1);;
                
                engine.Context.ExecuteSyncCommand
                (
                    new StrokeHairCommand(strokeHairParameter, point, name)
                );
                _ignoringEvents = false;
            }
        }

        /// <summary>
        /// Appends one point per drag event to the stroke begun in OnBodyBeginDrag3D; events that
        /// miss the body are skipped, which leaves a gap rather than ending the stroke.
        /// </summary>
        internal override void OnBodyDrag3D(PointerInfo pointerInfo)
        {
            var hitInfoNullable = pointerInfo.hitInfo;
            if (_ignoringEvents ||
                engine.Context.IsCommandExecutable == false ||
                hitInfoNullable.HasValue == false)
                return;
            
            var hitInfo = hitInfoNullable.Value;

            var point = ConvertHitInfoToHairGuidePoint(hitInfo);

            // Uses the mode captured at begin, so the continue command matches the command that
            // started the stroke.
            if (_isMirroring)
            {
                var mirroredPointNullable = GetMirroredHairGuidePoint(pointerInfo.ray, hitInfo);
                
                // NOTE: 前回points.Countと違う数で追加しようとすると、Errorが出てToolが止まる
                if(mirroredPointNullable.HasValue)
                    engine.Context.ExecuteSyncCommand(new StrokeMirroredHairContinueCommand(point, mirroredPointNullable.Value));
            }
            else
            {
                engine.Context.ExecuteSyncCommand(new StrokeHairContinueCommand(point));
            }
        }

        internal override void OnBodyEndDrag3D(PointerInfo pointerInfo)
        {
        }
    }
}
