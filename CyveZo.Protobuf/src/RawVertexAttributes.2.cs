/*
 * Holds one mesh's vertex data as a protobuf message: a vertex count plus thirteen byte blobs,
 * each an opaque packed attribute stream that this class never interprets. Input arrives through
 * Parser or MergeFrom(CodedInputStream), which fill fields by wire tag and keep unrecognized tags
 * in _unknownFields. WriteTo and CalculateSize walk the same fields in the same order, and
 * CalculateSize reports the byte count that WriteTo produces. A field left at its default (zero or
 * empty) is skipped by writing, sizing, hashing and merging alike, so an unset field and an empty
 * one cannot be told apart.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

#region Messages
public sealed class RawVertexAttributes : pb::IMessage<RawVertexAttributes>
{
  /// <summary>
  /// Shared parser whose factory creates an empty instance for each parse; the parser then fills
  /// that instance through MergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<RawVertexAttributes> _parser = new pb::MessageParser<RawVertexAttributes>(() => new RawVertexAttributes());
  /// <summary>
  /// Null until a tag with no matching case is read or merged in. Clone, Equals, GetHashCode,
  /// WriteTo and CalculateSize all carry it, so extra data read from the wire survives a round
  /// trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RawVertexAttributes> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Resolves through the file descriptor owned by RawVertexAttributesReflection and takes its
    // first message type, so this message must stay at index 0 of that file.
    get { return global::CyveZo.Protobuf.RawVertexAttributesReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawVertexAttributes() {
  }


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawVertexAttributes(RawVertexAttributes other) : this() {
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
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawVertexAttributes Clone() {
    return new RawVertexAttributes(this);
  }

  /// <summary>Field number for the "num_vertices" field.</summary>
  public const int NumVerticesFieldNumber = 1;
  private int numVertices_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int NumVertices {
    get { return numVertices_; }
    set {
      numVertices_ = value;
    }
  }

  /// <summary>Field number for the "vertices" field.</summary>
  public const int VerticesFieldNumber = 2;
  /// <summary>
  /// Every ByteString field starts as ByteString.Empty, and every ByteString setter rejects null
  /// with ArgumentNullException through CheckNotNull. As a result, the Length checks in the methods
  /// below never meet null.
  /// </summary>
  private pb::ByteString vertices_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Vertices {
    get { return vertices_; }
    set {
      vertices_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "normals" field.</summary>
  public const int NormalsFieldNumber = 3;
  private pb::ByteString normals_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Normals {
    get { return normals_; }
    set {
      normals_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "tangents" field.</summary>
  public const int TangentsFieldNumber = 4;
  private pb::ByteString tangents_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Tangents {
    get { return tangents_; }
    set {
      tangents_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "colors" field.</summary>
  public const int ColorsFieldNumber = 5;
  private pb::ByteString colors_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Colors {
    get { return colors_; }
    set {
      colors_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv" field.</summary>
  public const int UvFieldNumber = 6;
  private pb::ByteString uv_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv {
    get { return uv_; }
    set {
      uv_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv2" field.</summary>
  public const int Uv2FieldNumber = 7;
  private pb::ByteString uv2_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv2 {
    get { return uv2_; }
    set {
      uv2_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv3" field.</summary>
  public const int Uv3FieldNumber = 8;
  private pb::ByteString uv3_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv3 {
    get { return uv3_; }
    set {
      uv3_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv4" field.</summary>
  public const int Uv4FieldNumber = 9;
  private pb::ByteString uv4_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv4 {
    get { return uv4_; }
    set {
      uv4_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv5" field.</summary>
  public const int Uv5FieldNumber = 10;
  private pb::ByteString uv5_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv5 {
    get { return uv5_; }
    set {
      uv5_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv6" field.</summary>
  public const int Uv6FieldNumber = 11;
  private pb::ByteString uv6_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv6 {
    get { return uv6_; }
    set {
      uv6_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv7" field.</summary>
  public const int Uv7FieldNumber = 12;
  private pb::ByteString uv7_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv7 {
    get { return uv7_; }
    set {
      uv7_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "uv8" field.</summary>
  public const int Uv8FieldNumber = 13;
  private pb::ByteString uv8_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString Uv8 {
    get { return uv8_; }
    set {
      uv8_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "bone_weights" field.</summary>
  public const int BoneWeightsFieldNumber = 14;
  private pb::ByteString boneWeights_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString BoneWeights {
    get { return boneWeights_; }
    set {
      boneWeights_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The cast yields null for any other type, and the typed overload returns false for null.
    return Equals(other as RawVertexAttributes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RawVertexAttributes other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares fields in declaration order and stops at the first mismatch. ByteString's !=
    // compares contents, not references, so two separately parsed copies of the same bytes are
    // equal.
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
    // Unknown fields take part, so two messages with identical known fields but different extra
    // data are unequal. Two null sets compare equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Starts from 1 and XORs in the hash of each non-default field. Because of the XOR, two fields
    // holding identical bytes cancel out: if Vertices and Normals carry the same 12 bytes, the
    // result equals that of a message with neither set.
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

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Renders the message as JSON text for diagnostics; bytes fields appear as base64 in that JSON
    // form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag byte is (field number << 3) | wire type. Field 1 as a varint gives 1<<3|0 = 8,
    // field 2 as length-delimited gives 2<<3|2 = 18, and field 14 gives 14<<3|2 = 114. Fields are
    // written in ascending field-number order.
    if (NumVertices != 0) {
      output.WriteRawTag(8);
      // A negative NumVertices is encoded as a sign-extended ten-byte varint, while 0 through 127
      // take one byte.
      output.WriteInt32(NumVertices);
    }
    if (Vertices.Length != 0) {
      output.WriteRawTag(18);
      // Writes a varint length prefix followed by the raw bytes, unchanged.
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
    // Unknown fields are appended after all known ones, so their original positions among known
    // fields are not kept.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Every field number here is below 16, so each tag fits in one byte; that byte is the constant
    // 1 added per field. For example, Vertices holding 300 bytes costs 1 tag byte, plus 2 bytes
    // for the length varint 300, plus 300 data bytes, for 303 in total.
    int size = 0;
    if (NumVertices != 0) {
      // ComputeInt32Size gives 1 for 1 to 127, 2 for 128 to 16383, and 10 for any negative value.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(NumVertices);
    }
    if (Vertices.Length != 0) {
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
      // Adds the exact bytes the unknown fields will emit in WriteTo.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RawVertexAttributes other) {
    // A null source is ignored and leaves this message unchanged.
    if (other == null) {
      return;
    }
    // Only non-default values overwrite. If this message has NumVertices 12, merging a source with
    // 0 leaves 12, while a source with 5 sets 5. The same holds for each ByteString, so merging
    // can never clear a field; assign the property directly to do that.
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
    // Combines both unknown-field sets, creating one when this side is null and the source has
    // entries.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop. Each recognized tag
    // overwrites its field, so a field repeated on the wire keeps its last value.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag with no case lands here, including a known field number sent with another wire
          // type; for example, field 1 as length-delimited is tag 10. Such tags are stored in
          // _unknownFields instead of raising an error.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          NumVertices = input.ReadInt32();
          break;
        }
        case 18: {
          // ReadBytes reads the length prefix and then that many bytes as a new ByteString.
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
