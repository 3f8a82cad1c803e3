/*
 * Holds a curve message made of a list of Vector2 control points plus an int and a float setting,
 * and converts it to and from the protobuf binary format. WriteTo and CalculateSize walk the same
 * fields with the same skip rules, because CalculateSize must give the exact byte count the writer
 * produces. MergeFrom(CodedInputStream) reverses WriteTo, and Parser creates an empty instance and
 * fills it through that method. Fields the reader does not recognise are kept in _unknownFields
 * and written back out, so a round trip keeps them.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class Curve : pb::IMessage<Curve> {
    /// <summary>
    /// The factory yields an empty Curve, which the library then fills through
    /// MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<Curve> _parser = new pb::MessageParser<Curve>(() => new Curve());
    /// <summary>
    /// Stays null until an unrecognised field is read or merged; the hash, size and write steps
    /// skip it while null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pb::MessageParser<Curve> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public static pbr::MessageDescriptor Descriptor {
      // Curve is entry 0 in the message types of CurveReflection's file descriptor, so this index
      // has to follow the order of messages there.
      get { return global::CyveZo.Protobuf.CurveReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Curve() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Curve(Curve other) : this() {
      // Gives the copy its own list, so adding or removing points on one instance does not change
      // the other's list.
      rawControlPoints_ = other.rawControlPoints_.Clone();
      maxDivision_ = other.maxDivision_;
      minDistance_ = other.minDistance_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public Curve Clone() {
      return new Curve(this);
    }

    /// <summary>Field number for the "raw_control_points" field.</summary>
    public const int RawControlPointsFieldNumber = 1;
    /// <summary>
    /// Tag 10 is field 1 with wire type 2 (length-delimited): (1 &lt;&lt; 3) | 2 = 10. Each point
    /// is written as its own tagged, length-prefixed message.
    /// </summary>
    private static readonly pb::FieldCodec<global::CyveZo.Protobuf.Vector2> _repeated_rawControlPoints_codec
        = pb::FieldCodec.ForMessage(10, global::CyveZo.Protobuf.Vector2.Parser);
    private readonly pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> rawControlPoints_ = new pbc::RepeatedField<global::CyveZo.Protobuf.Vector2>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public pbc::RepeatedField<global::CyveZo.Protobuf.Vector2> RawControlPoints {
      get { return rawControlPoints_; }
    }

    /// <summary>Field number for the "max_division" field.</summary>
    public const int MaxDivisionFieldNumber = 2;
    private int maxDivision_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int MaxDivision {
      get { return maxDivision_; }
      set {
        maxDivision_ = value;
      }
    }

    /// <summary>Field number for the "min_distance" field.</summary>
    public const int MinDistanceFieldNumber = 3;
    private float minDistance_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public float MinDistance {
      get { return minDistance_; }
      set {
        minDistance_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override bool Equals(object other) {
      return Equals(other as Curve);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public bool Equals(Curve other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Lists compare element by element in order, so the same points in another order are
      // unequal.
      if(!rawControlPoints_.Equals(other.rawControlPoints_)) return false;
      if (MaxDivision != other.MaxDivision) return false;
      // Compares the raw float bits, so a NaN equals an identical NaN, while 0.0 and -0.0 are
      // unequal.
      if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(MinDistance, other.MinDistance)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override int GetHashCode() {
      // XORs in field hashes, skipping scalars at zero, so a zero scalar adds nothing to the hash.
      int hash = 1;
      hash ^= rawControlPoints_.GetHashCode();
      if (MaxDivision != 0) hash ^= MaxDivision.GetHashCode();
      if (MinDistance != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(MinDistance);
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void WriteTo(pb::CodedOutputStream output) {
      // Writes nothing when the list is empty.
      rawControlPoints_.WriteTo(output, _repeated_rawControlPoints_codec);
      if (MaxDivision != 0) {
        // 16 is field 2 with wire type 0 (varint): (2 << 3) | 0. Zero is skipped because it is the
        // proto3 default and reads back as zero.
        output.WriteRawTag(16);
        output.WriteInt32(MaxDivision);
      }
      if (MinDistance != 0F) {
        // 29 is field 3 with wire type 5 (fixed 32-bit): (3 << 3) | 5 = 29.
        output.WriteRawTag(29);
        output.WriteFloat(MinDistance);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public int CalculateSize() {
      int size = 0;
      size += rawControlPoints_.CalculateSize(_repeated_rawControlPoints_codec);
      if (MaxDivision != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(MaxDivision);
      }
      if (MinDistance != 0F) {
        // One byte of tag plus four bytes for the fixed-width float.
        size += 1 + 4;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(Curve other) {
      if (other == null) {
        return;
      }
      // Points from other are appended, not used to replace the list; merging 3 points into 2
      // gives 5.
      rawControlPoints_.Add(other.rawControlPoints_);
      // Zero in other counts as unset, so merging can overwrite a setting but never reset it to
      // zero.
      if (other.MaxDivision != 0) {
        MaxDivision = other.MaxDivision;
      }
      if (other.MinDistance != 0F) {
        MinDistance = other.MinDistance;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Unknown tags are stored together with their values so WriteTo can emit them again.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            rawControlPoints_.AddEntriesFrom(input, _repeated_rawControlPoints_codec);
            break;
          }
          case 16: {
            // When a field appears more than once in the input, the last value read wins.
            MaxDivision = input.ReadInt32();
            break;
          }
          case 29: {
            MinDistance = input.ReadFloat();
            break;
          }
        }
      }
    }
  }
}

#endregion
