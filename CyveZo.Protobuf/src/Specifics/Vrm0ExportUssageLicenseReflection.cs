/*
 * Builds the protobuf file descriptor that declares the Vrm0ExportUssageLicense enum and exposes
 * it through Descriptor. The static constructor runs once and decodes the embedded base64 bytes;
 * Vrm0ExportReflection reads this Descriptor as a dependency, so this file is always built before
 * that one.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/app_state/vrm0_export/vrm0_export_ussage_license.proto</summary>
  public static class Vrm0ExportUssageLicenseReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static Vrm0ExportUssageLicenseReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkBzcGVjaWZpY3MvYXBwX3N0YXRlL3ZybTBfZXhwb3J0L3ZybTBfZXhwb3J0",
            "X3Vzc2FnZV9saWNlbnNlLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcyoy",
            "ChdWcm0wRXhwb3J0VXNzYWdlTGljZW5zZRIMCghEaXNhbGxvdxAAEgkKBUFs",
            "bG93EAFCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3Rv",
            "Mw=="));
      // There are no dependencies, so the descriptor array is empty; only the enum type is
      // registered and the message type list is null.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.Specifics.Vrm0ExportUssageLicense), }, null));
    }
    #endregion

  }
}

#endregion Designer generated code
