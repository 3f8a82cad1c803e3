/*
 * Builds the protobuf file descriptor for the HairCrossSection enum once, on first use of the
 * static class, and exposes it through Descriptor. The Base64 text is decoded into serialized
 * descriptor bytes and handed to the runtime together with the CLR enum type, so reflection can
 * map between them.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/addition/hair/cross_section/hair_cross_section.proto</summary>
  public static partial class HairCrossSectionReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/addition/hair/cross_section/hair_cross_section.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once, before Descriptor is first read, so that property never returns an unset field.
    /// </summary>
    static HairCrossSectionReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cj5zcGVjaWZpY3MvYWRkaXRpb24vaGFpci9jcm9zc19zZWN0aW9uL2hhaXJf",
            "Y3Jvc3Nfc2VjdGlvbi5wcm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MqnwEK",
            "EEhhaXJDcm9zc1NlY3Rpb24SCwoHRGlhbW9uZBAAEgwKCFRyaWFuZ2xlEAES",
            "FAoQVW5maWxsZWRUcmlhbmdsZRACEggKBEZsYXQQAxINCglUcmlhbmdsZTIQ",
            "BBIVChFVbmZpbGxlZFRyaWFuZ2xlMhAFEioKJlVuZmlsbGVkVHJpYW5nbGVD",
            "b21wYXRpYmxlV2l0aFRyaWFuZ2xlEAZCHKoCGUN5dmVaby5Qcm90b2J1Zi5T",
            "cGVjaWZpY3NiBnByb3RvMw=="));
      // The empty array means this file imports no other descriptors; the type info lists
      // HairCrossSection as its only enum, and the nulls mean no messages or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.Specifics.HairCrossSection), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
