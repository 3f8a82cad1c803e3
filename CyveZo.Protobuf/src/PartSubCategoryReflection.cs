/*
 * Holds the file descriptor for the PartSubCategory enum, which the static constructor builds once
 * from embedded descriptor bytes. The file has no dependencies and registers no message types,
 * only this one enum type.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/part_group/part_sub_category.proto</summary>
  public static partial class PartSubCategoryReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/part_group/part_sub_category.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static PartSubCategoryReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cilhc3NldHMvcGFydF9ncm91cC9wYXJ0X3N1Yl9jYXRlZ29yeS5wcm90bxIK",
            "dnJvaWRfY29yZSrrAQoPUGFydFN1YkNhdGVnb3J5EggKBEJvZHkQABIICgRG",
            "b290EAESCAoESGFuZBACEggKBEhlYWQQAxIICgRGYWNlEAQSEAoMQ2xvdGhp",
            "bmdUb3BzEAUSEwoPQ2xvdGhpbmdCb3R0b21zEAYSEQoNQWNjZXNzb3J5SGVh",
            "ZBAHEhEKDUFjY2Vzc29yeUZhY2UQCBIRCg1BY2Nlc3NvcnlOZWNrEAkSEQoN",
            "QWNjZXNzb3J5SGFuZBAKEhAKDEFjY2Vzc29yeUxlZxALEgkKBVNob2VzEAwS",
            "CAoESGFpchANEgwKCEJhc2VIYWlyEA5CEqoCD0N5dmVaby5Qcm90b2J1ZmIG",
            "cHJvdG8z"));
      // The empty array means this file depends on no other descriptor. In the type info, the
      // first argument lists enum types, and the two nulls mean no extensions and no message types
      // are registered here.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.PartSubCategory), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
