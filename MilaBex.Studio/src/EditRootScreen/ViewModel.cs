/*
 * Drives the avatar edit screen. It owns six part editors (face, hair, body, clothing, accessory
 * and general), switches among them through EditMode and ActiveFeature, and opens the texture,
 * hair design, hair bone, photo booth, export and start screens by pushing factories onto the
 * screen navigation. The constructor gives each editor's model its own custom-item saving model
 * and records per-editor transferable group type ids, which OnImportItem later uses to send an
 * imported item to the matching editor and category. Save, undo and redo go through the main
 * action handler, and Exit guards leaving with an unsaved-changes dialog. OnScreenActivate and
 * OnScreenDeactivate enter and leave the active feature, so the constructor sets the first feature
 * without entering it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using MilaBex.Studio.AccessoryEditor;
using MilaBex.Studio.AccountIcon;
using MilaBex.Studio.AccountIcon.SettingDialog.ViewModel;
using MilaBex.Studio.BodyEditor;
using MilaBex.Studio.ClothingEditor;
using MilaBex.Studio.Engine;
using MilaBex.Studio.EditRootScreen.ApplyColorDialog.ViewModel;
using MilaBex.Studio.EditRootScreen.ConfirmCustomItemSavingDialog;
using MilaBex.Studio.EditRootScreen.ImportCustomItemDialog.ViewModel;
using MilaBex.Studio.FaceEditor;
using MilaBex.Studio.GeneralEditor;
using MilaBex.Studio.HairBoneEditorScreen;
using MilaBex.Studio.HairDesignEditorScreen;
using MilaBex.Studio.HairEditor;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.PhotoBoothScreen;
using MilaBex.Studio.Saving;
using MilaBex.Studio.StartScreen;
using MilaBex.Studio.TextureEditor;
using MilaBex.Studio.TextureEditor.BakingCategoryKey;
using MilaBex.Studio.TextureEditor.Category.ViewModel;
using MilaBex.Studio.TextureEditor.Section.ViewModel;
using MilaBex.Studio.TextureEditorScreen;
using MilaBex.Studio.UICulture;
using MilaBex.Studio.UnSavedDialog;
using MilaBex.Studio.Util;
using MilaBex.Studio.VRMExportScreen;
using MilaBex.UI;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.EditRootScreen
{
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        /// <summary>
        /// Handed to the photo booth and export screens, and used to reset lighting when returning
        /// to the start screen.
        /// </summary>
        public readonly IObsoleteLegacyPhotoBoothViewModel obsoleteLegacyPhotoBoothViewModel;
        public SuffixDictionary Dictionary { get; }
        public SuffixDictionary AvatarEditorCommonDictionary { get; }

        /// <summary>
        /// Runs the base handling first, then re-raises change notifications for both dictionaries
        /// so bound text re-reads them in the new language.
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(Dictionary));
            OnPropertyChanged(nameof(AvatarEditorCommonDictionary));
        }

        /// <summary>
        /// All six editors are built once in the constructor and kept for the screen's lifetime;
        /// EditMode only selects which one is active.
        /// </summary>
        public FaceEditor.ViewModel FaceEditor { get; }
        public HairEditor.ViewModel HairEditor { get; }
        public BodyEditor.ViewModel BodyEditor { get; }
        public ClothingEditor.ViewModel ClothingEditor { get; }
        public AccessoryEditor.ViewModel AccessoryEditor { get; }
        public GeneralEditor.ViewModel GeneralEditor { get; }

        FeatureViewModelBase _activeFeature;
        /// <summary>
        /// A switch runs leave on the old feature, then enter on the new one. Each call is caught
        /// and logged, so a throwing feature cannot stop the swap or the notifications. There is no
        /// equality check, so assigning the current feature again leaves and re-enters it. Null on
        /// either side just skips that call.
        /// </summary>
        public FeatureViewModelBase ActiveFeature
        {
            get { return _activeFeature; }
            set
            {
                try
                {
                    _activeFeature?.OnLeaveFeature();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }

                _activeFeature = value;

                try
                {
                    _activeFeature?.OnEnterFeature();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }

                // Every derived flag below reads _activeFeature, so each one is re-announced here;
                // a new Is...Active property needs its own line.
                OnPropertyChanged();
                OnPropertyChanged(nameof(IsEditModelActive));
                OnPropertyChanged(nameof(IsFaceEditorActive));
                OnPropertyChanged(nameof(IsHairEditorActive));
                OnPropertyChanged(nameof(IsBodyEditorActive));
                OnPropertyChanged(nameof(IsClothingEditorActive));
                OnPropertyChanged(nameof(IsAccessoryEditorActive));
                OnPropertyChanged(nameof(IsGeneralEditorActive));
            }
        }

        /// <summary>
        /// True for any editor feature type, including the texture editor view model; false when no
        /// feature is set or another kind is active.
        /// </summary>
        public bool IsEditModelActive =>
            _activeFeature is FaceEditor.ViewModel
            || _activeFeature is HairEditor.ViewModel
            || _activeFeature is BodyEditor.ViewModel
            || _activeFeature is ClothingEditor.ViewModel
            || _activeFeature is AccessoryEditor.ViewModel
            || _activeFeature is GeneralEditor.ViewModel
            || _activeFeature is TextureEditor.ViewModel
            ;

        public bool IsFaceEditorActive =>
            _activeFeature is FaceEditor.ViewModel;
        public bool IsHairEditorActive =>
            _activeFeature is HairEditor.ViewModel;
        public bool IsBodyEditorActive =>
            _activeFeature is BodyEditor.ViewModel;
        public bool IsClothingEditorActive =>
            _activeFeature is ClothingEditor.ViewModel;
        public bool IsAccessoryEditorActive =>
            _activeFeature is AccessoryEditor.ViewModel;
        public bool IsGeneralEditorActive =>
            _activeFeature is GeneralEditor.ViewModel;

        bool _toApplyColorOnStartEditing;
        /// <summary>
        /// Read by MoveToTextureEditorScreen when no override is passed. When true, the apply-color
        /// confirmation is skipped and a baking key can be created.
        /// </summary>
        public bool ToApplyColorOnStartEditing
        {
            get => _toApplyColorOnStartEditing;
            set
            {
                _toApplyColorOnStartEditing = value;
                OnPropertyChanged();
            }
        }

        EditMode _editMode;
        /// <summary>
        /// The equality guard stops repeated assignments from re-entering the same feature.
        /// OnEditModeChanged runs before this property's own notification, so ActiveFeature and its
        /// flags are announced first.
        /// </summary>
        public EditMode EditMode
        {
            get => _editMode;
            set
            {
                if (_editMode == value)
                {
                    return;
                }

                var old = _editMode;
                _editMode = value;
                OnEditModeChanged(old, _editMode);
                OnPropertyChanged();
            }
        }

        readonly MainActionHandler _mainActionHandler;
        /// <summary>
        /// Set only from the apply-color dialog's answer in MoveToTextureEditorScreen; once true,
        /// this instance no longer shows that dialog.
        /// </summary>
        bool _doNotShowToApplyColorMessageAgain;

        readonly MainViewModel _mainViewModel;
        readonly Engine.Model _engineModel;
        readonly CustomItemRegistry _customItemRegistry;
        readonly IReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]> _clothingCombinedBlendshapeParameterModels;


        /// <summary>
        /// Transferable group type ids for each editor, filled in the constructor and checked by
        /// OnImportItem to decide which editor an imported item belongs to.
        /// </summary>
        readonly string[] _bodyTypeIdList;
        readonly string[] _faceTypeIdList;
        readonly string[] _hairTypeIdList;
        readonly string[] _clothingTypeIdList;

        /// <summary>
        /// Static, so actions registered through any instance are shared by all instances of this
        /// class.
        /// </summary>
        static Action<ViewModel> s_enterToMilaBexHubUpload;

        public AccountIcon.ViewModel AccountIconViewModel { get; }
        public override ShortcutHandler ShortcutHandler { get; }
        public MilaBex.UI.ColorPaletteViewModel ColorPalette { get; }

        public ViewModel(
            BindableResources resources,
            CurrentFileModel currentFileModel,
            CurrentFileViewModel currentFile,
            GlobalBus globalBus,
            MainViewModel mainViewModel,
            IObsoleteLegacyPhotoBoothViewModel obsoleteLegacyPhotoBoothViewModel,
            MainActionHandler mainActionHandler,
            PlayFabUserModel playFabUser,
            CustomItemRegistry customItemRegistry
        ) : base(resources, currentFile, globalBus)
        {
            this.obsoleteLegacyPhotoBoothViewModel = obsoleteLegacyPhotoBoothViewModel;
            _mainViewModel = mainViewModel;
            _mainActionHandler = mainActionHandler;
            _customItemRegistry = customItemRegistry;
            _engineModel = currentFileModel.engine;
            _clothingCombinedBlendshapeParameterModels = playFabUser.clothingCombinedBlendshapeParameterModels;
            Dictionary = new SuffixDictionary("GUI.AvatarEditor.EditorWindowViewModel");
            AvatarEditorCommonDictionary = new SuffixDictionary("GUI.AvatarEditor.Common");
            ColorPalette = globalBus.ColorPalette;
            AccountIconViewModel = new AccountIcon.ViewModel(globalBus, resources);

            var engine = _engineModel;
            var engineViewModel = currentFile.Engine;
            // The preset categories under one fixed key are passed to all four preset selectors.
            var presetCategories = playFabUser.presetCategories["N00"];
            // Each call builds a new saving model over the same registry and engine context, so
            // every editor gets its own instance. Hair gets three: one each for all, non-base and
            // base hair groups.
            MultiCustomItemSavingModel Saving(List<CustomItemCategoryModel> categories) =>
                new MultiCustomItemSavingModel(customItemRegistry, engine.Context, categories);
            // Projects each category to its transferable group type; for example, two categories
            // with types A and B give [A, B].
            string[] TypeIds(List<CustomItemCategoryModel> categories) =>
                categories.Select(category => category.TransferableGroupType).ToArray();

            var faceModel = new FaceEditor.Model(engine, Saving(playFabUser.GetFaceCustomizableTransferableGroupTypes()));
            var hairModel = new HairEditor.Model(engine,
                Saving(playFabUser.GetAllHairCustomizableTransferableGroupTypes()),
                Saving(playFabUser.GetNonBaseHairCustomizableTransferableGroupTypes()),
                Saving(playFabUser.GetBaseHairCustomizableTransferableGroupTypes()));
            var bodyModel = new BodyEditor.Model(engine, Saving(playFabUser.GetBodyCustomizableTransferableGroupTypes()));
            var clothingModel = new ClothingEditor.Model(engine, Saving(playFabUser.GetClothingCustomizableTransferableGroupTypes()));

            // The preset selectors receive this view model. The accessory and general editors get
            // no preset selector, which is why the preset code below only touches the other four.
            FaceEditor = new FaceEditor.ViewModel(resources, globalBus, faceModel, engine,
                new FaceEditor.PresetsSelectorViewModel(globalBus, engine, engineViewModel, presetCategories, customItemRegistry, this, faceModel));
            HairEditor = new HairEditor.ViewModel(resources, globalBus, this, hairModel, engine, engineViewModel, presetCategories, customItemRegistry);
            BodyEditor = new BodyEditor.ViewModel(resources, globalBus, bodyModel, engine,
                new BodyEditor.PresetsSelectorViewModel(globalBus, engine, engineViewModel, presetCategories, customItemRegistry, this, bodyModel));
            ClothingEditor = new ClothingEditor.ViewModel(resources, globalBus, clothingModel, engine, engineViewModel,
                new ClothingEditor.PresetsSelectorViewModel(globalBus, engine, engineViewModel, presetCategories, customItemRegistry, this, clothingModel),
                playFabUser.clothingCombinedBlendshapeParameterModels);
            AccessoryEditor = new AccessoryEditor.ViewModel(resources, globalBus, new AccessoryEditor.Model(engine), engine, engineViewModel);
            GeneralEditor = new GeneralEditor.ViewModel(resources, globalBus, new GeneralEditor.Model(engine), engine);

            _faceTypeIdList = TypeIds(playFabUser.GetFaceCustomizableTransferableGroupTypes());
            // Hair uses the all-hair list, so both base and non-base hair imports are routed to
            // the hair editor.
            _hairTypeIdList = TypeIds(playFabUser.GetAllHairCustomizableTransferableGroupTypes());
            _clothingTypeIdList = TypeIds(playFabUser.GetClothingCustomizableTransferableGroupTypes());
            _bodyTypeIdList = TypeIds(playFabUser.GetBodyCustomizableTransferableGroupTypes());

            // The first mode's feature is entered by OnScreenActivate, not here.
            _editMode = EditMode.FaceEditor;
            _activeFeature = FaceEditor;

            // Ctrl+S (Cmd+S on macOS, where Command counts as Ctrl) saves as the ☰ menu's Save does.
            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerEditMode())
                .Bind(new HotKeyDown(ModifierPattern.CtrlStrict, KeyCode.S), () => Save())
                .Bind(AccessoryShortcutHandler())
                .Bind(GizmoModeShortcutHelper.CreateGizmoModeShortcutHandler(AccessoryEditor));

            // Hands OnImportItem to the registry as its import callback.
            _customItemRegistry.InitializeOnImportItem(OnImportItem);
        }

        /// <summary>
        /// Forwards the preset toggle to the current mode's selector; the accessory and general
        /// modes have no selector and fall through without effect.
        /// </summary>
        void UpdateItemTab(bool isPreset)
        {
            switch (EditMode)
            {
                case EditMode.FaceEditor:
                    FaceEditor.PresetsSelector.UpdateShowPresetToggle(isPreset);
                    break;
                case EditMode.HairEditor:
                    HairEditor.PresetsSelector.UpdateShowPresetToggle(isPreset);
                    break;
                case EditMode.BodyEditor:
                    BodyEditor.PresetsSelector.UpdateShowPresetToggle(isPreset);
                    break;
                case EditMode.ClothingEditor:
                    ClothingEditor.PresetsSelector.UpdateShowPresetToggle(isPreset);
                    break;
            }
        }

        /// <summary>
        /// Every binding is active in all modes, but each action checks for the accessory editor
        /// and otherwise does nothing. Delete takes no modifier; the other three need a strict
        /// Ctrl.
        /// </summary>
        private Dictionary<IShortcutTrigger, Action> AccessoryShortcutHandler()
        {
            return new Dictionary<IShortcutTrigger, Action>
            {
                {
                    new HotKeyDown(ModifierPattern.CtrlStrict, KeyCode.L),
                    () =>
                    {
                        if (EditMode == EditMode.AccessoryEditor)
                        {
                            AccessoryEditor.SwitchSelectedInstanceEditability();
                        }
                    }
                },
                {
                    new HotKeyDown(ModifierPattern.CtrlStrict, KeyCode.H),
                    () =>
                    {
                        if (EditMode == EditMode.AccessoryEditor)
                        {
                            AccessoryEditor.SwitchSelectedInstanceVisibility();
                        }
                    }
                },
                {
                    new HotKeyDown(ModifierPattern.CtrlStrict, KeyCode.D),
                    () =>
                    {
                        if (EditMode == EditMode.AccessoryEditor)
                        {
                            AccessoryEditor.DuplicateSelectedInstance();
                        }
                    }
                },
                {
                    new HotKeyDown(ModifierPattern.NoModifier, KeyCode.Delete),
                    () =>
                    {
                        if (EditMode == EditMode.AccessoryEditor)
                        {
                            AccessoryEditor.RemoveSelectedInstance();
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Maps each mode to its editor through the ActiveFeature setter, which runs leave and
        /// enter. An unlisted mode logs an error and keeps the current feature.
        /// </summary>
        void OnEditModeChanged(EditMode old, EditMode current)
        {
            switch (current)
            {
                case EditMode.FaceEditor:
                    ActiveFeature = FaceEditor;
                    break;
                case EditMode.HairEditor:
                    ActiveFeature = HairEditor;
                    break;
                case EditMode.BodyEditor:
                    ActiveFeature = BodyEditor;
                    break;
                case EditMode.ClothingEditor:
                    ActiveFeature = ClothingEditor;
                    break;
                case EditMode.AccessoryEditor:
                    ActiveFeature = AccessoryEditor;
                    break;
                case EditMode.GeneralEditor:
                    ActiveFeature = GeneralEditor;
                    break;
                default:
                    Debug.LogError("Unknown EditMode");
                    break;
            }
        }

        /// <summary>
        /// Builds the function the texture editor screen receives. It returns the first
        /// TransferableGroupCategoryViewModel whose types include the given type: with type T and
        /// categories [A{S}, B{S,T}, C{T}] it picks B. A null type or no match gives null, and
        /// other category kinds are skipped.
        /// </summary>
        public static Func<
            IEnumerable<ICategoryViewModel>,
            ICategoryViewModel
        >
            GetInitialCategorySelector(string initialTransferableGroupType)
        {
            return categories =>
            {
                if (initialTransferableGroupType == null)
                {
                    return null;
                }

                foreach (var categoryListable in categories)
                {
                    if (!(
                        categoryListable is TransferableGroupCategoryViewModel category
                        && category.TransferableGroupTypes.Contains(initialTransferableGroupType)
                    ))
                    {
                        continue;
                    }

                    return categoryListable;
                }

                return null;
            };
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or catch its exceptions. The mode and
        /// the flag are read before any await, so changes made while a dialog is open do not affect
        /// this navigation.
        /// </summary>
        public async void MoveToTextureEditorScreen(
            bool canBakeColorToTexture,
            MultiCustomItemSavingModel multiCustomItemSaving = null,
            string initialTransferableGroupType = null,
            bool? overwriteApplyColor = null
        )
        {
            var editMode = EditMode;
            var applyColor = ToApplyColorOnStartEditing;

            // The dialog appears only when no override is given, the flag is off, the user has not
            // opted out, and baking is possible. An override skips the dialog and replaces the
            // flag's value.
            if (overwriteApplyColor == null)
            {
                if (!applyColor && !_doNotShowToApplyColorMessageAgain && canBakeColorToTexture)
                {
                    switch (await ConfirmApplyColor())
                    {
                        case ConfirmApplyColorResult.ConfirmAndDoNotShowThisMessageAgain:
                            _doNotShowToApplyColorMessageAgain = true;
                            break;
                        case ConfirmApplyColorResult.ConfirmAndShowThisMessageAgain:
                            _doNotShowToApplyColorMessageAgain = false;
                            break;
                        case ConfirmApplyColorResult.Cancel:
                            return;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
            else
            {
                applyColor = overwriteApplyColor.Value;
            }

            // Gives the user a chance to back out when stashed custom items are not worn; a false
            // answer stops the navigation.
            var checkOk = await ConfirmCustomItemSavingDialogUtil.CheckStashedButNotWornExistsAndConfirm(
                GlobalBus,
                multiCustomItemSaving,
                ConfirmCustomItemSavingDialogUtil.MessageType.Edit
            );
            if(!checkOk) return;

            // A key exists only when all three conditions hold. For example, applyColor true, type
            // T and canBake true give a key for T; if any of them is false, the key is null.
            var bakingCategoryKey =
                (
                        applyColor
                        && initialTransferableGroupType != null
                        && canBakeColorToTexture
                )
                    ? new TransferableGroupTypeBakingCategoryKey(initialTransferableGroupType)
                    : null;

            // Only the clothing blend shape parameters taken in the constructor are forwarded to
            // the texture editor sections.
            var args = new SectionViewModelBase.SectionArguments()
            {
                clothingCombinedBlendshapeParameterModels = _clothingCombinedBlendshapeParameterModels,
            };

            NavigateToTextureEditor(
                editMode,
                bakingCategoryKey,
                multiCustomItemSaving,
                args,
                initialTransferableGroupType
            );
        }

        /// <summary>
        /// Turns the callback dialog into a task. Confirm completes it with one of two results,
        /// chosen by the dialog's do-not-show checkbox; cancel completes it with Cancel. Cancel
        /// uses TrySetResult, so a cancel that comes after a confirm leaves the confirmed result in
        /// place.
        /// </summary>
        private Task<ConfirmApplyColorResult> ConfirmApplyColor()
        {
            var taskCompletionSource = new TaskCompletionSource<ConfirmApplyColorResult>();
            GlobalBus.DialogProvider.Show(new ApplyColorDialogViewModel(Resources, applyColorDialogViewModel =>
                {
                    taskCompletionSource.SetResult(
                        applyColorDialogViewModel.DoNotShowThisMessageAgain
                            ? ConfirmApplyColorResult.ConfirmAndDoNotShowThisMessageAgain
                            : ConfirmApplyColorResult.ConfirmAndShowThisMessageAgain
                    );
                }, () =>
                {
                    taskCompletionSource.TrySetResult(ConfirmApplyColorResult.Cancel);
                }
            ));
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// The switch in MoveToTextureEditorScreen handles all three values and throws on anything
        /// else.
        /// </summary>
        enum ConfirmApplyColorResult
        {
            ConfirmAndDoNotShowThisMessageAgain,
            ConfirmAndShowThisMessageAgain,
            Cancel,
        }

        /// <summary>
        /// The screen is built by a factory handed to Push, so the texture editor view model is
        /// created only when the navigation calls that factory. The initial category is picked
        /// later by the selector from GetInitialCategorySelector.
        /// </summary>
        void NavigateToTextureEditor(
            EditMode editMode,
            IBakingCategoryKey bakingCategoryKey,
            MultiCustomItemSavingModel multiCustomItemSaving,
            SectionViewModelBase.SectionArguments sectionArguments,
            string initialTransferableGroupType = null
        )
        {
            GlobalBus.ScreenNavigation.Push(null, () => new TextureEditorScreen.ViewModel(
                    Resources,
                    CurrentFile,
                    GlobalBus,
                    editMode,
                    bakingCategoryKey,
                    multiCustomItemSaving,
                    sectionArguments,
                    GetInitialCategorySelector(initialTransferableGroupType)
                ),
                false
            );
        }

        /// <summary>
        /// Checks for stashed-but-not-worn items using the given saving model, then opens the hair
        /// design screen with the hair editor's own model and its non-base hair saving model.
        /// </summary>
        public async void MoveToHairDesignEditor(
            MultiCustomItemSavingModel multiCustomItemSaving,
            string initialTransferableGroupType = null
        )
        {
            var checkOk = await ConfirmCustomItemSavingDialogUtil.CheckStashedButNotWornExistsAndConfirm(
                GlobalBus,
                multiCustomItemSaving,
                ConfirmCustomItemSavingDialogUtil.MessageType.Edit
            );
            if(!checkOk) return;

            GlobalBus.ScreenNavigation.Push(
                null,
                () => new HairDesignEditorScreen.ViewModel(
                    Resources,
                    CurrentFile,
                    GlobalBus,
                    this,
                    HairEditor.Model,
                    HairEditor.MultiCustomItemSavingModelNonBaseHair
                ),
                false
            );
        }

        /// <summary>
        /// Same flow as MoveToHairDesignEditor, but opens the hair bone screen.
        /// </summary>
        public async void MoveToHairBoneEditor(
            MultiCustomItemSavingModel multiCustomItemSaving,
            string initialTransferableGroupType = null
        )
        {
            var checkOk = await ConfirmCustomItemSavingDialogUtil.CheckStashedButNotWornExistsAndConfirm(
                GlobalBus,
                multiCustomItemSaving,
                ConfirmCustomItemSavingDialogUtil.MessageType.Edit
            );
            if(!checkOk) return;

            GlobalBus.ScreenNavigation.Push(
                null,
                () => new HairBoneEditorScreen.ViewModel(
                    Resources,
                    CurrentFile,
                    GlobalBus,
                    this,
                    HairEditor.Model,
                    HairEditor.MultiCustomItemSavingModelNonBaseHair
                ),
                false
            );
        }

        /// <summary>
        /// Completes the enter that the constructor deferred for the active feature, then refreshes
        /// the selected item in the four preset selectors.
        /// </summary>
        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            ActiveFeature.OnEnterFeature();
            FaceEditor.PresetsSelector.ShowSelectedItem();
            BodyEditor.PresetsSelector.ShowSelectedItem();
            ClothingEditor.PresetsSelector.ShowSelectedItem();
            HairEditor.PresetsSelector.ShowSelectedItem();
        }

        /// <summary>
        /// Leaves the active feature before the base deactivation, the reverse of the order in
        /// OnScreenActivate.
        /// </summary>
        public override void OnScreenDeactivate()
        {
            ActiveFeature.OnLeaveFeature();
            base.OnScreenDeactivate();
        }

        /// <summary>
        /// Disposes the account icon view model created in the constructor.
        /// </summary>
        public override void Dispose()
        {
            AccountIconViewModel.Dispose();
        }

        /// <summary>
        /// Both save paths delegate to the main action handler and return its success flag; Exit
        /// uses this result to decide whether to show the unsaved dialog again.
        /// </summary>
        public async Task<bool> Save()
        {
            return await _mainActionHandler.Save();
        }

        public async Task<bool> SaveAs()
        {
            return await _mainActionHandler.SaveAs();
        }

        /// <summary>
        /// Undo and redo go through the action handler, while whether they are available is read
        /// from the engine context.
        /// </summary>
        public void Undo()
        {
            _mainActionHandler.Undo();
        }

        public void Redo()
        {
            _mainActionHandler.Redo();
        }

        public bool GetCanUndo()
        {
            return _engineModel.Context.CanUndo;
        }

        public bool GetCanRedo()
        {
            return _engineModel.Context.CanRedo;
        }

        /// <summary>
        /// A busy overlay covers the whole import. It is finished both when the file dialog returns
        /// null and after the registry import completes.
        /// </summary>
        public async void ImportCustomItem()
        {
            GlobalBus.MessageOverlayProvider.Start(MilaBex.UI.Messages.Messages.Current.Studio.MessageOverlay.MessageOverlayViewModel.ImportCustomItem);

            var dialogTitle = MilaBex.UI.Messages.Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ImportCustomItem.Dialogtitle;
            var filterName = MilaBex.UI.Messages.Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ImportCustomItem.DialogFileType;

            // A single-file picker restricted to the custom item extension, with a localized title
            // and filter name.
            string filePath = await FileDialogUtil.OpenFilePanelSingle(
                dialogTitle,
                null,
                new[] { new FileDialogUtil.ExtensionFilter(filterName, "vroidcustomitem") }
            );
            if (filePath == null)
            {
                GlobalBus.MessageOverlayProvider.Finish();
                return;
            }

            // Import errors are reported through the error dialog callback passed here.
            await _customItemRegistry.ImportCustomItem(GlobalBus, filePath, CustomItemErrorDialogUtil.ImportError);
            GlobalBus.MessageOverlayProvider.Finish();
        }

        /// <summary>
        /// Routes an imported item: picks the editor by its root type id, switches EditMode to that
        /// editor, selects the matching customizable category, stashes the items of that type, then
        /// asks before replacing the group.
        /// </summary>
        void OnImportItem(CustomItemTransferableObject customItemTransferableObject)
        {
            // 読み込んだアイテムが含まれるカテゴリの特定

            BasePresetsSelectorViewModel matchedPresetsSelectorViewModel;

            var transferableGroupTypeId = customItemTransferableObject
                .customItemMetaData
                .rootTransferableGroupTypeId;
            // Checked in the order face, hair, clothing, body, so an id found in several lists
            // goes to the first. An id found in none logs and returns before anything changes.
            if (_faceTypeIdList.Contains(transferableGroupTypeId))
            {
                EditMode = EditMode.FaceEditor;
                matchedPresetsSelectorViewModel = FaceEditor.PresetsSelector;
            }
            else if (_hairTypeIdList.Contains(transferableGroupTypeId))
            {
                EditMode = EditMode.HairEditor;
                matchedPresetsSelectorViewModel = HairEditor.PresetsSelector;
            }
            else if (_clothingTypeIdList.Contains(transferableGroupTypeId))
            {
                EditMode = EditMode.ClothingEditor;
                matchedPresetsSelectorViewModel = ClothingEditor.PresetsSelector;
            }
            else if (_bodyTypeIdList.Contains(transferableGroupTypeId))
            {
                EditMode = EditMode.BodyEditor;
                matchedPresetsSelectorViewModel = BodyEditor.PresetsSelector;
            }
            else
            {
                Debug.LogException(new Exception($"{transferableGroupTypeId} does not exist in any category"));
                return;
            }

            // Takes the first category that is customizable and has exactly this group type.
            var matchedSelectedCategory = matchedPresetsSelectorViewModel.Categories.Children
                .FirstOrDefault(x =>
                    x.IsCustomable
                    && x.TransferableGroupType == transferableGroupTypeId
                );
            if (matchedSelectedCategory == null)
            {
                Debug.LogException(new Exception("matchedSelectedCategory is null"));
                return;
            }

            matchedPresetsSelectorViewModel.SelectedCategory = matchedSelectedCategory;
            matchedPresetsSelectorViewModel.MoveToCustomTopFromImport();

            // SelectedPresetCategory supplies the conflicting types and fallbacks for the replace
            // below; when it is null, nothing is stashed and no dialog is shown.
            var matchedPresetCategoryViewModel = matchedPresetsSelectorViewModel.SelectedPresetCategory;
            if (matchedPresetCategoryViewModel == null)
            {
                Debug.LogException(new Exception("matchedPresetCategoryViewModel is null"));
                return;
            }

            // Stashes the items of the imported root type, with metadata made from the engine's
            // file metadata and a thumbnail provider. This runs before the dialog, so it happens
            // even if the user then declines the replacement.
            CustomItemSaveUtil
                .StashCustomItemsByType(
                    _customItemRegistry,
                    matchedPresetsSelectorViewModel.Context,
                    VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(
                        matchedPresetsSelectorViewModel.Engine.VRoidFileMetaData
                    ),
                    customItemTransferableObject.customItemMetaData.rootTransferableGroupTypeId,
                    GlobalBus.CreateThumbnailProvider()
                );

            // Only the dialog's confirm callback replaces the group. The replace is started
            // asynchronously with an empty completion callback and logs its failures.
            GlobalBus.DialogProvider.Show(
                new ImportCustomItemDialogViewModel(Resources, () =>
                    {
                        matchedPresetsSelectorViewModel.Context.ReplaceTransferableGroupAsync(
                            customItemTransferableObject.customItemMetaData.rootTransferableGroupId,
                            customItemTransferableObject.transferableGroups,
                            customItemTransferableObject.transferables,
                            customItemTransferableObject.baseCollection,
                            matchedPresetCategoryViewModel.ConflictingTransferableTypes,
                            matchedPresetCategoryViewModel.FallbacksForCustomModel,
                            false,
                            false,
                            () => {},
                            Debug.LogException
                        );
                    },
                    customItemTransferableObject.customItemMetaData.displayName)
            );
        }

        /// <summary>
        /// Passes popScreen false and does the transition in onExit, so it runs only once the
        /// unsaved check allows it. It clears the unsaved flag, deinitializes the current file, and
        /// pushes a start screen whose factory resets lighting and the camera before building it.
        /// </summary>
        public void BackToModelSelect()
        {
            Exit(false, () =>
            {
                _mainActionHandler.IsUnSaved = false;
                _mainViewModel.DeinitializeCurrentFile();
                GlobalBus.ScreenNavigation.Push(null, () =>
                {
                    obsoleteLegacyPhotoBoothViewModel.ResetLighting();
                    GlobalBus.EditAvatarCameraPosition.ResetPosition();
                    return new StartScreen.ViewModel(_mainViewModel, Resources, GlobalBus);
                }, false);
            });
        }

        /// <summary>
        /// Opens the settings dialog with the bus's shared 3D object.
        /// </summary>
        public void ShowSettingDialog()
        {
            GlobalBus.DialogProvider.Show(new SettingDialogViewModel(Resources, GlobalBus.Common3D));
        }

        /// <summary>
        /// With unsaved changes and a screen of this class active, leaving waits on the unsaved
        /// dialog. Otherwise onExit runs at once, including when changes are unsaved but another
        /// screen is active.
        /// </summary>
        public override void Exit(bool popScreen = true, Action onExit = null)
        {
            if (_mainViewModel.ActionHandler.IsUnSaved)
            {
                if (GlobalBus.ScreenNavigation.ActiveScreen is ViewModel editRootScreen)
                {
                    void ShowUnSavedDialog()
                    {
                        GlobalBus.DialogProvider.Show(
                            new UnSavedDialogViewModel(
                                GlobalBus,
                                Resources,
                                async unSaveDialogViewModel =>
                                {
                                    // Saves through the active screen found above. On failure the
                                    // local function calls itself to show a fresh dialog, so the
                                    // prompt repeats until a save succeeds or the user discards.
                                    if (await editRootScreen.Save())
                                    {
                                        onExit?.Invoke();
                                    }
                                    else
                                    {
                                        ShowUnSavedDialog();
                                    }
                                },
                                unSaveDialogViewModel =>
                                {
                                    // The discard choice runs onExit without saving.
                                    onExit?.Invoke();
                                }));
                    }

                    ShowUnSavedDialog();
                    return;
                }
            }

            onExit?.Invoke();
        }

        /// <summary>
        /// The photo booth and the export screen both receive the current file and the legacy photo
        /// booth view model, and each is built by the navigation's factory.
        /// </summary>
        public void EnterToPhotoBooth()
        {
            GlobalBus.ScreenNavigation.Push(null, () =>
                new MilaBex.Studio.PhotoBoothScreen.ViewModel(Resources, CurrentFile, GlobalBus, obsoleteLegacyPhotoBoothViewModel),
                false
            );
        }

        public void EnterToVRMExport()
        {
            GlobalBus.ScreenNavigation.Push(null, () =>
                new MilaBex.Studio.VRMExportScreen.ViewModel(Resources, CurrentFile, GlobalBus, obsoleteLegacyPhotoBoothViewModel),
                false
            );
        }

        /// <summary>
        /// Adds to the static delegate. Removal uses C# delegate subtraction, which takes out the
        /// last matching registration, so each registration needs its own unregister.
        /// </summary>
        public void RegisterEnterToMilaBexHubUploadAction(Action<ViewModel> action)
        {
            s_enterToMilaBexHubUpload += action;
        }

        public void UnRegisterEnterToMilaBexHubUploadAction(Action<ViewModel> action)
        {
            s_enterToMilaBexHubUpload -= action;
        }
    }
}
