using System;
using System.IO;
using System.Linq;
using MilaBex.Studio;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.StartScreen.BaseSelectDialog.ViewModel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;
using static Frames;

/// <summary>The studio's jobs, run from the start screen through the view models as its start joins them.</summary>
[Collection("ModelGraph")]
public class StudioJobTests
{
    // This run's own player folders (persistent data, custom items, logs), so no earlier run's files are read.
    private static readonly string s_dataRoot = TempDirectory();

    // The studio as examples/Studio starts it (examples/Host): its AvatarEditor's Awake builds the main view model.
    // Each start stands for a new process, whose run-in-background state starts uninitialized.
    internal static MainViewModel StartStudio()
    {
        Engine.Reset();
        Application.dataRoot = s_dataRoot;
        typeof(MilaBex.UI.Util.RunInBackgroundUtil).GetField("s_synchronizationContext", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        return StudioHost.Start();
    }

    // Until the agreements are accepted (at the run's first start) the start screen shows its login screen, whose start
    // button asks for them; agreeing shows the model list.
    internal static void Agree(MilaBex.Studio.StartScreen.ViewModel start)
    {
        if (!start.IsLoginMode) return;
        Click(GameObject.Find("LoginScreenTransform").GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
        Click(GameObject.Find("AgreementsConfirmationDialogTransform").GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
        Assert.True(start.IsModelSelectionMode);
    }

    // The start screen's create-new button, then the first base of the dialog that it opens.
    internal static MilaBex.Studio.EditRootScreen.ViewModel NewCharacter(MainViewModel main)
    {
        Engine.RunFrame(0.016f);
        Agree(Assert.IsType<MilaBex.Studio.StartScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen));
        Click(GameObject.Find("StartScreenTransform").GetComponentsInChildren<UnityEngine.UI.Button>().Single(button => button.name == "CreateNewModelButtonTransform").gameObject);
        Click(GameObject.Find("BaseSelectDialogTransform").GetComponentsInChildren<Transform>().First(t => t.name == "BaseItemTransform").gameObject);
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.EditRootScreen.ViewModel));
        return (MilaBex.Studio.EditRootScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen;
    }

    // The edit screen's undo.
    internal static void Undo(MilaBex.Studio.EditRootScreen.ViewModel edit) => edit.Undo();

    // An editor's action enters the undo history and the edit screen's undo takes it back.
    private static void EntersHistoryAndUndoes<T>(MilaBex.Studio.EditRootScreen.ViewModel edit, Func<T> read, Action action)
    {
        var before = read();
        Assert.False(edit.GetCanUndo());
        action();
        RunFramesWhile(() => !edit.GetCanUndo());
        Assert.NotEqual(before, read());
        Undo(edit);
        RunFramesWhile(() => edit.GetCanUndo());
        Assert.Equal(before, read());
    }

    // Clicks the edit window's navigation tab of an editor (the tabs stand in EditMode's order).
    private static void OpenEditor(MilaBex.Studio.EditRootScreen.ViewModel edit, MilaBex.Studio.EditRootScreen.EditMode mode)
    {
        Click(GameObject.Find("EditorWindow").GetComponentsInChildren<UnityEngine.UI.Toggle>().Where(tab => tab.name.StartsWith("NavigationTab")).ElementAt((int)mode).gameObject);
        Assert.Equal(mode, edit.EditMode);
    }

    // Clicks the icon of a category in an editor's tool panel (the panel's first toggles, in the categories' order).
    private static void ClickCategory(string toolPanel, BasePresetsSelectorViewModel presets, CategoryViewModel category)
    {
        Click(GameObject.Find(toolPanel).GetComponentsInChildren<UnityEngine.UI.Toggle>()[presets.Categories.Children.IndexOf(category)].gameObject);
        Assert.Same(category, presets.SelectedCategory);
    }

    // On an editor's tab ("Face", "Body"), a click on a category and on the slider of a row that the property panel places
    // for it, moved as a drag does: it moves the model's bones.
    private static void MoveSlider(MilaBex.Studio.EditRootScreen.ViewModel edit, string editor, BasePresetsSelectorViewModel presets, string categoryName, string name)
    {
        OpenEditor(edit, Enum.Parse<MilaBex.Studio.EditRootScreen.EditMode>(editor + "Editor"));
        ClickCategory(editor + "EditorToolPanel", presets, presets.Categories.Children.First(c => c.Name.EndsWith(categoryName)));
        var slider = GameObject.Find(editor + "PropertyPanel").GetComponentsInChildren<RectTransform>().First(row => row.name == "SingleParameterTransform" && row.GetComponentInChildren<UnityEngine.UI.Text>().text.EndsWith(name))
            .GetComponentInChildren<UnityEngine.UI.Slider>();
        var engine = edit.CurrentFile.Engine;
        static string Pose(CyveZo.Common.Types.ResolvedBone bone) => bone.Transform.GetLocalToWorld() + string.Concat(bone.Children.Values.Select(Pose));
        string Read()
        {
            RunFramesWhile(() => engine.EditModelTransform.IsUpdatingModel || engine.Context.NeedsUpdate);
            return Pose(engine.GetAnimatedSkeleton().RootBone);
        }
        EntersHistoryAndUndoes(edit, Read, () => slider.value = 0.75f);
    }

    [Fact]
    public void NewCharacterReachesTheEditScreen()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        Assert.NotNull(main.CurrentFile);
        Assert.True(main.ActionHandler.IsUnSaved);
        Assert.Same(edit.FaceEditor, edit.ActiveFeature);
    }

