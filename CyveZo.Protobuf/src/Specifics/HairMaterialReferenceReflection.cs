/*
 * Builds and exposes the file descriptor for the HairMaterialReference message. The static
 * constructor runs on first access to Descriptor, decodes the Base64 descriptor bytes and builds
 * the descriptor once.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/hair_material_reference.proto</summary>
  public static class HairMaterialReferenceReflection {
    #region Descriptor
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static HairMaterialReferenceReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjVzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX21hdGVyaWFsX3JlZmVy",
            "ZW5jZS5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MieQoVSGFpck1hdGVy",
            "aWFsUmVmZXJlbmNlEiIKGHRyYW5zZmVyYWJsZV9tYXRlcmlhbF9pZBgBIAEo",
            "CUgAEiEKF3NoYXJlZF9oYWlyX21hdGVyaWFsX2lkGAIgASgJSABCGQoXaGFp",
            "cl9tYXRlcmlhbF9yZWZlcmVuY2VCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5T",
            "cGVjaWZpY3NiBnByb3RvMw=="));
      // The empty dependency array means this descriptor refers to no types from other files. The
      // names map fields 1 and 2 to TransferableMaterialId and SharedHairMaterialId and place both
      // in the oneof HairMaterialReference.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.HairMaterialReference), global::CyveZo.Protobuf.Specifics.HairMaterialReference.Parser, new[]{ "TransferableMaterialId", "SharedHairMaterialId" }, new[]{ "HairMaterialReference" }, null, null)
          }));
    }
    #endregion

  }
}
