/*
 * Builds and holds the protocol buffer file descriptor for the BaseModelDefinition message. That
 * descriptor depends on the header file's descriptor, so building it forces the header descriptor
 * to be built first. The message has four fields, an asset header and three identifiers, listed in
 * field order for reflection.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/base_model_definition/base_model_definition.proto</summary>
  public static partial class BaseModelDefinitionReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/base_model_definition/base_model_definition.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set once in the static constructor, which runs before the first access to Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static BaseModelDefinitionReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cjhhc3NldHMvYmFzZV9tb2RlbF9kZWZpbml0aW9uL2Jhc2VfbW9kZWxfZGVm",
            "aW5pdGlvbi5wcm90bxIKdnJvaWRfY29yZRoTYXNzZXRzL2hlYWRlci5wcm90",
            "byKQAQoTQmFzZU1vZGVsRGVmaW5pdGlvbhItCgxhc3NldF9oZWFkZXIYASAB",
            "KAsyFy52cm9pZF9jb3JlLkFzc2V0SGVhZGVyEhMKC3NrZWxldG9uX2lkGAIg",
            "ASgJEiIKGmJvbmVfdHJhbnNmb3JtX3Bvc2Vfc2V0X2lkGAMgASgJEhEKCWF2",
            "YXRhcl9pZBgEIAEoCUISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90bzM="));
      // The imported header descriptor must be passed in the dependency array, and passing null
      // for one-ofs means each of the four properties is an independent field.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.BaseModelDefinition), global::CyveZo.Protobuf.BaseModelDefinition.Parser, new[]{ "AssetHeader", "SkeletonId", "BoneTransformPoseSetId", "AvatarId" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
