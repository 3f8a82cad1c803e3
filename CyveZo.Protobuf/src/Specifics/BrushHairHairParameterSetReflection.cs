/*
 * Builds, once, the reflection descriptor for the file that declares BrushHairHairParameterSet, a
 * message with the same nine property names as BrushHairGroupHairParameterSet. The static
 * constructor parses the embedded descriptor bytes and links them to two dependency descriptors:
 * the well-known wrapper types and the optional hair cross-section file.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Designer generated code

namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/hair_parameter_set/brush_hair_hair_parameter_set.proto</summary>
  public static class BrushHairHairParameterSetReflection {
    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/hair_parameter_set/brush_hair_hair_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only in the static constructor. The runtime finishes that constructor before
    /// Descriptor can return this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static BrushHairHairParameterSetReflection() {
      // The base64 text is decoded into the bytes of a serialized file descriptor and then parsed.
      byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ck5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX3BhcmFtZXRlcl9zZXQv",
          "YnJ1c2hfaGFpcl9oYWlyX3BhcmFtZXRlcl9zZXQucHJvdG8SFHZyb2lkX2Nv",
          "cmUuc3BlY2lmaWNzGh5nb29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8a",
          "R3NwZWNpZmljcy9hZGRpdGlvbi9oYWlyL2Nyb3NzX3NlY3Rpb24vb3B0aW9u",
          "YWxfaGFpcl9jcm9zc19zZWN0aW9uLnByb3RvIpcEChlCcnVzaEhhaXJIYWly",
          "UGFyYW1ldGVyU2V0EjYKEXBvc2l0aW9uX29mZnNldF94GAEgASgLMhsuZ29v",
          "Z2xlLnByb3RvYnVmLkZsb2F0VmFsdWUSNgoRcG9zaXRpb25fb2Zmc2V0X3kY",
          "AiABKAsyGy5nb29nbGUucHJvdG9idWYuRmxvYXRWYWx1ZRIwCgt3aWR0aF9z",
          "Y2FsZRgDIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5GbG9hdFZhbHVlEjQKD3Ro",
          "aWNrbmVzc19zY2FsZRgEIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5GbG9hdFZh",
          "bHVlEjQKD3R3aXN0X2FtcGxpdHVkZRgFIAEoCzIbLmdvb2dsZS5wcm90b2J1",
          "Zi5GbG9hdFZhbHVlEjUKEHR3aXN0X2Rpc3RvcnRpb24YBiABKAsyGy5nb29n",
          "bGUucHJvdG9idWYuRmxvYXRWYWx1ZRIzCg5kaXZpc2lvbl9jb3VudBgHIAEo",
          "CzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlEkUKDWNyb3NzX3NlY3Rp",
          "b24YCCABKAsyLi52cm9pZF9jb3JlLnNwZWNpZmljcy5PcHRpb25hbEhhaXJD",
          "cm9zc1NlY3Rpb24SOQoTaGFpcl93aWR0aF9jdXJ2ZV9pZBgJIAEoCzIcLmdv",
          "b2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZUIfqgIcVlJvaWRDb3JlLlByb3Rv",
          "YnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Both dependency descriptors are read first, which runs their own static initialisers, so
      // their types can be resolved when this file is built. Reading the message's Parser here
      // also initialises that class's static members.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalHairCrossSectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSet), global::CyveZo.Protobuf.Specifics.BrushHairHairParameterSet.Parser, new[]{ "PositionOffsetX", "PositionOffsetY", "WidthScale", "ThicknessScale", "TwistAmplitude", "TwistDistortion", "DivisionCount", "CrossSection", "HairWidthCurveId" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
