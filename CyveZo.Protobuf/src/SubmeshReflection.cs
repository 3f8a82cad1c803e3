/*
 * Builds the file descriptor for the submesh schema from embedded serialized descriptor bytes and
 * binds its one message type to the Submesh class, with properties SubmeshKey, MeshTopology and
 * Indices. MeshTopologyReflection.Descriptor is passed in as a dependency, so it is initialized
 * before this descriptor is linked.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

/// <summary>Holder for reflection information generated from assets/mesh/submesh.proto</summary>
public static class SubmeshReflection {

  #region Descriptor
  /// <summary>File descriptor for assets/mesh/submesh.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static SubmeshReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Chlhc3NldHMvbWVzaC9zdWJtZXNoLnByb3RvEgp2cm9pZF9jb3JlGh9hc3Nl",
          "dHMvbWVzaC9tZXNoX3RvcG9sb2d5LnByb3RvImQKB1N1Ym1lc2gSEwoLc3Vi",
          "bWVzaF9rZXkYASABKAkSLwoNbWVzaF90b3BvbG9neRgCIAEoDjIYLnZyb2lk",
          "X2NvcmUuTWVzaFRvcG9sb2d5Eg8KB2luZGljZXMYAyADKAU6AhgAQhWqAhJW",
          "Um9pZENvcmUuUHJvdG9idWZiBnByb3RvMw=="));
    // The property-name array is paired with the descriptor's fields by position, so its order
    // must match the field order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.MeshTopologyReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Submesh), global::CyveZo.Protobuf.Submesh.Parser, new[]{ "SubmeshKey", "MeshTopology", "Indices" }, null, null, null)
        }));
  }
  #endregion

}

}

#endregion Designer generated code
