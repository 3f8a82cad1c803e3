/*
 * Specializes the shared preset selector for clothing. It builds its category tree from the
 * clothing root categories and loads presets through the engine view model's replace-group loader.
 * It starts with the first top-level category selected. Entering the editor hands the saving model
 * and group type to the edit root screen.
 */
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;

namespace MilaBex.Studio.ClothingEditor
{
    public sealed class PresetsSelectorViewModel : BasePresetsSelectorViewModel
    {
        readonly CategoryViewModel _categories;
        readonly EditRootScreen.ViewModel _editRootScreen;
        readonly Model _clothingEditor;

        public override CategoryViewModel Categories => _categories;

        internal PresetsSelectorViewModel(
            GlobalBus globalBus,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            PresetCategoryModelCollection presetCategoryModelCollection,
            CustomItemRegistry customItemRegistry,
            EditRootScreen.ViewModel editRootScreen,
            Model clothingEditor
            ) : base(globalBus, engine, engineViewModel, clothingEditor.MultiCustomItemSavingModel)
        {
            _categories = ConstructCategoryViewModel(this, engine, presetCategoryModelCollection.clothingRootCategories, customItemRegistry, engineViewModel.Context.LoadAndReplaceTransferableGroup);
            _editRootScreen = editRootScreen;
            _clothingEditor = clothingEditor;
            SelectedCategory = _categories.Children[0];
        }

        public override void EnterEditor(string transferableGroupType)
        {
            // The bake flag comes from the clothing editor, whose CanBakeColorToTexture is always
            // false. The last argument is true only for types in the inherited
            // s_bakeOnCustomItemEditing set.
            _editRootScreen.MoveToTextureEditorScreen(
                _editRootScreen.ClothingEditor.CanBakeColorToTexture,
                _clothingEditor.MultiCustomItemSavingModel,
                transferableGroupType,
                s_bakeOnCustomItemEditing.Contains(transferableGroupType)
                );
        }
    }
}
