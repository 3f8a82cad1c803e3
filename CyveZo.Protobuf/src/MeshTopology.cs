/*
 * Declares the MeshTopology enumeration, whose only value is Triangles, and builds its reflection
 * descriptor from embedded serialized schema bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

public static class MeshTopologyReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Builds the file descriptor once, on first access; it has no dependency files and registers
  /// MeshTopology as its only enum.
  /// </summary>
  static MeshTopologyReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch9hc3NldHMvbWVzaC9tZXNoX3RvcG9sb2d5LnByb3RvEgp2cm9pZF9jb3Jl",
          "Kh0KDE1lc2hUb3BvbG9neRINCglUcmlhbmdsZXMQAEIVqgISVlJvaWRDb3Jl",
          "LlByb3RvYnVmYgZwcm90bzM="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.MeshTopology), }, null));
  }
  #endregion

}
#region Enums
public enum MeshTopology {
  /// <summary>
  /// Zero is the proto3 default, so an unset topology reads back as Triangles.
  /// </summary>
  [pbr::OriginalName("Triangles")] Triangles = 0,
}

#endregion

}

#endregion Designer generated code
