/*
 * Builds the file descriptor for MaterialFloatParameter once, on first access, from embedded
 * Base64 descriptor bytes. It links that descriptor to the message's parser and to its Key and
 * DefaultValue properties.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/material/material_float_parameter.proto</summary>
  public static class MaterialFloatParameterReflection {
    #region Descriptor
    /// <summary>File descriptor for assets/material/material_float_parameter.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static MaterialFloatParameterReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5hc3NldHMvbWF0ZXJpYWwvbWF0ZXJpYWxfZmxvYXRfcGFyYW1ldGVyLnBy",
            "b3RvEgp2cm9pZF9jb3JlIjwKFk1hdGVyaWFsRmxvYXRQYXJhbWV0ZXISCwoD",
            "a2V5GAEgASgJEhUKDWRlZmF1bHRfdmFsdWUYAiABKAJCFaoCElZSb2lkQ29y",
            "ZS5Qcm90b2J1ZmIGcHJvdG8z"));
      // The empty array means this descriptor depends on no other file, unlike the color
      // parameter's, which needs Color's descriptor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.MaterialFloatParameter), global::CyveZo.Protobuf.MaterialFloatParameter.Parser, new[]{ "Key", "DefaultValue" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
