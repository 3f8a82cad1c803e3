/*
 * Builds, once, the reflection descriptor for the ProceduralHair message and its eight properties,
 * Id through IsEditable. The static constructor decodes embedded Base64 text into descriptor bytes
 * and links them against four dependency descriptors. Each dependency's static initialization runs
 * first, when its Descriptor is read. ProceduralHair and its Parser are registered as message type
 * index 0, with property names in field order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/procedural/procedural_hair.proto</summary>
  public static class ProceduralHairReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/procedural/procedural_hair.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor. Reading Descriptor runs that constructor first.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static ProceduralHairReflection() {
      // The pieces are joined before decoding, so the splits between them carry no meaning.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjhzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9wcm9jZWR1cmFsL3Byb2NlZHVy",
            "YWxfaGFpci5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaIXByaW1pdGl2",
            "ZXMvbG9jYWxpemVkX3N0cmluZy5wcm90bxpGc3BlY2lmaWNzL2FkZGl0aW9u",
            "L2hhaXIvcHJvY2VkdXJhbC9wcm9jZWR1cmFsX2hhaXJfcGFyYW1ldGVyX3Nl",
            "dC5wcm90bxo5c3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIvY29udHJvbF9wb2lu",
            "dC9jb250cm9sX3BvaW50LnByb3RvGkRzcGVjaWZpY3MvdHJhbnNmZXJfZWxl",
            "bWVudF9pbmZvL29wdGlvbmFsX3RyYW5zZmVyX2VsZW1lbnRfaW5mby5wcm90",
            "byLjAgoOUHJvY2VkdXJhbEhhaXISCgoCaWQYASABKAkSUAoVdHJhbnNmZXJf",
            "ZWxlbWVudF9pbmZvGAIgASgLMjEudnJvaWRfY29yZS5zcGVjaWZpY3MuT3B0",
            "aW9uYWxUcmFuc2ZlckVsZW1lbnRJbmZvEkcKDXBhcmFtZXRlcl9zZXQYAyAB",
            "KAsyMC52cm9pZF9jb3JlLnNwZWNpZmljcy5Qcm9jZWR1cmFsSGFpclBhcmFt",
            "ZXRlclNldBI6Cg5jb250cm9sX3BvaW50cxgEIAMoCzIiLnZyb2lkX2NvcmUu",
            "c3BlY2lmaWNzLkNvbnRyb2xQb2ludBIQCgRuYW1lGAUgASgJQgIYARISCgpp",
            "c192aXNpYmxlGAYgASgIEjMKDmxvY2FsaXplZF9uYW1lGAcgASgLMhsudnJv",
            "aWRfY29yZS5Mb2NhbGl6ZWRTdHJpbmcSEwoLaXNfZWRpdGFibGUYCCABKAhC",
            "H6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // The dependency array must match the imports declared inside the descriptor bytes, or
      // building the FileDescriptor fails. The eight names must follow field order so that
      // reflection maps each field to its property.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ProceduralHairParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ControlPointReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ProceduralHair), global::CyveZo.Protobuf.Specifics.ProceduralHair.Parser, new[]{ "Id", "TransferElementInfo", "ParameterSet", "ControlPoints", "Name", "IsVisible", "LocalizedName", "IsEditable" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
