/*
 * Builds the file descriptor that holds the protobuf type RenderModeOverride, with its dependency,
 * so reflection and parsing can locate that type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

/// <summary>
/// Static holder whose type initializer runs once, before the first read of Descriptor.
/// </summary>
public static class RenderModeOverrideReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static RenderModeOverrideReflection() {
    // Serialized descriptor bytes, split into several string parts and joined before base64
    // decoding.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
            "CjRzcGVjaWZpY3MvY29tbW9uL21hdGVyaWFsL3JlbmRlcl9tb2RlX292ZXJy",
            "aWRlLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxooYXNzZXRzL21hdGVy",
            "aWFsL2NvbW1vbl9yZW5kZXJfbW9kZS5wcm90byJaChJSZW5kZXJNb2RlT3Zl",
            "cnJpZGUSMwoLcmVuZGVyX21vZGUYASABKA4yHC52cm9pZF9jb3JlLkNvbW1v",
            "blJlbmRlck1vZGVIAEIPCg1vdmVycmlkZV9ib2R5Qh+qAhxWUm9pZENvcmUu",
            "UHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
    // Links the decoded descriptor to CommonRenderModeReflection's descriptor, which must be built
    // first, and maps RenderModeOverride to its parser, its RenderMode property and its
    // OverrideBody oneof.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.CommonRenderModeReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.RenderModeOverride), global::CyveZo.Protobuf.Specifics.RenderModeOverride.Parser, new[]{ "RenderMode" }, new[]{ "OverrideBody" }, null, null)
        }));
  }
  #endregion

}

}
#endregion
