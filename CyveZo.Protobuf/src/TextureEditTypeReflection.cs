/*
 * Holds the runtime descriptor for the TextureEditType enum, so Google.Protobuf can map that
 * enum's values to and from names. A static constructor decodes the embedded Base64 bytes into a
 * FileDescriptor exactly once. Descriptor then serves that cached instance.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/texture/texture_edit_type.proto</summary>
  public static partial class TextureEditTypeReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/texture/texture_edit_type.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor below and read only through Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TextureEditTypeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZhc3NldHMvdGV4dHVyZS90ZXh0dXJlX2VkaXRfdHlwZS5wcm90bxIKdnJv",
            "aWRfY29yZSo7Cg9UZXh0dXJlRWRpdFR5cGUSCAoETm9uZRAAEg4KCkNvbG9y",
            "UGFpbnQQARIOCgpNYXRjYXBXYXJwEAJCEqoCD0N5dmVaby5Qcm90b2J1ZmIG",
            "cHJvdG8z"));
      // No dependency descriptors are passed, and TextureEditType is the single enum registered;
      // the two nulls declare no messages or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.TextureEditType), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
