/*
 * Builds, once per process, the runtime descriptor that lets Google.Protobuf reflection describe
 * the TextureColorSpace enum. The static constructor decodes an embedded Base64 descriptor and
 * links it. The result goes into a private field that the Descriptor property only returns.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/texture/texture_color_space.proto</summary>
  public static partial class TextureColorSpaceReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/texture/texture_color_space.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The runtime runs the static constructor before this getter is first reached, so callers
      // never see the field unset.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TextureColorSpaceReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cihhc3NldHMvdGV4dHVyZS90ZXh0dXJlX2NvbG9yX3NwYWNlLnByb3RvEgp2",
            "cm9pZF9jb3JlKikKEVRleHR1cmVDb2xvclNwYWNlEggKBFNSR0IQABIKCgZM",
            "aW5lYXIQAUISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90bzM="));
      // The empty dependency array means this file imports no other descriptor. The info object
      // lists TextureColorSpace as its only enum and passes null for messages and extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.TextureColorSpace), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
