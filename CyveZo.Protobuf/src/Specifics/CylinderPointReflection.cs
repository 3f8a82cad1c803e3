/*
 * Holds the file descriptor for the CylinderPoint message. The static constructor decodes the
 * embedded descriptor and links it to the CylinderPoint class, its parser and its Position,
 * Quaternion and Hull properties. It reads the Vector3, Quaternion and AngleRadius descriptors
 * first, which builds them before this one.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/guide/cylinder_point.proto</summary>
  public static partial class CylinderPointReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/guide/cylinder_point.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static CylinderPointReflection() {
      // The descriptor is decoded from base64 once, when CylinderPointReflection is first used.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjJzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9ndWlkZS9jeWxpbmRlcl9wb2lu",
            "dC5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaGHByaW1pdGl2ZXMvdmVj",
            "dG9yMy5wcm90bxobcHJpbWl0aXZlcy9xdWF0ZXJuaW9uLnByb3RvGjBzcGVj",
            "aWZpY3MvYWRkaXRpb24vaGFpci9ndWlkZS9hbmdsZV9yYWRpdXMucHJvdG8i",
            "kwEKDUN5bGluZGVyUG9pbnQSJQoIcG9zaXRpb24YASABKAsyEy52cm9pZF9j",
            "b3JlLlZlY3RvcjMSKgoKcXVhdGVybmlvbhgCIAEoCzIWLnZyb2lkX2NvcmUu",
            "UXVhdGVybmlvbhIvCgRodWxsGAMgAygLMiEudnJvaWRfY29yZS5zcGVjaWZp",
            "Y3MuQW5nbGVSYWRpdXNCHKoCGUN5dmVaby5Qcm90b2J1Zi5TcGVjaWZpY3Ni",
            "BnByb3RvMw=="));
      // The three dependency descriptors are evaluated before FromGeneratedCode runs, so the types
      // CylinderPoint refers to are registered already. The property names must match the C#
      // property names of CylinderPoint, in field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector3Reflection.Descriptor, global::CyveZo.Protobuf.QuaternionReflection.Descriptor, global::CyveZo.Protobuf.Specifics.AngleRadiusReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.CylinderPoint), global::CyveZo.Protobuf.Specifics.CylinderPoint.Parser, new[]{ "Position", "Quaternion", "Hull" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
