/*
 * Holds the file descriptor that registers the Mesh message with the Google.Protobuf reflection
 * system. The static constructor decodes the embedded descriptor bytes once, on first access to
 * the class. It then links them to nine dependency descriptors, and reading each of their
 * Descriptor properties runs that class's own initialization first. Code that needs Mesh's
 * reflection metadata reaches it through Descriptor here.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/mesh/mesh.proto</summary>
  public static partial class MeshReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/mesh/mesh.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// This is assigned only in the static constructor below, so it is set before any code can read
    /// Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static MeshReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZhc3NldHMvbWVzaC9tZXNoLnByb3RvEgp2cm9pZF9jb3JlGhNhc3NldHMv",
            "aGVhZGVyLnByb3RvGiNhc3NldHMvbWVzaC92ZXJ0ZXhfYXR0cmlidXRlcy5w",
            "cm90bxodYXNzZXRzL21lc2gvYmxlbmRfc2hhcGUucHJvdG8aGWFzc2V0cy9t",
            "ZXNoL3N1Ym1lc2gucHJvdG8aH2Fzc2V0cy9tZXNoL3NraW5uaW5nX2JvbmUu",
            "cHJvdG8aF3ByaW1pdGl2ZXMvYm91bmRzLnByb3RvGidhc3NldHMvbWVzaC9y",
            "YXdfdmVydGV4X2F0dHJpYnV0ZXMucHJvdG8aIWFzc2V0cy9tZXNoL3Jhd19i",
            "bGVuZF9zaGFwZS5wcm90bxodYXNzZXRzL21lc2gvcmF3X3N1Ym1lc2gucHJv",
            "dG8i0AMKBE1lc2gSLQoMYXNzZXRfaGVhZGVyGAEgASgLMhcudnJvaWRfY29y",
            "ZS5Bc3NldEhlYWRlchITCgtvYmplY3RfbmFtZRgCIAEoCRI3ChF2ZXJ0ZXhf",
            "YXR0cmlidXRlcxgDIAEoCzIcLnZyb2lkX2NvcmUuVmVydGV4QXR0cmlidXRl",
            "cxIsCgxibGVuZF9zaGFwZXMYBCADKAsyFi52cm9pZF9jb3JlLkJsZW5kU2hh",
            "cGUSJgoJc3VibWVzaGVzGAUgAygLMhMudnJvaWRfY29yZS5TdWJtZXNoEjAK",
            "DnNraW5uaW5nX2JvbmVzGAYgAygLMhgudnJvaWRfY29yZS5Ta2lubmluZ0Jv",
            "bmUSIgoGYm91bmRzGAcgASgLMhIudnJvaWRfY29yZS5Cb3VuZHMSPgoVcmF3",
            "X3ZlcnRleF9hdHRyaWJ1dGVzGAggASgLMh8udnJvaWRfY29yZS5SYXdWZXJ0",
            "ZXhBdHRyaWJ1dGVzEjIKD3Jhd19ibGVuZF9zaGFwZRgJIAMoCzIZLnZyb2lk",
            "X2NvcmUuUmF3QmxlbmRTaGFwZRIrCgtyYXdfc3VibWVzaBgKIAMoCzIWLnZy",
            "b2lkX2NvcmUuUmF3U3VibWVzaEISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90",
            "bzM="));
      // The dependency array supplies the descriptors that the embedded data refers to, and their
      // order follows the data. The ten property names are given in field order and must match
      // Mesh's public properties so that reflection can reach each field.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.VertexAttributesReflection.Descriptor, global::CyveZo.Protobuf.BlendShapeReflection.Descriptor, global::CyveZo.Protobuf.SubmeshReflection.Descriptor, global::CyveZo.Protobuf.SkinningBoneReflection.Descriptor, global::CyveZo.Protobuf.BoundsReflection.Descriptor, global::CyveZo.Protobuf.RawVertexAttributesReflection.Descriptor, global::CyveZo.Protobuf.RawBlendShapeReflection.Descriptor, global::CyveZo.Protobuf.RawSubmeshReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Mesh), global::CyveZo.Protobuf.Mesh.Parser, new[]{ "AssetHeader", "ObjectName", "VertexAttributes", "BlendShapes", "Submeshes", "SkinningBones", "Bounds", "RawVertexAttributes", "RawBlendShape", "RawSubmesh" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
