using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.ScriptableObjects;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes.Path;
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
    // As the model updater does: build the graph, render it and build the avatar.
    private static UnityAvatarBuilder BuildAvatar(Context context, ShaderLibrary library)
    {
        var graph = new Graph();
        var build = new GraphBuilder(context.RestorationInfo, null, 100).Build(graph, context.ActiveModel, context.GetImageOverrides(), true, false);
        while (build.MoveNext()) { }
        graph.UpdateAllPluginsSync();
        var builder = new UnityAvatarBuilder(library, new GameObject("Model").transform);
        var avatar = new AvatarContext(builder) { State = ProjectRenderingUtil.Render(graph, null) };
        avatar.Build(true);
        return builder;
    }

    [Fact]
    public void NewCharacterFromShippedBaseModelBuildsAndFaceAndBodySlidersMoveItsBones()
    {
        var directory = Host.StreamingAssets();
        using var storage = GeneratorAssetStorageUtil.Open(directory, true);
        var restorationInfo = new RestorationInfo(storage, new AsyncResourceRequestOption(null));

        // What the studio's new-character path does (Engine/Model.cs SetupDefaultContext).
        var recipeId = storage.AssetCatalog.GetAssetByName("Recipes/N00_000.sharedrecipe").id;
        var defaultGroupIds = storage.AssetCatalog.TransferableGroupEntries
            .Where(entry => entry.resourceName.Contains("N00") && entry.resourceName.Contains("Default")).Select(entry => entry.id).ToArray();
        var context = Context.CreateWithSharedRecipeId(restorationInfo, new AssetUpdateInfo(storage.AssetCatalog), recipeId, "N00", new Model.NullStorageMigrator());
        context.ActiveModel.BaseCollection.Global.BlendShapeSynthesisParameters.Setup("N00");
        context.BeginEditing();
        new HairMaterialTemplateBody("N00/N00_000_Hair_00_HAIR.material", "HairMaterialTemplate.N00.000")
            .CreateHairMaterial(restorationInfo, context.ActiveModel.BaseCollection, Color.gray, Color.black, "Material");
        foreach (var id in defaultGroupIds)
        {
            Exception error = null;
            var done = false;
            context.LoadAndReplaceTransferableGroup(id, () => done = true, e => error = e, false);
            Assert.Null(error);
            Assert.True(done);
        }
        context.ClearHistory(false);
        Assert.Equal(20, defaultGroupIds.Length);

        var library = Host.LoadShaderLibrary();
        Host.RegisterPluginMaterials();
        var before = BuildAvatar(context, library).GetBoneTransform("J_Adj_C_Nose");
        Assert.NotNull(before);

        // The face slider, through the command the slider sends.
        var noseGroupId = context.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.Nose");
        context.SetBoneTransformParameter(noseGroupId, new[] { new KeyValuePair<IBoneTransformPath, float>(new BoneTransformPath("Level2Nose_NoseBig"), 1f) });
        var built = BuildAvatar(context, library);
        var after = built.GetBoneTransform("J_Adj_C_Nose");
        var headHeight = built.GetBoneTransform("J_Bip_C_Head").Value.Position.y;
        Assert.Equal(1f, before.Value.Scale.x, 3);
        Assert.Equal(1.1f, after.Value.Scale.x, 3);

        // The body slider scales the whole skeleton from its root.
        var bodyGroupId = context.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.WholeBody");
        context.SetBoneTransformParameter(bodyGroupId, new[] { new KeyValuePair<IBoneTransformPath, float>(new BoneTransformPath("Level2WholeBody_WholeBodyScaleMag"), 1f) });
        Assert.Equal(headHeight * 1.1f, BuildAvatar(context, library).GetBoneTransform("J_Bip_C_Head").Value.Position.y, 3);
    }
}
