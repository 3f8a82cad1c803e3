/*
 * Holds one blend shape frame as protobuf message data: a float weight and three opaque byte blobs
 * for vertex, normal and tangent deltas. It converts that data to and from the protobuf binary
 * wire format. Parsing goes through the static Parser, which creates an empty instance and fills
 * it with MergeFrom(CodedInputStream). Serializing uses CalculateSize to size the output and
 * WriteTo to emit the fields. In both directions a zero weight or an empty blob counts as unset,
 * so it is never written and never overwrites a value during a merge. Fields the reader does not
 * recognize are kept in _unknownFields and written back after the known ones, so they survive a
 * round trip.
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
  /// Holder for reflection information generated from assets/mesh/raw_blend_shape_frame.proto
  /// </summary>
  public static partial class RawBlendShapeFrameReflection {
    #region Pre-Extensions
    #endregion
    #pragma warning restore 675
  }
  #region Messages
  /// <summary>
  /// Blend Shape の特定の WEIGHT に対する vertex, normal, tangent の変化量
  /// </summary>
  public sealed class RawBlendShapeFrame : pb::IMessage<RawBlendShapeFrame> {
    /// <summary>
    /// One parser is shared by every parse. Its factory supplies the fresh, all-default instance
    /// that MergeFrom(CodedInputStream) then fills in.
    /// </summary>
    private static readonly pb::MessageParser<RawBlendShapeFrame> _parser = new pb::MessageParser<RawBlendShapeFrame>(() => new RawBlendShapeFrame());
    /// <summary>
    /// Stays null until an unrecognized field is read or merged in. Equals, GetHashCode, WriteTo
    /// and CalculateSize each treat null as having no extra fields.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RawBlendShapeFrame> Parser { get { return _parser; } }

    [DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 selects the first message type in the file descriptor held by
      // RawBlendShapeFrameReflection, so this relies on that descriptor listing this message
      // first.
      get { return global::CyveZo.Protobuf.RawBlendShapeFrameReflection.Descriptor.MessageTypes[0]; }
    }

    [DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [DebuggerNonUserCodeAttribute]
    public RawBlendShapeFrame() {
    }

    [DebuggerNonUserCodeAttribute]
    public RawBlendShapeFrame(RawBlendShapeFrame other) : this() {
      weight_ = other.weight_;
      // The three ByteString fields are shared by reference, not duplicated. ByteString is
      // immutable in Google.Protobuf, so neither the clone nor the source can change the other
      // through them.
      deltaVertices_ = other.deltaVertices_;
      deltaNormals_ = other.deltaNormals_;
      deltaTangents_ = other.deltaTangents_;
      // Only the unknown field set is cloned into a new object.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public RawBlendShapeFrame Clone() {
      return new RawBlendShapeFrame(this);
    }

    /// <summary>Field number for the "weight" field.</summary>
    public const int WeightFieldNumber = 1;
    private float weight_;
    /// <summary>
    /// Blend Shape の WEIGHT
    /// </summary>
    [DebuggerNonUserCodeAttribute]
    public float Weight {
      get { return weight_; }
      set {
        weight_ = value;
      }
    }

    /// <summary>Field number for the "delta_vertices" field.</summary>
    public const int DeltaVerticesFieldNumber = 2;
    private pb::ByteString deltaVertices_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString DeltaVertices {
      get { return deltaVertices_; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so this field is never null. To clear
        // it, assign ByteString.Empty, which WriteTo then omits.
        deltaVertices_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "delta_normals" field.</summary>
    public const int DeltaNormalsFieldNumber = 3;
    private pb::ByteString deltaNormals_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString DeltaNormals {
      get { return deltaNormals_; }
      set {
        deltaNormals_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "delta_tangents" field.</summary>
    public const int DeltaTangentsFieldNumber = 4;
    private pb::ByteString deltaTangents_ = pb::ByteString.Empty;
    [DebuggerNonUserCodeAttribute]
    public pb::ByteString DeltaTangents {
      get { return deltaTangents_; }
      set {
        deltaTangents_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RawBlendShapeFrame);
    }

    [DebuggerNonUserCodeAttribute]
    public bool Equals(RawBlendShapeFrame other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The float is compared by its bit pattern. Two NaNs with identical bits count as equal,
      // while 0.0 and -0.0 count as different.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Weight, other.Weight)) return false;
      // ByteString's != operator compares the contents byte by byte, not the references.
      if (DeltaVertices != other.DeltaVertices) return false;
      if (DeltaNormals != other.DeltaNormals) return false;
      if (DeltaTangents != other.DeltaTangents) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // The hash starts at 1 and XORs in only fields that differ from their defaults. An
      // all-default message with no unknown fields therefore hashes to exactly 1.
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

    [DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Each tag byte is the field number shifted left by three, ORed with the wire type. Tag 13
      // is field 1 with type 5 (fixed 32-bit); tags 18, 26 and 34 are fields 2, 3 and 4 with type
      // 2 (length-prefixed).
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
      // Unknown fields are written last, after the known fields in field-number order.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Weight != 0F) {
        // One tag byte plus four bytes for the fixed-width float. CalculateSize must stay in step
        // with WriteTo, because callers size their output buffer from it.
        size += 1 + 4;
      }
      if (DeltaVertices.Length != 0) {
        // For a 12-byte DeltaVertices, ComputeBytesSize gives 1 length byte plus 12 bytes, which
        // is 13, so the field costs 14 in total with its tag.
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

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(RawBlendShapeFrame other) {
      // A null source is ignored rather than rejected.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite, so a merge can never reset a field to zero or empty.
      // Otherwise the source's value wins.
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

    [DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. If a field appears twice, the last value read is kept.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed is stored in _unknownFields instead of causing a failure. This
          // includes a known field number that arrives with a different wire type, such as tag 8
          // for field 1.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 13: {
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
