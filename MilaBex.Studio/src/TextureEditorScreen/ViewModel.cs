/*
 * Backs the texture-editing screen. It builds the texture editor view model from the current
 * file's engine, binds keyboard shortcuts to it, and supplies the title and the canvas clear
 * colour. Zoom keys go either to the canvas or to the edit-mode camera, depending on where the
 * pointer is. Screen activation and deactivation are forwarded to the editor. Exit may first run a
 * save-custom-item flow, and that flow can cancel the exit.
 */
using MilaBex.UI.Shortcut;
using KeyCode = UnityEngine.KeyCode;

namespace MilaBex.Studio.TextureEditorScreen
{
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        private readonly MilaBex.Studio.ModelPresetsSelector.MultiCustomItemSavingModel _multiCustomItemSaving;

        private readonly MilaBex.Studio.EditRootScreen.EditMode _editMode;

        /// <summary>
        /// Only the red channels of the two palette greys are kept; GetBackgroundColor repeats each
        /// one in r, g and b.
        /// </summary>
        private readonly float _linerLight;

        private readonly float _linerDark;

        public override MilaBex.UI.Shortcut.ShortcutHandler ShortcutHandler
        {
            get;
        }

        public MilaBex.Studio.TextureEditor.ViewModel TextureEditor
        {
            get;
        }

        public MilaBex.UI.ColorPaletteViewModel ColorPalette
        {
            get;
        }

