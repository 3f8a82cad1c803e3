/*
 * Builds the protobuf file descriptor that declares the Vrm0ExportLicenseType enum and exposes it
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

  /// <summary>Holder for reflection information generated from specifics/app_state/vrm0_export/vrm0_export_license_type.proto</summary>
  public static class Vrm0ExportLicenseTypeReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static Vrm0ExportLicenseTypeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cj5zcGVjaWZpY3MvYXBwX3N0YXRlL3ZybTBfZXhwb3J0L3ZybTBfZXhwb3J0",
            "X2xpY2Vuc2VfdHlwZS5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MqkwEK",
            "FVZybTBFeHBvcnRMaWNlbnNlVHlwZRIcChhSZWRpc3RyaWJ1dGlvblByb2hp",
            "Yml0ZWQQABIHCgNDYzAQARIICgRDY0J5EAISCgoGQ2NCeU5jEAMSCgoGQ2NC",
            "eVNhEAQSDAoIQ2NCeU5jU2EQBRIKCgZDY0J5TmQQBhIMCghDY0J5TmNOZBAH",
            "EgkKBU90aGVyEAhCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZpY3Ni",
            "BnByb3RvMw=="));
      // FromGeneratedCode parses the decoded bytes, so the text above must stay valid base64 of a
      // valid descriptor. Only the enum type is registered, so the message type list is null.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.Specifics.Vrm0ExportLicenseType), }, null));
    }
    #endregion

  }
}

#endregion Designer generated code
