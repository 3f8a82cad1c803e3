/*
 * Drives the hair preset picker by building the hair category tree, applying a chosen preset and
 * routing entry into the matching detailed editor. Applying a preset replaces the transferable
 * group together with the hair editor's current material template. Selection goes through a
 * delegate that holds the hair editor view model only weakly and runs an asynchronous command on
 * the editing context. Entering an editor sends N00 base hair to the texture editor and every
 * other group type to the hair design editor, each with its own saving model from the hair editor
 * model.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using MilaBex.Studio.ModelPresetsSelector;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Common.TransferableTypes.Path;
using UnityEngine;
using Color = UnityEngine.Color;


namespace MilaBex.Studio.HairEditor
{
    public sealed class PresetsSelectorViewModel : BasePresetsSelectorViewModel
    {
        /// <summary>
        /// Maps each hair transferable group type to the transferable type it holds by dropping the
        /// level segment. For example, "TransferableGroupType.M00.Level1.HairBack" maps to
        /// "TransferableType.M00.HairBack", and the N00 hair set is the single Level0 entry.
        /// </summary>
        public static readonly Dictionary<string, string> s_transferableGroupTypeToTransferableType = new Dictionary<string, string>
        {
            { "TransferableGroupType.F00.Level1.BaseHair", "TransferableType.F00.BaseHair" },
            { "TransferableGroupType.F00.Level1.AllHair", "TransferableType.F00.AllHair" },
            { "TransferableGroupType.F00.Level1.HairFront", "TransferableType.F00.HairFront" },
            { "TransferableGroupType.F00.Level1.HairBack", "TransferableType.F00.HairBack" },
            { "TransferableGroupType.M00.Level1.BaseHair", "TransferableType.M00.BaseHair"},
            { "TransferableGroupType.M00.Level1.AllHair", "TransferableType.M00.AllHair"},
            { "TransferableGroupType.M00.Level1.HairFront", "TransferableType.M00.HairFront"},
            { "TransferableGroupType.M00.Level1.HairBack", "TransferableType.M00.HairBack" },
            { "TransferableGroupType.N00.Level0.HairSet", "TransferableType.N00.HairSet" },
            { "TransferableGroupType.N00.Level1.BaseHair", "TransferableType.N00.BaseHair" },
            { "TransferableGroupType.N00.Level1.AllHair", "TransferableType.N00.AllHair" },
            { "TransferableGroupType.N00.Level1.HairFront", "TransferableType.N00.HairFront" },
            { "TransferableGroupType.N00.Level1.HairBack", "TransferableType.N00.HairBack" },
            { "TransferableGroupType.N00.Level1.HairTied", "TransferableType.N00.HairTied" },
            { "TransferableGroupType.N00.Level1.HairAhoge", "TransferableType.N00.HairAhoge" },
            { "TransferableGroupType.N00.Level1.HairHanege", "TransferableType.N00.HairHanege" },
            { "TransferableGroupType.N00.Level1.HairSideburns", "TransferableType.N00.HairSideburns" },
        };

        private readonly CategoryViewModel _categories;
        public override CategoryViewModel Categories => _categories;

        private readonly EditRootScreen.ViewModel _editRootScreen;

        private readonly Model _hairEditor;

        public PresetsSelectorViewModel(GlobalBus globalBus, Engine.Model engine, Engine.ViewModel engineViewModel, WeakReference<HairEditor.ViewModel> weakHairEditor, PresetCategoryModelCollection presetCategoryModelCollection, CustomItemRegistry customItemRegistry, EditRootScreen.ViewModel editRootScreen, HairEditor.Model hairEditor)
            : base(globalBus, engine, engineViewModel, hairEditor.MultiCustomItemSavingModelAll)
        {
            // ConstructCategoryViewModel receives this before _editRootScreen and _hairEditor are
            // assigned below, so those fields are still null while it runs.
            _categories = ConstructCategoryViewModel(this, engine, presetCategoryModelCollection.hairRootCategories, customItemRegistry, CreatePresetSelectAction(engineViewModel.Context, weakHairEditor));
            _editRootScreen = editRootScreen;
            _hairEditor = hairEditor;

            // Starts on the first child category, so the hair root categories must produce at
            // least one child.
            SelectedCategory = _categories.Children[0];

            UpdateSelectedPresets();
        }

        private static PresetOptionViewModel.PresetSelectAction CreatePresetSelectAction(CyveZo.Editing.Context context, WeakReference<HairEditor.ViewModel> weakHairEditor)
        {
            // The returned delegate reads the hair editor's selected template and colors at the
            // moment a preset is picked, not when the delegate is created.
            return (string transferableGroupId, IEnumerable<string> removingTransferableTypes, IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds, bool preserveBoneTransformParameter, bool preserveColor, IEnumerable<KeyValuePair<IColorPath, Color>> colorOverwrites, Action onSuccess, Action<Exception> onError) =>
            {
                // The weak reference leaves the hair editor collectable. If it is gone, the
                // selection is dropped and neither onSuccess nor onError runs.
                if (!weakHairEditor.TryGetTarget(out var hairEditor))
                {
                    return;
                }

                Debug.Log(hairEditor.SelectedHairMaterialTemplate.hairMaterialTemplateBody.templateId);
                // The preset's own parameters pass through unchanged, while the template body and
                // both colors come from the hair editor. onSuccess and onError are handed to the
                // asynchronous command.
                context.ExecuteAsyncCommand(new LoadAndReplaceTransferableGroupWithTemplateMaterialCommand(transferableGroupId, removingTransferableTypes, fallbackTransferableGroupIds, preserveBoneTransformParameter, preserveColor, hairEditor.SelectedHairMaterialTemplate.hairMaterialTemplateBody, hairEditor.HairMaterialTemplateColor, hairEditor.HairMaterialTemplateEmissionColor, "Material", context.DefaultStorageMigrator), onSuccess, onError);
            };
        }

        public override void EnterEditor(string transferableGroupType)
        {
            // Only N00 base hair goes to the texture editor. F00 and M00 base hair, like every
            // other group type, take the else branch.
            if (transferableGroupType == "TransferableGroupType.N00.Level1.BaseHair")
            {
                // Bakes during custom item editing only when the group type is in the shared
                // s_bakeOnCustomItemEditing set, while whether colour can be baked comes from the
                // hair editor view model.
                _editRootScreen.MoveToTextureEditorScreen(_editRootScreen.HairEditor.CanBakeColorToTexture, _hairEditor.MultiCustomItemSavingModelBaseHair, transferableGroupType, BasePresetsSelectorViewModel.s_bakeOnCustomItemEditing.Contains(transferableGroupType));
            }
            else
            {
                _editRootScreen.MoveToHairDesignEditor(_hairEditor.MultiCustomItemSavingModelNonBaseHair, transferableGroupType);
            }
        }
    }
}
