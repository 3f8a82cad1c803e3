using System;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Editing;
using CyveZo.ModelGraph;
using CyveZo.ModelGraph.Utils;
using CyveZo.ModelIR.Builder.Unity;
using CyveZo.ModelIR.Context;
using CyveZo.Restorable;
using UnityEngine;
using Xunit;
using Model = CyveZo.Common.SpecificTypes.Model;

[Collection("ModelGraph")]
public class BaseModelTests
{
    // As the model updater does: build the graph, render it and build the avatar; the rendered state's skeleton beside it.
    private static (UnityAvatarBuilder, CyveZo.Common.Types.ResolvedSkeleton) BuildAvatar(Context context, ShaderLibrary library)
    {
        var graph = new Graph();
        var build = new GraphBuilder(context.RestorationInfo, null, 100).Build(graph, context.ActiveModel, context.GetImageOverrides(), true, false);
        while (build.MoveNext()) { }
        graph.UpdateAllPluginsSync();
        var builder = new UnityAvatarBuilder(library, new GameObject("Model").transform);
        var avatar = new AvatarContext(builder) { State = ProjectRenderingUtil.Render(graph, null) };
        avatar.Build(true);
        return (builder, avatar.State.GetSkeleton());
    }

    [Fact]
    public void NewCharacterFromShippedBaseModelWearsItsDefaultGroupsAndBuilds()
    {
        var directory = Host.StreamingAssets();
        using var storage = GeneratorAssetStorageUtil.Open(directory, true);
        var restorationInfo = new RestorationInfo(storage, new AsyncResourceRequestOption(null));

        // What the studio's new-character path does (Engine/Model.cs SetupDefaultContext).
        var recipeId = storage.AssetCatalog.GetAssetByName("Recipes/N00_000.sharedrecipe").id;
        var defaultGroups = storage.AssetCatalog.TransferableGroupEntries
            .Where(entry => entry.resourceName.Contains("N00") && entry.resourceName.Contains("Default")).ToArray();
        var context = Context.CreateWithSharedRecipeId(restorationInfo, new AssetUpdateInfo(storage.AssetCatalog), recipeId, "N00", new Model.NullStorageMigrator());
        context.ActiveModel.BaseCollection.Global.BlendShapeSynthesisParameters.Setup("N00");
        context.BeginEditing();
        new HairMaterialTemplateBody("N00/N00_000_Hair_00_HAIR.material", "HairMaterialTemplate.N00.000")
            .CreateHairMaterial(restorationInfo, context.ActiveModel.BaseCollection, Color.gray, Color.black, "Material");
        foreach (var entry in defaultGroups)
        {
            Exception error = null;
            var done = false;
            context.LoadAndReplaceTransferableGroup(entry.id, () => done = true, e => error = e, false);
            Assert.Null(error);
            Assert.True(done);
        }
        context.ClearHistory(false);
        // The model wears each loaded group as the group of its type.
        Assert.All(defaultGroups, entry => Assert.Equal(entry.id, context.GetTransferableGroupIdOfType(entry.transferableGroupType)));

        // The built avatar holds every bone of the rendered skeleton where the skeleton puts it.
        Host.RegisterPluginMaterials();
        var (built, skeleton) = BuildAvatar(context, Host.LoadShaderLibrary());
        Assert.All(skeleton.AllBones, bone =>
        {
            Assert.True(skeleton.TryGetLocalToWorld(bone.Id, out var world));
            Assert.True((new CyveZo.Common.Types.TransformMatrix(world).Position - built.GetBoneTransformMatrix(bone.Id.Value).Value.Position).magnitude < 1e-4f, bone.Id.Value);
        });
    }
}
