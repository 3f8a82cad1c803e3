#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
#region Messages

public static class BoneTransformPoseReflection {

  #region Descriptor
  private static pbr::FileDescriptor descriptor;
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  static BoneTransformPoseReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Cjhhc3NldHMvYm9uZV90cmFuc2Zvcm1fcG9zZV9zZXQvYm9uZV90cmFuc2Zv",
          "cm1fcG9zZS5wcm90bxIKdnJvaWRfY29yZRoacHJpbWl0aXZlcy90cmFuc2Zv",
          "cm0ucHJvdG8irQEKEUJvbmVUcmFuc2Zvcm1Qb3NlEkoKD2JvbmVfdHJhbnNm",
          "b3JtcxgBIAMoCzIxLnZyb2lkX2NvcmUuQm9uZVRyYW5zZm9ybVBvc2UuQm9u",
          "ZVRyYW5zZm9ybXNFbnRyeRpMChNCb25lVHJhbnNmb3Jtc0VudHJ5EgsKA2tl",
          "eRgBIAEoCRIkCgV2YWx1ZRgCIAEoCzIVLnZyb2lkX2NvcmUuVHJhbnNmb3Jt",
          "OgI4AUIVqgISVlJvaWRDb3JlLlByb3RvYnVmYgZwcm90bzM="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.TransformReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BoneTransformPose), global::CyveZo.Protobuf.BoneTransformPose.Parser, new[]{ "BoneTransforms" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
        }));
  }
  #endregion
}
#endregion

}

#endregion Designer generated code
