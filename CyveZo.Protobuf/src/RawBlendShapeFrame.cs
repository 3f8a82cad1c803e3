/*
 * Defines the RawBlendShapeFrame message, which holds a float weight and three byte blobs of
 * vertex, normal and tangent deltas, plus the reflection class that builds its schema descriptor.
 * The blobs are kept as opaque ByteString values, and nothing here interprets their layout.
 * Reading goes through MergeFrom on a CodedInputStream and writing through WriteTo, and
 * CalculateSize must match WriteTo's output exactly. Fields at their defaults, a zero weight or
 * empty bytes, are never written or hashed, and they never overwrite existing values during a
 * merge.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

public static class RawBlendShapeFrameReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Builds the descriptor once, with no dependency files, and registers RawBlendShapeFrame with
  /// the properties Weight, DeltaVertices, DeltaNormals and DeltaTangents for fields 1 to 4 in that
  /// order.
  /// </summary>
  static RawBlendShapeFrameReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Cidhc3NldHMvbWVzaC9yYXdfYmxlbmRfc2hhcGVfZnJhbWUucHJvdG8SCnZy",
          "b2lkX2NvcmUiawoSUmF3QmxlbmRTaGFwZUZyYW1lEg4KBndlaWdodBgBIAEo",
          "AhIWCg5kZWx0YV92ZXJ0aWNlcxgCIAEoDBIVCg1kZWx0YV9ub3JtYWxzGAMg",
          "ASgMEhYKDmRlbHRhX3RhbmdlbnRzGAQgASgMQhWqAhJWUm9pZENvcmUuUHJv",
          "dG9idWZiBnByb3RvMw=="));
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.RawBlendShapeFrame), global::CyveZo.Protobuf.RawBlendShapeFrame.Parser, new[]{ "Weight", "DeltaVertices", "DeltaNormals", "DeltaTangents" }, null, null, null)
        }));
  }
  #endregion

}
#region Messages
public sealed class RawBlendShapeFrame : pb::IMessage<RawBlendShapeFrame> {
  /// <summary>
  /// Shared parser that creates empty frames for the library to fill.
  /// </summary>
  private static readonly pb::MessageParser<RawBlendShapeFrame> _parser = new pb::MessageParser<RawBlendShapeFrame>(() => new RawBlendShapeFrame());
  /// <summary>
  /// Null until an unrecognized field is read; kept so such fields survive a round trip.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<RawBlendShapeFrame> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::CyveZo.Protobuf.RawBlendShapeFrameReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawBlendShapeFrame() {
  }

  /// <summary>
  /// Copies every field by assignment. This still gives an independent copy, because ByteString is
  /// immutable and source and copy can safely share the same bytes.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawBlendShapeFrame(RawBlendShapeFrame other) : this() {
    weight_ = other.weight_;
    deltaVertices_ = other.deltaVertices_;
    deltaNormals_ = other.deltaNormals_;
    deltaTangents_ = other.deltaTangents_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public RawBlendShapeFrame Clone() {
    return new RawBlendShapeFrame(this);
  }

  /// <summary>Field number for the "weight" field.</summary>
  public const int WeightFieldNumber = 1;
  /// <summary>
  /// Zero is the default and counts as unset in hashing, writing and merging.
  /// </summary>
  private float weight_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float Weight {
    get { return weight_; }
    set {
      weight_ = value;
    }
  }

  /// <summary>Field number for the "delta_vertices" field.</summary>
  public const int DeltaVerticesFieldNumber = 2;
  /// <summary>
  /// Starts as ByteString.Empty, so Length checks never meet null; the setter also rejects null.
  /// </summary>
  private pb::ByteString deltaVertices_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString DeltaVertices {
    get { return deltaVertices_; }
    set {
      deltaVertices_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "delta_normals" field.</summary>
  public const int DeltaNormalsFieldNumber = 3;
  private pb::ByteString deltaNormals_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString DeltaNormals {
    get { return deltaNormals_; }
    set {
      deltaNormals_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "delta_tangents" field.</summary>
  public const int DeltaTangentsFieldNumber = 4;
  private pb::ByteString deltaTangents_ = pb::ByteString.Empty;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pb::ByteString DeltaTangents {
    get { return deltaTangents_; }
    set {
      deltaTangents_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    return Equals(other as RawBlendShapeFrame);
  }

  /// <summary>
  /// Weight uses a bitwise comparison, so two NaNs with identical bits are equal while 0.0 and -0.0
  /// are not. The blobs compare by content.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(RawBlendShapeFrame other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
    if (DeltaVertices != other.DeltaVertices) return false;
    if (DeltaNormals != other.DeltaNormals) return false;
    if (DeltaTangents != other.DeltaTangents) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Each non-default field XORs its hash into a seed of 1. The weight's hash comes from the same
  /// bitwise comparer that Equals uses, so the two stay consistent.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    int hash = 1;
    if (Weight != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Weight);
    if (DeltaVertices.Length != 0) hash ^= DeltaVertices.GetHashCode();
    if (DeltaNormals.Length != 0) hash ^= DeltaNormals.GetHashCode();
    if (DeltaTangents.Length != 0) hash ^= DeltaTangents.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  /// <summary>
  /// Tag 13 is (1 &lt;&lt; 3) | 5, field 1 as a fixed 32-bit value, followed by the weight's four
  /// bytes; tags 18, 26 and 34 are fields 2 to 4, length-delimited. A weight of -0.0 compares equal
  /// to 0F and so is not written.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    if (Weight != 0F) {
      output.WriteRawTag(13);
      output.WriteFloat(Weight);
    }
    if (DeltaVertices.Length != 0) {
      output.WriteRawTag(18);
      output.WriteBytes(DeltaVertices);
    }
    if (DeltaNormals.Length != 0) {
      output.WriteRawTag(26);
      output.WriteBytes(DeltaNormals);
    }
    if (DeltaTangents.Length != 0) {
      output.WriteRawTag(34);
      output.WriteBytes(DeltaTangents);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  /// <summary>
  /// A present weight costs exactly 1 + 4 bytes, a tag plus the fixed32 value. Each non-empty blob
  /// costs 1 plus its length prefix plus its bytes; for example, 12 bytes of deltas take 1 + 1 + 12
  /// = 14.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    int size = 0;
    if (Weight != 0F) {
      size += 1 + 4;
    }
    if (DeltaVertices.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(DeltaVertices);
    }
    if (DeltaNormals.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(DeltaNormals);
    }
    if (DeltaTangents.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeBytesSize(DeltaTangents);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Only non-default values of the other frame overwrite this one. A zero weight or empty blob
  /// leaves the current value, and a null argument is ignored.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(RawBlendShapeFrame other) {
    if (other == null) {
      return;
    }
    if (other.Weight != 0F) {
      Weight = other.Weight;
    }
    if (other.DeltaVertices.Length != 0) {
      DeltaVertices = other.DeltaVertices;
    }
    if (other.DeltaNormals.Length != 0) {
      DeltaNormals = other.DeltaNormals;
    }
    if (other.DeltaTangents.Length != 0) {
      DeltaTangents = other.DeltaTangents;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  /// <summary>
  /// Reads until tag 0, and each known tag replaces its field, so the last occurrence wins. Any
  /// other tag, including field 1 sent with a wire type other than fixed32, lands in the unknown
  /// fields.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 13: {
          // ReadFloat consumes exactly four bytes, the fixed32 encoding announced by tag 13.
          Weight = input.ReadFloat();
          break;
        }
        case 18: {
          DeltaVertices = input.ReadBytes();
          break;
        }
        case 26: {
          DeltaNormals = input.ReadBytes();
          break;
        }
        case 34: {
          DeltaTangents = input.ReadBytes();
          break;
        }
      }
    }
  }
}

#endregion

}

#endregion Designer generated code
