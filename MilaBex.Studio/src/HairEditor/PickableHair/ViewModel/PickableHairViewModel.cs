/*
 * Design-editor view model for a clickable hair strand. A click selects the strand in the design
 * editor only when its path is still valid and both its hair group and the strand itself are
 * visible.
 */
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.PickableHair.ViewModel
{
    public sealed class PickableHairViewModel : PickableHairViewModelBase
    {
        private readonly DesignEditor.ViewModel _designEditor;

        public PickableHairViewModel(
            BindableResources resources,
            Engine.Model engine,
            IHairStrandPath hairStrandPath,
            DesignEditor.ViewModel designEditor) : base(resources, engine, hairStrandPath)
        {
            _designEditor = designEditor;
        }

        public override void OnPointerClick3D(PointerInfo pointerInfo)
        {
            // Validity is checked first, so the visibility queries never run against a strand path
            // that is no longer valid.
            if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(_hairStrandPath)))
            {
                return;
            }

            if (!_engine.Context.ExecuteSyncQuery(new GetHairGroupIsVisibleQuery(_hairStrandPath.HairGroupPath)))
            {
                return;
            }

            if (!_engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(_hairStrandPath)))
            {
                return;
            }

            _designEditor.SelectHairStrand(_hairStrandPath);
        }
    }
}