        public ViewModel(
            MilaBex.UI.BindableResources resources,
            CurrentFileViewModel currentFile,
            GlobalBus globalBus,
            MilaBex.Studio.EditRootScreen.EditMode editMode,
            MilaBex.Studio.TextureEditor.BakingCategoryKey.IBakingCategoryKey bakingCategoryKey,
            MilaBex.Studio.ModelPresetsSelector.MultiCustomItemSavingModel multiCustomItemSaving,
            MilaBex.Studio.TextureEditor.Section.ViewModel.SectionViewModelBase.SectionArguments sectionArguments,
            System.Func<System.Collections.Generic.IEnumerable<MilaBex.Studio.TextureEditor.Category.ViewModel.ICategoryViewModel>, MilaBex.Studio.TextureEditor.Category.ViewModel.ICategoryViewModel> initialCategorySelector)
            : base(resources, currentFile, globalBus)
        {
            _editMode = editMode;
            _multiCustomItemSaving = multiCustomItemSaving;
            _linerLight = MilaBex.UI.Colors.Gray20.r;
            _linerDark = MilaBex.UI.Colors.Gray80.r;
            ColorPalette = globalBus.ColorPalette;
            var engine = currentFile.model.engine;
            // The editor receives both a new Model wrapping the engine model and
            // currentFile.Engine, and it is created once per screen view model.
            TextureEditor = new MilaBex.Studio.TextureEditor.ViewModel(resources, globalBus,
                new MilaBex.Studio.TextureEditor.Model(engine), engine, currentFile.Engine,
                editMode, bakingCategoryKey, sectionArguments, initialCategorySelector);

            // The zoom keys of the edit screens zoom the canvas while the pointer is over it (ZoomIn and ZoomOut fall back
            // to the camera zoom); the selected layer takes the keys that the edit screen gives the selected accessory
            // (lock, hide, duplicate, remove), and either Alt held picks a colour, as in the photo booth.
            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerEditMode())
                .Bind(new IShortcutTrigger[] {
                    new HotKey(ModifierPattern.CtrlLoose, KeyCode.Semicolon),
                    new HotKey(ModifierPattern.CtrlLoose, KeyCode.Equals),
                    new HotKey(ModifierPattern.CtrlLoose, KeyCode.UpArrow),
                    new HotKey(ModifierPattern.CtrlLoose, KeyCode.KeypadPlus),
                }, ZoomIn)
                .Bind(new IShortcutTrigger[] {
                    new HotKey(ModifierPattern.CtrlLoose, KeyCode.Minus),
                    new HotKey(ModifierPattern.CtrlLoose, KeyCode.KeypadMinus),
                }, ZoomOut)
                .Bind(new HotKeyDown(ModifierPattern.CtrlStrict, KeyCode.L), ToggleSelectedLayerAlphaLock)
                .Bind(new HotKeyDown(ModifierPattern.CtrlStrict, KeyCode.H), ToggleSelectedLayerVisibility)
                .Bind(new HotKeyDown(ModifierPattern.CtrlStrict, KeyCode.D), DuplicateSelectedLayer)
                .Bind(new HotKeyDown(ModifierPattern.NoModifier, KeyCode.Delete), DeleteSelectedLayer)
                .BindState(new[]
                    {
                        new HotKey(ModifierPattern.AltStrict, KeyCode.LeftAlt),
                        new HotKey(ModifierPattern.AltStrict, KeyCode.RightAlt),
                    },
                    SetColorPickerOnByKeyboard);
        }

        public string Title
        {
            get
            {
                // Every mode except HairEditor gets the texture-mode title and HairEditor gets the
                // material-mode title, read from the current language on each get.
                if (_editMode != MilaBex.Studio.EditRootScreen.EditMode.HairEditor)
                {
                    return MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditorScreenTransform.TextureMode.Title;
                }
                return MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditorScreenTransform.MaterialMode.Title;
            }
        }

        public UnityEngine.Color CanvasClearColor
        {
            get
            {
                return GetBackgroundColor();
            }
        }

        private UnityEngine.Color GetBackgroundColor()
        {
            // With the Light scheme and a Gray20 red of r, the result is (r, r, r, 1); an unknown
            // scheme returns Gray20 unchanged, with its own green, blue and alpha.
            switch (base.ColorSet.Scheme)
            {
                case MilaBex.UI.ColorScheme.Light:
                    return new UnityEngine.Color(_linerLight, _linerLight, _linerLight, 1f);
                case MilaBex.UI.ColorScheme.Dark:
                    return new UnityEngine.Color(_linerDark, _linerDark, _linerDark, 1f);
                default:
                    return MilaBex.UI.Colors.Gray20;
            }
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Title is computed from the current messages on each get, so a language change must
            // raise its change notice for bound views to refresh.
            base.OnPropertyChanged("Title");
        }

        private void ZoomIn()
        {
            // With the pointer over the canvas the editor's own zoom is used; anywhere else the
            // base class's edit-mode zoom is used.
            if (this.TextureEditor.IsPointerInDrawCanvas)
            {
                this.TextureEditor.ShortcutZoomIn();
            }
            else
            {
                ZoomInEditMode();
            }
        }

        private void ZoomOut()
        {
            if (this.TextureEditor.IsPointerInDrawCanvas)
            {
                this.TextureEditor.ShortcutZoomOut();
            }
            else
            {
                ZoomOutEditMode();
            }
        }

        public override void OnScreenActivate()
        {
            // Base activation runs first and editor entry second, the reverse of the order in
            // OnScreenDeactivate.
            base.OnScreenActivate();
            this.TextureEditor.OnEnterFeature();
        }

        public override void OnScreenDeactivate()
        {
            // The editor is left before base deactivation, mirroring OnScreenActivate.
            this.TextureEditor.OnLeaveFeature();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
        }

        public override async void Exit(bool popScreen = true, System.Action onExit = null)
        {
            // Without a saving model the save flow is skipped and the screen exits at once.
            if (_multiCustomItemSaving != null)
            {
                System.Collections.Generic.IReadOnlyDictionary<MilaBex.Studio.ModelPresetsSelector.CustomItemCategoryModel, MilaBex.Studio.ModelPresetsSelector.CustomItemSaveType> dictionary =
                await MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.ViewModel.SaveAsCustomItemDialogViewModel.ConfirmSaveCustomItem(base.Resources, CurrentFile.Engine.Context, this.GlobalBus, _multiCustomItemSaving, MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.TitleQuitTextureEditor);
                // A null answer from the confirmation cancels the whole exit: the screen stays and
                // onExit is not invoked.
                if (dictionary == null)
                {
                    return;
                }
                // Saves with metadata built from the engine's file metadata and a fresh thumbnail
                // provider, then awaits the notice of the results before leaving.
                System.Collections.Generic.Dictionary<MilaBex.Studio.ModelPresetsSelector.CustomItemCategoryModel, MilaBex.Studio.ModelPresetsSelector.CustomItemSaveResult> value = _multiCustomItemSaving.Save(dictionary, MilaBex.Studio.Saving.VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(CurrentFile.model.engine.VRoidFileMetaData), this.GlobalBus.CreateThumbnailProvider());
                await MilaBex.Studio.EditRootScreen.NewlySavedCustomItemDialog.NewlySavedCustomItemDialogUtil.NotifyNewlySaved(base.Resources, this.GlobalBus, value);
            }
            // With popScreen false the screen stays in place, but onExit still runs after any
            // save.
            if (popScreen)
            {
                PopScreen();
            }
            onExit?.Invoke();
        }

        private void DecreaseBrushSize()
        {
            // These wrappers forward to the texture editor's matching Shortcut methods, so the
            // behaviour of each key lives in the editor.
            this.TextureEditor.ShortcutDecreaseBrushSize();
        }

        private void IncreaseBrushSize()
        {
            this.TextureEditor.ShortcutIncreaseBrushSize();
        }

        private void DecreaseBrushOpacity()
        {
            this.TextureEditor.ShortcutDecreaseBrushOpacity();
        }

        private void IncreaseBrushOpacity()
        {
            this.TextureEditor.ShortcutIncreaseBrushOpacity();
        }

        private void SelectBrushTool()
        {
            // Unlike the other wrappers, the tool choices assign CurrentTool directly, with no
            // Shortcut method in between.
            this.TextureEditor.CurrentTool = MilaBex.Studio.TextureEditor.Tool.Brush;
        }

        private void SelectEraserTool()
        {
            this.TextureEditor.CurrentTool = MilaBex.Studio.TextureEditor.Tool.Eraser;
        }

        private void SetColorPickerOnByKeyboard(bool value)
        {
            // Receives the state from the Alt key binding and stores it on the editor as is.
            this.TextureEditor.IsColorPickerOnByKeyboard = value;
        }

        private void DeleteSelectedLayer()
        {
            this.TextureEditor.ShortcutDeleteSelectedLayer();
        }

        private void DuplicateSelectedLayer()
        {
            this.TextureEditor.ShortcutDuplicateSelectedLayer();
        }

        private void ToggleSelectedLayerVisibility()
        {
            this.TextureEditor.ShortcutToggleSelectedLayerVisibility();
        }

        private void RenameSelectedLayer()
        {
            this.TextureEditor.ShortcutRenameLayerSelectedLayer();
        }

        private void ToggleSelectedLayerAlphaLock()
        {
            this.TextureEditor.ShortcutToggleSelectedLayerAlphaLock();
        }

        private void ImportSelectedLayer()
        {
            this.TextureEditor.ShortcutImportSelectedLayer();
        }

        private void ExportSelectedLayer()
        {
            this.TextureEditor.ShortcutExportSelectedLayer();
        }

        private void MoveUpSelectedLayer()
        {
            this.TextureEditor.ShortcutMoveUpSelectedLayer();
        }

        private void MoveDownSelectedLayer()
        {
            this.TextureEditor.ShortcutMoveDownSelectedLayer();
        }

        private void ShowBrush()
        {
            this.TextureEditor.ShortcutShowBrush();
        }

        private void ShowOption()
        {
            this.TextureEditor.ShortcutShowOption();
        }
    }
}
