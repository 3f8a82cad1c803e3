using System;
using System.IO;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.DataGenerator.AssetStorage;
using MilaBex.Tools.Transferable;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Frames;

/// <summary>The tool's panel jobs, run from its start through the tabs and panels that its main window places.</summary>
[Collection("ModelGraph")]
public class TransferableToolJobTests
{
    // The tool as examples/TransferableTool starts it (examples/Host): its TransferableToolMain's Awake builds the main view model.
    // Each start has player folders of its own, so no earlier start's saved settings are read.
    internal static MainViewModel StartTool()
    {
        Engine.Reset();
        Application.dataRoot = TempDirectory();
        return ToolHost.Start();
    }

    // A source folder holding one cheek overlay PNG and an empty key table.
    private static string OneOverlaySource()
    {
        var source = TempDirectory();
        var folder = Directory.CreateDirectory(Path.Combine(source, "Overlay/Cheek/N00/Blush")).FullName;
        var texture = new Texture2D(8, 4);
        texture.SetPixels32(Enumerable.Repeat(new Color32(200, 60, 60, 255), 32).ToArray());
        texture.Apply();
        File.WriteAllBytes(Path.Combine(folder, "cheek.png"), texture.EncodeToPNG());
        File.WriteAllBytes(Path.Combine(source, "vroid_reproduction_key_table.json"), new byte[0]);
        return source;
    }

    // The placed object under the named view that shows the text, or the parent that it labels: a tab, a dropdown's row, a button.
    internal static GameObject Showing(string view, string text)
    {
        var shown = GameObject.Find(view).GetComponentsInChildren<UnityEngine.UI.Text>().Single(label => label.text == text).gameObject;
        return shown.GetComponent<UnityEngine.UI.Button>() != null ? shown : shown.transform.parent.gameObject;
    }

    // The settings panel's source and destination fields, each clicked, typed into and its edit ended.
    internal static void TypePaths(string source, string destination)
    {
        var fields = GameObject.Find("SettingsPanelTransform").GetComponentsInChildren<UnityEngine.UI.InputField>();
        foreach (var (field, path) in fields.Zip(new[] { source, destination }))
        {
            Click(field.gameObject);
            field.text = path;
            field.DeactivateInputField();
        }
    }

    // The source and destination typed, the generation tab, the cheek category and the start button clicked; generation ends.
    private static void Generate(string source, string destination)
    {
        TypePaths(source, destination);
        Click(Showing("UIRoot", "譲渡要素生成"));
        Click(Showing("GenerationPanelTransform", "オーバーレイ/チーク (Cheek)"));
        var start = GameObject.Find("GenerationPanelTransform").GetComponentsInChildren<UnityEngine.UI.Button>().First(button => button.transform.parent.name == "GenerationPanelTransform");
        Click(start.gameObject);
        RunFramesWhile(() => !start.interactable);
        var texts = GameObject.Find("GenerationPanelTransform").GetComponentsInChildren<UnityEngine.UI.Text>().Select(text => text.text).ToArray();
        Assert.Contains("完了しました", texts);
        Assert.Contains(texts, text => text.EndsWith("Overlay/Cheek/N00/Blush の変換に成功しました"));
    }

    [Fact]
    public void SettingsPathsAreSetAndSaved()
    {
        var root = TempDirectory();
        var main = StartTool();
        StudioJobTests.BindingLogStaysEmpty(() => TypePaths(Path.Combine(root, "source"), Path.Combine(root, "generated")));
        // The settings panel places no field for the shared data folder (only its open button).
        main.Settings.SharedDataDirectoryPath = Path.Combine(root, "shared");

        // The next start, with the same player folders, shows the saved paths.
        Engine.Reset();
        main = ToolHost.Start();
        Assert.Equal(new[] { Path.Combine(root, "source"), Path.Combine(root, "generated") }, GameObject.Find("SettingsPanelTransform").GetComponentsInChildren<UnityEngine.UI.InputField>().Select(field => field.text));
        Assert.Equal(Path.Combine(root, "shared"), main.Settings.SharedDataDirectoryPath);
    }

    [Fact]
    public void GenerationOfOneOverlayWritesItsGroup()
    {
        StartTool();
        var destination = TempDirectory();
        File.WriteAllBytes(Path.Combine(destination, "vroid_asset_catalog.json"), new EditableAssetCatalog().ToJsonUTF8Bytes(true));
        File.WriteAllBytes(Path.Combine(destination, "vroid_bundle_catalog.json"), new EditableBundleCatalog().ToJsonUTF8Bytes(true));

        StudioJobTests.BindingLogStaysEmpty(() => Generate(OneOverlaySource(), destination));

        GeneratorAssetStorageUtil.With(destination, storage =>
        {
            var group = Assert.Single(storage.AssetCatalog.TransferableGroupEntries);
            Assert.Equal("caldatra/VRoid/Overlay/Cheek/N00/Blush/TransferableGroupType.N00.Level1.Cheek.transferablegroup", group.resourceName);
            Assert.Equal("TransferableType.N00.Cheek", Assert.Single(storage.AssetCatalog.TransferableEntries).transferableType);
        });
    }

    // The fitting panel's listed template or instance view that shows the group's name, if it lists one.
    private static Transform Listed(string view, string name) => GameObject.Find("FittingPanelTransform").GetComponentsInChildren<Transform>()
        .SingleOrDefault(item => item.name == view && item.GetComponentInChildren<UnityEngine.UI.Text>().text == name);

    [Fact]
    public void FittingAddsAndRemovesAGeneratedGroup()
    {
        // The destination holds the shipped base model; the generated cheek goes in beside it.
        var shipped = Host.StreamingAssets();
        var destination = TempDirectory();
        foreach (var file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            var copy = Path.Combine(destination, Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            File.Copy(file, copy);
        }
        var main = StartTool();
        StudioJobTests.BindingLogStaysEmpty(() =>
        {
            Generate(OneOverlaySource(), destination);

            Click(Showing("UIRoot", "試着"));
            Click(Showing("FittingPanelTransform", MilaBex.UI.Messages.Messages.Current.Tools.Transferable.Scripts.View.FittingPanelTransform.LoadWoman));
            // The placed preview shows the model once the variant's groups are loaded.
            RunFramesWhile(() => GameObject.Find("ModelOrigin").GetComponentsInChildren<SkinnedMeshRenderer>().Length == 0);
            // Its camera renders into a texture of the view's laid-out size.
            var preview = GameObject.Find("FittingPanelTransform").GetComponentInChildren<MilaBex.UI.Component.CameraViewController>();
            AssertOnScreen(preview.gameObject);
            Assert.Equal(((RectTransform)preview.transform).rect.size, new Vector2(preview.TargetTexture.width, preview.TargetTexture.height));
            Assert.Null(Listed("TransferableInstanceTransform", "顔/チーク - Blush"));

            Click(Listed("TransferableTemplateTransform", "顔/チーク - Blush").GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            RunFramesWhile(() => Listed("TransferableInstanceTransform", "顔/チーク - Blush") == null);

            Click(Listed("TransferableInstanceTransform", "顔/チーク - Blush").GetComponentInChildren<UnityEngine.UI.Button>().gameObject);
            RunFramesWhile(() => Listed("TransferableInstanceTransform", "顔/チーク - Blush") != null);
            Assert.NotNull(Listed("TransferableInstanceTransform", "髪/ベースヘア - Default"));
        });
    }
}
