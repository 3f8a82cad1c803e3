/*
 * Defines a three-value render mode enum and registers it with the protobuf runtime through a
 * descriptor that CommonRenderModeReflection decodes once in its static constructor.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

public static class CommonRenderModeReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The enum is registered as a top-level type and no message types are given, so the descriptor
  /// lists only this enum.
  /// </summary>
  static CommonRenderModeReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Cihhc3NldHMvbWF0ZXJpYWwvY29tbW9uX3JlbmRlcl9tb2RlLnByb3RvEgp2",
          "cm9pZF9jb3JlKjsKEENvbW1vblJlbmRlck1vZGUSCgoGT3BhcXVlEAASCgoG",
          "Q3V0b3V0EAESDwoLVHJhbnNwYXJlbnQQAkIVqgISVlJvaWRDb3JlLlByb3Rv",
          "YnVmYgZwcm90bzM="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] { typeof(global::CyveZo.Protobuf.CommonRenderMode), }, null));
  }
  #endregion

}
#region Enums
/// <summary>
/// 共通マテリアルタイプ
/// </summary>
public enum CommonRenderMode {
  /// <summary>
  /// Opaque is 0, the proto3 default, so a field of this type that was left unset reads as Opaque.
  /// </summary>
  [pbr::OriginalName("Opaque")] Opaque = 0,
  [pbr::OriginalName("Cutout")] Cutout = 1,
  [pbr::OriginalName("Transparent")] Transparent = 2,
}

#endregion

}

#endregion Designer generated code
