using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Frames;
using static StudioJobTests;

/// <summary>The jobs that the shipped data (StreamingAssets/) carries: its editable images and its materials' look parameters.</summary>
[Collection("ModelGraph")]
public class StudioDataJobTests
{
    [Fact]
    public void AnAddedCatEarsTextureEditorOpensAndAStrokePaintsItsLayer()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            // The cat ear added, and a copy by the accessory tool panel's Add button (read as shipped, with the shipped image of the
            // item: an image smaller than the editor's tile size made its layers throw); the accessory property panel's
            // edit-texture button opens the texture editor on the animal ears, once its dialog starts the editing.
            AddCatEarCopy(main, edit);
            var (screen, screenObject) = OpenTextureEditor(main, edit, Labelled<UnityEngine.UI.Button>(GameObject.Find("AccessoryPropertyPanel"),
                MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.Common.EditTexture), true);
            var context = edit.CurrentFile.Engine.Context;
            byte[] Pixels() => context.ExecuteSyncQuery(new CyveZo.Editing.Query.GetRasterLayerContentQuery(screen.TextureEditor.SelectedLayer.Path)).rgbaBytes;
            var before = Pixels();
            StrokeCanvas(screenObject);
            Assert.NotEqual(before, Pixels());
            // Its Back (an accessory's editing saves no custom item) returns to the edit screen.
            Click(screenObject.GetComponentsInChildren<UnityEngine.UI.Button>().Last().gameObject);
            RunFramesWhile(() => main.GlobalBus.ScreenNavigation.ActiveScreen != edit);
        }));
    }

    [Fact]
    public void LookEditorOutlineWidthAndShadingShiftReachTheModelsMaterialsAndTheVrmsMToonProperties()
    {
        var main = StartStudio();
        var edit = NewCharacter(main);
        NothingThrown(() => BindingLogStaysEmpty(() =>
        {
            OpenEditor(edit, MilaBex.Studio.EditRootScreen.EditMode.GeneralEditor);
            var look = GameObject.Find("GeneralEditorPanel");
            var messages = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.GeneralEditor;
            // The outline and shading sub-editors' toggles show their panels, whose first set (the hair's) shows its sliders once
            // its header is clicked open: the first sets the hair's outline width, and its shading shift.
            foreach (var (toggle, panel) in new[] { (messages.OutlineParameterMode, "GeneralEditorOutlineParameterPanel"), (messages.ShadingParameterMode, "GeneralEditorShadingParameterPanel") })
            {
                Click(Labelled<UnityEngine.UI.Toggle>(look, toggle));
                var sets = look.GetComponentsInChildren<Transform>().Single(t => t.name == panel);
                Click(sets.GetComponentInChildren<UnityEngine.UI.Toggle>().gameObject);
                sets.GetComponentInChildren<UnityEngine.UI.Slider>().value = 0.5f;
            }
            // The hair's material on the model takes both.
            WaitForModel(edit);
            var hair = main.GlobalBus.ModelOrigin.GetComponentsInChildren<Renderer>(true).SelectMany(renderer => renderer.sharedMaterials).First(material => material.name.Contains("_HairBack_"));
            Assert.Equal((0.5f, 0.5f), (hair.GetFloat("_OutlineWidth"), hair.GetFloat("_ShadeShift")));
            // So does its MToon material in the exported VRM.
            ClickMenuItem(Share, MenuTexts.MoveToVRMExport);
            var vrm = StudioExportJobTests.Glb(StudioExportJobTests.Export(main, Path.Combine(TempDirectory(), "look.vrm")), out _);
            Assert.Contains(vrm.GetProperty("extensions").GetProperty("VRM").GetProperty("materialProperties").EnumerateArray().Select(material => material.GetProperty("floatProperties")),
                floats => floats.TryGetProperty("_OutlineWidth", out var width) && width.GetSingle() == 0.5f && floats.GetProperty("_ShadeShift").GetSingle() == 0.5f);
        }));
    }
}
