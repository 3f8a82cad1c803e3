/*
 * Carries the per-vertex data of a mesh as protobuf data: a vertex count and thirteen byte blobs.
 * The blobs hold positions, normals, tangents, colors, eight UV channels and bone weights, and the
 * class reads and writes all of it in protobuf binary form. RawVertexAttributesReflection builds
 * the file descriptor once from embedded descriptor bytes and registers this class with its parser
 * and property names. Parser creates an empty instance and MergeFrom(CodedInputStream) fills it,
 * while CalculateSize and WriteTo serialize it. A field equal to its default is left out of the
 * output and never overwrites during a merge. The class treats every blob as opaque bytes and does
 * not relate its length to NumVertices.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code
using System;
using System.Diagnostics;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>
  /// Holder for reflection information generated from assets/mesh/raw_vertex_attributes.proto
  /// </summary>
  public static class RawVertexAttributesReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/mesh/raw_vertex_attributes.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static RawVertexAttributesReflection() {
      // The bytes decoded from this Base64 text are passed to FromGeneratedCode as the file's
      // serialized descriptor. Its field numbers must match the constants and tags in
      // RawVertexAttributes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cidhc3NldHMvbWVzaC9yYXdfdmVydGV4X2F0dHJpYnV0ZXMucHJvdG8SCnZy",
            "b2lkX2NvcmUi7QEKE1Jhd1ZlcnRleEF0dHJpYnV0ZXMSFAoMbnVtX3ZlcnRp",
            "Y2VzGAEgASgFEhAKCHZlcnRpY2VzGAIgASgMEg8KB25vcm1hbHMYAyABKAwS",
            "EAoIdGFuZ2VudHMYBCABKAwSDgoGY29sb3JzGAUgASgMEgoKAnV2GAYgASgM",
            "EgsKA3V2MhgHIAEoDBILCgN1djMYCCABKAwSCwoDdXY0GAkgASgMEgsKA3V2",
            "NRgKIAEoDBILCgN1djYYCyABKAwSCwoDdXY3GAwgASgMEgsKA3V2OBgNIAEo",
            "DBIUCgxib25lX3dlaWdodHMYDiABKAxCFaoCElZSb2lkQ29yZS5Qcm90b2J1",
            "ZmIGcHJvdG8z"));
      // This file imports no other descriptors, hence the empty dependency array. The fourteen
      // names must match the property names and stay in field-number order, because reflection
      // looks the properties up by these strings.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.RawVertexAttributes), global::CyveZo.Protobuf.RawVertexAttributes.Parser, new[]{ "NumVertices", "Vertices", "Normals", "Tangents", "Colors", "Uv", "Uv2", "Uv3", "Uv4", "Uv5", "Uv6", "Uv7", "Uv8", "BoneWeights" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  [DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed partial class RawVertexAttributes : pb::IMessage<RawVertexAttributes> {
    /// <summary>
    /// Null until an unknown field is read or merged in. Every method that touches it treats null
    /// as empty.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    private static readonly pb::MessageParser<RawVertexAttributes> _parser = new pb::MessageParser<RawVertexAttributes>(() => new RawVertexAttributes());
    /// <summary>
    /// A partial method. If it has no body, the call in the constructor is dropped. If a body is
    /// given, it runs on every construction, including the copy constructor (through this()) and
    /// the Parser factory.
    /// </summary>
    partial void OnConstruction();

    [DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RawVertexAttributes> Parser { get { return _parser; } }

    [DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 is the only message type registered by RawVertexAttributesReflection.
      get { return global::CyveZo.Protobuf.RawVertexAttributesReflection.Descriptor.MessageTypes[0]; }
    }

    [DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCodeAttribute]
    public RawVertexAttributes() {
      OnConstruction();
    }

    [DebuggerNonUserCodeAttribute]
    public RawVertexAttributes(RawVertexAttributes other) : this() {
      // Runs after this(), so OnConstruction has already run. The blob references are shared, and
      // because ByteString is immutable, neither the copy nor the source can change the other
      // through them.
      numVertices_ = other.numVertices_;
      vertices_ = other.vertices_;
      normals_ = other.normals_;
      tangents_ = other.tangents_;
      colors_ = other.colors_;
      uv_ = other.uv_;
      uv2_ = other.uv2_;
      uv3_ = other.uv3_;
      uv4_ = other.uv4_;
      uv5_ = other.uv5_;
      uv6_ = other.uv6_;
      uv7_ = other.uv7_;
      uv8_ = other.uv8_;
      boneWeights_ = other.boneWeights_;
      // Only the unknown field set is cloned into a new object.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public RawVertexAttributes Clone() {
      return new RawVertexAttributes(this);
    }

    /// <summary>Field number for the "num_vertices" field.</summary>
    public const int NumVerticesFieldNumber = 1;
    /// <summary>
    /// A plain int where 0 means unset. A negative value is accepted and is written as a ten-byte
    /// varint.
    /// </summary>
    private int numVertices_;
    [DebuggerNonUserCodeAttribute]
    public int NumVertices {
      get { return numVertices_; }
      set {
        numVertices_ = value;
      }
    }

    /// <summary>Field number for the "vertices" field.</summary>
    public const int VerticesFieldNumber = 2;
    /// <summary>
    /// Like every blob below, this defaults to ByteString.Empty and rejects null in its setter, so
    /// callers can read .Length without a null check.
    /// </summary>
    private pb::ByteString vertices_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Vertices {
      get { return vertices_; }
      set {
        vertices_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "normals" field.</summary>
    public const int NormalsFieldNumber = 3;
    private pb::ByteString normals_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Normals {
      get { return normals_; }
      set {
        normals_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "tangents" field.</summary>
    public const int TangentsFieldNumber = 4;
    private pb::ByteString tangents_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Tangents {
      get { return tangents_; }
      set {
        tangents_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "colors" field.</summary>
    public const int ColorsFieldNumber = 5;
    private pb::ByteString colors_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Colors {
      get { return colors_; }
      set {
        colors_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv" field.</summary>
    public const int UvFieldNumber = 6;
    /// <summary>
    /// The eight UV channels are independent fields 6 through 13. An empty channel is simply absent
    /// on the wire and reads back as ByteString.Empty.
    /// </summary>
    private pb::ByteString uv_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv {
      get { return uv_; }
      set {
        uv_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv2" field.</summary>
    public const int Uv2FieldNumber = 7;
    private pb::ByteString uv2_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv2 {
      get { return uv2_; }
      set {
        uv2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv3" field.</summary>
    public const int Uv3FieldNumber = 8;
    private pb::ByteString uv3_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv3 {
      get { return uv3_; }
      set {
        uv3_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv4" field.</summary>
    public const int Uv4FieldNumber = 9;
    private pb::ByteString uv4_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv4 {
      get { return uv4_; }
      set {
        uv4_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv5" field.</summary>
    public const int Uv5FieldNumber = 10;
    private pb::ByteString uv5_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv5 {
      get { return uv5_; }
      set {
        uv5_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv6" field.</summary>
    public const int Uv6FieldNumber = 11;
    private pb::ByteString uv6_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv6 {
      get { return uv6_; }
      set {
        uv6_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv7" field.</summary>
    public const int Uv7FieldNumber = 12;
    private pb::ByteString uv7_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv7 {
      get { return uv7_; }
      set {
        uv7_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "uv8" field.</summary>
    public const int Uv8FieldNumber = 13;
    private pb::ByteString uv8_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString Uv8 {
      get { return uv8_; }
      set {
        uv8_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "bone_weights" field.</summary>
    public const int BoneWeightsFieldNumber = 14;
    /// <summary>
    /// Field 14 is the last field. Its tag 114 (14 &lt;&lt; 3 | 2) still fits in one byte, as the
    /// tag of any field numbered up to 15 does.
    /// </summary>
    private pb::ByteString boneWeights_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString BoneWeights {
      get { return boneWeights_; }
      set {
        boneWeights_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RawVertexAttributes);
    }

    [DebuggerNonUserCodeAttribute]
    public bool Equals(RawVertexAttributes other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order, stopping at the first difference. Blobs compare
      // by content, so two equal large meshes cost a full byte scan for each blob.
      if (NumVertices != other.NumVertices) return false;
      if (Vertices != other.Vertices) return false;
      if (Normals != other.Normals) return false;
      if (Tangents != other.Tangents) return false;
      if (Colors != other.Colors) return false;
      if (Uv != other.Uv) return false;
      if (Uv2 != other.Uv2) return false;
      if (Uv3 != other.Uv3) return false;
      if (Uv4 != other.Uv4) return false;
      if (Uv5 != other.Uv5) return false;
      if (Uv6 != other.Uv6) return false;
      if (Uv7 != other.Uv7) return false;
      if (Uv8 != other.Uv8) return false;
      if (BoneWeights != other.BoneWeights) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // XORs the hashes of the non-default fields into a seed of 1. Equal messages always hash the
      // same, because Equals checks these same fields and default values contribute nothing to the
      // hash.
      int hash = 1;
      if (NumVertices != 0) hash ^= NumVertices.GetHashCode();
      if (Vertices.Length != 0) hash ^= Vertices.GetHashCode();
      if (Normals.Length != 0) hash ^= Normals.GetHashCode();
      if (Tangents.Length != 0) hash ^= Tangents.GetHashCode();
      if (Colors.Length != 0) hash ^= Colors.GetHashCode();
      if (Uv.Length != 0) hash ^= Uv.GetHashCode();
      if (Uv2.Length != 0) hash ^= Uv2.GetHashCode();
      if (Uv3.Length != 0) hash ^= Uv3.GetHashCode();
      if (Uv4.Length != 0) hash ^= Uv4.GetHashCode();
      if (Uv5.Length != 0) hash ^= Uv5.GetHashCode();
      if (Uv6.Length != 0) hash ^= Uv6.GetHashCode();
      if (Uv7.Length != 0) hash ^= Uv7.GetHashCode();
      if (Uv8.Length != 0) hash ^= Uv8.GetHashCode();
      if (BoneWeights.Length != 0) hash ^= BoneWeights.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields are written in field-number order. Tag 8 is field 1 as a varint (1 << 3 | 0). Tags
      // 18 through 114 step by 8, one for each field from 2 to 14, all length-prefixed (type 2).
      if (NumVertices != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(NumVertices);
      }
      if (Vertices.Length != 0) {
        output.WriteRawTag(18);
        output.WriteBytes(Vertices);
      }
      if (Normals.Length != 0) {
        output.WriteRawTag(26);
        output.WriteBytes(Normals);
      }
      if (Tangents.Length != 0) {
        output.WriteRawTag(34);
        output.WriteBytes(Tangents);
      }
      if (Colors.Length != 0) {
        output.WriteRawTag(42);
        output.WriteBytes(Colors);
      }
      if (Uv.Length != 0) {
        output.WriteRawTag(50);
        output.WriteBytes(Uv);
      }
      if (Uv2.Length != 0) {
        output.WriteRawTag(58);
        output.WriteBytes(Uv2);
      }
      if (Uv3.Length != 0) {
        output.WriteRawTag(66);
        output.WriteBytes(Uv3);
      }
      if (Uv4.Length != 0) {
        output.WriteRawTag(74);
        output.WriteBytes(Uv4);
      }
      if (Uv5.Length != 0) {
        output.WriteRawTag(82);
        output.WriteBytes(Uv5);
      }
      if (Uv6.Length != 0) {
        output.WriteRawTag(90);
        output.WriteBytes(Uv6);
      }
      if (Uv7.Length != 0) {
        output.WriteRawTag(98);
        output.WriteBytes(Uv7);
      }
      if (Uv8.Length != 0) {
        output.WriteRawTag(106);
        output.WriteBytes(Uv8);
      }
      if (BoneWeights.Length != 0) {
        output.WriteRawTag(114);
        output.WriteBytes(BoneWeights);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (NumVertices != 0) {
        // ComputeInt32Size gives the varint length. For 300 vertices that is two bytes, so this
        // field adds 3; a negative count takes 10 bytes plus the tag.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumVertices);
      }
      if (Vertices.Length != 0) {
        // Each blob costs one tag byte, a varint length and its bytes. Example: a 3600-byte
        // Vertices blob adds 1 + 2 + 3600 = 3603.
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Vertices);
      }
      if (Normals.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Normals);
      }
      if (Tangents.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Tangents);
      }
      if (Colors.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Colors);
      }
      if (Uv.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv);
      }
      if (Uv2.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv2);
      }
      if (Uv3.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv3);
      }
      if (Uv4.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv4);
      }
      if (Uv5.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv5);
      }
      if (Uv6.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv6);
      }
      if (Uv7.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv7);
      }
      if (Uv8.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(Uv8);
      }
      if (BoneWeights.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeBytesSize(BoneWeights);
      }
      if (_unknownFields != null) {
        // This must mirror WriteTo, which appends these same unknown fields last.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(RawVertexAttributes other) {
      // A null source does nothing.
      if (other == null) {
        return;
      }
      // A field is overwritten only when the source's value is non-default. Merging a message with
      // an empty Normals keeps this instance's normals, so a merge cannot clear a field.
      if (other.NumVertices != 0) {
        NumVertices = other.NumVertices;
      }
      if (other.Vertices.Length != 0) {
        Vertices = other.Vertices;
      }
      if (other.Normals.Length != 0) {
        Normals = other.Normals;
      }
      if (other.Tangents.Length != 0) {
        Tangents = other.Tangents;
      }
      if (other.Colors.Length != 0) {
        Colors = other.Colors;
      }
      if (other.Uv.Length != 0) {
        Uv = other.Uv;
      }
      if (other.Uv2.Length != 0) {
        Uv2 = other.Uv2;
      }
      if (other.Uv3.Length != 0) {
        Uv3 = other.Uv3;
      }
      if (other.Uv4.Length != 0) {
        Uv4 = other.Uv4;
      }
      if (other.Uv5.Length != 0) {
        Uv5 = other.Uv5;
      }
      if (other.Uv6.Length != 0) {
        Uv6 = other.Uv6;
      }
      if (other.Uv7.Length != 0) {
        Uv7 = other.Uv7;
      }
      if (other.Uv8.Length != 0) {
        Uv8 = other.Uv8;
      }
      if (other.BoneWeights.Length != 0) {
        BoneWeights = other.BoneWeights;
      }
      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Loops until ReadTag returns 0 at the end of the input or of an enclosing length limit. A
      // repeated field overwrites the earlier value, so the last one wins.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Unrecognized tags, including a known field number sent with a different wire type, are
          // stored rather than rejected. WriteTo later writes them back out.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            NumVertices = input.ReadInt32();
            break;
          }
          case 18: {
            Vertices = input.ReadBytes();
            break;
          }
          case 26: {
            Normals = input.ReadBytes();
            break;
          }
          case 34: {
            Tangents = input.ReadBytes();
            break;
          }
          case 42: {
            Colors = input.ReadBytes();
            break;
          }
          case 50: {
            Uv = input.ReadBytes();
            break;
          }
          case 58: {
            Uv2 = input.ReadBytes();
            break;
          }
          case 66: {
            Uv3 = input.ReadBytes();
            break;
          }
          case 74: {
            Uv4 = input.ReadBytes();
            break;
          }
          case 82: {
            Uv5 = input.ReadBytes();
            break;
          }
          case 90: {
            Uv6 = input.ReadBytes();
            break;
          }
          case 98: {
            Uv7 = input.ReadBytes();
            break;
          }
          case 106: {
            Uv8 = input.ReadBytes();
            break;
          }
          // Tag 114 is field 14. A field numbered 16 or higher would need a two-byte tag, so the
          // fixed "1 +" in CalculateSize would no longer hold for it.
          case 114: {
            BoneWeights = input.ReadBytes();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
