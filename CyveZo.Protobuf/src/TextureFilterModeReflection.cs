/*
 * Creates the file descriptor that ties the TextureFilterMode enum to Google.Protobuf reflection.
 * The static constructor joins the Base64 pieces and decodes them to bytes. It then links them
 * with no imported files and caches the resulting descriptor, which Descriptor returns on every
 * call.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/texture/texture_filter_mode.proto</summary>
  public static partial class TextureFilterModeReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/texture/texture_filter_mode.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Never reassigned after the static constructor, so every caller shares one descriptor
    /// instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TextureFilterModeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cihhc3NldHMvdGV4dHVyZS90ZXh0dXJlX2ZpbHRlcl9tb2RlLnByb3RvEgp2",
            "cm9pZF9jb3JlKj0KEVRleHR1cmVGaWx0ZXJNb2RlEgsKB05lYXJlc3QQABIM",
            "CghCaWxpbmVhchABEg0KCVRyaWxpbmVhchACQhKqAg9DeXZlWm8uUHJvdG9i",
            "dWZiBnByb3RvMw=="));
      // Registering typeof(TextureFilterMode) here is what lets reflection and JSON formatting
      // find the enum's value names; no message types are declared.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.TextureFilterMode), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
