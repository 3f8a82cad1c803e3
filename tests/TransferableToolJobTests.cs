using System;
using System.IO;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.DataGenerator.AssetStorage;
using MilaBex.Tools.Transferable;
using MilaBex.Tools.Transferable.ViewModel;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;
using static Frames;

/// <summary>The tool's panel jobs, run through the panels' view models as its start builds them.</summary>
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

    private static void Generate(MainViewModel main, string source, string destination)
    {
        main.Settings.TransferableSourceDirectoryPath = source;
        main.Settings.DestinationDirectoryPath = destination;
        var generation = main.Panels.OfType<GenerationPanelViewModel>().Single();
        main.ActivePanel = generation;
        generation.SelectedGenerationCategory = GenerationCategory.s_categories.Single(category => category.DisplayName == "オーバーレイ/チーク (Cheek)");
        generation.StartGeneration();
        RunFramesWhile(() => generation.IsGenerating);
        Assert.Equal("完了しました", generation.GenerationStatusText);
        Assert.Contains(generation.LogItems, item => item.Summary.EndsWith("Overlay/Cheek/N00/Blush の変換に成功しました"));
    }

    [Fact]
    public void SettingsPathsAreSetAndSaved()
    {
        var main = StartTool();
        var root = TempDirectory();
        main.Settings.SharedDataDirectoryPath = Path.Combine(root, "shared");
        main.Settings.TransferableSourceDirectoryPath = Path.Combine(root, "source");
        main.Settings.DestinationDirectoryPath = Path.Combine(root, "generated");

        var reloaded = new SettingsViewModel(main.Resources);
        Assert.Equal(Path.Combine(root, "shared"), reloaded.SharedDataDirectoryPath);
        Assert.Equal(Path.Combine(root, "source"), reloaded.TransferableSourceDirectoryPath);
        Assert.Equal(Path.Combine(root, "generated"), reloaded.DestinationDirectoryPath);
    }

    [Fact]
    public void GenerationOfOneOverlayWritesItsGroup()
    {
        var main = StartTool();
        var destination = TempDirectory();
        File.WriteAllBytes(Path.Combine(destination, "vroid_asset_catalog.json"), new EditableAssetCatalog().ToJsonUTF8Bytes(true));
        File.WriteAllBytes(Path.Combine(destination, "vroid_bundle_catalog.json"), new EditableBundleCatalog().ToJsonUTF8Bytes(true));

        Generate(main, OneOverlaySource(), destination);

        GeneratorAssetStorageUtil.With(destination, storage =>
        {
            var group = Assert.Single(storage.AssetCatalog.TransferableGroupEntries);
            Assert.Equal("caldatra/VRoid/Overlay/Cheek/N00/Blush/TransferableGroupType.N00.Level1.Cheek.transferablegroup", group.resourceName);
            Assert.Equal("TransferableType.N00.Cheek", Assert.Single(storage.AssetCatalog.TransferableEntries).transferableType);
        });
    }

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
        Generate(main, OneOverlaySource(), destination);

        var fitting = main.Panels.OfType<FittingPanelViewModel>().Single();
        main.ActivePanel = fitting;
        fitting.Initialize(FittingPanelViewModel.ModelVariantType.F00);
        RunFramesWhile(() => !main.PreviewUpdateEnabled);
        Engine.RunFrame(0.016f);
        Assert.DoesNotContain(fitting.TransferableInstances, item => item.DisplayName == "顔/チーク - Blush");

        fitting.TransferableTemplates.Single(item => item.DisplayName == "顔/チーク - Blush").Add();
        RunFramesWhile(() => !fitting.TransferableInstances.Any(item => item.DisplayName == "顔/チーク - Blush"));

        fitting.TransferableInstances.Single(item => item.DisplayName == "顔/チーク - Blush").Remove();
        RunFramesWhile(() => fitting.TransferableInstances.Any(item => item.DisplayName == "顔/チーク - Blush"));
        Assert.Contains(fitting.TransferableInstances, item => item.DisplayName == "髪/ベースヘア - Default");
    }
}
