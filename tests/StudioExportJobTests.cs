using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;
using MilaBex.Studio;
using MilaBex.Studio.ModelPresetsSelector;
using UnityEngine;
using UnityEngine.StandIn;
using VRoidStudio.GUI.AvatarEditor.PhotoBooth;
using Xunit;
using static Frames;
using static StudioJobTests;

/// <summary>The photo booth and the exports, entered from the edit screen of a new character whose body slider was moved.</summary>
[Collection("ModelGraph")]
public class StudioExportJobTests
{
    // A new character whose whole-body scale the body editor's number field raised, once the model shows it; gives the hips' height before.
    private static MilaBex.Studio.EditRootScreen.ViewModel NewCharacterWithMovedSlider(MainViewModel main, out float hipsHeight)
    {
        var edit = NewCharacter(main);
        OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.BodyEditor);
        var presets = edit.BodyEditor.PresetsSelector;
        ClickCategory("BodyEditorToolPanel", presets, presets.Categories.Children.OfType<ParametricPresetCategoryViewModel>().First());
        float Hips()
        {
            WaitForModel(edit);
            return CyveZo.Common.Unity.TransformUtil.FindRecursive(main.GlobalBus.ModelOrigin, "J_Bip_C_Hips").position.y;
        }
        hipsHeight = Hips();
        Type(GameObject.Find("BodyPropertyPanel").GetComponentsInChildren<RectTransform>()
            .First(row => row.name == "CombinedParameterTransform" && row.GetComponentInChildren<UnityEngine.UI.Text>().text.EndsWith(".WholeBodyScale"))
            .GetComponentInChildren<UnityEngine.UI.InputField>(), "0.75");
        RunFramesWhile(() => !edit.GetCanUndo());
        Assert.True(Hips() > hipsHeight);
        return edit;
    }

    // A glTF binary's JSON chunk, after its magic and version; binary is where its binary chunk's data starts.
    internal static JsonElement Glb(byte[] bytes, out int binary)
    {
        Assert.Equal("glTF", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
        Assert.Equal(2u, BitConverter.ToUInt32(bytes, 4));
        var length = (int)BitConverter.ToUInt32(bytes, 12);
        binary = 20 + length + 8;
        return JsonDocument.Parse(new ReadOnlyMemory<byte>(bytes, 20, length)).RootElement;
    }

    // The shipped face mesh's submesh keys in its submesh order, each as the name of its material (the key's last part).
    private static string[] FaceSubmeshMaterials(MilaBex.Studio.EditRootScreen.ViewModel edit)
    {
        var storage = edit.CurrentFile.Engine.Context.RestorationInfo.AssetStorage;
        return storage.GetAsset<CyveZo.Common.AssetTypes.MeshAsset, CyveZo.Protobuf.Mesh>(storage.AssetCatalog.GetAssetByName("N00/N00_Face/N00_Face/M_N00_000_00_Face.mesh").id)
            .Mesh.Submeshes.Select(submesh => submesh.SubmeshKey.Substring("SubmeshKey.".Length)).ToArray();
    }

    private static JsonElement Meta(JsonElement gltf) => gltf.GetProperty("extensions").GetProperty("VRM").GetProperty("meta");

    // The size of each image but the thumbnail, read from its PNG header.
    private static (int, int)[] ImageSizes(byte[] vrm)
    {
        var json = Glb(vrm, out var binary);
        var views = json.GetProperty("bufferViews").EnumerateArray().ToArray();
        var thumbnail = json.GetProperty("textures")[Meta(json).GetProperty("texture").GetInt32()].GetProperty("source").GetInt32();
        return json.GetProperty("images").EnumerateArray().Where((image, index) => index != thumbnail).Select(image =>
        {
            var png = binary + (views[image.GetProperty("bufferView").GetInt32()].TryGetProperty("byteOffset", out var offset) ? offset.GetInt32() : 0);
            return (BinaryPrimitives.ReadInt32BigEndian(vrm.AsSpan(png + 16)), BinaryPrimitives.ReadInt32BigEndian(vrm.AsSpan(png + 20)));
        }).ToArray();
    }

    // The object of a placed view that shows the text (its first); a view's buttons and list items carry their label.
    private static GameObject Labelled(string view, string text) =>
        GameObject.Find(view).GetComponentsInChildren<UnityEngine.UI.Text>().First(label => label.text == text).gameObject;

    // A screen's back button, the last object of its view (PhotoBoothScreenTransform.xaml and those of the exports).
    internal static void Back(string screen)
    {
        var view = GameObject.Find(screen).transform;
        Click(view.GetChild(view.childCount - 1).gameObject);
        Engine.Run(3, 0.016f);
    }

    private static MilaBex.UI.Messages.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel.PhotoBoothViewModel Texts =>
        MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.PhotoBooth.PhotoBoothViewModel;

    [Fact]
    public void PhotoBoothPosesExpressionCameraCaptureAndLeave()
    {
        var main = StartStudio();
        var edit = NewCharacterWithMovedSlider(main, out _);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            // The edit window's photo booth button (EditorWindow.xaml: the ☰ button, the editor tabs, this button).
            Click(EditWindow().GetChild(2).gameObject);
            Engine.Run(3, 0.016f);
            var screen = Assert.IsType<MilaBex.Studio.PhotoBoothScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            var booth = (PhotoBoothViewModel)screen.ObsoleteLegacyPhotoBoothViewModel;
            var model = booth.EnsureReference();

            // A click on a mode of the tool panel's list chooses it, and that mode's panel alone shows.
            void Choose(EditMode mode) => Click(Labelled("PhotoBoothToolPanel", booth.ModeList.Single(item => item.EditMode == mode).TranslatedDisplayName));
            var panels = new[] { "BlendShape", "Pose", "Background", "Light", "Wind", "PostEffect", "CaptureSize" };
            foreach (var (mode, panel) in booth.ModeList.Select(item => item.EditMode).Zip(panels).Reverse())
            {
                Choose(mode);
                Assert.Equal(mode, booth.SelectedModeListItem.EditMode);
                Assert.Equal(panel + "PropertyPanel", GameObject.Find("PhotoBoothScreenTransform").GetComponentsInChildren<Transform>().Single(t => t.name.EndsWith("PropertyPanel")).name);
            }

            // The post-effect panel's first row: its anti-aliasing toggle turns on the booth camera's MSAA.
            Choose(EditMode.PostEffect);
            Click(GameObject.Find("PostEffectPropertyPanel").GetComponentInChildren<UnityEngine.UI.Toggle>().gameObject);
            Assert.True(booth.PhotoBoothCamera.allowMSAA);

            // The pose panel's dropdown lists the pose modes; two items of its animation list play each its own state.
            Choose(EditMode.Pose);
            var modes = GameObject.Find("PosePropertyPanel").GetComponentInChildren<UnityEngine.UI.Dropdown>();
            Assert.Equal(PhotoBoothViewModel.PoseModeList.Select(item => item.TranslatedDisplayName), modes.options.Select(option => option.text));
            var animator = model.GetComponent<Animator>();
            int State() { Engine.Run(2, 0.016f); return animator.GetCurrentAnimatorStateInfo(0).fullPathHash; }
            var states = new List<int> { State() };
            foreach (var item in GameObject.Find("Animation").GetComponentsInChildren<UnityEngine.UI.Toggle>().Skip(1).Take(2))
            {
                Click(item.gameObject);
                states.Add(State());
            }
            Assert.Equal(3, states.Distinct().Count());
            // Choosing manual posing shows the pose panel, whose dropdowns list the poses and each hand's poses.
            AssertOnScreen(modes.gameObject);
            modes.value = (int)PoseMode.ManualPose;
            Engine.RunFrame(0.016f);
            Assert.Null(GameObject.Find("Animation"));
            var poses = GameObject.Find("Pose").GetComponentsInChildren<UnityEngine.UI.Dropdown>();
            Assert.Equal(new[] { booth.PosesViewModel.PoseAnimationList.Count, booth.HandPosesViewModel.LeftHandAnimationSource.Count, booth.HandPosesViewModel.RightHandAnimationSource.Count },
                poses.Select(dropdown => dropdown.options.Count));
            // Its pose dropdown's choice plays that pose.
            var manual = State();
            AssertOnScreen(poses[0].gameObject);
            poses[0].value = 1;
            Assert.NotEqual(manual, State());

            // An expression's slider sets its shape on the face. The automatic blink closes an eye only as far as ALL Joy leaves
            // open (at Joy 40, to 60), and ALL Angry doesn't change that.
            Choose(EditMode.Expression);
            var face = model.transform.Find("Face").GetComponent<SkinnedMeshRenderer>();
            // Each of the face's material slots holds its submesh's material.
            Assert.Equal(FaceSubmeshMaterials(edit), face.sharedMaterials.Select(material => material.name));
            float Weight(string key) => face.GetBlendShapeWeight(face.sharedMesh.GetBlendShapeIndex(key));
            foreach (var (key, value) in new[] { ("Fcl_ALL_Joy", 40), ("Fcl_ALL_Angry", 100) })
            {
                var name = booth.BlendShapeCategories.SelectMany(category => category.BlendShapeSet).First(shape => shape.Key == key).TranslatedName;
                var slider = Labelled("BlendShapePropertyPanel", name).GetComponent<UnityEngine.UI.Slider>();
                AssertOnScreen(slider.gameObject);
                slider.value = value;
                Assert.Equal(value, Weight(key));
                RunFramesWhile(() => Weight("Fcl_EYE_Close_L") > 0);
                RunFramesWhile(() => Weight("Fcl_EYE_Close_L") < 59.99f);
                Assert.InRange(Weight("Fcl_EYE_Close_L"), 59.99f, 60.01f);
            }
            // The closed eyes move the face's iris boxes (its vertices on the eye bones) and nothing else: the face baked now, and
            // again with the eyes open.
            Vector3[] Baked() { var baked = new Mesh(); face.BakeMesh(baked); return baked.vertices; }
            var closed = Baked();
            foreach (var key in new[] { "Fcl_EYE_Close_L", "Fcl_EYE_Close_R" }) face.SetBlendShapeWeight(face.sharedMesh.GetBlendShapeIndex(key), 0);
            var iris = face.sharedMesh.boneWeights.Select((weight, i) => (face.bones[weight.boneIndex0].name, i)).Where(p => p.name.EndsWith("_FaceEye")).Select(p => p.i);
            Assert.Equal(iris, Baked().Select((v, i) => (v, i)).Where(p => (p.v - closed[p.i]).magnitude > 1e-4f).Select(p => p.i));

            // Scrolling over the booth's view zooms its camera.
            var camera = booth.PhotoBoothCamera.transform.position;
            UnityEngine.Object.FindObjectOfType<VRoidStudioPhotoBoothViewController>().OnScroll(new UnityEngine.EventSystems.PointerEventData(null) { scrollDelta = Vector2.up * 3 });
            Assert.NotEqual(camera, booth.PhotoBoothCamera.transform.position);

            // A size typed while a preset is chosen switches the preset to Custom; the capture button writes a PNG of that size to the picked path.
            Choose(EditMode.CaptureSize);
            // At Auto, the capture size is the size of the booth's view as laid out in the 1920x1080 window.
            var view = booth.CaptureSizeSetting.PanelSizeSender.rectTransform;
            Assert.Equal(new Vector2(booth.CaptureSizeSetting.HorizontalResolution, booth.CaptureSizeSetting.VerticalResolution), view.rect.size);
            var presets = GameObject.Find("CaptureSizePropertyPanel").GetComponentInChildren<UnityEngine.UI.Dropdown>();
            AssertOnScreen(presets.gameObject);
            presets.value = presets.options.FindIndex(option => option.text == Texts.CapturePreset_Square);
            var fields = GameObject.Find("CaptureSizePropertyPanel").GetComponentsInChildren<UnityEngine.UI.InputField>();
            Type(fields[0], "800");
            Type(fields[1], "600");
            Assert.Equal(Texts.CapturePreset_Custom, presets.options[presets.value].text);
            var png = Path.Combine(TempDirectory(), "capture.png");
            FileDialog_SetAnswer(png);
            // PhotoBoothViewPanel.xaml: the capture size's panel, then the capture button.
            Click(GameObject.Find("PhotoBoothViewPanel").transform.GetChild(1).gameObject);
            RunFramesWhile(() => !File.Exists(png));
            FileDialog_SetAnswer(null);
            var image = new Texture2D(1, 1);
            Assert.True(image.LoadImage(File.ReadAllBytes(png)));
            Assert.Equal((800, 600), (image.width, image.height));
            // A change of language keeps the custom size chosen.
            MilaBex.UI.Messages.Messages.CurrentCrowdinLanguageCode = "ja";
            MilaBex.UI.Messages.Messages.CurrentCrowdinLanguageCode = "en";
            Engine.RunFrame(0.016f);
            Assert.Equal(Texts.CapturePreset_Custom, presets.options[presets.value].text);
            Assert.True(booth.CaptureSizeSetting.IsCustomSelected);
            // The panel took the custom size's aspect; back at Auto, it stretches again and the capture size follows the view.
            Assert.Equal(800f / 600f, view.rect.width / view.rect.height, 3);
            presets.value = 0;
            Assert.Equal(new Vector2(booth.CaptureSizeSetting.HorizontalResolution, booth.CaptureSizeSetting.VerticalResolution), ((RectTransform)view.parent).rect.size);

            // A background image from the file dialog shows on the booth camera's background canvas; removing it hides the canvas.
            Choose(EditMode.Background);
            var background = Path.Combine(TempDirectory(), "background.png");
            File.WriteAllBytes(background, new Texture2D(4, 2).EncodeToPNG());
            FileDialog_SetAnswer(background);
            Click(Labelled("BackgroundPropertyPanel", Texts.SelectBackgroundImage));
            RunFramesWhile(() => booth.BackgroundTexture == null);
            FileDialog_SetAnswer(null);
            var canvas = booth.PhotoBoothCamera.transform.Find("BackgroundCanvas");
            Assert.Same(booth.BackgroundTexture, canvas.Find("BackgroundImage").GetComponent<UnityEngine.UI.RawImage>().texture);
            Assert.Equal(2, canvas.Find("BackgroundImage").GetComponent<UnityEngine.UI.AspectRatioFitter>().aspectRatio);
            Click(Labelled("BackgroundPropertyPanel", Texts.RemoveBackgroundImage));
            Assert.False(canvas.gameObject.activeSelf);

            // The back button leaves for the edit screen.
            Back("PhotoBoothScreenTransform");
            Assert.Same(edit, main.GlobalBus.ScreenNavigation.ActiveScreen);
        }));
    }

    // On the VRM export screen: the export panel's export button opens the settings dialog, whose title and author are
    // typed and whose export button asks for the path.
    internal static byte[] Export(MainViewModel main, string path)
    {
        Click(Labelled("ExportPropertyPanel", Texts.Export).transform.parent.gameObject);
        var fields = GameObject.Find("VRMExportSettingsDialogTransform").GetComponentsInChildren<UnityEngine.UI.InputField>();
        Type(fields[0], "Title");
        Type(fields[1], "Author");
        FileDialog_SetAnswer(path);
        Click(Labelled("VRMExportSettingsDialogTransform", MilaBex.UI.Messages.Messages.Current.Common.Export));
        RunFramesWhile(() => !File.Exists(path) || main.ProgressProviderViewModel.IsLocking);
        FileDialog_SetAnswer(null);
        return File.ReadAllBytes(path);
    }

    [Fact]
    public void VrmExportWritesTheMetaTheMovedSliderAndTheChosenTextureSize()
    {
        var main = StartStudio();
        var edit = NewCharacterWithMovedSlider(main, out var hipsHeight);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            ClickMenuItem(Share, MenuTexts.MoveToVRMExport);
            Assert.IsType<MilaBex.Studio.VRMExportScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            var directory = TempDirectory();
            // The export panel's export button opens the settings dialog: its title and author fields, its export and cancel buttons.
            void OpenSettings() => Click(Labelled("ExportPropertyPanel", Texts.Export).transform.parent.gameObject);
            var common = MilaBex.UI.Messages.Messages.Current.Common;
            GameObject Dialog(string button) => Labelled("VRMExportSettingsDialogTransform", button);
            UnityEngine.UI.InputField Field(int index) => GameObject.Find("VRMExportSettingsDialogTransform").GetComponentsInChildren<UnityEngine.UI.InputField>()[index];

            // The export button waits for both a title and an author; a cancelled file dialog writes nothing.
            OpenSettings();
            var button = Dialog(common.Export).GetComponent<UnityEngine.UI.Button>();
            Assert.False(button.interactable);
            Type(Field(0), "Title");
            Assert.False(button.interactable);
            Type(Field(1), "Author");
            Assert.True(button.interactable);
            Click(button.gameObject);
            Engine.Run(10, 0.016f);
            Assert.Empty(Directory.GetFiles(directory));
            Click(Dialog(common.Cancel));
            Assert.Null(GameObject.Find("VRMExportSettingsDialogTransform"));

            var first = Export(main, Path.Combine(directory, "first.vrm"));
            var gltf = Glb(first, out _);
            Assert.Equal(("Title", "Author"), (Meta(gltf).GetProperty("title").GetString(), Meta(gltf).GetProperty("author").GetString()));
            var hips = gltf.GetProperty("nodes").EnumerateArray().Single(node => node.GetProperty("name").GetString() == "J_Bip_C_Hips");
            Assert.True(hips.GetProperty("translation")[1].GetSingle() > hipsHeight);
            // The face mesh's primitives (one for each of its submeshes, or for several whose materials the packer merged as equal,
            // then the ears') carry their submeshes' materials: the head's first, the others in submesh order.
            var face = gltf.GetProperty("meshes")[gltf.GetProperty("nodes").EnumerateArray().Single(node => node.GetProperty("name").GetString() == "Face").GetProperty("mesh").GetInt32()];
            var submeshMaterials = FaceSubmeshMaterials(edit).Select(name => name + " (Instance)").ToArray();
            var materials = face.GetProperty("primitives").EnumerateArray().Select(primitive => gltf.GetProperty("materials")[primitive.GetProperty("material").GetInt32()].GetProperty("name").GetString())
                .TakeWhile(submeshMaterials.Contains).ToArray();
            Assert.Equal(submeshMaterials[0], materials[0]);
            Assert.Equal(submeshMaterials.Intersect(materials), materials);

            // Shrunk textures, chosen in the panel's texture quality dropdown: each image at half its size.
            var quality = GameObject.Find("ExportPropertyPanel").GetComponentInChildren<UnityEngine.UI.Dropdown>();
            AssertOnScreen(quality.gameObject);
            quality.value = quality.options.FindIndex(option => option.text.EndsWith(".Shrinked"));
            Assert.Equal(ImageSizes(first).Select(size => (size.Item1 / 2, size.Item2 / 2)), ImageSizes(Export(main, Path.Combine(directory, "second.vrm"))));

            // The panel's hair export button (ExportPropertyPanel.xaml: after the export button) writes the hair meshes as an OBJ.
            var hair = Path.Combine(directory, "Hair.obj");
            FileDialog_SetAnswer(hair);
            Click(GameObject.Find("ExportPropertyPanel").GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
            RunFramesWhile(() => !File.Exists(hair));
            FileDialog_SetAnswer(null);
            Assert.Contains(File.ReadLines(hair), line => line.StartsWith("f "));

            // The back button leaves for the edit screen.
            Back("VRMExportScreenTransform");
            Assert.Same(edit, main.GlobalBus.ScreenNavigation.ActiveScreen);
        }));
    }

    [Fact]
    public void Print3DExportWritesTheBodyAndFacialExpressionModelsItNames()
    {
        var main = StartStudio();
        // The 3D print's size alert starts hidden.
        var alert = GameObject.Find("/AlertDialog/AlertDialogCanvas").transform.Find("AlertDialog").gameObject;
        Assert.False(alert.activeSelf);
        var edit = NewCharacterWithMovedSlider(main, out _);
        NothingThrown(() =>
        {
            // The edit screen's share menu's 3D-print item.
            ClickMenuItem(Share, MenuTexts.MoveTo3DPrintExport);
            var screen = Assert.IsType<MilaBex.Studio.Print3DScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            // The print preview is made before the export takes it.
            Engine.Run(2, 0.016f);
            RunFramesWhile(() => main.ProgressProviderViewModel.IsLocking);

            // The view's 3D-print step button (PhotoBoothViewPanel.xaml: the capture size's panel, then the capture, play and
            // this button) leads to the export step, whose panel's export button asks for the path.
            Click(GameObject.Find("PhotoBoothViewPanel").transform.GetChild(3).gameObject);
            var path = Path.Combine(TempDirectory(), "print.fvp");
            FileDialog_SetAnswer(path);
            var export = Labelled("Print3DPropertyPanel", Texts.Export).transform.parent.gameObject;

            // Over the size limit (lowered here from its 130 MB), each export writes no file and shows the size alert, whose OK
            // button closes it.
            var limit = typeof(VRoidStudio.PhotoBooth.Print3D).GetField("_fvpFileSizeMax", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            var sizeMax = limit.GetValue(null);
            limit.SetValue(null, 0);
            for (var i = 0; i < 2; i++)
            {
                Click(export);
                RunFramesWhile(() => alert.GetComponent<UnityEngine.UI.Text>().text != Texts.Print3DFileSizeOver || main.ProgressProviderViewModel.IsLocking);
                Assert.True(alert.activeInHierarchy);
                Assert.False(File.Exists(path));
                Click(alert.GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
                Assert.False(alert.activeInHierarchy);
            }
            limit.SetValue(null, sizeMax);

            Click(export);
            RunFramesWhile(() => !File.Exists(path) || main.ProgressProviderViewModel.IsLocking);
            // Over the limit again, an export keeps the file that the last one wrote (read below).
            limit.SetValue(null, 0);
            Click(export);
            RunFramesWhile(() => !alert.activeInHierarchy || main.ProgressProviderViewModel.IsLocking);
            Assert.True(File.Exists(path));
            Click(alert.GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            limit.SetValue(null, sizeMax);
            FileDialog_SetAnswer(null);

            // The archive holds the models written at the paths that the export named, and the print data's meta.
            using (var archive = ZipFile.OpenRead(path))
            {
                byte[] Read(string named)
                {
                    using var stream = archive.Entries.Single(entry => named.Replace('\\', '/').EndsWith("/" + entry.FullName)).Open();
                    var bytes = new MemoryStream();
                    stream.CopyTo(bytes);
                    return bytes.ToArray();
                }
                foreach (var model in new[] { VRoidStudio.PhotoBooth.Print3D.vrmBodyPath, VRoidStudio.PhotoBooth.Print3D.vrmFacialExpPath })
                    Assert.Equal("3D print data", Meta(Glb(Read(model), out _)).GetProperty("title").GetString());
                Assert.NotEmpty(JsonDocument.Parse(Read("/print_data/meta.json")).RootElement.GetProperty("blendshape_list").EnumerateArray());
            }

            // The back button returns to the posing step, and then leaves for the edit screen.
            Back("Print3DScreenTransform");
            Assert.Same(screen, main.GlobalBus.ScreenNavigation.ActiveScreen);
            Back("Print3DScreenTransform");
            Assert.Same(edit, main.GlobalBus.ScreenNavigation.ActiveScreen);
        });
    }

    [Fact]
    public void Print3DPreviewWhoseGenerationFailedIsGeneratedAgainForTheSameSettings()
    {
        var main = StartStudio();
        NewCharacter(main);
        ClickMenuItem(Share, MenuTexts.MoveTo3DPrintExport);
        var screen = Assert.IsType<MilaBex.Studio.Print3DScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
        Engine.Run(2, 0.016f);
        RunFramesWhile(() => main.ProgressProviderViewModel.IsLocking);

        // A preview whose generation failed (here for want of the photo booth) is generated again when the same settings are
        // asked for next, rather than reported as made.
        var preview = GameObject.Find("/PhotoBooth/PUMAOptimizationPreviewAvatar").GetComponent<VRoidStudio.Application.PUMA.VRoidStudioPUMAOptimizationPreviewAvatar>();
        string outcome = null;
        void Request(MilaBex.Studio.PhotoBooth.ViewModel booth)
        {
            outcome = null;
            preview.UpdatePreviewOptimization(booth, VRoidStudio.PhotoBooth.MaterialReductionMode.High, VRoidStudio.PhotoBooth.AtlasResolution.Resolution_2K, false,
                composition => outcome = "made", () => outcome = "failed", _ => { });
            RunFramesWhile(() => outcome == null);
        }
        Request(null);
        Assert.Equal("failed", outcome);
        Request(screen.ObsoleteLegacyPhotoBoothViewModel.V1PhotoBooth);
        Assert.Equal("made", outcome);
        Back("Print3DScreenTransform");
    }
}
