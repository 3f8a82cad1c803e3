/*
 * Builds the protobuf file descriptor that declares the Vrm0ExportAllowedUser enum and exposes it
 * through Descriptor. The static constructor runs once, decodes the embedded base64 descriptor
 * bytes and registers the enum type with FromGeneratedCode; the file has no dependencies, so the
 * descriptor array is empty.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/app_state/vrm0_export/vrm0_export_allowed_user.proto</summary>
  public static class Vrm0ExportAllowedUserReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static Vrm0ExportAllowedUserReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cj5zcGVjaWZpY3MvYXBwX3N0YXRlL3ZybTBfZXhwb3J0L3ZybTBfZXhwb3J0",
            "X2FsbG93ZWRfdXNlci5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MqUwoV",
            "VnJtMEV4cG9ydEFsbG93ZWRVc2VyEg4KCk9ubHlBdXRob3IQABIcChhFeHBs",
            "aWNpdGx5TGljZW5zZWRQZXJzb24QARIMCghFdmVyeW9uZRACQh+qAhxWUm9p",
            "ZENvcmUuUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // Only an enum type is registered and no message types, so the second argument of
      // GeneratedClrTypeInfo is null.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.Specifics.Vrm0ExportAllowedUser), }, null));
    }
    #endregion

  }
}

#endregion Designer generated code
