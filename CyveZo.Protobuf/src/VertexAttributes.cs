/*
 * Holds per-vertex mesh data as a protobuf message with thirteen repeated fields: vertices,
 * normals, tangents, colours, eight UV channels and bone weights, each a list of nested messages.
 * VertexAttributesReflection builds the file descriptor once, in its static constructor, from
 * serialized descriptor bytes plus the descriptors of the Vector2, Vector3, Vector4, Color and
 * BoneWeight types, and VertexAttributes.Descriptor reads message type 0 from it. The message has
 * only list fields, so copying, comparing, hashing, sizing, writing, merging and parsing each walk
 * the same thirteen lists in field-number order, plus the set of unknown fields. The lists are
 * never replaced, only filled or appended to in place.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

#region Descriptor
/// <summary>
/// Gives access to the descriptor that describes VertexAttributes for protobuf reflection and JSON
/// formatting.
/// </summary>
public static class VertexAttributesReflection {

  #region Descriptor
  /// <summary>
  /// The value is assigned in the static constructor, which runs before the first access to this
  /// class, so the getter never returns a descriptor that is still being built.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Reading the five dependency descriptors here runs their own static setup first, so they exist
  /// before FromGeneratedCode links this file against them.
  /// </summary>
  static VertexAttributesReflection() {
    // The pieces are joined and base64-decoded into one serialized descriptor. Its field names and
    // numbers must agree with the field constants and codec tags in VertexAttributes, or
    // reflection and the wire format disagree.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiNhc3NldHMvbWVzaC92ZXJ0ZXhfYXR0cmlidXRlcy5wcm90bxIKdnJvaWRf",
          "Y29yZRoYcHJpbWl0aXZlcy92ZWN0b3IyLnByb3RvGhhwcmltaXRpdmVzL3Zl",
          "Y3RvcjMucHJvdG8aGHByaW1pdGl2ZXMvdmVjdG9yNC5wcm90bxoWcHJpbWl0",
          "aXZlcy9jb2xvci5wcm90bxoccHJpbWl0aXZlcy9ib25lX3dlaWdodC5wcm90",
          "byLqAwoQVmVydGV4QXR0cmlidXRlcxIlCgh2ZXJ0aWNlcxgBIAMoCzITLnZy",
          "b2lkX2NvcmUuVmVjdG9yMxIkCgdub3JtYWxzGAIgAygLMhMudnJvaWRfY29y",
          "ZS5WZWN0b3IzEiUKCHRhbmdlbnRzGAMgAygLMhMudnJvaWRfY29yZS5WZWN0",
          "b3I0EiEKBmNvbG9ycxgEIAMoCzIRLnZyb2lkX2NvcmUuQ29sb3ISHwoCdXYY",
          "BSADKAsyEy52cm9pZF9jb3JlLlZlY3RvcjISIAoDdXYyGAYgAygLMhMudnJv",
          "aWRfY29yZS5WZWN0b3IyEiAKA3V2MxgHIAMoCzITLnZyb2lkX2NvcmUuVmVj",
          "dG9yMhIgCgN1djQYCCADKAsyEy52cm9pZF9jb3JlLlZlY3RvcjISIAoDdXY1",
          "GAkgAygLMhMudnJvaWRfY29yZS5WZWN0b3IyEiAKA3V2NhgKIAMoCzITLnZy",
          "b2lkX2NvcmUuVmVjdG9yMhIgCgN1djcYCyADKAsyEy52cm9pZF9jb3JlLlZl",
          "Y3RvcjISIAoDdXY4GAwgAygLMhMudnJvaWRfY29yZS5WZWN0b3IyEiwKDGJv",
          "bmVfd2VpZ2h0cxgNIAMoCzIWLnZyb2lkX2NvcmUuQm9uZVdlaWdodDoCGABC",
          "FaoCElZSb2lkQ29yZS5Qcm90b2J1ZmIGcHJvdG8z"));
    // The property-name array lists the thirteen properties in field-number order, and reflection
    // maps it onto the descriptor's fields, so renaming a property means changing its entry here
    // too. The nulls mean no top-level enums and, for VertexAttributes, no oneofs, nested enums or
    // nested types.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Vector2Reflection.Descriptor, global::CyveZo.Protobuf.Vector3Reflection.Descriptor, global::CyveZo.Protobuf.Vector4Reflection.Descriptor, global::CyveZo.Protobuf.ColorReflection.Descriptor, global::CyveZo.Protobuf.BoneWeightReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.VertexAttributes), global::CyveZo.Protobuf.VertexAttributes.Parser, new[]{ "Vertices", "Normals", "Tangents", "Colors", "Uv", "Uv2", "Uv3", "Uv4", "Uv5", "Uv6", "Uv7", "Uv8", "BoneWeights" }, null, null, null)
        }));
  }
  #endregion

}
#endregion

#region Messages
/// <summary>
/// Every field is a repeated message field, so an empty message writes zero bytes apart from any
/// unknown fields.
/// </summary>
public sealed class VertexAttributes : pb::IMessage<VertexAttributes> {
  private static readonly pb::MessageParser<VertexAttributes> _parser = new pb::MessageParser<VertexAttributes>(() => new VertexAttributes());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<VertexAttributes> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 refers to the only message type that the static constructor registers for this file.
    get { return global::CyveZo.Protobuf.VertexAttributesReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public VertexAttributes() {
  }

  /// <summary>
  /// Each of the thirteen lists and the set of unknown fields is cloned, so adding to or removing
  /// from a list in the copy leaves the original's lists unchanged.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public VertexAttributes(VertexAttributes other) : this() {
    vertices_ = other.vertices_.Clone();
    normals_ = other.normals_.Clone();
    tangents_ = other.tangents_.Clone();
    colors_ = other.colors_.Clone();
    uv_ = other.uv_.Clone();
    uv2_ = other.uv2_.Clone();
    uv3_ = other.uv3_.Clone();
    uv4_ = other.uv4_.Clone();
    uv5_ = other.uv5_.Clone();
    uv6_ = other.uv6_.Clone();
    uv7_ = other.uv7_.Clone();
    uv8_ = other.uv8_.Clone();
    boneWeights_ = other.boneWeights_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public VertexAttributes Clone() {
    return new VertexAttributes(this);
  }

  /// <summary>Field number for the "vertices" field.</summary>
  public const int VerticesFieldNumber = 1;
  /// <summary>
  /// The tag is computed as field number × 8 + 2 (length-delimited): 1 × 8 + 2 = 10. Repeated
  /// message fields aren't packed, so each Vector3 is written with its own tag and length prefix.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector3> _repeated_vertices_codec
      = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Vector3.Parser);
  /// <summary>
  /// The list is readonly and has no setter; callers add vertices through Vertices.
  /// </summary>
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> vertices_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector3>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> Vertices {
    get { return vertices_; }
  }

  /// <summary>Field number for the "normals" field.</summary>
  public const int NormalsFieldNumber = 2;
  /// <summary>
  /// The tag for field 2 is 2 × 8 + 2 = 18.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector3> _repeated_normals_codec
      = pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.Vector3.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> normals_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector3>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector3> Normals {
    get { return normals_; }
  }

  /// <summary>Field number for the "tangents" field.</summary>
  public const int TangentsFieldNumber = 3;
  /// <summary>
  /// Tangents use Vector4 elements, unlike the Vector3 normals; the tag for field 3 is 26.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector4> _repeated_tangents_codec
      = pb::FieldCodec.ForMessage(26, global::CyveZo.Protobuf.Vector4.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector4> tangents_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector4>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector4> Tangents {
    get { return tangents_; }
  }

  /// <summary>Field number for the "colors" field.</summary>
  public const int ColorsFieldNumber = 4;
  /// <summary>
  /// The tag for field 4 is 4 × 8 + 2 = 34.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Color> _repeated_colors_codec
      = pb::FieldCodec.ForMessage(34, global::CyveZo.Protobuf.Color.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Color> colors_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Color>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Color> Colors {
    get { return colors_; }
  }

  /// <summary>Field number for the "uv" field.</summary>
  public const int UvFieldNumber = 5;
  /// <summary>
  /// The first UV channel is field 5 and has tag 42. Its name carries no number, unlike Uv2 through
  /// Uv8.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv_codec
      = pb::FieldCodec.ForMessage(42, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv {
    get { return uv_; }
  }

  /// <summary>Field number for the "uv2" field.</summary>
  public const int Uv2FieldNumber = 6;
  /// <summary>
  /// Uv2 through Uv8 take fields 6 to 12, and each tag follows field × 8 + 2, from 50 up to 98.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv2_codec
      = pb::FieldCodec.ForMessage(50, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv2_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv2 {
    get { return uv2_; }
  }

  /// <summary>Field number for the "uv3" field.</summary>
  public const int Uv3FieldNumber = 7;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv3_codec
      = pb::FieldCodec.ForMessage(58, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv3_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv3 {
    get { return uv3_; }
  }

  /// <summary>Field number for the "uv4" field.</summary>
  public const int Uv4FieldNumber = 8;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv4_codec
      = pb::FieldCodec.ForMessage(66, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv4_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv4 {
    get { return uv4_; }
  }

  /// <summary>Field number for the "uv5" field.</summary>
  public const int Uv5FieldNumber = 9;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv5_codec
      = pb::FieldCodec.ForMessage(74, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv5_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv5 {
    get { return uv5_; }
  }

  /// <summary>Field number for the "uv6" field.</summary>
  public const int Uv6FieldNumber = 10;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv6_codec
      = pb::FieldCodec.ForMessage(82, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv6_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv6 {
    get { return uv6_; }
  }

  /// <summary>Field number for the "uv7" field.</summary>
  public const int Uv7FieldNumber = 11;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv7_codec
      = pb::FieldCodec.ForMessage(90, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv7_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv7 {
    get { return uv7_; }
  }

  /// <summary>Field number for the "uv8" field.</summary>
  public const int Uv8FieldNumber = 12;
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_uv8_codec
      = pb::FieldCodec.ForMessage(98, global::CyveZo.Protobuf.Vector2.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> uv8_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> Uv8 {
    get { return uv8_; }
  }

  /// <summary>Field number for the "boneWeights" field.</summary>
  public const int BoneWeightsFieldNumber = 13;
  /// <summary>
  /// The tag is 13 × 8 + 2 = 106. It still fits in one byte because the field number is below 16.
  /// </summary>
  private static readonly pb::FieldCodec<global::CyveZo.Protobuf.BoneWeight> _repeated_boneWeights_codec
      = pb::FieldCodec.ForMessage(106, global::CyveZo.Protobuf.BoneWeight.Parser);
  private readonly pbc::RepeatedField<global::CyveZo.Protobuf.BoneWeight> boneWeights_ = new pbc::RepeatedField<global::CyveZo.Protobuf.BoneWeight>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CyveZo.Protobuf.BoneWeight> BoneWeights {
    get { return boneWeights_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as VertexAttributes);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(VertexAttributes other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Each list must have the same count and pairwise-equal elements in order, and the nested
    // messages are compared by their own Equals. The first mismatch returns false.
    if(!vertices_.Equals(other.vertices_)) return false;
    if(!normals_.Equals(other.normals_)) return false;
    if(!tangents_.Equals(other.tangents_)) return false;
    if(!colors_.Equals(other.colors_)) return false;
    if(!uv_.Equals(other.uv_)) return false;
    if(!uv2_.Equals(other.uv2_)) return false;
    if(!uv3_.Equals(other.uv3_)) return false;
    if(!uv4_.Equals(other.uv4_)) return false;
    if(!uv5_.Equals(other.uv5_)) return false;
    if(!uv6_.Equals(other.uv6_)) return false;
    if(!uv7_.Equals(other.uv7_)) return false;
    if(!uv8_.Equals(other.uv8_)) return false;
    if(!boneWeights_.Equals(other.boneWeights_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // The hashes of all thirteen lists are XORed in, empty ones included. Equal messages give
    // equal hashes because Equals compares the same lists and the same unknown fields.
    int hash = 1;
    hash ^= vertices_.GetHashCode();
    hash ^= normals_.GetHashCode();
    hash ^= tangents_.GetHashCode();
    hash ^= colors_.GetHashCode();
    hash ^= uv_.GetHashCode();
    hash ^= uv2_.GetHashCode();
    hash ^= uv3_.GetHashCode();
    hash ^= uv4_.GetHashCode();
    hash ^= uv5_.GetHashCode();
    hash ^= uv6_.GetHashCode();
    hash ^= uv7_.GetHashCode();
    hash ^= uv8_.GetHashCode();
    hash ^= boneWeights_.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Lists are written in field-number order, and an empty list writes nothing. For each element,
    // the list writes the tag, the element's length, then the element's bytes.
    vertices_.WriteTo(output, _repeated_vertices_codec);
    normals_.WriteTo(output, _repeated_normals_codec);
    tangents_.WriteTo(output, _repeated_tangents_codec);
    colors_.WriteTo(output, _repeated_colors_codec);
    uv_.WriteTo(output, _repeated_uv_codec);
    uv2_.WriteTo(output, _repeated_uv2_codec);
    uv3_.WriteTo(output, _repeated_uv3_codec);
    uv4_.WriteTo(output, _repeated_uv4_codec);
    uv5_.WriteTo(output, _repeated_uv5_codec);
    uv6_.WriteTo(output, _repeated_uv6_codec);
    uv7_.WriteTo(output, _repeated_uv7_codec);
    uv8_.WriteTo(output, _repeated_uv8_codec);
    boneWeights_.WriteTo(output, _repeated_boneWeights_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    // Each element costs 1 tag byte, plus its length as a varint, plus its own size. A Vector3
    // element of 15 bytes therefore adds 1 + 1 + 15 = 17. The sum must match what WriteTo emits.
    size += vertices_.CalculateSize(_repeated_vertices_codec);
    size += normals_.CalculateSize(_repeated_normals_codec);
    size += tangents_.CalculateSize(_repeated_tangents_codec);
    size += colors_.CalculateSize(_repeated_colors_codec);
    size += uv_.CalculateSize(_repeated_uv_codec);
    size += uv2_.CalculateSize(_repeated_uv2_codec);
    size += uv3_.CalculateSize(_repeated_uv3_codec);
    size += uv4_.CalculateSize(_repeated_uv4_codec);
    size += uv5_.CalculateSize(_repeated_uv5_codec);
    size += uv6_.CalculateSize(_repeated_uv6_codec);
    size += uv7_.CalculateSize(_repeated_uv7_codec);
    size += uv8_.CalculateSize(_repeated_uv8_codec);
    size += boneWeights_.CalculateSize(_repeated_boneWeights_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(VertexAttributes other) {
    // A null source is ignored, leaving this message unchanged.
    if (other == null) {
      return;
    }
    // Every list is appended to, not replaced. Merging 2 vertices into a message holding 3 leaves
    // 5, and merging the same source twice duplicates its entries.
    vertices_.Add(other.vertices_);
    normals_.Add(other.normals_);
    tangents_.Add(other.tangents_);
    colors_.Add(other.colors_);
    uv_.Add(other.uv_);
    uv2_.Add(other.uv2_);
    uv3_.Add(other.uv3_);
    uv4_.Add(other.uv4_);
    uv5_.Add(other.uv5_);
    uv6_.Add(other.uv6_);
    uv7_.Add(other.uv7_);
    uv8_.Add(other.uv8_);
    boneWeights_.Add(other.boneWeights_);
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which stops the loop. Fields may arrive in any
    // order, and each tag is dispatched on its own.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Tags for fields this message doesn't define are stored and written back by WriteTo
          // after the known lists.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Each occurrence of tag 10 parses one Vector3 and appends it, so vertices split across
          // the stream end up in one list in arrival order.
          vertices_.AddEntriesFrom(input, _repeated_vertices_codec);
          break;
        }
        case 18: {
          normals_.AddEntriesFrom(input, _repeated_normals_codec);
          break;
        }
        case 26: {
          // The tangents case uses the Vector4 codec, matching tag 26. Passing a codec of the
          // wrong element type here would parse with the wrong message parser.
          tangents_.AddEntriesFrom(input, _repeated_tangents_codec);
          break;
        }
        case 34: {
          colors_.AddEntriesFrom(input, _repeated_colors_codec);
          break;
        }
        case 42: {
          uv_.AddEntriesFrom(input, _repeated_uv_codec);
          break;
        }
        case 50: {
          uv2_.AddEntriesFrom(input, _repeated_uv2_codec);
          break;
        }
        case 58: {
          uv3_.AddEntriesFrom(input, _repeated_uv3_codec);
          break;
        }
        case 66: {
          uv4_.AddEntriesFrom(input, _repeated_uv4_codec);
          break;
        }
        case 74: {
          uv5_.AddEntriesFrom(input, _repeated_uv5_codec);
          break;
        }
        case 82: {
          uv6_.AddEntriesFrom(input, _repeated_uv6_codec);
          break;
        }
        case 90: {
          uv7_.AddEntriesFrom(input, _repeated_uv7_codec);
          break;
        }
        case 98: {
          uv8_.AddEntriesFrom(input, _repeated_uv8_codec);
          break;
        }
        case 106: {
          // Bone weights are parsed through BoneWeight's parser and appended like the other lists.
          // Tag 106 is the highest tag this switch handles; higher tags fall to the default case.
          boneWeights_.AddEntriesFrom(input, _repeated_boneWeights_codec);
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
