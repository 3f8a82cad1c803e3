/*
 * Builds the file descriptor for the single message type RemovableOverride from embedded
 * serialized bytes, once, in the static constructor on first use. It registers that type's parser
 * with three properties, OverrideValueId, Removed and DontCare, grouped into the OverrideStatus
 * oneof, so reflection can resolve them by name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/removable_override.proto</summary>
  public static partial class RemovableOverrideReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/removable_override.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static RemovableOverrideReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJzcGVjaWZpY3MvcmVtb3ZhYmxlX292ZXJyaWRlLnByb3RvEhR2cm9pZF9j",
            "b3JlLnNwZWNpZmljcxobZ29vZ2xlL3Byb3RvYnVmL2VtcHR5LnByb3RvIpsB",
            "ChFSZW1vdmFibGVPdmVycmlkZRIbChFvdmVycmlkZV92YWx1ZV9pZBgBIAEo",
            "CUgAEikKB3JlbW92ZWQYAiABKAsyFi5nb29nbGUucHJvdG9idWYuRW1wdHlI",
            "ABIrCglkb250X2NhcmUYAyABKAsyFi5nb29nbGUucHJvdG9idWYuRW1wdHlI",
            "AEIRCg9vdmVycmlkZV9zdGF0dXNCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5T",
            "cGVjaWZpY3NiBnByb3RvMw=="));
      // Empty is listed as a dependency because the descriptor refers to it; the single
      // GeneratedClrTypeInfo entry becomes MessageTypes[0].
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.RemovableOverride), global::CyveZo.Protobuf.Specifics.RemovableOverride.Parser, new[]{ "OverrideValueId", "Removed", "DontCare" }, new[]{ "OverrideStatus" }, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
