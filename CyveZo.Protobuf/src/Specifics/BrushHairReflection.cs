/*
 * Builds the protobuf file descriptor for brush_hair.proto once per process and exposes it through
 * Descriptor. The static constructor decodes an embedded serialized descriptor and links it to the
 * four file descriptors it depends on. It also registers the BrushHair class with its parser and
 * eight property names, so reflection-based code can map descriptor fields to CLR properties.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/brush/brush_hair.proto</summary>
  public static class BrushHairReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/brush/brush_hair.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor, so it is set before any caller can read Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs before the first use of Descriptor. Each dependency's Descriptor is read here, which
    /// runs that dependency's static constructor first, so FromGeneratedCode receives fully built
    /// dependencies.
    /// </summary>
    static BrushHairReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVzaC9icnVzaF9oYWlyLnBy",
            "b3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxohcHJpbWl0aXZlcy9sb2NhbGl6",
            "ZWRfc3RyaW5nLnByb3RvGjxzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9icnVz",
            "aC9icnVzaF9oYWlyX3BhcmFtZXRlcl9zZXQucHJvdG8aOXNwZWNpZmljcy9h",
            "ZGRpdGlvbi9oYWlyL2NvbnRyb2xfcG9pbnQvY29udHJvbF9wb2ludC5wcm90",
            "bxpEc3BlY2lmaWNzL3RyYW5zZmVyX2VsZW1lbnRfaW5mby9vcHRpb25hbF90",
            "cmFuc2Zlcl9lbGVtZW50X2luZm8ucHJvdG8i2QIKCUJydXNoSGFpchIKCgJp",
            "ZBgBIAEoCRJQChV0cmFuc2Zlcl9lbGVtZW50X2luZm8YAiABKAsyMS52cm9p",
            "ZF9jb3JlLnNwZWNpZmljcy5PcHRpb25hbFRyYW5zZmVyRWxlbWVudEluZm8S",
            "QgoNcGFyYW1ldGVyX3NldBgDIAEoCzIrLnZyb2lkX2NvcmUuc3BlY2lmaWNz",
            "LkJydXNoSGFpclBhcmFtZXRlclNldBI6Cg5jb250cm9sX3BvaW50cxgEIAMo",
            "CzIiLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkNvbnRyb2xQb2ludBIQCgRuYW1l",
            "GAUgASgJQgIYARISCgppc192aXNpYmxlGAYgASgIEjMKDmxvY2FsaXplZF9u",
            "YW1lGAcgASgLMhsudnJvaWRfY29yZS5Mb2NhbGl6ZWRTdHJpbmcSEwoLaXNf",
            "ZWRpdGFibGUYCCABKAhCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZp",
            "Y3NiBnByb3RvMw=="));
      // The property-name array is positional: each name pairs with the field in the same position
      // of the embedded descriptor, so adding or reordering fields requires changing both
      // together.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { CyveZo.Protobuf.LocalizedStringReflection.Descriptor, CyveZo.Protobuf.Specifics.BrushHairParameterSetReflection.Descriptor, CyveZo.Protobuf.Specifics.ControlPointReflection.Descriptor, CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BrushHair), global::CyveZo.Protobuf.Specifics.BrushHair.Parser, new[]{ "Id", "TransferElementInfo", "ParameterSet", "ControlPoints", "Name", "IsVisible", "LocalizedName", "IsEditable" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
