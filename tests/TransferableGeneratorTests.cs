/*
 * Each test generates transferable data into a generator asset storage in a fresh temporary folder
 * and deletes that folder in its finally block. The overlay test writes empty catalogs, then
 * generates a one-transferable group from a small PNG through a bundle context whose data writer
 * is committed. It then opens the folder again and reads the group, its transferable, texture and
 * image blob back, checking them against the inputs. The skin test converts a V1 group that has no
 * transferables and checks the normal map the converter fills in.
 */
using System;
using System.IO;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.TransferableTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.DataGenerator.ReproductionKeyTable;
using CyveZo.TransferableGenerator;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.InputDataConvertArgs;
using CyveZo.TransferableGenerator.InputDataConverters;
using CyveZo.TransferableGenerator.InputDatas;
using CyveZo.TransferableGenerator.N00;
using CyveZo.TransferableGenerator.SpecificCollectionGenerators;
using UnityEngine;
using Xunit;

public class TransferableGeneratorTests
{
    /// <summary>
    /// Encodes a uniform RGBA32 texture without mipmaps, so every pixel read back after decoding
    /// should equal the colour; 8×4 gives 32 identical pixels.
    /// </summary>
    private static byte[] MakePng(int width, int height, Color32 color)
    {
        var texture = new Texture2D(width, height, TextureFormat.RGBA32, false);
        texture.SetPixels32(Enumerable.Repeat(color, width * height).ToArray());
        texture.Apply();
        return texture.EncodeToPNG();
    }

    [Fact]
    public void OverlayGeneratorWritesTransferableIntoGeneratorStorageAndReadsItBack()
    {
        var directory = Frames.TempDirectory();
        try
        {
            // The folder holds an empty asset catalog and an empty bundle catalog before any
            // storage is opened on it.
            File.WriteAllBytes(Path.Combine(directory, "vroid_asset_catalog.json"), new EditableAssetCatalog().ToJsonUTF8Bytes(true));
            File.WriteAllBytes(Path.Combine(directory, "vroid_bundle_catalog.json"), new EditableBundleCatalog().ToJsonUTF8Bytes(true));

            // The same 100 is later passed to GetBlobId to find the image's blob in the
            // collection.
            var definition = Overlay.Definition.Create(
                "MergeKey.Texture.Test",
                ColorableTextureEditDef.CreateDefaultWithPrefix("Level1Test"),
                new ColorableTextureInitialValues(Color.red, () => null, false),
                100);
            // The group type id given here is asserted on the read-back group and forms the tail
            // of its resource name.
            var groupDef = PartTransferableGroupDef.Create(
                new[] { TransferableDef.Create("TransferableType.N00.Test", Overlay.Create(definition)) },
                "TransferableGroupType.N00.Level1.Test",
                "TransferableGroupEditType.N00.Level1.Test");
            var png = MakePng(8, 4, new Color32(10, 20, 30, 255));

            // The first With call generates and commits, and returns the group id that the second
            // call looks up.
            var groupId = GeneratorAssetStorageUtil.With(directory, storage =>
            {
                var dataWriter = storage.CreateDataWriter("test-bundle", false);
                // The path prefix "user/Test/Overlay" becomes the resource name's start: prefix,
                // "/", group type, ".transferablegroup".
                var bundleContext = new BundleContext(
                    new Context(storage, new NearestTextureResizer(), new ReproductionKeyTable(), true),
                    new ReproductiveRandomIdGenerator(Guid.NewGuid()),
                    "user/Test/Overlay",
                    dataWriter,
                    "test");
                string id;
                // The input is disposed before Commit runs.
                using (var input = new SingleTextureInputData(png))
                {
                    id = groupDef.Generate(bundleContext, input, new OverlayInputDataConvertArgs(groupDef.TransferableGroupType, definition));
                }
                dataWriter.Commit();
                return id;
            });

            // Reads go through a second With call on the same folder, not through the storage that
            // wrote the data.
            GeneratorAssetStorageUtil.With(directory, storage =>
            {
                Assert.True(storage.BundleCatalog.Contains("test-bundle"));
                var group = storage.GetTransferableGroup<TransferableGroup, CyveZo.Protobuf.Transferables.TransferableGroup>(groupId);
                Assert.Equal("TransferableGroupType.N00.Level1.Test", group.TypeId);
                Assert.Equal("user/Test/Overlay/TransferableGroupType.N00.Level1.Test.transferablegroup", group.Header.ResourceName);
                Assert.Equal(3, group.EditableElements.Count);

                var entry = Assert.Single(group.Entries);
                Assert.Equal(TransferableGroupEntryType.Transferable, entry.Type);
                var transferable = storage.GetTransferable<Transferable, CyveZo.Protobuf.Transferables.Transferable>(entry.TransferableId);
                Assert.Equal("TransferableType.N00.Test", transferable.TypeId);

                var collection = transferable.Collection;
                var texture = Assert.Single(collection.Common.Textures.Values);
                Assert.Equal("MergeKey.Texture.Test", texture.MergeKey);
                var image = Assert.Single(collection.Common.Images.Values);
                // The image's embedded blob is looked up by id in the collection's blob table and
                // then decoded.
                var blob = collection.Blob.Blobs[image.EmbeddedImage.GetBlobId(100)];
                // LoadImage replaces this 1×1 placeholder with the PNG's own size, which is why 8
                // and 4 can be asserted.
                var decoded = new Texture2D(1, 1);
                Assert.True(decoded.LoadImage(blob));
                Assert.Equal(8, decoded.width);
                Assert.Equal(4, decoded.height);
                Assert.Equal(new Color32(10, 20, 30, 255), decoded.GetPixels32()[0]);
            });
        }
        finally
        {
            Directory.Delete(directory, true);
        }
    }

