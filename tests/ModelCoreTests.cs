/*
 * Tests of the model core, run against a tiny base model that each test instance writes into a
 * fresh temporary asset storage and opens an editing context on. xUnit builds a new instance for
 * every test, so the constructor's folder, storage and context belong to one test, and Dispose
 * closes the storage before deleting the folder. The history tests change one global eye parameter
 * through a command and then undo or redo it through the context. The remaining tests work on
 * their own objects: saving a model and loading it back, bundle catalogs, mesh skinning, updated
 * marks, material overrides, duplicating a texture, and brush strokes painted into tiled bitmaps.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Container;
using CyveZo.Common.Revision;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Types;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Draw.Brush;
using CyveZo.Draw.Brush.Brush2d.ShapePoint;
using CyveZo.Draw.Brush.Brush3d.ShapePoint;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Restorable;
using UnityEngine;
using Xunit;
using Avatar = CyveZo.Common.AssetTypes.Avatar;
using Color = UnityEngine.Color;
using PixelType = CyveZo.Draw.BitmapFormat.RGBA8.PixelType;

public class ModelCoreTests : IDisposable
{
    /// <summary>
    /// Each instance gets its own randomly named folder under the system temp folder's Tests
    /// directory, so tests cannot see each other's files.
    /// </summary>
    private readonly string directory = Frames.TempDirectory();
    private readonly GeneratorAssetStorage storage;
    private readonly Context context;

    // A minimal base model written with 006's own asset types: a one-bone skeleton, an empty avatar,
    // pose set and global resources, and a shared recipe with no part groups.
    public ModelCoreTests()
    {
        // An empty asset catalog and an empty bundle catalog are written into the folder before
        // the storage opens it, so the only assets it holds are the ones the writer below adds.
        File.WriteAllBytes(Path.Combine(directory, "vroid_asset_catalog.json"), new CyveZo.AssetStorage.EditableAssetCatalog().ToJsonUTF8Bytes(true));
        File.WriteAllBytes(Path.Combine(directory, "vroid_bundle_catalog.json"), new CyveZo.AssetStorage.EditableBundleCatalog().ToJsonUTF8Bytes(true));
        storage = GeneratorAssetStorageUtil.Open(directory);
        // Every asset below goes through this one writer and is committed together at the end.
        // Each AddAsset returns the asset's id, and those ids link the assets: the definition
        // points to the skeleton, avatar and pose set, and the recipe points to the definition and
        // the global resources.
        var writer = storage.CreateDataWriter("test-base", false);
        // The single bone has the identity transform and no children. The skeleton below names
        // this same bone as both its parent bone and its root.
        var root = new UnresolvedBone { Id = new UnresolvedBoneId("Root"), Transform = CyveZo.Common.Types.Transform.identity, Children = new() };
        var skeletonId = writer.AddAsset<SkeletonAsset, CyveZo.Protobuf.SkeletonAsset>("Test/skeleton", "skeleton",
            new SkeletonAsset { ResourceName = "Test/skeleton", Skeleton = new UnresolvedSkeleton { ParentBoneName = new UnresolvedBoneId("Root"), RootBone = root } });
        var avatarId = writer.AddAsset<Avatar, CyveZo.Protobuf.Avatar>("Test/avatar", "avatar", new Avatar { ResourceName = "Test/avatar" });
        var poseId = writer.AddAsset<BoneTransformPoseSet, CyveZo.Protobuf.BoneTransformPoseSet>("Test/pose", "pose",
            new BoneTransformPoseSet { ResourceName = "Test/pose", InitialPose = new BoneTransformPose() });
        var definitionId = writer.AddAsset<BaseModelDefinition, CyveZo.Protobuf.BaseModelDefinition>("Test/base", "base",
            new BaseModelDefinition { ResourceName = "Test/base", SkeletonId = skeletonId, AvatarId = avatarId, BoneTransformPoseSetId = poseId });
        var globalId = writer.AddAsset<GlobalResourceDefinition, CyveZo.Protobuf.GlobalResourceDefinition>("Test/global", "global",
            new GlobalResourceDefinition { ResourceName = "Test/global", Textures = new GlobalResourceTexture[0] });
        // The recipe uses the same resource name as the shipped recipe that the base model test
        // looks up, and it lists no part groups or attachments.
        var recipeId = writer.AddAsset<SharedRecipe, CyveZo.Protobuf.SharedRecipe>("Recipes/N00_000.sharedrecipe", "sharedrecipe",
            new SharedRecipe
            {
                ResourceName = "Recipes/N00_000.sharedrecipe", Name = new CyveZo.Protobuf.LocalizedString(), BaseModelDefinitionId = definitionId,
                PartGroupIds = new string[0], AttachmentIds = new string[0], GlobalResourceDefinitionId = globalId,
            });
        writer.Commit();

        // The context is created from the committed recipe id with "N00" and a null fourth
        // argument, and editing begins here so that every test can run commands and undo them at
        // once.
        context = Context.CreateWithSharedRecipeId(
            new RestorationInfo(storage, new CyveZo.AssetStorage.AsyncResourceRequestOption(null)),
            new AssetUpdateInfo(storage.AssetCatalog), recipeId, "N00", null);
        context.BeginEditing();
    }

    /// <summary>
    /// The storage is disposed first so that the recursive delete can remove the catalogs and
    /// everything the writers committed.
    /// </summary>
    public void Dispose()
    {
        storage.Dispose();
        Directory.Delete(directory, true);
    }

    /// <summary>
    /// The value is read through a query on every access, so after an undo or redo it shows the
    /// model's current state, not a cached copy.
    /// </summary>
    private float HorizontalInner => context.ExecuteSyncQuery(new GetGlobalParametersQuery()).EyeExcursionParameters.HorizontalInner;

    /// <summary>
    /// The edit runs synchronously as a named command, which is what puts it on the history: after
    /// one call, CanUndo is true.
    /// </summary>
    private void SetHorizontalInner(float value) => context.ExecuteSyncCommand(
        new ModifyGlobalParametersCommand("EyeExcursion.HorizontalInner", global => global.EyeExcursionParameters.HorizontalInner = value));

    /// <summary>
    /// Adapts a call that reports through a completion callback and an error callback. A reported
    /// exception is rethrown, and done must already be set when the call returns. So
    /// Run(context.UndoAsync) fails if the undo only calls back later, because nothing here waits
    /// for it.
    /// </summary>
    private void Run(Action<Action, Action<Exception>> call)
    {
        Exception error = null;
        var done = false;
        call(() => done = true, e => error = e);
        if (error != null) throw error;
        Assert.True(done);
    }

    [Fact]
    public void EditThroughContextCommandIsUndoneThroughHistory()
    {
        // Adding 3 to whatever the starting value is guarantees a change that can be seen,
        // whatever default the model has.
        var before = HorizontalInner;
        SetHorizontalInner(before + 3f);
        Assert.Equal(before + 3f, HorizontalInner);
        Assert.True(context.CanUndo);

        Run(context.UndoAsync);

        Assert.Equal(before, HorizontalInner);
        // Only one command was run, so undoing it empties the undo side and moves that command to
        // the redo side.
        Assert.False(context.CanUndo);
        Assert.True(context.CanRedo);
    }

    [Fact]
    public void RedoReappliesUndoneEditAndNewEditDropsRedo()
    {
        var before = HorizontalInner;
        SetHorizontalInner(before + 3f);
        Run(context.UndoAsync);

        Run(context.RedoAsync);
        Assert.Equal(before + 3f, HorizontalInner);
        // Redo moved the only command back, leaving nothing to redo.
        Assert.False(context.CanRedo);

        Run(context.UndoAsync);
        // A new command after an undo drops the undone one: redo is no longer possible, and the
        // value is the new edit's, before + 5, not the redone before + 3.
        SetHorizontalInner(before + 5f);
        Assert.False(context.CanRedo);
        Assert.Equal(before + 5f, HorizontalInner);
    }

    [Fact]
    public void ModelSavedToContainerLoadsBackEqual()
    {
        SetHorizontalInner(7f);
        var bytes = context.SerializeActive();
        // The fallback creator is a factory, hence the second pair of parentheses. Setting the id
        // to "Test" lets the load below show that stored metadata wins over the fallback, which
        // the raw-bytes test sees as "N00".
        var metaData = ContainerMetaData.GetFallbackContainerMetaDataCreator()();
        metaData.baseModelId = "Test";

        using var stream = new MemoryStream();
        // Disposing the archive writes it into the stream. leaveOpen is true so the stream can
        // still be rewound and read after that.
        using (var zip = new ZipArchive(stream, ZipArchiveMode.Update, true))
            ContainerUtil.Store(zip, new V1VRoidFileContents<ContainerMetaData>(metaData, bytes, null), Settings.GetDefault());
        // The stream is rewound because the write left its position at the end.
        stream.Position = 0;
        var loaded = ContainerUtil.Load(stream, Settings.GetDefault(), ContainerMetaData.GetFallbackContainerMetaDataCreator());

        Assert.Equal("Test", loaded.metaData.baseModelId);
        var model = loaded.genericVRoidFile.V1;
        // Protobuf messages compare by value. The original bytes and the loaded model, serialized
        // again, must therefore decode to equal messages.
        Assert.Equal(
            BinarySerializationUtil.ConvertBytesToProtobufObject<CyveZo.Protobuf.Specifics.Model>(bytes),
            BinarySerializationUtil.ConvertBytesToProtobufObject<CyveZo.Protobuf.Specifics.Model>(
                BinarySerializationUtil.ConvertSpecificToBytes<Model, CyveZo.Protobuf.Specifics.Model>(model)));
    }

    [Fact]
    public void RawModelBytesWithoutContainerLoadWithFallbackMetaData()
    {
        SetHorizontalInner(7f);
        var bytes = context.SerializeActive();
        using var stream = new MemoryStream();
        // Three junk bytes come before the model. Starting at position 3 makes Load see the bare
        // model bytes, with no archive around them.
        stream.Write(new byte[] { 1, 2, 3 });
        stream.Write(bytes);
        stream.Position = 3;

        var loaded = ContainerUtil.Load(stream, Settings.GetDefault(), ContainerMetaData.GetFallbackContainerMetaDataCreator());

        // With no container, the metadata comes from the fallback: its base model id is "N00" and
        // there is no thumbnail, while the value 7 shows that the model itself was read.
        Assert.Equal("N00", loaded.metaData.baseModelId);
        Assert.Null(loaded.encodedThumbnail);
        Assert.Equal(7f, loaded.genericVRoidFile.V1.BaseCollection.Global.EyeExcursionParameters.HorizontalInner);
    }

    [Fact]
    public void BundleCatalogChildOverridingAParentEntryAppliesItToTheParent()
    {
        var parent = new CyveZo.AssetStorage.EditableBundleCatalog();
        // The sizes 1, 2 and 3 only tell the entries apart: 1 is the parent's bundle-a, 2 is the
        // child's copy that shadows it, and 3 is bundle-b, which only the child has.
        parent.AddOrUpdateEager(new CyveZo.AssetStorage.EditableBundleCatalog.EagerEntry("CyveZoEagerBundleLoader", new("bundle-a", null), 1));
        var child = new CyveZo.AssetStorage.EditableBundleCatalog(parent);
        child.AddOrUpdateEager(new CyveZo.AssetStorage.EditableBundleCatalog.EagerEntry("CyveZoEagerBundleLoader", new("bundle-a", null), 2));
        child.AddOrUpdateEager(new CyveZo.AssetStorage.EditableBundleCatalog.EagerEntry("CyveZoEagerBundleLoader", new("bundle-b", null), 3));

        // Before it is applied, the child lists the shadowed name once, and its catalog reads back.
        Assert.Equal(new[] { 2ul, 3ul }, child.EagerEntries.Select(entry => entry.size).OrderBy(size => size));
        // Serializing the child to JSON and reading it back keeps the same two entries.
        Assert.Equal(2, CyveZo.AssetStorage.EditableBundleCatalog.FromJson(child.ToJson()).EagerEntries.Count());

        child.ApplyToParent();

        // Applying the child writes its entries into the parent: bundle-a takes the child's size 2
        // and bundle-b is added.
        Assert.Equal(2ul, parent.GetEager("bundle-a").size);
        Assert.Equal(3ul, parent.GetEager("bundle-b").size);
        // The child still lists both entries after it has been applied.
        Assert.Equal(2, child.EagerEntries.Count());
    }

    [Fact]
    public void BundleCatalogEagerEntryMadeLazyTurnsEagerAgain()
    {
        var catalog = new CyveZo.AssetStorage.EditableBundleCatalog();
        // An eager entry converted with ToLazy is added on the lazy side, and its loader method
        // becomes the lazy loader's name.
        catalog.AddOrUpdateLazy(new CyveZo.AssetStorage.EditableBundleCatalog.EagerEntry("CyveZoEagerBundleLoader", new("bundle-a", null), 1).ToLazy());

        Assert.Equal("CyveZoLazyBundleLoader", catalog.GetLazy("bundle-a").method);
        // MakeEager moves the entry back, and its method returns to the eager loader's name.
        catalog.MakeEager("bundle-a");
        Assert.Equal("CyveZoEagerBundleLoader", catalog.GetEager("bundle-a").method);
    }

    [Fact]
    public void BakingAMeshClampsABoneIndexBeyondThePoseForTangentsAsForPositions()
    {
        // The vertex's only bone weight points at bone 1, but the mesh has one bind pose and the
        // bake below gets one bone matrix, so only index 0 exists.
        var mesh = new ResolvedMesh
        {
            Vertices = new[] { Vector3.one },
            Normals = new[] { Vector3.up },
            Tangents = new[] { new Vector4(1, 0, 0, 1) },
            BoneWeights = new[] { new BoneWeight { boneIndex0 = 1, weight0 = 1 } },
            BlendShapes = new BlendShape[0],
            Bindposes = new[] { Matrix4x4.identity },
        };
        // The output arrays hold one element per vertex and are filled in place by the bake.
        var vertices = new Vector3[1];
        var normals = new Vector3[1];
        var tangents = new Vector4[1];
        // The one bone turns a quarter about y.
        CyveZo.Common.Algorithm.SkinningUtil.BakeInplace(mesh, new[] { Matrix4x4.Rotate(Quaternion.Euler(0, 90, 0)) }, new BlendShape[0],
            vertices, normals, tangents, new BlendShape[0], out _, out _);

        // The result is the one bone's turn, so index 1 was clamped to 0. A quarter turn about y
        // takes (x, y, z) to (z, y, −x), so (1, 1, 1) becomes (1, 1, −1).
        Assert.True(Vector3.Distance(new Vector3(1, 1, -1), vertices[0]) < 1e-5f);
        // The same turn takes the tangent (1, 0, 0) to (0, 0, −1), and the w of 1 carries over
        // unchanged, so the clamp applies to tangents as well.
        Assert.True((new Vector4(0, 0, -1, 1) - tangents[0]).magnitude < 1e-5f);
    }

    [Fact]
    public void ClearingTheUpdatedMarkOfATransferableAndGroupResetsIt()
    {
        var model = context.ActiveModel;
        var transferable = CyveZo.Common.TransferableTypes.Transferable.CreateEmpty("Test/t", "t", "type", new CyveZo.Protobuf.LocalizedString());
        var group = CyveZo.Common.TransferableTypes.TransferableGroup.CreateEmpty("Test/g", new CyveZo.Protobuf.LocalizedString(), "type", "edit",
            new System.Collections.Generic.Dictionary<string, CyveZo.Common.TransferableTypes.TransferableGroupEditableElement>());
        // The mark calls below find the group and the transferable by the ids "g" and "t".
        group.Header.Id = "g";
        // Both objects are added directly to the model rather than through a command, so nothing
        // here goes onto the history.
        model.UnsafeManuallyAddTransferables(new[] { transferable });
        model.UnsafeManuallyAddTransferableGroups(new[] { group });
        model.MarkTransferableUpdatedSinceLastRevision("t");
        model.MarkTransferableGroupUpdatedSinceLastRevision("g");

        model.ClearTransferableUpdatedSinceLastRevision("t");
        model.ClearTransferableGroupUpdatedSinceLastRevision("g");

        // Each cleared mark reads back as false on the object's header.
        Assert.False(transferable.Header.Custom.UpdatedSinceLastRevision);
        Assert.False(group.Header.Custom.UpdatedSinceLastRevision);
    }

    [Fact]
    public void MeshOverrideEntryWithoutConditionLoadsAnEmptyCondition()
    {
        var entry = new MeshOverrideEntry();
        // The protobuf message sets only MeshId and leaves the condition unset.
        entry.FromProtobuf(0, new CyveZo.Protobuf.MeshOverrideEntry { MeshId = "mesh" });

        // The loaded entry and its deep clone both have a condition, with no positive flags.
        Assert.Empty(entry.CloneDeep().Condition.PositiveFlags);
        // Writing the entry back gives an empty condition message equal to a new one, not a
        // missing condition.
        Assert.Equal(new CyveZo.Protobuf.MeshOverrideCondition(), entry.ToProtobuf().Condition);
    }

    [Fact]
    public void MaterialOverridesStartWithTheRequestedDisableFlags()
    {
        var common = Common.CreateEmpty();
        // Only the colour flag and the normal map weight flag are asked to be disabled. The shade
        // and emission flags keep their default values.
        var initial = new CyveZo.Common.SpecificTypes.Material.MaterialOverrideInitialValue(
            Color.white, Color.gray, Color.black, Color.black, 1f, colorDisabled: true, normalMapWeightDisabled: true);

        // The override creates its flags in common and reports their ids through ids, which is how
        // the asserts find them.
        new CyveZo.Common.SpecificTypes.Material().SetForOverriding(new ReproductiveRandomIdGenerator(Guid.NewGuid()), common, initial, out var ids);

        Assert.True(common.Bools[ids.colorDisableFlagId].Value);
        Assert.False(common.Bools[ids.shadeColorDisableFlagId].Value);
        Assert.False(common.Bools[ids.emissionColorDisableFlagId].Value);
        Assert.True(common.Bools[ids.normalMapWeightDisableFlagId].Value);
    }

    [Fact]
    public void OverridingOneMaterialSharedByTwoMatchingPartsReturnsItsIds()
    {
        // A part group whose two parts share the merge key and the material on the target submesh.
        var writer = storage.CreateDataWriter("test-parts", false);
        // Each header carries the current schema version. The assets are written as raw protobuf
        // bytes through AddAssetBytes rather than through typed assets.
        CyveZo.Protobuf.AssetHeader Header(string name) => new() { SchemaVersion = SchemaVersionConstants.CurrentSchemaVersion, ResourceName = name };
        string Add<P>(string name, P asset) where P : Google.Protobuf.IMessage => writer.AddAssetBytes(name, "asset", BinarySerializationUtil.ConvertProtobufObjectToBytes(asset));
        var materialId = Add("Test/material", new CyveZo.Protobuf.Material { AssetHeader = Header("Test/material") });
        var definitionId = Add("Test/definition", new CyveZo.Protobuf.PartGroupDefinition { AssetHeader = Header("Test/definition") });
        // Both parts use the merge key "Body" and map the submesh "Cloth" to the same material id.
        string AddPart(string name) => Add(name, new CyveZo.Protobuf.Part { AssetHeader = Header(name), MergeKey = "Body", MaterialIds = { ["Cloth"] = materialId } });
        var groupId = Add("Test/group", new CyveZo.Protobuf.PartGroup
            { AssetHeader = Header("Test/group"), PartGroupDefinitionId = definitionId, PartIds = { AddPart("Test/part1"), AddPart("Test/part2") } });
        writer.Commit();
        var common = Common.CreateEmpty();
        var initial = new CyveZo.Common.SpecificTypes.Material.MaterialOverrideInitialValue(Color.white, Color.gray, Color.black, Color.black, 1f);

        CyveZo.Common.SpecificTypes.PartGroup.CreateOverridingOneMaterialWithAssetId(new RestorationInfo(storage, new CyveZo.AssetStorage.AsyncResourceRequestOption(null)),
            common, new ReproductiveRandomIdGenerator(Guid.NewGuid()), groupId, "Body", "Cloth", initial, out var ids);

        // Ids come back for the one shared material, and its colour in common is the white of the
        // initial value.
        Assert.NotNull(ids);
        Assert.Equal(Color.white, common.Colors[ids.colorId].Value);
    }

    [Fact]
    public void TextureWithSkinGradationMapOverlayIsDuplicatedIntoAnotherDocument()
    {
        var ids = new ReproductiveRandomIdGenerator(Guid.NewGuid());
        var source = Common.CreateEmpty();
        var sourceBlob = Blob.CreateEmpty();
        // The source blob store holds one byte under "png", and the embedded image refers to it
        // under the key 100.
        sourceBlob.Blobs["png"] = new byte[] { 1 };
        var image = Image.CreateEmbeddedImage(new EmbeddedImage { BlobIds = { [100] = "png" } }, ids);
        source.AddImage(image);
        string AddColor(Color value)
        {
            var color = new CyveZo.Common.SpecificTypes.Color { Id = ids.GetNext(), Value = value };
            source.AddColor(color);
            return color.Id;
        }
        var flag = new Bool { Id = ids.GetNext(), Value = true };
        source.AddBool(flag);
        // The overlay points at three colours, the true flag and the image, all held in the source
        // document.
        var overlay = new SkinGradationMapOverlayModifier(new() { ColorId = AddColor(Color.black) }, new() { ColorId = AddColor(Color.gray) },
            new() { ColorId = AddColor(Color.white) }, image.Id, flag.Id);
        var texture = new CyveZo.Common.SpecificTypes.Texture { Id = ids.GetNext(), Modifiers = new() { new TextureModifier(ids.GetNext(), 0, null, overlay) } };
        source.AddTexture(texture);

        var destination = Common.CreateEmpty();
        // The texture is duplicated into an empty destination with an empty target blob store, and
        // its single modifier's overlay is taken from the copy.
        var copy = source.DuplicateTextureDeep(destination, sourceBlob, Blob.CreateEmpty(), texture.Id).Modifiers.Single().SkinGradationMapOverlayModifier;

        // The copy's ids resolve in the destination. Its Main is the colour passed second, gray,
        // and its skin-colour flag is still true.
        Assert.Equal(Color.gray, destination.Colors[copy.Main.ColorId].Value);
        Assert.True(destination.Bools[copy.SkinColorDisableFlagId].Value);
        Assert.Contains(copy.OverlayImageId, destination.Images.Keys);
    }

    [Fact]
    public void BrushStrokeOnTiledBitmapChangesThePixelsItCovers()
    {
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        // The 64 by 64 bitmap is split into 32 by 32 tiles, so it has 2 by 2 tiles and tile (0, 0)
        // holds pixels 0 to 31 on each axis.
        var size = new BitmapSize(64, 64);
        // A quad over the whole UV square gives the target its 3D info, which the 2D renderers need.
        var mesh = new UnresolvedMesh
        {
            Vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) },
            Normals = Enumerable.Repeat(Vector3.back, 4).ToArray(),
            UV = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) },
            Submeshes = new[] { new Submesh { SubmeshKey = "quad", MeshTopology = MeshTopology.Triangles, Indices = new[] { 0, 1, 2, 0, 2, 3 } } },
        };
        using var target = new DrawContext.TargetData(new EditableImagePath("t", "i"), size, new ActiveLayerGroup(), mesh);
        // The bitmap starts with no tiles allocated; painting allocates the tiles it touches.
        using var bitmap = new TiledBitmap<PixelType>(new TiledBitmapProperty(size, new TileSize(32, 32)), Revision.FirstModified);
        using var brush = new Brush<DrawContext.TargetData, PixelType, ShapePoint2dPenRendererParam, ShapePoint2dRendererStrokeParam, ShapePoint2dRendererPoint>(
            new ShapePoint2dEventConverter(SizeSpace.UV), new ShapePoint2dPenRenderer(new BitmapSize(1, 1), new[] { 1f }));
        var param = new ShapePoint2dPenRendererParam(Color.red, 4f, 1f, 0.25f, false, false, false, false);

        // The three points lie on row 8 at x = 8, 14 and 20, with pressure x / 100.
        foreach (var x in new[] { 8, 14, 20 })
            brush.AddPointerEvent(target, new PointerEvent(new Vector2(x, 8), x / 100f));
        brush.Finish();
        brush.Render(target, bitmap, param, Revision.FirstModified.Next()).Complete();

        var tile = bitmap.GetTileReadOnly(new TileCoord(0, 0)).Data;
        // Tile data is stored row by row, so pixel (x, y) is at index y * 32 + x.
        PixelType At(int x, int y) => tile[y * 32 + x];
        Assert.Equal((byte)255, At(8, 8).r);
        Assert.Equal((byte)255, At(14, 8).a);
        Assert.Equal((byte)255, At(20, 8).r);
        // Row 20 lies 12 pixels below the stroke and stays transparent.
        Assert.Equal((byte)0, At(8, 20).a);
        // Tile (1, 1) was never touched, so it was never allocated.
        Assert.Null(bitmap.GetTileReadOnly(new TileCoord(1, 1)));
    }

    [Fact]
    public void BrushStrokeOnAnUpwardFacingSurfaceChangesOnlyThePixelsItCovers()
    {
        SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        var size = new BitmapSize(64, 64);
        // A quad lying flat, seen from straight above: its normal, which the 3D brush takes as its direction, points up, and the view
        // maps its x and z onto the 64-pixel viewport.
        var mesh = new UnresolvedMesh
        {
            Vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 0, 1), new Vector3(0, 0, 1) },
            Normals = Enumerable.Repeat(Vector3.up, 4).ToArray(),
            UV = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) },
            Submeshes = new[] { new Submesh { SubmeshKey = "quad", MeshTopology = MeshTopology.Triangles, Indices = new[] { 0, 1, 2, 0, 2, 3 } } },
        };
        using var target = new DrawContext.TargetData(new EditableImagePath("t", "i"), size, new ActiveLayerGroup(), mesh);
        // The viewport was 32 by 128 before, as many pixels as the 64 by 64 it is resized to.
        target.SetViewport(new BitmapSize(32, 128), Matrix4x4.identity);
        // This Matrix4x4 constructor takes columns, so a point (x, y, z) maps to (2x − 1, 2z − 1).
        // The corner (0, 0, 0) goes to (−1, −1) and the corner (1, 0, 1) goes to (1, 1), so the
        // quad fills the view.
        target.SetViewport(size, new Matrix4x4(new Vector4(2, 0, 0, 0), Vector4.zero, new Vector4(0, 2, 0, 0), new Vector4(-1, -1, 0, 1)));
        using var bitmap = new TiledBitmap<PixelType>(new TiledBitmapProperty(size, new TileSize(32, 32)), Revision.FirstModified);
        // The layer holds a half-transparent colour.
        var fill = new PixelType(82, 164, 41, 200);
        // The writable tile is allocated and then filled in full, so every pixel the stroke misses
        // keeps the fill colour.
        var data = bitmap.EnsureAndGetTileWritable(new TileCoord(0, 0), Revision.FirstModified).Data;
        for (var i = 0; i < data.Length; i++) data[i] = fill;
        using var brush = new Brush<DrawContext.TargetData, PixelType, ShapePoint3dPenRendererParam, ShapePoint3dRendererStrokeParam, ShapePoint3dRendererPoint>(
            new ShapePoint3dEventConverter(SizeSpace.UV), new ShapePoint3dPenRenderer(new BitmapSize(3, 3), new[] { 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f }));
        var param = new ShapePoint3dPenRendererParam(Color.red, 4f, 1f, 0.25f, false, false, false, false);

        // The stamp's shape is solid only in its middle; the stroke runs along the quad at z = 0.13 (the viewport's y runs down), texel row 8.
        foreach (var x in new[] { 8, 14, 20 })
            brush.AddPointerEvent(target, new PointerEvent(new Vector2(x, 56), x / 100f));
        brush.Finish();
        brush.Render(target, bitmap, param, Revision.FirstModified.Next()).Complete();

        // The stroke paints under it, and the rest of the tile keeps its colour.
        var tile = bitmap.GetTileReadOnly(new TileCoord(0, 0)).Data;
        PixelType At(int x, int y) => tile[y * 32 + x];
        // Under the stroke, the pixel becomes fully opaque red, replacing the half-transparent
        // fill.
        Assert.Equal(new PixelType(255, 0, 0, 255), At(14, 8));
        // Pixel (14, 20), 12 rows below the stroke, still holds the fill.
        Assert.Equal(fill, At(14, 20));
    }
}
