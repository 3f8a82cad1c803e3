/*
 * Builds the protobuf file descriptor for the Curve message once per process and exposes it
 * through Descriptor. The static constructor decodes the embedded Base64 descriptor and links it
 * to the Vector2 file descriptor it depends on. It then binds the Curve CLR type and its parser to
 * three property names. Reading Descriptor triggers that constructor, so the descriptor is ready
 * before the getter returns.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/curve.proto</summary>
  public static partial class CurveReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/curve.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static CurveReflection() {
      // The concatenated pieces form one Base64 string, and decoding it yields the serialized
      // descriptor bytes passed to FromGeneratedCode.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZwcmltaXRpdmVzL2N1cnZlLnByb3RvEgp2cm9pZF9jb3JlGhhwcmltaXRp",
            "dmVzL3ZlY3RvcjIucHJvdG8iZAoFQ3VydmUSLwoScmF3X2NvbnRyb2xfcG9p",
            "bnRzGAEgAygLMhMudnJvaWRfY29yZS5WZWN0b3IyEhQKDG1heF9kaXZpc2lv",
            "bhgCIAEoBRIUCgxtaW5fZGlzdGFuY2UYAyABKAJCEqoCD0N5dmVaby5Qcm90",
            "b2J1ZmIGcHJvdG8z"));
      // Reading Vector2Reflection.Descriptor here runs that class's static constructor first. The
      // property names must stay in the descriptor's field order, because reflection pairs them by
      // position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector2Reflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Curve), global::CyveZo.Protobuf.Curve.Parser, new[]{ "RawControlPoints", "MaxDivision", "MinDistance" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
