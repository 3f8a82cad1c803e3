/*
 * Round-trips a mesh message through the protobuf wire format. The test fills nested messages
 * (header, bounds, vertex attributes) and repeated fields (dependencies, vertices, UVs, bone
 * weights, blend shapes with frames, submesh indices, skinning bones), serialises them with
 * ToByteArray and parses them back with the generated parser.
 */
using Google.Protobuf;
using CyveZo.Protobuf;
using Xunit;

public class ProtobufMessageTests
{
    [Fact]
    public void MeshWithNestedAndRepeatedFieldsRoundTrips()
    {
        var mesh = new Mesh
        {
            AssetHeader = new AssetHeader { SchemaVersion = 3, Id = "mesh-1", ResourceName = "Body" },
            ObjectName = "Body",
            VertexAttributes = new VertexAttributes(),
            Bounds = new Bounds { Center = new Vector3 { Y = 1f }, Size = new Vector3 { X = 2f, Y = 2f, Z = 0.5f } },
        };
        mesh.AssetHeader.Dependency.Add("texture-1");
        mesh.VertexAttributes.Vertices.Add(new Vector3 { X = 0.5f, Y = -1f, Z = 2f });
        mesh.VertexAttributes.Uv.Add(new Vector2 { X = 0.25f, Y = 0.75f });
        mesh.VertexAttributes.BoneWeights.Add(new BoneWeight { BoneIndex0 = 4, Weight0 = 1f });
        var blendShape = new BlendShape { CompatKey = "Smile", PhysicalKey = "Face.Smile" };
        blendShape.Frames.Add(new BlendShapeFrame { Weight = 100f, DeltaVertices = { new Vector3 { Z = 0.01f } } });
        mesh.BlendShapes.Add(blendShape);
        mesh.Submeshes.Add(new Submesh { SubmeshKey = "Skin", Indices = { 0, 1, 2 } });
        mesh.SkinningBones.Add(new SkinningBone { BoneName = "J_Bip_C_Hips", Bindpose = new Matrix4x4 { M00 = 1f, M11 = 1f, M22 = 1f, M33 = 1f } });

        var parsed = Mesh.Parser.ParseFrom(mesh.ToByteArray());

        // Generated messages compare field by field, nested and repeated ones included, so any
        // field lost in serialising fails here.
        Assert.Equal(mesh, parsed);
        Assert.Equal("Smile", parsed.BlendShapes[0].CompatKey);
        // Pins the full name in the message descriptor, which comes from the schema's package and
        // message name, so renaming either of them fails the test.
        Assert.Equal("vroid_core.Mesh", Mesh.Descriptor.FullName);
    }
}