    [Fact]
    public void V1SkinConverterDefaultsAMissingNormalMapToTheFlatNormalColour()
    {
        var directory = Frames.TempDirectory();
        try
        {
            File.WriteAllBytes(Path.Combine(directory, "vroid_asset_catalog.json"), new EditableAssetCatalog().ToJsonUTF8Bytes(true));
            File.WriteAllBytes(Path.Combine(directory, "vroid_bundle_catalog.json"), new EditableBundleCatalog().ToJsonUTF8Bytes(true));
            GeneratorAssetStorageUtil.With(directory, storage =>
            {
                var bundleContext = new BundleContext(
                    new Context(storage, new NearestTextureResizer(), new ReproductionKeyTable(), true),
                    new ReproductiveRandomIdGenerator(Guid.NewGuid()),
                    "user/Test/Skin",
                    storage.CreateDataWriter("test-bundle", false),
                    "test");
                // The group has no editable elements and the input below has an empty transferable
                // dictionary, so there is no normal map to convert.
                var group = TransferableGroup.CreateEmpty("skin", new CyveZo.Protobuf.LocalizedString(),
                    "TransferableGroupType.N00.Level1.FaceSkin", "TransferableGroupEditType.Skin",
                    new System.Collections.Generic.Dictionary<string, TransferableGroupEditableElement>());
                using var input = new V1TransferableGroupInputData(group, new System.Collections.Generic.Dictionary<string, Transferable>(), null, null);
                using var result = V1VRoidFileToSkinConverter.Convert(bundleContext, input, null, Generators.skinFaceTransferableGroupDef);
                var normalMap = ((Skin.SourceData)result.SourceData).NormalMapTexture.PlainImage.RGBABytes;
                // The first pixel's bytes are the tangent-space normal (0,0,1) mapped to 0–255,
                // which gives 128,128,255, and they are fully opaque.
                Assert.Equal(new byte[] { 128, 128, 255, 255 }, normalMap.Take(4).ToArray());
            });
        }
        finally
        {
            Directory.Delete(directory, true);
        }
    }
}
