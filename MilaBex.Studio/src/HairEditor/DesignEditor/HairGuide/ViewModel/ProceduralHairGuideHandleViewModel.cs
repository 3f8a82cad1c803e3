/*
 * Procedural-hair variant of the guide handle. It supplies the two commands the base class issues
 * during a drag, and both run synchronously on the engine's editing context.
 */
#nullable enable


using UnityEngine;
using UnityEngine.Events;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.Component;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.View;
using MilaBex.Studio.Util;
using MilaBex.Studio.View;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Guide;
using CyveZo.Common.Types;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

using TransformMatrix = CyveZo.Common.Types.TransformMatrix;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel
{
    public sealed class ProceduralHairGuideHandleViewModel : HandleViewModelBase
    {
        /// <summary>
        /// Kept in its procedural type because the start command's parameter needs it, while the
        /// base class holds only the general path.
        /// </summary>
        private readonly ProceduralHairGroupPath _proceduralHairGroupPath;

        public ProceduralHairGuideHandleViewModel(DesignEditor.ViewModel designEditor
                                                    , Common3DViewModel common3d
                                                    , Engine.Model engine
                                                    , ProceduralHairGroupPath proceduralHairGroupPath
                                                    , int cylinderIndex
                                                    , int hullIndex)
            : base(designEditor, common3d, engine, proceduralHairGroupPath, cylinderIndex, hullIndex)
        {
            _proceduralHairGroupPath = proceduralHairGroupPath;
        }

        /// <summary>
        /// Names the target by path and cylinder index and carries the whole point set for that
        /// cylinder. hullIndex is not passed.
        /// </summary>
        protected override void IssueMoveHairGuideControlPointCommand(CylinderPointSet cylinderPointSet)
        {
            var parameter = new MoveProceduralHairGuideControlPointCommand.Parameter(_proceduralHairGroupPath
                , cylinderIndex);
            engine.Context.ExecuteSyncCommand(new MoveProceduralHairGuideControlPointCommand(parameter, cylinderPointSet));
        }

        /// <summary>
        /// Carries only the new point set. The path and index travel only with the start command.
        /// </summary>
        protected override void IssueMoveHairGuideControlPointContinueCommand(CylinderPointSet cylinderPointSet)
        {
            engine.Context.ExecuteSyncCommand(new MoveProceduralHairGuideControlPointContinueCommand(cylinderPointSet));
        }
    }
}
