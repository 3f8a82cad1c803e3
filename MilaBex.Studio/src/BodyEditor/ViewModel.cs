/*
 * Exposes whether the body editor can open the texture editor, or bake color into a texture, for
 * the selected preset category. Both answers are computed from engine state on each read. The view
 * model registers as a history listener so it can raise change notifications for both whenever the
 * edit history changes.
 */
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.UI;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.BodyEditor
{
    public sealed class ViewModel : FeatureViewModelBase, IHistoryStatusUpdatedEventListener
    {
        private readonly Engine.Model _engine;

        public PresetsSelectorViewModel PresetsSelector { get; }
        public MultiCustomItemSavingModel MultiCustomItemSavingModel => _model.MultiCustomItemSavingModel;

        private readonly Model _model;

        public bool CanEnterTextureEditor
        {
            get
            {
                if (PresetsSelector.SelectedCategory == null)
                    return false;

                // True when no texture editor body category matches the selected type. For
                // example, a selected type absent from s_bodyCategories makes the property false.
                var c = TextureEditor.ViewModel.s_bodyCategories.All(category =>
                    category.TransferableGroupType !=
                    PresetsSelector.SelectedCategory.TransferableGroupType);

                if (c)
                    return false;
                // The type must also have a transferable group in the current context.
                if (_engine.Context.GetTransferableGroupIdOfType(PresetsSelector.SelectedCategory
                        .TransferableGroupType) == null)
                    return false;
                return true;
            }
        }

        public bool CanBakeColorToTexture
        {
            get
            {
                if (PresetsSelector.SelectedCategory == null)
                    return false;

                var togID = _engine.Context.GetTransferableGroupIdOfType(
                    PresetsSelector.SelectedCategory.TransferableGroupType
                );

                if (togID == null)
                    return false;

                // Baking is offered only while the group's texture has not been edited.
                return !_engine.Context.ExecuteSyncQuery(
                    new GetIsTextureInTransferableGroupEditedQuery(togID)
                );
            }
        }

        internal ViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            Model model,
            Engine.Model engine,
            PresetsSelectorViewModel presetsSelectorViewModel
        ) : base(resources, globalBus)
        {
            _engine = engine;
            _model = model;
            PresetsSelector = presetsSelectorViewModel;
            _engine.AddHistoryStatusUpdatedEventListener(this);
        }

        internal override void OnEnterFeature()
        {
        }

        internal override void OnLeaveFeature()
        {
        }

        /// <summary>
        /// Undo, redo or new edits can change both answers, so both are re-announced.
        /// </summary>
        public void OnHistoryStatusUpdated()
        {
            OnPropertyChanged(nameof(CanEnterTextureEditor));
            OnPropertyChanged(nameof(CanBakeColorToTexture));
        }
    }
}
