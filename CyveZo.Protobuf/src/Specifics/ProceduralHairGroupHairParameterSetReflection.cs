/*
 * Builds the protobuf file descriptor for the procedural hair group parameter message once, when
 * the class is first used, and exposes it through Descriptor. The static constructor decodes a
 * serialized descriptor from Base64, links it to the hair cross-section file it depends on, and
 * registers the message's CLR type, parser and property names.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/hair_parameter_set/procedural_hair_group_hair_parameter_set.proto</summary>
  public static class ProceduralHairGroupHairParameterSetReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/hair_parameter_set/procedural_hair_group_hair_parameter_set.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Set once the static constructor has run. If that constructor throws, every access fails
      // with a TypeInitializationException.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before the first use of any static member of this class.
    /// </summary>
    static ProceduralHairGroupHairParameterSetReflection() {
      // The concatenated Base64 pieces decode to the serialized descriptor bytes. A malformed
      // string would throw a FormatException here.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CllzcGVjaWZpY3MvYWRkaXRpb24vaGFpci9oYWlyX3BhcmFtZXRlcl9zZXQv",
            "cHJvY2VkdXJhbF9oYWlyX2dyb3VwX2hhaXJfcGFyYW1ldGVyX3NldC5wcm90",
            "bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaPnNwZWNpZmljcy9hZGRpdGlvbi9o",
            "YWlyL2Nyb3NzX3NlY3Rpb24vaGFpcl9jcm9zc19zZWN0aW9uLnByb3RvIoYC",
            "CiNQcm9jZWR1cmFsSGFpckdyb3VwSGFpclBhcmFtZXRlclNldBITCgt3aWR0",
            "aF9zY2FsZRgDIAEoAhIXCg90aGlja25lc3Nfc2NhbGUYBCABKAISFwoPdHdp",
            "c3RfYW1wbGl0dWRlGAUgASgCEhgKEHR3aXN0X2Rpc3RvcnRpb24YBiABKAIS",
            "FgoOZGl2aXNpb25fY291bnQYByABKAUSPQoNY3Jvc3Nfc2VjdGlvbhgIIAEo",
            "DjImLnZyb2lkX2NvcmUuc3BlY2lmaWNzLkhhaXJDcm9zc1NlY3Rpb24SGwoT",
            "aGFpcl93aWR0aF9jdXJ2ZV9pZBgJIAEoCUoECAEQAkoECAIQA0IfqgIcVlJv",
            "aWRDb3JlLlByb3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Reading HairCrossSectionReflection.Descriptor initializes the dependency first, so the
      // cross-section field can be linked. The seven property names are matched to the message's
      // fields in order, and the three trailing nulls mean the message has no oneofs, nested enums
      // or nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.HairCrossSectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSet), global::CyveZo.Protobuf.Specifics.ProceduralHairGroupHairParameterSet.Parser, new[]{ "WidthScale", "ThicknessScale", "TwistAmplitude", "TwistDistortion", "DivisionCount", "CrossSection", "HairWidthCurveId" }, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
