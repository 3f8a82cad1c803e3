using System.Linq;
using UnityEngine;
using Xunit;
using static Frames;
using static StudioJobTests;

/// <summary>The jobs that the shipped data (StreamingAssets/) carries: its editable images.</summary>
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
}
