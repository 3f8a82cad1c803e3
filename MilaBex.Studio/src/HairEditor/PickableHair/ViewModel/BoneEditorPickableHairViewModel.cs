/*
 * Binds one hair strand path to the bone editor: the base class tracks the strand's matrix,
 * visibility and mesh from engine events, and a 3D click here hands the stored path to the bone
 * editor's selection.
 */
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.PickableHair.ViewModel
{
    /// <summary>
    /// Pickable strand for the bone editor; clicks select without any validity or visibility
    /// checks.
    /// </summary>
    public sealed class BoneEditorPickableHairViewModel : PickableHairViewModelBase
    {
        private readonly BoneEditor.ViewModel _boneEditor;

        public BoneEditorPickableHairViewModel(
            BindableResources resources,
            Engine.Model engine,
            IHairStrandPath hairStrandPath,
            BoneEditor.ViewModel boneEditor) : base(resources, engine, hairStrandPath)
        {
            _boneEditor = boneEditor;
        }

        /// <summary>
        /// The pointer details are not used; only the strand path matters for selection.
        /// </summary>
        public override void OnPointerClick3D(PointerInfo pointerInfo)
        {
            _boneEditor.SelectHairStrand(_hairStrandPath);
        }
    }
}
