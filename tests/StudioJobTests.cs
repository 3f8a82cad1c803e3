using System;
using System.IO;
using System.Linq;
using MilaBex.Studio;
using MilaBex.Studio.ModelPresetsSelector;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using Xunit;
using static Frames;

/// <summary>The studio's jobs, run from the start screen through the views that its main window places.</summary>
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

    // The edit screen's window (under the edit screen's view; the scene's root object is named EditorWindow too).
    internal static Transform EditWindow() => GameObject.Find("EditRootScreenTransform/EditorWindow").transform;

    // The edit screen's window's ☰ and share buttons (its first and fourth children's): a click opens its menu, whose item of the given text is clicked.
    internal const int Hamburger = 0, Share = 3;
    internal static MilaBex.UI.Messages.GUI.AvatarEditor.EditorWindowViewModel.EditorWindowViewModel MenuTexts => MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel;
    internal static void ClickMenuItem(int button, string text)
    {
        var window = EditWindow();
        Click(window.GetChild(button).GetComponent<UnityEngine.UI.Button>().gameObject);
        Click(window.GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>().Single(item => item.name.EndsWith(": " + text)).gameObject);
    }

    // The edit screen's undo: its ☰ menu's Undo while it shows (the screens above it place no undo, so there its undo is called).
    internal static void Undo(MilaBex.Studio.EditRootScreen.ViewModel edit)
    {
        if (edit.GlobalBus.ScreenNavigation.ActiveScreen == edit) ClickMenuItem(Hamburger, MenuTexts.Undo);
        else edit.Undo();
    }

    // Runs frames until the model shows the edits made so far.
    internal static void WaitForModel(MilaBex.Studio.EditRootScreen.ViewModel edit) =>
        RunFramesWhile(() => edit.CurrentFile.Engine.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);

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
    internal static void OpenEditor(MilaBex.Studio.EditRootScreen.ViewModel edit, MilaBex.Studio.EditRootScreen.EditMode mode)
    {
        Click(EditWindow().GetComponentsInChildren<UnityEngine.UI.Toggle>().Where(tab => tab.name.StartsWith("NavigationTab")).ElementAt((int)mode).gameObject);
        Assert.Equal(mode, edit.EditMode);
    }

    // Clicks the icon of a category in an editor's tool panel (the panel's first toggles, in the categories' order).
    internal static void ClickCategory(string toolPanel, BasePresetsSelectorViewModel presets, CategoryViewModel category)
    {
        Click(GameObject.Find(toolPanel).GetComponentsInChildren<UnityEngine.UI.Toggle>()[presets.Categories.Children.IndexOf(category)].gameObject);
        Assert.Same(category, presets.SelectedCategory);
    }

    // On an editor's tab ("Face", "Body"), a click on a category: the slider of the row that the property panel places for the
    // named parameter, which a pointer reaches.
    private static UnityEngine.UI.Slider PlacedSlider(MilaBex.Studio.EditRootScreen.ViewModel edit, string editor, BasePresetsSelectorViewModel presets, string categoryName, string name)
    {
        OpenEditor(edit, Enum.Parse<MilaBex.Studio.EditRootScreen.EditMode>(editor + "Editor"));
        ClickCategory(editor + "EditorToolPanel", presets, presets.Categories.Children.First(c => c.Name.EndsWith(categoryName)));
        var slider = GameObject.Find(editor + "PropertyPanel").GetComponentsInChildren<RectTransform>().First(row => row.name == "SingleParameterTransform" && row.GetComponentInChildren<UnityEngine.UI.Text>().text.EndsWith(name))
            .GetComponentInChildren<UnityEngine.UI.Slider>();
        AssertOnScreen(slider.gameObject);
        return slider;
    }

    // A placed slider moved as a drag does: it moves the model's bones. The ☰ menu's Redo (if asked) moves them again.
    private static void MoveSlider(MilaBex.Studio.EditRootScreen.ViewModel edit, string editor, BasePresetsSelectorViewModel presets, string categoryName, string name, bool redo = false)
    {
        var slider = PlacedSlider(edit, editor, presets, categoryName, name);
        static string Pose(CyveZo.Common.Types.ResolvedBone bone) => bone.Transform.GetLocalToWorld() + string.Concat(bone.Children.Values.Select(Pose));
        string Read()
        {
            WaitForModel(edit);
            return Pose(edit.CurrentFile.Engine.GetAnimatedSkeleton().RootBone);
        }
        EntersHistoryAndUndoes(edit, Read, () => slider.value = 0.75f);
        if (!redo) return;
        var undone = Read();
        ClickMenuItem(Hamburger, MenuTexts.Redo);
        RunFramesWhile(() => !edit.GetCanUndo());
        Assert.NotEqual(undone, Read());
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
            var (screen, _) = OpenTextureEditor(main, edit, FaceTextureButton(), true);
            Assert.Equal("TransferableGroupType.N00.Level1.FaceSkin", screen.TextureEditor.CurrentTransferableGroupType);
            LeaveTextureEditor(main, screen);
            // The expression category's icon enters expression mode, where a click on an expression's name shows it on the face
            // and a slider of its parts reshapes its blend shape on the face mesh (the shipped mesh holds the fang shape).
            var presets = edit.FaceEditor.PresetsSelector;
            ClickCategory("FaceEditorToolPanel", presets, presets.Categories.Children.OfType<ExpressionCategoryViewModel>().Single());
            var joy = edit.FaceEditor.ExpressionParameterCategories.Single(category => category.SynthesizedCompatKey.EndsWith(".All.Joy"));
            Click(GameObject.Find("FaceEditorToolPanel").GetComponentsInChildren<UnityEngine.UI.Toggle>().Single(toggle => toggle.GetComponent<UnityEngine.UI.Text>()?.text == joy.TranslatedDisplayName).gameObject);
            Assert.Same(joy, edit.FaceEditor.SelectedExpressionParameterCategory);
            var fang = GameObject.Find("FacePropertyPanel").GetComponentsInChildren<UnityEngine.UI.Slider>().First(slider => slider.GetComponent<UnityEngine.UI.Text>().text.EndsWith(".Mouth.SkinFung"));
            Vector3[] Joy()
            {
                WaitForModel(edit);
                var face = GameObject.Find("Face").GetComponent<SkinnedMeshRenderer>();
                var deltas = new Vector3[face.sharedMesh.vertexCount];
                face.sharedMesh.GetBlendShapeFrameVertices(face.sharedMesh.GetBlendShapeIndex("Fcl_ALL_Joy"), 0, deltas, null, null);
                Assert.Equal(100, face.GetBlendShapeWeight(face.sharedMesh.GetBlendShapeIndex("Fcl_ALL_Joy")));
                return deltas;
            }
            AssertOnScreen(fang.gameObject);
            EntersHistoryAndUndoes(edit, Joy, () => fang.value = 50);
            // A side pane's splitter dragged far (to its drag handlers, as the event system sends them) widens that pane until the
            // centre pane and the other side pane keep their MinWidth of 296 each: the left one, then the right one.
            var splitters = GameObject.Find("FaceEditorPanel").GetComponentsInChildren<EventTrigger>().Where(trigger => trigger.name == "Splitter").ToArray();
            var centre = (RectTransform)splitters[0].transform.parent;
            foreach (var (splitter, by, left) in new[] { (splitters[0], 3000, 1328), (splitters[1], -3000, 296) })
            {
                AssertOnScreen(splitter.gameObject);
                var corners = Corners(splitter.transform);
                var data = new PointerEventData(EventSystem.current) { position = (corners[0] + corners[2]) / 2 };
                splitter.OnBeginDrag(data);
                data.position += new Vector2(by, 0);
                splitter.OnDrag(data);
                Engine.RunFrame(0.016f);
                corners = Corners(centre);
                Assert.Equal((left, 296f), (corners[0].x, corners[2].x - corners[0].x));
            }
        });
    }

    [Fact]
    public void BodyEditorSliderEntersHistoryAndUndoes()
    {
        var edit = NewCharacter(StartStudio());
        BindingLogStaysEmpty(() => MoveSlider(edit, "Body", edit.BodyEditor.PresetsSelector, ".WholeBody", ".BustThickness", redo: true));
        // The slider's fill spans the part of its track that its value (redone to 0.75) covers.
        var slider = PlacedSlider(edit, "Body", edit.BodyEditor.PresetsSelector, ".WholeBody", ".BustThickness");
        var track = (RectTransform)slider.transform.GetChild(1);
        Assert.Equal(0.75f * track.rect.width, ((RectTransform)track.GetChild(0)).rect.width, 3);
    }

    [Fact]
    public void LookEditorSlidersShowTheModelsValuesEnterHistoryAndUndoAndRedo()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.GeneralEditor);
            Assert.True(edit.IsGeneralEditorActive);
            var look = GameObject.Find("GeneralEditorPanel");
            var messages = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.GeneralEditor;
            // A sub-editor's toggle shows its panel in the property panel, whose first slider is moved as a drag moves it.
            Transform Open(string toggle, string panel)
            {
                Click(look.GetComponentsInChildren<UnityEngine.UI.Toggle>().Single(t => t.GetComponentInChildren<UnityEngine.UI.Text>()?.text == toggle).gameObject);
                return look.GetComponentsInChildren<Transform>().Single(t => t.name == panel);
            }
            var general = edit.GeneralEditor;
            var eyes = Open(messages.EyeExcursionMode, "GeneralEditorEyeExcursionPanel").GetComponentInChildren<UnityEngine.UI.Slider>();
            AssertOnScreen(eyes.gameObject);
            // The eye-excursion field shows its value beside its slider, the undone one too.
            EntersHistoryAndUndoes(edit, () => general.EyeExcursionEditor.HorizontalInner, () => eyes.value = 20f);
            Assert.Contains(eyes.transform.parent.GetComponentsInChildren<UnityEngine.UI.Text>(), text => text.text == general.EyeExcursionEditor.HorizontalInner.ToString("F3"));
            // The outline panel's first set (the hair's) shows its slider once its header is clicked open; the width reaches the hair's
            // material on the model.
            Material[] Materials() { WaitForModel(edit); return main.GlobalBus.ModelOrigin.GetComponentsInChildren<Renderer>(true).SelectMany(renderer => renderer.sharedMaterials).ToArray(); }
            var sets = Open(messages.OutlineParameterMode, "GeneralEditorOutlineParameterPanel");
            Click(sets.GetComponentInChildren<UnityEngine.UI.Toggle>().gameObject);
            var outline = sets.GetComponentInChildren<UnityEngine.UI.Slider>();
            AssertOnScreen(outline.gameObject);
            EntersHistoryAndUndoes(edit, () => general.OutlineParameterEditor.HairParameterSet.OutlineWidth, () =>
            {
                outline.value = 0.5f;
                Assert.Equal(0.5f, Materials().First(material => material.name.Contains("_HairBack_")).GetFloat("_OutlineWidth"));
            });
            // The rim light, spring bone and shading panels' sliders show the model's values (rim percentages, spring amplitudes of 100,
            // the face's shading shift below 0) and write none back; the face's shift, once its set is opened, moved below 0 comes
            // back exactly with the ☰ menu's Undo and its Redo.
            Transform Shows(string toggle, string panel, params float[] values)
            {
                var shown = Open(toggle, panel);
                Assert.Equal(values, shown.GetComponentsInChildren<UnityEngine.UI.Slider>(true).Select(slider => slider.value));
                return shown;
            }
            var (rim, spring, shading) = (general.RimLightEditor, general.SpringBonePropertyEditor, general.ShadingParameterEditor);
            Shows(messages.RimLightMode, "GeneralEditorRimLightPanel", rim.HairParameterSet.Strength, rim.HairParameterSet.Compression,
                rim.FaceParameterSet.Strength, rim.FaceParameterSet.Compression, rim.BodyParameterSet.Strength, rim.BodyParameterSet.Compression);
            Shows(messages.SpringBoneMode, "GeneralEditorSpringBonePanel", spring.ClothingParameterSet.Amplitude, spring.AccessoryParameterSet.Amplitude, spring.BodyParameterSet.Amplitude);
            var face = shading.FaceParameterSet;
            var shadingPanel = Shows(messages.ShadingParameterMode, "GeneralEditorShadingParameterPanel", shading.HairParameterSet.ShadingShift, shading.HairParameterSet.ShadingToony,
                face.NormalSmoothing, face.ShadingShift, face.ShadingToony, shading.BodyParameterSet.ShadingShift, shading.BodyParameterSet.ShadingToony);
            Click(shadingPanel.GetComponentsInChildren<UnityEngine.UI.Toggle>()[1].gameObject);
            var shift = shadingPanel.GetComponentsInChildren<UnityEngine.UI.Slider>()[1];
            AssertOnScreen(shift.gameObject);
            EntersHistoryAndUndoes(edit, () => face.ShadingShift, () => shift.value = -0.5f);
            Assert.Equal(face.ShadingShift, shift.value);
            ClickMenuItem(Hamburger, MenuTexts.Redo);
            RunFramesWhile(() => !edit.GetCanUndo());
            Assert.Equal((-0.5f, -0.5f), (face.ShadingShift, shift.value));
            // The face's material on the model takes the shift, and so does its MToon material in the exported VRM.
            Assert.Equal(-0.5f, Materials().First(material => material.name.Contains("_Face_")).GetFloat("_ShadeShift"));
            ClickMenuItem(Share, MenuTexts.MoveToVRMExport);
            var vrm = StudioExportJobTests.Glb(StudioExportJobTests.Export(main, Path.Combine(TempDirectory(), "look.vrm")), out _);
            Assert.Contains(vrm.GetProperty("extensions").GetProperty("VRM").GetProperty("materialProperties").EnumerateArray(),
                material => material.GetProperty("name").GetString().Contains("_Face_") && material.GetProperty("floatProperties").GetProperty("_ShadeShift").GetSingle() == -0.5f);
        }));
    }

    // The hair editor panel's own buttons in its right pane (the panel's third child): design, bone, material (texture).
    internal static UnityEngine.UI.Button HairPanelButton(int index) =>
        GameObject.Find("HairEditorPanel").transform.GetChild(2).GetComponentsInChildren<UnityEngine.UI.Button>().ElementAt(index);

    [Fact]
    public void HairDesignAndBoneEditorActionsEnterHistoryAndUndo()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        BindingLogStaysEmpty(() =>
        {
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.HairEditor);
            // The hair editor panel's first button enters the design screen, its second the bone screen.
            Assert.True(edit.IsHairEditorActive);
            var design = OpenScreen<MilaBex.Studio.HairDesignEditorScreen.ViewModel>(main, HairPanelButton(0));
            Assert.Same(design.DesignEditor, edit.HairEditor.DesignEditor);
            var screen = GameObject.Find("HairDesignEditorScreenTransform");
            var add = MilaBex.UI.Messages.Messages.Current.V1.Studio.HairDesignEditorScreen.ViewModel;
            // The tool panel's add button adds a brush hair group to the new character's hair item (once the model shows); undo takes it back.
            WaitForModel(edit);
            EntersHistoryAndUndoes(edit, () => design.DesignEditor.HairGroups.Count, () => Click(Labelled<UnityEngine.UI.Button>(screen, add.AddBrushGuide)));
            // Added again and picked in the tool panel's hair list, a value typed into its property rows (one of the group's parameters,
            // one of its hair's position offsets) shows again as it was after an undo; a last undo takes the group back.
            Click(Labelled<UnityEngine.UI.Button>(screen, add.AddBrushGuide));
            RunFramesWhile(() => design.DesignEditor.HairGroups.Count == 0);
            Click(GameObject.Find("HairDesignEditorToolPanel").GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
            foreach (var label in new[] { "TextureWidthScale", "PositionOffsetX" })
            {
                string Shown() => screen.GetComponentsInChildren<Transform>().Single(t => t.name == "FloatPropertyItem" && t.GetComponentInChildren<UnityEngine.UI.Text>().text.EndsWith(label))
                    .GetComponentInChildren<UnityEngine.UI.InputField>().text;
                var old = Shown();
                Type(screen, "FloatPropertyItem", label, "0.5");
                Assert.NotEqual(old, Shown());
                Undo(edit);
                WaitForModel(edit);
                Assert.Equal(old, Shown());
            }
            // A drag over the head with the view's brush tool adds a strand to the group. Clicked in the view (its pickable hair's click,
            // with the Select tool), a width typed into the strand's own rows changes its pickable mesh; undo gives back the old mesh.
            Click(Labelled<UnityEngine.UI.Button>(screen, design.DesignEditor.AvatarEditorCommonToolsDictionary["Brush"]));
            var view = StudioViewPointerTests.View<VRoidStudio.GUI.UserControls.VRoidStudioAvatarCameraViewController>(main, "HairDesignEditorScreenTransform");
            var at = StudioViewPointerTests.Over(view, GameObject.Find("UI3DTransform").GetComponentsInChildren<MeshCollider>().First(collider => collider.name == "BodyTransform"));
            StudioViewPointerTests.Drag(view.view, PointerEventData.InputButton.Left, Enumerable.Range(-4, 9).Select(y => at + new Vector2(0, y)).ToArray());
            WaitForModel(edit);
            Click(Labelled<UnityEngine.UI.Button>(screen, design.DesignEditor.AvatarEditorCommonToolsDictionary["Select"]));
            var brushed = design.DesignEditor.PickableHairs.Single();
            brushed.OnPointerClick3D(default);
            Assert.IsType<MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel.BrushHairStrandNodeViewModel>(design.DesignEditor.SelectedItem);
            string Brushed() => string.Join(" ", brushed.Mesh.Vertices);
            var shape = Brushed();
            Type(screen, "OverridingFloatPropertyItem", "Width", "0.09");
            Assert.NotEqual(shape, Brushed());
            Undo(edit);
            WaitForModel(edit);
            Assert.Equal(shape, Brushed());
            Undo(edit);
            Undo(edit);
            RunFramesWhile(() => edit.GetCanUndo());
            // A procedural hair group, whose strands the bone editor groups below. Picked in the tool panel's hair list, a hair count typed
            // into its property rows regenerates its strands, and undo brings back the group's strand rows.
            Click(Labelled<UnityEngine.UI.Button>(screen, add.AddBangsHair));
            RunFramesWhile(() => design.DesignEditor.HairGroups.Count == 0);
            Click(GameObject.Find("HairDesignEditorToolPanel").GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
            var rows = design.DesignEditor.HairGroups.Single().Children;
            var count = rows.Count;
            Type(screen, "IntPropertyItem", "HairCount", (count + 2).ToString());
            Assert.Equal(count + 2, rows.Count);
            Undo(edit);
            WaitForModel(edit);
            Assert.Equal(count, rows.Count);
            // One of its strands clicked in the view (its pickable hair's click), a width typed into the strand's own rows changes the strand's
            // pickable mesh; undo shows the old width again and gives back the old mesh.
            var pickable = design.DesignEditor.PickableHairs.First();
            pickable.OnPointerClick3D(default);
            Assert.IsType<MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel.ProceduralHairStrandNodeViewModel>(design.DesignEditor.SelectedItem);
            string Width() => screen.GetComponentsInChildren<Transform>().Single(t => t.name == "OverridingFloatPropertyItem" && t.GetComponentInChildren<UnityEngine.UI.Text>().text.EndsWith("Width"))
                .GetComponentInChildren<UnityEngine.UI.InputField>().text;
            string Mesh() => string.Join(" ", pickable.Mesh.Vertices);
            var (width, mesh) = (Width(), Mesh());
            Type(screen, "OverridingFloatPropertyItem", "Width", "0.09");
            Assert.NotEqual(width, Width());
            Assert.NotEqual(mesh, Mesh());
            Undo(edit);
            WaitForModel(edit);
            Assert.Equal(width, Width());
            Assert.Equal(mesh, Mesh());
            // The screen's back button asks whether to keep the hair as a custom item: quit without saving.
            Click(screen.GetComponentsInChildren<UnityEngine.UI.Button>().Single(button => button.transform.parent == screen.transform).gameObject);
            ClickDialogButton("SaveAsCustomItemDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.QuitWithoutSaving);
            RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen != edit);
            var bones = OpenScreen<MilaBex.Studio.HairBoneEditorScreen.ViewModel>(main, HairPanelButton(1)).BoneEditor;
            // A strand picked in the tool panel's list (the hair group's row, then its strands' rows) makes a bone group with the panel's
            // create button; undo leaves the hair group's strands ungrouped.
            var tools = GameObject.Find("HairBoneEditorToolPanel");
            var strands = bones.UngroupedHairGroups.Single().Children.Count;
            Click(tools.GetComponentsInChildren<Transform>().Where(row => row.name == "GroupTransform").ElementAt(1).GetComponentInChildren<MilaBex.UI.Component.PointerEventEmitter>().gameObject);
            Click(tools.GetComponentsInChildren<UnityEngine.UI.Button>().First().gameObject);
            RunFramesWhile(() => bones.GroupedBoneGroups.Count == 0);
            Assert.Equal(strands - 1, bones.UngroupedHairGroups.Single().Children.Count);
            Undo(edit);
            RunFramesWhile(() => bones.GroupedBoneGroups.Count != 0);
            Assert.Equal(strands, bones.UngroupedHairGroups.Single().Children.Count);
            // The hair group row's visibility button hides its strands (the model drops their renderers); a second click shows them.
            GameObject Row(int list, int row) => tools.GetComponentsInChildren<Transform>().Where(t => t.name == "LayerGroupsTransform").ElementAt(list)
                .GetComponentsInChildren<Transform>().Where(t => t.name == "GroupTransform").ElementAt(row).GetComponentInChildren<MilaBex.UI.Component.PointerEventEmitter>().gameObject;
            foreach (var drawn in new[] { 0, strands })
            {
                Click(Row(1, 0).GetComponentsInChildren<Transform>().Single(t => t.name == "VisibilityButtonTransform").gameObject);
                WaitForModel(edit);
                Assert.Equal(drawn, main.GlobalBus.ModelOrigin.GetComponentsInChildren<Renderer>().Count(r => r.name.StartsWith("HairStrand")));
            }
            // Made again from the hair group row's check box, which checks all its strands, the bone group takes them all. Its row in
            // the panel's list of bone groups (its first list) selects it, and the panel draws its property rows: a stiffness typed
            // there reaches the model's spring bone and, from the edit screen, the exported file's.
            Click(Row(1, 0).GetComponentsInChildren<Transform>().Single(t => t.name == "GroupCheckBoxTransform").gameObject);
            Assert.All(bones.UngroupedHairGroups.Single().Children, strand => Assert.True(strand.IsChecked));
            Click(tools.GetComponentsInChildren<UnityEngine.UI.Button>().First().gameObject);
            RunFramesWhile(() => bones.GroupedBoneGroups.Count == 0);
            Assert.Empty(bones.UngroupedHairGroups);
            Click(Row(0, 0));
            Assert.Same(bones.GroupedBoneGroups.Single(), bones.SelectedGroupedItem);
            var boneScreen = GameObject.Find("HairBoneEditorScreenTransform");
            Type(boneScreen, "FloatSliderProperty", MilaBex.UI.Messages.Messages.Current.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.Stiffness, "0.77");
            WaitForModel(edit);
            Assert.Equal(0.77f, main.GlobalBus.ModelOrigin.GetComponentsInChildren<VRM.VRMSpringBone>().Single(bone => bone.m_comment == "Hair").m_stiffnessForce);
            Click(boneScreen.GetComponentsInChildren<UnityEngine.UI.Button>().Single(button => button.transform.parent == boneScreen.transform).gameObject);
            ClickDialogButton("SaveAsCustomItemDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.QuitWithoutSaving);
            RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen != edit);
            ClickMenuItem(Share, MenuTexts.MoveToVRMExport);
            var vrm = StudioExportJobTests.Glb(StudioExportJobTests.Export(main, Path.Combine(TempDirectory(), "hair.vrm")), out _);
            Assert.Equal(0.77f, vrm.GetProperty("extensions").GetProperty("VRM").GetProperty("secondaryAnimation").GetProperty("boneGroups").EnumerateArray()
                .Single(group => group.GetProperty("comment").GetString() == "Hair").GetProperty("stiffiness").GetSingle());
        });
    }

    [Fact]
    public void SaveOpenAndSaveAgainWriteAndReadTheCharacterFile()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        PlacedSlider(edit, "Face", edit.FaceEditor.PresetsSelector, ".Nose", ".NoseCurve").value = 0.75f;
        RunFramesWhile(() => !edit.GetCanUndo());

        // A new character's first save (the ☰ menu's Save) asks for a path in the system's save dialog: the picked path becomes the file's path.
        var path = Path.Combine(TempDirectory(), "character.vroid");
        FileDialog_SetAnswer(path);
        ClickMenuItem(Hamburger, MenuTexts.Save);
        RunFramesWhile(() => main.ActionHandler.IsUnSaved);
        FileDialog_SetAnswer(null);
        Assert.True(File.Exists(path));

        // Back to the start screen (the ☰ menu's item; nothing unsaved, so it asks nothing), whose recent list holds the saved file; clicking it opens it.
        ClickMenuItem(Hamburger, MenuTexts.BackToModelSelect);
        var start = Assert.IsType<MilaBex.Studio.StartScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
        Assert.Null(main.CurrentFile);
        RunFramesWhile(() => !start.ModelItemDataSources.OfType<MilaBex.Studio.StartScreen.View.ModelSelectItemViewModel>().Any(item => item.Path == path));
        Agree(start);
        // Its menu button opens the screen's menu, whose Duplicate copies the file beside it into the list.
        var list = GameObject.Find("StartScreenTransform");
        var item = list.GetComponentsInChildren<Transform>().Single(t => t.name == "ModelSelectItemTransform");
        Click(item.GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
        var duplicate = list.GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>().Single(menuItem => menuItem.name.EndsWith("Duplicate"));
        Click(duplicate.gameObject);
        Assert.Equal(2, Directory.GetFiles(Path.GetDirectoryName(path)).Length);
        Assert.Equal(2, list.GetComponentsInChildren<Transform>().Count(t => t.name == "ModelSelectItemTransform"));
        // The copy's (the first item's) Rename asks for a name: one that no file may have brings an error, whose OK closes it; a good one renames the file and the item.
        var copy = list.GetComponentsInChildren<Transform>().First(t => t.name == "ModelSelectItemTransform");
        void Rename(string name)
        {
            Click(copy.GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
            Click(list.GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>().Single(menuItem => menuItem.name.EndsWith("Rename")).gameObject);
            Type(GameObject.Find("RenameDialogTransform").GetComponentInChildren<UnityEngine.UI.InputField>(), name);
            ClickDialogButton("RenameDialogTransform", MilaBex.UI.Messages.Messages.Current.Common.OK);
        }
        Rename("a/b");
        ClickDialogButton("ErrorDialogTransform", MilaBex.UI.Messages.Messages.Current.Common.OK);
        Assert.Null(main.DialogProviderViewModel.Dialog);
        Rename("renamed");
        Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(path), "renamed.vroid")));
        Assert.Equal("renamed", copy.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Click(item.gameObject);
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.EditRootScreen.ViewModel));
        var opened = (MilaBex.Studio.EditRootScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen;
        Assert.Equal(path, main.CurrentFile.model.path);
        var reopenedSlider = PlacedSlider(opened, "Face", opened.FaceEditor.PresetsSelector, ".Nose", ".NoseCurve");
        Assert.Equal(0.75f, reopenedSlider.value, 3);

        // Saving the opened file writes over it at its path, without asking for one.
        var written = File.ReadAllBytes(path);
        reopenedSlider.value = 0.25f;
        RunFramesWhile(() => !main.ActionHandler.IsUnSaved);
        ClickMenuItem(Hamburger, MenuTexts.Save);
        RunFramesWhile(() => main.ActionHandler.IsUnSaved);
        Assert.NotEqual(written, File.ReadAllBytes(path));
    }

    [Fact]
    public void LeavingOrQuittingWithUnsavedChangesAsksFirst()
    {
        var main = StartStudio();
        // The unsaved dialog asks; its placed "Don't save" button goes ahead.
        void DontSave()
        {
            Assert.IsType<MilaBex.Studio.UnSavedDialog.UnSavedDialogViewModel>(main.DialogProviderViewModel.Dialog);
            Click(GameObject.Find("UnSavedDialogTransform").GetComponentsInChildren<Transform>().Single(t => t.name == "ConfirmationDialogAssertiveButtonTransform").gameObject);
        }
        // The ☰ menu's Back to model select, while the model's update still runs, reaches the start screen with nothing thrown.
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            NewCharacter(main);
            Assert.True(main.ActionHandler.IsUnSaved && main.EditModelTransform.IsUpdatingModel);
            ClickMenuItem(Hamburger, MenuTexts.BackToModelSelect);
            DontSave();
            Assert.IsType<MilaBex.Studio.StartScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            Assert.Null(main.CurrentFile);
            Engine.Run(3, 0.016f);
        }));

        NewCharacter(main);
        Application.Quit();
        Engine.Run(3, 0.016f);
        Assert.False(Engine.HasQuit);
        DontSave();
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
    public void ClothingPresetUndoesAndTheTightsTextureEditsSavedAsACustomItemShowInTheListWhoseItemWearsThem()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            // The tights chosen in the clothing list enter the history, and undo takes them off.
            const string type = "TransferableGroupType.N00.Level1.Socks";
            var presets = edit.ClothingEditor.PresetsSelector;
            var context = edit.CurrentFile.Engine.Context;
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.ClothingEditor);
            ChoosePreset(edit, "ClothingEditorToolPanel", presets, type);
            // The tool panel's add button adds the chosen category's template (the tights) too, and undo takes them off again.
            string Worn() { RunFramesWhile(() => context.IsModifyingEditingModel); return context.GetTransferableGroupIdOfType(type); }
            EntersHistoryAndUndoes(edit, Worn, () => Click(GameObject.Find("ClothingEditorToolPanel").GetComponentInChildren<UnityEngine.UI.Button>().gameObject));
            // Worn again, their property panel's edit-texture button opens the texture editor, whose first texture gets a layer.
            Click(UnwornPresetItem("ClothingEditorToolPanel"));
            RunFramesWhile(() => GameObject.Find("ClothingPresetPropertyPanel") == null || main.EditModelTransform.IsUpdatingModel || context.NeedsUpdate);
            var (screen, screenObject) = OpenTextureEditor(main, edit, GameObject.Find("ClothingPresetPropertyPanel").GetComponentInChildren<UnityEngine.UI.Button>().gameObject, false);
            // In its template mode the tights' overlay and alpha mask fill a sub-category tab each: the alpha-mask tab's click shows
            // the mask's template, the main tab's the overlay's again.
            var panel = GameObject.Find("TextureEditorLayerPanel");
            string Templates() => string.Join(",", panel.GetComponentsInChildren<Transform>().Where(t => t.name == "ClothingTemplateSection").Select(t => t.GetComponentInChildren<UnityEngine.UI.Text>().text));
            void Tab(int index) => Click(Labelled<UnityEngine.UI.Toggle>(panel, screen.TextureEditor.SubCategories[index].TranslatedDisplayName));
            Assert.Equal("Common.Editable.SkinOverlay", Templates());
            Tab(1);
            Assert.Equal("Common.Editable.SkinAlphaMask", Templates());
            Tab(0);
            Assert.Equal("Common.Editable.SkinOverlay", Templates());
            Click(screenObject.GetComponentsInChildren<Transform>().First(t => t.name == "TextureEditorTexturePanel").GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            // Its Back asks which categories to keep as custom items, the changed tights checked (and marked so): saved as a new item.
            Click(screenObject.GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
            RunFramesWhile(() => GameObject.Find("SaveAsCustomItemDialogTransform") == null);
            Assert.EndsWith("*", GameObject.Find("SaveAsCustomItemDialogTransform").GetComponentsInChildren<UnityEngine.UI.Toggle>().Single(option => option.isOn).GetComponentInChildren<UnityEngine.UI.Text>().text);
            ClickDialogButton("SaveAsCustomItemDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.SaveAsNewItem);
            RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen == screen);
            // The tool panel's custom-item list shows the new item, a file of the tights' group.
            var item = GameObject.Find("ClothingEditorToolPanel").GetComponentsInChildren<Transform>().Single(t => t.name == "CustomItemTransform").gameObject;
            var option = presets.SelectedPresetCategory.CustomItemOptions.OfType<CustomItemOptionViewModel>().Single();
            var load = ((FileCustomItemModel)option.Model).LoadCustomItemContents();
            RunFramesWhile(() => !load.IsCompleted);
            var saved = CustomItemSerializationUtil.DeserializeCustomItem(load.Result);
            var root = saved.customItemMetaData.rootTransferableGroupId;
            Assert.Equal(type, saved.customItemMetaData.rootTransferableGroupTypeId);
            Assert.Contains(saved.transferableGroups, group => group.Header.Id == root);
            // The shipped tights chosen again (once the list no longer shows the item chosen), a click on the item wears its group.
            Click(UnwornPresetItem("ClothingEditorToolPanel"));
            RunFramesWhile(() => option.IsSelected);
            Assert.NotEqual(root, context.GetTransferableGroupIdOfType(type));
            Click(item);
            RunFramesWhile(() => context.GetTransferableGroupIdOfType(type) != root);
        }));
    }

    // The system file dialog's stand-in (stubs/FileDialog): the path that the user picks next; null cancels.
    [System.Runtime.InteropServices.DllImport("comdlg32.dll")]
    internal static extern void FileDialog_SetAnswer(string path);

    [Fact]
    public void SaveAsWritesThePickedPathACancelSavesNothingAndOpenReadsIt()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        BindingLogStaysEmpty(() =>
        {
            Assert.True(main.ActionHandler.IsUnSaved);
            // The ☰ menu's Save as, cancelled: the dialog answers no path.
            ClickMenuItem(Hamburger, MenuTexts.SaveAs);
            Engine.Run(10, 0.016f);
            Assert.True(main.ActionHandler.IsUnSaved);
            Assert.Null(main.CurrentFile.model.path);

            var path = Path.Combine(TempDirectory(), "picked.vroid");
            FileDialog_SetAnswer(path);
            ClickMenuItem(Hamburger, MenuTexts.SaveAs);
            RunFramesWhile(() => main.ActionHandler.IsUnSaved);
            FileDialog_SetAnswer(null);
            Assert.True(File.Exists(path));
            Assert.Equal(path, main.CurrentFile.model.path);

            // The start screen's open button reads the file that the open dialog picks.
            ClickMenuItem(Hamburger, MenuTexts.BackToModelSelect);
            Assert.IsType<MilaBex.Studio.StartScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            FileDialog_SetAnswer(path);
            Click(GameObject.Find("StartScreenTransform").GetComponentsInChildren<UnityEngine.UI.Button>().Single(button => button.GetComponent<UnityEngine.UI.Text>()?.text == MilaBex.UI.Messages.Messages.Current.Common.Open).gameObject);
            RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is MilaBex.Studio.EditRootScreen.ViewModel));
            FileDialog_SetAnswer(null);
            Assert.Equal(path, main.CurrentFile.model.path);
        });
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

    // The texture editor opened by a click on an editor's edit-texture button (and on its dialog's start, where the editor
    // asks first whether to apply the colours), once the main window shows the screen's view.
    internal static (MilaBex.Studio.TextureEditorScreen.ViewModel, GameObject) OpenTextureEditor(MainViewModel main, MilaBex.Studio.EditRootScreen.ViewModel edit, GameObject button, bool asks)
    {
        WaitForModel(edit);
        Click(button);
        if (asks) ClickDialogButton("ApplyColorDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.ApplyColorDialog.StartTextureEdit);
        RunFramesWhile(() => GameObject.Find("TextureEditorScreenTransform") == null);
        Engine.RunFrame(0.016f);
        return ((MilaBex.Studio.TextureEditorScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen, GameObject.Find("TextureEditorScreenTransform"));
    }

    // The texture editor's Back, quitting without saving the item: its pending delayed updates become no-ops (else they run in
    // a later test's frames).
    private static void LeaveTextureEditor(MainViewModel main, MilaBex.Studio.TextureEditorScreen.ViewModel screen)
    {
        Click(GameObject.Find("TextureEditorScreenTransform").GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
        ClickDialogButton("SaveAsCustomItemDialogTransform", MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.QuitWithoutSaving);
        RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen == screen);
    }

    // The face property panel's edit-texture button.
    private static GameObject FaceTextureButton() => GameObject.Find("FacePropertyPanel").GetComponentInChildren<UnityEngine.UI.Button>().gameObject;

    // Clicks the button of a dialog that the main window shows, by its text.
    internal static void ClickDialogButton(string dialog, string text)
    {
        RunFramesWhile(() => GameObject.Find(dialog) == null);
        Click(Labelled<UnityEngine.UI.Button>(GameObject.Find(dialog), text));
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
        var main = StartStudio();
        var edit = NewCharacter(main);
        var context = edit.CurrentFile.Engine.Context;
        string Worn() { RunFramesWhile(() => context.IsModifyingEditingModel || context.NeedsUpdate); return context.GetTransferableGroupIdOfType(AnimalEar); }
        BindingLogStaysEmpty(() => EntersHistoryAndUndoes(edit, Worn, () => AddCatEar(main, edit)));
        Assert.Empty(edit.AccessoryEditor.Instances);
    }

    private const string AnimalEar = "TransferableGroupType.N00.Level1.AnimalEar";

    // The shipped cat ear added through the placed views: the accessory tab, the add button's popup, there the animal-ear category
    // and the cat ear's cell, whose choice adds it (once the model shows it and the edit screen's view its property panel).
    internal static void AddCatEar(MainViewModel main, MilaBex.Studio.EditRootScreen.ViewModel edit)
    {
        OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.AccessoryEditor);
        Click(Labelled<UnityEngine.UI.Button>(GameObject.Find("AccessoryEditorToolPanel"), MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.AddAccessoryButton));
        var popup = GameObject.Find("PopupAccessorySelectorScreen");
        Click(Labelled<UnityEngine.UI.Toggle>(popup, edit.AccessoryEditor.ShapeParameterCategories.Single(category => category.TransferableGroupType == AnimalEar).IconDisplayName));
        Click(popup.GetComponentsInChildren<Transform>().Single(t => t.name == "AccessoryCell").gameObject);
        RunFramesWhile(() => edit.AccessoryEditor.SelectedInstance == null || main.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);
        Engine.RunFrame(0.016f);
    }

    // The cat ear added, then a copy of it by the accessory tool panel's Add button, which its item in the accessory list selects:
    // the copy is read as shipped, with its hair group, which the migration of the first one's load dropped (see README).
    internal static void AddCatEarCopy(MainViewModel main, MilaBex.Studio.EditRootScreen.ViewModel edit)
    {
        AddCatEar(main, edit);
        var tools = GameObject.Find("AccessoryEditorToolPanel");
        Click(Labelled<UnityEngine.UI.Button>(tools, MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.AccessoryEditor.AccessoryEditorToolPanel.AddAccessory));
        RunFramesWhile(() => edit.AccessoryEditor.Instances.Count < 2 || main.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);
        Engine.RunFrame(0.016f);
        Click(tools.GetComponentsInChildren<Transform>().Where(t => t.name.StartsWith("ListBoxItemTransform")).ElementAt(1).gameObject);
    }

    // The placed component (a button, a toggle) under the given object whose text (its own or a child's) is the given one.
    internal static GameObject Labelled<T>(GameObject view, string text) where T : Component =>
        view.GetComponentsInChildren<T>().Single(component => component.GetComponentInChildren<UnityEngine.UI.Text>()?.text == text).gameObject;

    // The buttons of the accessory property panel that the edit screen's view places, from its Customize button on (Customize, Edit bone).
    internal static UnityEngine.UI.Button[] AccessoryPropertyPanelButtons() =>
        GameObject.Find("AccessoryPropertyPanel").GetComponentsInChildren<UnityEngine.UI.Button>(true)
            .SkipWhile(button => button.GetComponent<UnityEngine.UI.Text>()?.text != MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.Common.Customize).ToArray();

    // Clicks a button that pushes a screen, and lets the main window load the screen's views.
    internal static T OpenScreen<T>(MainViewModel main, UnityEngine.UI.Button button) where T : MilaBex.UI.ScreenViewModelBase
    {
        Click(button.gameObject);
        RunFramesWhile(() => !(main.GlobalBus.ScreenNavigation.ActiveScreen is T));
        Engine.RunFrame(0.016f);
        return (T)main.GlobalBus.ScreenNavigation.ActiveScreen;
    }

    // A placed number row (of a property panel) whose label ends as given: a new value is typed into its field, which is left,
    // as the event system's selection does.
    private static void Type(GameObject view, string name, string label, string text)
    {
        var row = view.GetComponentsInChildren<Transform>().Single(t => t.name == name && t.GetComponentInChildren<UnityEngine.UI.Text>().text.EndsWith(label));
        Type(row.GetComponentInChildren<UnityEngine.UI.InputField>(), text);
    }

    // A placed field is selected, takes the text and is left.
    internal static void Type(UnityEngine.UI.InputField field, string text)
    {
        AssertOnScreen(field.gameObject);
        EventSystem.current.SetSelectedGameObject(field.gameObject);
        field.text = text;
        EventSystem.current.SetSelectedGameObject(null);
        Engine.RunFrame(0.016f);
    }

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

    // Runs a job and asserts that the Xamarin.Forms binding log reported nothing (such as a binding to a missing property) meanwhile.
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
        BindingLogStaysEmpty(() =>
        {
            AddCatEarCopy(main, edit);
            OpenScreen<MilaBex.Studio.AccessoryDesignEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[0]);
            // The screen opens on the cat ear's hair group, whose property rows its view draws: a new width in the width row
            // changes the meshes of the accessory's strands, and the edit screen's undo gives them back.
            var before = Strands(main, edit);
            Type(GameObject.Find("AccessoryDesignEditorScreenTransform"), "FloatPropertyItem", ".WidthScale", "2");
            Assert.NotEqual(before, Strands(main, edit));
            Undo(edit);
            RunFramesWhile(() => Strands(main, edit) != before);
        });
    }

    // The vertices of the model's hair strands (the cat ear's alone: the new character's hair item has none), once the model shows them.
    private static string Strands(MainViewModel main, MilaBex.Studio.EditRootScreen.ViewModel edit)
    {
        WaitForModel(edit);
        var strands = main.GlobalBus.ModelOrigin.GetComponentsInChildren<SkinnedMeshRenderer>(true).Where(renderer => renderer.name.StartsWith("HairStrand")).ToArray();
        Assert.NotEmpty(strands);
        return string.Concat(strands.SelectMany(renderer => renderer.sharedMesh.vertices));
    }

    [Fact]
    public void AccessoryBoneEditorOpensFromEditBoneAndAStiffnessChangeReachesTheSpringBoneAndTheVrmAndUndoes()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        BindingLogStaysEmpty(() =>
        {
            AddCatEarCopy(main, edit);
            OpenScreen<MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[1]);
            // The panel lists the bone groups and, below its create button, the cat ear's hair group: its row picks its strands,
            // the button makes a bone group of them, and the group's row selects it, whose property rows the panel draws.
            var screen = GameObject.Find("AccessoryBoneEditorScreenTransform");
            GameObject Row(int list) => screen.GetComponentsInChildren<Transform>().Where(t => t.name == "LayerGroupsTransform").ElementAt(list)
                .GetComponentsInChildren<Transform>().First(t => t.name == "GroupTransform").GetChild(0).gameObject;
            Click(Row(1));
            Click(Labelled<UnityEngine.UI.Button>(screen, MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.HairEditor.HairBoneViewModel.CreateHairBoneGroupCommand));
            Click(Row(0));
            // A new stiffness reaches the model's spring bone and, from the edit screen, the exported file's; the edit screen's
            // undo takes it back, as the bone screen shows again.
            float Stiffness()
            {
                WaitForModel(edit);
                return main.GlobalBus.ModelOrigin.GetComponentsInChildren<VRM.VRMSpringBone>().Single(bone => bone.m_comment == "Hair").m_stiffnessForce;
            }
            Assert.Equal(0.4f, Stiffness());
            Type(screen, "FloatSliderProperty", MilaBex.UI.Messages.Messages.Current.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.Stiffness, "0.77");
            Assert.Equal(0.77f, Stiffness());
            Click(screen.transform.Find("RectTransform").GetComponent<UnityEngine.UI.Button>().gameObject);
            Assert.Same(edit, main.GlobalBus.ScreenNavigation.ActiveScreen);
            ClickMenuItem(Share, MenuTexts.MoveToVRMExport);
            var vrm = StudioExportJobTests.Glb(StudioExportJobTests.Export(main, Path.Combine(TempDirectory(), "accessory.vrm")), out _);
            Assert.Equal(0.77f, vrm.GetProperty("extensions").GetProperty("VRM").GetProperty("secondaryAnimation").GetProperty("boneGroups").EnumerateArray()
                .Single(group => group.GetProperty("comment").GetString() == "Hair").GetProperty("stiffiness").GetSingle());
            StudioExportJobTests.Back("VRMExportScreenTransform");
            // (The spring bones move in the bone editor alone: the edit screen's model holds none.)
            Undo(edit);
            OpenScreen<MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel>(main, AccessoryPropertyPanelButtons()[1]);
            Assert.Equal(0.4f, Stiffness());
            // The selected group's remove button (on this second visit) removes it, throwing nothing.
            screen = GameObject.Find("AccessoryBoneEditorScreenTransform");
            Click(Row(0));
            NothingThrown(() => Click(Labelled<UnityEngine.UI.Button>(screen,
                MilaBex.UI.Messages.Messages.Current.V1.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel.RemoveHairFromBoneGroupCommand)));
            WaitForModel(edit);
            Assert.DoesNotContain(main.GlobalBus.ModelOrigin.GetComponentsInChildren<VRM.VRMSpringBone>(), bone => bone.m_comment == "Hair");
        });
    }

    [Fact]
    public void TextureEditorOpensAndAddingALayerEntersHistoryAndUndoes()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        // On the face skin's category, whose texture is not edited yet, the face editor allows a bake of its colours (so the texture
        // editor asks first whether to apply them).
        var presets = edit.FaceEditor.PresetsSelector;
        ClickCategory("FaceEditorToolPanel", presets, presets.Categories.Children.First(c => c.TransferableGroupType == "TransferableGroupType.N00.Level1.FaceSkin"));
        Assert.True(edit.FaceEditor.CanBakeColorToTexture);
        (MilaBex.Studio.TextureEditorScreen.ViewModel screen, GameObject screenObject) opened = default;
        BindingLogStaysEmpty(() => opened = OpenTextureEditor(main, edit, FaceTextureButton(), true));
        var (screen, screenObject) = opened;
        // No sub-category tab is on screen (they show in the clothing editor's template mode alone).
        Assert.DoesNotContain(GameObject.Find("TextureEditorLayerPanel").GetComponentsInChildren<UnityEngine.UI.Text>(), text => screen.TextureEditor.SubCategories.Any(tab => tab.TranslatedDisplayName == text.text));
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
            Click(GameObject.Find("UIRoot").GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>().Single(i => i.name.EndsWith(menuItem)).gameObject);
            RunFramesWhile(() => !File.Exists(file));
            FileDialog_SetAnswer(null);
            var png = new Texture2D(1, 1);
            Assert.True(png.LoadImage(File.ReadAllBytes(file)));
            return new Vector2Int(png.width, png.height);
        }
        Assert.Equal(Export("ExportLayer"), Export("ExportGuide"));

        // The first texture's add-layer button adds an empty layer to its list, first, and selected, and the texture counts as
        // edited: the face editor no longer allows a bake. The edit screen's undo takes the layer back (the list shows it once the
        // editor's update after a change, 0.5 s of real time later, has run).
        var texture = screenObject.GetComponentsInChildren<Transform>().First(t => t.name == "TextureEditorTexturePanel");
        string[] Layers()
        {
            var settled = DateTime.UtcNow.AddSeconds(1);
            RunFramesWhile(() => DateTime.UtcNow < settled);
            return texture.GetComponentsInChildren<Transform>().Where(t => t.name == "TextureEditorTextureLayer").Select(t => t.GetComponentInChildren<UnityEngine.UI.Text>().text).ToArray();
        }
        EntersHistoryAndUndoes(edit, Layers, () =>
        {
            Click(texture.GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            Assert.Equal(screen.TextureEditor.SelectedLayer.TranslatedDisplayName, Layers()[0]);
            Assert.False(edit.FaceEditor.CanBakeColorToTexture);
        });
        LeaveTextureEditor(main, screen);

        // From the hair editor panel's material button, its category list holds the hair's materials (shown by their colour) beside
        // the base hair. A click on the material (the list's first item) shows its sections.
        BindingLogStaysEmpty(() =>
        {
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.HairEditor);
            (screen, _) = OpenTextureEditor(main, edit, HairPanelButton(2).gameObject, false);
            var panel = GameObject.Find("TextureEditorLayerPanel");
            string Sections() => string.Join(",", panel.GetComponentsInChildren<UnityEngine.UI.Text>().Where(t => t.name.EndsWith("Section")).Select(t => t.text));
            var baseHair = Sections();
            Click(panel.transform.GetChild(0).GetChild(0).gameObject);
            Assert.IsType<MilaBex.Studio.TextureEditor.Category.ViewModel.HairMaterialCategoryViewModel>(screen.TextureEditor.SelectedCategory);
            Assert.NotEqual(baseHair, Sections());
            // A change of the material's rows enters the history, and undo gives back what the row shows: its normal map weight and
            // its outline colour (the third colour row, set through its popup). The legacy colour changer's colours, whose check is
            // the material's disable flag, have no row on screen (the first commit's sub-group row lists no children): their check
            // is set through their view model.
            var weight = panel.GetComponentInChildren<UnityEngine.UI.Slider>();
            AssertOnScreen(weight.gameObject);
            EntersHistoryAndUndoes(edit, () => weight.value, () => weight.value = 0.7f);
            var outline = panel.GetComponentsInChildren<Transform>().Where(t => t.name == "PopupColorSelector").ElementAt(2).gameObject;
            EntersHistoryAndUndoes(edit, () => outline.GetComponent<UnityEngine.UI.Graphic>().color, () => SetColorCode(outline, "3366CC"));
            var legacy = screen.TextureEditor.ActiveSubCategory.Sections.OfType<MilaBex.Studio.TextureEditor.TopCategory.ViewModel.TopCategoryViewModel>().SelectMany(section => section.ChildSections)
                .OfType<MilaBex.Studio.TextureEditor.Color.ViewModel.ColorGroupViewModel>().SelectMany(group => group.Parameters).OfType<MilaBex.Studio.TextureEditor.Color.ViewModel.SubGroupViewModel>()
                .Single().Children.OfType<MilaBex.Studio.TextureEditor.Color.ViewModel.MaterialColorViewModel>().First();
            EntersHistoryAndUndoes(edit, () => legacy.IsChecked, () => legacy.IsChecked = !legacy.IsChecked);
        });
        LeaveTextureEditor(main, screen);
    }

    // A short mouse stroke through the texture editor's canvas's centre (the bitmap's), through the canvas's pointer handlers, as
    // the event system calls them.
    internal static void StrokeCanvas(GameObject screenObject)
    {
        var canvas = screenObject.GetComponentInChildren<MilaBex.Studio.TextureEditor.DrawCanvas.Component.DrawCanvas>();
        AssertOnScreen(canvas.gameObject);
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

    // A colour row's swatch opens the colour popup beside it, whose colour code field takes the code.
    private static void SetColorCode(GameObject swatch, string code)
    {
        Click(swatch);
        Type(swatch.GetComponentInChildren<UnityEngine.UI.InputField>(), code);
    }

    [Fact]
    public void TextureEditorStrokesOnTheCanvasAndTheModelPaintTheLayerTheEraserClearsItAndUndoGivesItBack()
    {
        BindingLogStaysEmpty(() =>
        {
            var main = StartStudio();
            var edit = NewCharacter(main);
            var (screen, screenObject) = OpenTextureEditor(main, edit, FaceTextureButton(), false);
            var editor = screen.TextureEditor;
            var context = edit.CurrentFile.Engine.Context;
            byte[] Pixels() => context.ExecuteSyncQuery(new CyveZo.Editing.Query.GetRasterLayerContentQuery(editor.SelectedLayer.Path)).rgbaBytes;
            int[] Changed(byte[] from, byte[] to) => Enumerable.Range(0, from.Length / 4).Where(i => !from.Skip(i * 4).Take(4).SequenceEqual(to.Skip(i * 4).Take(4))).ToArray();
            Engine.Run(20, 0.016f);

            // The brush config's size slider (the one showing the brush size, 20), moved to 40, sets the brush size.
            var brushConfig = GameObject.Find("BrushConfigPanel");
            var sizeSlider = brushConfig.GetComponentsInChildren<UnityEngine.UI.Slider>().Single(slider => slider.value == editor.BrushRadius);
            AssertOnScreen(sizeSlider.gameObject);
            sizeSlider.value = 40;
            Assert.Equal(40, editor.BrushRadius);

            // The colour picker shows the palette's wells: its add well keeps the brush colour as a new well, and a click on that
            // well, once the brush has another colour, gives the brush its colour back.
            GameObject[] Wells() => brushConfig.GetComponentsInChildren<RectTransform>().Where(t => t.name.EndsWith("ColorWellTransform")).Select(t => t.gameObject).ToArray();
            Assert.Equal(screen.ColorPalette.ColorCollection.Count, Wells().Length);
            var wellColor = editor.BrushColor;
            Click(Wells().Single(well => well.name == "AddColorWellTransform"));
            Assert.Equal(screen.ColorPalette.ColorCollection.Count, Wells().Length);
            editor.BrushColor = Color.red;
            // Each well shows its own colour, not the brush's.
            Assert.Equal(wellColor, Wells().Last().GetComponent<UnityEngine.UI.Image>().color);
            Click(Wells().Last());
            Assert.Equal(wellColor, editor.BrushColor);

            void Stroke() => StrokeCanvas(screenObject);
            var size = context.DrawContext.Target.bitmapSize;
            var before = Pixels();

            // The first shipped brush (a stroke's points at most 2 pixels from the centre, each stamp 20 pixels from its point at
            // size 40) paints the well's colour under the stroke, 40 pixels wide, and nothing elsewhere.
            Stroke();
            var painted = Pixels();
            var changed = Changed(before, painted);
            var centre = size.y / 2 * size.x + size.x / 2;
            Assert.Contains(centre, changed);
            Assert.Equal((Color32)wellColor, new Color32(painted[centre * 4], painted[centre * 4 + 1], painted[centre * 4 + 2], painted[centre * 4 + 3]));
            Assert.All(changed, i => Assert.True(Math.Abs(i % size.x - size.x / 2) <= 22 && Math.Abs(i / size.x - size.y / 2) <= 22));
            Assert.Equal(40, changed.Max(i => i / size.x) - changed.Min(i => i / size.x) + 1);

            // Either Alt held starts the colour pick, through the eyedropper button that it finds first in the window's 2D layer, the
            // brush picker's: a click on the stroke gives the brush the screen's colour under the pointer (the stand-in's screen read
            // is black), and no colour row of the layer panel (the materials' colours) takes it. Alt's release ends the pick.
            var rows = editor.ActiveSubCategory.Sections.OfType<MilaBex.Studio.TextureEditor.TopCategory.ViewModel.TopCategoryViewModel>().SelectMany(section => section.ChildSections)
                .OfType<MilaBex.Studio.TextureEditor.Color.ViewModel.ColorGroupViewModel>().SelectMany(group => group.Parameters).OfType<MilaBex.Studio.TextureEditor.Color.ViewModel.ColorViewModelBase>().ToArray();
            var rowColors = rows.Select(row => row.Color).ToArray();
            var eyedropper = MilaBex.UI.Component.EyeDropperControl.GetEyeDropperControl();
            Input.mousePosition = screenObject.GetComponentInChildren<MilaBex.Studio.TextureEditor.DrawCanvas.Component.DrawCanvas>().transform.position;
            NothingThrown(() =>
            {
                Input.SetKey(KeyCode.LeftAlt, true);
                Engine.RunFrame(0.016f);
                Assert.True(eyedropper.IsActive);
                Press(KeyCode.Mouse0);
                Input.SetKey(KeyCode.LeftAlt, false);
                Engine.RunFrame(0.016f);
            });
            Assert.False(eyedropper.IsActive);
            Assert.Equal(Color.black, editor.BrushColor);
            Assert.Equal(rowColors, rows.Select(row => row.Color));

            // The eraser, picked with the view's tool button, clears them; undo gives the stroke back.
            void PickTool(string label) => Click(screenObject.GetComponentsInChildren<UnityEngine.UI.Button>()
                .Single(button => button.GetComponentInChildren<UnityEngine.UI.Text>()?.text == editor.AvatarEditorCommonToolsDictionary[label]).gameObject);
            PickTool("Erase");
            Stroke();
            var erased = Pixels();
            Assert.All(Changed(painted, erased), i => Assert.Contains(i, changed));
            Assert.All(changed, i => Assert.Equal(0, erased[i * 4 + 3]));
            Undo(edit);
            RunFramesWhile(() => !Pixels().SequenceEqual(painted));

            // A drag on the model in the 3D view, as the event system hands it to the view's camera controller, paints the layer
            // under it with the brush. Zoomed in and turned to the model's left with a right-drag, the camera sees the left brow's
            // side (the brows' front ends have no texture area, and the left brow holds their shared texture). The editor's
            // updates after the model's and the view's wait 0.5 s and 0.2 s of real time; then its draw target has the view's viewport.
            PickTool("Brush");
            var view = screenObject.GetComponentInChildren<VRoidStudio.GUI.UserControls.VRoidStudioAvatarCameraViewController>();
            AssertOnScreen(view.gameObject);
            view.OnScroll(new PointerEventData(null) { scrollDelta = Vector2.up * 90 });
            var pointer = new PointerEventData(null) { button = PointerEventData.InputButton.Right };
            Input.mousePosition = Vector2.zero;
            view.OnPointerEnter(pointer);
            view.OnPointerDown(pointer);
            Input.mousePosition = new Vector2(-90, 0);
            Engine.RunFrame(0.016f);
            view.OnPointerUp(pointer);
            var settled = DateTime.UtcNow.AddSeconds(1);
            RunFramesWhile(() => DateTime.UtcNow < settled || main.EditModelTransform.IsUpdatingModel
                || context.DrawContext.Target.Info3dGenerated.ViewportSize.x != editor.ViewportSize.x);
            // The drag runs up through the centre of the largest textured triangle of the brows that the camera sees, placed on
            // the view by the projection and viewport that the view gave the editor.
            var corners = Corners(view.transform);
            Vector2 OnView(Vector3 p)
            {
                var clip = editor.VPMatrix * new Vector4(p.x, p.y, p.z, 1);
                return (Vector2)corners[0] + new Vector2((clip.x / clip.w + 1) / 2 * editor.ViewportSize.x, (clip.y / clip.w + 1) / 2 * editor.ViewportSize.y);
            }
            static float Area(Vector2 a, Vector2 b, Vector2 c) => Mathf.Abs((b.x - a.x) * (c.y - a.y) - (c.x - a.x) * (b.y - a.y)) / 2;
            var collider = GameObject.Find("UI3DTransform").GetComponentInChildren<MeshCollider>();
            var (vertices, uv, triangles) = (collider.sharedMesh.vertices, collider.sharedMesh.uv, collider.sharedMesh.triangles);
            Vector2 Centre(int i) => OnView((vertices[triangles[i]] + vertices[triangles[i + 1]] + vertices[triangles[i + 2]]) / 3);
            var at = Centre(Enumerable.Range(0, triangles.Length / 3).Select(i => i * 3)
                .Where(i => Area(uv[triangles[i]], uv[triangles[i + 1]], uv[triangles[i + 2]]) > 0)
                .Where(i => collider.Raycast(view.ScreenToWorld(Centre(i)).Value, out var hit, 10) && hit.triangleIndex == i / 3)
                .OrderBy(i => -Area(OnView(vertices[triangles[i]]), OnView(vertices[triangles[i + 1]]), OnView(vertices[triangles[i + 2]]))).First());
            pointer.button = PointerEventData.InputButton.Left;
            Input.mousePosition = at - new Vector2(0, 4);
            view.OnPointerDown(pointer);
            for (var y = -4; y <= 4; y++)
            {
                Input.mousePosition = at + new Vector2(0, y);
                Engine.RunFrame(0.016f);
            }
            view.OnPointerUp(pointer);
            view.OnPointerExit(pointer);
            Engine.RunFrame(0.016f);
            Assert.True(collider.Raycast(view.ScreenToWorld(at).Value, out var under, 10));
            Assert.Contains((int)(under.textureCoord.y * size.y) * size.x + (int)(under.textureCoord.x * size.x), Changed(painted, Pixels()));

            // A colour row's swatch opens the colour popup beside it, whose colour code sets the row's colour.
            SetColorCode(screenObject.GetComponentsInChildren<Transform>().First(t => t.name == "PopupColorSelector").gameObject, "FF0000");
            Assert.Equal(Color.red, rows[0].Color);
            LeaveTextureEditor(main, screen);
        });
    }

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
            BindingLogStaysEmpty(() =>
            {
                // Of the editors' panels, only the active editor's (the face editor's, where a new character starts) is active.
                var window = EditWindow();
                Assert.Equal(new[] { "FaceEditorPanel" }, Enumerable.Range(0, window.childCount).Select(window.GetChild)
                    .Where(child => child.name.EndsWith("EditorPanel") && child.gameObject.activeSelf).Select(child => child.name));
                // The ☰ button opens the ☰ menu's six items, the share button the share menu's three; a click outside (on the popup layer) closes a menu.
                string[] Items() => window.GetComponentsInChildren<MilaBex.UI.Component.ContextMenuItem>().Select(item => item.name.Substring(item.name.IndexOf(": ") + 2)).ToArray();
                var texts = MenuTexts;
                Click(window.GetChild(Hamburger).gameObject);
                Assert.Equal(new[] { texts.Save, texts.SaveAs, MilaBex.UI.Messages.Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ImportCustomItem.Dialogtitle,
                    texts.Undo, texts.Redo, texts.BackToModelSelect }, Items());
                Click(GameObject.Find("Popup"));
                Assert.Empty(Items());
                Click(window.GetChild(Share).gameObject);
                Assert.Equal(new[] { texts.MoveToVRMExport, texts.MoveToMilaBexHubUpload, texts.MoveTo3DPrintExport }, Items());
                Click(GameObject.Find("Popup"));
                Assert.Empty(Items());
                // Hub upload first asks to sign in (the sign-in stand-in is signed out); the VRM and 3D-print exports are entered in StudioExportJobTests.
                ClickMenuItem(Share, texts.MoveToMilaBexHubUpload);
                Assert.IsType<MilaBex.Studio.HubConnection.LoginDialog.ViewModel.LoginDialogViewModel>(main.DialogProviderViewModel.Dialog);
                // Login asks for the browser sign-in's code, which Paste takes from the clipboard and OK sends; the stand-in accepts
                // none, so a retry dialog asks, whose Retry asks for a code again and whose Cancel ends the sign-in.
                var hub = MilaBex.UI.Messages.Messages.Current.V1.Studio.HubConnection;
                var common = MilaBex.UI.Messages.Messages.Current.Common;
                ClickDialogButton("LoginDialogTransform", hub.LoginDialog.ViewModel.LoginDialogViewModel.Login);
                GUIUtility.systemCopyBuffer = "code";
                foreach (var retry in new[] { common.TransmissionRetry, common.Cancel })
                {
                    ClickDialogButton("AuthorizationCodeInputDialogTransform", hub.AuthorizationCodeInputDialog.Paste);
                    ClickDialogButton("AuthorizationCodeInputDialogTransform", common.OK);
                    RunFramesWhile(() => !(main.DialogProviderViewModel.Dialog is MilaBex.Studio.HubConnection.RequestRetryDialog.ViewModel.RequestRetryDialogViewModel));
                    ClickDialogButton("RequestRetryDialogTransform", retry);
                }
                Assert.Null(main.DialogProviderViewModel.Dialog);
            });
        });
    }

    // Keys pressed for a frame, as the engine's input reads them.
    internal static void Press(params KeyCode[] keys)
    {
        foreach (var key in keys) Input.SetKey(key, true);
        Engine.RunFrame(0.016f);
        foreach (var key in keys) Input.SetKey(key, false);
        Engine.RunFrame(0.016f);
    }

    [Fact]
    public void KeysTurnTheEditCameraAndDuplicateTheSelectedAccessory()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        BindingLogStaysEmpty(() =>
        {
            // Keypad 7 turns the edit camera to look down from the top.
            var camera = main.GlobalBus.EditAvatarCameraPosition.transform;
            Press(KeyCode.Keypad7);
            Engine.Run(60, 0.016f);
            Assert.True(Vector3.Dot(camera.forward, Vector3.down) > 0.99f);
            // Keypad 8 there turns nothing (the view may not pass the pole), and keypad 1 still turns it to the front.
            Press(KeyCode.Keypad8);
            Press(KeyCode.Keypad1);
            Engine.Run(60, 0.016f);
            Assert.True(Vector3.Dot(camera.forward, Vector3.back) > 0.99f);
            // Ctrl+D duplicates the accessory editor's selected accessory.
            AddCatEar(main, edit);
            var accessories = edit.AccessoryEditor;
            var count = accessories.Instances.Count;
            Press(KeyCode.LeftControl, KeyCode.D);
            RunFramesWhile(() => accessories.Instances.Count == count);
            Assert.Equal(count + 1, accessories.Instances.Count);
            // Delete removes the selected one; the other still lists the bones, and a bone chosen there becomes its parent (the
            // model gives the choice back) with nothing thrown (the removed one's colours no longer follow the model).
            Press(KeyCode.Delete);
            RunFramesWhile(() => accessories.Instances.Count != count);
            var left = accessories.Instances.Single();
            var head = left.Bones.FindIndex(bone => bone.humanBodyBone == HumanBodyBones.Head);
            Assert.True(head > 0);
            NothingThrown(() =>
            {
                left.SelectedBoneIndex = head;
                WaitForModel(edit);
            });
            Assert.Equal(head, left.SelectedBoneIndex);
        });
    }
}
