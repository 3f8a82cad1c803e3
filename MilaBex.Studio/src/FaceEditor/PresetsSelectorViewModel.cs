/*
 * Specialises the preset selector for the face editor. It builds its category tree from the face
 * root categories, loads presets through the engine context's LoadAndReplaceTransferableGroup, and
 * selects the first child category at start. EnterEditor hands off to the texture editor screen
 * with the face editor's saving model, along with whether the given group type is in the
 * bake-on-edit set.
 */
using System.Linq;
using MilaBex.Studio.EditRootScreen;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ModelPresetsSelector;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.FaceEditor
{
	public sealed class PresetsSelectorViewModel : BasePresetsSelectorViewModel
	{
		readonly CategoryViewModel _categories;
		readonly EditRootScreen.ViewModel _editRootScreen;
		readonly Model _faceEditor;

		public override CategoryViewModel Categories => _categories;

		internal PresetsSelectorViewModel(
			GlobalBus globalBus,
			MilaBex.Studio.Engine.Model engine,
			MilaBex.Studio.Engine.ViewModel engineViewModel,
			PresetCategoryModelCollection presetCategoryModelCollection,
			CustomItemRegistry customItemRegistry,
			EditRootScreen.ViewModel editRootScreen,
			FaceEditor.Model faceEditor) : base(globalBus, engine, engineViewModel, faceEditor.MultiCustomItemSavingModel)
		{
			_categories =
				ConstructCategoryViewModel(
					this,
					engine,
					presetCategoryModelCollection.faceRootCategories,
					customItemRegistry,
					engineViewModel.Context.LoadAndReplaceTransferableGroup);
			// Indexing the first child means the face root categories must yield at least one
			// child, or construction throws here.
			SelectedCategory = _categories.Children[0];

			_editRootScreen = editRootScreen;
			_faceEditor = faceEditor;
		}

		public override void EnterEditor(string transferableGroupType)
		{
			_editRootScreen.MoveToTextureEditorScreen(_editRootScreen.FaceEditor.CanBakeColorToTexture, _faceEditor.MultiCustomItemSavingModel, transferableGroupType, s_bakeOnCustomItemEditing.Contains(transferableGroupType));
		}
	}
}
