/*
 * Builds and caches the runtime descriptor for the TextureWrapMode enum. The static constructor
 * decodes the embedded Base64 text into bytes and turns them into a FileDescriptor with no
 * dependencies. Descriptor returns that single cached instance to any reflection or JSON code that
 * asks.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/texture/texture_wrap_mode.proto</summary>
  public static partial class TextureWrapModeReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/texture/texture_wrap_mode.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once in the static constructor, which runs before any static member of this class is
    /// used.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TextureWrapModeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZhc3NldHMvdGV4dHVyZS90ZXh0dXJlX3dyYXBfbW9kZS5wcm90bxIKdnJv",
            "aWRfY29yZSo0Cg9UZXh0dXJlV3JhcE1vZGUSCQoFQ2xhbXAQABIKCgZNaXJy",
            "b3IQARIKCgZSZXBlYXQQAkISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90bzM="));
      // TextureWrapMode is the single enum registered; null messages and extensions mean the file
      // declares no message types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.TextureWrapMode), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
