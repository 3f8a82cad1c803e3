/*
 * Builds, once, the protobuf file descriptor for Matrix4x4 from embedded serialized bytes and
 * binds that message to its C# type and parser; it imports no other descriptor file.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/matrix4x4.proto</summary>
  public static class Matrix4X4Reflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/matrix4x4.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs before the first read of Descriptor, so the getter never sees the field unset.
    /// </summary>
    static Matrix4X4Reflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChpwcmltaXRpdmVzL21hdHJpeDR4NC5wcm90bxIKdnJvaWRfY29yZSLbAQoJ",
            "TWF0cml4NHg0EgsKA20wMBgBIAEoAhILCgNtMDEYAiABKAISCwoDbTAyGAMg",
            "ASgCEgsKA20wMxgEIAEoAhILCgNtMTAYBSABKAISCwoDbTExGAYgASgCEgsK",
            "A20xMhgHIAEoAhILCgNtMTMYCCABKAISCwoDbTIwGAkgASgCEgsKA20yMRgK",
            "IAEoAhILCgNtMjIYCyABKAISCwoDbTIzGAwgASgCEgsKA20zMBgNIAEoAhIL",
            "CgNtMzEYDiABKAISCwoDbTMyGA8gASgCEgsKA20zMxgQIAEoAkIVqgISVlJv",
            "aWRDb3JlLlByb3RvYnVmYgZwcm90bzM="));
      // The empty array means no imported files. The sixteen names M00 to M33 must follow the
      // order of the message's fields, and the trailing nulls mean no oneofs, nested enums or
      // nested types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Matrix4x4), global::CyveZo.Protobuf.Matrix4x4.Parser, new[]{ "M00", "M01", "M02", "M03", "M10", "M11", "M12", "M13", "M20", "M21", "M22", "M23", "M30", "M31", "M32", "M33" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