    [Fact]
    public void FaceEditorSliderEntersHistoryAndUndoes()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        BindingLogStaysEmpty(() =>
        {
            MoveSlider(edit, "Face", edit.FaceEditor.PresetsSelector, ".Nose", ".NoseCurve");
            ChoosePreset(edit, "FaceEditorToolPanel", edit.FaceEditor.PresetsSelector, "TransferableGroupType.N00.Level1.FaceSkin");
            // The property panel's edit-texture button opens the texture editor on the face skin, once its dialog starts the
            // editing; its Back leaves it.
            Click(GameObject.Find("FacePropertyPanel").GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            ClickDialogButton("ApplyColorDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ApplyColorDialog.StartTextureEdit);
            var screen = OpenedTextureEditor(main);
            Assert.Equal("TransferableGroupType.N00.Level1.FaceSkin", screen.TextureEditor.CurrentTransferableGroupType);
        });
    }

    [Fact]
    public void BodyEditorSliderEntersHistoryAndUndoes()
    {
        var edit = NewCharacter(StartStudio());
        BindingLogStaysEmpty(() => MoveSlider(edit, "Body", edit.BodyEditor.PresetsSelector, ".WholeBody", ".BustThickness"));
    }

    [Fact]
    public void LookEditorOutlineWidthEntersHistoryAndUndoes()
    {
        var edit = NewCharacter(StartStudio());
        edit.EditMode = MilaBex.Studio.EditRootScreen.EditMode.GeneralEditor;
        Assert.True(edit.IsGeneralEditorActive);
        var outline = edit.GeneralEditor.OutlineParameterEditor;
        edit.GeneralEditor.CurrentSubEditor = outline;
        EntersHistoryAndUndoes(edit, () => outline.HairParameterSet.OutlineWidth, () => outline.HairParameterSet.OutlineWidth += 0.5f);
    }

    [Fact]
    public void HairDesignAndBoneEditorActionsEnterHistoryAndUndo()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        edit.EditMode = MilaBex.Studio.EditRootScreen.EditMode.HairEditor;
        Assert.True(edit.IsHairEditorActive);
        edit.MoveToHairDesignEditor(edit.HairEditor.MultiCustomItemSavingModelNonBaseHair);
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.HairDesignEditorScreen.ViewModel));
        var design = (MilaBex.Studio.HairDesignEditorScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen;
        Assert.Same(design.DesignEditor, edit.HairEditor.DesignEditor);
        // Adding a brush hair group to the new character's hair item (once the model shows) is undone by the edit screen's undo.
        RunFramesWhile(() => main.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);
        EntersHistoryAndUndoes(edit, () => design.DesignEditor.HairGroups.Count, design.DesignEditor.AddBrushGuide);
        // A procedural hair group, whose strands the bone editor groups below.
        design.DesignEditor.AddProceduralGuide();
        design.Exit();
        RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen != edit && main.DialogProviderViewModel.Dialog == null);
        // Leaving asks whether to keep the hair as a custom item: quit without saving.
        if (main.DialogProviderViewModel.Dialog is MilaBex.Studio.Dialog.ViewModel.ConfirmationDialogViewModelBase ask) ask.DialogActions.Last().InvokeCallback();
        RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen != edit);
        edit.MoveToHairBoneEditor(edit.HairEditor.MultiCustomItemSavingModelNonBaseHair);
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.HairBoneEditorScreen.ViewModel));
        // A bone group made from a picked strand is undone by the edit screen's undo, which leaves the hair group's strands ungrouped.
        var bones = ((MilaBex.Studio.HairBoneEditorScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen).BoneEditor;
        var strands = bones.UngroupedHairGroups.Single().Children.OfType<MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel.HairStrandNodeViewModel>().ToArray();
        strands.First().ToggleHairStrandSelected();
        bones.CreateHairBoneGroup();
        RunFramesWhile(() => bones.GroupedBoneGroups.Count == 0);
        edit.Undo();
        RunFramesWhile(() => bones.GroupedBoneGroups.Count != 0);
        Assert.Equal(strands.Length, bones.UngroupedHairGroups.Single().Children.Count);
    }

    [Fact]
    public void SaveOpenAndSaveAgainWriteAndReadTheCharacterFile()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        var presets = edit.FaceEditor.PresetsSelector;
        var slider = presets.Categories.Children.OfType<ParametricPresetCategoryViewModel>().First().ParameterCategoryViewModel.Parameters
            .OfType<MilaBex.Studio.ModelConfiguration.BoneTransformParameterViewModel>().First(s => s.Label.EndsWith(".NoseCurve"));
        slider.Value = 0.75f;
        RunFramesWhile(() => !edit.GetCanUndo());

        // A new character's first save asks for a path in the system's save dialog: the picked path becomes the file's path.
        var path = Path.Combine(TempDirectory(), "character.vroid");
        FileDialog_SetAnswer(path);
        var saved = edit.Save();
        RunFramesWhile(() => !saved.IsCompleted);
        FileDialog_SetAnswer(null);
        Assert.True(saved.Result);
        Assert.True(File.Exists(path));
        Assert.False(main.ActionHandler.IsUnSaved);

        // Back to the start screen, whose recent list holds the saved file; clicking it opens it.
        edit.BackToModelSelect();
        var start = Assert.IsType<MilaBex.Studio.StartScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
        Assert.Null(main.CurrentFile);
        RunFramesWhile(() => !start.ModelItemDataSources.OfType<MilaBex.Studio.StartScreen.View.ModelSelectItemViewModel>().Any(item => item.Path == path));
        Agree(start);
        // Its menu button opens the screen's menu, whose Duplicate copies the file beside it into the list.
        var list = GameObject.Find("StartScreenTransform");
        var item = list.GetComponentsInChildren<Transform>().Single(t => t.name == "ModelSelectItemTransform");
        Click(item.GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
        var duplicate = list.GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>().Single(menuItem => menuItem.name.EndsWith("Duplicate"));
        UnityEngine.EventSystems.ExecuteEvents.Execute(duplicate.gameObject, new UnityEngine.EventSystems.PointerEventData(null), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
        Assert.Equal(2, Directory.GetFiles(Path.GetDirectoryName(path)).Length);
        Assert.Equal(2, list.GetComponentsInChildren<Transform>().Count(t => t.name == "ModelSelectItemTransform"));
        Click(item.gameObject);
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.EditRootScreen.ViewModel));
        var opened = (MilaBex.Studio.EditRootScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen;
        Assert.Equal(path, main.CurrentFile.model.path);
        var reopenedSlider = opened.FaceEditor.PresetsSelector.Categories.Children.OfType<ParametricPresetCategoryViewModel>().First().ParameterCategoryViewModel.Parameters
            .OfType<MilaBex.Studio.ModelConfiguration.BoneTransformParameterViewModel>().First(s => s.Label.EndsWith(".NoseCurve"));
        reopenedSlider.UpdateValue();
        Assert.Equal(0.75f, reopenedSlider.Value, 3);

        // Saving the opened file writes over it at its path, without asking for one.
        var written = File.ReadAllBytes(path);
        reopenedSlider.Value = 0.25f;
        RunFramesWhile(() => !main.ActionHandler.IsUnSaved);
        saved = opened.Save();
        RunFramesWhile(() => !saved.IsCompleted);
        Assert.True(saved.Result);
        Assert.False(main.ActionHandler.IsUnSaved);
        Assert.NotEqual(written, File.ReadAllBytes(path));
    }

    [Fact]
    public void QuittingWithUnsavedChangesAsksFirst()
    {
        var main = StartStudio();
        NewCharacter(main);
        Assert.True(main.ActionHandler.IsUnSaved);
        Application.Quit();
        Engine.Run(3, 0.016f);
        Assert.False(Engine.HasQuit);
        var dialog = Assert.IsType<MilaBex.Studio.UnSavedDialog.UnSavedDialogViewModel>(main.DialogProviderViewModel.Dialog);

        // "Don't save" goes ahead with the quit.
        dialog.DialogActions.Last().InvokeCallback();
        Engine.Run(10, 0.016f);
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void ConfirmUnSavedLetsTheQuitGoOnlyWithoutAnEditScreen()
    {
        var main = StartStudio();
        Assert.True(main.ConfirmUnSaved());
        main = StartStudio();
        var edit = NewCharacter(main);
        main.ActionHandler.IsUnSaved = false;
        Assert.False(main.ConfirmUnSaved());
        Assert.Null(main.DialogProviderViewModel.Dialog);
        main.ActionHandler.IsUnSaved = true;
        Assert.False(main.ConfirmUnSaved());
        Assert.IsType<MilaBex.Studio.UnSavedDialog.UnSavedDialogViewModel>(main.DialogProviderViewModel.Dialog);
    }

    [Fact]
    public void CustomItemSavedThroughItsSerializationUtilIsReadBack()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        var context = main.CurrentFile.Engine.Context;
        const string type = "TransferableGroupType.N00.Level1.Nose";
        var groupId = context.GetTransferableGroupIdOfType(type);
        var mainRegistry = (CustomItemRegistry)typeof(MainModel).GetField("customItemRegistry", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(typeof(MainViewModel).GetField("_mainModel", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(main));
        CustomItemSaveUtil.SaveCustomItem(mainRegistry, context,
            MilaBex.Studio.Saving.VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(main.CurrentFile.model.engine.VRoidFileMetaData),
            groupId, false, main.GlobalBus.CreateThumbnailProvider(), new Texture2D(8, 8));
        RunFramesWhile(() => mainRegistry.GetFileCustomItemModelsOfType(type).Count == 0);
        var file = mainRegistry.GetFileCustomItemModelsOfType(type).Last();
        var load = mainRegistry.LoadCustomItemContentFromPath(file.FilePath);
        RunFramesWhile(() => !load.IsCompleted);
        var item = CustomItemSerializationUtil.DeserializeCustomItem(load.Result);
        Assert.Equal(type, item.customItemMetaData.rootTransferableGroupTypeId);
        Assert.Contains(item.transferableGroups, group => group.Header.Id == item.customItemMetaData.rootTransferableGroupId);
        Assert.NotEmpty(item.transferables);
    }

    // The system file dialog's stand-in (stubs/FileDialog): the path that the user picks next; null cancels.
    [System.Runtime.InteropServices.DllImport("comdlg32.dll")]
    internal static extern void FileDialog_SetAnswer(string path);

    [Fact]
    public void SaveAsWritesThePickedPathACancelSavesNothingAndOpenReadsIt()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        Assert.True(main.ActionHandler.IsUnSaved);
        // Cancelled: the dialog answers no path.
        var cancelled = edit.SaveAs();
        RunFramesWhile(() => !cancelled.IsCompleted);
        Assert.False(cancelled.Result);
        Assert.True(main.ActionHandler.IsUnSaved);

        var path = Path.Combine(TempDirectory(), "picked.vroid");
        FileDialog_SetAnswer(path);
        var saved = edit.SaveAs();
        RunFramesWhile(() => !saved.IsCompleted);
        FileDialog_SetAnswer(null);
        Assert.True(saved.Result);
        Assert.True(File.Exists(path));
        Assert.Equal(path, main.CurrentFile.model.path);
        Assert.False(main.ActionHandler.IsUnSaved);

        // The start screen's open button reads the file that the open dialog picks.
        edit.BackToModelSelect();
        var start = Assert.IsType<MilaBex.Studio.StartScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
        FileDialog_SetAnswer(path);
        start.Open();
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.EditRootScreen.ViewModel));
        FileDialog_SetAnswer(null);
        Assert.Equal(path, main.CurrentFile.model.path);
    }

    // In an editor's tool panel, a click on the category of a type and then on the item of the preset that the model does
    // not wear (the shipped data's other one of that type).
    private static void ChoosePreset(MilaBex.Studio.EditRootScreen.ViewModel edit, string toolPanel, BasePresetsSelectorViewModel presets, string type)
    {
        ClickCategory(toolPanel, presets, presets.Categories.Children.First(c => c.TransferableGroupType == type));
        RunFramesWhile(() => presets.IsLoading);
        var context = edit.CurrentFile.Engine.Context;
        string Worn() { RunFramesWhile(() => presets.IsLoading); return context.GetTransferableGroupIdOfType(type); }
        EntersHistoryAndUndoes(edit, Worn, () => Click(UnwornPresetItem(toolPanel)));
    }

    // The item of a preset that the model does not wear, once the tool panel shows one so.
    private static GameObject UnwornPresetItem(string toolPanel)
    {
        UnityEngine.UI.Toggle Unworn() => GameObject.Find(toolPanel).GetComponentsInChildren<UnityEngine.UI.Toggle>().FirstOrDefault(item => item.name == "PresetItemTransform" && !item.isOn);
        RunFramesWhile(() => Unworn() == null);
        return Unworn().gameObject;
    }

    // The texture editor that a click opened, once the main window shows it; its Back (quitting without saving the item)
    // leaves it, so that its pending delayed updates are no-ops.
    private static MilaBex.Studio.TextureEditorScreen.ViewModel OpenedTextureEditor(MainViewModel main)
    {
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.TextureEditorScreen.ViewModel));
        Engine.RunFrame(0.016f);
        var screen = (MilaBex.Studio.TextureEditorScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen;
        Click(GameObject.Find("TextureEditorScreenTransform").GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
        ClickDialogButton("SaveAsCustomItemDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.QuitWithoutSaving);
        RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen == screen);
        return screen;
    }

    // Clicks the button of a dialog that the main window shows, by its text.
    private static void ClickDialogButton(string dialog, string text)
    {
        RunFramesWhile(() => GameObject.Find(dialog) == null);
        Click(GameObject.Find(dialog).GetComponentsInChildren<UnityEngine.UI.Button>().First(button => button.GetComponentInChildren<UnityEngine.UI.Text>()?.text == text).gameObject);
    }

    [Fact]
    public void HairEditorPresetEntersHistoryAndUndoes()
    {
        var edit = NewCharacter(StartStudio());
        BindingLogStaysEmpty(() =>
        {
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.HairEditor);
            ChoosePreset(edit, "HairPresetEditorToolPanel", edit.HairEditor.PresetsSelector, "TransferableGroupType.N00.Level1.BaseHair");
        });
    }

    [Fact]
    public void AccessoryEditorTemplateEntersHistoryAndUndoes()
    {
        var edit = NewCharacter(StartStudio());
        edit.EditMode = MilaBex.Studio.EditRootScreen.EditMode.AccessoryEditor;
        var accessories = edit.AccessoryEditor;
        const string type = "TransferableGroupType.N00.Level1.AnimalEar";
        accessories.SelectedShapeParameterCategory = accessories.ShapeParameterCategories.First(category => category.TransferableGroupType == type);
        var context = edit.CurrentFile.Engine.Context;
        string Worn() { RunFramesWhile(() => context.IsModifyingEditingModel || context.NeedsUpdate); return context.GetTransferableGroupIdOfType(type); }
        EntersHistoryAndUndoes(edit, Worn, () => accessories.SelectedTemplate = accessories.Templates.First());
        Assert.Empty(accessories.Instances);
    }

    // The shipped cat ear added in the accessory editor (once the model shows it and the edit screen's view its property panel).
    private static void AddCatEar(MainViewModel main, MilaBex.Studio.EditRootScreen.ViewModel edit)
    {
        edit.EditMode = MilaBex.Studio.EditRootScreen.EditMode.AccessoryEditor;
        var accessories = edit.AccessoryEditor;
        accessories.SelectedShapeParameterCategory = accessories.ShapeParameterCategories.First(category => category.TransferableGroupType == "TransferableGroupType.N00.Level1.AnimalEar");
        accessories.SelectedTemplate = accessories.Templates.First();
        RunFramesWhile(() => accessories.SelectedInstance == null || main.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);
        Engine.RunFrame(0.016f);
    }

    // The buttons of the accessory property panel that the edit screen's view places, from its Customize button on (Customize, Edit bone).
    private static UnityEngine.UI.Button[] AccessoryPropertyPanelButtons() =>
        GameObject.Find("AccessoryPropertyPanel").GetComponentsInChildren<UnityEngine.UI.Button>(true)
            .SkipWhile(button => button.GetComponent<UnityEngine.UI.Text>()?.text != MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.Common.Customize).ToArray();

    // Clicks a button that pushes a screen, and lets the main window load the screen's views.
    private static T OpenScreen<T>(MainViewModel main, UnityEngine.UI.Button button) where T : MilaBex.UI.ScreenViewModelBase
    {
        button.onClick.Invoke();
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is T));
        Engine.RunFrame(0.016f);
        return (T)main.GlobalBus.ScreenNavigation.ActiveScreen;
    }

    // Runs a job and asserts that the Xamarin.Forms binding log reported nothing (such as a binding to a missing property) meanwhile.
    // Runs a job and asserts that nothing in it threw (an exception logged with the trace of where it was thrown).
    internal static void NothingThrown(Action job)
    {
        var thrown = new System.Collections.Generic.List<string>();
        Application.LogCallback log = (condition, stackTrace, type) => { if (type == LogType.Exception && stackTrace.Contains(" at ")) thrown.Add(condition + "\n" + stackTrace); };
        Application.logMessageReceived += log;
        try { job(); }
        finally { Application.logMessageReceived -= log; }
        Assert.True(thrown.Count == 0, string.Join("\n", thrown));
    }

    internal static void BindingLogStaysEmpty(Action job)
    {
        var log = new System.Collections.Generic.List<string>();
        var listener = new Xamarin.Forms.Internals.DelegateLogListener((category, message) => log.Add(message));
        Xamarin.Forms.Internals.Log.Listeners.Add(listener);
        try { job(); }
        finally { Xamarin.Forms.Internals.Log.Listeners.Remove(listener); }
        Assert.Empty(log);
    }

    [Fact]
    public void AccessoryDesignEditorOpensFromCustomizeAndAPropertyChangeUndoes()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        // The log is read from the accessory editor on: loading the edit screen's view logs its face and hair panels' TwoWay bindings to Name, which has no public setter.
        BindingLogStaysEmpty(() =>
        {
            AddCatEar(main, edit);
            var design = OpenScreen<MilaBex.Studio.AccessoryDesignEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[0]);
            // The cat ear holds no hair group, and no view of the screen offers adding one: it is added as the hair design tool panel's button adds it.
            design.DesignEditor.AddBrushGuide();
            RunFramesWhile(() => design.DesignEditor.HairGroups.Count == 0);
            var group = design.DesignEditor.HairGroups.Single();
            Assert.Equal(edit.AccessoryEditor.SelectedInstance.transferableInfo.Id, group.HairGroupPath.TransferableId);
            design.DesignEditor.SelectedItem = group;
            Engine.RunFrame(0.016f);
            // The screen's view draws the group's property rows; a row's value reaches the model, and the edit screen's undo takes it back.
            Assert.Contains(GameObject.Find("AccessoryDesignEditorScreenTransform").GetComponentsInChildren<RectTransform>(true), t => t.name == "FloatPropertyItem");
            var parameter = ((MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel.PropertyViewModelBase)design.DesignEditor._Properties.Single()).Groups
                .SelectMany(g => g.ParameterItems).OfType<MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel.FloatParameterViewModel>().First();
            var before = parameter.Value;
            parameter.Value = before + 1;
            Assert.NotEqual(before, parameter.Value);
            edit.Undo();
            RunFramesWhile(() => parameter.Value != before);
        });
    }

    [Fact]
    public void AccessoryBoneEditorOpensFromEditBoneAndAParentBoneChangeUndoes()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        AddCatEar(main, edit);
        // A hair group added to the cat ear on its design screen, for the bone editor to list; back on the edit screen, its view is loaded anew (outside the log, as above).
        var design = OpenScreen<MilaBex.Studio.AccessoryDesignEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[0]);
        design.DesignEditor.AddProceduralGuide();
        design.PopScreen();
        Engine.RunFrame(0.016f);
        BindingLogStaysEmpty(() =>
        {
            var bone = OpenScreen<MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[1]);
            Assert.NotNull(GameObject.Find("AccessoryBoneEditorScreenTransform/AccessoryBoneEditorPanel/AccessoryBoneEditorViewPanel"));
            // The bone editor lists the accessory's hair group, and the accessory the bones to choose its parent from.
            var accessory = bone.AccessoryEditor.SelectedInstance;
            Assert.Equal(accessory.transferableInfo.Id, bone.BoneEditor.UngroupedHairGroups.Single().hairGroupPath.TransferableId);
            Assert.Same(edit.AccessoryEditor.Bones, accessory.Bones);
            Assert.NotEmpty(accessory.Bones);
            // Choosing its parent bone (no view offers the list) reaches the model, and the edit screen's undo takes it back.
            var context = edit.CurrentFile.Engine.Context;
            string Parent() => context.ExecuteSyncQuery(new CyveZo.Editing.Query.GetPartOriginQuery(accessory.transferableInfo.Id)).ParentBoneName.ToString();
            var before = Parent();
            accessory.SelectedBoneIndex = accessory.Bones.FindIndex(b => b.humanBodyBone == HumanBodyBones.Neck);
            Assert.NotEqual(before, Parent());
            edit.Undo();
            RunFramesWhile(() => Parent() != before);
        });
    }

    // The texture editor opened from the face editor, where a new character starts, and the view that the screen
    // selector picks for it, loaded with its panels.
    private static (MilaBex.Studio.EditRootScreen.ViewModel, MilaBex.Studio.TextureEditorScreen.ViewModel, Mux.Markup.RectTransform, GameObject) OpenTextureEditor()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        RunFramesWhile(() => main.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);
        edit.MoveToTextureEditorScreen(false);
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.TextureEditorScreen.ViewModel));
        var screen = (MilaBex.Studio.TextureEditorScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen;
        var view = (Mux.Markup.RectTransform)new VRoidStudio.GUI.AvatarEditor.ScreenTemplateSelector().SelectTemplate(screen, null).CreateContent();
        view.BindingContext = screen;
        var screenObject = new GameObject("Screen");
        view.AddTo(screenObject);
        Engine.RunFrame(0.016f);
        return (edit, screen, view, screenObject);
    }

    [Fact]
    public void TextureEditorOpensAndAddingALayerEntersHistoryAndUndoes()
    {
        (MilaBex.Studio.EditRootScreen.ViewModel, MilaBex.Studio.TextureEditorScreen.ViewModel, Mux.Markup.RectTransform, GameObject) opened = default;
        BindingLogStaysEmpty(() => opened = OpenTextureEditor());
        var (edit, screen, view, screenObject) = opened;
        Assert.Same(screen, Assert.Single(view.OfType<VRoidStudio.GUI.AvatarEditor.TextureEditor.TextureEditorPanel>()).BindingContext);
        // The top category's sections show their textures' layers.
        Assert.Contains(screenObject.GetComponentsInChildren<RectTransform>(true), t => t.name == "TextureEditorTextureLayer");
        // A layer's menu (its right-click) exports the texture's UV guide: a PNG of the size of the layer's own export.
        var layer = screenObject.GetComponentsInChildren<RectTransform>().First(t => t.name == "TextureEditorTextureLayer").gameObject;
        Vector2Int Export(string menuItem)
        {
            UnityEngine.EventSystems.ExecuteEvents.Execute(layer, new UnityEngine.EventSystems.PointerEventData(null) { button = UnityEngine.EventSystems.PointerEventData.InputButton.Right }, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
            Engine.RunFrame(0.016f);
            var file = Path.Combine(TempDirectory(), menuItem + ".png");
            FileDialog_SetAnswer(file);
            var item = screenObject.GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>().Single(i => i.name.EndsWith(menuItem));
            UnityEngine.EventSystems.ExecuteEvents.Execute(item.gameObject, new UnityEngine.EventSystems.PointerEventData(null), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
            RunFramesWhile(() => !File.Exists(file));
            FileDialog_SetAnswer(null);
            var png = new Texture2D(1, 1);
            Assert.True(png.LoadImage(File.ReadAllBytes(file)));
            return new Vector2Int(png.width, png.height);
        }
        Assert.Equal(Export("ExportLayer"), Export("ExportGuide"));

        // Adding an empty layer to the first texture of the active sub-category is undone by the edit screen's undo.
        static System.Collections.Generic.IEnumerable<MilaBex.Studio.TextureEditor.Section.ViewModel.SectionViewModelBase> All(System.Collections.Generic.IEnumerable<MilaBex.Studio.TextureEditor.Section.ViewModel.SectionViewModelBase> sections) =>
            sections.SelectMany(section => new[] { section }.Concat(All(section.ChildSections)));
        var texture = All(screen.TextureEditor.ActiveSubCategory.Sections).OfType<MilaBex.Studio.TextureEditor.Texture.ViewModel.TextureViewModel>().First();
        EntersHistoryAndUndoes(edit, () => texture.Layers.Count, texture.AddNewEmptyLayer);
        // Leaving the screen makes the editor's pending delayed updates no-ops; else they run in a later test's frames.
        screen.Exit();
    }

    [Fact]
    public void TextureEditorCanvasStrokePaintsTheLayerTheEraserClearsItAndUndoGivesItBack()
    {
        var (edit, screen, view, screenObject) = OpenTextureEditor();
        Engine.Run(20, 0.016f);
        var canvas = screenObject.GetComponentInChildren<MilaBex.Studio.TextureEditor.DrawCanvas.Component.DrawCanvas>();
        var context = edit.CurrentFile.Engine.Context;
        byte[] Pixels() => context.ExecuteSyncQuery(new CyveZo.Editing.Query.GetRasterLayerContentQuery(screen.TextureEditor.SelectedLayer.Path)).rgbaBytes;
        // A short mouse stroke through the canvas's centre (the bitmap's), through the canvas's pointer handlers, as the event system calls them.
        void Stroke()
        {
            var data = new PointerEventData(null) { button = PointerEventData.InputButton.Left };
            // With no camera (the screen-space canvas), a world point's screen position is its x and y.
            Vector2 At(float x) => canvas.transform.TransformPoint(new Vector3(x, 0f));
            data.position = At(-0.2f);
            canvas.OnPointerDown(data);
            for (var x = -1; x <= 2; x++)
            {
                data.position = At(x * 0.1f);
                canvas.OnDrag(data);
            }
            canvas.OnPointerUp(data);
            Engine.RunFrame(0.016f);
        }
        var size = context.DrawContext.Target.bitmapSize;
        var before = Pixels();
        int[] Changed(byte[] from, byte[] to) => Enumerable.Range(0, from.Length / 4).Where(i => !from.Skip(i * 4).Take(4).SequenceEqual(to.Skip(i * 4).Take(4))).ToArray();

        // The first shipped brush (a stroke's points at most 2 pixels from the centre, each stamp 10 pixels from its point)
        // changes the pixels under the stroke and none elsewhere.
        Stroke();
        var painted = Pixels();
        var changed = Changed(before, painted);
        Assert.Contains(size.y / 2 * size.x + size.x / 2, changed);
        Assert.All(changed, i => Assert.True(Math.Abs(i % size.x - size.x / 2) <= 12 && Math.Abs(i / size.x - size.y / 2) <= 12));

        // The eraser, picked with the view's tool button, clears them; undo gives the stroke back.
        var eraser = Nodes(view).OfType<MilaBex.UI.Component.ToolButton>().Single(b => Equals(b.Tool, MilaBex.Studio.TextureEditor.Tool.Eraser));
        eraser.OfType<Mux.Markup.Button>().Single().Body.onClick.Invoke();
        Stroke();
        var erased = Pixels();
        Assert.All(Changed(painted, erased), i => Assert.Contains(i, changed));
        Assert.All(changed, i => Assert.Equal(0, erased[i * 4 + 3]));
        edit.Undo();
        RunFramesWhile(() => !Pixels().SequenceEqual(painted));
    }

    // A markup tree's nodes, children after their parent.
    private static System.Collections.Generic.IEnumerable<object> Nodes(object node) =>
        new[] { node }.Concat((node as System.Collections.IEnumerable)?.Cast<object>().SelectMany(Nodes) ?? Enumerable.Empty<object>());

    [Fact]
    public void EditScreenViewLoadsWhenANewCharacterReachesTheEditScreen()
    {
        // From the start on, the views bind no member that their view models lack.
        MainViewModel main = null;
        BindingLogStaysEmpty(() => main = StartStudio());
        // The main window's loading of the edit screen's views throws nothing.
        NothingThrown(() =>
        {
            BindingLogStaysEmpty(() => { NewCharacter(main); Engine.Run(3, 0.016f); });
            // The screen's view and its 3D view, which the main window's screen and 3D template selectors create.
            Assert.NotNull(GameObject.Find("EditRootScreenTransform"));
            Assert.NotNull(GameObject.Find("UI3DTransform"));
        });
    }

    [Fact]
    public void ClothingEditorPresetEntersHistoryAndUndoes()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        BindingLogStaysEmpty(() =>
        {
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.ClothingEditor);
            ChoosePreset(edit, "ClothingEditorToolPanel", edit.ClothingEditor.PresetsSelector, "TransferableGroupType.N00.Level1.Socks");
            // Worn again (once the model shows them), the tights show the property panel, whose edit-texture button opens the
            // texture editor; its Back leaves it.
            Click(UnwornPresetItem("ClothingEditorToolPanel"));
            RunFramesWhile(() => GameObject.Find("ClothingPresetPropertyPanel") == null || main.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);
            Click(GameObject.Find("ClothingPresetPropertyPanel").GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            OpenedTextureEditor(main);
        });
    }
}
