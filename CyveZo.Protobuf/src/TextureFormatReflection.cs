/*
 * Produces the reflection descriptor for the TextureFormat enum. The static constructor decodes
 * the embedded Base64 data into bytes and builds the FileDescriptor from them. It stores the
 * result for the Descriptor property, which does no work of its own.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/texture/texture_format.proto</summary>
  public static partial class TextureFormatReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/texture/texture_format.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Filled once by the static constructor; the runtime guarantees that runs before Descriptor is
    /// read.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TextureFormatReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNhc3NldHMvdGV4dHVyZS90ZXh0dXJlX2Zvcm1hdC5wcm90bxIKdnJvaWRf",
            "Y29yZSokCg1UZXh0dXJlRm9ybWF0EggKBFJHQjgQABIJCgVSR0JBOBABQhKq",
            "Ag9DeXZlWm8uUHJvdG9idWZiBnByb3RvMw=="));
      // The empty array says the file depends on no other descriptor; TextureFormat is the sole
      // enum listed, with null messages and extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.TextureFormat), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
