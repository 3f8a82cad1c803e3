/*
 * Presets selector for the body editor. It builds its category tree from the body root categories
 * and hands editor entry off to the edit root screen's texture editor. The constructor passes the
 * body editor's saving model to the base and preselects the first category.
 */
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;

namespace MilaBex.Studio.BodyEditor
{
    public sealed class PresetsSelectorViewModel : BasePresetsSelectorViewModel
    {
        private readonly CategoryViewModel _categories;
        public override CategoryViewModel Categories => _categories;

        private readonly EditRootScreen.ViewModel _editRootScreen;
        private readonly Model _bodyEditor;

        internal PresetsSelectorViewModel(
            GlobalBus globalBus,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            PresetCategoryModelCollection presetCategoryModelCollection,
            CustomItemRegistry customItemRegistry,
            EditRootScreen.ViewModel editRootScreen,
            Model bodyEditor)
            : base(
                globalBus,
                engine,
                engineViewModel,
                bodyEditor.MultiCustomItemSavingModel
            )
        {
            _categories = ConstructCategoryViewModel(
                this,
                engine,
                presetCategoryModelCollection.bodyRootCategories,
                customItemRegistry,
                engineViewModel.Context.LoadAndReplaceTransferableGroup
            );

            // Assumes the body root categories yield at least one child; an empty tree would throw
            // here.
            SelectedCategory = _categories.Children[0];
            _editRootScreen = editRootScreen;
            _bodyEditor = bodyEditor;
        }

        public override void EnterEditor(string transferableGroupType)
        {
            // The last argument is true only when the group type is listed in
            // s_bakeOnCustomItemEditing. Whether baking is possible comes from the body editor
            // view model's CanBakeColorToTexture.
            _editRootScreen.MoveToTextureEditorScreen(
                _editRootScreen.BodyEditor.CanBakeColorToTexture,
                _bodyEditor.MultiCustomItemSavingModel,
                transferableGroupType,
                s_bakeOnCustomItemEditing.Contains(transferableGroupType)
            );
        }
    }
}
