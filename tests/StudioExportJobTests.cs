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
using VRoidStudio.PhotoBooth.Export.VRMExportSettingsDialog.ViewModel;
using Xunit;
using static Frames;
using static StudioJobTests;

/// <summary>The photo booth and the exports, entered from the edit screen of a new character whose body slider was moved.</summary>
[Collection("ModelGraph")]
public class StudioExportJobTests
{
    // A new character whose whole-body scale the body editor's slider raised, once the model shows it; gives the hips' height before.
    private static MilaBex.Studio.EditRootScreen.ViewModel NewCharacterWithMovedSlider(MainViewModel main, out float hipsHeight)
    {
        var edit = NewCharacter(main);
        edit.EditMode = MilaBex.Studio.EditRootScreen.EditMode.BodyEditor;
        var category = edit.BodyEditor.PresetsSelector.Categories.Children.OfType<ParametricPresetCategoryViewModel>().First();
        edit.BodyEditor.PresetsSelector.SelectedCategory = category;
        float Hips()
        {
            RunFramesWhile(() => main.EditModelTransform.IsUpdatingModel || edit.CurrentFile.Engine.Context.NeedsUpdate);
            return CyveZo.Common.Unity.TransformUtil.FindRecursive(main.GlobalBus.ModelOrigin, "J_Bip_C_Hips").position.y;
        }
        hipsHeight = Hips();
        category.ParameterCategoryViewModel.Parameters.OfType<MilaBex.Studio.ModelConfiguration.CombinedBoneTransformParameterViewModel>()
            .First(slider => slider.Label.EndsWith(".WholeBodyScale")).CombinedValue = 0.75f;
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

    [Fact]
    public void PhotoBoothPosesExpressionCameraCaptureAndLeave()
    {
        var main = StartStudio();
        var edit = NewCharacterWithMovedSlider(main, out _);
        NothingThrown(() =>
        {
            edit.EnterToPhotoBooth();
            Engine.Run(3, 0.016f);
            var screen = Assert.IsType<MilaBex.Studio.PhotoBoothScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            var booth = (PhotoBoothViewModel)screen.ObsoleteLegacyPhotoBoothViewModel;
            var model = booth.EnsureReference();

            // Two poses of the pose panel's list, each playing its own state.
            booth.SelectedModeListItem = booth.ModeList.First(mode => mode.EditMode == EditMode.Pose);
            var animator = model.GetComponent<Animator>();
            int State() { Engine.Run(2, 0.016f); return animator.GetCurrentAnimatorStateInfo(0).fullPathHash; }
            var states = new List<int> { State() };
            foreach (var pose in booth.AnimationsViewModel.SelectedAnimationSource.Skip(1).Take(2))
            {
                pose.IsSelected = true;
                states.Add(State());
            }
            Assert.Equal(3, states.Distinct().Count());

            // An expression's slider (the expression panel's, which shows) sets its shape on the face.
            booth.SelectedModeListItem = booth.ModeList.First(mode => mode.EditMode == EditMode.Expression);
            Engine.Run(1, 0.016f);
            booth.BlendShapeCategories.SelectMany(category => category.BlendShapeSet).First(shape => shape.Key == "Fcl_ALL_Joy").Value = 100;
            var face = model.transform.Find("Face").GetComponent<SkinnedMeshRenderer>();
            Assert.Equal(100, face.GetBlendShapeWeight(face.sharedMesh.GetBlendShapeIndex("Fcl_ALL_Joy")));

            // Scrolling over the booth's view zooms its camera.
            var camera = booth.PhotoBoothCamera.transform.position;
            UnityEngine.Object.FindObjectOfType<VRoidStudioPhotoBoothViewController>().OnScroll(new UnityEngine.EventSystems.PointerEventData(null) { scrollDelta = Vector2.up * 3 });
            Assert.NotEqual(camera, booth.PhotoBoothCamera.transform.position);

            // At Auto, the capture size follows the size of the booth's view.
            var view = booth.CaptureSizeSetting.PanelSizeSender.rectTransform;
            ((RectTransform)view.parent).sizeDelta = new Vector2(640, 360);
            Assert.Equal(view.rect.size, new Vector2(booth.CaptureSizeSetting.HorizontalResolution, booth.CaptureSizeSetting.VerticalResolution));

            // A capture at a preset size writes a PNG of that size to the picked path.
            booth.CaptureSizeSetting.SelectedIndex = 2;
            var png = Path.Combine(TempDirectory(), "capture.png");
            FileDialog_SetAnswer(png);
            booth.Capture();
            RunFramesWhile(() => !File.Exists(png));
            FileDialog_SetAnswer(null);
            var image = new Texture2D(1, 1);
            Assert.True(image.LoadImage(File.ReadAllBytes(png)));
            Assert.Equal(booth.CaptureSizeSetting.SelectedResolution, new Vector2(image.width, image.height));

            // A background image from the file dialog shows on the booth camera's background canvas; removing it hides the canvas.
            var background = Path.Combine(TempDirectory(), "background.png");
            File.WriteAllBytes(background, new Texture2D(4, 2).EncodeToPNG());
            FileDialog_SetAnswer(background);
            booth.ChangeBackgroundImage();
            RunFramesWhile(() => booth.BackgroundTexture == null);
            FileDialog_SetAnswer(null);
            var canvas = booth.PhotoBoothCamera.transform.Find("BackgroundCanvas");
            Assert.Same(booth.BackgroundTexture, canvas.Find("BackgroundImage").GetComponent<UnityEngine.UI.RawImage>().texture);
            Assert.Equal(2, canvas.Find("BackgroundImage").GetComponent<UnityEngine.UI.AspectRatioFitter>().aspectRatio);
            booth.RemoveBackgroundImage();
            Assert.False(canvas.gameObject.activeSelf);

            // The back button leaves for the edit screen.
            screen.PopScreen();
            Engine.Run(3, 0.016f);
            Assert.Same(edit, main.GlobalBus.ScreenNavigation.ActiveScreen);
        });
    }

    // On the VRM export screen: the export panel's button opens the settings dialog, whose export button asks for the path.
    internal static byte[] Export(MainViewModel main, string path)
    {
        ((PhotoBoothViewModel)((MilaBex.Studio.VRMExportScreen.ViewModel)main.GlobalBus.ScreenNavigation.ActiveScreen).ObsoleteLegacyPhotoBoothViewModel).Export();
        var dialog = main.DialogProviderViewModel.Dialogs.OfType<VRMExportSettingsDialogViewModel>().Single();
        FileDialog_SetAnswer(path);
        dialog.Export();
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
            edit.EnterToVRMExport();
            var booth = (PhotoBoothViewModel)Assert.IsType<MilaBex.Studio.VRMExportScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen).ObsoleteLegacyPhotoBoothViewModel;
            var directory = TempDirectory();

            // The export button waits for both a title and an author; a cancelled file dialog writes nothing.
            booth.Export();
            var settings = main.DialogProviderViewModel.Dialogs.OfType<VRMExportSettingsDialogViewModel>().Single();
            Assert.False(settings.ExportButtonIsInteractable);
            settings.MetaTitle = "Title";
            Assert.False(settings.ExportButtonIsInteractable);
            settings.MetaAuthor = "Author";
            Assert.True(settings.ExportButtonIsInteractable);
            settings.Export();
            Engine.Run(10, 0.016f);
            Assert.Empty(Directory.GetFiles(directory));
            settings.Cancel();

            var first = Export(main, Path.Combine(directory, "first.vrm"));
            var gltf = Glb(first, out _);
            Assert.Equal(("Title", "Author"), (Meta(gltf).GetProperty("title").GetString(), Meta(gltf).GetProperty("author").GetString()));
            var hips = gltf.GetProperty("nodes").EnumerateArray().Single(node => node.GetProperty("name").GetString() == "J_Bip_C_Hips");
            Assert.True(hips.GetProperty("translation")[1].GetSingle() > hipsHeight);

            // Shrunk textures: each image at half its size.
            booth.ExportSettings.TextureCompressionModeIndex = 1;
            Assert.Equal(ImageSizes(first).Select(size => (size.Item1 / 2, size.Item2 / 2)), ImageSizes(Export(main, Path.Combine(directory, "second.vrm"))));

            // The panel's hair export writes the hair meshes as an OBJ.
            var hair = Path.Combine(directory, "Hair.obj");
            FileDialog_SetAnswer(hair);
            booth.ExportQuadHair();
            RunFramesWhile(() => !File.Exists(hair));
            FileDialog_SetAnswer(null);
            Assert.Contains(File.ReadLines(hair), line => line.StartsWith("f "));

            // The back button leaves for the edit screen.
            ((MilaBex.Studio.ScreenWithCurrentFileViewModelBase)main.GlobalBus.ScreenNavigation.ActiveScreen).PopScreen();
            Engine.Run(3, 0.016f);
            Assert.Same(edit, main.GlobalBus.ScreenNavigation.ActiveScreen);
        }));
    }

    [Fact]
    public void Print3DExportWritesTheBodyAndFacialExpressionModelsItNames()
    {
        var main = StartStudio();
        var edit = NewCharacterWithMovedSlider(main, out _);
        // The edit screen's view as the screen selector makes it, whose share menu holds the 3D-print item.
        var view = (Mux.Markup.RectTransform)new VRoidStudio.GUI.AvatarEditor.ScreenTemplateSelector().SelectTemplate(edit, null).CreateContent();
        view.BindingContext = edit;
        view.AddTo(new GameObject("Screen"));
        Engine.Run(1, 0.016f);
        NothingThrown(() =>
        {
            var window = view.OfType<VRoidStudio.GUI.AvatarEditor.EditorWindow>().Single();
            window.OnClickShareContextMenuOpen();
            window.ShareContextMenuItemDataSources.Single(item => item.Text == MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.MoveTo3DPrintExport).OnClick();
            var screen = Assert.IsType<MilaBex.Studio.Print3DScreen.ViewModel>(main.GlobalBus.ScreenNavigation.ActiveScreen);
            // The print preview is made before the export takes it.
            Engine.Run(2, 0.016f);
            RunFramesWhile(() => main.ProgressProviderViewModel.IsLocking);

            var path = Path.Combine(TempDirectory(), "print.fvp");
            FileDialog_SetAnswer(path);
            ((PhotoBoothViewModel)screen.ObsoleteLegacyPhotoBoothViewModel).ExportPrint3D();
            RunFramesWhile(() => !File.Exists(path) || main.ProgressProviderViewModel.IsLocking);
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

            screen.GoBack();
            Engine.Run(3, 0.016f);
            Assert.Same(edit, main.GlobalBus.ScreenNavigation.ActiveScreen);
        });
    }
}
