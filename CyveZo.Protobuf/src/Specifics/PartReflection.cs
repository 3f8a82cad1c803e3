/*
 * Builds, once, the file descriptor for the Part message from an embedded serialized schema plus
 * the descriptors of the six files it imports. It registers the Part class, its parser and the
 * names of its nine properties, so reflection can bind the schema's fields to them.
 */
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

using System;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;

namespace CyveZo.Protobuf.Specifics {
  /// <summary>Holder for reflection information generated from specifics/base/part/part.proto</summary>
  public static class PartReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only by the static constructor. Outside code never sees it null, because that
    /// constructor runs before Descriptor can be read.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    public static pbr::FileDescriptor Descriptor {
      // The first read triggers the static constructor, which in turn forces each listed
      // dependency's descriptor to be built before this one.
      get { return descriptor; }
    }

    /// <summary>
    /// Builds the file descriptor for the part schema from its embedded serialized form.
    /// </summary>
    static PartReflection() {
      // A malformed string makes FromBase64String throw inside the static constructor, leaving the
      // class unusable for the rest of the run. The type info registered below lists no oneof
      // names and two nested types with no CLR info. Its property names must match Part's property
      // names exactly for reflection to bind them.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ch5zcGVjaWZpY3MvYmFzZS9wYXJ0L3BhcnQucHJvdG8SFHZyb2lkX2NvcmUu",
            "c3BlY2lmaWNzGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aIXBy",
            "aW1pdGl2ZXMvbG9jYWxpemVkX3N0cmluZy5wcm90bxpAc3BlY2lmaWNzL3No",
            "YXJlZF9lbGVtZW50X2luZm8vb3B0aW9uYWxfc2hhcmVkX2VsZW1lbnRfaW5m",
            "by5wcm90bxpEc3BlY2lmaWNzL3RyYW5zZmVyX2VsZW1lbnRfaW5mby9vcHRp",
            "b25hbF90cmFuc2Zlcl9lbGVtZW50X2luZm8ucHJvdG8aJnNwZWNpZmljcy9u",
            "b25fcmVtb3ZhYmxlX292ZXJyaWRlLnByb3RvGipzcGVjaWZpY3MvYmFzZS9i",
            "bGVuZF9zaGFwZV9yZWZlcmVuY2UucHJvdG8i4gUKBFBhcnQSCgoCaWQYASAB",
            "KAkSTAoTc2hhcmVkX2VsZW1lbnRfaW5mbxgCIAEoCzIvLnZyb2lkX2NvcmUu",
            "c3BlY2lmaWNzLk9wdGlvbmFsU2hhcmVkRWxlbWVudEluZm8SUAoVdHJhbnNm",
            "ZXJfZWxlbWVudF9pbmZvGAMgASgLMjEudnJvaWRfY29yZS5zcGVjaWZpY3Mu",
            "T3B0aW9uYWxUcmFuc2ZlckVsZW1lbnRJbmZvEjoKDW5hbWVfb3ZlcnJpZGUY",
            "BCABKAsyIy52cm9pZF9jb3JlLk9wdGlvbmFsTG9jYWxpemVkU3RyaW5nEk0K",
            "Em1hdGVyaWFsX292ZXJyaWRlcxgFIAMoCzIxLnZyb2lkX2NvcmUuc3BlY2lm",
            "aWNzLlBhcnQuTWF0ZXJpYWxPdmVycmlkZXNFbnRyeRJMChJibGVuZF9zaGFw",
            "ZV92YWx1ZXMYBiADKAsyMC52cm9pZF9jb3JlLnNwZWNpZmljcy5QYXJ0LkJs",
            "ZW5kU2hhcGVWYWx1ZXNFbnRyeRIvCgltZXJnZV9rZXkYByABKAsyHC5nb29n",
            "bGUucHJvdG9idWYuU3RyaW5nVmFsdWUSOgoUb2JqZWN0X25hbWVfb3ZlcnJp",
            "ZGUYCCABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUSSQoWYmxl",
            "bmRfc2hhcGVfcmVmZXJlbmNlcxgJIAMoCzIpLnZyb2lkX2NvcmUuc3BlY2lm",
            "aWNzLkJsZW5kU2hhcGVSZWZlcmVuY2UaZAoWTWF0ZXJpYWxPdmVycmlkZXNF",
            "bnRyeRILCgNrZXkYASABKAkSOQoFdmFsdWUYAiABKAsyKi52cm9pZF9jb3Jl",
            "LnNwZWNpZmljcy5Ob25SZW1vdmFibGVPdmVycmlkZToCOAEaNwoVQmxlbmRT",
            "aGFwZVZhbHVlc0VudHJ5EgsKA2tleRgBIAEoCRINCgV2YWx1ZRgCIAEoAjoC",
            "OAFCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5TcGVjaWZpY3NiBnByb3RvMw=="));
      // The dependency list must hold each imported file's descriptor, or the referenced message
      // types cannot be resolved.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.NonRemovableOverrideReflection.Descriptor, global::CyveZo.Protobuf.Specifics.BlendShapeReferenceReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Part), global::CyveZo.Protobuf.Specifics.Part.Parser, new[]{ "Id", "SharedElementInfo", "TransferElementInfo", "NameOverride", "MaterialOverrides", "BlendShapeValues", "MergeKey", "ObjectNameOverride", "BlendShapeReferences" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, })
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
