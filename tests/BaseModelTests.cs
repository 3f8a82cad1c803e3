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
    // As the model updater does: build the graph, render it and build the avatar; the rendered state's skeleton and the graph beside it.
    private static (UnityAvatarBuilder, CyveZo.Common.Types.ResolvedSkeleton, Graph) BuildAvatar(Context context, ShaderLibrary library)
    {
        var graph = new Graph();
        var build = new GraphBuilder(context.RestorationInfo, null, 100).Build(graph, context.ActiveModel, context.GetImageOverrides(), true, false);
        while (build.MoveNext()) { }
        graph.UpdateAllPluginsSync();
        var builder = new UnityAvatarBuilder(library, new GameObject("Model").transform);
        var avatar = new AvatarContext(builder) { State = ProjectRenderingUtil.Render(graph, null) };
        avatar.Build(true);
        return (builder, avatar.State.GetSkeleton(), graph);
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
        var (built, skeleton, graph) = BuildAvatar(context, Host.LoadShaderLibrary());
        Assert.All(skeleton.AllBones, bone =>
        {
            Assert.True(skeleton.TryGetLocalToWorld(bone.Id, out var world));
            Assert.True((new CyveZo.Common.Types.TransformMatrix(world).Position - built.GetBoneTransformMatrix(bone.Id.Value).Value.Position).magnitude < 1e-4f, bone.Id.Value);
        });

        // The face's expressions as the program's mesh views hand a mesh to the engine (SkinningUtil.Transform; here turned, moved
        // and scaled), with a copy of a moving one whose deltas turn the normals and tangents over (the shipped deltas are zero): the
        // shipped ones keep zero normal and tangent deltas, and the copy's turn the transformed normals and tangents over.
        var face = graph.PartSetCollection.Get(graph.ActivePartSetId).PartInstanceIds.Select(graph.PartInstanceCollection.Get)
            .Select(part => graph.GetResolvedMeshBody(part.MeshId, part.TransferableId)).First(mesh => mesh.BlendShapes.Length > 0).ToUnresolved();
        var turning = face.BlendShapes.First(shape => shape.Frames[0].DeltaVertices.Any(d => d != Vector3.zero)).CloneDeep();
        turning.Frames[0].DeltaNormals = face.Normals.Select(n => -2 * n).ToArray();
        turning.Frames[0].DeltaTangents = face.Tangents.Select(t => -2 * (Vector3)t).ToArray();
        face.BlendShapes = face.BlendShapes.Append(turning).ToArray();
        var turned = CyveZo.Common.Algorithm.SkinningUtil.Transform(face, Matrix4x4.TRS(Vector3.up, Quaternion.Euler(0, 90, 0), Vector3.one * 2));
        Assert.All(turned.BlendShapes.SkipLast(1).SelectMany(shape => shape.Frames[0].DeltaNormals.Concat(shape.Frames[0].DeltaTangents)), d => Assert.Equal(Vector3.zero, d));
        var frame = turned.BlendShapes.Last().Frames[0];
        Assert.All(Enumerable.Range(0, face.Vertices.Length), i => Assert.True(
            (frame.DeltaNormals[i] + 2 * turned.Normals[i]).magnitude + (frame.DeltaTangents[i] + 2 * (Vector3)turned.Tangents[i]).magnitude < 1e-4f));
    }
}
