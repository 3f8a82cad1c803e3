/*
 * Builds, once, the protobuf file descriptor describing the BrushHairGroup message, so the
 * library's reflection can look up its fields. The static constructor decodes an embedded
 * serialized descriptor and links it against the descriptors of the files it imports. It then
 * registers the BrushHairGroup class with its parser and property names. Descriptor only hands
 * back the stored result.
 */
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using System;
namespace CyveZo.Protobuf.Specifics {
  /// <summary>Holder for reflection information generated from specifics/addition/hair/brush/brush_hair_group.proto</summary>
  public static class BrushHairGroupReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/brush/brush_hair_group.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor. The runtime runs that constructor before Descriptor
    /// is first read, so outside code never sees it null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static BrushHairGroupReflection() {
      // The Base64 text decodes to the serialized descriptor bytes. The chunks must be
      // concatenated in order and left unedited, since any change breaks parsing when the type
      // initializes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjRzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVzaC9icnVzaF9oYWlyX2dy",
            "b3VwLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxohcHJpbWl0aXZlcy9s",
            "b2NhbGl6ZWRfc3RyaW5nLnByb3RvGilzcGVjaWZpY3MvYWRkaXRpb24vaGFp",
            "ci9ndWlkZS9ndWlkZS5wcm90bxpCc3BlY2lmaWNzL2FkZGl0aW9uL2hhaXIv",
            "YnJ1c2gvYnJ1c2hfaGFpcl9ncm91cF9wYXJhbWV0ZXJfc2V0LnByb3RvGjdz",
            "cGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVzaC9icnVzaF9oYWlyX2dyb3Vw",
            "bGV0LnByb3RvGkRzcGVjaWZpY3MvdHJhbnNmZXJfZWxlbWVudF9pbmZvL29w",
            "dGlvbmFsX3RyYW5zZmVyX2VsZW1lbnRfaW5mby5wcm90byK/AwoOQnJ1c2hI",
            "YWlyR3JvdXASCgoCaWQYASABKAkSUAoVdHJhbnNmZXJfZWxlbWVudF9pbmZv",
            "GAIgASgLMjEudnJvaWRfY29yZS5zcGVjaWZpY3MuT3B0aW9uYWxUcmFuc2Zl",
            "ckVsZW1lbnRJbmZvEhQKDHRyYW5zZm9ybV9pZBgDIAEoCRJHCg1wYXJhbWV0",
            "ZXJfc2V0GAQgASgLMjAudnJvaWRfY29yZS5zcGVjaWZpY3MuQnJ1c2hIYWly",
            "R3JvdXBQYXJhbWV0ZXJTZXQSOQoIY2hpbGRyZW4YBSADKAsyJy52cm9pZF9j",
            "b3JlLnNwZWNpZmljcy5CcnVzaEhhaXJHcm91cGxldBIqCgVndWlkZRgGIAEo",
            "CzIbLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkd1aWRlEhAKBG5hbWUYByABKAlC",
            "AhgBEhIKCmlzX3Zpc2libGUYCCABKAgSGQoRaXNfaW5fZ3VpZGVfc3BhY2UY",
            "CSABKAgSMwoObG9jYWxpemVkX25hbWUYCiABKAsyGy52cm9pZF9jb3JlLkxv",
            "Y2FsaXplZFN0cmluZxITCgtpc19lZGl0YWJsZRgLIAEoCEIfqgIcVlJvaWRD",
            "b3JlLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Reading each dependency's Descriptor runs that class's own static constructor first, so
      // imported files are built before this one. The outer null means the file declares no
      // top-level enums. In the inner entry the property names must follow the message's field
      // order, and the three nulls mean it has no oneofs, nested enums or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.GuideReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BrushHairGroupParameterSetReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BrushHairGroupletReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BrushHairGroup), global::CyveZo.Protobuf.Specifics.BrushHairGroup.Parser, new[]{ "Id", "TransferElementInfo", "TransformId", "ParameterSet", "Children", "Guide", "Name", "IsVisible", "IsInGuideSpace", "LocalizedName", "IsEditable" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
